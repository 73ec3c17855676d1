// The start: sets the stand-in up, loads the logo scene, and plays one session through the game's own
// code from the splash to the painted picture's thumbnail on the level list, printing each step.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static Transform Canvas()
    {
        return GameObject.Find("Canvas").transform;
    }

    /// <summary>
    /// World position to pixel through the MainCamera-tagged camera, giving the points that the
    /// press and moves use.
    /// </summary>
    static Vector2 ScreenPoint(Transform t)
    {
        return Camera.main.WorldToScreenPoint(t.position);
    }

    public static void Main()
    {
        // The folder given to Setup as persistentDataPath is removed first, so a circle.png found
        // later was saved by this run.
        string data = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Game.Setup(data);

        SceneManager.LoadScene("logo");
        Host.Run(0.1f);
        // Time advances in steps, and each Console line reports what the game's own scripts have
        // reached by then.
        Console.WriteLine("splash: launch " + PlayerPrefs.GetInt("GameTime") + ", tips shown: " + TipsManager.instance.GetisShowTips());
        Host.Run(3.1f);
        Console.WriteLine("after the splash: " + (Canvas().GetComponent<UI_startscene>() != null ? "the menu" : "no menu")
            + ", settings panel ready: " + (GameSettingCon.instance != null) + ", animal pack locked: " + Canvas().Find("lock_animal").gameObject.activeSelf);

        Host.Click(Canvas().Find("btn_shape"));
        Host.Run(0.1f);
        // Setup emptied the analytics list, so events[0] is this run's first recorded event.
        Console.WriteLine("tapped shapes: level list shows the " + (Canvas().Find("shape").gameObject.activeSelf ? "shape" : "wrong") + " panel, analytics: " + AnalyAdapter.getInstance().events[0]);

        Host.Click(Canvas().Find("shape/Content/circle"));
        Host.Run(0.2f);
        Transform box = Canvas().Find("game/maingame/drawbox");
        Console.WriteLine("tapped the circle: colouring page for " + GameData.instance.GetShapeType() + ", picture built: " + (box != null));

        Host.Click(box.Find("Alltool/mask/brushContent/btn_4"));
        Console.WriteLine("tapped the blue swatch: colour number " + GameData.instance.GetColorNum());

        Transform canvas = box.Find("targetPic/DrawPic");
        Vector2 centre = ScreenPoint(canvas);
        // A stroke through the canvas centre: press 80 pixels left of it, then 8 moves from -60 to
        // 80 in steps of 20, a frame after each so every move is seen.
        Host.Press(centre - new Vector2(80, 0));
        Host.Frame(0.05f);
        for (int x = -60; x <= 80; x += 20)
        {
            Host.Move(centre + new Vector2(x, 0));
            Host.Frame(0.05f);
        }
        Host.Release();
        Host.Frame(0.05f);
        Texture2D painted = canvas.GetComponent<Image>().sprite.texture;
        int blue = 0;
        // Counts pixels whose RGB equals 67, 99, 216 exactly, ignoring alpha.
        for (int y = 0; y < painted.height; y++)
            for (int x = 0; x < painted.width; x++)
                if ((Color32)painted.GetPixel(x, y) is Color32 c && c.r == 67 && c.g == 99 && c.b == 216) blue++;
        Console.WriteLine("painted a stroke: " + blue + " of " + painted.width * painted.height + " canvas pixels are blue");

        Host.Click(Canvas().Find("btn_quit"));
        Host.Frame(0.05f);
        Console.WriteLine("tapped quit: saved " + Path.Combine(data, "circle.png") + ": " + File.Exists(Path.Combine(data, "circle.png")));

        // 1.2 seconds pass before the thumbnail is read back on the level list.
        Host.Run(1.2f);
        Sprite thumbnail = Canvas().Find("shape/Content/circle/target").GetComponent<Image>().sprite;
        Console.WriteLine("back on the level list: circle's thumbnail " + (thumbnail == null ? "missing" : "loaded from its file, " + thumbnail.rect.width + "x" + thumbnail.rect.height));
    }
}
