using UnityEngine;

/// <summary>
/// Moves the projectile along its local X every frame.
/// </summary>
public class DartSc : MonoBehaviour {
    public enum What
    {
        Dart = 0,
        Bodo =1,
    };

    public GameObject boom;
    private Transform mtransform;

    public DartSc.What what;
	// Use this for initialization
	void Start () {
        mtransform = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
        // Speed rises with Pspeed; with Pspeed 0 it is 0.1 times 50, so 5 units a second.
        mtransform.Translate((0.1f + Player_Sc.Pspeed) * 50f * Time.deltaTime, 0f, 0f);
    
	}
}
