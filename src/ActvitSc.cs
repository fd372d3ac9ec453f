using UnityEngine;

/// <summary>
/// Hides its object after Activtime seconds and resets, so reenabling runs the full time again.
/// </summary>
public class ActvitSc : MonoBehaviour {
    public float Activtime;
    private float timecount;

	// Use this for initialization
	void Start () {
       
       
	}
	
	// Update is called once per frame
	void Update () {
       if (timecount >= Activtime)
       {
           this.gameObject.SetActive(false);
           timecount = 0;
       }
       else
       {
           timecount += Time.deltaTime;
       }
       
	}
}
