/*
 * Drives the menu scene from outside and checks what the scene, PlayerPrefs and singletons such as
 * GameData and IapManager hold afterwards. Each test starts fresh through Launch, then clicks
 * canvas paths with the GameTest helpers. Loops that call Game.Setup inside each round restart the
 * game over the same data folder, so one test can cover every launch count, every category or a
 * relaunch. Purchases and restores are simulated by calling PluginManager's success callbacks
 * directly.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchesCountTheFirstThreeWithTipsThenOpenTheMenuWithTheSettingsPrepared()
    {
        // Four launches share one data folder. GameTime reads 1, 2 and 3 after the first three
        // launches and stays at 3 after the fourth. Tips show only on the first three launches.
        for (int launch = 1; launch <= 4; launch++)
        {
            // Game.Setup restarts the game but keeps the same folder, so the count saved by the
            // previous launch carries into this one.
            Game.Setup(data);
            SceneManager.LoadScene("logo");
            Host.Frame(0.05f);
            Assert.Equal(launch < 4 ? launch : 3, PlayerPrefs.GetInt("GameTime"));
            Assert.Equal(launch < 4, TipsManager.instance.GetisShowTips());
        }
        // On the fourth launch the splash goes on: at 2.8 s the start animation is on the canvas,
        // and at 3.1 s the menu is.
        Host.Run(2.8f);
        Assert.NotNull(Canvas.GetComponent<UI_startAnimation>());
        Host.Run(0.3f);
        Assert.NotNull(Canvas.GetComponent<UI_startscene>());
        Assert.False(GameSettingCon.instance.gameObject.activeSelf);
        // The settings panel is already built, hidden and parented to GameManager before anyone
        // opens it.
        Assert.Same(GameManager.instance.transform, GameSettingCon.instance.transform.parent);
        Assert.NotEqual("", GameSettingCon.instance.transform.Find("normal/txt_title").GetComponent<Text>().text);
    }

    [Fact]
    public void EachCategoryButtonOpensTheLevelListWithThatCategory()
    {
        // The buttons are in GameData.AllLevel order, so casting index i to the enum gives the
        // expected level type. btn_word stands for the animal category.
        string[] buttons = { "btn_word", "btn_number", "btn_shape", "btn_fruit", "btn_transport", "btn_food", "btn_vegetable" };
        for (int i = 0; i < buttons.Length; i++)
        {
            Game.Setup(data);
            Launch();
            Click(buttons[i]);
            Host.Frame(0.05f);
            Assert.Equal((GameData.AllLevel)i, GameData.instance.GetlevelType());
            Assert.NotNull(Canvas.GetComponent<UI_chooselevel>());
        }
    }

    [Fact]
    public void APacksLockShowsWhileUnpaidGoesOnTheStoresSuccessAndOpensItsShop()
    {
        // The animal and transport packs start locked.
        Launch();
        Assert.True(Canvas.Find("lock_animal").gameObject.activeSelf);
        Assert.True(Canvas.Find("lock_transport").gameObject.activeSelf);
        // Buying animal clears only its own lock; fruit stays locked.
        Buy("animal");
        Assert.False(Canvas.Find("lock_animal").gameObject.activeSelf);
        Assert.True(Canvas.Find("lock_fruit").gameObject.activeSelf);

        // Clicking a lock opens the shop already set to that pack.
        Click("lock_transport");
        Assert.Equal(UI_animalshop.shopType.transport, Canvas.Find("shop").GetComponent<UI_animalshop>().cType);
    }

    [Fact]
    public void APurchaseOrRestoreIsKeptForTheNextLaunch()
    {
        Launch();
        // A restore unlocks a pack just as a purchase does.
        PluginManager.Instance.OnRestoreSuccess("com.coloring.fruit");
        Assert.False(Canvas.Find("lock_fruit").gameObject.activeSelf);

        // Relaunching over the same folder keeps fruit unlocked. Animal and no-ads are still not
        // bought.
        Game.Setup(data);
        Launch();
        Assert.False(Canvas.Find("lock_fruit").gameObject.activeSelf);
        Assert.True(Canvas.Find("lock_animal").gameObject.activeSelf);
        Assert.True(IapManager.instance.isBuyFruit());
        Assert.False(IapManager.instance.isBuyNoads());
    }

    [Fact]
    public void TheLevelListShowsTheCategoryLoadsSavedPaintingsAsThumbnailsAndGoesBack()
    {
        Launch();
        // The PNG is written after launch but before the list opens, under the shape item's name,
        // so the list loads it as that item's thumbnail. The texture's width of 3 shows the saved
        // image is used, while the sprite's rect reports 205. The circle has no file, so it gets
        // no sprite.
        File.WriteAllBytes(Path.Combine(data, "star.png"), new Texture2D(3, 2).EncodeToPNG());
        Click("btn_shape");
        Host.Run(0.1f);
        Assert.True(Canvas.Find("shape").gameObject.activeSelf);
        Assert.False(Canvas.Find("animal").gameObject.activeSelf);
        Assert.Contains("startLevel enter_sc03", AnalyAdapter.getInstance().events);
        // Another 1.1 s lets the loading cover close before the thumbnails are read.
        Host.Run(1.1f);
        Assert.False(Canvas.Find("loading").gameObject.activeSelf);
        Sprite thumbnail = Canvas.Find("shape/Content/star/target").GetComponent<Image>().sprite;
        Assert.Equal(3, thumbnail.texture.width);
        Assert.Equal(205, thumbnail.rect.width);
        Assert.Null(Canvas.Find("shape/Content/circle/target").GetComponent<Image>().sprite);

        Click("btn_quit");
        Host.Frame(0.05f);
        Assert.NotNull(Canvas.GetComponent<UI_startscene>());
    }

    [Fact]
    public void EachPickerSetsItsItemSaysItsVoiceAndOpensTheColouringPage()
    {
        // Each row holds a category, an item and the item's voice clip. Koala's clip is tile_k;
        // every other item's clip shares its name.
        string[,] picks = { { "animal", "koala", "tile_k" }, { "number", "seven", "seven" }, { "shape", "heart", "heart" }, { "fruit", "mango", "mango" },
            { "transport", "bus", "bus" }, { "food", "pizza", "pizza" }, { "vegetable", "corn", "corn" } };
        for (int i = 0; i < picks.GetLength(0); i++)
        {
            Game.Setup(data);
            // The clip is registered before launch so the voice lookup returns exactly this
            // object.
            AudioClip clip = Clip("Sound/Voice/ChineseSimplified/" + picks[i, 2]);
            Launch();
            // These three packs start locked, so they are bought before their pages are opened.
            Buy("animal");
            Buy("fruit");
            Buy("transport");
            LanguageManager.instance.setLanguage("ChineseSimplified");
            OpenPage(picks[i, 0], picks[i, 1]);
            Assert.Same(clip, Source("voice").clip);
            Assert.NotNull(Canvas.GetComponent<maingameCon>());
            // The getters follow category order, so chosen[i] is the getter for row i's category.
            string[] chosen = { GameData.instance.GetAnimalType().ToString(), GameData.instance.GetNumberType().ToString(), GameData.instance.GetShapeType().ToString(),
                GameData.instance.GetFruitType().ToString(), GameData.instance.GetTransportType().ToString(), GameData.instance.GetFoodType().ToString(),
                GameData.instance.GetVegetableType().ToString() };
            Assert.Equal(picks[i, 1], chosen[i]);
        }
    }
}
