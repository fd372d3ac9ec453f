/*
 * Builds an endless side-scrolling course and fills it with content. Start shuffles three bags of
 * the values 1..10 with MonNum and works out how many pieces fit up to the right screen edge. Each
 * frame, Update calls GreatMap, which places flat ground or a gap's edge and landing at
 * MainUi.P_x, calls CreatMonster for that piece, and then advances P_x. CreatMonster reads the
 * bags through StageAdd to choose the enemies, obstacles and items for each column, and a timer in
 * Update spawns extra qianj objects. Position, height and difficulty are shared through static
 * fields on MainUi, Player_Sc and MainInfro.
 */
using UnityEngine;
using System;

public class MainSc05 : MonoBehaviour {

    /// <summary>
    /// Number of counted pieces to lay before the next gap; Random.Range with int arguments
    /// excludes its upper bound, so this is 5 or 6.
    /// </summary>
    private int Micount;
    public GameObject G_Mi;
    public GameObject G_R;
    public GameObject G_L;
    public GameObject en_ty;
    public GameObject en_lr;
    public GameObject en_yz;
    public GameObject qianj;
    public GameObject qianj_m;

    public GameObject qianj1;
    public GameObject qianj_m1;

    public GameObject Boss;

    public static float miter;
    public GameObject gold;
    public GameObject power;
    private float powercount;
    private float ENcount;
    public GameObject[] zhangai;
    public GameObject[] Item;

    private float qianTime;

    /// <summary>
    /// Gap state for GreatMap: -1 flat ground, 0 a gap starts on the next piece, 1 gap edge placed,
    /// 2 landing placed. The normal CreatMonster path runs only at -1.
    /// </summary>
    private float FarAway = -1;
    /// <summary>
    /// Shuffled bags holding the values 1..10 from MonNum, read in order through MonCount and
    /// StageCount; Monster and Stage are drawn again after their tenth read.
    /// </summary>
    private int[] Monster;
    private int[] Stage;
    private int[] Tycount;
    private int MonCount;
    private int StageCount;
    /// <summary>
    /// Counts obstacle slots skipped since the last obstacle; an obstacle appears only once it
    /// reaches 3 - HardLv/5.
    /// </summary>
    private int GrandFar;
    private int LoclCount;

    /// <summary>
    /// Pieces counted since the last gap was scheduled, compared against Micount.
    /// </summary>
    private int MiG;

    private float cx;
    private float cy;
    private float Ccount;
    private float sx;
    private float sy;
    private float M_x; //生产怪的原点x
    /// <summary>
    /// Passes completed through the Stage bag since the last item. An item spawns once this reaches
    /// isItem, which starts at 0, so the first item slot yields one.
    /// </summary>
    private int ItemCount;
    private int isItem;
	// Use this for initialization
	void Start () {
        Monster = MonNum(10);
        Stage = MonNum(10);
        Tycount = MonNum(10);
        // Right screen edge in world units. Its x sets LoclCount, the number of pieces GreatMap
        // lays, and the boss position of edge.x - 3.5 in MODE_SHENGCUN.
        Vector3 edge=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
        if(MainInfro.GameModel==MainValue.MODE_SHENGCUN)
            Instantiate(Boss, new Vector3(edge.x - 3.5f, 0, Boss.transform.position.z), Boss.transform.rotation);
        LoclCount = (int)edge.x + 1;
        Micount = UnityEngine.Random.Range(5, 7);
	}
    
