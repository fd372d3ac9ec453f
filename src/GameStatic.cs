/// <summary>
/// The results of the current run, shown by the result panel.
/// </summary>
public class GameStatic {
    public static int R_gold;
    public static int R_superhit;
}
