/*
 * Exercises the parental gate and the pages that call it. Each test opens a gate or page through
 * UIManager or the menu buttons, types a birth year with Type and Year, and checks the gate's
 * callbacks, the calls recorded by the store and analytics adapters, and which canvas children
 * exist. Year(age) is the current year minus age, so the age bounds hold in any calendar year.
 * PlayCircle plays one game from the menu or level list and back, which lets the rating tests
 * count games.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParentTests : GameTest
{
    /// <summary>
    /// Shows a gate on the canvas and lets one frame pass before its keypad is used.
    /// </summary>
    static ParentalGate Gate()
    {
        ParentalGate gate = UIManager.instance.ShowParentalGate(Canvas);
        Host.Frame(0.05f);
        return gate;
    }

    /// <summary>
    /// Reads the digits entered so far from the keypad's display text.
    /// </summary>
    static string Entered(Component keypad)
    {
        return keypad.transform.Find("number/txt_date").GetComponent<Text>().text;
    }

    [Fact]
    public void TheGateAgreesToAnAdultsYearClearsAChildsWithTheWrongSoundDeletesAndQuits()
    {
        AudioClip wrong = Clip("Sound/wrong");
        Launch();
        ParentalGate gate = Gate();
        List<string> answers = new List<string>();
        gate.onParentAgree += () => answers.Add("agree");
        gate.onParentNotAgree += () => answers.Add("not agree");

        // An 8-year-old's year is refused: the display clears, the wrong clip plays on the sound
        // source and neither callback fires.
        Type(gate.transform, Year(8));
        Host.Click(gate.transform.Find("number/btn_check"));
        Assert.Equal("", Entered(gate));
        Assert.Same(wrong, Source("sound").clip);
        Assert.Empty(answers);

        // Delete drops the last digit: "19" becomes "1". A second delete empties the display
        // before the adult's year is typed.
        Type(gate.transform, "19");
        Host.Click(gate.transform.Find("number/btn_delete"));
        Assert.Equal("1", Entered(gate));
        Host.Click(gate.transform.Find("number/btn_delete"));
        Type(gate.transform, Year(40));
        Host.Click(gate.transform.Find("number/btn_check"));
        // Checking a 40-year-old's year fires agree, then quitting fires not agree, in that order.
        Host.Click(gate.transform.Find("number/btn_quit"));
        Assert.Equal(new[] { "agree", "not agree" }, answers);
    }

    [Fact]
    public void TheGateTakesFourDigitsAndAgreesFromSixteenToAHundred()
    {
        Launch();
        ParentalGate gate = Gate();
        int agreed = 0;
        gate.onParentAgree += () => agreed++;
        // A fifth digit is ignored, so typing the year plus "5" leaves only the four-digit year on
        // the display.
        Type(gate.transform, Year(30) + "5");
        Assert.Equal(Year(30), Entered(gate));
        // Ages 16 and 100 are the inclusive ends of the accepted range, while 15 and 101 fall just
        // outside it, so two of the four ages agree.
        foreach (int age in new[] { 15, 16, 100, 101 })
        {
            // Five deletes are one more than the four digits a year can have, so each age is typed
            // onto an empty display.
            Host.Click(gate.transform.Find("number/btn_delete"));
            for (int i = 0; i < 4; i++) Host.Click(gate.transform.Find("number/btn_delete"));
            Type(gate.transform, Year(age));
            Host.Click(gate.transform.Find("number/btn_check"));
        }
        // This extra check, after 101 has been refused, adds no agreement, so the count stays at
        // 2.
        Host.Click(gate.transform.Find("number/btn_check"));
        Assert.Equal(2, agreed);
    }

    [Fact]
    public void BuyingGoesThroughTheGateToTheStoreUnpaidStaysLockedAndTheStoresSuccessClosesTheShop()
    {
        Launch();
        Click("lock_fruit");
        Host.Frame(0.05f);
        Click("shop/btn_buy");
        Host.Frame(0.05f);
        // The shop's buy button spawns the gate as a clone on the canvas.
        Transform gate = Canvas.Find("ParentalGate(Clone)");
        Type(gate, Year(35));
        Host.Click(gate.Find("number/btn_check"));
        // An adult's year sends one purchase request for the fruit id and removes the gate. The
        // shop stays open and the pack stays locked, because only the store's success callback
        // unlocks it.
        Assert.Equal(new[] { "com.coloring.fruit" }, IapAdapter.getInstance().purchases);
        Assert.Null(Canvas.Find("ParentalGate(Clone)"));
        Assert.NotNull(Canvas.Find("shop"));
        Assert.True(Canvas.Find("lock_fruit").gameObject.activeSelf);
        Assert.False(IapManager.instance.isBuyFruit());

        // The success callback both closes the shop and clears the fruit lock.
        Buy("fruit");
        Assert.Null(Canvas.Find("shop"));
        Assert.False(Canvas.Find("lock_fruit").gameObject.activeSelf);
    }

    [Fact]
    public void TheNoAdsShopAsksTheGateOnlyWithPayEstimateOnAndPaysWithAnalytics()
    {
        Launch();
        UIManager.instance.Shownoadsshop(Canvas);
        Host.Frame(0.05f);
        // Opening the no-ads shop hides the banner.
        Assert.False(ADManager.instance.bannerShown);
        // With pay_estimate off, the buy button shows a message and no gate.
        Click("shop/btn_buy");
        Assert.True(Canvas.Find("shop/msg").gameObject.activeSelf);
        Assert.Null(Canvas.Find("ParentalGate(Clone)"));
        Click("shop/msg/btn_close");
        Assert.False(Canvas.Find("shop/msg").gameObject.activeSelf);

        // Turning the switch on makes the same button go through the gate.
        IapAdapter.getInstance().switches["pay_estimate"] = true;
        Click("shop/btn_buy");
        Host.Frame(0.05f);
        Transform gate = Canvas.Find("ParentalGate(Clone)");
        Type(gate, Year(35));
        Host.Click(gate.Find("number/btn_check"));
        Assert.Equal(new[] { "com.coloring.noads" }, IapAdapter.getInstance().purchases);
        // Success closes the shop, logs a payProp event for the no-ads id and marks no-ads as
        // bought.
        Buy("noads");
        Assert.Null(Canvas.Find("shop"));
        Assert.Contains("payProp com.coloring.noads", AnalyAdapter.getInstance().events);
        Assert.True(IapManager.instance.isBuyNoads());
    }

    // plays one game: menu or level list, the circle, quit back to the level list
    static void PlayCircle()
    {
        // From the menu the shape list is opened first; from the level list this step is skipped.
        if (Canvas.GetComponent<UI_startscene>() != null)
        {
            Click("btn_shape");
            Host.Run(0.1f);
        }
        Click("shape/Content/circle");
        Host.Run(0.1f);
        Click("btn_quit");
        // The 1.2 s wait lets the return to the level list finish before the next game or the
        // prompt check.
        Host.Run(1.2f);
    }

    [Fact]
    public void AfterMoreThanFourGamesTheRatingPromptComesOnceADayAndYesRatesThroughTheGate()
    {
        // The rating prompt needs the showMarket switch to be on.
        IapAdapter.getInstance().switches["showMarket"] = true;
        Launch();
        // Four games bring no prompt. The fifth brings it and stores EvaluteTime.
        for (int game = 1; game <= 4; game++) PlayCircle();
        Assert.Null(Canvas.Find("Evalute"));
        PlayCircle();
        Assert.NotNull(Canvas.Find("Evalute"));
        Assert.NotEqual("", PlayerPrefs.GetString("EvaluteTime"));

        Click("Evalute/btn_yes");
        Host.Frame(0.05f);
        // Quitting the gate clears both of its callbacks and leaves the prompt open, so yes can be
        // pressed again.
        ParentalGate declined = Canvas.Find("ParentalGate(Clone)").GetComponent<ParentalGate>();
        Host.Click(declined.transform.Find("number/btn_quit"));
        Assert.Null(declined.onParentAgree);
        Assert.Null(declined.onParentNotAgree);
        Assert.NotNull(Canvas.Find("Evalute"));

        Click("Evalute/btn_yes");
        Host.Frame(0.05f);
        Transform gate = Canvas.Find("ParentalGate(Clone)");
        ParentalGate agreed = gate.GetComponent<ParentalGate>();
        // Agreeing logs rateus, closes the prompt and clears the gate's not-agree callback.
        Type(gate, Year(35));
        Host.Click(gate.Find("number/btn_check"));
        Assert.Contains("rateus", AnalyAdapter.getInstance().events);
        Assert.Null(Canvas.Find("Evalute"));
        Assert.Null(agreed.onParentNotAgree);

        // Five more games straight after bring no second prompt.
        for (int game = 1; game <= 5; game++) PlayCircle();
        Assert.Null(Canvas.Find("Evalute"));
    }

    [Fact]
    public void WithoutShowMarketThereIsNoRatingPromptNorRateButton()
    {
        // Without the switch, the menu's rate button is hidden and five games bring no prompt.
        Launch();
        Assert.False(Canvas.Find("btn_evalute").gameObject.activeSelf);
        for (int game = 1; game <= 5; game++) PlayCircle();
        Assert.Null(Canvas.Find("Evalute"));
    }

    [Fact]
    public void EachMoreGamesButtonOpensItsAddressAfterTheBirthYearCheck()
    {
        Launch();
        LanguageManager.instance.setLanguage("English");
        // In English the English list is shown and the Chinese one is hidden.
        Click("morebtn/btn_more");
        Assert.True(Canvas.Find("morebtn/more/Rect/Content/English").gameObject.activeSelf);
        Assert.False(Canvas.Find("morebtn/more/Rect/Content/Chinese").gameObject.activeSelf);
        // Buttons 1 to 17 each ask for a birth year first. Button 13 only closes the list, which
        // is reopened before the loop goes on.
        for (int i = 1; i <= 17; i++)
        {
            // Clearing openedURL means each check sees only what this button opened.
            Application.openedURL = null;
            Click("morebtn/more/Rect/Content/Allbtn/btn_" + i);
            if (i == 13)
            {
                Assert.False(Canvas.Find("morebtn/more").gameObject.activeSelf);
                Click("morebtn/btn_more");
                continue;
            }
            Host.Frame(0.05f);
            Transform confirm = Canvas.Find("UI_confirm");
            Assert.Equal("Are you a grown-up?", confirm.Find("number/txt_msg1").GetComponent<Text>().text);
            // A 6-year-old's year opens nothing. A 30-year-old's year hides the confirm page and
            // opens an address holding the button's number as two digits, so button 7 gives
            // "idAPP_ID_07".
            Type(confirm, Year(6));
            Host.Click(confirm.Find("number/btn_check"));
            Assert.Null(Application.openedURL);
            Type(confirm, Year(30));
            Host.Click(confirm.Find("number/btn_check"));
            Assert.False(confirm.gameObject.activeSelf);
            Assert.Contains("idAPP_ID_" + i.ToString("00"), Application.openedURL);
        }
        Click("morebtn/more/btn_quit");
        Assert.False(Canvas.Find("morebtn/more").gameObject.activeSelf);
    }

    [Fact]
    public void AboutUsCopiesTheWeChatNameCallsThePhoneAndCloses()
    {
        // The wechat switch makes the WeChat button visible.
        IapAdapter.getInstance().switches["wechat"] = true;
        Launch();
        UIManager.instance.ShowAboutPage(Canvas);
        Host.Frame(0.05f);
        Assert.True(Canvas.Find("AboutUs/btn_wechat").gameObject.activeSelf);
        // The WeChat button copies a name to the clipboard and opens bg1. Confirm followed by
        // close hides bg1 again.
        Click("AboutUs/btn_wechat");
        Assert.Equal("LorroFen-Game", IapAdapter.getInstance().clipboard);
        Assert.True(Canvas.Find("AboutUs/bg1").gameObject.activeSelf);
        Click("AboutUs/bg1/btn_confirm");
        Click("AboutUs/bg1/btn_close");
        Assert.False(Canvas.Find("AboutUs/bg1").gameObject.activeSelf);
        // The phone button opens a tel: address. Quitting destroys the page.
        Click("AboutUs/btn_phone");
        Assert.Equal("tel://555-0100", Application.openedURL);
        Click("AboutUs/btn_quit");
        Assert.Null(Canvas.Find("AboutUs"));
    }

    [Fact]
    public void ARedeemCodeIsRefusedAndThePageCloses()
    {
        Launch();
        UIManager.instance.ShowExchangePage(Canvas);
        // The entered code buys nothing, and the animal lock stays shown.
        Canvas.Find("UI_Exchange/InputField").GetComponent<InputField>().text = "FREE-ALL-PACKS";
        Click("UI_Exchange/btn_confirm");
        Assert.False(IapManager.instance.isBuyAnimal());
        Assert.True(Canvas.Find("lock_animal").gameObject.activeSelf);
        Click("UI_Exchange/btn_quit");
        Assert.Null(Canvas.Find("UI_Exchange"));
    }

    [Fact]
    public void TheRelaxPageShowsTheTimeAndCloseNowOpensTheEyeCareSettings()
    {
        Launch();
        LanguageManager.instance.setLanguage("French");
        Transform relax = UIManager.instance.ShowRelax(Canvas).transform;
        // SetTime takes seconds and shows minutes:seconds with two-digit seconds: 65 gives 1:05
        // and 600 gives 10:00.
        relax.GetComponent<UI_relaxpage>().SetTime(65);
        Assert.Equal("1:05", relax.Find("bg_time/txt_time").GetComponent<Text>().text);
        relax.GetComponent<UI_relaxpage>().SetTime(600);
        Assert.Equal("10:00", relax.Find("bg_time/txt_time").GetComponent<Text>().text);
        // One frame passes before the French label is checked.
        Host.Frame(0.05f);
        Assert.Equal("Fermer maintenant", relax.Find("btn_setting/txt_setting").GetComponent<Text>().text);

        // Close Now moves the settings onto the canvas and shows their eye-care part instead of
        // the normal part.
        Host.Click(relax.Find("btn_setting"));
        Transform setting = GameSettingCon.instance.transform;
        Assert.Same(Canvas, setting.parent);
        Assert.True(setting.gameObject.activeSelf);
        Assert.True(setting.Find("keepeye").gameObject.activeSelf);
        Assert.False(setting.Find("normal").gameObject.activeSelf);
    }

    [Fact]
    public void TheParentsButtonOpensTheSettingsWhichCloseBackIntoTheGameForTheNextScene()
    {
        Launch();
        // Opening the settings hides this banner, and quitting them shows it again.
        ADManager.instance.Showbanner();
        Click("btn_parent");
        Transform setting = GameSettingCon.instance.transform;
        Assert.True(setting.gameObject.activeInHierarchy);
        Assert.True(setting.Find("normal").gameObject.activeSelf);
        Assert.False(ADManager.instance.bannerShown);

        Host.Click(setting.Find("btn_quit"));
        Assert.False(setting.gameObject.activeSelf);
        Assert.True(ADManager.instance.bannerShown);
        // After going to the level list and back, the parents button reopens the very same
        // settings object.
        Click("btn_shape");
        Host.Run(0.1f);
        Click("btn_quit");
        Host.Run(0.1f);
        Click("btn_parent");
        Assert.Same(setting, GameSettingCon.instance.transform);
        Assert.True(setting.gameObject.activeInHierarchy);
    }
}
