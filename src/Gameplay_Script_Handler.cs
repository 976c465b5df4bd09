/*
 * Runs one gameplay scene. On load it reads the selected and unlocked level from PlayerPrefs,
 * activates that level's object in totalLevels and sets the robot's starting health. It then shows
 * a loading screen and, after a level-specific delay, the objective dialog. Each call to
 * EnemyDecrese counts down the current level's entry in TotalEnemies, switches the player from
 * weapons to punching at a level-specific count, and opens the completion dialog at zero.
 * Completion and failure share one flag, so only the first of them runs. Either one freezes time,
 * plays a sound, shows an interstitial ad once, stops the "Count Up" timer and updates persistent
 * counters that drive achievement progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Gameplay_Script_Handler : MonoBehaviour {

	/// <summary>
	/// Both objective methods write into the Text on child 0 of this object's child 1, so that
	/// hierarchy must exist.
	/// </summary>
	public GameObject objective_dailoug;
	/// <summary>
	/// gp_1 and gp_2 are hidden and shown together as a pair by hide_all_game_play_buttons and
	/// show_all_game_play_buttons.
	/// </summary>
	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;
	public GameObject loadingScreenObject;
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
	/// <summary>
	/// Indexed by the level number itself, so level n uses element n. EnemyDecrese also activates
	/// children of the current level's element.
	/// </summary>
	public GameObject[] totalLevels;
	public GameObject GP_sound;

	/// <summary>
	/// Set by whichever of level_complete_dailoug or level_fail_dailoug runs first. After that,
	/// both methods do nothing, so a level cannot be both won and lost.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// Lets showAds run its body only once per scene load, shared by completion and failure.
	/// </summary>
	public bool displayAdsOnce;
	/// <summary>
	/// These two test flags are polled in Update. Setting one to true triggers its dialog once, and
	/// the flag then resets itself.
	/// </summary>
	public bool level_complete_test;
	public bool level_fail_test;
	public GameObject rate_us_dialoug;

	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;
	/// <summary>
	/// Indexed by level minus one, so level 1 uses element 0, unlike totalLevels.
	/// </summary>
	public int[] TotalEnemies;
	public GameObject MyRobot;

	public  GameObject FiringControls;
	public GameObject FireRocket;
	public GameObject weaponsStuff;
	public GameObject touchScreenImage;
	public GameObject LaserGun;


	public bool DeleteAllPlayerPrefs;

	/// <summary>
	/// The "previous" values are read from the PlayerPrefs keys LevelsCount and FailCount. The
	/// "final" values stay 0 until a completion or failure in this scene, so Update's achievement
	/// checks can only match after one.
	/// </summary>
	private int previousLevelCount;
	private int previousFailCount;
	private int finalLevelCount;
	private int finalFailCount;

	/// <summary>
	/// Thresholds for the completion achievements. They are also the divisors that turn counts into
	/// progress percentages.
	/// </summary>
	private int novice = 5;
	private int enthusiast = 20;
	private int expert = 50;

	/// <summary>
	/// The same three thresholds, used for the failure achievements.
	/// </summary>
	private int flunked = 5;
	private int fatal = 20;
	private int catastrophe = 50;



	void Awake(){
		
		// Selected_level and unlockLevel both default to 1 when the key has never been saved.
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
		Debug.LogError ("selectedLevel_Prefs " + selectedLevel_Prefs);
		Debug.LogError ("totalLevels " + totalLevels.Length);
		unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
		// Time.timeScale is global and survives scene loads. It is reset here in case it was left
		// near zero by a pause or end-of-level freeze.
		Time.timeScale = 1;

		// ChartBoastPart is set to 1 here and again in showAds. next_button_pressed sets it to 0
		// after the last level.
		PlayerPrefs.SetInt ("ChartBoastPart", 1);

		// loadLevel does no bounds check, so it is guarded here. With 11 elements, levels 1 to 10
		// load. A larger value activates no level, but the rest of Awake still runs.
		if (selectedLevel_Prefs <totalLevels.Length) {
			
			loadLevel (selectedLevel_Prefs);
		}



		// Per-level starting health. Levels outside 1 to 10 keep whatever currentHealth the
		// component already has. Level 10 also sets HealthManager.totalHealth.
		if (selectedLevel_Prefs == 1) {
			MyRobot.GetComponent<RobotController>().currentHealth = 400f;
		} 
		else if (selectedLevel_Prefs == 2) {
			MyRobot.GetComponent<RobotController>().currentHealth = 600f;
		}
		else if (selectedLevel_Prefs == 3) {
			MyRobot.GetComponent<RobotController>().currentHealth = 800f;
		}
		else if (selectedLevel_Prefs == 4) {
			MyRobot.GetComponent<RobotController>().currentHealth = 900f;
		}
		else if (selectedLevel_Prefs == 5) {
			MyRobot.GetComponent<RobotController>().currentHealth = 800f;
		}
		else if (selectedLevel_Prefs == 6) {
			MyRobot.GetComponent<RobotController>().currentHealth = 900f;
		}
		else if (selectedLevel_Prefs == 7) {
			MyRobot.GetComponent<RobotController>().currentHealth = 1200f;
		}
		else if (selectedLevel_Prefs == 8) {
			MyRobot.GetComponent<RobotController>().currentHealth = 900f;
		}
		else if (selectedLevel_Prefs == 9) {
			MyRobot.GetComponent<RobotController>().currentHealth = 900f;
		}
		else if (selectedLevel_Prefs == 10) {
			MyRobot.GetComponent<RobotController>().currentHealth = 1000f;
			MyRobot.GetComponent<HealthManager>().totalHealth = 300f;
		}


		StartCoroutine (loadScreenDisplay());
	}
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Decrements the current level's enemy count. When that count reaches a level-specific value,
	/// it turns off FiringControls, FireRocket and weaponsStuff, shows the punching message, and
	/// activates the first few children of the current level's object: two for levels 3 and 5,
	/// three for levels 4, 6, 7 and 9, and five for levels 8 and 10.
	/// </summary>
	public void EnemyDecrese(){
		TotalEnemies [selectedLevel_Prefs - 1]--;

		// The check runs after the decrement. If level 3 starts with 5 enemies, the third call
		// leaves 2, which switches to punching and activates children 0 and 1.
		if (selectedLevel_Prefs == 3 && TotalEnemies [selectedLevel_Prefs - 1] == 2) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 4 && TotalEnemies [selectedLevel_Prefs - 1] == 3) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		} else if (selectedLevel_Prefs == 5 && TotalEnemies [selectedLevel_Prefs - 1] == 2) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
		} 
		else if (selectedLevel_Prefs == 6 && TotalEnemies [selectedLevel_Prefs - 1] == -1) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		}
		else if (selectedLevel_Prefs == 7 && TotalEnemies [selectedLevel_Prefs - 1] == -1) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		}
		else if (selectedLevel_Prefs == 8 && TotalEnemies [selectedLevel_Prefs - 1] == 5) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (3).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (4).gameObject.SetActive (true);
		}
		else if (selectedLevel_Prefs == 9 && TotalEnemies [selectedLevel_Prefs - 1] == 3) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
		}
		else if (selectedLevel_Prefs == 10 && TotalEnemies [selectedLevel_Prefs - 1] == 5) {
			FiringControls.SetActive (false);
			FireRocket.SetActive(false);
			weaponsStuff.SetActive(false);
			display_objective_dailoug_message ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY");
			totalLevels [selectedLevel_Prefs].transform.GetChild (0).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (1).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (2).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (3).gameObject.SetActive (true);
			totalLevels [selectedLevel_Prefs].transform.GetChild (4).gameObject.SetActive (true);
		}


		// Completion fires only at exactly zero. Later calls drive the count negative, and the
		// shared flag would stop a second completion anyway.
		if (TotalEnemies [selectedLevel_Prefs - 1] == 0) {
			level_complete_dailoug ();
		}
	}

	/// <summary>
	/// Shows the loading screen for 2 seconds. Levels other than 1 and 2 then get the objective
	/// dialog at once; level 1 waits another 10 seconds and level 2 another 7. WaitForSeconds uses
	/// scaled time, so a pause stretches these waits.
	/// </summary>
	IEnumerator loadScreenDisplay(){
		loadingScreenObject.SetActive (true);
		yield return new WaitForSeconds (2);
		loadingScreenObject.SetActive (false);
		if (selectedLevel_Prefs != 1 && selectedLevel_Prefs != 2) {
			display_objective_dailoug ();
		}

		if (selectedLevel_Prefs == 1) {
			yield return new WaitForSeconds(10);
			display_objective_dailoug ();
		}

		if (selectedLevel_Prefs == 2) {
			yield return new WaitForSeconds(7);
			display_objective_dailoug ();
		}

	}
	/// <summary>
	/// The achievement chain is else-if, so at most one submission happens per frame. The failure
	/// thresholds are only checked when finalLevelCount matches none of the completion thresholds.
	/// A matching value resubmits every frame while it holds.
	/// </summary>
	void Update(){
		
		if (finalLevelCount == novice) {
			// 100 marks the achievement as fully complete; the end-of-level methods submit partial
			// percentages.
			KTGameCenter.SharedCenter().SubmitAchievement(100,"5LevelsCompleted",true);

		}else if (finalLevelCount == enthusiast) {
			KTGameCenter.SharedCenter().SubmitAchievement(100,"20LevelsCompleted",true);
		}else if (finalLevelCount == expert) {
			KTGameCenter.SharedCenter().SubmitAchievement(100,"50LevelsCompleted",true);
		}else if (finalFailCount == flunked) {
			KTGameCenter.SharedCenter().SubmitAchievement(100,"Failed5Levels",true);
		}else if (finalFailCount == fatal) {
			KTGameCenter.SharedCenter().SubmitAchievement(100,"Failed20Levels",true);
		}else if (finalFailCount == catastrophe) {
			KTGameCenter.SharedCenter().SubmitAchievement(100,"Failed50Levels",true);
		}

		// KeyCode.Escape is also what the Android back button reports.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pause_game_play ();
		}


		if (level_complete_test) {
			level_complete_test = false;
			level_complete_dailoug ();
		}

		if (level_fail_test) {
			level_fail_test = false;
			level_fail_dailoug ();
		}

	}

	public void rateUSButton(){
		// The rating link comes from the ConsoliAds instance, not from this class.
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	public void hide_all_game_play_buttons(){
		gp_1.SetActive (false);
		gp_2.SetActive (false);
	}


	public void show_all_game_play_buttons(){
		gp_1.SetActive (true);
		gp_2.SetActive (true);

	}



	void display_objective_dailoug(){
		objective_dailoug.SetActive (true);

		objective_text ();
	}

	/// <summary>
	/// Writes a custom message into the same Text that objective_text fills. EnemyDecrese uses it
	/// for the punching notice.
	/// </summary>
	void display_objective_dailoug_message(string message){
		objective_dailoug.SetActive (true);

		objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text>().text = message;
	}
	/// <summary>
	/// Picks the objective text by level. Levels outside 1 to 10 leave the existing text unchanged.
	/// </summary>
	void objective_text(){

		if (selectedLevel_Prefs ==1) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "DRIVE TO THE MARKED LOCATION AND TRANSFORM TO BATTLE THE EVIL ROBOT!";
		}

		if (selectedLevel_Prefs ==2) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "MOVE AHEAD AND BATTLE IT OUT WITH YOUR NEXT TARGET!";
		}

		if (selectedLevel_Prefs ==3) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "THE WAR IS NOT OVER YET, LET'S CONTINUE THE ONSLAUGHT!";

		}

		if (selectedLevel_Prefs ==4) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "DRIVE TO THE AFFECTED AREA AND ELIMINATE THE ROBOTS!";

		}

		if (selectedLevel_Prefs ==5) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "EVIL ROBOTS ARE NOW EQUIPPED WITH WEAPONS. LET'S HIT BACK HARD!";

		}


		if (selectedLevel_Prefs ==6) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "MORE EVIL ROBOTS, LET'S TAKE THEM ALL OUT!";

		}

		if (selectedLevel_Prefs ==7) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "LIBERATE THE CITY AND ELIMINATE THE ROBOT RESISTANCE!";

		}

		if (selectedLevel_Prefs ==8) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "THE CITY IS UNDER ATTACK, DEFEND THE CITY AT ANY COST!";

		}

		if (selectedLevel_Prefs ==9) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "MORE EVIL ROBOTS, LET'S TAKE THEM ALL OUT!";

		}

		if (selectedLevel_Prefs ==10) {
			objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "THE CITY IS UNDER ATTACK, DEFEND THE CITY AT ANY COST!";

		}
	}


	public void Ok_dailoug_pressed(){

		objective_dailoug.SetActive (false);
		// The gameplay buttons come back 2 seconds (scaled time) after the dialog closes.
		StartCoroutine (show_game_play_buttons_after (2));
	}

	IEnumerator show_game_play_buttons_after(float delay_time){

		yield return new WaitForSeconds (delay_time);
		show_all_game_play_buttons ();
	}

	public void pause_game_play(){

		// GameObject.Find only finds active objects. If no active "Button Sound" exists,
		// GetComponent is called on null and throws.
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();


		// GetInt returns 0 for a missing key, so ads show unless RemoveAdsTZ has been set to
		// something other than 0.
		if (PlayerPrefs.GetInt ("RemoveAdsTZ") == 0) {
			if (ConsoliAds.Instance != null) {
				
				ConsoliAds.Instance.ShowInterstitial (3);

			}
		}

		touchScreenImage.SetActive (false);
		hide_all_game_play_buttons ();
		// A near-zero timeScale stalls physics, Update movement scaled by deltaTime, and
		// scaled-time coroutines until resume_game_play sets it back to 1.
		Time.timeScale = 0.0000001f;
		pause_dailoug.SetActive (true);
	}

	/// <summary>
	/// Undoes each step of pause_game_play, including the touch image and button visibility.
	/// </summary>
	public void resume_game_play(){
		touchScreenImage.SetActive (true);
		show_all_game_play_buttons ();
		Time.timeScale = 1;
		pause_dailoug.SetActive (false);
	}

	public void restart_game_play(){
		Time.timeScale = 1;
		// Reloads the current scene. Awake then reads the same Selected_level again.
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void home(){
		Time.timeScale = 1;
		Application.LoadLevel ("Main_Menu");
	}


	/// <summary>
	/// Closes the rating dialog and shows the completion panel that level_complete_dailoug held
	/// back in its place.
	/// </summary>
	public void not_now_rate(){

		rate_us_dialoug.SetActive (false);
		level_complete.SetActive (true);


	}


	/// <summary>
	/// Runs only if no completion or failure has happened yet. It freezes play, shows the fail
	/// panel and one ad, and stops the "Count Up" object's timer through SendMessage, which needs
	/// that object to exist and be active.
	/// </summary>
	public void level_fail_dailoug(){
		if (!level_complete_or_fail_event) {
			
			level_complete_or_fail_event = true;
			GP_sound.SetActive (false);

			GameObject.Find ("Level Fail Sound").GetComponent<AudioSource> ().Play ();
			hide_all_game_play_buttons ();
			touchScreenImage.SetActive (false);
			Handheld.Vibrate ();
			Time.timeScale = 0.0000001f;
			level_fail.SetActive (true);
			showAds ();
			GameObject.Find ("Count Up").SendMessage ("StopTimer");




			// FailCount counts every failure across sessions, including failures on replayed
			// levels.
			previousFailCount = PlayerPrefs.GetInt ("FailCount", 0);
			finalFailCount = previousFailCount + 1;
			Debug.Log ("final level count-------" + finalFailCount);
			PlayerPrefs.SetInt ("FailCount", finalFailCount);

			// Progress uses integer division. With 3 failures this gives 300/5=60, 300/20=15 and
			// 300/50=6. Past a threshold the value goes above 100.
			KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount*100/flunked,"Failed5Levels",false);
			KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount*100/fatal,"Failed20Levels",false);
			KTGameCenter.SharedCenter().SubmitAchievement(finalFailCount*100/catastrophe,"Failed50Levels",false);
		}
	}

	public void level_complete_dailoug(){
		if (!level_complete_or_fail_event) {
			level_complete_or_fail_event = true;
			touchScreenImage.SetActive (false);
			// Unlocks the next level only when the player is on the furthest unlocked level.
			// Selected 4 with unlock 4 becomes unlock 5; replaying level 2 changes nothing.
			if (PlayerPrefs.GetInt ("Selected_level", 1) == PlayerPrefs.GetInt ("unlockLevel", 1)) {
				PlayerPrefs.SetInt ("unlockLevel", PlayerPrefs.GetInt ("unlockLevel", 1) + 1);
				unlockedLevel_Prefs = PlayerPrefs.GetInt ("unlockLevel", 1);
			}

			Handheld.Vibrate ();
			GameObject.Find ("Level Complete Sound").GetComponent<AudioSource> ().Play ();
			hide_all_game_play_buttons ();

			Time.timeScale = 0.0000001f;
			// The rating dialog appears at most once ever, on finishing level 3. It replaces the
			// completion panel until not_now_rate is called.
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 3 && PlayerPrefs.GetInt ("rateDialoug_show") != 1) {

				PlayerPrefs.SetInt ("rateDialoug_show", 1);
				rate_us_dialoug.SetActive (true);
			} else {

				rate_us_dialoug.SetActive (false);
				level_complete.SetActive (true);
			}
			showAds ();
			GameObject.Find ("Count Up").SendMessage ("StopTimer");

			// LevelsCount counts every completion, including replays of earlier levels.
			previousLevelCount = PlayerPrefs.GetInt ("LevelsCount", 0);
			finalLevelCount = previousLevelCount + 1;
			Debug.Log ("final level count-------" + finalLevelCount);
			PlayerPrefs.SetInt ("LevelsCount", finalLevelCount);



			// With 7 completions this submits 140, 35 and 14 percent.
			KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount*100/novice,"5LevelsCompleted",false);
			KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount*100/enthusiast,"20LevelsCompleted",false);
			KTGameCenter.SharedCenter().SubmitAchievement(finalLevelCount*100/expert,"50LevelsCompleted",false);
		}
	}


	/// <summary>
	/// With 11 entries in totalLevels, levels 1 to 9 save the next level number and load build
	/// index 1. Level 10 and above set the two flags and load build index 0.
	/// </summary>
	public void next_button_pressed(){

		Debug.LogError ("selectedLevel_Prefs " + selectedLevel_Prefs);
		Debug.LogError ("totalLevels " + totalLevels.Length);
		
		GameObject.Find ("Button Sound").GetComponent<AudioSource> ().Play ();

		if (selectedLevel_Prefs < totalLevels.Length -1) {
			PlayerPrefs.SetInt ("Selected_level", PlayerPrefs.GetInt ("Selected_level", 1) + 1);
			selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
			Application.LoadLevel (1);
		} else {
			PlayerPrefs.SetString("Coming_From_GP","Yes");
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
			Application.LoadLevel (0);
		}
			
	}


	/// <summary>
	/// Performs no bounds check, so callers must pass an index below totalLevels.Length.
	/// </summary>
	void loadLevel(int levelNumber){
		totalLevels [levelNumber].SetActive (true);
	}


	/// <summary>
	/// At most one interstitial per scene load, whether the level was won or lost. Ads are skipped
	/// when RemoveAdsTZ is nonzero or no ConsoliAds instance exists.
	/// </summary>
	void showAds(){
		if (!displayAdsOnce) {
			displayAdsOnce = true;
			PlayerPrefs.SetInt ("ChartBoastPart", 1);

			if (PlayerPrefs.GetInt ("RemoveAdsTZ") == 0) {
				if (ConsoliAds.Instance != null) {
					
					ConsoliAds.Instance.ShowInterstitial (2);

				}
			}
		}
	}


}
