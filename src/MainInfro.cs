using System;

/// <summary>
/// The player's state shared by the menu and the game, with a new player's values.
/// </summary>
public class MainInfro {
    public static string whatPlayer = "warrior";
    public static int LV_WARRIOR = 1;
    public static int LV_ACHER = 0;
    public static int LV_MAGIC = 0;
    public static int ItemLv = 0;

    public static int is_New_Player = 0;
    public static bool isFailed = false;
    public static bool is_GameOver = false;
    public static bool isYinxiao = true;

    public static int GoldNumber = 2000;
    public static int CryNumber = 50;
    public static int Heart_Number = 5;
    public static int is_Heart_infinite = 0;

    public static int defen_number = 0;
    public static int skillban_number = 0;
    public static int dargon_number = 0;
    public static int hpadd_number = 0;

    public static int defen_pay = 5;
    public static int hpadd_pay = 5;
    public static int skillban_pay = 500;
    public static int dargon_pay = 800;
    public static int CrySub = 10;
    public static int GoldAdd = 1500;
    public static int GoldFree = 300;

    public static int GameModel = MainValue.MODE_RENWU;
    public static int Custom = 0;
    public static int Sence = 0;

    // Whole seconds as mainpanel.initState counts them: the survival countdown has run out now.
    public static int Shengcun_SaveTime = (int)(DateTime.Now.Ticks / 10000000);
    public static bool is_ShengCun_Cry = false;
    public static int is_shengcun_Unock = 0;
}