    /// <summary>
    /// Lays at most one piece per call while MainUi.G_count is below LoclCount. A gap runs in
    /// order: at FarAway 0 it places G_R and jumps ahead by the gap width; at 1 it places G_L at a
    /// new height; at 2 it goes back to flat G_Mi pieces. While falling is off or the game hasn't
    /// started, it stays flat and advances in 3-unit steps.
    /// </summary>
    private void GreatMap()
    {
        if (MainUi.G_count < LoclCount)
        {
            if (FarAway == 0)
            {
                Instantiate(G_R, new Vector3(MainUi.P_x, MainUi.P_y, G_R.transform.position.z), G_R.transform.rotation);
                FarAway++;
            }
            else if (FarAway == 1)
            {
                // Range(-4, -2) yields -4 or -3, so the landing height is -2 or -1.5.
                MainUi.P_y = UnityEngine.Random.Range(-4, -2) / 2.0f;
                Instantiate(G_L, new Vector3(MainUi.P_x, MainUi.P_y, G_R.transform.position.z), G_R.transform.rotation);
                FarAway = 2;
                MainUi.NearLand = MainUi.P_x;
            }
            else
            {
                Instantiate(G_Mi, new Vector3(MainUi.P_x, MainUi.P_y, G_Mi.transform.position.z), G_Mi.transform.rotation);
                if (FarAway >= 0)
                {
                    FarAway = -1;
                }
            }

            /******向前跑几格 前方会有平台***********/
            if (!MainUi.isNoFall && MainUi.isGameStar)
            {
                // After Micount counted pieces, FarAway 0 schedules a gap. The current piece still
                // advances 3 units and gets no normal monsters.
                MiG++;
                if (MiG >= Micount)
                {
                    MiG = 0;
                    FarAway = 0;
                    Micount = UnityEngine.Random.Range(5, 7);
                }
            }
            else
            {
                FarAway = -1;
            }
            /******向前跑几格 前方会有平台***********/

            CreatMonster();

            if (MainUi.isNoFall || !MainUi.isGameStar)
            {
                MainUi.P_x += 3;//钻石金币地图长
                FarAway = -1;
            }
            else if (FarAway == 1)
            {
                // Gap width scales with player speed. With HardLv 0, draws 0..8 (9 in 10) give
                // Pspeed*50 + 2, and a draw of 9 gives the doubled wide gap with obstacle
                // zhangai[0] near its middle.
                int AddCount = UnityEngine.Random.Range(0, 10);
                float AddL;
                if (AddCount < 9 - MainUi.HardLv / 2)
                {
                    AddL = Player_Sc.Pspeed * 50 + 2;
                }
                else
                {
                    AddL = (Player_Sc.Pspeed * 50 + 1.5f) * 2;
                    Instantiate(zhangai[0], new Vector3(MainUi.P_x + 0.5f + AddL / 2, UnityEngine.Random.Range(-2.256222f, -1f), zhangai[0].transform.position.z), zhangai[0].transform.rotation);
                }
                MainUi.P_x += AddL;
            }
            else
            {
                MainUi.P_x += 3;
            }
            MainUi.G_count++;
        }
    }

    /// <summary>
    /// Advances the Stage cursor. After the tenth value it reshuffles Stage and adds one completed
    /// pass to ItemCount, the counter CreatMonster compares with isItem.
    /// </summary>
    private void StageAdd()
    {
        StageCount++;
        if (StageCount > 9)
        {
            Stage= MonNum(10);
            StageCount = 0;
            ItemCount ++;
        }
    }

	// Update is called once per frame
	void Update () {
        // Runs every frame, so the course fills in one piece per frame until G_count reaches
        // LoclCount.
        GreatMap();

        // The timer restarts at zero, so spawns are at least 5 s apart. Values 0..5 pick qianj (6
        // in 10).
        if (qianTime >= 5.0f)
        {
            qianTime = 0.0f;
            // Spawns land 10 to 11 units ahead of this object's x, at a random height between -2.6
            // and -1.16 and at z -5.
            float XX = UnityEngine.Random.Range(2.0f, 3.0f);
            float YY = UnityEngine.Random.Range(-2.6f, -1.16f);
            int count = UnityEngine.Random.Range(0, 10);
            if(count<=5)
            Instantiate(qianj, new Vector3(this.transform.position.x + 8.0f+XX, YY, -5.0f),qianj.transform.rotation);
            else
            Instantiate(qianj1, new Vector3(this.transform.position.x + 8.0f + XX, YY, -5.0f), qianj.transform.rotation);
        }
        else
        {
            qianTime += Time.deltaTime;
        }
	}


