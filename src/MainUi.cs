using UnityEngine;

/// <summary>
/// The in-game HUD's shared state; Start begins a run with the ground at the screen's left edge.
/// </summary>
public class MainUi : MonoBehaviour {
    public static MainUi intence;

    public static bool isPuse;
    public static bool isCom;
    public static bool isGameStar;
    public static bool isNoFall;
    public static bool isNoEnmy;

    public static int MP;
    public static float PowerP;
    public static int comtime;
    public static int DartCount;
    public static int HitCount;
    public static int HardLv;

    public static int G_count;
    public static float P_x;
    public static float P_y;
    public static float NearLand;

    public GameObject Help;

    void Awake () {
        intence = this;
    }

	void Start () {
        G_count = 0;
        P_x = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
        P_y = -1.5f;
        isGameStar = true;
	}
}
