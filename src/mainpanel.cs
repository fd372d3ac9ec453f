/*
 * Runs the main menu screen. Start looks up the NGUI widgets by their scene names and binds their
 * clicks. It then shows either the result panel after a finished game or the daily bonus check.
 * The main panels are moved rather than disabled: PanelState keeps the panels for the chosen state
 * near the origin and parks the rest 3000 units away, and PanelWhat remembers that state so
 * BackState and the Escape key know where to return. Gold, crystals, items, hearts and unlock
 * flags live in static MainInfro fields, which the purchase paths change and mostly write back to
 * PlayerPrefs before refreshing the labels. Crystal top-ups go through Billing.Pay with a product
 * code that ReceivePay turns into a reward, rewarded videos try AdsManager before Unity Ads, and a
 * once-a-second countdown shows when survival mode is ready.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class mainpanel : MonoBehaviour
{
	public string unityGameID;
	
	private int LvupGold;
	
	
	private UISprite Play_Image;
	
	private UISprite Rank_Image;
	private UISprite Info_Skill_Image;
	private UISprite Info_Skill_pross;
	private UISprite Info_Act_Pross;
	private UISprite Info_Mgadd_Pross;
	private UISprite Info_Super_Pross;
	
	private UILabel Play_name;
	private UILabel Play_lv;
	
	private UILabel GoldNumber;
	private UILabel CryNumber;
	private UILabel Defen_Number;
	private UILabel Skillban_Number;
	private UILabel Dargon_Number;
	private UILabel Hpadd_Number;
	
	private UILabel La_renwu;
	private UILabel La_Shengcun_Time;
	
	//menu
	private GameObject Bu_playswich;
	private GameObject Bu_play_image;
	private GameObject Bu_lvup_Info;
	private GameObject Bu_Back_Menu;
	private GameObject Bu_GameBegin;
	
	//adder
	private GameObject Bu_goldAdd;
	private GameObject Bu_cryAdd;
	private GameObject Bu_heartAdd;
	private GameObject Bu_cry_1;
	private GameObject Bu_cry_2;
	private GameObject Bu_cry_4;
	private GameObject Bu_cry_6;
	private GameObject Bu_cry_1000;
	private GameObject Bu_video;
	private GameObject Cry_video;
	
	//sucess button
	private GameObject Bu_renwu;
	private GameObject Bu_shengcun;
	
	//Exit
	private GameObject Bu_ExitGame;
	private GameObject Bu_BackGame;

	//item
	private GameObject Bu_defen;
	private GameObject Bu_skillban;
	private GameObject Bu_dargon;
	private GameObject Bu_hpadd;
	
	//object
	private GameObject swichUi;

	private GameObject BigMap;
	private GameObject ShopObject;
	private GameObject Midmenu;
	private GameObject MainMenu;
	private GameObject InfoPanel;
	private GameObject ExitGame_Ui;
	

	/// <summary>
	/// Daily bonus panel, assigned in the Inspector. IsAddSee turns it on and hands it this menu
	/// through setMain, and the game-over branch of Start turns it off.
	/// </summary>
	public GameObject DayAddObject;


	private GameObject SucessObject;
	private GameObject Sucess_back;
	private GameObject Anchor;
	private GameObject Sucess_lvup;
	
	//prefab
	private GameObject Preload;
	
	private GameObject Custom;
	
	/// <summary>
	/// Only fetched in the game-over branch of Start, so BackState's case 4 depends on that branch
	/// having run.
	/// </summary>
	private SucessMenu sucessmenu;
	
	/// <summary>
	/// State last set by PanelState: 0 main menu, 1 InfoPanel, 2 ShopObject, 3 Custommenu, 4 result
	/// panel, 5 exit prompt, 6 daily bonus. BackState reads it to choose where back leads.
	/// </summary>
	private int PanelWhat = 0;
	
	//help
	private HelpMainSc help;
	
	private NewLvUpSc lvup;
	
	/// <summary>
	/// Read from PlayerPrefs with a default of 1. A value of 40 or more opens survival mode without
	/// the 20-crystal unlock.
	/// </summary>
	private int UnlockNum;
	
	//limit
	private long fixedTime = 200000;
	
	private int nowDay;
	
	private int oldDay;
	
	private string datStr = "LoadDay";
	
	/// <summary>
	/// PlayerPrefs key for the last bonus day. IsAddSee only reads it, with a default of 0, and 0
	/// is never a day of the year, so a fresh install always gets the bonus.
	/// </summary>
	private string oldStr = "OldDay";
	
	
	private int endTime;
	private int currentTime;
	/// <summary>
	/// Seconds left on the survival countdown. initState derives it from the saved target time, and
	/// timeAdd lowers it by one per tick.
	/// </summary>
	private int startTime;
	
	private int second;
	private int minute;
	private int hour;
	
	
	
	
	private string stringEndTime;
	
	private RewardBasedVideoAd rewardVideo;
	
	/// <summary>
	/// Selects the reward for the next finished video: 1 pays GoldFree gold and 2 pays one crystal.
	/// The click handlers set it before showing an ad, both ad callbacks read it, and nothing
	/// resets it afterwards.
	/// </summary>
	private int rewardMode;
	
	
	private GameObject LableAnimo;
	
	private GameObject helpObj;
	
	
	/// <summary>
	/// Assigned in the Inspector and hidden once PayMagic or PayAcher succeeds.
	/// </summary>
	public GameObject Bu_Buyplay;
	
	private string PRODUCT_ID_1="buycoin1";
	private string PRODUCT_ID_2="buycoin2";
	
	/// <summary>
	/// Shared show options for every Advertisement.Show call in this class.
	/// </summary>
	private ShowOptions options=new ShowOptions();
	
	/// <summary>
	/// The callback is attached here, before any click can show an ad, so Unity Ads results reach
	/// AdCallbackhandler.
	/// </summary>
	private void Awake()
	{
		options.resultCallback=AdCallbackhandler;
	}
	/// <summary>
	/// InitObject has to run first, because initState, flashGold and flashItem all use the widgets
	/// and components it looks up.
	/// </summary>
	void Start ()
	{
		InitObject();
		initState();
		
		flashGold();
		
		flashItem();

		// After a finished game the result panel replaces the daily check. The flag is then
		// cleared so the next visit to this scene takes the normal path.
		if(MainInfro.is_GameOver)
		{
			sucessmenu=SucessObject.GetComponent<SucessMenu>();
			PanelState(4);
			sucessmenu.FlashState();
			MainInfro.is_GameOver=false;
			
			DayAddObject.SetActive(false);
			
			AdsManager.Instance.HideBanner();
			AdsManager.Instance.ShowInterstitial();
		}
		else
		{
			IsAddSee();
		}
	}
	
	/// <summary>
	/// Chooses between the daily bonus state (6) and the plain main menu (0). The saved day is only
	/// read here, not written.
	/// </summary>
	void IsAddSee()
	{
		nowDay = System.DateTime.Now.DayOfYear;
		
		oldDay=PlayerPrefs.GetInt(oldStr,0);
		Debug.Log("nowDay"+nowDay);
		
		// Day-of-year values reset every January 1, so any day other than the saved one gives the
		// daily bonus, also a visit on day 1 after a save on day 365.
		if(nowDay!=oldDay)
		{
			DayAddObject.SetActive(true);
			DayAddObject.GetComponent<DayAddSc>().setMain(this);
			PanelState(6);
		}
		else
		{
			PanelState(0);
			DayAddObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Serves the back buttons and the Escape key; obj is null when Escape calls it. States 1 to 3
	/// reload UImenu, and because LoadScene completes on a later frame, PanelState(0) still runs on
	/// the current objects. The result panel goes to 3, the main menu opens the exit prompt (5),
	/// and the prompt returns to 0. State 6 and any other value do nothing.
	/// </summary>
	private void BackState(GameObject obj)
	{
		switch(PanelWhat)
		{
			case 1:
			SceneManager.LoadScene("UImenu");
			PanelState(0);
			break;
			case 2:
			SceneManager.LoadScene("UImenu");
			PanelState(0);
			break;
			case 3:
			SceneManager.LoadScene("UImenu");
			PanelState(0);
			break;
			case 4:
			PanelState(3);
			sucessmenu.StateClear();
			break;
			case 0:
			PanelState(5);
			break;
			case 5:
				PanelState(0);
			break;
		}
		
	}
	

	/// <summary>
	/// Each case records the state in PanelWhat and repositions every panel. Case 5 leaves MainMenu
	/// where it was, so the exit prompt opened from state 0 sits over the main menu. Help steps run
	/// only when a Help object was found and either is_New_Player is 0 or isFailed is set. Only
	/// states 0 and 2 use a step other than 0, and a value outside 0 to 6 changes nothing.
	/// </summary>
	public void PanelState(int what)
	{
		switch (what)
		{
			case 0:
				PanelWhat=0;
				Midmenu.transform.localPosition=new Vector3(3000,0,0);
				MainMenu.transform.localPosition=new Vector3(0,20,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(-3000,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(0,-3000,0);
				SucessObject.transform.localPosition=new Vector3(-3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(-3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(1);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(3);
				}
				break;
			
			case 1:
				PanelWhat=1;
				Midmenu.transform.localPosition=new Vector3(-290,0,0);
				MainMenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(0,0,0);
				ShopObject.transform.localPosition=new Vector3(-3000,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(462,242,0);
				SucessObject.transform.localPosition=new Vector3(-3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(-3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(0);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(0);
				}
				break;
			
			case 2:
				PanelWhat=2;
				Midmenu.transform.localPosition=new Vector3(3000,0,0);
				MainMenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(-240,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(462,242,0);
				SucessObject.transform.localPosition=new Vector3(-3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(-3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(2);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(2);
				}
				break;
			
			case 3:
				PanelWhat=3;
				Midmenu.transform.localPosition=new Vector3(3000,0,0);
				MainMenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(3000,0,0);
				Custom.transform.localPosition=new Vector3(0,0,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(462,242,0);
				SucessObject.transform.localPosition=new Vector3(-3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(-3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(0);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(0);
				}
				break;
			
			case 4:
				PanelWhat=4;
				Midmenu.transform.localPosition=new Vector3(130,0,0);
				MainMenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(-3000,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(462,242,0);
				SucessObject.transform.localPosition=new Vector3(-200,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(-3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(0);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(0);
				}
				break;
			case 5:
			
				PanelWhat=5;
				Midmenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(-3000,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(3000,270,0);
				SucessObject.transform.localPosition=new Vector3(3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(0,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(0);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(0);
				}
				break;
			case 6:
			
				PanelWhat=6;
				MainMenu.transform.localPosition=new Vector3(3000,0,0);
				Midmenu.transform.localPosition=new Vector3(3000,0,0);
				InfoPanel.transform.localPosition=new Vector3(3000,0,0);
				ShopObject.transform.localPosition=new Vector3(-3000,0,0);
				Custom.transform.localPosition=new Vector3(0,3000,0);
				Bu_Back_Menu.transform.localPosition=new Vector3(3000,270,0);
				SucessObject.transform.localPosition=new Vector3(3000,0,0);
				ExitGame_Ui.transform.localPosition=new Vector3(3000,0,0);

				if(MainInfro.is_New_Player==0&&help)
				{
					help.HelpStep(0);
				}
				else if(MainInfro.isFailed&&help)
				{
					help.HelpStep(0);
				}
				break;
		}
	}
	
	/// <summary>
	/// Picks the portrait sprite from whatPlayer, and an unmatched value keeps the previous sprite.
	/// The lvup info and skill refresh run in every case.
	/// </summary>
	public void FlashImage()
	{
		if(MainInfro.whatPlayer.Equals("warrior"))
		{
			Play_Image.spriteName="worria";
			Play_Image.MakePixelPerfect();
		}
		else if(MainInfro.whatPlayer.Equals("magic"))
		{
			Play_Image.spriteName="magic";
			Play_Image.MakePixelPerfect();
		}
		else if(MainInfro.whatPlayer.Equals("acher"))
		{
			Play_Image.spriteName="archer";
			Play_Image.MakePixelPerfect();
		}
		
		lvup.FlashPlayInfo();
		lvup.FlashSkill();
	}
	
	private void initState()
	{
		FlashImage();
		
		// Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds. startTime
		// is the number of seconds left before Shengcun_SaveTime, and zero or less means the wait
		// is over.
		startTime = MainInfro.Shengcun_SaveTime - (int)(DateTime.Now.Ticks/10000000);
		
		if(startTime <= 0)
		{
			MainInfro.is_ShengCun_Cry=true;
		}
		
		UnlockNum=PlayerPrefs.GetInt(MainValue.UNLOCKNUM,1);
		
		// timeAdd runs at once and then every second until it cancels itself.
		InvokeRepeating("timeAdd",0,1);
	
		// READY! is written only when survival mode is unlocked. Otherwise the label keeps its
		// current text.
		if(UnlockNum>=40||MainInfro.is_shengcun_Unock==1)
		{
			if( MainInfro.is_ShengCun_Cry&&La_Shengcun_Time)
			{
				La_Shengcun_Time.text="READY!";
			}
		}
	}
	
	/// <summary>
	/// Overwrites the prefab reference in swichUi with the new instance, places it under BigMap at
	/// scale one, and then destroys this menu object.
	/// </summary>
	private void pressSwich(GameObject obj)
	{
		swichUi=Instantiate(swichUi);
		swichUi.transform.parent=BigMap.transform;
		swichUi.transform.localPosition=new Vector3(0,0,0);
		swichUi.transform.localScale=new Vector3(1,1,1);
		Destroy(gameObject);
	}

	
	
	/// <summary>
	/// Defence and hp items cost crystals through BuyCry, and skill and dragon items cost gold; the
	/// 99 cap is checked before anything is taken.
	/// The final else sends any other button to GoldAdd.
	/// </summary>
	private void itemAdd(GameObject obj)
	{
		// The cap is tested before BuyCry, so crystals are taken only when an item can be added. A
		// failed BuyCry opens the crystal purchase and skips this branch.
		if(obj==Bu_defen&&MainInfro.defen_number<99&&BuyCry(MainInfro.defen_pay))
		{
			if(MainInfro.defen_number<99)
			{
				MainInfro.defen_number++;
				
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
			}
		}
		else if(obj==Bu_skillban&&MainInfro.GoldNumber>=MainInfro.skillban_pay)
		{
			if(MainInfro.skillban_number<99)
			{
				CreatLabelAnimo(-MainInfro.skillban_pay+"","金币",0.3f,1,new Vector3(150,100,0));
				MainInfro.GoldNumber -= MainInfro.skillban_pay;
				MainInfro.skillban_number++;
				
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
			}
		}
		else if(obj==Bu_dargon&&MainInfro.GoldNumber>=MainInfro.dargon_pay)
		{
			if(MainInfro.dargon_number<99)
			{
				CreatLabelAnimo(-MainInfro.dargon_pay+"","金币",0.3f,1,new Vector3(150,100,0));
				MainInfro.GoldNumber -= MainInfro.dargon_pay;
				MainInfro.dargon_number++;
				
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
			}
		}
		else if(obj==Bu_hpadd&&MainInfro.hpadd_number<99&&BuyCry(MainInfro.hpadd_pay))
		{
			if(MainInfro.hpadd_number<99)
			{
				MainInfro.hpadd_number++;
				
				PlayerPrefs.SetInt(MainValue.PREHPADD,MainInfro.hpadd_number);
			}
		}else if(!(obj==Bu_defen||obj==Bu_hpadd))
		{
			GoldAdd(obj);
		}
		
		// Gold is saved after every click, which also covers the gold added by GoldAdd.
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		
		flashGold();
		
		flashItem();
	}
	
	/// <summary>
	/// This trades CrySub crystals for GoldAdd gold. Crystals are saved here, and gold by itemAdd,
	/// which calls this.
	/// </summary>
	private void GoldAdd(GameObject obj)
	{
		// With too few crystals, the exchange turns into a crystal purchase through billing code
		// 002.
		if(MainInfro.CryNumber>=MainInfro.CrySub)
		{
			CreatLabelAnimo("-"+MainInfro.CrySub+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			MainInfro.CryNumber -= MainInfro.CrySub;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			CreatLabelAnimo("+"+MainInfro.GoldAdd+"","金币",0.3f,1,new Vector3(Bu_goldAdd.transform.position.x,Bu_goldAdd.transform.position.y-150,0));
			MainInfro.GoldNumber += MainInfro.GoldAdd;
			flashGold();
		}
		else
		{
			PayCry4(obj);
		}
	}
	
	
	private void PressPlayInfo(GameObject obj)
	{
		// A level of 0 or lower means the character has not been bought, so the click tries to buy
		// it instead of opening the Upgrade scene. Warrior has no such check.
		if(MainInfro.whatPlayer.Equals("magic")&&MainInfro.LV_MAGIC<=0)
		{
			BuyPlayer(obj);
		}
		else if(MainInfro.whatPlayer.Equals("acher")&&MainInfro.LV_ACHER<=0)
		{
			BuyPlayer(obj);
		}
		else
		{
			SceneManager.LoadScene("Upgrade");
			PanelState(1);
		}
		
	}
	
	public void flashItem()
	{
		Dargon_Number.text=string.Empty+MainInfro.dargon_number;
		Skillban_Number.text=string.Empty+MainInfro.skillban_number;
		Defen_Number.text=string.Empty+MainInfro.defen_number;
		Hpadd_Number.text=string.Empty+MainInfro.hpadd_number;
	}
	
	public void flashGold()
	{
		GoldNumber.text=string.Empty+MainInfro.GoldNumber;
		CryNumber.text=string.Empty+MainInfro.CryNumber;
	}
	
	/// <summary>
	/// Survival mode is open once UnlockNum reaches 40 or the unlock flag is set. Otherwise 20
	/// crystals unlock it, and the unlock is saved. With fewer than 20 crystals the click does
	/// nothing.
	/// </summary>
	private void EnterShengcun(GameObject obj)
	{
		if(UnlockNum>=40||MainInfro.is_shengcun_Unock==1)
		{
			MainInfro.GameModel=MainValue.MODE_SHENGCUN;
			LoadShengCunMode();
		}
		else if(MainInfro.CryNumber>=20)
		{
			CreatLabelAnimo("-"+20+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			MainInfro.CryNumber-=20;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			
			MainInfro.is_shengcun_Unock = 1;

			PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK,1);
			
			MainInfro.GameModel=MainValue.MODE_SHENGCUN;
			LoadShengCunMode();
		}
	}
	
	private void StartGame(GameObject obj)
	{
		if(MainInfro.whatPlayer.Equals("magic")&&MainInfro.LV_MAGIC<=0)
		{
			BuyPlayer(obj);
		}
		else if(MainInfro.whatPlayer.Equals("acher")&&MainInfro.LV_ACHER<=0)
		{
			BuyPlayer(obj);
		}
		else
		{
			LoadCustomMode();
		}
		
	}
	
	/// <summary>
	/// Needs one heart or infinite hearts, and no heart is taken here. It hands over to a Preload
	/// instance under BigMap and destroys this menu and the Help object at the end of the frame.
	/// </summary>
	private void LoadShengCunMode()
	{
		if(MainInfro.Heart_Number>=1 || MainInfro.is_Heart_infinite==1)
		{
			MainInfro.Custom=1;
			
			MainInfro.Sence=1;
			
			Preload=Instantiate(Preload);
			Preload.transform.parent=BigMap.transform;
			Preload.transform.localPosition=new Vector3(0,0,0);
			Preload.transform.localScale=new Vector3(1,1,1);
			
			if(helpObj)
			{
				Destroy(helpObj);
			}
			
			Destroy(gameObject);
		}
		else
		{
			// Without a heart it opens the heart dialog instead.
			pressHeartAdd(null);
		}
	}
	
	private void LoadCustomMode()
	{
		SceneManager.LoadScene("Stage");
		
		PanelState(3);
	}
	
	/// <summary>
	/// Loads Shop like EnterCustom, but leaves GameModel unchanged.
	/// </summary>
	private void CancelCustom(GameObject obj)
	{
		SceneManager.LoadScene("Shop");
		
		PanelState(2);
	}
	
	private void EnterCustom(GameObject obj)
	{
		SceneManager.LoadScene("Shop");
		
		MainInfro.GameModel=MainValue.MODE_RENWU;
		
		PanelState(2);
	}

	/// <summary>
	/// GameObject.Find needs the exact scene names, including spellings such as Bu_EeitGame and
	/// Bu_Crly, and it only finds active objects. A missing label makes its GetComponent call
	/// throw, while Help is optional and checked.
	/// </summary>
	private void InitObject()
	{
		GoldNumber=GameObject.Find("Gold_Number").GetComponent<UILabel>();
		
		CryNumber=GameObject.Find("Cry_Number").GetComponent<UILabel>();

		ExitGame_Ui=GameObject.Find("ExitGame_Ui");
		
		Bu_lvup_Info=GameObject.Find("Bu_lvup_info");
		
		Bu_playswich=GameObject.Find("Bu_playswich");
		
		Bu_goldAdd=GameObject.Find("Bu_Gold");
		
		Bu_cryAdd=GameObject.Find("Bu_Crly");
		
		Bu_defen=GameObject.Find("Bu_Defen");
		Bu_skillban=GameObject.Find("Bu_SkillBan");
		Bu_dargon=GameObject.Find("Bu_Dragon");
		Bu_hpadd=GameObject.Find("Bu_hpadd");
		
		Bu_Back_Menu=GameObject.Find("Bu_Back_Menu");
	
		Bu_heartAdd=GameObject.Find("Bu_Heart");
		
		Bu_GameBegin=GameObject.Find("Bu_Game_Begin");
		
		Custom=GameObject.Find("Custommenu");
		
		Bu_cry_1=GameObject.Find("Bu_cry_1");
		Bu_cry_2=GameObject.Find("Bu_cry_2");
		Bu_cry_4=GameObject.Find("Bu_cry_4");
		Bu_cry_6=GameObject.Find("Bu_cry_6");
		Bu_cry_1000=GameObject.Find("Bu_cry_1000");
		
		Bu_video=GameObject.Find("Bu_video");
		Cry_video=GameObject.Find("Cry_video");
		
		Bu_ExitGame=GameObject.Find("Bu_EeitGame");
		Bu_BackGame=GameObject.Find("Bu_BackGame");

		Bu_play_image=GameObject.Find("Bu_player");
		
		Play_Image=Bu_play_image.GetComponentInChildren<UISprite>();
		
		Defen_Number=GameObject.Find("Defen_Number").GetComponent<UILabel>();
		Dargon_Number=GameObject.Find("Dargon_Number").GetComponent<UILabel>();
		Skillban_Number=GameObject.Find("Skillban_Number").GetComponent<UILabel>();
		Hpadd_Number=GameObject.Find("Hpadd_Number").GetComponent<UILabel>();
		
		// These are prefab assets, not scene objects. pressSwich and LoadShengCunMode later
		// replace swichUi and Preload with the instances they create.
		swichUi=(GameObject)Resources.Load("UI/playswich");
		
		Preload=(GameObject)Resources.Load("UI/Preload");
		
		LableAnimo=(GameObject)Resources.Load("UI/AnimoLabel");
		
		BigMap=GameObject.Find("BigMap");
		
		MainMenu=GameObject.Find("mainMenu");
		ShopObject=GameObject.Find("ShopObject");
		
		Midmenu=GameObject.Find("Midmenu");
		InfoPanel=GameObject.Find("InfoPanel");
		
		SucessObject=GameObject.Find("SucessObject");
		Sucess_back=GameObject.Find("Sucess_Button_back");
		
		Sucess_lvup=GameObject.Find("Sucess_Button");
		
		Anchor=GameObject.Find("Anchor");
		
		La_Shengcun_Time=GameObject.Find("La_Shengcun_Time").GetComponent<UILabel>();
		Bu_renwu=GameObject.Find("Bu_renwu");
		Bu_shengcun=GameObject.Find("Bu_shengcun");
		helpObj=GameObject.Find("Help");
		if(helpObj)
		{
			help=helpObj.GetComponent<HelpMainSc>();
		}
		
		lvup=InfoPanel.GetComponent<NewLvUpSc>();
		
		UIEventListener.Get(Bu_playswich).onClick=CancelCustom;
		
		UIEventListener.Get(Bu_GameBegin).onClick=StartGame;
	
		UIEventListener.Get(Bu_lvup_Info).onClick=PressPlayInfo;
		
		UIEventListener.Get(Bu_goldAdd).onClick=GoldAdd;
		// The crystal button starts billing code 002 directly.
		UIEventListener.Get(Bu_cryAdd).onClick=PayCry4;
		
		UIEventListener.Get(Bu_defen).onClick=itemAdd;
		UIEventListener.Get(Bu_skillban).onClick=itemAdd;
		UIEventListener.Get(Bu_dargon).onClick=itemAdd;
		UIEventListener.Get(Bu_hpadd).onClick=itemAdd;
		
		// The back button and the result panel's back button share BackState, so both follow
		// PanelWhat.
		UIEventListener.Get(Bu_Back_Menu).onClick=BackState;
		UIEventListener.Get(Sucess_lvup).onClick=Press_Sucess_Back;
		
		UIEventListener.Get(Bu_cry_6).onClick=BuyHeart2;
		
		UIEventListener.Get(Bu_video).onClick=ClickVideo;
		
		UIEventListener.Get(Bu_ExitGame).onClick=Press_Exit_Game;
		UIEventListener.Get(Bu_BackGame).onClick=Press_Back_Game;
		
		UIEventListener.Get(Bu_heartAdd).onClick=pressHeartAdd;
		UIEventListener.Get(Bu_cry_1).onClick=BuyHeart1;
		UIEventListener.Get(Bu_cry_2).onClick=PayCry2;
		UIEventListener.Get(Bu_cry_4).onClick=PayCry4;
		UIEventListener.Get(Bu_cry_1000).onClick=GoldToCry;
		UIEventListener.Get(Cry_video).onClick=ClickVideoCry;
		UIEventListener.Get(Bu_renwu).onClick=EnterCustom;
		UIEventListener.Get(Bu_shengcun).onClick=EnterShengcun;
		UIEventListener.Get(Sucess_back).onClick=BackState;
	}
	
	private void Press_Exit_Game(GameObject obj)
	{
			Application.Quit();
	}
	private void Press_Back_Game(GameObject obj)
	{
		PanelState(0);
	}
	private void Press_Sucess_Back(GameObject Obj)
	{
		PanelState(1);
	}

	/// <summary>
	/// Unity reports the Android back key as Escape, so both go through BackState with a null
	/// sender.
	/// </summary>
	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackState(null);
		}
	}
	/// <summary>
	/// Fixed rate of 1000 gold for 5 crystals, and both totals are saved.
	/// </summary>
	private void GoldToCry(GameObject obj)
	{
		if(MainInfro.GoldNumber>=1000)
		{
			MainInfro.GoldNumber-=1000;
			
			MainInfro.CryNumber+=5;
			
			CreatLabelAnimo("+"+5+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			CreatLabelAnimo("-"+1000+"","金币",0.3f,1,new Vector3(Bu_goldAdd.transform.position.x,Bu_goldAdd.transform.position.y-150,0));
			flashGold();
			
			PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
		}
		else
		{
			Debug.Log("not enough gold");
		}
	}
	
	/// <summary>
	/// This overload fits UIEventListener's click delegate, and the parameterless one below serves
	/// callers without a sender. rewardMode is set first so that whichever ad path finishes pays
	/// one crystal. If AdsManager cannot show a video and the Unity Ads zone is not ready, nothing
	/// happens.
	/// </summary>
	public void ClickVideoCry(GameObject obj)
	{
		rewardMode=2;
		
		if(AdsManager.Instance.ShowVideoReward (HandleRewardBasedVideoRewarded))
		{

		}
		else if(Advertisement.IsReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone", options);
		}
	}
	public void ClickVideoCry()
	{
		rewardMode=2;
		
		if(AdsManager.Instance.ShowVideoReward (HandleRewardBasedVideoRewarded))
		{

		}
		else if(Advertisement.IsReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone", options);
		}
	}
	
	/// <summary>
	/// Same flow as ClickVideoCry, but rewardMode 1 pays gold.
	/// </summary>
	private void ClickVideo(GameObject obj)
	{
		rewardMode=1;
		if(AdsManager.Instance.ShowVideoReward (HandleRewardBasedVideoRewarded))
		{
		}
		else if(Advertisement.IsReady("rewardedVideoZone"))
		{
			Advertisement.Show("rewardedVideoZone", options);
		}
	}
	
	/// <summary>
	/// Pays only on Finished, so skipped or failed videos give nothing. Unity Ads is initialised
	/// again after a finished video.
	/// </summary>
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				if(rewardMode==1)
				{
					MainInfro.GoldNumber+=MainInfro.GoldFree;
					GoldNumber.text=string.Empty+ MainInfro.GoldNumber;
					PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
				}
				
				if(rewardMode==2)
				{
					MainInfro.CryNumber += 1;
					CryNumber.text=string.Empty+ MainInfro.CryNumber;
					PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
				}
				
				Advertisement.Initialize(AdsManager.Instance.unityID);
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
		}
	}
	
	
	/// <summary>
	/// Reward handler passed to AdsManager. It pays by rewardMode the same way AdCallbackhandler
	/// does and ignores the details in args.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		if(rewardMode==1)
		{
			MainInfro.GoldNumber+=MainInfro.GoldFree;
			GoldNumber.text=string.Empty+ MainInfro.GoldNumber;
			PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
		}
		
		if(rewardMode==2)
		{
			MainInfro.CryNumber += 1;
			CryNumber.text=string.Empty+ MainInfro.CryNumber;
			PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
		}
	}

	/// <summary>
	/// 10 crystals buy one heart. Without them only a log line is written and no purchase is
	/// offered.
	/// </summary>
	private void BuyHeart1(GameObject Obj)
	{
		if(MainInfro.CryNumber>=10)
		{
			MainInfro.CryNumber-=10;
			MainInfro.Heart_Number++;
			
			CreatLabelAnimo("-"+10+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
		}
		else
		{
			Debug.Log("not enough crystal");
		}
	}
	
	/// <summary>
	/// Real-money heart purchase with code 003, whose ReceivePay branch only refreshes the currency
	/// labels.
	/// </summary>
	private void BuyHeart2(GameObject Obj)
	{
		Billing.Pay("003",gameObject);
	}
	
	/// <summary>
	/// Returns whether Num crystals were taken. On success it shows a floating -Num label and
	/// saves. On failure it starts the 002 purchase and returns false with crystals unchanged, and
	/// a Num of 0 always succeeds.
	/// </summary>
	public bool BuyCry(int Num)
	{
		if(MainInfro.CryNumber>=Num)
		{
			CreatLabelAnimo("-"+Num+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			MainInfro.CryNumber-=Num;
			
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);

			return true;
		}
		else
		{
			PayCry4(null);
		
			return false;
		}
	}
	
	/// <summary>
	/// Does nothing when hearts are infinite. Otherwise it creates the heart dialog under BigMap
	/// and gives it this menu's GameObject.
	/// </summary>
	private void pressHeartAdd(GameObject obj)
	{
		if(MainInfro.is_Heart_infinite==0)
		{
			GameObject b=(GameObject)Resources.Load("UI/heartadd");
			b=Instantiate(b);
			b.transform.parent=BigMap.transform;
			b.GetComponent<HeartAddSc>().setPanel(gameObject);
		}
	}
	
	/// <summary>
	/// Counts down one second per call while is_ShengCun_Cry is false. For example, endTime 3725
	/// gives hour 1, minute 2 and second 5, shown as 1:02:05, and hours are not padded. Below zero,
	/// the ready flag is set only if survival mode is unlocked, and CancelInvoke stops the
	/// repeating call.
	/// </summary>
	private void timeAdd()
	{

		if(MainInfro.is_ShengCun_Cry==false)
		{
			endTime=startTime-1;
			
			if(endTime>=0)
			{
				hour=endTime/3600;
				minute=(endTime-hour*3600)/60;
				second=endTime-hour*3600-minute*60;
				
				string secondSep;
				string minuteSep;
				
				if(second<10)
				{
					secondSep=":0";
				}
				else
				{
					secondSep=":";
				}
				
				if(minute<10)
				{
					minuteSep=":0";
				}
				else
				{
					minuteSep=":";
				}
				
				stringEndTime=hour+minuteSep+minute+secondSep+second;
				La_Shengcun_Time.text=stringEndTime;
				
				startTime=endTime;
			}
			else
			{
				if(MainInfro.is_shengcun_Unock==1 || UnlockNum>=40)
				{
					MainInfro.is_ShengCun_Cry=true;
				}
				
				CancelInvoke();
			}
		}
	}
	
	
	/// <summary>
	/// Code 001 pays 20 crystals in ReceivePay, and code 002 below pays 50.
	/// </summary>
	private void PayCry2(GameObject obj)
	{
		Billing.Pay("001",gameObject);
	}
	
	private void PayCry4(GameObject obj)
	{
		Billing.Pay("002",gameObject);
	}
	
	
	/// <summary>
	/// 100 crystals buy the mage: LV_MAGIC becomes 1 and is saved under the key magic, the same
	/// text whatPlayer uses, and the buy button is hidden.
	/// </summary>
	public void PayMagic()
	{
		if(MainInfro.CryNumber>=100)
		{
			MainInfro.CryNumber-=100;
			
			CreatLabelAnimo("-"+100+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));

			
			flashGold();
			
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			
			MainInfro.LV_MAGIC = 1;
			
			PlayerPrefs.SetInt("magic",1);
			
			Bu_Buyplay.SetActive(false);
		}
		else
		{
			Debug.Log("not enough crystal");
		}
	}
	
	/// <summary>
	/// Same as PayMagic, but for 80 crystals and under the key acher.
	/// </summary>
	public void PayAcher()
	{
		if(MainInfro.CryNumber>=80)
		{
			MainInfro.CryNumber-=80;
			
			CreatLabelAnimo("-"+80+"","cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));

			
			flashGold();
			
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			
			MainInfro.LV_ACHER = 1;
			
			PlayerPrefs.SetInt("acher",1);
			
			Bu_Buyplay.SetActive(false);
		}
		else
		{
			Debug.Log("not enough crystal");
		}
	}
	/// <summary>
	/// Any other whatPlayer value, warrior included, buys nothing.
	/// </summary>
	public void BuyPlayer(GameObject obj)
	{
		if(MainInfro.whatPlayer.Equals("acher"))
		{
			PayAcher();
		}
		else if(MainInfro.whatPlayer.Equals("magic"))
		{
			PayMagic();
		}
	}
	
	
	/// <summary>
	/// Spawns the floating text prefab under BigMap and passes everything to NewLabelAnimo. Callers
	/// pass cry_new as name for crystal amounts and a different name for gold amounts.
	/// </summary>
	private void CreatLabelAnimo(string text,string name,float scal,float Speed,Vector3 postion)
	{
		GameObject obj = Instantiate(LableAnimo);
		
		obj.transform.parent=BigMap.transform;
		
		obj.GetComponent<NewLabelAnimo>().Init(text,name,scal,Speed,postion);
	}
	
	/// <summary>
	/// Turns a billing code into its reward: 001 adds 20 crystals, 002 adds 50, 005 unlocks
	/// survival mode, and 003 and first only refresh the labels. Unknown codes change nothing.
	/// </summary>
	private void ReceivePay(string money)
	{
		if(money.Equals("001"))
		{
			MainInfro.CryNumber+=20;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			CreatLabelAnimo("+"+20,"cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));

			flashGold();
		}
		else if(money.Equals("002"))
		{
			MainInfro.CryNumber+=50;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			CreatLabelAnimo("+"+50,"cry_new",0.3f,1,new Vector3(Bu_cryAdd.transform.position.x,Bu_cryAdd.transform.position.y-150,0));
			flashGold();
		}
		else if(money.Equals("003"))
		{
			flashGold();
		}else if(money.Equals("005"))
		{
			MainInfro.is_shengcun_Unock = 1;

			PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK,1);
		}
		
		if(money.Equals("first"))
		{
			flashGold();
		}
	}
}