    /// <summary>
    /// Lays a coin arc around px. Indices 0..3 rise by 0.3 per step, 4..6 run flat and 7..9 fall,
    /// with each step sy = Pspeed*5 wide. Extra coins offset by 0.15 appear at indices 3, 4 and 5.
    /// </summary>
    public void CreatGold(float px,float py)
    {
        int GoldCount =10;
        int bx = 0;
        sy = Player_Sc.Pspeed * 5;
       // Default trace with step s: cx starts at px - 5.5s, so the ten coins run from px - 4.5s to
       // px + 4.5s, and cy peaks at py + 1.7, giving 13 coins in all.
       float cx = px - sy * 5.5f;
       cy = py + 0.5f;
         // Before a gap (FarAway 1), only indices 0..5 run, giving 9 coins. Right after a gap is
         // scheduled (MiG 0), it starts at index 3 and 0.9 higher, giving 10 coins.
         if(FarAway ==1)
        {
            GoldCount = 6;
            bx = 0;

        }
         else if (MiG == 0)
         {
             GoldCount = 10;
             bx = 3;
             cy += 0.9f;
             cx = px - sy*3f;
         }

        
        for (int i = bx; i < GoldCount; i++)
        {
            if (i <= 3)
            {
                cx += sy;
                cy += 0.3f;
                Instantiate(gold, new Vector3(cx, cy , gold.transform.position.z), gold.transform.rotation);
                if (i == 3)
                {
                    Instantiate(gold, new Vector3(cx + 0.15f, cy + 0.15f, gold.transform.position.z), gold.transform.rotation);
                }
            }
            else if (i <= 6)
            {
                cx += sy;
                Instantiate(gold, new Vector3(cx, cy, gold.transform.position.z), gold.transform.rotation);
                if (i < 6)
                {
                    Instantiate(gold, new Vector3(cx + 0.15f, cy + 0.15f, gold.transform.position.z), gold.transform.rotation);
                }
            }
            else if (i <= 9)
            {
                cx += sy;
                cy -= 0.3f;
                Instantiate(gold, new Vector3(cx, cy, gold.transform.position.z), gold.transform.rotation);
            }
        }
    }

    /// <summary>
    /// While Player_Sc.isFireRun is set, places a row of 4 coins 2 units above py and 0.4 apart: cx
    /// starts at px - 0.8, so coins fall at px - 0.4, px, px + 0.4 and px + 0.8.
    /// </summary>
    public void CreatGold1(float px,float py,int count)
    {
        if (Player_Sc.isFireRun)
        {
            count = 4;
        }
        float cx = px - count / 2f * 0.4f;
        cy = py + 2.0f;
        for(int i=0;i<count;i++)
        {
            if (Player_Sc.isFireRun)
            {
                cx += 0.4f;
                Instantiate(gold, new Vector3(cx, cy, gold.transform.position.z), gold.transform.rotation);
            }
             else
            {
   
            }
        }
    }

    public static float hurtime = -1;


