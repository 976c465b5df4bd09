/*
 * Xunit tests that play the gameplay scene through Gameplay_Scene and the stub's frame loop,
 * checking which objects Gameplay_Script_Handler shows, what it stores in PlayerPrefs and what it
 * records in Host.log. Each test starts from Play, which wipes PlayerPrefs, loads the level, runs
 * five frames so the behaviours have woken and started, then clears the log so the assertions see
 * only what the test triggers. Host, PlayerPrefs, Time and the handler are static and shared, so
 * parallelization is off for the assembly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Gameplay_Tests {

	static Gameplay_Script_Handler Play (int level){
		PlayerPrefs.DeleteAll ();
		Gameplay_Scene.Load (level);
		Gameplay_Scene.Wait (0.1f);
		Host.log.Clear ();
		return Gameplay_Scene.handler;
	}

	[Fact]
	public void Level_start_sets_health_and_shows_the_objective_after_the_loading_screen (){
		// Level 10 expects 1000 current and 300 total health, its level object shown and
		// ChartBoastPart set to 1.
		Gameplay_Script_Handler handler = Play (10);
		Assert.Equal (1000f, handler.MyRobot.GetComponent<RobotController> ().currentHealth);
		Assert.Equal (300f, handler.MyRobot.GetComponent<HealthManager> ().totalHealth);
		Assert.True (handler.totalLevels [10].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("ChartBoastPart"));

		handler = Play (3);
		Assert.True (handler.loadingScreenObject.activeSelf);
		// That is 100 frames: by 2 s the loading screen is expected to be gone and the objective
		// text set.
		Gameplay_Scene.Wait (2);
		Assert.False (handler.loadingScreenObject.activeSelf);
		Assert.True (handler.objective_dailoug.activeSelf);
		Assert.Equal ("THE WAR IS NOT OVER YET, LET'S CONTINUE THE ONSLAUGHT!", handler.objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text);

		handler = Play (1);
		Assert.Equal (400f, handler.MyRobot.GetComponent<RobotController> ().currentHealth);
		// That is 590 frames, then 10 more: level 1's objective is expected to appear after 11.8 s
		// but by 12 s of waiting.
		Gameplay_Scene.Wait (11.8f);
		Assert.False (handler.objective_dailoug.activeSelf);
		Gameplay_Scene.Wait (0.2f);
		Assert.True (handler.objective_dailoug.activeSelf);
	}

	[Fact]
	public void Count_up_timer_stops_when_the_level_is_complete_or_failed (){
		foreach (bool complete in new bool[] { true, false }) {
			Gameplay_Script_Handler handler = Play (2);
			Count_Up_Timer timer = GameObject.Find ("Count Up").GetComponent<Count_Up_Timer> ();
			Gameplay_Scene.Wait (1);
			// The range takes in Play's 5 frames plus these 50, about 1.1 s at time scale 1.
			Assert.InRange (timer.elapsedTime, 1f, 1.2f);
			if (complete) {
				handler.level_complete_dailoug ();
			} else {
				handler.level_fail_dailoug ();
			}
			handler.pause_game_play ();
			handler.resume_game_play ();
			float stoppedAt = timer.elapsedTime;
			Gameplay_Scene.Wait (1);
			Assert.Equal (stoppedAt, timer.elapsedTime);
		}
	}

	[Fact]
	public void Level_past_the_last_starts_without_a_level_object (){
		Gameplay_Script_Handler handler = Play (11);
		// totalLevels has slots 0 to 10 with slot 0 null, so level 11 has no object to show; the
		// null check skips that slot.
		Assert.DoesNotContain (handler.totalLevels, level => level != null && level.activeSelf);
		Assert.True (handler.loadingScreenObject.activeSelf);
		Gameplay_Scene.Wait (2);
		Assert.True (handler.objective_dailoug.activeSelf);
	}

	[Fact]
	public void Objective_ok_shows_the_play_buttons_2_s_later (){
		Gameplay_Script_Handler handler = Play (3);
		Gameplay_Scene.Wait (2);
		handler.Ok_dailoug_pressed ();
		Assert.False (handler.objective_dailoug.activeSelf);
		// That is 95 frames, then 10 more: the play buttons are due between 1.9 and 2.1 s after
		// OK.
		Gameplay_Scene.Wait (1.9f);
		Assert.False (handler.gp_1.activeSelf);
		Gameplay_Scene.Wait (0.2f);
		Assert.True (handler.gp_1.activeSelf && handler.gp_2.activeSelf);
	}

	[Fact]
	public void Enemies_defeated_take_the_weapons_at_the_threshold_and_complete_at_exactly_0 (){
		Gameplay_Script_Handler handler = Play (4);
		// Level 4's entry in TotalEnemies is 5; the first defeat leaves the firing controls, and
		// the second is expected to remove the weapons and show the punch objective.
		handler.EnemyDecrese ();
		Assert.True (handler.FiringControls.activeSelf);
		handler.EnemyDecrese ();
		Assert.False (handler.FiringControls.activeSelf || handler.FireRocket.activeSelf || handler.weaponsStuff.activeSelf);
		Assert.Equal ("NO MORE WEAPONS NOW, LET'S PUNCH YOUR WAY TO VICTORY", handler.objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text);
		Assert.True (handler.totalLevels [4].transform.GetChild (2).gameObject.activeSelf);
		Assert.False (handler.totalLevels [4].transform.GetChild (3).gameObject.activeSelf);
		handler.EnemyDecrese ();
		handler.EnemyDecrese ();
		Assert.False (handler.level_complete.activeSelf);
		handler.EnemyDecrese ();
		Assert.True (handler.level_complete.activeSelf);
	}

	[Fact]
	public void Level_complete_unlocks_only_from_the_highest_level_and_reports_progress (){
		Gameplay_Script_Handler handler = Play (1);
		handler.level_complete_dailoug ();
		Assert.True (handler.level_complete.activeSelf);
		Assert.False (handler.rate_us_dialoug.activeSelf || handler.touchScreenImage.activeSelf || handler.gp_1.activeSelf);
		// Completing is expected to set this near-zero time scale.
		Assert.Equal (0.0000001f, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsCount"));
		// The achievement percents match LevelsCount 1 against 5, 20 and 50 levels: 20, 5 and 2.
		Assert.Equal (new string[] { "Vibrate", "Play Level Complete Sound", "ShowInterstitial 2", "SubmitAchievement 20 5LevelsCompleted False", "SubmitAchievement 5 20LevelsCompleted False", "SubmitAchievement 2 50LevelsCompleted False" }, Host.log);

		handler = Play (1);
		PlayerPrefs.SetInt ("unlockLevel", 3);
		handler.level_complete_dailoug ();
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevel"));
	}

	[Fact]
	public void Rate_us_comes_only_the_first_time_level_3_is_completed (){
		Gameplay_Script_Handler handler = Play (3);
		// Level 3's first completion is expected to show Rate Us in place of the complete dialog,
		// which comes back after Not Now.
		handler.level_complete_dailoug ();
		Assert.True (handler.rate_us_dialoug.activeSelf);
		Assert.False (handler.level_complete.activeSelf);
		handler.rateUSButton ();
		Assert.Equal ("OpenURL " + ConsoliAds.Instance.RateUsURL (), Host.log [Host.log.Count - 1]);
		handler.not_now_rate ();
		Assert.False (handler.rate_us_dialoug.activeSelf);
		Assert.True (handler.level_complete.activeSelf);

		// After a restart, with PlayerPrefs kept, completing level 3 again goes straight to the
		// complete dialog.
		handler.restart_game_play ();
		Gameplay_Scene.Wait (0.1f);
		Gameplay_Scene.handler.level_complete_dailoug ();
		Assert.True (Gameplay_Scene.handler.level_complete.activeSelf);
	}

	[Fact]
	public void Complete_and_fail_happen_once_a_scene (){
		Gameplay_Script_Handler handler = Play (1);
		// Whichever of complete and fail comes first, the other is expected to do nothing: no
		// dialog and no count change.
		handler.level_complete_dailoug ();
		handler.level_fail_dailoug ();
		Assert.False (handler.level_fail.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("FailCount"));

		handler = Play (1);
		handler.level_fail_dailoug ();
		handler.level_complete_dailoug ();
		Assert.False (handler.level_complete.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelsCount"));
	}

	[Fact]
	public void No_interstitials_while_ads_are_removed (){
		Gameplay_Script_Handler handler = Play (1);
		// Set after Play, whose DeleteAll would wipe it; the pause and the completion are then
		// both expected to skip interstitials.
		PlayerPrefs.SetInt ("RemoveAdsTZ", 1);
		handler.pause_game_play ();
		handler.resume_game_play ();
		handler.level_complete_dailoug ();
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("ShowInterstitial"));
	}

	[Fact]
	public void Level_fail_shows_the_fail_dialog_and_reports_progress (){
		Gameplay_Script_Handler handler = Play (2);
		PlayerPrefs.SetInt ("FailCount", 2);
		handler.level_fail_dailoug ();
		Assert.True (handler.level_fail.activeSelf);
		Assert.False (handler.GP_sound.activeSelf || handler.touchScreenImage.activeSelf || handler.gp_1.activeSelf);
		Assert.Equal (0.0000001f, Time.timeScale);
		// FailCount goes from 2 to 3, so the percents are 3 of 5, 20 and 50: 60, 15 and 6.
		Assert.Equal (3, PlayerPrefs.GetInt ("FailCount"));
		Assert.Equal (new string[] { "Play Level Fail Sound", "Vibrate", "ShowInterstitial 2", "SubmitAchievement 60 Failed5Levels False", "SubmitAchievement 15 Failed20Levels False", "SubmitAchievement 6 Failed50Levels False" }, Host.log);
	}

	[Fact]
	public void A_milestone_is_submitted_at_100_with_the_banner_each_frame (){
		Gameplay_Script_Handler handler = Play (1);
		PlayerPrefs.SetInt ("LevelsCount", 4);
		handler.level_complete_dailoug ();
		Host.log.Clear ();
		// LevelsCount goes from 4 to 5, reaching 100 on the 5-level milestone; 0.04 s is two
		// frames, and each is expected to submit it again with the banner.
		Gameplay_Scene.Wait (0.04f);
		Assert.Equal (new string[] { "SubmitAchievement 100 5LevelsCompleted True", "SubmitAchievement 100 5LevelsCompleted True" }, Host.log);
	}

	[Fact]
	public void Escape_pauses_and_stalls_waits_until_resume (){
		Gameplay_Script_Handler handler = Play (3);
		Host.Press (KeyCode.Escape);
		// Escape is held for the first of these 250 frames; once paused at time scale 0.0000001,
		// the rest add only about 0.0000005 s of game time, so the loading screen stays.
		Gameplay_Scene.Wait (5);
		Assert.True (handler.pause_dailoug.activeSelf);
		Assert.False (handler.touchScreenImage.activeSelf);
		Assert.Equal (0.0000001f, Time.timeScale);
		Assert.Equal (new string[] { "Play Button Sound", "ShowInterstitial 3" }, Host.log);
		Assert.True (handler.loadingScreenObject.activeSelf);
		handler.resume_game_play ();
		Assert.False (handler.pause_dailoug.activeSelf);
		Assert.True (handler.touchScreenImage.activeSelf);
		Gameplay_Scene.Wait (2);
		Assert.True (handler.objective_dailoug.activeSelf);
	}

	[Fact]
	public void Restart_reloads_the_gameplay_scene_and_home_loads_the_main_menu (){
		Gameplay_Script_Handler handler = Play (2);
		handler.pause_game_play ();
		// Restart from pause is expected to reset the time scale to 1 and rebuild the scene with a
		// new handler.
		handler.restart_game_play ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("Gameplay", Application.loadedLevelName);
		Assert.NotSame (handler, Gameplay_Scene.handler);
		Gameplay_Scene.Wait (0.1f);
		Gameplay_Scene.handler.pause_game_play ();
		Gameplay_Scene.handler.home ();
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal ("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Next_level_loads_the_next_and_the_last_goes_back_to_the_main_menu (){
		Gameplay_Script_Handler handler = Play (9);
		handler.level_complete_dailoug ();
		handler.next_button_pressed ();
		Assert.Contains ("Play Button Sound", Host.log);
		Gameplay_Scene.Wait (0.1f);
		Assert.True (Gameplay_Scene.handler.totalLevels [10].activeSelf);

		// Next from level 10, the last, goes to Main_Menu, where Build leaves handler null.
		Gameplay_Scene.handler.next_button_pressed ();
		Assert.Equal ("Main_Menu", Application.loadedLevelName);
		Assert.Equal ("Yes", PlayerPrefs.GetString ("Coming_From_GP"));
		Assert.Equal (0, PlayerPrefs.GetInt ("ChartBoastPart"));
	}

	[Fact]
	public void Hints_change_every_2_s_never_to_the_same_one_and_not_while_off (){
		Play (1);
		// Hint_Text adds a fresh two-hint object; with only two hints, never repeating means the
		// text alternates every 2 s.
		Text text = Hint_Text ();
		Gameplay_Scene.Wait (1);
		Assert.StartsWith ("Hint: ", text.text);
		for (int change = 0; change < 10; change++) {
			string shown = text.text;
			Gameplay_Scene.Wait (2);
			Assert.NotEqual (shown, text.text);
		}

		// The flag stays off until the next Load turns it on again, so a hint made now should
		// leave its text null.
		Hint_Populate_Data.enableHints = false;
		text = Hint_Text ();
		Gameplay_Scene.Wait (1);
		Assert.Null (text.text);
	}

	static Text Hint_Text (){
		GameObject hint = new GameObject ("Hint");
		hint.AddComponent<Hint_Populate_Data> ().hint_data = new string[] { "PUNCH", "TRANSFORM" };
		return hint.AddComponent<Text> ();
	}

	[Fact]
	public void A_hit_spark_removes_itself_2_s_after_it_starts (){
		Play (1);
		Gameplay_Scene.Spark ();
		// That is 95 frames, then 10 more: the spark is expected to be destroyed between 1.9 and
		// 2.1 s, and Find stops seeing it once that frame's destroy list is processed.
		Gameplay_Scene.Wait (1.9f);
		Assert.NotNull (GameObject.Find ("Hit Sparks"));
		Gameplay_Scene.Wait (0.2f);
		Assert.Null (GameObject.Find ("Hit Sparks"));
	}
}
