/*
 * Turns the player's attack input into action states and projectile spawns. While the game is
 * unpaused, Update keeps the mana flash and run-buff effects in step with shared MainUi and
 * Player_Sc state and runs a short slow-motion window while isSuper is set. It also raises the
 * local isact flag from a Player_Sc.isAct request, a touch release, or a W or keypad Enter key-up.
 * A raised flag reaches setAct. setAct picks the action state, may spend 30 MP on a super hit, and
 * calls ActSkillAction to spawn projectiles by class and level from prefabs that Start loads.
 */
using UnityEngine;

public class Act_Sc : MonoBehaviour {

    private float touchTime ;
    /// <summary>
    /// Scaled time spent in the current slow-motion window; reset to zero when the window ends.
    /// </summary>
    private float shanTime;

    //动作记录，work方式。
    public GameObject SkillAction, flash, Dart, Bodon, RunBuff, shadows,breakpar;

    //技能加载
    private GameObject fireball, jian, jianqi, Sjian, fireEx ;

    private Transform mtransform;

    /// <summary>
    /// Per-frame attack request, set in Update and cleared in the same frame once handled.
    /// </summary>
    private bool isact;
    /// <summary>
    /// When true, the next setAct fires its shot through the skill case and clears the flag.
    /// </summary>
    private bool isSkill;
    /// <summary>
    /// Records which touch index isTouchAny read: 0 for the first finger, 1 for the second.
    /// </summary>
    private int anytouch;
    private Color acolor, runcolor;
    private GameObject cam;
    private Player_Sc psc;

    /// <summary>
    /// Shared by every instance and readable by other scripts. A super hit or a Player_Sc.isAct
    /// request sets it, and Update clears it when the slow-motion window ends. Static fields
    /// outlive scene loads, so Start resets it.
    /// </summary>
    public static bool isSuper = false;
	// Use this for initialization
	void Start () {
       
        isact = false;
        isSuper = false;
        cam = GameObject.Find("Main Camera");
        mtransform = this.transform;
        //技能
        fireball = (GameObject)Resources.Load("MgFire");
        fireEx = (GameObject)Resources.Load("MgFireEx");
        jian = (GameObject)Resources.Load("jian");
        jianqi = (GameObject)Resources.Load("jianqi");
        Sjian = (GameObject)Resources.Load("Sjian");
        //得到player脚本。
        psc = GameObject.Find("player").GetComponent<Player_Sc>();
        
        acolor = new Color(1,1,1,0);
        runcolor = new Color(1,1,1,(float)0x50/0xff);

    }
	
