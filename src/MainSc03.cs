/*
 * Builds the endless level ahead of the player, placing at most one ground piece per frame at
 * MainUi.P_x/P_y while MainUi.G_count is below LoclCount. GreatMap drives a small FarAway state
 * machine that opens a gap after every Micount pieces, calls CreatMonster to fill each piece, then
 * advances P_x. CreatMonster walks shuffled 1–10 sequences from MonNum (Stage, Monster, Tycount)
 * to decide per slot between enemy, obstacle, item or nothing, with thresholds scaled by
 * MainUi.HardLv. Update also releases a robot every five seconds, and the public CreatGold methods
 * lay out coin patterns.
 */
using UnityEngine;
public class MainSc03 : MonoBehaviour {
	
	private int Micount;
	public GameObject G_Mi;
	public GameObject G_R;
	public GameObject G_L;
	public GameObject en_ty;//巡逻怪
	public GameObject en_lr;//游走怪
	public GameObject en_yz;//原猪怪
	public GameObject qianj;//机器怪
	public GameObject qianj_m;//轰炸机
	public GameObject qianj1;//机器怪1
	public GameObject qianj_m1;//火箭
	public GameObject Boss;
	public static float miter;//前进距离
	public GameObject gold;
	public GameObject power;
	private float powercount;
	private float ENcount;
	public GameObject[] zhangai;//障碍物
	public GameObject[] Item;//道具
	private float qianTime;//前进物体创建CD

	private int[] Monster;//怪物排列
	
	
	/// <summary>
	/// Shuffled 1–10 sequence that StageCount walks; it is reshuffled after its tenth entry, so
	/// each value occurs once per ten slots.
	/// </summary>
	private int[] Stage;//节奏
	private int[] Tycount;//移动速度敌怪产生几率

	private int MonCount;//怪物计数
	private int StageCount;//阶段计时
	private int GrandFar;//障碍物与敌怪间距
	
	
	private int LoclCount;	//场景数量控制
	private int MiG;//计数器
	
