/// <summary>
/// Save keys, game modes and the level thresholds of each hero's attack and skill stages.
/// </summary>
public class MainValue {
    /// <summary>
    /// PlayerPrefs keys; DayAddSc saves MainInfro.GoldNumber under PREGOLD.
    /// </summary>
    public const string PREGOLD = "PREGOLD";
    public const string PRECRY = "PRECRY";
    public const string PREDEFEN = "PREDEFEN";
    public const string PRESKILLBAN = "PRESKILLBAN";
    public const string PREDARGON = "PREDARGON";
    public const string PREHPADD = "PREHPADD";
    public const string UNLOCKNUM = "UNLOCKNUM";
    public const string SHENGCUNLOCK = "SHENGCUNLOCK";

    /// <summary>
    /// MainInfro.GameModel starts at MODE_RENWU.
    /// </summary>
    public const int MODE_RENWU = 1;
    public const int MODE_SHENGCUN = 2;

    public const int INFO_WARRIOR_ACTLV1 = 3;
    public const int INFO_WARRIOR_ACTLV2 = 6;
    /// <summary>
    /// NewLvUpSc.FlashSkill compares a level with the SKILLLV pair: below 4 is stage 1, 4 to 7 is
    /// stage 2, and 8 or more is stage 3.
    /// </summary>
    public const int INFO_WARRIOR_SKILLLV1 = 4;
    public const int INFO_WARRIOR_SKILLLV2 = 8;
    public const int INFO_ACHER_ACTLV1 = 3;
    public const int INFO_ACHER_ACTLV2 = 6;
    public const int INFO_ACHER_SKILLLV1 = 4;
    public const int INFO_ACHER_SKILLLV2 = 8;
    public const int INFO_MAGIC_ACTLV1 = 3;
    public const int INFO_MAGIC_ACTLV2 = 6;
    public const int INFO_MAGIC_SKILLLV1 = 4;
    public const int INFO_MAGIC_SKILLLV2 = 8;
}