	// Update is called once per frame
	void Update () {
       // Everything below, including input, is skipped while paused, so a key or touch released
       // during the pause is lost.
       if(!MainUi.isPuse){
        //判断是否有法力球
        if(!Player_Sc.isFireRun){
          // Testing activeSelf makes sound 5 play once per crossing of the 30 MP mark rather than
          // every frame.
          if (MainUi.MP>=30&&!flash.activeSelf)
          {
            flash.SetActive(true);
            psc.PlaySuperMusic(5);
          }
          else if (flash.activeSelf && MainUi.MP<30)
          {
            flash.SetActive(false);
          }
        }
        // RunBuff and shadows switch together and stay on while either a fire run or a combo is
        // active.
        if (!RunBuff.activeSelf)
        {
            if (Player_Sc.isFireRun || MainUi.isCom)
            {
                RunBuff.SetActive(true);
                shadows.SetActive(true);
            }
            
        }
        else
        {
            if (!Player_Sc.isFireRun&&!MainUi.isCom)
            {
                RunBuff.SetActive(false);
                shadows.SetActive(false);
            }
            
        }

        // Time.deltaTime is already scaled, so at timeScale 0.5 the first 0.2 of shanTime lasts
        // about 0.4 real seconds. The 0.2 to 0.3 stretch runs at normal speed, then the flag and
        // timer reset.
        if (isSuper)
        {
            shanTime += Time.deltaTime;
            if (shanTime < 0.2f)
            {
                Time.timeScale = 0.5f;
            }
            else if (shanTime >= 0.2f && shanTime < 0.3f)
            {
                Time.timeScale = 1f;
            }
            else
            {
                Time.timeScale = 1f;
                isSuper = false;
                shanTime = 0f;
            }
        }

        // An external request wins over input and also starts the slow-motion window; the input
        // check is skipped that frame.
        if (Player_Sc.isAct)
        {
            isact = true;
            Player_Sc.isAct = false;
            isSuper = true;
           
           
        }
        else if (Input.touchCount > 0 && isTouchAny()||Input.GetKeyUp(KeyCode.W)||Input.GetKeyUp(KeyCode.KeypadEnter)&&!MainUi.isPuse&&Player_Sc.Action!=Player_Sc.AC_DEAD )
        {
            // While flying, input raises no request and touchTime is left as it was.
            if (Player_Sc.Action != Player_Sc.AC_FLY)
            {
                isact = true;
                touchTime = 0f;
            }
        }
        if (isact)
        {
            // During the tutorial (is_New_Player below 6), only step 0 lets an attack through, and
            // that attack moves the Help object to step 1. At steps 1 to 5 the request is dropped.
            if(MainInfro.is_New_Player<6)
            {
                if(MainInfro.is_New_Player==0)
                {
                    setAct();
                    MainUi.intence.Help.SendMessage("SetStep",1);
                }  
            }
            else
            {
                setAct();
            }
            // Cleared on every path so a request is handled at most once.
            isact = false;
        }
       }
	}

