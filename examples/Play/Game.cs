// The host's part, what Unity's scenes and prefabs would hold: the objects, names, tags, colliders and
// components that the scripts look up, with the public click methods bound to their buttons as Unity's
// inspector would. Public, so that the tests build their scenes with them.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Screen size in pixels; Height also sets the camera's orthographicSize to 375, half of 750,
    /// so one world unit spans one screen pixel vertically.
    /// </summary>
    public const int Width = 1334;
    public const int Height = 750;

    /// <summary>
    /// Each lock list holds 1-based button numbers of its palette (btn_5, btn_10 and btn_15 for the
    /// brush) that Lock covers; a number above the palette's count would make a new, buttonless
    /// btn_N just to hold the lock.
    /// </summary>
    static readonly int[] brushLocks = { 5, 10, 15 };
    static readonly int[] pencilLocks = { 3, 8, 12 };
    static readonly int[] sprayLocks = { 2, 6, 11 };
    static readonly int[] texLocks = { 4, 8, 12 };
    static readonly int[] bgLocks = { 4, 8, 10, 12 };
    /// <summary>
    /// Sticker numbers that get a lock; all lie within 1 to Stickers, the count of both palette
    /// stickers and registered sticker prefabs.
    /// </summary>
    static readonly int[] stickerLocks = { 5, 7, 12, 16, 19, 25, 29, 34, 35, 36, 37, 39, 41, 42, 44 };
    public const int Stickers = 44;

    // a new start of the stand-in, its saved data in dataPath; the vendor's switches all off
    public static void Setup(string dataPath)
    {
        Host.Reset();
        // The scripts read these through Screen and Application, so they must be set before a
        // scene loads; Program calls Setup before its first LoadScene.
        Screen.width = Width;
        Screen.height = Height;
        Application.persistentDataPath = dataPath;
        Application.platform = RuntimePlatform.Android;
        Host.resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        // The vendor adapters' recorded switches, purchases and analytics events start empty on
        // every Setup, and the reward ad reports itself ready.
        IapAdapter.getInstance().switches.Clear();
        IapAdapter.getInstance().purchases.Clear();
        ADManager.instance.rewardAdReady = true;
        AnalyAdapter.getInstance().events.Clear();

        // Each scene name is paired with the method that builds its objects, and each Resources
        // path the scripts load with the method that builds that prefab's object; Logo loads the
        // GameSetting path through Resources.Load.
        Host.RegisterScene("logo", Logo);
        Host.RegisterScene("startscene", StartScene);
        Host.RegisterScene("chooselevel", ChooseLevel);
        Host.RegisterScene("main", MainScene);
        Host.RegisterAsset("Prefabs/GameSetting/GameSetting", GameSetting);
        Host.RegisterAsset("Prefabs/Releax/Releax", Releax);
        Host.RegisterAsset("UIPrefab/ParentalGate", ParentalGate);
        Host.RegisterAsset("UIPrefab/gold", Gold);
        // The three shops share one builder that differs only in cType, so all three roots are
        // named UI_animalshop.
        Host.RegisterAsset("UIPrefab/UI_animalshop", () => Shop(UI_animalshop.shopType.animal));
        Host.RegisterAsset("UIPrefab/UI_fruitshop", () => Shop(UI_animalshop.shopType.fruit));
        Host.RegisterAsset("UIPrefab/UI_transportshop", () => Shop(UI_animalshop.shopType.transport));
        Host.RegisterAsset("UIPrefab/UI_removeads", RemoveAds);
        Host.RegisterAsset("UIPrefab/UI_EvalutePage", EvalutePage);
        Host.RegisterAsset("UIPrefab/UI_Exchange", Exchange);
        Host.RegisterAsset("UIPrefab/UI_AboutUs", AboutUs);
        Host.RegisterAsset("UIPrefab/UI_ADtip", ADTip);
        // For each item name from Names, an animal page sits directly under path and gets the
        // extra letter canvas, while fruit, food and vegetable pages sit in the numbered
        // subfolders; each builder makes a fresh page each time it is called.
        string path = "GamePrefab/2_maingame/";
        foreach (string name in Names(typeof(GameData.AnimalType))) Host.RegisterAsset(path + name, () => Letter(MainGame(true)));
        foreach (string name in Names(typeof(GameData.FruitType))) Host.RegisterAsset(path + "1_fruit/" + name, () => MainGame(true));
        foreach (string name in Names(typeof(GameData.FoodType))) Host.RegisterAsset(path + "2_food/" + name, () => MainGame(true));
        foreach (string name in Names(typeof(GameData.VegetableType))) Host.RegisterAsset(path + "3_vegetable/" + name, () => MainGame(true));
        // These three games use one page each, built with picture false, so their canvases get no
        // Blank sprite here.
        foreach (string name in new[] { "numbergame", "shapegame", "transportgame" }) Host.RegisterAsset(path + name, () => MainGame(false));
        // Registers sticker1 to sticker44, the same names the palette stickers get in MainGame.
        for (int i = 1; i <= Stickers; i++)
        {
            // name is declared inside the loop so each lambda keeps its own copy; a lambda
            // capturing i would see the value 45 left after the loop.
            string name = "sticker" + i;
            Host.RegisterAsset("GamePrefab/1_sticker/" + name, () => Sticker(name));
        }
    }

    /// <summary>
    /// Every name of the enum except none, in Enum.GetNames order; Setup's page paths and Picker's
    /// buttons both come from it, so the names line up.
    /// </summary>
    public static string[] Names(Type items)
    {
        return Array.FindAll(Enum.GetNames(items), name => name != "none");
    }

    // the object at path under root, made with the ones between where they are missing
    public static Transform Make(Transform root, string path)
    {
        Transform t = root;
        // Walks the path one name at a time with Find on the current object's direct children,
        // creating what is missing; number/btn_0 and then number/btn_1 therefore share one number
        // object, and a repeated path returns the same transform.
        foreach (string name in path.Split('/'))
        {
            Transform child = t.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                // false keeps the new child's local position, rotation and scale as they are
                // instead of preserving its world placement.
                child.SetParent(t, false);
            }
            t = child;
        }
        return t;
    }

    static T Add<T>(Transform root, string path) where T : Component
    {
        // Reuses an object already at path but always adds a fresh component, so a second Add of
        // one type on one path gives that object two of it.
        return Make(root, path).gameObject.AddComponent<T>();
    }

    // a button whose click calls target's public method, with the button as its argument
    static Button Bind(Transform root, string path, UnityEngine.Object target, string method)
    {
        Button button = Add<Button>(root, path);
        // The method is named by a string, so it must match the script's spelling exactly as it
        // stands, as with YesBtnClcik and QuitBrnClick.
        button.onClick.AddPersistentListener(target, method, button);
        return button;
    }

    static void Hide(Transform root, string path)
    {
        // Makes the object first if needed, so Hide(canvas, "star") leaves an empty, inactive star
        // object.
        Make(root, path).gameObject.SetActive(false);
    }

    static Transform Root(string name)
    {
        return new GameObject(name).transform;
    }

    // the camera and the EventSystem that each scene has, and its Canvas
    static Transform Canvas()
    {
        GameObject camera = new GameObject("Main Camera");
        // The MainCamera tag lets Camera.main find this camera, as Program does for screen points;
        // at z -10 the camera faces the objects at z 0.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = Height / 2f;
        camera.transform.position = new Vector3(0, 0, -10);
        new GameObject("EventSystem").AddComponent<EventSystem>();
        return Root("Canvas");
    }

    // the number keys, the entered year, the check, delete and quit of a birth-year gate
    static void Keypad(Transform root)
    {
        // Ten digit buttons btn_0 to btn_9, then check, delete and quit and four texts, all under
        // one number object; UI_confirm and ParentalGate share this layout.
        for (int i = 0; i <= 9; i++) Add<Button>(root, "number/btn_" + i);
        foreach (string name in new[] { "btn_check", "btn_delete", "btn_quit" }) Add<Button>(root, "number/" + name);
        foreach (string name in new[] { "txt_date", "txt_msg1", "txt_msg2", "txt_msg3" }) Add<Text>(root, "number/" + name);
    }

    public static void Logo()
    {
        // The splash scene: the GameManager object carries GameManager and GameData, and
        // GameManager's Awake keeps it across scene loads together with the GameSetting child
        // placed under it.
        Canvas().gameObject.AddComponent<UI_startAnimation>();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<GameData>();
        GameObject setting = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameSetting/GameSetting"));
        // Instantiate names the copy with a (Clone) suffix, so the name is set back to GameSetting
        // for lookups by name.
        setting.name = "GameSetting";
        setting.transform.SetParent(manager.transform, false);
        // Kept inactive under GameManager's object; GameSettingCon.QuitBtnClick returns it to that
        // same parent and deactivates it again.
        setting.SetActive(false);
    }

    public static void StartScene()
    {
        Transform canvas = Canvas();
        UI_startscene start = canvas.gameObject.AddComponent<UI_startscene>();
        foreach (string name in new[] { "btn_word", "btn_number", "btn_shape", "btn_fruit", "btn_transport", "btn_food", "btn_vegetable", "btn_parent", "btn_evalute" })
            Add<Button>(canvas, name);
        Add<Text>(canvas, "btn_evalute/txt_evalute");
        Add<Image>(canvas, "sign");
        // The three lock overlays call UI_startscene's click methods, each passing the clicked
        // Button.
        Bind(canvas, "lock_animal", start, "AnimalLockClick");
        Bind(canvas, "lock_fruit", start, "FruitLockClick");
        Bind(canvas, "lock_transport", start, "TransportLockClick");

        // The more-games panel: 17 buttons in a scroll content beside Chinese and English groups,
        // kept inactive at start.
        Transform more = Make(canvas, "morebtn");
        more.gameObject.AddComponent<UI_morebtn>();
        Add<Button>(more, "btn_more").gameObject.AddComponent<Image>();
        Make(more, "more/Rect/Content/Chinese");
        Make(more, "more/Rect/Content/English");
        for (int i = 1; i <= 17; i++) Add<Button>(more, "more/Rect/Content/Allbtn/btn_" + i);
        Add<Button>(more, "more/btn_quit");
        Hide(more, "more");
        // The confirm box holds a Keypad and starts inactive, like the more panel.
        Transform confirm = Make(canvas, "UI_confirm");
        confirm.gameObject.AddComponent<UI_confirmBox>();
        Keypad(confirm);
        confirm.gameObject.SetActive(false);
    }

    public static void ChooseLevel()
    {
        Transform canvas = Canvas();
        UI_chooselevel level = canvas.gameObject.AddComponent<UI_chooselevel>();
        Add<Button>(canvas, "btn_quit");
        Make(canvas, "loading/txt");
        // The animal panel gets no level, so its item buttons call UI_chooseanimal's own
        // GetisShowAd; every other panel's buttons call the shared UI_chooselevel.
        Picker<UI_chooseanimal>(canvas, "animal", typeof(GameData.AnimalType), null);
        Picker<UI_choosenumber>(canvas, "number", typeof(GameData.NumberType), level);
        Picker<UI_chooseshape>(canvas, "shape", typeof(GameData.ShapeType), level);
        Picker<UI_choosefruit>(canvas, "fruit", typeof(GameData.FruitType), level);
        Picker<UI_choosetransport>(canvas, "transport", typeof(GameData.TransportType), level);
        Picker<UI_choosefood>(canvas, "food", typeof(GameData.FoodType), level);
        Picker<UI_choosevegetable>(canvas, "vegetable", typeof(GameData.VegetableType), level);
    }

    // a category's panel: a button and a thumbnail for each item, each click asking for the interstitial
    static void Picker<T>(Transform canvas, string panel, Type items, UI_chooselevel level) where T : Component
    {
        Transform root = Make(canvas, panel);
        T picker = root.gameObject.AddComponent<T>();
        foreach (string item in Names(items))
        {
            // The cast gives both branches of the conditional one type; T and UI_chooselevel have
            // no conversion between them, so without it the line doesn't compile.
            Bind(root, "Content/" + item, level == null ? (UnityEngine.Object)picker : level, "GetisShowAd");
            // target holds the item's thumbnail; Program reads shape/Content/circle/target after
            // painting the circle.
            Add<Image>(root, "Content/" + item + "/target");
        }
    }

    public static void MainScene()
    {
        Transform canvas = Canvas();
        canvas.gameObject.AddComponent<maingameCon>();
        // Empty container; Program finds the loaded page under it as game/maingame/drawbox.
        Make(canvas, "game");
        // Adding shotbg/btn_closephoto makes shotbg first, and the next line adds shotbg's Image
        // to that same object.
        foreach (string name in new[] { "btn_quit", "btn_eraser", "btn_camera", "shotbg/btn_closephoto" }) Add<Button>(canvas, name);
        Add<Image>(canvas, "shotbg");
        Add<Image>(canvas, "shotbg/targetTex/shotTex");
        Hide(canvas, "shotbg");
        Hide(canvas, "star");
    }

    // a blank white picture, as the missing art's placeholder
    static Sprite Blank()
    {
        // A 1x1 texture with its one pixel opaque white, shown as a sprite pivoted at its centre.
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, new Color(1, 1, 1, 1));
        return Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    }

    // the colouring page; number, shape and transport pages get their pictures by name from maingameCon
    public static GameObject MainGame(bool picture)
    {
        // Builds the whole page: background, particle effect, hidden star sticker, drawing
        // canvases, tool palettes and the toggles choosing among them.
        Transform game = Root("maingame");
        Make(game, "bg");
        Make(game, "bg_box");
        // The particle object gets a Renderer with its own new Material.
        Transform particle = Make(game, "drawpartical");
        particle.gameObject.AddComponent<ParticleSystem>();
        particle.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
        Hide(game, "starsticker");

        Transform box = Make(game, "drawbox");
        // Picture canvas 400x400 at (-250, 50), word canvas 400x100 at (-250, -275): the word
        // canvas's top, -275 + 50 = -225, stays below the picture's bottom, 50 - 200 = -150.
        Painter<DrawController>(box, "targetPic", "drawimage", new Vector2(-250, 50), new Vector2(400, 400), picture);
        Painter<DrawWordController>(box, "word_targetPic", "drawword", new Vector2(-250, -275), new Vector2(400, 100), picture);
        Add<Image>(box, "outline");
        Add<Image>(box, "word_outline");
        Add<Image>(box, "targetbg");
        Add<Image>(box, "target");
        // target and tip exist but start hidden.
        Hide(box, "target");
        Add<SpriteRenderer>(box, "tip");
        Hide(box, "tip");
        Make(box, "sticker/complete");

        Transform tool = Make(box, "Alltool");
        // The tool column sits 450 to the right of the draw box's centre.
        tool.localPosition = new Vector3(450, 0, 0);
        Add<ScrollRect>(tool, "mask");
        // Brush, pencil, spray and background palettes get 15 buttons and textures 14, each with
        // its own lock list.
        Palette<brushContent>(tool, "brushContent", 15, brushLocks);
        Palette<pencilContent>(tool, "pencilContent", 15, pencilLocks);
        Palette<sprayContent>(tool, "sprayContent", 15, sprayLocks);
        Palette<texContent>(tool, "texContent", 14, texLocks);
        Palette<bgContent>(tool, "bgContent", 15, bgLocks);
        Transform stickers = Make(tool, "mask/stickerContent");
        stickers.gameObject.AddComponent<stickerContent>();
        for (int i = 1; i <= Stickers; i++)
        {
            // Stickers stack downward 110 apart: sticker1 at y 2522, sticker2 at 2412, sticker44
            // at 2522 - 110 * 43 = -2208; the 10-unit gap keeps neighbouring 100x100 colliders
            // apart.
            Transform sticker = Make(stickers, "sticker" + i);
            // Palette stickers are tagged sticker, while the placed prefabs from Sticker are
            // tagged stickerComplete.
            sticker.gameObject.tag = "sticker";
            sticker.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
            sticker.localPosition = new Vector3(0, 2522 - 110 * (i - 1), 0);
        }
        foreach (int i in stickerLocks) Lock(stickers, "sticker" + i);
        // Only brushContent stays active, matching btn_brush, the one toggle set on below.
        foreach (string name in new[] { "pencilContent", "sprayContent", "texContent", "stickerContent", "bgContent" }) Hide(tool, "mask/" + name);
        // Added after every palette and lock under tool exists.
        tool.gameObject.AddComponent<UI_lockmanager>();

        Transform buttons = Make(box, "alltoolBtn");
        // All six toggles share one group, so turning one on turns the others off.
        ToggleGroup group = buttons.gameObject.AddComponent<ToggleGroup>();
        foreach (string name in new[] { "btn_brush", "btn_pencil", "btn_spray", "btn_tex", "btn_sticker", "btn_bg" })
            Add<Toggle>(buttons, name).group = group;
        buttons.Find("btn_brush").GetComponent<Toggle>().isOn = true;
        buttons.gameObject.AddComponent<UI_toolbutton>();
        return game.gameObject;
    }

    // an animal page's third canvas, the letter to colour, right of the picture
    static GameObject Letter(GameObject game)
    {
        // The letter canvas is 300x300 at (150, 50) and always gets the blank picture; only animal
        // pages have it.
        Painter<DrawLetterController>(game.transform.Find("drawbox"), "letter_targetPic", "drawletter", new Vector2(150, 50), new Vector2(300, 300), true);
        return game;
    }

    // the picture and its canvas, the canvas's corners LD and RU, its collider tagged for the painter
    static void Painter<T>(Transform box, string name, string tag, Vector2 position, Vector2 size, bool picture) where T : Component
    {
        Image region = Add<Image>(box, name);
        // The region's position places the whole canvas; DrawPic, LD and RU sit relative to it.
        region.transform.localPosition = position;
        if (picture) region.sprite = Blank();
        Transform canvas = Make(region.transform, "DrawPic");
        canvas.gameObject.tag = tag;
        ((RectTransform)canvas).sizeDelta = size;
        canvas.gameObject.AddComponent<Image>();
        // The collider matches the canvas size, so it covers exactly the drawable rectangle.
        canvas.gameObject.AddComponent<BoxCollider2D>().size = size;
        // Corners come from the size: for 400x400, LD is (-200, -200) and RU (200, 200); for the
        // word canvas, (-200, -50) and (200, 50).
        Make(canvas, "LD").localPosition = -size / 2;
        Make(canvas, "RU").localPosition = size / 2;
        // The controller is added last, once the tag, image, collider and corners are in place.
        canvas.gameObject.AddComponent<T>();
    }

    static void Palette<T>(Transform tool, string name, int count, int[] locks) where T : Component
    {
        Transform content = Make(tool, "mask/" + name);
        content.gameObject.AddComponent<T>();
        // Buttons are numbered from 1, btn_1 to btn_count, the numbers the lock lists use.
        for (int i = 1; i <= count; i++) Add<Button>(content, "btn_" + i);
        foreach (int i in locks) Lock(content, "btn_" + i);
    }

    static void Lock(Transform content, string path)
    {
        // A lock is a child of its button: an Image carrying LockCon, with its own btn_lock Button
        // below it.
        Add<Image>(content, path + "/lock").gameObject.AddComponent<LockCon>();
        Add<Button>(content, path + "/lock/btn_lock");
    }

    public static GameObject Sticker(string name)
    {
        Transform sticker = Root(name);
        // Placed stickers have the same 100x100 collider as the palette ones.
        sticker.gameObject.tag = "stickerComplete";
        sticker.gameObject.AddComponent<Image>();
        sticker.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        return sticker.gameObject;
    }

    public static GameObject GameSetting()
    {
        Transform root = Root("GameSetting");
        // The normal and keepeye titles are the texts RefreshText fills.
        GameSettingCon setting = root.gameObject.AddComponent<GameSettingCon>();
        Add<Text>(root, "normal/txt_title");
        Add<Text>(root, "keepeye/txt_title");
        Bind(root, "btn_quit", setting, "QuitBtnClick");
        return root.gameObject;
    }

    public static GameObject Releax()
    {
        Transform root = Root("Releax");
        root.gameObject.AddComponent<UI_relaxpage>();
        Add<Button>(root, "btn_setting");
        Add<Text>(root, "btn_setting/txt_setting");
        Add<Text>(root, "bg_time/txt_time");
        Add<Animator>(root, "eye").gameObject.AddComponent<EyeCon>();
        return root.gameObject;
    }

    public static GameObject ParentalGate()
    {
        Transform root = Root("ParentalGate");
        root.gameObject.AddComponent<ParentalGate>();
        Keypad(root);
        return root.gameObject;
    }

    public static GameObject Gold()
    {
        Transform root = Root("gold");
        Add<Text>(root, "txt_goldnum");
        return root.gameObject;
    }

    public static GameObject Shop(UI_animalshop.shopType type)
    {
        Transform root = Root("UI_animalshop");
        UI_animalshop shop = root.gameObject.AddComponent<UI_animalshop>();
        // Set right after AddComponent, so the builder returns a shop already typed as animal,
        // fruit or transport.
        shop.cType = type;
        Bind(root, "btn_buy", shop, "BuyBtnClick");
        Bind(root, "btn_quit", shop, "QuitBtnClick");
        return root.gameObject;
    }

    public static GameObject RemoveAds()
    {
        Transform root = Root("UI_removeads");
        UI_shop shop = root.gameObject.AddComponent<UI_shop>();
        // The remove-ads page reuses UI_shop with the Noads type; its msg box, closed through
        // msgQuitClick, starts hidden.
        shop.cType = UI_shop.shopType.Noads;
        Add<Text>(root, "txt_info");
        Add<Text>(root, "txt_msg");
        Bind(root, "btn_buy", shop, "BuyBtnClick");
        Bind(root, "btn_quit", shop, "QuitBtnClick");
        Bind(root, "msg/btn_close", shop, "msgQuitClick");
        Hide(root, "msg");
        return root.gameObject;
    }

    public static GameObject EvalutePage()
    {
        Transform root = Root("UI_EvalutePage");
        UI_EvaluteCon page = root.gameObject.AddComponent<UI_EvaluteCon>();
        Bind(root, "btn_yes", page, "YesBtnClcik");
        Bind(root, "btn_quit", page, "QuitBtnClcik");
        return root.gameObject;
    }

    public static GameObject Exchange()
    {
        Transform root = Root("UI_Exchange");
        UI_Exchange page = root.gameObject.AddComponent<UI_Exchange>();
        Add<InputField>(root, "InputField");
        Bind(root, "btn_confirm", page, "ConfirmBtnClick");
        Bind(root, "btn_quit", page, "QuitBrnClick");
        return root.gameObject;
    }

    public static GameObject AboutUs()
    {
        Transform root = Root("UI_AboutUs");
        UI_AboutUs page = root.gameObject.AddComponent<UI_AboutUs>();
        Bind(root, "btn_wechat", page, "WeChatBrnClick");
        Bind(root, "btn_phone", page, "PhoneBrnClick");
        Bind(root, "btn_mail", page, "MailBrnClick");
        Bind(root, "btn_quit", page, "QuitBrnClick");
        Bind(root, "bg1/btn_confirm", page, "ConfirmBtnClick");
        Bind(root, "bg1/btn_close", page, "CloseBgClick");
        // bg1, holding the confirm and close buttons, starts hidden.
        Hide(root, "bg1");
        return root.gameObject;
    }

    public static GameObject ADTip()
    {
        Transform root = Root("UI_ADtip");
        // Only a quit button; the component is created inline as the bind target.
        Bind(root, "btn_quit", root.gameObject.AddComponent<UI_ADtip>(), "QuitBtnClick");
        return root.gameObject;
    }
}
