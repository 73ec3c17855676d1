/*
 * Captures a screen rectangle into one texture kept between calls, writes it as a PNG under
 * persistentDataPath, and hands that texture back on request. ShotTexSaveToPhoto only forwards to
 * CaptureByCamera. GetShotTex gives null until the first capture.
 */
using System.IO;
using UnityEngine;

public class ScreenShotCon
{
    private static ScreenShotCon _instance;
    private Texture2D shotTex;
    public static ScreenShotCon instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScreenShotCon();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 截取屏幕，保存为persistentDataPath/name.png
    /// </summary>
    public void CaptureByCamera(Camera camera, Rect rect, string name)
    {
        // 同尺寸时沿用上一张截图的纹理
        if (shotTex == null || shotTex.width != (int)rect.width || shotTex.height != (int)rect.height)
        {
            Object.Destroy(shotTex);
            shotTex = new Texture2D((int)rect.width, (int)rect.height);
        }
        // ReadPixels copies from the currently active render target into the texture at (0, 0),
        // and Apply pushes the new pixels to the GPU copy.
        shotTex.ReadPixels(rect, 0, 0);
        shotTex.Apply();
        // A repeated name overwrites the earlier file, and because an equal-size capture reuses
        // the texture, anyone holding the result of GetShotTex sees the new pixels.
        File.WriteAllBytes(Application.persistentDataPath + "/" + name + ".png", shotTex.EncodeToPNG());
    }

    /// <summary>
    /// 获取上一次的截图
    /// </summary>
    public Texture2D GetShotTex()
    {
        return shotTex;
    }

    /// <summary>
    /// 拍照并保存到相册(persistentDataPath)
    /// </summary>
    public void ShotTexSaveToPhoto(Camera camera, Rect rect, string name)
    {
        CaptureByCamera(camera, rect, name);
    }
}
