/*
 * Checks the main menu through the UImenu scene. Each test first sets MainInfro, GameStatic or
 * PlayerPrefs values, then loads the scene and clicks buttons through the host. It then reads
 * labels, panel positions, statics and saved preferences. Panels count as shown or hidden by their
 * x or y position, and failed scene loads or payments by messages in the captured Output. Gold and
 * crystals start at the restored 2000 and 50, and every expected figure is traced from there.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs, through the UImenu scene as the example builds it.</summary>
public class MenuTests : GameTest
{
    private static int Now()
    {
        // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds; the int cast keeps the
        // low bits in the default unchecked context, and the tests only add a few seconds to the
        // result.
        return (int)(DateTime.Now.Ticks / 10000000);
    }

    [Fact]
    public void LoadingTheMenuShowsGoldAndCrystals()
    {
        Run("load UImenu");
        Assert.Equal("2000", Text("Gold_Number"));
        Assert.Equal("50", Text("Cry_Number"));
    }

    [Fact]
    public void StartShowsItemsAndHeroAndTheDaysBonusOncePerDay()
    {
        MainInfro.dargon_number = 3;
        MainInfro.whatPlayer = "magic";
        MainInfro.LV_MAGIC = 5;
        Run("load UImenu");
        Assert.Equal("3", Text("Dargon_Number"));
        Assert.Equal("0", Text("Hpadd_Number"));
        Assert.Equal("magic", GameObject.Find("Play_Image").GetComponent<UISprite>().spriteName);
        Assert.Equal("LV5", Text("Play_lv"));
        Assert.Equal("Skill 2", Text("Skill_lv"));
        // With no saved OldDay the day bonus is pending, so the menu waits at x 3000; claiming it
        // adds 300 gold (2000 to 2300), saves today's day of year and brings the menu to x 0.
        Assert.Equal(3000, X("mainMenu"));

        Run("click DayAdd");
        Assert.Equal("2300", Text("Gold_Number"));
        Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("OldDay", 0));
        Assert.Equal(0, X("mainMenu"));
        Assert.Null(GameObject.Find("DayAdd"));

        Run("load UImenu");
        Assert.Null(GameObject.Find("DayAdd"));
        Assert.Equal(0, X("mainMenu"));
    }

    [Fact]
    public void DaysBonusComesOnAnyOtherDayAlsoAfterTheYearTurns()
    {
        int today = DateTime.Now.DayOfYear;
        // Any saved day that differs from today brings the bonus back: on day 365 the save is 1,
        // otherwise 365, so a save from the end of last year still counts in January.
        PlayerPrefs.SetInt("OldDay", today == 365 ? 1 : 365);
        Run("load UImenu");
        Assert.NotNull(GameObject.Find("DayAdd"));
        Assert.Equal(3000, X("mainMenu"));
    }

    [Fact]
    public void AfterARunTheResultPanelShowsTheFiguresHidesTheBannerAndShowsAnInterstitial()
    {
        MainInfro.is_GameOver = true;
        GameStatic.R_gold = 120;
        GameStatic.R_superhit = 4;
        Run("load UImenu");
        // After a run the result panel sits at x -200 and shows the run's gold and super hits.
        // is_GameOver is cleared, and no day bonus shows even though OldDay is unset.
        Assert.Equal(-200, X("SucessObject"));
        Assert.Equal("120", Text("La_gold"));
        Assert.Equal("4", Text("La_superhit"));
        Assert.False(MainInfro.is_GameOver);
        Assert.Null(GameObject.Find("DayAdd"));
        Assert.False(AdsManager.Instance.banner.IsShown);
        Assert.True(AdsManager.Instance.interstitial.IsShown);

        Run("click Sucess_Button_back");
        Assert.Equal(0, GameStatic.R_gold);
        Assert.Equal(0, Y("Custommenu"));
    }

    [Fact]
    public void BackButtonEscapeAndExitPromptMoveBetweenPanels()
    {
        // Saving today as OldDay keeps the day bonus from covering the menu, so Escape reaches the
        // exit prompt, which moves between x 0 and x -3000.
        PlayerPrefs.SetInt("OldDay", DateTime.Now.DayOfYear);
        Run("load UImenu", "key Escape");
        Assert.Equal(0, X("ExitGame_Ui"));
        Run("click Bu_BackGame");
        Assert.Equal(-3000, X("ExitGame_Ui"));
        Assert.Equal(0, X("mainMenu"));

        Run("click Bu_playswich");
        // The failed Shop load is reported in Output, yet the shop panel still moves to x -240.
        Assert.Contains("'Shop' couldn't be loaded", Output.ToString());
        Assert.Equal(-240, X("ShopObject"));
        // Kept so the check below can see, through UnityEngine.Object's bool conversion, that
        // Bu_Back_Menu destroyed it.
        GameObject shopMenu = GameObject.Find("mainMenu");
        Run("click Bu_Back_Menu");
        Assert.False(shopMenu);
        Assert.Equal(-3000, X("ShopObject"));

        Run("key Escape", "click Bu_EeitGame");
        Assert.True(Engine.Ended);
    }

    [Fact]
    public void ShopSellsItemsForCrystalsOrGoldUpToTheCap()
    {
        Run("load UImenu", "click Bu_Defen", "click Bu_SkillBan");
        Assert.Equal("1", Text("Defen_Number"));
        Assert.Equal("1", Text("Skillban_Number"));
        Assert.Equal(45, MainInfro.CryNumber);
        Assert.Equal(1500, MainInfro.GoldNumber);
        Assert.Equal(1, PlayerPrefs.GetInt(MainValue.PREDEFEN, 0));

        // At 99 of an item the buy buttons take neither crystals nor gold.
        MainInfro.hpadd_number = 99;
        MainInfro.dargon_number = 99;
        Run("click Bu_hpadd", "click Bu_Dragon");
        Assert.Equal(45, MainInfro.CryNumber);
        Assert.Equal(1500, MainInfro.GoldNumber);
        Assert.Equal("99", Text("Hpadd_Number"));

        // Three crystals are short of the 5 a Defen costs, so the click goes to payment 002, which
        // isn't made, and nothing changes.
        MainInfro.CryNumber = 3;
        Run("click Bu_Defen");
        Assert.Contains("payment 002 not made", Output.ToString());
        Assert.Equal(3, MainInfro.CryNumber);
        Assert.Equal("1", Text("Defen_Number"));

        // When gold is short of the 500 a SkillBan costs, 10 crystals are traded for 1500 gold and
        // nothing is bought: 10 to 0 crystals, 100 + 1500 = 1600 gold, count still 1.
        MainInfro.CryNumber = 10;
        MainInfro.GoldNumber = 100;
        Run("click Bu_SkillBan");
        Assert.Equal(0, MainInfro.CryNumber);
        Assert.Equal(1600, MainInfro.GoldNumber);
        Assert.Equal("1", Text("Skillban_Number"));
    }

    [Fact]
    public void ExchangeTradesCrystalsAndGoldOnlyWhenThereIsEnough()
    {
        Run("load UImenu", "click Bu_Gold");
        // Bu_Gold trades 10 crystals for 1500 gold (50 to 40, 2000 to 3500); Bu_cry_1000 trades
        // 1000 gold back for 5 crystals and saves the count.
        Assert.Equal("3500", Text("Gold_Number"));
        Assert.Equal("40", Text("Cry_Number"));
        Run("click Bu_cry_1000");
        Assert.Equal("2500", Text("Gold_Number"));
        Assert.Equal("45", Text("Cry_Number"));
        Assert.Equal(45, PlayerPrefs.GetInt(MainValue.PRECRY, 0));

        // Nine crystals and 999 gold are each below what one trade needs.
        MainInfro.CryNumber = 9;
        MainInfro.GoldNumber = 999;
        Run("click Bu_Gold", "click Bu_cry_1000");
        Assert.Equal(9, MainInfro.CryNumber);
        Assert.Equal(999, MainInfro.GoldNumber);
    }

    [Fact]
    public void HeroesAreBoughtWithCrystalsThenPlayed()
    {
        MainInfro.whatPlayer = "acher";
        Run("load UImenu", "click Bu_lvup_info");
        Assert.Equal(50, MainInfro.CryNumber);
        Assert.NotNull(GameObject.Find("Bu_Buyplay"));

        MainInfro.CryNumber = 90;
        Run("click Bu_Game_Begin");
        // With 90 crystals the archer is bought for 80. Its level becomes 1 and is saved under its
        // own name, and the buy button goes; the mage below costs all 100.
        Assert.Equal(10, MainInfro.CryNumber);
        Assert.Equal(1, MainInfro.LV_ACHER);
        Assert.Equal(1, PlayerPrefs.GetInt("acher", 0));
        Assert.Null(GameObject.Find("Bu_Buyplay"));

        MainInfro.whatPlayer = "magic";
        MainInfro.CryNumber = 100;
        Run("click Bu_lvup_info");
        Assert.Equal(0, MainInfro.CryNumber);
        Assert.Equal(1, PlayerPrefs.GetInt("magic", 0));

        // Once a hero is owned, Bu_lvup_info tries the Upgrade scene instead, and Bu_Game_Begin
        // brings in the player.
        Run("click Bu_lvup_info");
        Assert.Contains("'Upgrade' couldn't be loaded", Output.ToString());
        Run("click Bu_Game_Begin");
        Assert.NotNull(GameObject.Find("player"));
    }

    [Fact]
    public void ModesOpenTheTaskShopOrUnlockAndEnterSurvival()
    {
        MainInfro.GameModel = MainValue.MODE_SHENGCUN;
        Run("load UImenu", "click Bu_renwu");
        Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);
        Assert.Equal(-240, X("ShopObject"));

        Run("click Bu_shengcun");
        // Locked survival costs 20 of the 50 crystals to unlock and saves the lock flag. It also
        // sets Custom and Sence to 1; Preload(Clone) appears while Panel and Help are gone.
        Assert.Equal(30, MainInfro.CryNumber);
        Assert.Equal(1, PlayerPrefs.GetInt(MainValue.SHENGCUNLOCK, 0));
        Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
        Assert.Equal(1, MainInfro.Custom);
        Assert.Equal(1, MainInfro.Sence);
        Assert.NotNull(GameObject.Find("Preload(Clone)"));
        Assert.Null(GameObject.Find("Panel"));
        Assert.Null(GameObject.Find("Help"));
    }

    [Fact]
    public void SurvivalWithoutHeartsOpensThePopupThatBuysOne()
    {
        MainInfro.Heart_Number = 0;
        PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 40);
        Run("load UImenu", "click Bu_shengcun");
        // Without hearts survival doesn't start and nothing is spent; the popup sells one heart
        // for 10 crystals and closes.
        Assert.Equal(50, MainInfro.CryNumber);
        Assert.Null(GameObject.Find("Preload(Clone)"));
        Run("click heartadd(Clone)");
        Assert.Equal(1, MainInfro.Heart_Number);
        Assert.Equal(40, MainInfro.CryNumber);
        Assert.Null(GameObject.Find("heartadd(Clone)"));
        Run("click Bu_shengcun");
        Assert.NotNull(GameObject.Find("Preload(Clone)"));
    }

    [Fact]
    public void SurvivalCountdownShowsTheTimeLeftEachSecondAndReadyWhenOver()
    {
        // 3726 seconds is 1:02:06; the first shown value is one or two seconds less because the
        // clock moves on before the scene's first update.
        MainInfro.Shengcun_SaveTime = Now() + 3726;
        Run("load UImenu");
        Assert.Contains(Text("La_Shengcun_Time"), new[] { "1:02:05", "1:02:04" });
        TimeSpan first = TimeSpan.Parse(Text("La_Shengcun_Time"));
        Run("wait 1");
        Assert.Equal(first - TimeSpan.FromSeconds(1), TimeSpan.Parse(Text("La_Shengcun_Time")));
    }

    [Fact]
    public void CountdownEndMarksSurvivalReadyOnlyWhenUnlocked()
    {
        MainInfro.Shengcun_SaveTime = Now() + 2;
        Run("load UImenu", "wait 4");
        // The countdown runs out during these four seconds, but with survival locked the ready
        // flag stays false.
        Assert.False(MainInfro.is_ShengCun_Cry);

        MainInfro.is_shengcun_Unock = 1;
        MainInfro.Shengcun_SaveTime = Now() + 2;
        Run("load UImenu", "wait 4");
        // Unlocked, the label stops at 0:00:00 and the flag is set; the next load reads the flag
        // and shows READY! in place of a time.
        Assert.Equal("0:00:00", Text("La_Shengcun_Time"));
        Assert.True(MainInfro.is_ShengCun_Cry);
        Run("load UImenu");
        Assert.Equal("READY!", Text("La_Shengcun_Time"));
    }

    [Fact]
    public void VideoRewardsGiveGoldOrACrystalThroughGoogleThenUnityAds()
    {
        Run("load UImenu", "click Bu_video");
        Assert.Contains("rewarded video shown", Output.ToString());
        // Each video reward adds 300 gold, first through the rewarded video and then through Unity
        // Ads, and the total is saved; the crystal video adds one crystal.
        Assert.Equal("2300", Text("Gold_Number"));
        Run("click Bu_video");
        Assert.Contains("Unity Ads video shown", Output.ToString());
        Assert.Equal("2600", Text("Gold_Number"));
        Assert.Equal(2600, PlayerPrefs.GetInt(MainValue.PREGOLD, 0));
        Run("click Cry_video");
        Assert.Equal("51", Text("Cry_Number"));
        Assert.Equal(51, PlayerPrefs.GetInt(MainValue.PRECRY, 0));
    }

    [Fact]
    public void PurchasesChangeNothingUnpaidAndAddCrystalsOrUnlockSurvivalWhenPaid()
    {
        Run("load UImenu", "click Bu_Crly", "click Bu_cry_2", "click Bu_cry_4", "click Bu_cry_6");
        Assert.Equal(50, MainInfro.CryNumber);
        Assert.Contains("payment 003 not made", Output.ToString());

        Billing.answerPaid = true;
        Run("click Bu_cry_2");
        // Paid, Bu_cry_2 adds 20 crystals (50 to 70) and Bu_cry_4 adds 50 (70 to 120), which is
        // saved; payment 005 unlocks survival.
        Assert.Equal("70", Text("Cry_Number"));
        Run("click Bu_cry_4");
        Assert.Equal("120", Text("Cry_Number"));
        Assert.Equal(120, PlayerPrefs.GetInt(MainValue.PRECRY, 0));
        Billing.Pay("005", GameObject.Find("Panel"));
        Assert.Equal(1, MainInfro.is_shengcun_Unock);
    }

    [Fact]
    public void FloatingLabelsShowTheAmountRiseAndGo()
    {
        Run("load UImenu", "click Bu_Defen");
        GameObject label = GameObject.Find("AnimoLabel(Clone)");
        // The label reads the 5 crystals a Defen spent. It rises over the first half second and is
        // destroyed by 1.1 seconds.
        Assert.Equal("-5", label.GetComponent<UILabel>().text);
        Assert.Equal("cry_new", label.GetComponent<UISprite>().spriteName);
        float y = label.transform.localPosition.y;
        Run("wait 0.5");
        Assert.True(label.transform.localPosition.y > y);
        Run("wait 0.6");
        Assert.False(label);
    }
}
