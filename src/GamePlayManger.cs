/*
 * Drives a menu scene in which UI buttons call ButtonAction with an action string. ButtonAction
 * shows and hides the main, settings, gun and level panels and stores the chosen level and gun in
 * PlayerPrefs. SceneLevel1 and GunSlection mark the current choice by making its button
 * non-interactable and enabling the others, but they accept a choice only when its unlock key
 * holds the expected number. Each frame, Update reapplies the volume slider and disables the
 * buttons of locked levels, so the lock overrides whatever the selection methods enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManger : MonoBehaviour {


	public GameObject MainPlayPanel;
	public GameObject SettingPanel;
	public GameObject LevelGunPlayPanel;
	public GameObject GunsPanel;
	public GameObject LevelButtons1;
	public GameObject LevelButtons2;
	public GameObject LevelSlectionPanel;
	/// <summary>
	/// Needs at least two entries: entry 0 is disabled while the first level group is shown, and
	/// entry 1 while the second group is shown.
	/// </summary>
	public Button[] SceneLevelButn;
	public Button LevelsButn;
	public Button GunsButn;
	public Button SettingBtn;
	/// <summary>
	/// Needs at least ten entries, each with a Button; entry n-1 belongs to level n of the first
	/// group.
	/// </summary>
	public GameObject[] SceneLevel1Btn;
	/// <summary>
	/// Needs at least four entries, each with a Button; entry g-1 belongs to gun g.
	/// </summary>
	public GameObject[] GunsButon;
	public GameObject[] SceneLevel2Btn;
	public Slider slider;
	public Text SliderValue;
	/// <summary>
	/// Levels1 and GunSelected stay 0 until a selection method runs, and they are written to
	/// PlayerPrefs by the GamePlayScene action.
	/// </summary>
	int Levels1;
	int GunSelected;
	int Levels2;
	public GameObject SettingBackBtn;



	/// <summary>
	/// Start overwrites this with this object's own AudioSource, so any value set in the Inspector
	/// is not kept.
	/// </summary>
	public AudioSource volumeAudio;
	/// <summary>
	/// Keeps its Inspector value, which may be null, when no object with that exact name exists;
	/// Setting and Back check for null before showing an ad.
	/// </summary>
	public AdmobMIRETRA_Interstitial admobInter;
	
	void Start () {

		volumeAudio = this.GetComponent<AudioSource>();

		SettingPanel.SetActive (false);
		LevelGunPlayPanel.SetActive (false);

		// The lookup is by name, so if the object is renamed in the hierarchy admobInter is left
		// unchanged and no error is raised.
		if(GameObject.Find("AdmobMIRETRAInterstitialObject")!=null)
		{
			admobInter = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial> ();
		}
		
	}
	

	void Update () {
	

		// Shows one decimal place, so a slider value of 0.42 displays as 0.4. The audio volume
		// follows the slider every frame.
		SliderValue.text = slider.value.ToString ("0.0");
		volumeAudio.volume = slider.value;

		// Runs every frame so that any level whose unlock key is not set is disabled again after
		// SceneLevel1 has enabled every other button.
		UnlocklLevelScene1 ();
		UnlocklLevelScene2 ();

		// The settings back button is hidden whenever the level and gun panel is active.
		if (LevelGunPlayPanel.active) {
			SettingBackBtn.SetActive(false);
		}
		else
		{
			SettingBackBtn.SetActive(true);
		}



	}
	/// <summary>
	/// Each block compares the whole string, case-sensitively, so at most one block runs per call
	/// and an unknown string does nothing.
	/// </summary>
	public void ButtonAction(string action)
	{

		if (action == "Play") {
			MainPlayPanel.SetActive(false);
			SettingPanel.SetActive(false);
			GunsPanel.SetActive(false);
			LevelGunPlayPanel.SetActive(true);
			LevelButtons2.SetActive(false);
			LevelSlectionPanel.SetActive(true);
			LevelButtons1.SetActive(true);

			SceneLevelButn[0].interactable = false;
			SceneLevelButn[1].interactable = true;
			SettingBtn.interactable = true;
			GunsButn.interactable = true;
			LevelsButn.interactable =false;
	
			LevelGunPlayPanel.GetComponent<Image>().enabled = true;
			// Play resets to level 1 and gun 1 and records Active1, so a later GamePlayScene
			// action saves the first-group level.
			SceneLevel1 (1);
			GunSlection (1);
			PlayerPrefs.SetString("LevelActive","Active1");

		}

		if (action == "RateUs") {

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		}

		if (action == "Exit") {

				Application.Quit();
		}

		if (action == "Setting") {

			MainPlayPanel.SetActive(false);
			SettingPanel.SetActive(true);
			GunsPanel.SetActive(false);
			LevelButtons1.SetActive(false);
			LevelButtons2.SetActive(false);
			LevelSlectionPanel.SetActive(false);

			GunsButn.interactable = true;
			LevelsButn.interactable =true;
			SettingBtn.interactable =false;

			// The level and gun panel keeps its active state; only its Image component is switched
			// off while settings are shown.
			LevelGunPlayPanel.GetComponent<Image>().enabled = false;

			    // Both Setting and Back try to show an interstitial; nothing happens if the ad
			    // object was not found in Start.
			    if (admobInter != null)
				{
					admobInter.showInterstitial();
				}
		}
		
		// Back returns to the main panel but leaves the guns panel and the level button groups in
		// their current state.
		if (action == "Back") {

			MainPlayPanel.SetActive(true);
			SettingPanel.SetActive(false);
			LevelGunPlayPanel.SetActive(false);

				    if (admobInter != null)
					{
						admobInter.showInterstitial();
					}
		}


		if (action == "GunPanel") {
			SettingPanel.SetActive(false);
			// Opening the gun panel reselects gun 1 each time, so the buttons mark gun 1 again
			// even if gun 2, 3 or 4 was chosen earlier.
			GunSlection(1);
			GunsPanel.SetActive(true);
			LevelButtons1.SetActive(false);
			LevelButtons2.SetActive(false);
			LevelSlectionPanel.SetActive(false);

			GunsButn.interactable = false;
			LevelsButn.interactable =true;
			SettingBtn.interactable =true;
			
			LevelGunPlayPanel.GetComponent<Image>().enabled = true;
		}
		
		if (action == "Levels") {
			
			MainPlayPanel.SetActive(false);
			SettingPanel.SetActive(false);
			GunsPanel.SetActive(false);
			LevelGunPlayPanel.SetActive(true);
			
			LevelButtons1.SetActive(true);
			LevelButtons2.SetActive(false);
			LevelSlectionPanel.SetActive(true);

			GunsButn.interactable = true;
			LevelsButn.interactable =false;
			SettingBtn.interactable =true;
			
			LevelGunPlayPanel.GetComponent<Image>().enabled = true;
		}
		
		
		// Level1 and Level2 switch which group of level buttons is visible and record the choice
		// under LevelActive, which GamePlayScene reads.
		if (action == "Level1") {

			PlayerPrefs.SetString("LevelActive","Active1");
			LevelButtons1.SetActive(true);
			LevelButtons2.SetActive(false);
			SceneLevelButn[0].interactable =false;
			SceneLevelButn[1].interactable =true;
		}
		
		if (action == "Level2") {

			PlayerPrefs.SetString("LevelActive","Active2");
			LevelButtons1.SetActive(false);
			LevelButtons2.SetActive(true);

			SceneLevelButn[1].interactable =false;
			SceneLevelButn[0].interactable =true;

		

		}

//-----------------> load scene ------------------->

		if (action == "GamePlayScene") {

			// The gun is always saved. The level is saved and the panels are hidden only when
			// LevelActive is Active1; with Active2, only the gun is stored.
			PlayerPrefs.SetInt("SlectedGun",GunSelected);

			if(PlayerPrefs.GetString("LevelActive")=="Active1")
			{
				PlayerPrefs.SetInt("SceneLevel1",Levels1);

				SettingPanel.SetActive(false);
				LevelGunPlayPanel.SetActive(false);
				LevelSlectionPanel.SetActive(false);

			}

		}

	}



	/// <summary>
	/// Gun 1 is always accepted; guns 2, 3 and 4 need UnlockLevel3 == 3, UnlockLevel5 == 5 and
	/// UnlockLevel8 == 8 respectively. For example, GunSlection(3) with UnlockLevel5 at 0 leaves
	/// the buttons and the Gun key untouched. An accepted gun's button becomes non-interactable to
	/// mark it as the current choice.
	/// </summary>
	public void GunSlection(int Guns)
	{

		GunSelected = Guns;
		if (Guns == 1) 
		{
			
			PlayerPrefs.SetInt("Gun",1);
			GunsButon[0].GetComponent<Button>().interactable = false;
			GunsButon[1].GetComponent<Button>().interactable = true;
			GunsButon[2].GetComponent<Button>().interactable = true;
			GunsButon[3].GetComponent<Button>().interactable = true;
			
			
		}
		
		if (Guns == 2) 
		{

			if(PlayerPrefs.GetInt("UnlockLevel3") == 3)
			{
				PlayerPrefs.SetInt("Gun",2);
				
				GunsButon[0].GetComponent<Button>().interactable = true;
				GunsButon[1].GetComponent<Button>().interactable = false;
				GunsButon[2].GetComponent<Button>().interactable = true;
				GunsButon[3].GetComponent<Button>().interactable = true;
			}
		}
		
		if (Guns == 3) 
		{

			if(PlayerPrefs.GetInt("UnlockLevel5") == 5)
			{
				PlayerPrefs.SetInt("Gun",3);
				
				GunsButon[0].GetComponent<Button>().interactable = true;
				GunsButon[1].GetComponent<Button>().interactable = true;
				GunsButon[2].GetComponent<Button>().interactable = false;
				GunsButon[3].GetComponent<Button>().interactable = true;
			}
		}

		if (Guns == 4) 
		{

			if(PlayerPrefs.GetInt("UnlockLevel8") == 8)
			{

				PlayerPrefs.SetInt("Gun",4);
				
				GunsButon[0].GetComponent<Button>().interactable = true;
				GunsButon[1].GetComponent<Button>().interactable = true;
				GunsButon[2].GetComponent<Button>().interactable = true;
				GunsButon[3].GetComponent<Button>().interactable = false;
			}
		}

	}


	/// <summary>
	/// Level 1 is always accepted; a level n from 2 to 10 is accepted only when UnlockLevel n holds
	/// n, and a missing key reads as 0, so that level is rejected. An accepted level is stored in
	/// Levels1, its button becomes non-interactable and the other nine are enabled. For example,
	/// SceneLevel1(4) with UnlockLevel4 = 4 disables entry 3 and enables the rest, while any other
	/// value, or a level outside 1 to 10, changes nothing.
	/// </summary>
	public void SceneLevel1(int level)
	{
//--------------->Scene 1 level <-------------

		if (level == 1) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;

		}
		
		if (level == 2 && PlayerPrefs.GetInt("UnlockLevel2")==2) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		if (level == 3 && PlayerPrefs.GetInt("UnlockLevel3")==3) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		if (level == 4 && PlayerPrefs.GetInt("UnlockLevel4")==4) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		if (level == 5 && PlayerPrefs.GetInt("UnlockLevel5")==5) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		if (level == 6 && PlayerPrefs.GetInt("UnlockLevel6")==6) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		if (level == 7 && PlayerPrefs.GetInt("UnlockLevel7")==7) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		if (level == 8 && PlayerPrefs.GetInt("UnlockLevel8")==8) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}
		
		
		if (level == 9 && PlayerPrefs.GetInt("UnlockLevel9")==9) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = false;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = true;
		}

		
		if (level == 10 && PlayerPrefs.GetInt("UnlockLevel10")==10) {
			Levels1 = level;
			SceneLevel1Btn[0].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[1].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[2].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[3].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[4].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[5].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[6].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[7].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[8].GetComponent<Button>().interactable = true;
			SceneLevel1Btn[9].GetComponent<Button>().interactable = false;
		}
		

	}


	/// <summary>
	/// A level n from 2 to 10 counts as locked unless its key holds exactly n; for example,
	/// UnlockLevel7 = 6 still locks entry 6. Level 1 is never disabled here, and unlocked buttons
	/// are left as they are rather than re-enabled.
	/// </summary>
	void UnlocklLevelScene1()
	{
		for (int n = 2; n <= 10; n++) {
			if (PlayerPrefs.GetInt("UnlockLevel" + n) != n)
				SceneLevel1Btn[n - 1].GetComponent<Button>().interactable = false;
		}
	}
	
	void UnlocklLevelScene2()
	{
	}

}
