using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Gameplay_Tests {

	static Gameplay_Script_Handler Play (int level){
		PlayerPrefs.DeleteAll ();
		Host.log.Clear ();
		Gameplay_Scene.Load (level);
		Gameplay_Scene.Wait (0.1f);
		return Gameplay_Scene.handler;
	}

	[Fact]
	public void Level_start_sets_health_and_shows_the_objective_after_the_loading_screen (){
		Gameplay_Script_Handler handler = Play (10);
		Assert.Equal (1000f, handler.MyRobot.GetComponent<RobotController> ().currentHealth);
		Assert.Equal (300f, handler.MyRobot.GetComponent<HealthManager> ().totalHealth);
		Assert.True (handler.totalLevels [10].activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("ChartBoastPart"));

		handler = Play (3);
		Assert.True (handler.loadingScreenObject.activeSelf);
		Gameplay_Scene.Wait (2);
		Assert.False (handler.loadingScreenObject.activeSelf);
		Assert.True (handler.objective_dailoug.activeSelf);
		Assert.Equal ("THE WAR IS NOT OVER YET, LET'S CONTINUE THE ONSLAUGHT!", handler.objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text);

		handler = Play (1);
		Assert.Equal (400f, handler.MyRobot.GetComponent<RobotController> ().currentHealth);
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
		Assert.DoesNotContain (handler.totalLevels, level => level != null && level.activeSelf);
		Assert.True (handler.loadingScreenObject.activeSelf);
		Gameplay_Scene.Wait (2);
		Assert.True (handler.objective_dailoug.activeSelf);
	}
}