    //设置角色当前动作
    public  void setAct()
    {
        // Refuses the request while the current action is dead, attacking, throwing or flying, so
        // a new action cannot cut into one of these.
        if (Player_Sc.Action != Player_Sc.AC_DEAD && Player_Sc.Action != Player_Sc.AC_ACTEK && Player_Sc.Action != Player_Sc.AC_DART && Player_Sc.Action != Player_Sc.AC_FLY)
        {
            // A super hit needs at least 30 MP and no fire run; it zeroes MP and comtime and adds
            // 23 to PowerP.
            if(MainUi.MP>=30&&!Player_Sc.isFireRun)
            {
                Player_Sc.Action = Player_Sc.AC_ACTEK;
                isSuper = true;
                GameStatic.R_superhit++;
                SkillAction.SetActive(true);
                MainUi.PowerP += 23f;
                MainUi.MP = 0;
                MainUi.comtime = 0;
                // A combo starts only if PowerP stays under 100 after the addition: from 70 it
                // reaches 93 and starts one; from 80 it reaches 103 and does not.
                if(MainUi.PowerP<100)
                {
                    // Because isCom is set here, the class branch below takes its combo case in
                    // this same call. comtime therefore ends at 1 and a skill volley fires.
                    MainUi.isCom = true;
                    // The break effect is placed 0.5 above the camera centre at the player's
                    // depth. It is parented to the camera so it moves with it.
                    GameObject break1 = Instantiate(breakpar, new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y+0.5f,mtransform.position.z),breakpar.transform.rotation);
                    break1.transform.parent = cam.transform;
                    psc.PlaySuperMusic(1);
                }
                
            }
            // Each class branch tries, in order: a pending skill, an active combo, a stored dart,
            // a fire run, then a plain shot, and only the last uses the normal attack. The Mg and
            // Ac branches set AC_DART in every case, replacing the AC_ACTEK a super hit set above.
            if(psc.name.Equals("Mg"))
            {
               if (isSkill)
            {
                // comtime is raised only for skill and combo shots; dart and fire-run shots leave
                // it unchanged.
                MainUi.comtime++;
                Player_Sc.Action = Player_Sc.AC_DART ;
                ActSkillAction(1);
                isSkill = false;
            }
            else if (MainUi.isCom )
            {
                MainUi.comtime++;
                Player_Sc.Action = Player_Sc.AC_DART ;
                ActSkillAction(1);
            }
            else if (MainUi.DartCount > 0)
            {
                Player_Sc.Action = Player_Sc.AC_DART ;
                // A stored dart is spent only when no skill or combo is active, so combo shots
                // cost no darts.
                MainUi.DartCount--;
                ActSkillAction(1);
            }
            else if (Player_Sc.isFireRun)
            {
                Player_Sc.Action = Player_Sc.AC_DART ;
                ActSkillAction(1);
            }
            else
            {
                Player_Sc.Action = Player_Sc.AC_DART ;
                ActSkillAction(0);
            }

            }
            else if(psc.name.Equals("Ac"))
            {
                if (isSkill)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                    isSkill = false;
                }
                else if (MainUi.isCom)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                }
                else if (MainUi.DartCount > 0)
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    MainUi.DartCount--;
                    ActSkillAction(1);
                }
                else if (Player_Sc.isFireRun )
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                }
                else
                {
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(0);
                }

            }
            else
            {
                // For any other name only the skill shot uses AC_DART; every other case keeps
                // AC_ACTEK.
                if (isSkill)
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_DART;
                    ActSkillAction(1);
                    isSkill = false;
                }
                else if (MainUi.isCom )
                {
                    MainUi.comtime++;
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(1);
                }
                else if (MainUi.DartCount > 0)
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    MainUi.DartCount--;
                    ActSkillAction(1);
                }
                else if (Player_Sc.isFireRun )
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(1);
                }
                else
                {
                    Player_Sc.Action = Player_Sc.AC_ACTEK;
                    ActSkillAction(0);
                }
            }
        }
        else if (Player_Sc.isFireRun)
        {
            // HitCount resets only when the request was refused while a fire run is on.
            MainUi.HitCount = 0;
        }
    }


    //技能动作
    private void ActSkillAction(int WhatAct)
    {


        // WhatAct 1 fires the skill volley and WhatAct 0 the normal attack. Any other value spawns
        // nothing, and so does a whatPlayer other than warrior, acher or magic. Every projectile
        // spawns 0.05 below the player.
        if (WhatAct == 1)
        {


            // The volley grows with level: one projectile below SKILLLV1, a pair tilted ±10
            // degrees about Z from SKILLLV1, and ±15 plus a straight one from SKILLLV2.
            if (MainInfro.whatPlayer.Equals("warrior"))
            {
                if (MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_SKILLLV1)
                {
                    Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                }
                else if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_SKILLLV1 && MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_SKILLLV2)
                {
                    GameObject jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, 10);

                    jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, -10);
                }
                else if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_SKILLLV2)
                {
                    GameObject jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, 15);

                    jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, -15);

                    Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                }
            }
            else if (MainInfro.whatPlayer.Equals("acher"))
            {
                // The archer volley follows the warrior pattern with Sjian: one, then ±10, then
                // ±15 plus a straight one.
                if (MainInfro.LV_ACHER < MainValue.INFO_ACHER_SKILLLV1)
                {
                    Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                }
                else if (MainInfro.LV_ACHER >= MainValue.INFO_ACHER_SKILLLV1 && MainInfro.LV_ACHER < MainValue.INFO_ACHER_SKILLLV2)
                {
                    GameObject skill1 = Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                    skill1.transform.Rotate(0, 0, 10);
                    skill1 = Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                    skill1.transform.Rotate(0, 0, -10);
                }
                else if (MainInfro.LV_ACHER >= MainValue.INFO_ACHER_SKILLLV2)
                {
                    GameObject skill1 = Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                    skill1.transform.Rotate(0, 0, 15);

                    skill1 = Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                    skill1.transform.Rotate(0, 0, -15);

                    Instantiate(Sjian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), Sjian.transform.rotation);
                }
            }
            else if (MainInfro.whatPlayer.Equals("magic"))
            {
                // Magic uses narrower spreads: one below SKILLLV1, ±5 degrees from SKILLLV1, and
                // ±10 plus a straight one from SKILLLV2.
                if (MainInfro.LV_MAGIC < MainValue.INFO_MAGIC_SKILLLV1)
                {
                    Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                }
                else if (MainInfro.LV_MAGIC >= MainValue.INFO_MAGIC_SKILLLV1 && MainInfro.LV_MAGIC < MainValue.INFO_MAGIC_SKILLLV2)
                {
                    GameObject skill1 = Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                    skill1.transform.Rotate(0, 0, 5);
                    skill1 = Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                    skill1.transform.Rotate(0, 0, -5);

                }
                else if (MainInfro.LV_MAGIC >= MainValue.INFO_MAGIC_SKILLLV2)
                {
                    GameObject skill1 = Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                    skill1.transform.Rotate(0, 0, 10);

                    skill1 = Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                    skill1.transform.Rotate(0, 0, -10);

                    Instantiate(fireEx, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireEx.transform.rotation);
                }
            }


        }


        else if (WhatAct == 0)
        {
            
            // The warrior's normal attack spawns nothing below ACTLV1. From ACTLV1 each sword wave
            // gets setFar(0.5), and ACTLV2 adds a ±10 degree pair in place of the single wave.
            if (MainInfro.whatPlayer.Equals("warrior"))
            {
                if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_ACTLV1 && MainInfro.LV_WARRIOR < MainValue.INFO_WARRIOR_ACTLV2)
                {
                    GameObject jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.GetComponent<jianqiSc>().setFar(0.5f);
                }
                else if (MainInfro.LV_WARRIOR >= MainValue.INFO_WARRIOR_ACTLV2)
                {
                    GameObject jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, 10);
                    jian1.GetComponent<jianqiSc>().setFar(0.5f);

                    jian1 = Instantiate(jianqi, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jianqi.transform.rotation);
                    jian1.transform.Rotate(0, 0, -10);
                    jian1.GetComponent<jianqiSc>().setFar(0.5f);
                }
            }
            else if (MainInfro.whatPlayer.Equals("acher"))
            {
                // Arrows are not rotated here; each one gets its own SetInit pair instead. There
                // is one plain arrow below ACTLV1, two from ACTLV1 and three from ACTLV2.
                if (MainInfro.LV_ACHER >= MainValue.INFO_ACHER_ACTLV1 && MainInfro.LV_ACHER < MainValue.INFO_ACHER_ACTLV2)
                {
                    GameObject arrow = Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                    arrow.GetComponent<jianSc>().SetInit(0.3f, 0.5f);

                    arrow = Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                    arrow.GetComponent<jianSc>().SetInit(-0.3f, -0.5f);
                }
                else if (MainInfro.LV_ACHER >= MainValue.INFO_ACHER_ACTLV2)
                {
                    
                    GameObject arrow = Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                    arrow.GetComponent<jianSc>().SetInit(0.5f, 0.5f);


                    arrow = Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                    arrow.GetComponent<jianSc>().SetInit(-0.5f, -1);

                    arrow = Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                    arrow.GetComponent<jianSc>().SetInit(0f, -0.3f);

                }
                else
                {
                    Instantiate(jian, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), jian.transform.rotation);
                }
            }
            else if (MainInfro.whatPlayer.Equals("magic"))
            {
                // Fireballs: one below ACTLV1, a ±6 degree pair from ACTLV1, and ±11 plus a
                // straight one from ACTLV2.
                if (MainInfro.LV_MAGIC >= MainValue.INFO_MAGIC_ACTLV1 && MainInfro.LV_MAGIC < MainValue.INFO_MAGIC_ACTLV2)
                {
                    GameObject ball = Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                    ball.transform.Rotate(0, 0, 6);
                    ball = Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                    ball.transform.Rotate(0, 0, -6);

                }
                else if (MainInfro.LV_MAGIC >= MainValue.INFO_MAGIC_ACTLV2)
                {
                    GameObject ball = Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                    ball.transform.Rotate(0, 0, 11);
                    ball = Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                    ball.transform.Rotate(0, 0, -11);

                    Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                }
                else
                {
                     Instantiate(fireball, new Vector3(mtransform.position.x, mtransform.position.y - 0.05f, mtransform.position.z), fireball.transform.rotation);
                }
            }
           
            
        }
    }

    /// <summary>
    /// Reads index 0 when at most one finger is down and index 1 otherwise, so with two or more
    /// touches only the second decides. GetTouch(0) fails with no touches, which is why Update
    /// checks touchCount first.
    /// </summary>
    private bool isTouchAny()
    {

        if (Input.touches.Length <= 1)
        {
            anytouch = 0;
            return isTouch(Input.GetTouch(0));
        }
        else
        {
            anytouch = 1;
            return isTouch(Input.GetTouch(1));
        }


    }

    //判断是否不在按钮上
    private bool isTouch(Touch touch)
    {
        // Only a release counts, so a held finger never triggers an attack on its own.
        if (touch.phase == TouchPhase.Ended)
        {

            Vector3 tp = Camera.main.ScreenToWorldPoint(touch.position);

            // Rejects releases in the lower-left block (x below camera x + 2.1 and y at or below
            // -1.5), anywhere left of camera x + 0.3, and at y 1 or above. y is compared in world
            // units, not relative to the camera. With the camera at x 0, a release at (1, -2) is
            // rejected and one at (1, 0) accepted.
            if ((tp.x < Camera.main.transform.position.x + 2.1f && tp.y <= -1.5f)
                || (tp.x < Camera.main.transform.position.x + 0.3f || tp.y >= 1))
            {
                return false;
            }
            return true;

        }
        return false;
    }

    /// <summary>
    /// Same finger choice as isTouchAny, reporting a held or moving touch outside the rejected
    /// regions.
    /// </summary>
    private bool isLongTouchAny()
    {

        if (Input.touches.Length <= 1)
        {
            return isLongTouch(Input.GetTouch(0));
        }
        else
        {
            return isLongTouch(Input.GetTouch(1));
        }


    }
    /// <summary>
    /// Same finger choice again, reporting an ended or canceled touch outside the rejected regions.
    /// </summary>
    private bool isUpTouchAny()
    {

        if (Input.touches.Length <= 1)
        {
            return isUpTouch(Input.GetTouch(0));
        }
        else
        {
            return isUpTouch(Input.GetTouch(1));
        }


    }
    /// <summary>
    /// Shows the skill effect without changing the action state or spending MP.
    /// </summary>
    public void SetAction()
    {
        SkillAction.SetActive(true);

    }

    /// <summary>
    /// Same region test as isTouch, but it accepts the Stationary and Moved phases instead of
    /// Ended.
    /// </summary>
    private bool isLongTouch(Touch touch)
    {
        if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
        {

            Vector3 tp = Camera.main.ScreenToWorldPoint(touch.position);

            if ((tp.x < Camera.main.transform.position.x + 2.1f && tp.y <= -1.5f)
                || (tp.x < Camera.main.transform.position.x + 0.3f || tp.y >= 1))
            {
                return false;
            }
            return true;

        }

        return false;

    }
    /// <summary>
    /// Unlike isTouch, a canceled touch counts as well as an ended one.
    /// </summary>
    private bool isUpTouch(Touch touch)
    {
        if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
        {

            Vector3 tp = Camera.main.ScreenToWorldPoint(touch.position);

            if ((tp.x < Camera.main.transform.position.x + 2.1f && tp.y <= -1.5f)
                || (tp.x < Camera.main.transform.position.x + 0.3f || tp.y >= 1))
            {
                return false;
            }
            return true;

        }

        return false;

    }
}
