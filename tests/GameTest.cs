using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the game is one world of static state: its tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew through examples/Play's scenes, its saved data in a folder of its own.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A new GUID folder per test instance, so saved paintings and purchases never carry over from
    /// one test to the next.
    /// </summary>
    protected readonly string data = Path.Combine(Path.GetTempPath(), "coloring-tests", Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        // Every test, and every relaunch inside one, gives Game.Setup the same folder, so a
        // relaunch reads back what the previous launch saved.
        Game.Setup(data);
    }

    public void Dispose()
    {
        // Static state is reset before the folder goes. The Exists check is needed because
        // Directory.Delete throws on a missing folder.
        Host.Reset();
        if (Directory.Exists(data)) Directory.Delete(data, true);
    }

    protected static Transform Canvas { get { return GameObject.Find("Canvas").transform; } }

    protected static bool Click(string path)
    {
        return Host.Click(Canvas.Find(path));
    }

    // from the splash to the menu
    protected static void Launch()
    {
        SceneManager.LoadScene("logo");
        // 3.2 seconds takes the logo scene through its start animation, which shows by 2.8 s, to
        // the menu, which shows by 3.1 s. The extra frame lets the menu finish its first update.
        Host.Run(3.2f);
        Host.Frame(0.05f);
    }

    protected static void Buy(string pack)
    {
        // This calls the store's success callback directly, with no gate or payment. For example,
        // "animal" gives "com.coloring.animal".
        PluginManager.Instance.OnPurchaseSuccess("com.coloring." + pack);
    }

    // menu, category, item: the item's colouring page, its drawbox returned
    protected static Transform OpenPage(string category, string item)
    {
        // The animal category's button is named btn_word. Every other category's button is btn_
        // plus its name.
        Click("btn_" + (category == "animal" ? "word" : category));
        Host.Run(0.1f);
        Click(category + "/Content/" + item);
        Host.Run(0.2f);
        return Canvas.Find("game/maingame/drawbox");
    }

    protected static Vector2 ScreenPoint(Transform t)
    {
        return Camera.main.WorldToScreenPoint(t.position);
    }

    // the screen point of a pixel of a painter's canvas
    protected static Vector2 CanvasPoint(Transform drawPic, float x, float y)
    {
        // x and y are screen-pixel offsets from the screen point of drawPic's LD child.
        return ScreenPoint(drawPic.Find("LD")) + new Vector2(x, y);
    }

    protected static Color32 Pixel(Transform drawPic, int x, int y)
    {
        return drawPic.GetComponent<Image>().sprite.texture.GetPixel(x, y);
    }

    protected static void Stroke(Vector2 from, Vector2 to, int steps = 8)
    {
        Host.Press(from);
        Host.Frame(0.05f);
        for (int i = 1; i <= steps; i++)
        {
            // i starts at 1, so the press point is not sent twice, and ends at steps, so the last
            // move lands exactly on to. With 8 steps the moves go 1/8 ... 8/8 of the way.
            Host.Move(Vector2.Lerp(from, to, (float)i / steps));
            Host.Frame(0.05f);
        }
        // the finger rests on the last point before it lifts
        Host.Run(0.5f);
        Host.Release();
        Host.Frame(0.05f);
    }

    protected static void Type(Transform keypad, string digits)
    {
        foreach (char d in digits) Host.Click(keypad.Find("number/btn_" + d));
    }

    protected static string Year(int age)
    {
        return (DateTime.Now.Year - age).ToString();
    }

    protected static AudioClip Clip(string path, float seconds = 1)
    {
        // 100 samples per second, mono. The default one second gives 100 samples. The clip is
        // registered under path so a test can check by reference that the game played it.
        AudioClip clip = AudioClip.Create(path, (int)(seconds * 100), 1, 100, false);
        Host.RegisterAsset(path, () => clip);
        return clip;
    }

    protected static AudioSource Source(string name)
    {
        return AudioManager.instance.transform.Find(name).GetComponent<AudioSource>();
    }

    protected static bool Same(Color32 a, Color32 b)
    {
        // Exact match on all four channels, with no tolerance.
        return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
    }
}
