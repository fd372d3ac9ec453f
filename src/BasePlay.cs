/*
 * Plays a sprite sheet by moving the material's texture offset one cell every 1/fps seconds,
 * column by column then row by row. It runs only while a camera sees the renderer, and at the end
 * it loops or destroys the object.
 */
using UnityEngine;

public class BasePlay : MonoBehaviour {
    public int rawcount;
    public int colcount;
    private int colcur;
    private int rawcur;
    public int fps;
    private float curtime;
    public bool isLoop;
    private bool visable;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (visable)
        {
            if (curtime >= (1f / fps))
            {
                colcur++;
                if (colcur >= colcount)
                {
                    colcur = 0;
                    rawcur += 1;
                    if (rawcur >= rawcount)
                    {
                        if (isLoop)
                        {
                            rawcur = 0;
                        }
                        else
                        {
                            Destroy(gameObject);
                        }

                    }
                }
                // With 4 columns and 2 rows, column 1 of row 1 gives offset (0.25, 0.5). Resetting
                // curtime to 0 drops any time left over from the frame.
                this.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(colcur * 1.0f / colcount, rawcur * 1.0f / rawcount));
                curtime = 0;
            }
            else
            {
                curtime += Time.deltaTime;
            }
        }
    }
    void OnBecameVisible()
    {
        visable = true;
    }

    void OnBecameInvisible()
    {
        visable = false;
    }

}
