/*
 * Checks gameplay in the Stage scene. Tests set MainUi, Player_Sc, MainInfro and GameStatic
 * statics, load the scene, sometimes naming a generator, and step time with waits or single
 * frames. They then count or inspect the objects that appear. Spawned diffs Engine.Objects around
 * a run of commands to isolate what those commands created. Angle reads a z rotation in degrees.
 * Where a fixed enemy pattern is needed, private fields of the map component are set through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The in-game jobs, through the Stage scene as the example builds it.</summary>
public class StageTests : GameTest
{
    public StageTests()
    {
        // Runs after GameTest's constructor has restored the statics, so each test starts past the
        // new-player steps unless it lowers this value itself.
        MainInfro.is_New_Player = 6;
    }

    /// <summary>The objects that the commands add to the scene.</summary>
    private List<GameObject> Spawned(params string[] lines)
    {
        // Where keeps Engine.Objects' order, which the coin checks rely on when they take the
        // first and last coin.
        HashSet<GameObject> before = new HashSet<GameObject>(Engine.Objects);
        Run(lines);
        return Engine.Objects.Where(o => !before.Contains(o)).ToList();
    }

    private static double Angle(GameObject go)
    {
        Quaternion r = go.transform.rotation;
        // For a rotation about z only, the quaternion is (0, 0, sin(θ/2), cos(θ/2)), so θ =
        // 2·atan2(z, w), rounded to whole degrees; Euler(0, 0, 90) gives z = w ≈ 0.7071, atan2 =
        // 45°, θ = 90.
        return Math.Round(2 * Math.Atan2(r.z, r.w) * 180 / Math.PI);
    }

    private static readonly string[] shotNames = { "jianqi(Clone)", "jian(Clone)", "Sjian(Clone)", "MgFire(Clone)", "MgFireEx(Clone)" };

    private static bool Active(string name)
    {
        // GameObject.Find returns only active objects, so this also tells whether the object is
        // shown.
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void TouchRightOfTheButtonsOrWOrEnterAttacks_ButtonZonesAndPauseDoNot()
    {
        Run("load Stage");
        // Touches at these points leave the player running, while touches at x 700 with y 240 or
        // 50 attack.
        foreach (string zone in new[] { "touch 500 50", "touch 300 240", "touch 700 400" })
        {
            Run(zone);
            Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);
        }
        foreach (string attack in new[] { "touch 700 240", "touch 700 50", "key W", "key KeypadEnter" })
        {
            Run(attack);
            Assert.Equal(Player_Sc.AC_ACTEK, Player_Sc.Action);
            // An attack falls back to running within 0.4 seconds.
            Run("wait 0.4");
            Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);
        }
        MainUi.isPuse = true;
        Run("key W");
        Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);
    }

    [Theory]
    [InlineData("warrior", 1, false, "jianqi(Clone)", "")]
    [InlineData("warrior", 3, false, "jianqi(Clone)", "0")]
    [InlineData("warrior", 6, false, "jianqi(Clone)", "-10 10")]
    [InlineData("warrior", 1, true, "jianqi(Clone)", "0")]
    [InlineData("warrior", 4, true, "jianqi(Clone)", "-10 10")]
    [InlineData("warrior", 8, true, "jianqi(Clone)", "-15 0 15")]
    [InlineData("acher", 1, false, "jian(Clone)", "0")]
    [InlineData("acher", 3, false, "jian(Clone)", "0 0")]
    [InlineData("acher", 6, false, "jian(Clone)", "0 0 0")]
    [InlineData("acher", 1, true, "Sjian(Clone)", "0")]
    [InlineData("acher", 4, true, "Sjian(Clone)", "-10 10")]
    [InlineData("acher", 8, true, "Sjian(Clone)", "-15 0 15")]
    [InlineData("magic", 1, false, "MgFire(Clone)", "0")]
    [InlineData("magic", 3, false, "MgFire(Clone)", "-6 6")]
    [InlineData("magic", 6, false, "MgFire(Clone)", "-11 0 11")]
    [InlineData("magic", 1, true, "MgFireEx(Clone)", "0")]
    [InlineData("magic", 4, true, "MgFireEx(Clone)", "-5 5")]
    [InlineData("magic", 8, true, "MgFireEx(Clone)", "-10 0 10")]
    public void EachHeroFiresItsProjectilesByLevelBand(string hero, int level, bool combo, string shot, string angles)
    {
        MainInfro.whatPlayer = hero;
        // All three levels are set so the chosen hero gets the level whichever field it reads.
        MainInfro.LV_WARRIOR = MainInfro.LV_ACHER = MainInfro.LV_MAGIC = level;
        Run("load Stage", "wait 0.2");
        MainUi.isCom = combo;
        List<GameObject> shots = Spawned("key W").Where(o => shotNames.Contains(o.name)).ToList();
        Assert.All(shots, s => Assert.Equal(shot, s.name));
        // Sorting makes spawn order irrelevant, and the join turns no shots into the empty string,
        // as for a level-1 warrior without combo.
        Assert.Equal(angles, string.Join(" ", shots.Select(Angle).OrderBy(a => a)));
        Assert.Equal(hero == "warrior" ? Player_Sc.AC_ACTEK : Player_Sc.AC_DART, Player_Sc.Action);
    }

    [Fact]
    public void SuperAttackAtThirtyManaEmptiesItAddsPowerStartsTheComboAndSlowsTimeBriefly()
    {
        Run("load Stage");
        MainUi.MP = 30;
        Run("wait 0.1");
        Assert.True(Active("flash"));
        // Reaching 30 mana shows the flash and plays the player's sixth AudioSource before any key
        // is pressed.
        Assert.True(GameObject.Find("player").GetComponents<AudioSource>()[5].isPlaying);

        GameObject effect = Spawned("key W").Single(o => o.name == "breakpar(Clone)");
        // The super attack spends all 30 mana, sets PowerP to 23, starts the combo and counts one
        // super hit. It also puts its effect under the camera at y 0.5.
        Assert.Equal(0, MainUi.MP);
        Assert.Equal(23f, MainUi.PowerP);
        Assert.True(MainUi.isCom);
        Assert.Equal(1, GameStatic.R_superhit);
        Assert.True(Active("SkillAction"));
        Assert.Same(GameObject.Find("Main Camera").transform, effect.transform.parent);
        Assert.Equal(0.5f, effect.transform.position.y, 3);

        // Traced timing: at 0.2 s time runs at half speed and the flash is gone, at 0.5 s time is
        // back to full speed, and by 0.7 s isSuper is off.
        Run("wait 0.2");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(Active("flash"));
        Run("wait 0.3");
        Assert.Equal(1f, Time.timeScale);
        Run("wait 0.2");
        Assert.False(Act_Sc.isSuper);

        MainUi.MP = 30;
        Run("key W", "wait 0.05");
        // One frame with a one-second delta must carry the whole sequence above to its end.
        Engine.Frame(1f);
        Assert.False(Act_Sc.isSuper);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FireRunOrComboShowsRunBuffAndShadowsUntilBothEnd()
    {
        Run("load Stage");
        Player_Sc.isFireRun = true;
        Run("wait 0.1");
        // Either fire run or combo keeps RunBuff and shadows shown; they hide only once both are
        // off.
        Assert.True(Active("RunBuff") && Active("shadows"));
        Player_Sc.isFireRun = false;
        MainUi.isCom = true;
        Run("wait 0.1");
        Assert.True(Active("RunBuff") && Active("shadows"));
        MainUi.isCom = false;
        Run("wait 0.1");
        Assert.False(Active("RunBuff") || Active("shadows"));
    }

    [Fact]
    public void NewPlayerAttacksAdvanceTheHelp_EarlyStepsIgnoreInput_IsActAttacks()
    {
        MainInfro.is_New_Player = 0;
        Run("load Stage", "key W");
        // At step 0 an attack works and shows only the first hint.
        Assert.Equal(Player_Sc.AC_ACTEK, Player_Sc.Action);
        Assert.True(Active("Hint1"));
        Assert.False(Active("Hint2"));

        MainInfro.is_New_Player = 3;
        // At step 3 the attack key is ignored; the wait lets the earlier attack end first.
        Run("wait 0.4", "key W");
        Assert.Equal(Player_Sc.AC_RUN, Player_Sc.Action);

        MainInfro.is_New_Player = 6;
        Player_Sc.isAct = true;
        Run("wait 0.02");
        Assert.Equal(Player_Sc.AC_ACTEK, Player_Sc.Action);
        Assert.True(Act_Sc.isSuper);
    }

    [Theory]
    [InlineData("MainSc03", 6, 5.8f, 8.3f, -1.75f, -1.5f)]
    [InlineData("MainSc04", 5, 5.8f, 8.3f, -2f, -1.5f)]
    [InlineData("MainSc05", 5, 7f, 13f, -2f, -1.5f)]
    public void EachGeneratorLaysGroundToTheBudgetThenAGapWithItsEdges(string generator, int budget, float narrow, float wide, float low, float high)
    {
        Run("load Stage " + generator, "wait 0.3");
        Assert.Equal(budget, MainUi.G_count);
        // Ground is laid until G_count reaches the generator's budget, counting middle pieces and
        // both edges.
        Assert.Equal(budget, Count("G_Mi(Clone)") + Count("G_R(Clone)") + Count("G_L(Clone)"));

        // Clearing G_count makes the generator lay a gap, with G_R as its near edge and G_L as its
        // far one. The new ground height is one of two values, and NearLand is the x of a G_L.
        MainUi.G_count = 0;
        Run("wait 0.3");
        float near = GameObject.Find("G_R(Clone)").transform.position.x;
        float far = GameObject.Find("G_L(Clone)").transform.position.x;
        Assert.Contains(MainUi.P_y, new[] { low, high });
        Assert.Contains(MainUi.NearLand, Engine.Objects.Where(o => o.name == "G_L(Clone)").Select(o => o.transform.position.x));
        // The gap is the narrow width, or the wide width with at least one zhangai0; MainSc05's
        // widths of 7 and 13 exceed the others' 5.8 and 8.3.
        Assert.True(Math.Abs(far - near - narrow) < 0.01 || (Math.Abs(far - near - wide) < 0.01 && Count("zhangai0(Clone)") >= 1));
    }

    [Theory]
    [InlineData("MainSc03", 2)]
    [InlineData("MainSc04", 3)]
    [InlineData("MainSc05", 3)]
    public void RhythmThresholdsFollowHardLv(string generator, int slots)
    {
        MainUi.isNoFall = true;
        MainUi.HardLv = 30;
        Run("load Stage " + generator, "wait 0.3");
        // At HardLv 30 each ground piece gets that generator's number of en_yz and of en_ty, and
        // nothing else; with isNoFall no G_R edge is laid.
        Assert.Equal(slots * MainUi.G_count, Count("en_yz(Clone)"));
        Assert.Equal(slots * MainUi.G_count, Count("en_ty(Clone)"));
        Assert.Equal(0, Count("en_lr(Clone)") + Count("zhangai1(Clone)") + Count("zhangai2(Clone)") + Count("G_R(Clone)"));

        MainUi.HardLv = 0;
        Run("load Stage " + generator, "wait 0.3");
        // At HardLv 0 two to four en_lr or en_yz appear, plus at least one item.
        Assert.InRange(Count("en_lr(Clone)") + Count("en_yz(Clone)"), 2, 4);
        Assert.Contains(Engine.Objects, o => o.name.EndsWith("Item(Clone)"));

        Player_Sc.isFireRun = true;
        MonoBehaviour map = GameObject.Find("map").GetComponent<MonoBehaviour>();
        // Ten 1s in the private Stage list and StageCount 0 make the next rhythm pattern pattern
        // 1, with fire run on.
        map.GetType().GetField("Stage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, Enumerable.Repeat(1, 10).ToArray());
        map.GetType().GetField("StageCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(map, 0);
        List<GameObject> enemies = Spawned("set MainUi.G_count 0", "wait 0.017").Where(o => o.name.StartsWith("en_")).ToList();
        // One 0.017 s frame after G_count is cleared, the new enemies stand at as many distinct x
        // positions as the generator has slots.
        Assert.Equal(slots, enemies.Select(o => o.transform.position.x).Distinct().Count());
    }

    [Theory]
    [InlineData(false, false, false)]
    [InlineData(true, true, false)]
    [InlineData(true, false, true)]
    public void NoGapsOrRhythmEnemiesBeforeTheStartNorWithNoFallOrNoEnemy(bool started, bool noFall, bool noEnemy)
    {
        Run("load Stage", "wait 0.3");
        MainUi.isGameStar = started;
        MainUi.isNoFall = noFall;
        MainUi.isNoEnmy = noEnemy;
        List<string> names = Spawned("set MainUi.G_count 0", "wait 0.3", "set MainUi.G_count 0", "wait 0.3").Select(o => o.name).ToList();
        // Gaps need the game started with isNoFall off; rhythm enemies need it started with
        // isNoEnmy off.
        Assert.Equal(started && !noFall, names.Contains("G_L(Clone)"));
        Assert.Equal(started && !noEnemy, names.Any(n => n == "en_lr(Clone)" || n == "en_yz(Clone)" || n == "en_ty(Clone)"));
    }

    [Fact]
    public void RobotsComeEveryFiveSecondsAndTheBossInSurvival()
    {
        MainInfro.GameModel = MainValue.MODE_SHENGCUN;
        Run("load Stage");
        // Survival places the boss at x 0.5 on load; the first robot comes between 4.9 and 5.1
        // seconds.
        Assert.Equal(0.5f, X("Boss(Clone)"), 3);
        Run("wait 4.9");
        Assert.Equal(0, Count("qianj(Clone)") + Count("qianj1(Clone)"));
        Run("wait 0.2");
        Assert.Equal(1, Count("qianj(Clone)") + Count("qianj1(Clone)"));
    }

    [Theory]
    [InlineData("MainSc03")]
    [InlineData("MainSc04")]
    [InlineData("MainSc05")]
    public void CoinArcAndFireRunCoins(string generator)
    {
        MainUi.isNoFall = true;
        Run("load Stage " + generator, "wait 0.3");
        List<GameObject> coins = Spawned("call map CreatGold 0 -1.5");
        // An arc of ten coins from x 0, y -1.5: the first at y 0.2, the top at 0.35 and the last
        // at -0.7.
        Assert.Equal(10, coins.Count);
        Assert.Equal(0.2f, coins[0].transform.position.y, 3);
        Assert.Equal(0.35f, coins.Max(c => c.transform.position.y), 3);
        Assert.Equal(-0.7f, coins.Last().transform.position.y, 3);

        // CreatGold1 lays nothing without fire run; with it, called with 3, it lays four coins 0.4
        // apart from x -0.4 to 0.8, all at y 0.5.
        Assert.Empty(Spawned("call map CreatGold1 0 -1.5 3"));
        Player_Sc.isFireRun = true;
        coins = Spawned("call map CreatGold1 0 -1.5 3");
        Assert.Equal(new[] { -0.4f, 0f, 0.4f, 0.8f }, coins.Select(c => (float)Math.Round(c.transform.position.x, 2)));
        Assert.All(coins, c => Assert.Equal(0.5f, c.transform.position.y, 3));
    }

    [Theory]
    [InlineData("MainSc03")]
    [InlineData("MainSc04")]
    [InlineData("MainSc05")]
    public void MonNumGivesEachOfOneToNOnce(string generator)
    {
        Run("load Stage " + generator, "call map MonNum 10");
        string line = Output.ToString().Split('\n').Last(l => l.StartsWith("MonNum returned "));
        // The prefix "MonNum returned " is 16 characters; the comma list after it, sorted, must
        // hold 1 to 10 once each.
        Assert.Equal(Enumerable.Range(1, 10), line.Substring(16).Split(", ").Select(int.Parse).OrderBy(n => n));
    }

    [Fact]
    public void ItemCreatSpawnsOneOfTheFivePickupsWhereItStands()
    {
        Run("load Stage", "wait 0.3");
        // Named enemy so the call command can find it, and the single item must appear at its
        // position.
        UnityEngine.Object.Instantiate((GameObject)Resources.Load("map/en_lr"), new Vector3(2, 1, 0), Quaternion.identity).name = "enemy";
        List<GameObject> items = Spawned("call enemy ItemCreat");
        Assert.Single(items);
        Assert.Contains(items[0].name, new[] { "HpItem(Clone)", "PowerItem(Clone)", "XiItem(Clone)", "SpeedItem(Clone)", "DartItem(Clone)" });
        Assert.Equal("(2, 1, 0)", items[0].transform.position.ToString());
    }

    [Fact]
    public void ProjectilesFlyAlongTheirRotationArrowsFanOutAndSwordWavesKeepTheirRange()
    {
        Run("load Stage");
        GameObject ball = UnityEngine.Object.Instantiate((GameObject)Resources.Load("MgFire"), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 90));
        Run("wait 0.5");
        // A fireball rotated 90° about z flies along its rotated x axis, here +y, at about 10
        // units per second: y ≈ 5 after 0.5 s.
        Assert.Equal(5f, ball.transform.position.y, 1);

        MainInfro.whatPlayer = "acher";
        MainInfro.LV_ACHER = 6;
        List<GameObject> arrows = Spawned("key W", "wait 0.3").Where(o => o.name == "jian(Clone)").ToList();
        // Level-6 arrows leave parallel and fan out in flight: after 0.3 s one is above y -1.05,
        // one is below, and the third stays between -1.07 and -1.055.
        Assert.True(arrows[0].transform.position.y > -1.05f && arrows[1].transform.position.y < -1.05f);
        Assert.InRange(arrows[2].transform.position.y, -1.07f, -1.055f);

        MainInfro.whatPlayer = "warrior";
        MainInfro.LV_WARRIOR = 3;
        Run("key W", "wait 0.1");
        Assert.Equal(0, Count("jianqi(Clone)"));
        MainUi.isCom = true;
        Run("wait 0.3", "key W", "wait 0.3");
        // With combo on, a level-3 warrior's sword wave is still there 0.3 s after the key and is
        // gone 0.4 s later.
        Assert.Equal(1, Count("jianqi(Clone)"));
        Run("wait 0.4");
        Assert.Equal(0, Count("jianqi(Clone)"));
    }

    [Fact]
    public void ActvitScAndBaseAnimoHideWhenDoneAndRunAgainWhenShown()
    {
        Run("load Stage");
        MainUi.MP = 30;
        GameObject effect = Spawned("key W").Single(o => o.name == "breakpar(Clone)");
        GameObject skill = GameObject.Find("SkillAction");
        AudioSource sound = skill.GetComponent<AudioSource>();
        Run("wait 0.45");
        // The super effect and SkillAction are still active at 0.45 s and hidden by 0.9 s, with
        // SkillAction's sound stopped.
        Assert.True(effect.activeSelf && skill.activeSelf);
        Run("wait 0.45");
        Assert.False(effect.activeSelf || skill.activeSelf);
        Assert.False(sound.isPlaying);

        // Showing them again restarts them: both are active with sound at 0.45 s and hidden again
        // by 0.65 s.
        effect.SetActive(true);
        skill.SetActive(true);
        Run("wait 0.45");
        Assert.True(effect.activeSelf && skill.activeSelf);
        Assert.True(sound.isPlaying);
        Run("wait 0.2");
        Assert.False(effect.activeSelf || skill.activeSelf);
    }

    [Fact]
    public void SheetsStepOnlyWhileVisibleLoopOrEnd()
    {
        Run("load Stage");
        Player_Sc.isFireRun = true;
        Run("wait 0.5");
        Material shadow = GameObject.Find("shadows").GetComponent<Renderer>().material;
        Material buff = GameObject.Find("RunBuff").GetComponent<Renderer>().material;
        Assert.NotEqual(default(Vector2), shadow.GetTextureOffset("_MainTex"));

        // Moving the player to x 50 stops the shadows sheet, so its offset stays where it was
        // after the move.
        GameObject.Find("player").transform.position = new Vector3(50, 0, 0);
        Run("wait 0.1");
        Vector2 stopped = shadow.GetTextureOffset("_MainTex");
        List<Vector2> steps = new List<Vector2>();
        for (int i = 0; i < 90; i++)
        {
            Run("wait 0.017");
            steps.Add(buff.GetTextureOffset("_MainTex"));
        }
        Assert.Equal(stopped, shadow.GetTextureOffset("_MainTex"));
        // RunBuff keeps stepping: within 90 frames of 0.017 s its offset reaches y 0.5 and later
        // returns to y 0, so that sheet loops.
        int secondRow = steps.FindIndex(o => o.y == 0.5f);
        Assert.True(secondRow >= 0 && steps.Skip(secondRow).Any(o => o.y == 0));

        GameObject once = new GameObject("once");
        once.AddComponent<Renderer>();
        BasePlay play = once.AddComponent<BasePlay>();
        // With rawcount 1, colcount 2 and fps 30, the sheet plays once within 0.3 s and its object
        // is destroyed.
        play.rawcount = 1;
        play.colcount = 2;
        play.fps = 30;
        Run("wait 0.3");
        Assert.False(once);
    }

    [Fact]
    public void CountersPulseWhenTheirValueGrowsAndReturnToSize()
    {
        Run("load Stage");
        Transform crystals = GameObject.Find("Cry_count").transform;
        MainInfro.CryNumber += 5;
        Run("wait 0.1");
        // A rise of 5 crystals pulses Cry_count above 1.3 times its size, and it is back to 1
        // within a further 0.2 s.
        Assert.True(crystals.localScale.x > 1.3f);
        Run("wait 0.2");
        Assert.Equal(1f, crystals.localScale.x, 3);
        // A fall, or counters set to -1, leaves the crystal and gold counters at normal size.
        MainUi.DartCount = -1;
        GameStatic.R_gold = -1;
        MainInfro.CryNumber -= 5;
        Run("wait 0.1");
        Assert.Equal(1f, crystals.localScale.x, 3);
        Assert.Equal(1f, GameObject.Find("Gold_count").transform.localScale.x, 3);
    }
}
