/*
 * Runs one level's session. Start reads the level number from PlayerPrefs "SceneLevel1" and sets a
 * countdown and an enemy target. Update ticks the clock and checks for completion. When enough
 * enemies are counted before time runs out, the next level is unlocked and the completion panel
 * shows; when the clock runs out, the failure panel shows. Pause, resume, fail and complete all
 * toggle the same UI, camera, crosshair and touch-control statics, and freeze or restore
 * Time.timeScale. An interstitial ad is shown on pause and, at most once per scene, on failure or
 * completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	public static bool SliderActive =true;	
	public GameObject PausePanel;	
	public GameObject LevelCompltePanel;	
	public GameObject LevelFalled;	
	private int assignLevel;	
	public Text ShowTime;
	
	private float GameTime;	
	
	/// <summary>
	/// Static and reset to 0 in Start; LevelCompleted compares it with TotalEnemys.
	/// </summary>
	public static int EnemysCount;	
    private int TotalEnemys;
	
	public AudioSource audioclip;
	
	public Text LevelNum;
	public GameObject Sliders;
	
	public static GameManager GameMngerStatic;	
	public static Slider sliderValue;
	/// <summary>
	/// Only the first iVal entries are toggled, so iVal must not exceed the array length.
	/// </summary>
	public GameObject[] xyz;		
	public GameObject zoomSliderHide;	
	public GameObject RedImage;
	public int iVal=0;	
	
	public AdmobVNTIS_Interstitial admobInter;
	
	/// <summary>
	/// Shared by failure and completion: 1 means the ad has not yet been shown, and 2 blocks any
	/// further one.
	/// </summary>
	int adHide=1;
	bool completed;
	
	
	void Start () {	
		
		RedImage.SetActive(false);
		
		SliderActive =false;
		
		sliderValue =Sliders.GetComponent<Slider>();
		audioclip=GetComponent<AudioSource>();//audioson
		// timeScale survives scene loads, so a reload after a pause or an end screen would
		// otherwise start frozen.
		Time.timeScale=1;//gametimet
		EnemysCount=0;	//kiteninthelevel	
		
		
      assignLevel=PlayerPrefs.GetInt("SceneLevel1");	//playerprf
		
		LevelNum.text="Level:"+assignLevel.ToString();	//showlevelnum		
		
		// Levels outside 1–10 leave GameTime and TotalEnemys at 0, so the first Update drives the
		// clock negative and the level fails.
		if(assignLevel==1)
		{	GameTime=100;//time
			TotalEnemys=2;//Enemys
		}		
		if(assignLevel==2)
		{	GameTime=150;
			TotalEnemys=3;
		}		
		if(assignLevel==3)
		{	GameTime=150;
			TotalEnemys=4;
		}
		if(assignLevel==4)
		{	GameTime=150;
			TotalEnemys=5;
		}		
		if(assignLevel==5)
		{	GameTime=200;
			TotalEnemys=5;
		}
		if(assignLevel==6)
		{	GameTime=200;
			TotalEnemys=5;
		}			
		if(assignLevel==7)
		{	GameTime=230;
			TotalEnemys=6;
		}
		if(assignLevel==8)
		{	GameTime=230;
			TotalEnemys=7;
		}
		if(assignLevel==9)
		{	GameTime=300;
			TotalEnemys=8;
		}
		if(assignLevel==10)
		{	GameTime=300;
			TotalEnemys=10;
		}
		
		
		for(int i=0;i<iVal;i++)
		{	xyz[i].SetActive(true);		}		
		
		// Value 1 is written whenever play runs, and value 2 whenever it is paused or ended.
		Gun.CrosshairZoomHide=1;	
		Gun.CrosshairImgHide=1;
		
		
		//controller
		TouchScreenVal.ImgBGx=1;	
		TouchScreenVal.ImgButtonx=1;
		
		
		            if( GameObject.Find("AdmobVNTISInterstitialObject") != null )
        {
        admobInter = GameObject.Find("AdmobVNTISInterstitialObject").GetComponent<AdmobVNTIS_Interstitial>(); }
	}//start
	
	

	
	void StartingGame()
	{
	   GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled=true;//camerasway
		EnemysCount=0;
		
		PausePanel.SetActive(false);
		LevelCompltePanel.SetActive(false);
		LevelFalled.SetActive(false);
	}//StartingGame
	
	
	
	
	
	// Update is called once per frame
	void Update () {		
		
		if(PlayerHit.redImage)
		{
			RedImage.SetActive(true);
				// While PlayerHit.redImage stays true, each frame schedules another clear 0.3 s
				// later.
				Invoke("RedImagefalse",0.3f);			
		}
		
		
		if(!SliderActive)
		{
		    Sliders.SetActive(false);
		}
		else
		{
			Sliders.SetActive(true);
		}
		
		
	
		
		Application.targetFrameRate=30;
		
		// Checked before the decrement, so completion needs GameTime still above 0 on that frame.
		LevelCompleted();//show success
		
		// While timeScale is 0, deltaTime is 0, so the clock freezes during pause and end screens.
		GameTime-=Time.deltaTime;
		
		// Example: GameTime 95.37 gives Minutes 1, Sec 35 and centisec 37, shown as "01:35:37".
		int Minutes=(int)GameTime/60;//timeaddgame
		int Sec=(int)GameTime%60;
		int centisec=(int)(GameTime*100f)%100;
		
		
		if(GameTime>0)
		{	ShowTime.text= string.Format("{0:00}:{1:00}:{2:00}",Minutes,Sec,centisec);		}		
		else
		{	LevelFallied();		}//fall
		
	}//update
	
	void RedImagefalse()//falseredimg
	{
		RedImage.SetActive(false);
		
		PlayerHit.redImage=false;
	}//Imgfalse
	
	public void MainMenu(){//mainmenu
		Application.LoadLevel("MainMenu"); }//MainMenu
	
	public void NextBtn(){	//nextlevel
		// Increments the level and reloads the same scene, whose Start then reads the new value.
		PlayerPrefs.SetInt("SceneLevel1",PlayerPrefs.GetInt("SceneLevel1")+1);
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);	//load				
		
		  Gun.CrosshairZoomHide=1;	
		Gun.CrosshairImgHide=1;
		
	} //NextBtn

	
	public void Reply(){//levelclose
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevel);		
		Gun.CrosshairZoomHide=1;	
		Gun.CrosshairImgHide=1;
	}//replay

	public void Paused(){//paused

		SliderActive=false;

		GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled=false;		
		Time.timeScale=0;//gametimefiz		
		RedImage.SetActive(false);
		PausePanel.SetActive(true);		
		
		for(int i=0;i<iVal;i++)
		{ xyz[i].SetActive(false);	}		
		
		Gun.CrosshairZoomHide=2;	
		Gun.CrosshairImgHide=2;
		
		//controller		  
		TouchScreenVal.ImgBGx=2;	
		TouchScreenVal.ImgButtonx=2;
		
		
		
		         // Unlike the failure and completion paths, this is not gated by adHide, so it
		         // runs on every pause.
		         if( admobInter != null )
         {
            admobInter.showInterstitial();
        }
		

	}//Paused
		
	public void Resume(){//resume
		GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled=true;
		Time.timeScale=1;//gametime	
		PausePanel.SetActive(false);
		
		for(int i=0;i<iVal;i++)
		{	 xyz[i].SetActive(true);			
		}		
		
		Gun.CrosshairZoomHide=1;	
		Gun.CrosshairImgHide=1;
		
		//controller		   
		TouchScreenVal.ImgBGx=1;	
		TouchScreenVal.ImgButtonx=1;
		
		//zoomValue
		zoomSliderHide.SetActive(true);		
		SliderActive =true;
	}//resume
	
	
	public void LevelFallied()//levelFallied
	{
		SliderActive=false;
		
		RedImage.SetActive(false);				
		GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled=false;		
		LevelFalled.SetActive(true);
		//gametime
		Time.timeScale=0;		
		//falseText
		for(int i=0;i<iVal;i++)
		{	xyz[i].SetActive(false);		}		
		
		Gun.CrosshairZoomHide=2;	
		Gun.CrosshairImgHide=2;
		
		//controller		  
		TouchScreenVal.ImgBGx=2;	
		TouchScreenVal.ImgButtonx=2;
		
		zoomSliderHide.SetActive(false);//slideSet
		
		
		              if(admobInter != null && adHide==1)
         {
            admobInter.showInterstitial();
			adHide=2;
        }
	}//levelFallied
	
	void LevelCompleted()//levelCompleted
	{			
		// The completed flag makes this run once per scene load, even though EnemysCount stays at
		// or above the target.
		if(GameTime>0 &&EnemysCount>=TotalEnemys && !completed)
		{	completed=true;
			StartCoroutine(LevelCompletes());
		
		 //unlocklevel
			if(PlayerPrefs.GetInt("SceneLevel1")==1)
			{
				PlayerPrefs.SetInt("UnlockLevel2",2);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==2)
			{
				PlayerPrefs.SetInt("UnlockLevel3",3);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==3)
			{
				PlayerPrefs.SetInt("UnlockLevel4",4);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==4)
			{
				PlayerPrefs.SetInt("UnlockLevel5",5);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==5)
			{
				PlayerPrefs.SetInt("UnlockLevel6",6);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==6)
			{
				PlayerPrefs.SetInt("UnlockLevel7",7);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==7)
			{
				PlayerPrefs.SetInt("UnlockLevel8",8);
			}
			else if (PlayerPrefs.GetInt("SceneLevel1")==8)
			{
				PlayerPrefs.SetInt("UnlockLevel9",9);
			} 	
			else if (PlayerPrefs.GetInt("SceneLevel1")==9)
			{
				PlayerPrefs.SetInt("UnlockLevel10",10);
			} 	
			
		}
		
		
	}//levelCompleted
	
	
	
	IEnumerator LevelCompletes()		
	{	
	
		SliderActive=false;	
	
	// WaitForSeconds uses scaled time, so the 1.1 s delay runs before timeScale is set to 0 below.
	yield return new WaitForSeconds(1.1f);
		GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled=false;	
		Time.timeScale=0;	//gametime
		LevelCompltePanel.SetActive(true);
		
		for(int i=0;i<iVal;i++)
		{	xyz[i].SetActive(false); }
		
		
		Gun.CrosshairZoomHide=2;	
		Gun.CrosshairImgHide=2;
		
		//controller		   
		TouchScreenVal.ImgBGx=2;	
		TouchScreenVal.ImgButtonx=2;
		
		zoomSliderHide.SetActive(false);//slidefalse
		
		
		        if( admobInter != null && adHide==1)
        {
            admobInter.showInterstitial();
				adHide=2;
        }
		
		

	}//LevelCompletes
	
	
	/// <summary>
	/// Called by EnemyRunAttack for every enemy shot; it plays the clip on this object's
	/// AudioSource.
	/// </summary>
	public void EnemySoundPlay()
	{
		audioclip.Play();
	}//EnemySound
	
}//class
