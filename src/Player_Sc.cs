/*
 * Action is static, so every Player_Sc shares it. Any instance's Update moves an attack or a dart
 * back to AC_RUN once ActTime has passed, which is about 18 frames of 1/60 s at 0.3.
 */
using UnityEngine;

/// <summary>
/// The player's action state; an attack returns to running after ActTime seconds.
/// </summary>
public class Player_Sc : MonoBehaviour {
    public const int AC_RUN = 0;
    public const int AC_ACTEK = 1;
    public const int AC_DART = 2;
    public const int AC_FLY = 3;
    public const int AC_DEAD = 4;

    public static float Pspeed = 0.1f;
    public static bool isFireRun;
    public static bool isAct;
    public static int Action = AC_RUN;

    /// <summary>
    /// new hides Object.name, so this field is separate from the object's name.
    /// </summary>
    public new string name;
    public AudioSource[] sounds;
    public float ActTime = 0.3f;
    private float actcount;

	void Update () {
        if (Action == AC_ACTEK || Action == AC_DART)
        {
            actcount += Time.deltaTime;
            if (actcount >= ActTime)
            {
                Action = AC_RUN;
                actcount = 0;
            }
        }
	}

    public void PlaySuperMusic(int n)
    {
        if (MainInfro.isYinxiao && sounds[n])
        {
            sounds[n].Play();
        }
    }
}
