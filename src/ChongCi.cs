/*
 * Loops a sprite sheet on the material's texture offset, one cell every 1/fps seconds, wrapping
 * from the last row back to the first. Unlike BasePlay, it runs whether or not it is visible and
 * never destroys itself.
 */
using UnityEngine;

public class ChongCi : MonoBehaviour {
     public int rawcount;
    public int colcount;
    private int colcur;
    private int rawcur;
    public int fps;
    private float curtime;

    //camera
    private GameObject cam;
    public GameObject power;
    private float whe;
    private GameObject player;
    private GameObject Cam;
    private bool isrun = true;
    // Use this for initialization
    void Start()
	{
		 
	}
	
	// Update is called once per frame
	void Update () {
        if (isrun)
        {
            // An fps of 0 makes 1f / fps infinite, so the frame never advances.
            if (curtime >= (1f / fps))
            {
                colcur++;
                if (colcur >= colcount)
                {
                    colcur = 0;
                    rawcur += 1;
                    if (rawcur >= rawcount)
                    {
                        rawcur = 0;

                    }
                }
                this.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(colcur * 1.0f / colcount, rawcur * 1.0f / rawcount));
                curtime = 0;
            }
            else
            {
                curtime += Time.deltaTime;
            }
        }
	}
}
