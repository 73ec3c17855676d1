/*
 * Drives the colouring page end to end through Host. Each test launches the game and opens a page,
 * then presses, moves and lifts a finger frame by frame or clicks named buttons. It then checks
 * canvas pixels, object states, files in the data folder and GameData. Pictures and textures
 * registered with Host.RegisterAsset before Launch replace the page's own, so a known pattern
 * shows which source a pixel came from. The fixed colours are what swatch 1, the starting colour,
 * and swatch 7 paint, compared through Same.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ColouringTests : GameTest
{
    /// <summary>
    /// White is what an unpainted canvas pixel reads as throughout these tests.
    /// </summary>
    static readonly Color32 white = new Color32(255, 255, 255, 255);
    static readonly Color32 red = new Color32(232, 39, 86, 255);
    static readonly Color32 cyan = new Color32(70, 240, 240, 255);

    /// <summary>
    /// Gives a sprite that spans the whole texture with a centred pivot, shaped as LoadTexFromIO
    /// builds its sprites.
    /// </summary>
    static Sprite Picture(Texture2D texture)
    {
        return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
    }

    // a 400x400 picture whose pixels are given by x
    static Texture2D Pattern(System.Func<int, Color32> colour)
    {
        // Each call makes a new texture, so a test can use Assert.Same or the pattern's pixels to
        // tell which one a page painted or showed.
        Texture2D texture = new Texture2D(400, 400);
        for (int y = 0; y < 400; y++)
            for (int x = 0; x < 400; x++) texture.SetPixel(x, y, colour(x));
        return texture;
    }

    static void Across(Transform drawPic, int y)
    {
        // Strokes from canvas point (100, y) to (300, y), so x 150 and x 250 fall on either side
        // of the middle at x 200.
        Stroke(CanvasPoint(drawPic, 100, y), CanvasPoint(drawPic, 300, y));
    }

    // one quick move, and the finger lifts
    static void Flick(Transform drawPic, int from, int to, int y)
    {
        // Only one Move frame lies between press and lift, so any pixel checked between the two
        // ends must have been filled in along the line by the painting code.
        Host.Press(CanvasPoint(drawPic, from, y));
        Host.Frame(0.05f);
        Host.Move(CanvasPoint(drawPic, to, y));
        Host.Frame(0.05f);
        Host.Release();
        Host.Frame(0.05f);
    }

    /// <summary>
    /// Each canvas is the DrawPic child of its holder in the drawbox: the picture, its word and, on
    /// animal pages, a letter.
    /// </summary>
    static Transform Picture(Transform box) { return box.Find("targetPic/DrawPic"); }
    static Transform Word(Transform box) { return box.Find("word_targetPic/DrawPic"); }
    static Transform Letter(Transform box) { return box.Find("letter_targetPic/DrawPic"); }

    // an animal's page, which has a letter too, after the animal pack is paid
    static Transform LionPage()
    {
        Launch();
        Buy("animal");
        return OpenPage("animal", "lion");
    }

    [Fact]
    public void TheChosenItemsPageIsBuiltQuitSavesItAndCameraAndEraserWork()
    {
        Launch();
        // OpenPage gives the drawbox of the opened page, and a single child under game means only
        // one page was built.
        Transform box = OpenPage("transport", "train");
        Assert.Equal(1, Canvas.Find("game").childCount);
        Assert.NotNull(box.Find("targetPic").GetComponent<Image>().sprite);
        Assert.NotNull(box.Find("word_targetPic").GetComponent<Image>().sprite);
        Assert.Equal(1, GameData.instance.GetColorNum());

        Across(Picture(box), 200);
        Click("btn_eraser");
        Host.Run(0.1f);
        // The eraser rebuilds the page, so the drawbox is looked up again and the earlier stroke
        // at y 200 is gone.
        box = Canvas.Find("game/maingame/drawbox");
        Assert.Equal(1, Canvas.Find("game").childCount);
        Assert.True(Same(white, Pixel(Picture(box), 200, 200)));
        Assert.True(Canvas.Find("star").gameObject.activeSelf);

        Click("btn_camera");
        Assert.True(Canvas.Find("shotbg").gameObject.activeSelf);
        Assert.NotNull(Canvas.Find("shotbg/targetTex/shotTex").GetComponent<Image>().sprite);
        Assert.True(box.Find("Alltool").gameObject.activeSelf);
        // About 2.2 s after the camera click the shot panel has reached y 0, within 1, and about
        // 1.6 s later it has closed.
        Host.Run(2.2f);
        Assert.Equal(0, ((RectTransform)Canvas.Find("shotbg")).anchoredPosition.y, 1);
        Host.Run(1.6f);
        Assert.False(Canvas.Find("shotbg").gameObject.activeSelf);
        Assert.Equal(2, Directory.GetFiles(data, "*.png").Length);

        // The panel's sprite wraps ScreenShotCon's texture, and an equal-size capture on quitting
        // reuses that same texture, so Assert.Same holds after train.png is saved.
        Texture2D shot = Canvas.Find("shotbg/targetTex/shotTex").GetComponent<Image>().sprite.texture;
        Click("btn_quit");
        Host.Frame(0.05f);
        Assert.True(File.Exists(Path.Combine(data, "train.png")));
        Assert.Same(shot, ScreenShotCon.instance.GetShotTex());
        // Quitting returns to the level chooser with the category of the closed page still set.
        Assert.NotNull(Canvas.GetComponent<UI_chooselevel>());
        Assert.Equal(GameData.AllLevel.transport, GameData.instance.GetlevelType());
    }

    [Fact]
    public void AStrokePaintsOnlyTheTouchedRegionFreelyOnTheWordAndATextureCopiesItsPixels()
    {
        Color32 left = new Color32(10, 10, 10, 255);
        // The circle's region map is split at x 200, so a stroke that starts at x 100 colours only
        // the left region: x 150 turns red while x 250 stays white.
        Host.RegisterAsset("Texture/3_shape/region/circle", () => Picture(Pattern(x => x < 200 ? left : new Color32(20, 20, 20, 255))));
        Texture2D texture = Pattern(x => new Color32((byte)x, 7, 9, 255));
        Host.RegisterAsset("Texture/4_texture/texture1", () => texture);
        Launch();
        Transform box = OpenPage("shape", "circle");

        Across(Picture(box), 200);
        Assert.True(Same(red, Pixel(Picture(box), 150, 200)));
        Assert.True(Same(white, Pixel(Picture(box), 250, 200)));
        // y 300 lies off the stroke line, so it stays white even inside the painted region.
        Assert.True(Same(white, Pixel(Picture(box), 150, 300)));

        // The word canvas has no region map here, so the whole stroke is painted, up to its end at
        // x 300.
        Stroke(CanvasPoint(Word(box), 100, 50), CanvasPoint(Word(box), 300, 50));
        Assert.True(Same(red, Pixel(Word(box), 150, 50)));
        Assert.True(Same(red, Pixel(Word(box), 300, 50)));

        Click("game/maingame/drawbox/alltoolBtn/btn_tex");
        Host.Frame(0.05f);
        Across(Picture(box), 100);
        // With the texture tool a painted pixel takes the texture's pixel at the same point. Here
        // the texture is texture1, whose red channel is x, so pixel (120, 100) gets red 120.
        Assert.True(Same(texture.GetPixel(120, 100), Pixel(Picture(box), 120, 100)));
        // x 250 lies in the other region, so the texture stroke leaves it white.
        Assert.True(Same(white, Pixel(Picture(box), 250, 100)));
    }

    [Fact]
    public void AStrokeOffThePictureOrAfterTheFingerLiftsPaintsNothing()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        // Screen points (5, 5) to (30, 5) lie off the picture. The Move after the lift must not
        // paint either, because no finger is down.
        Stroke(new Vector2(5, 5), new Vector2(30, 5));
        Host.Move(CanvasPoint(Picture(box), 200, 200));
        Host.Run(0.2f);
        // Every 20th pixel along the middle row is checked, from x 0 to x 380.
        for (int x = 0; x < 400; x += 20)
            Assert.True(Same(white, Pixel(Picture(box), x, 200)));
        Assert.True(Canvas.Find("game/maingame/drawbox/Alltool/mask").GetComponent<ScrollRect>().enabled);
    }

    [Fact]
    public void TheToolTipShowsOnTheFirstColouringPageOnly()
    {
        Launch();
        // The tip shows because this is the first colouring page opened, when
        // TipsManager.Getcolorgame gives true, and the camera does not hide it.
        Assert.True(OpenPage("shape", "circle").Find("tip").gameObject.activeSelf);
        Click("btn_camera");
        Assert.True(Canvas.Find("game/maingame/drawbox/tip").gameObject.activeSelf);
        Click("btn_quit");
        Host.Run(0.1f);
        // A second page opened from the shape list finds the PlayerPrefs key already set, so its
        // tip stays hidden, even after the camera.
        Click("shape/Content/star");
        Host.Run(0.2f);
        Assert.False(Canvas.Find("game/maingame/drawbox/tip").gameObject.activeSelf);
        Click("btn_camera");
        Assert.False(Canvas.Find("game/maingame/drawbox/tip").gameObject.activeSelf);
    }

    [Fact]
    public void EachToolShowsItsPaletteAndStickerOrBackgroundModeStopsPaintingUntilTurnedOff()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        Transform mask = box.Find("Alltool/mask");
        // Each row pairs a tool button with the palette it shows. After each click only that
        // palette is active, and it becomes the ScrollRect's content.
        string[,] tools = { { "btn_pencil", "pencilContent" }, { "btn_spray", "sprayContent" }, { "btn_tex", "texContent" },
            { "btn_sticker", "stickerContent" }, { "btn_bg", "bgContent" }, { "btn_brush", "brushContent" } };
        for (int i = 0; i < tools.GetLength(0); i++)
        {
            Assert.True(Host.Click(box.Find("alltoolBtn/" + tools[i, 0])));
            Assert.Same(mask.Find(tools[i, 1]), mask.GetComponent<ScrollRect>().content);
            for (int j = 0; j < tools.GetLength(0); j++)
                Assert.Equal(i == j, mask.Find(tools[j, 1]).gameObject.activeSelf);
        }

        // Sticker and background modes disable DrawController, so a stroke leaves white. The brush
        // turns painting back on in red, and ClearDrawCanvas wipes that red before the next mode
        // is checked.
        foreach (string mode in new[] { "btn_sticker", "btn_bg" })
        {
            Host.Click(box.Find("alltoolBtn/" + mode));
            Assert.False(Picture(box).GetComponent<DrawController>().enabled);
            Across(Picture(box), 200);
            Assert.True(Same(white, Pixel(Picture(box), 200, 200)));
            Host.Click(box.Find("alltoolBtn/btn_brush"));
            Across(Picture(box), 200);
            Assert.True(Same(red, Pixel(Picture(box), 200, 200)));
            Picture(box).GetComponent<DrawController>().ClearDrawCanvas();
        }
    }

    [Fact]
    public void ASwatchColoursEveryCanvasAndTheColourIsKeptAcrossBrushPencilAndSpray()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        // A brush swatch sets GameData's colour number, and both the picture and the word canvas
        // then paint in that colour.
        Host.Click(box.Find("Alltool/mask/brushContent/btn_7"));
        Assert.Equal(7, GameData.instance.GetColorNum());
        Across(Picture(box), 200);
        Stroke(CanvasPoint(Word(box), 100, 50), CanvasPoint(Word(box), 300, 50));
        Assert.True(Same(cyan, Pixel(Picture(box), 200, 200)));
        Assert.True(Same(cyan, Pixel(Word(box), 200, 50)));

        Host.Click(box.Find("alltoolBtn/btn_pencil"));
        Host.Run(0.6f);
        // After the switch and 0.6 s, colour 7 stays chosen in the pencil palette, whose btn_7
        // sits at x -44 within 1. The spray palette's sits at -47.
        Assert.Equal(-44, ((RectTransform)box.Find("Alltool/mask/pencilContent/btn_7")).anchoredPosition.x, 1);
        Across(Picture(box), 100);
        Assert.True(Same(cyan, Pixel(Picture(box), 200, 100)));

        Host.Click(box.Find("alltoolBtn/btn_spray"));
        Host.Run(0.6f);
        Assert.Equal(-47, ((RectTransform)box.Find("Alltool/mask/sprayContent/btn_7")).anchoredPosition.x, 1);
        Host.Click(box.Find("Alltool/mask/sprayContent/btn_1"));
        Assert.Equal(1, GameData.instance.GetColorNum());
        // The spray leaves gaps along a stroke: on this line x 250 turns red while x 200 stays
        // white.
        Stroke(CanvasPoint(Picture(box), 100, 300), CanvasPoint(Picture(box), 300, 300), 4);
        Assert.True(Same(red, Pixel(Picture(box), 250, 300)));
        Assert.True(Same(white, Pixel(Picture(box), 200, 300)));
    }

    [Fact]
    public void OnAnAnimalPageASwatchColoursAStrokeAcrossTheLetterAndNotThePictureOrWord()
    {
        // On an animal page the letter canvas is the third drawing surface, beside the picture and
        // the word.
        Transform box = LionPage();
        Transform letter = Letter(box);
        Host.Click(box.Find("Alltool/mask/brushContent/btn_7"));
        Stroke(CanvasPoint(letter, 50, 150), CanvasPoint(letter, 250, 150));
        Assert.True(Same(cyan, Pixel(letter, 150, 150)));
        Assert.True(Same(white, Pixel(letter, 150, 250)));
        // A stroke on the letter must not reach the other canvases, so their middle rows are
        // checked at every 20th pixel.
        for (int x = 0; x < 400; x += 20)
        {
            Assert.True(Same(white, Pixel(Picture(box), x, 200)));
            Assert.True(Same(white, Pixel(Word(box), x, 50)));
        }
    }

    [Fact]
    public void AQuickStrokeIsPaintedUpToTheFingerOnEveryCanvas()
    {
        Transform box = LionPage();
        Transform letter = Letter(box);
        // Each flick ends 10 pixels past the checked point (350 against 340, 250 against 240), so
        // the point lies on the line just short of where the finger lifted.
        Flick(Picture(box), 50, 350, 200);
        Flick(Word(box), 50, 350, 50);
        Flick(letter, 50, 250, 150);
        Assert.True(Same(red, Pixel(Picture(box), 340, 200)));
        Assert.True(Same(red, Pixel(Word(box), 340, 50)));
        Assert.True(Same(red, Pixel(letter, 240, 150)));
    }

    [Fact]
    public void ASprayTouchLiftedOnAFrameTheSprayWaitsLeavesEveryCanvasTouchable()
    {
        Transform box = LionPage();
        Transform[] canvases = { Picture(box), Word(box), Letter(box) };
        Host.Click(box.Find("alltoolBtn/btn_spray"));
        foreach (Transform touched in canvases)
        {
            // the spray paints on every other frame: it waits in the third, where the finger lifts
            Host.Press(CanvasPoint(touched, 100, 50));
            Host.Frame(0.05f);
            Host.Frame(0.05f);
            Host.Release();
            Host.Frame(0.05f);
            // Whichever canvas was touched, the BoxCollider2D of every canvas must be enabled
            // again after the lift.
            foreach (Transform canvas in canvases)
                Assert.True(canvas.GetComponent<BoxCollider2D>().enabled);
        }
    }

    [Fact]
    public void ATextureSwatchPaintsThatTextureAndTurningTexturesOffPaintsColourAgain()
    {
        // The green channel is x, so pixel (170, 200) must match this texture's own pixel there
        // and not a colour.
        Texture2D texture = Pattern(x => new Color32(3, (byte)x, 5, 255));
        Host.RegisterAsset("Texture/4_texture/texture5", () => texture);
        Launch();
        Transform box = OpenPage("shape", "circle");
        Host.Click(box.Find("alltoolBtn/btn_tex"));
        Host.Frame(0.05f);
        Host.Click(box.Find("Alltool/mask/texContent/btn_5"));
        Across(Picture(box), 200);
        Assert.True(Same(texture.GetPixel(170, 200), Pixel(Picture(box), 170, 200)));

        // Choosing the brush turns textures off, so the next stroke paints the current colour,
        // red.
        Host.Click(box.Find("alltoolBtn/btn_brush"));
        Across(Picture(box), 300);
        Assert.True(Same(red, Pixel(Picture(box), 170, 300)));
    }

    [Fact]
    public void ABackgroundSwatchSetsThePagesBackground()
    {
        // A new 2x2 texture is used, so Assert.Same proves that this registered sprite became the
        // background.
        Sprite background = Picture(new Texture2D(2, 2));
        Host.RegisterAsset("Texture/2_bg/bg3", () => background);
        Launch();
        Transform box = OpenPage("shape", "circle");
        Host.Click(box.Find("alltoolBtn/btn_bg"));
        Host.Frame(0.05f);
        Host.Click(box.Find("Alltool/mask/bgContent/btn_3"));
        Assert.Same(background, box.Find("targetbg").GetComponent<Image>().sprite);
        Host.Run(0.6f);
        // After 0.6 s the chosen background swatch btn_3 sits at x -14, within 1.
        Assert.Equal(-14, ((RectTransform)box.Find("Alltool/mask/bgContent/btn_3")).anchoredPosition.x, 1);
    }

    [Fact]
    public void AStickerDraggedLeftOutOfTheListAndDroppedOnThePictureIsPlacedThere()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        Host.Click(box.Find("alltoolBtn/btn_sticker"));
        Host.Frame(0.05f);
        Transform sticker = box.Find("Alltool/mask/stickerContent/sticker2");
        Vector2 from = ScreenPoint(sticker);
        Host.Press(from);
        Host.Frame(0.05f);
        // A drag of 20 pixels to the left lifts the sticker out of the list: the target copy shows
        // and the list item hides.
        Host.Move(from - new Vector2(20, 0));
        Host.Frame(0.05f);
        Assert.True(box.Find("target").gameObject.activeSelf);
        Assert.False(sticker.gameObject.activeSelf);

        Vector2 drop = ScreenPoint(Picture(box));
        Host.Move(drop);
        Host.Frame(0.05f);
        Host.Release();
        Host.Frame(0.05f);
        // The first placed sticker is named 0 under sticker/complete, is tagged stickerComplete
        // and lands exactly at the drop's screen point, while the list item comes back.
        Transform placed = box.Find("sticker/complete/0");
        Assert.Equal("stickerComplete", placed.gameObject.tag);
        Assert.Equal(drop, (Vector2)Camera.main.WorldToScreenPoint(placed.position));
        Assert.False(box.Find("target").gameObject.activeSelf);
        Assert.True(sticker.gameObject.activeSelf);
        Assert.True(Canvas.Find("game/maingame/starsticker").gameObject.activeSelf);

        // Back in brush mode the placed sticker's collider is off, so it no longer takes touches.
        Host.Click(box.Find("alltoolBtn/btn_brush"));
        Assert.False(placed.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void AStickerLetGoOffThePictureGoesBackToTheList()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        Host.Click(box.Find("alltoolBtn/btn_sticker"));
        Host.Frame(0.05f);
        Vector2 from = ScreenPoint(box.Find("Alltool/mask/stickerContent/sticker1"));
        // A sticker dragged 40 pixels to the left and let go away from the picture is not placed,
        // and its list item shows again.
        Stroke(from, from - new Vector2(40, 0), 2);
        Assert.Equal(0, box.Find("sticker/complete").childCount);
        Assert.True(box.Find("Alltool/mask/stickerContent/sticker1").gameObject.activeSelf);
    }

    [Fact]
    public void WithRewardAdsOnALockPlaysTheAdGoesAndSelectsItsSwatchElseTheAdTipOpens()
    {
        // The incentive_ad switch, read through IapAdapter.SwitchState, makes locks offer a reward
        // ad.
        IapAdapter.getInstance().switches["incentive_ad"] = true;
        Launch();
        Transform box = OpenPage("shape", "circle");
        Transform locked = box.Find("Alltool/mask/brushContent/btn_5/lock");
        Assert.True(locked.GetComponent<LockCon>().canshowAd);
        // While rewardAdReady is true the ad plays at once, so the click unlocks swatch 5 and
        // selects it within the same call.
        Host.Click(locked.Find("btn_lock"));
        Assert.False(locked.gameObject.activeSelf);
        Assert.Equal(5, GameData.instance.GetColorNum());
        // that reward is spent: a later interstitial or a sticker's ad keeps the colour picked since
        Host.Click(box.Find("Alltool/mask/brushContent/btn_7"));
        // The interstitial's event fires after colour 7 was picked, and the colour must stay 7.
        // The sticker's ad must not bring back colour 5 either.
        ADManager.instance.showInterstital("main");
        Assert.Equal(7, GameData.instance.GetColorNum());
        Host.Click(box.Find("alltoolBtn/btn_sticker"));
        Host.Frame(0.05f);
        Host.Click(box.Find("Alltool/mask/stickerContent/sticker5/lock/btn_lock"));
        Assert.False(box.Find("Alltool/mask/stickerContent/sticker5/lock").gameObject.activeSelf);
        Assert.Equal(7, GameData.instance.GetColorNum());

        // rewardAdReady set to false makes HasRewardAd false. On the page the eraser rebuilds, the
        // lock reads canshowAd false, and a click leaves it in place and opens ADTip.
        ADManager.instance.rewardAdReady = false;
        Click("btn_eraser");
        Host.Run(0.1f);
        locked = Canvas.Find("game/maingame/drawbox/Alltool/mask/brushContent/btn_10/lock");
        Assert.False(locked.GetComponent<LockCon>().canshowAd);
        Host.Click(locked.Find("btn_lock"));
        Assert.True(locked.gameObject.activeSelf);
        // ADTip's quit button takes a click and removes the tip from the canvas.
        Assert.True(Click("ADTip/btn_quit"));
        Assert.Null(Canvas.Find("ADTip"));
    }

    [Fact]
    public void WithRewardAdsOffTheLocksAreNotShown()
    {
        Launch();
        Transform box = OpenPage("shape", "circle");
        // Without the incentive_ad switch, SwitchState gives false and the locks stay hidden.
        Assert.False(box.Find("Alltool/mask/brushContent/btn_5/lock").gameObject.activeSelf);
    }
}
