// The host's part of the start: builds the gameplay scene's objects as the scene file would, and
// runs its frames through the engine stand-in. The example and the tests both use it.
using UnityEngine;
using UnityEngine.UI;

public static class Gameplay_Scene {

	/// <summary>
	/// Game seconds that one frame lasts before time scale; Wait turns seconds into a count of
	/// these frames.
	/// </summary>
	public const float frameLength = 0.02f;
	public static Gameplay_Script_Handler handler;

	// As the main menu starts a level.
	public static void Load (int level){
		// LoadLevel calls buildScene, so Build has to be in place first, and every later load of
		// any scene goes through Build.
		Application.buildScene = Build;
		// A static flag that the hint test clears; each Load sets it back on.
		Hint_Populate_Data.enableHints = true;
		PlayerPrefs.SetInt ("Selected_level", level);
		Application.LoadLevel (1);
	}

	public static void Wait (float seconds){
		// The count is seconds over frameLength, rounded half to even: 1.9 s gives 95 frames, and
		// 0.01 s gives 0.5, so no frame at all.
		for (int frame = 0; frame < System.Math.Round (seconds / frameLength); frame++) {
			Host.Frame (frameLength);
		}
	}

	public static void Spark (){
		new GameObject ("Hit Sparks").AddComponent<HitParticles_Enabler> ();
	}

	static void Build (string sceneName){
		// Cleared first so that loading any other scene, such as Main_Menu, leaves handler null.
		handler = null;
		if (sceneName != Application.levels [1]) {
			return;
		}
		ConsoliAds.Instance = new ConsoliAds { rateUsURL = "market://details?id=com.example.gameplay" };
		// The handler's fields are filled right after AddComponent; the stub runs Awake and Start
		// only in the next frame, so they are all set by then.
		handler = new GameObject ("Gameplay Handler").AddComponent<Gameplay_Script_Handler> ();
		handler.objective_dailoug = Made ("Objective Dialog", false, null);
		// Child order matters: OK Button is child 0 and Panel is child 1, whose child 0 holds the
		// objective Text that Show and the tests read.
		Made ("OK Button", true, handler.objective_dailoug);
		Made ("Objective Text", true, Made ("Panel", true, handler.objective_dailoug)).AddComponent<Text> ();
		handler.gp_1 = Made ("gp_1", false, null);
		handler.gp_2 = Made ("gp_2", false, null);
		handler.gp_3 = Made ("gp_3", true, null);
		handler.loadingScreenObject = Made ("Loading Screen", true, null);
		// Hint is child 0 of the loading screen, where Show reads it.
		GameObject hint = Made ("Hint", true, handler.loadingScreenObject);
		hint.AddComponent<Text> ();
		hint.AddComponent<Hint_Populate_Data> ().hint_data = new string[] { "PUNCH WHEN THE WEAPONS RUN OUT", "TRANSFORM TO BATTLE", "KEEP AN EYE ON YOUR HEALTH" };
		handler.pause_dailoug = Made ("Pause Dialog", false, null);
		handler.level_fail = Made ("Level Fail Dialog", false, null);
		handler.level_complete = Made ("Level Complete Dialog", false, null);
		handler.rate_us_dialoug = Made ("Rate Us Dialog", false, null);
		// Slot 0 stays null, so level objects sit at indices 1 to 10, each with five inactive
		// enemy children at child indices 0 to 4.
		handler.totalLevels = new GameObject[11];
		for (int level = 1; level < handler.totalLevels.Length; level++) {
			handler.totalLevels [level] = Made ("Level " + level, false, null);
			for (int child = 0; child < 5; child++) {
				Made ("Level " + level + " Enemy " + child, false, handler.totalLevels [level]);
			}
		}
		handler.TotalEnemies = new int[] { 2, 2, 4, 5, 4, 3, 3, 7, 5, 7 };
		handler.MyRobot = Made ("Robot", true, null);
		handler.MyRobot.AddComponent<RobotController> ();
		handler.MyRobot.AddComponent<HealthManager> ();
		handler.GP_sound = Made ("GP Sound", true, null);
		handler.FiringControls = Made ("Firing Controls", true, null);
		handler.FireRocket = Made ("Fire Rocket", true, null);
		handler.weaponsStuff = Made ("Weapons Stuff", true, null);
		handler.touchScreenImage = Made ("Touch Screen Image", true, null);
		Made ("Button Sound", true, null).AddComponent<AudioSource> ();
		Made ("Level Fail Sound", true, null).AddComponent<AudioSource> ();
		Made ("Level Complete Sound", true, null).AddComponent<AudioSource> ();
		Made ("Count Up", true, null).AddComponent<Count_Up_Timer> ();
	}

	static GameObject Made (string name, bool active, GameObject parent){
		GameObject made = new GameObject (name);
		made.SetActive (active);
		if (parent != null) {
			made.transform.SetParent (parent.transform);
		}
		return made;
	}
}
