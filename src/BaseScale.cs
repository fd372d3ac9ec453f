/*
 * Pulses this object's scale when a watched counter rises: wich picks crystals (1), darts (2) or
 * gold (3). A rise tweens the scale to the rest scale times ScaleDu, then after TimeLimit tweens
 * it back.
 */
using UnityEngine;

public class BaseScale : MonoBehaviour {
    //缩放动作的Delt
    public Vector3 ScaleDu;

    //缩放动作的时间限制。
    public float TimeLimit;
    private float timecount;

    private int count;
    private bool isScale;
    private Vector3 Local;

    //要发生缩放效果的是什么。
    public int wich;
   
	// Use this for initialization
	void Start () {
        // Any other wich leaves count at 0, and no counter is watched.
        if (wich == 1)
        {
            count = MainInfro.CryNumber;
        }
        else if (wich == 2)
        {
            count = MainUi.DartCount;
        }
        else if (wich == 3)
        {
            count = GameStatic.R_gold;
        }
        // The rest scale is captured once, so repeated pulses never compound.
        Local = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {

        //扎金币（水晶）产生缩放。
        if (wich == 1)
        {
            // A drop only resyncs count; it never pulses.
            if (MainInfro.CryNumber > count)
            {
                Animo();
                count = MainInfro.CryNumber;
            }
            else if (MainInfro.CryNumber < count)
            {
                count = MainInfro.CryNumber;
            }
        }

        //扎镖产生缩放效果。
        else if (wich == 2)
        {
            if (MainUi.DartCount > count)
            {
                Animo();
                count = MainUi.DartCount;
            }
            else if (MainUi.DartCount < count)
            {
                count = MainUi.DartCount;
            }
        }

        //捡金币产生缩放效果。
        else if (wich == 3)
        {
            if (GameStatic.R_gold > count)
            {
                Animo();
                count = GameStatic.R_gold;
            }
            else if (GameStatic.R_gold < count)
            {
                count = GameStatic.R_gold;
            }
        }



        // With TimeLimit 0.2, the grow tween lasts 0.2 s and the shrink starts as it ends. A rise
        // during a pulse restarts the grow tween without resetting timecount.
        if (isScale)
        {
            if (timecount >= TimeLimit)
            {
                TweenScale.Begin(this.gameObject, TimeLimit, Local);
                timecount = 0;
                isScale = false;
            }
            else
            {
                timecount += Time.deltaTime;
            }
        }

	}

    //缩放动画
    void Animo()
    {
        isScale = true;
        TweenScale.Begin(this.gameObject, TimeLimit, Vector3.Scale(Local, ScaleDu));
    }


}