    /// <summary>
    /// Fills three columns one unit apart, starting one unit behind MainUi.P_x, for the piece just
    /// laid. Each column uses up one Stage value, so every ten columns hold a fixed number of
    /// monster, obstacle and item slots, set by HardLv.
    /// </summary>
    private void CreatMonster()
    {
        if (FarAway == -1 && !Player_Sc.isFireRun)
        {

            M_x = MainUi.P_x - 1.0f;
            // A Stage value of 5 adds one qianj_m or qianj_m1 (5 in 10 each) above the piece. This
            // is checked once per call, before the columns are filled.
            if (Stage[StageCount] == 5)
            {
                float mcount = UnityEngine.Random.Range(0, 10);
                if(mcount<5)
                    Instantiate(qianj_m, new Vector3(M_x, MainUi.P_y + UnityEngine.Random.Range(0.8f, 1.6f), 1.0f), qianj_m.transform.rotation);
                else
                        Instantiate(qianj_m1, new Vector3(M_x, MainUi.P_y + UnityEngine.Random.Range(0.8f, 1.6f), 1.0f), qianj_m.transform.rotation);
           
            }
            /***创建3组s或z或y****/
            for (int i = 0; i < 3; i++)
             {
                // With HardLv 0, Stage 1 or 2 gives a monster, 3 gives an obstacle slot, 10 gives
                // an item slot, and any other value gives nothing. Monster values 1..6 pick en_lr
                // and 7..10 pick en_yz.
                if (Stage[StageCount] <= 2 + MainUi.HardLv / 2 && MainUi.isNoEnmy!=true && MainUi.isGameStar)
                {
                    int IMon = Monster[MonCount];
                    if (IMon < 7 - MainUi.HardLv / 3)
                    {
                      Instantiate(en_lr, new Vector3(M_x, MainUi.P_y + 1.3f, en_lr.transform.position.z), en_lr.transform.rotation);
                    }
                    else
                    {
              Instantiate(en_yz, new Vector3(M_x, MainUi.P_y + 0.6f, en_yz.transform.position.z), en_yz.transform.rotation);
                    }
                    MonCount++;
                    if (MonCount > 9)
                    {
                        Monster = MonNum(10);
                        MonCount = 0;
                    }
                    StageAdd();
                }
                else if (Stage[StageCount] > 2 + MainUi.HardLv / 2 && Stage[StageCount] <= 3 + MainUi.HardLv / 2 && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    if (GrandFar >= 3 - MainUi.HardLv / 5)
                    {
                        // Index 0 is left out here, because GreatMap uses zhangai[0] only inside
                        // wide gaps.
                        int ZAIndex = UnityEngine.Random.Range(1, zhangai.Length);
                        Instantiate(zhangai[ZAIndex], new Vector3(M_x, MainUi.P_y + 0.6f, zhangai[ZAIndex].transform.position.z), zhangai[ZAIndex].transform.rotation);
                        GrandFar = 0;
                    }
                    else
                    {
                        GrandFar++;
                    }

                    StageAdd();
                }
                else if (Stage[StageCount] > 9 && !MainUi.isNoEnmy && MainUi.isGameStar)
                {
                    if (ItemCount >= isItem)
                    {
                        int index = UnityEngine.Random.Range(0, Item.Length);
                        Instantiate(Item[index], new Vector3(M_x, MainUi.P_y + 2.0f, Item[index].transform.position.z), Item[index].transform.rotation);
                        ItemCount = 0;
                        // The next item waits 4 - HardLv/5 passes, plus a random extra below 4 -
                        // ItemLv/3.
                        isItem = (4 - MainUi.HardLv / 5) + UnityEngine.Random.Range(0, 4 - MainInfro.ItemLv / 3);
                    }
                    else
                    {
                    }
                    StageAdd();
                }
                else 
                {
                    // This branch is also reached when enemies are off or the game hasn't started,
                    // so the Stage bag still advances once per column.
                    StageAdd();
                }
                // Tycount is indexed with StageCount after StageAdd has moved it. With HardLv 0,
                // only the value 1 adds an en_ty, one slot in ten.
                if (Tycount[StageCount] <= 1 + MainUi.HardLv / 3 && MainUi.isNoEnmy!=true && MainUi.isGameStar)
                {
                Instantiate(en_ty, new Vector3(M_x, MainUi.P_y + UnityEngine.Random.Range(1.0f, 2.5f), en_ty.transform.position.z), en_ty.transform.rotation);
                }
                   M_x += 1.0f;
            }

            /***创建3组s或z或y****/
        
        }
        else if (Player_Sc.isFireRun)
        {

            // During a fire run, enemies appear regardless of isNoEnmy and isGameStar. Stage 1..3
            // spawns a monster: Monster values 1..3 give en_lr, 4..7 give en_yz and 8..10 give
            // en_ty.
            M_x = MainUi.P_x - 1.0f;
            for (int i = 0; i < 3; i++)
            {
                if (Stage[StageCount] <= 3)
                {
                    int IMon = Monster[MonCount];
                    if (IMon < 4)
                    {
                        Instantiate(en_lr, new Vector3(M_x, MainUi.P_y + 1.3f, en_lr.transform.position.z), en_lr.transform.rotation);
                    }
                    else if (IMon >= 3 && IMon < 8)
                    {

                        Instantiate(en_yz, new Vector3(M_x, MainUi.P_y + 0.6f, en_yz.transform.position.z), en_yz.transform.rotation);
                    }
                    else
                    {
                        Instantiate(en_ty, new Vector3(M_x, MainUi.P_y + UnityEngine.Random.Range(1.0f, 2.5f), en_ty.transform.position.z), en_ty.transform.rotation);
                    }


                    MonCount++;
                    if (MonCount > 9)
                    {
                        Monster = MonNum(10);
                        MonCount = 0;
                    }
                }


                StageAdd();
                M_x += 1.0f;
            }
        }
    }
    /// <summary>
    /// Returns a random permutation of 1..n by drawing without replacement. Each draw picks a
    /// random slot among the first n remaining, moves the last remaining value into that slot and
    /// shrinks n. For n 3 with draws 1, 0, 0: [1,2,3] yields 2 and leaves [1,3], then yields 1 and
    /// leaves [3], then yields 3, giving [2,1,3]. An n of 0 returns an empty array.
    /// </summary>
    public int[] MonNum(int n)
    {
        int[] num = new int[n];
        //给数组赋值
        for (int i = 0; i < num.Length; i++)
        {
            num[i] = i + 1;
        }
        //输出随机数
        int[] outnum = new int[n];
        for (int i = 0; i < outnum.Length; i++)
        {
            int index = UnityEngine.Random.Range(0, n);
            outnum[i] = num[index];
            num[index] = num[n - 1];
            n--;
        }
        return outnum;
    }
}
