/*
 * Builds the UImenu and Stage scenes in code. Register stores BuildMenu and BuildStage in
 * Engine.Scenes under the names that load uses. Each builder creates bare objects through Obj,
 * attaches the game's scripts and fills their public fields. The level generator is filled by
 * field name through Set because its class is picked at runtime from Generator. Prefab registers
 * objects with Engine.AddPrefab under a path, and Resources.Load with the same path later adds
 * more scripts to some of them.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part: the scenes UImenu and Stage, built in code from plain placeholder objects.
/// </summary>
public static class Scenes
{
    /// <summary>The level generator that Stage gets: MainSc03, MainSc04 or MainSc05.</summary>
    public static string Generator = "MainSc05";

    /// <summary>
    /// Registering again under a name replaces the earlier builder.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["UImenu"] = BuildMenu;
        Engine.Scenes["Stage"] = BuildStage;
    }

    /// <summary>
    /// A null parent makes a root object. The position is set after parenting, so x and y are
    /// relative to the parent, and z is always 0.
    /// </summary>
    private static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Returns the label component, not its object, so callers can assign it straight to a UILabel
    /// field.
    /// </summary>
    private static UILabel Label(string name, GameObject parent, float x = 0, float y = 0)
    {
        return Obj(name, parent, x, y).AddComponent<UILabel>();
    }

    /// <summary>
    /// Returns the same object so that callers can chain AddComponent.
    /// </summary>
    private static GameObject Prefab(string path, GameObject go)
    {
        Engine.AddPrefab(path, go);
        return go;
    }

    /// <summary>
    /// Used on the generator, which is typed only as MonoBehaviour. A name with no public instance
    /// field makes GetField return null, and SetValue then throws.
    /// </summary>
    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
    }

    private static void BuildMenu()
    {
        GameObject bigMap = Obj("BigMap", null);
        GameObject anchor = Obj("Anchor", null);
        GameObject panel = Obj("Panel", anchor);

        GameObject top = Obj("TopBar", panel, 0, 220);
        Label("Gold_Number", top, -300);
        Label("Cry_Number", top, -100);
        Obj("Bu_Gold", top, -220);
        Obj("Bu_Crly", top, -20);
        Obj("Bu_Heart", top, 100);

        GameObject main = Obj("mainMenu", panel);
        Obj("Bu_Game_Begin", main, 0, -150);
        Obj("Bu_lvup_info", main, -150, -150);
        Obj("Bu_renwu", main, 150, -150);
        Obj("Bu_shengcun", main, 300, -150);
        Label("La_Shengcun_Time", main, 300, -190);

        GameObject mid = Obj("Midmenu", panel);
        // Play_Image sits inside Bu_player and is the only menu object here with a UISprite.
        Obj("Play_Image", Obj("Bu_player", mid)).AddComponent<UISprite>();
        Obj("Bu_playswich", mid, 0, -120);
        // Kept so it can be handed to mainpanel.Bu_Buyplay below.
        GameObject buy = Obj("Bu_Buyplay", mid, 0, -60);

        GameObject info = Obj("InfoPanel", panel);
        NewLvUpSc lvup = info.AddComponent<NewLvUpSc>();
        lvup.Play_name = Label("Play_name", info, 0, 100);
        lvup.Play_lv = Label("Play_lv", info, 0, 60);
        lvup.Skill_lv = Label("Skill_lv", info, 0, 20);

        GameObject shop = Obj("ShopObject", panel);
        string[] items = { "Defen", "SkillBan", "Dragon", "hpadd" };
        // Paired with items by index. Item i sits at x = -300 + 200·i, which gives -300, -100, 100
        // and 300, with its count label 50 units lower.
        string[] counts = { "Defen_Number", "Skillban_Number", "Dargon_Number", "Hpadd_Number" };
        for (int i = 0; i < items.Length; i++)
        {
            Obj("Bu_" + items[i], shop, -300 + 200 * i, 50);
            Label(counts[i], shop, -300 + 200 * i, 0);
        }
        // Seven buttons in a row from x = -300 to x = 300, 100 apart.
        string[] adders = { "Bu_cry_1", "Bu_cry_2", "Bu_cry_4", "Bu_cry_6", "Bu_cry_1000", "Bu_video", "Cry_video" };
        for (int i = 0; i < adders.Length; i++)
        {
            Obj(adders[i], shop, -300 + 100 * i, -100);
        }

        Obj("Custommenu", panel);

        GameObject sucess = Obj("SucessObject", panel);
        SucessMenu menu = sucess.AddComponent<SucessMenu>();
        menu.La_gold = Label("La_gold", sucess, 0, 60);
        menu.La_superhit = Label("La_superhit", sucess, 0, 20);
        Obj("Sucess_Button", sucess, 100, -100);
        Obj("Sucess_Button_back", sucess, -100, -100);

        GameObject exit = Obj("ExitGame_Ui", panel);
        Obj("Bu_EeitGame", exit, -100, 0);
        Obj("Bu_BackGame", exit, 100, 0);
        Obj("Bu_Back_Menu", panel);

        GameObject dayAdd = Obj("DayAdd", null);
        dayAdd.AddComponent<DayAddSc>();

        GameObject help = Obj("Help", null);
        HelpMainSc helpSc = help.AddComponent<HelpMainSc>();
        // HelpStep(n) shows the n-th of these three and hides the rest.
        helpSc.Steps = new GameObject[] { Obj("Step1", help), Obj("Step2", help), Obj("Step3", help) };

        // mainpanel is added only after the objects it is wired to exist.
        mainpanel mp = panel.AddComponent<mainpanel>();
        mp.DayAddObject = dayAdd;
        mp.Bu_Buyplay = buy;

        Prefab("UI/playswich", new GameObject("playswich"));
        Prefab("UI/Preload", new GameObject("Preload"));
        // NewLabelAnimo.Init looks up both a UILabel and a UISprite on its own object, so this
        // prefab carries all three components.
        GameObject label = Prefab("UI/AnimoLabel", new GameObject("AnimoLabel"));
        label.AddComponent<NewLabelAnimo>();
        label.AddComponent<UILabel>();
        label.AddComponent<UISprite>();
        Prefab("UI/heartadd", new GameObject("heartadd")).AddComponent<HeartAddSc>();
    }

    private static void BuildStage()
    {
        // The camera sits at z = -10, behind the plane where every other object has z = 0.
        Obj("Main Camera", null).AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -10);

        GameObject player = Obj("player", null, -2, -1);
        Player_Sc psc = player.AddComponent<Player_Sc>();
        // Player_Sc.name is a field declared with new, so this sets the script's field and the
        // object keeps the name "player". "magic" maps to Mg, "acher" to Ac, and any other value
        // to Wr.
        psc.name = MainInfro.whatPlayer == "magic" ? "Mg" : MainInfro.whatPlayer == "acher" ? "Ac" : "Wr";
        psc.sounds = new AudioSource[6];
        // Six separate sources, so PlaySuperMusic can use indices 0 to 5.
        for (int i = 0; i < psc.sounds.Length; i++) psc.sounds[i] = player.AddComponent<AudioSource>();
        Act_Sc act = player.AddComponent<Act_Sc>();

        act.SkillAction = Obj("SkillAction", player);
        BaseAnimo animo = act.SkillAction.AddComponent<BaseAnimo>();
        animo.Anim = act.SkillAction.AddComponent<tk2dAnimatedSprite>();
        animo.aud = act.SkillAction.AddComponent<AudioSource>();
        act.flash = Obj("flash", player, 0, 0.5f);
        act.RunBuff = Obj("RunBuff", player);
        act.RunBuff.AddComponent<Renderer>();
        ChongCi chongci = act.RunBuff.AddComponent<ChongCi>();
        chongci.rawcount = 2;
        chongci.colcount = 4;
        chongci.fps = 12;
        act.shadows = Obj("shadows", player, -0.3f, 0);
        act.shadows.AddComponent<Renderer>();
        BasePlay shadow = act.shadows.AddComponent<BasePlay>();
        shadow.rawcount = 2;
        shadow.colcount = 4;
        shadow.fps = 12;
        shadow.isLoop = true;
        // These four start inactive, so Lines leaves them out until the game activates them.
        foreach (GameObject go in new[] { act.SkillAction, act.flash, act.RunBuff, act.shadows }) go.SetActive(false);
        act.breakpar = Prefab("breakpar", new GameObject("breakpar"));
        act.breakpar.AddComponent<ActvitSc>().Activtime = 0.5f;

        GameObject ui = Obj("MainUi", null);
        GameObject help = Obj("Help", ui);
        help.AddComponent<HelpMainSc>().Steps = new GameObject[] { Obj("Hint1", help), Obj("Hint2", help) };
        ui.AddComponent<MainUi>().Help = help;

        for (int wich = 1; wich <= 3; wich++)
        {
            // wich 1, 2 and 3 name Cry_count, Dart_count and Gold_count and place them at x = -2,
            // -1 and 0, y = 2.
            BaseScale counter = Obj(new[] { "Cry_count", "Dart_count", "Gold_count" }[wich - 1], ui, -3 + wich, 2).AddComponent<BaseScale>();
            counter.wich = wich;
            counter.ScaleDu = new Vector3(1.5f, 1.5f, 1);
            counter.TimeLimit = 0.1f;
        }

        // Projectile prefabs; jian and jianqi also get their own scripts, fetched again through
        // Resources.Load.
        foreach (string name in new[] { "MgFire", "MgFireEx", "jian", "jianqi", "Sjian" })
        {
            Prefab(name, new GameObject(name)).AddComponent<DartSc>();
        }
        ((GameObject)Resources.Load("jian")).AddComponent<jianSc>();
        ((GameObject)Resources.Load("jianqi")).AddComponent<jianqiSc>();
        string[] pickups = { "HpItem", "PowerItem", "XiItem", "SpeedItem", "DartItem" };
        GameObject[] item = new GameObject[pickups.Length];
        // The order of this array is the order in which the generator's Item field receives the
        // pickups.
        for (int i = 0; i < pickups.Length; i++) item[i] = Prefab(pickups[i], new GameObject(pickups[i]));

        GameObject map = Obj("map", null);
        // Any value other than MainSc03 or MainSc04 gives MainSc05. The cast gives both branches
        // one common type.
        MonoBehaviour generator = Generator == "MainSc03" ? map.AddComponent<MainSc03>()
            : Generator == "MainSc04" ? (MonoBehaviour)map.AddComponent<MainSc04>() : map.AddComponent<MainSc05>();
        foreach (string name in new[] { "G_Mi", "G_R", "G_L", "en_ty", "en_lr", "en_yz", "qianj", "qianj_m", "qianj1", "qianj_m1", "Boss", "gold", "power" })
        {
            Set(generator, name, Prefab("map/" + name, new GameObject(name)));
        }
        ((GameObject)Resources.Load("map/en_lr")).AddComponent<CreatItem>();
        Set(generator, "zhangai", new[] { Prefab("map/zhangai0", new GameObject("zhangai0")), Prefab("map/zhangai1", new GameObject("zhangai1")), Prefab("map/zhangai2", new GameObject("zhangai2")) });
        Set(generator, "Item", item);
    }
}