	private float cx;//产生金币坐标
	private float cy;//产生金币坐标
	private float Ccount;//控制金币产出
	
	
	private float sx;//每次增加坐标值（x）增值
	private float sy;//每次增加坐标值（y）增值
	private int ItemCount;//道具数量计数
	private int isItem;//检测出现
	/// <summary>
	/// -1 is normal ground, 0 means the next piece starts a gap, 1 means the gap is open and 2
	/// means the landing piece was just placed; only these whole values are stored.
	/// </summary>
	private float FarAway=-1;//产生远处世界，
	private float M_x;
	public static float hurtime=-1;
	void Start () {

		// CreatMonster indexes all three arrays directly, so they must exist before the first
		// Update.
		Monster=MonNum(10);
		Stage=MonNum(10);
		Tycount=MonNum(10);
		Vector3 edge=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0));
		if(MainInfro.GameModel==MainValue.MODE_SHENGCUN)
		{
			Instantiate(Boss,new Vector3(edge.x-3.5f,0,Boss.transform.position.z),Boss.transform.rotation);
		}
		// Cap on MainUi.G_count checked by GreatMap; with the right screen edge at x=8.4 this is
		// 8+2=10.
		LoclCount=(int)edge.x+2;
		// Integer Random.Range excludes its upper bound, so a gap follows 5 or 6 pieces.
		Micount=Random.Range(5,7);
		
	}


	/// <summary>
	/// Greats the map.生产地图
	/// </summary>
	void GreatMap(){
	

		if(MainUi.G_count<LoclCount)//地图块数量控制
		{


			// A gap takes three frames: state 0 places G_R and sets 1, the gap width is then added
			// to P_x, state 1 places G_L at a new height and sets 2, and the next G_Mi piece
			// returns the state to -1.
			if(FarAway==0)
			{
				
				Instantiate(G_R,new Vector3(MainUi.P_x,MainUi.P_y+0.7f,G_R.transform.position.z),G_R.transform.rotation);
				FarAway++;
			}else if(FarAway==1)
			{

				// The integer range yields -7 or -6, so the landing height is -1.75 or -1.5.
				MainUi.P_y=Random.Range(-7,-5)/4.0f;
				Instantiate(G_L,new Vector3(MainUi.P_x,MainUi.P_y+0.7f,G_R.transform.position.z),G_R.transform.rotation);
				FarAway=2;
				MainUi.NearLand=MainUi.P_x;
			}
			else
			{

				Instantiate(G_Mi,new Vector3(MainUi.P_x,MainUi.P_y+0.7f,G_Mi.transform.position.z),G_Mi.transform.rotation);
				if(FarAway>=0)
				{

					FarAway=-1;
				}
			}




			if(!MainUi.isNoFall&&MainUi.isGameStar)
			{//无阶陷阱
				
				// MiG counts ground pieces since the last gap; reaching Micount sets FarAway to 0
				// so the next frame's piece opens a gap.
				MiG++;
				if(MiG>=Micount)
				{
					MiG=0;
					FarAway=0;
					Micount=Random.Range(5,7);


				}//产生大峡谷
			}else{
				FarAway=-1;
			}


			// Called after FarAway is updated, so on the piece that schedules a gap (now 0) the
			// normal spawn branch is skipped.
			CreatMonster();
			if(MainUi.isNoFall||!MainUi.isGameStar)
			{
				if(FarAway==2)
				{
					
					MainUi.P_x+=1.89f;
				}else if(FarAway==1)
				{
					
					MainUi.P_x+=1.89f;
				}else{
					
					MainUi.P_x+=2f;
					
				}
				FarAway=-1;
			}else if(FarAway==1){//峡谷存在
				//根据难度等级判断是否产生高地
				int AddCount=Random.Range(0,10);
				float AddL;
				
				// HardLv is divided as an integer, so HardLv 4 gives AddCount<6, which is a 60%
				// chance of the narrower gap.
				if(AddCount<8-MainUi.HardLv/2)
				{
					
					// Gap width scales with player speed: at Pspeed 0.1 the narrow gap is 5.8 and
					// the wide one 8.3, and only the wide one gets obstacle zhangai[0] at its
					// middle.
					AddL=Player_Sc.Pspeed*50*1+0.8f;
					
				}else
				{
					AddL=Player_Sc.Pspeed*50*1.5f+0.8f;
					Instantiate(zhangai[0],new Vector3(MainUi.P_x+1f+AddL/2,Random.Range(-2.256222f,-1.576728f),zhangai[0].transform.position.z),zhangai[0].transform.rotation);
				}
				
				MainUi.P_x+=AddL;
			}
			
			else if(FarAway==2)
			{
				
				MainUi.P_x+=1.89f;
			}
			else{
				
				MainUi.P_x+=2;
				
			}
			
			MainUi.G_count++;
		}
	}


	/// <summary>
	/// ItemCount rises once per full ten-slot cycle, which is the unit isItem is measured in.
	/// </summary>
	void StageAdd(){//增加阶段
		
		StageCount++;
		
		if(StageCount>9){//敌怪节奏控制
			
			Stage=MonNum(10);
			StageCount=0;
			ItemCount++;
		}
	}

	// Update is called once per frame
	void Update () {
	
		GreatMap();

		// Once five seconds of frame time have built up, a robot appears 10–11 units ahead of this
		// object at z -5; count 0–5 picks qianj (60%), 6–9 picks qianj1.
		if(qianTime>=5)//机器怪前进
		{
			qianTime=0;
			float XX=Random.Range(2f,3f);
			float YY=Random.Range(-2.6f,-1.16f);
			int count=Random.Range(0,10);
		
			if(count<=5)
			{
				Instantiate(qianj,new Vector3(transform.position.x+8+XX,YY,-5),qianj.transform.rotation);
			}else{
				
				Instantiate(qianj1,new Vector3(transform.position.x+8+XX,YY,-5),qianj.transform.rotation);
			}
		}else{
			qianTime+=Time.deltaTime;
		}
	}
	//px=player.x,py=player.y
	public void CreatGold(float px,float py)//走路底层产生金币
	{
		// By default i runs 0–9: four coins rising 0.3 each, three level, three falling, plus
		// offset extras at i=3, 4 and 5, 13 coins spaced sy apart from px-4.5·sy. Over an open gap
		// only i 0–5 are made; with MiG at 0 the arc starts at i=3 and 0.9 higher.
		int GoldCount=10,bx=0;//最大金币数量限制
		sy=Player_Sc.Pspeed*5;//产生的速度与人物速度相关
		// This local cx hides the field, while cy is the field and keeps its last value after the
		// call.
		float cx=px-(sy*5.5f);
		cy=py+0.5f;
		if(FarAway==1)
		{
			GoldCount=6;
			bx=0;
		}else if(MiG==0){
			GoldCount=10;
			bx=3;
			cy+=0.9f;
			cx=px-(sy*3);
		}
		for(int i=bx;i<GoldCount;i++)//产生数量
		{
			if(i<=3)
			{
				Instantiate(gold,new Vector3(cx=cx+sy,cy+=0.3f,gold.transform.position.z),gold.transform.rotation); 
				if(i==3)
				{
					
					Instantiate(gold,new Vector3(cx+0.15f,cy+0.15f,gold.transform.position.z),gold.transform.rotation); 
				}					
			}else if(i<=6)
			{
				
				Instantiate(gold,new Vector3(cx=cx+sy,cy,gold.transform.position.z),gold.transform.rotation); 
				if(i<6)
				{
					
					Instantiate(gold,new Vector3(cx+0.15f,cy+0.15f,gold.transform.position.z),gold.transform.rotation); 
				}	
			}else if(i<=9)
			{
				
				Instantiate(gold,new Vector3(cx=cx+sy,cy-=0.3f,gold.transform.position.z),gold.transform.rotation); 
				
			}
		}
	}


	public void CreatGold1(float px,float py,int count){//人物撞击产生金币
		// Coins are made only while isFireRun holds; count is then forced to 4, so they sit at
		// px-0.4, px, px+0.4 and px+0.8, two units above py.
		if(Player_Sc.isFireRun)
		{
			count=4;
		}
		float cx=px-(count/2f*0.4f);//计算最开始位置
		cy=py+2;//初始确认
		for(int i=0;i<count;i++)
		{
			if(Player_Sc.isFireRun)
			{
				
				Instantiate(gold,new Vector3(cx=cx+0.4f,cy,gold.transform.position.z),gold.transform.rotation); 
			}else{
				
			}
		}
	}




	/// <summary>
	/// Creats the monster.生产敌人，障碍物，道具等
	/// </summary>

	private void CreatMonster(){
		
		// Fills only normal ground pieces outside fire-run, with two slots 1.3 apart starting at
		// the piece's x.
		if(FarAway==-1&&!Player_Sc.isFireRun)
		{
			M_x=MainUi.P_x;
			
			// A Stage value of 5 adds a bomber or rocket at even odds, checked once per piece
			// before the loop advances StageCount.
			if(Stage[StageCount]==5)
			{
				float mcount=Random.Range(0,10);
				
				if(mcount<5)
				{
					Instantiate(qianj_m,new Vector3(M_x,MainUi.P_y+Random.Range(0.8f,1.6f),1),qianj_m.transform.rotation);
				}else{
					Instantiate(qianj_m1,new Vector3(M_x,MainUi.P_y+Random.Range(0.8f,1.6f),1),qianj_m.transform.rotation);
					
				}
			}
			
			for(int i=0;i<2;i++)
			{
				
				// With HardLv 0 Stage values 1–2 give an enemy, 3 an obstacle and 10 a chance of
				// an item; at HardLv 2 the enemy band widens to 1–3 and the obstacle value becomes
				// 4.
				if(Stage[StageCount]<=2+(MainUi.HardLv+1)/3&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					
					int IMon=Monster[MonCount];
					// At HardLv 0 Monster entries 1–6 give en_lr and 7–10 en_yz.
					if(IMon<7-MainUi.HardLv/3)
					{
						
						Instantiate(en_lr,new Vector3(M_x,MainUi.P_y+1.3f,en_lr.transform.position.z),en_lr.transform.rotation);
					}else{
						
						Instantiate(en_yz,new Vector3(M_x,MainUi.P_y+0.6f,en_yz.transform.position.z),en_yz.transform.rotation);
					}
					MonCount++;
					
					if(MonCount>9)
					{
						
						Monster=MonNum(10);
						MonCount=0;
					}
					StageAdd();
				}else if(Stage[StageCount]>2+(MainUi.HardLv+1)/3&&Stage[StageCount]<=3+(MainUi.HardLv+1)/3&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					// At HardLv 0 the first four obstacle slots only raise GrandFar and the fifth
					// places an obstacle.
					if(GrandFar>=4-MainUi.HardLv/5)
					{
						// Starting at 1 leaves zhangai[0] for the wide gaps in GreatMap.
						int ZAIndex=Random.Range(1,zhangai.Length);
						Instantiate(zhangai[ZAIndex],new Vector3(M_x,MainUi.P_y+0.6f,zhangai[ZAIndex].transform.position.z),zhangai[ZAIndex].transform.rotation);
						GrandFar=0;
					}
					else
					{
						
						GrandFar++;
					}
					StageAdd();//3阶生成障碍物
				}else if(Stage[StageCount]>9&&!MainUi.isNoEnmy&&MainUi.isGameStar)
				{
					
					
					// isItem starts at 0, so the first item slot always spawns; with HardLv 0 and
					// ItemLv 0 the next one needs 7–10 further cycles.
					if(ItemCount >=isItem)
					{
						
						int index=Random.Range(0,Item.Length);
						
						Instantiate(Item[index],new Vector3(M_x,MainUi.P_y+2,Item[index].transform.position.z),Item[index].transform.rotation);
						ItemCount=0;
						isItem=7-MainUi.HardLv/4+Random.Range(0,4-MainInfro.ItemLv/3);
						
					}else{
						
					}
					
					StageAdd();
				}else{
					StageAdd();
				}
				// Read after StageAdd, so it uses the next slot's index; Tycount keeps its Start
				// order, and at HardLv 0 only the entry equal to 1 yields a patrol enemy each
				// cycle.
				if(Tycount[StageCount]<=1+MainUi.HardLv/3&&!MainUi.isNoEnmy&&MainUi.isGameStar)//巡逻怪
				{
					
					Instantiate(en_ty,new Vector3(M_x,MainUi.P_y+Random.Range(1f,2.5f),en_ty.transform.position.z),en_ty.transform.rotation);
				}
				
				M_x+=1.3f;
			}
		}else if(Player_Sc.isFireRun)
		{M_x=MainUi.P_x;
			
			// This branch also runs over gaps and ignores HardLv, isNoEnmy and isGameStar: Stage
			// values 1–3 spawn by Monster (1–3 en_lr, 4–7 en_yz, 8–10 en_ty), and every slot
			// advances StageCount.
			for(int i=0;i<2;i++)
			{
				
				if(Stage[StageCount]<=3)
				{
					
					int IMon=Monster[MonCount];
					if(IMon<4)
					{
						
						Instantiate(en_lr,new Vector3(M_x,MainUi.P_y+1.3f,en_lr.transform.position.z),en_lr.transform.rotation);
					}else if(IMon>=3&&IMon<8){
						
						Instantiate(en_yz,new Vector3(M_x,MainUi.P_y+0.6f,en_yz.transform.position.z),en_yz.transform.rotation);
					}else{
						
						Instantiate(en_ty,new Vector3(M_x,MainUi.P_y+Random.Range(1f,2.5f),en_ty.transform.position.z),en_ty.transform.rotation);
					}
					MonCount++;
					
					if(MonCount>9)
					{
						
						Monster=MonNum(10);
						MonCount=0;
					}
				}
				
				StageAdd();
				M_x+=1.3f;
			}
		}}



	/// <summary>
	/// Each pick moves the last live value into the taken slot and shrinks n, so no value repeats:
	/// with n=3 and picks 1 then 0 then 0, num goes {1,2,3}→{1,3}→{3}, giving {2,1,3}.
	/// </summary>
	public  int[] MonNum(int n)//n阈值，1——n的随机排列
	{
		int[]num=new int[n];
	 	for(int i=0;i<num.Length;i++){
				
			num[i]=i+1; 
		}
		int[]outnum=new int[n];
		for(int i=0;i<outnum.Length;i++){
			
			int rNum=Random.Range(0,n); 
			outnum[i]=num[rNum];//赋值输出
			num[rNum]=num[n-1];//赋值最后一个数
			n--;
		}
		
		return outnum;
	}


}
