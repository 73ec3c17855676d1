/*
 * Loads an image file from disk into a sprite pivoted on its centre, through one lazily created
 * shared instance.
 */
using System.IO;
using UnityEngine;

public class LoadTexFromIO
{
    private static LoadTexFromIO _instance;
    public static LoadTexFromIO instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadTexFromIO();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 从文件读取图片，生成该大小的Sprite
    /// </summary>
    public Sprite LoadTexture(string path, int width, int height)
    {
        Texture2D tex = new Texture2D(width, height);
        // LoadImage resizes the texture to the file's own image, so the width-by-height rect given
        // to Sprite.Create must fit inside that image.
        tex.LoadImage(File.ReadAllBytes(path));
        return Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
    }
}
