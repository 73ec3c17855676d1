/*
 * Checks services the scenes share: LanguageManager's texts and fonts, interstitial pacing, the
 * screen lock, the gold page, the screen size, the relax page's eye and AudioManager's sources.
 * Assets the game loads by path are registered beforehand through Host.RegisterAsset or Clip, so
 * Assert.Same can prove the game picked exactly that object. Each test launches to the menu first
 * and then calls the singletons directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SystemTests : GameTest
{
    [Fact]
    public void EachLanguageGivesItsTextsAndFontAndAnUnknownKeyGivesEmpty()
    {
        Font english = new Font();
        Font russian = new Font();
        Host.RegisterAsset("Font/English", () => english);
        Host.RegisterAsset("Font/Russian", () => russian);
        Launch();
        // German texts come with the English font; an unknown key gives an empty string.
        LanguageManager.instance.setLanguage("German");
        Assert.Equal("Bewerte uns", LanguageManager.instance.GetTargetStr("Rate Us"));
        Assert.Same(english, LanguageManager.instance.GetFont());
        Assert.Equal("", LanguageManager.instance.GetTargetStr("No such key"));

        LanguageManager.instance.setLanguage("Russian");
        // A gate made after the switch to Russian shows its texts in Russian and in the Russian
        // font.
        ParentalGate gate = UIManager.instance.ShowParentalGate(Canvas);
        Assert.Equal("Вы взрослый?", gate.transform.Find("number/txt_msg1").GetComponent<Text>().text);
        Assert.Same(russian, gate.transform.Find("number/txt_msg3").GetComponent<Text>().font);
        // The settings panel already exists, so RefreshText is called to apply the new language to
        // it.
        GameSettingCon.instance.RefreshText();
        Assert.Equal("Защита глаз", GameSettingCon.instance.transform.Find("keepeye/txt_title").GetComponent<Text>().text);

        // Each of these twelve languages reports its own name and has non-empty text for every
        // key, and none of them is Arabic.
        foreach (string language in new[] { "English", "Portuguese", "French", "German", "Spanish", "Russian", "Italian", "ChineseSimplified", "ChineseTraditional", "Korean", "Dutch", "Japanese" })
        {
            LanguageManager.instance.setLanguage(language);
            Assert.Equal(language, LanguageManager.instance.GetLanguageName());
            foreach (string key in new[] { "Are you a grown-up?", "Please enter your year of birth.", "Message", "Close Now", "Rate Us", "Settings", "Eye Care" })
                Assert.NotEqual("", LanguageManager.instance.GetTargetStr(key));
        }
        Assert.False(LanguageManager.instance.GetisArabic());

        Font arabic = new Font();
        // The Arabic font is registered before the switch so GetFont can return this object.
        Host.RegisterAsset("Font/Arabic", () => arabic);
        LanguageManager.instance.setLanguage("Arabic");
        Assert.True(LanguageManager.instance.GetisArabic());
        Assert.Equal("قيّمنا", LanguageManager.instance.GetTargetStr("Rate Us"));
        Assert.Same(arabic, LanguageManager.instance.GetFont());
    }

    [Fact]
    public void EverySecondPictureChosenShowsAnInterstitial()
    {
        int shown = 0;
        System.Action count = () => shown++;
        // The handler is removed in finally, so a failing assert can't leave it attached to the
        // shared singleton.
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent += count;
        try
        {
            Launch();
            Click("btn_food");
            Host.Run(0.1f);
            // The first picture shows no ad, the second shows one and the third none.
            Click("food/Content/cake");
            Assert.Equal(0, shown);
            Click("food/Content/egg");
            Assert.Equal(1, shown);
            Click("food/Content/milk");
            Assert.Equal(1, shown);
        }
        finally
        {
            PluginManagerAD.Instance.OnAdIntersitialRewardEvent -= count;
        }
    }

    [Fact]
    public void TheScreenLockRefusesClicksUntilItsTimeIsOver()
    {
        Launch();
        // A 1 s lock makes Click return false; 1.1 s later the same click goes through.
        UIManager.instance.LockScreen(1f);
        Host.Frame(0.05f);
        Assert.False(Click("btn_shape"));
        Host.Run(1.1f);
        Assert.True(Click("btn_shape"));
    }

    [Fact]
    public void TheGoldPageShowsTheSavedGoldAndIsShownOnce()
    {
        Launch();
        // The page reads goldnum each time it is shown. Showing it a second time reuses the page,
        // leaving one gold child on the canvas.
        PlayerPrefs.SetInt("goldnum", 12);
        UIManager.instance.ShowGoldPage(Canvas);
        Assert.Equal("12", Canvas.Find("gold/txt_goldnum").GetComponent<Text>().text);
        PlayerPrefs.SetInt("goldnum", 30);
        UIManager.instance.ShowGoldPage(Canvas);
        Assert.Equal("30", Canvas.Find("gold/txt_goldnum").GetComponent<Text>().text);
        int pages = 0;
        foreach (Transform t in Canvas)
            if (t.name == "gold") pages++;
        Assert.Equal(1, pages);
    }

    [Fact]
    public void TheScreenSizeIsTheCamerasViewInWorldUnits()
    {
        Launch();
        // An orthographic size of 5 makes the view 10 units tall. Its width is 10 times Game.Width
        // / Game.Height.
        Camera.main.orthographicSize = 5;
        Vector2 size = UIManager.instance.GetScreenSize();
        Assert.Equal(10f * Game.Width / Game.Height, size.x, 3);
        Assert.Equal(10f, size.y, 3);
    }

    [Fact]
    public void TheEyeBlinksOnATouchThenAlternatesEveryHalfOfFiveSeconds()
    {
        Launch();
        Animator eye = UIManager.instance.ShowRelax(Canvas).transform.Find("eye").GetComponent<Animator>();
        Host.Frame(0.05f);
        Assert.False(eye.GetCurrentAnimatorStateInfo(0).IsName("blink"));
        // A touch starts the blink at once. Each 2.6 s wait goes just past 2.5 s, half of five
        // seconds, and the eye is normal after the first wait and blinking again after the second.
        Host.Press(new Vector2(10, 10));
        Host.Frame(0.05f);
        Host.Release();
        Assert.True(eye.GetCurrentAnimatorStateInfo(0).IsName("blink"));
        Host.Run(2.6f);
        Assert.True(eye.GetCurrentAnimatorStateInfo(0).IsName("normal"));
        Host.Run(2.6f);
        Assert.True(eye.GetCurrentAnimatorStateInfo(0).IsName("blink"));
    }

    [Fact]
    public void VoicesComeFromTheLanguagesFolderAndTheToolSoundIsNotRestartedWhilePlaying()
    {
        AudioClip chinese = Clip("Sound/Voice/ChineseSimplified/red");
        AudioClip english = Clip("Sound/Voice/English/red");
        AudioClip pencil = Clip("Sound/Tool/pencil", 1);
        Launch();
        // Traditional Chinese uses the Simplified voice folder, while Korean uses the English one.
        LanguageManager.instance.setLanguage("ChineseTraditional");
        AudioManager.instance.PlayEnglishVoice("red");
        Assert.Same(chinese, Source("voice").clip);
        LanguageManager.instance.setLanguage("Korean");
        AudioManager.instance.PlayEnglishVoice("red");
        Assert.Same(english, Source("voice").clip);

        // An unknown sound name plays nothing.
        AudioManager.instance.PlaySound("no-such-sound");
        Assert.False(Source("sound").isPlaying);

        AudioManager.instance.SetTool("pencil");
        AudioManager.instance.PlayToolSound();
        Assert.Same(pencil, Source("tool").clip);
        // The pencil clip lasts 1 s. The call at 0.6 s doesn't restart it, so it has ended by 1.1
        // s, and the call after that plays it again.
        Host.Run(0.6f);
        AudioManager.instance.PlayToolSound();
        Host.Run(0.5f);
        Assert.False(Source("tool").isPlaying);
        AudioManager.instance.PlayToolSound();
        Assert.True(Source("tool").isPlaying);
    }
}
