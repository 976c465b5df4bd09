// The start: loads the gameplay scene at the level given (default 1), then plays the commands read
// from standard input, one a line, and prints what a player would see after each.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	static void Main (string[] args){
		// The first argument picks the level, default 1; int.Parse throws on anything that is not
		// a whole number.
		Gameplay_Scene.Load (args.Length > 0 ? int.Parse (args [0]) : 1);
		// One frame, so the scene's Awake and Start run before the first report.
		Gameplay_Scene.Wait (Gameplay_Scene.frameLength);
		Show ();
		string line;
		while ((line = System.Console.ReadLine ()) != null) {
			// An empty line gives one empty word, which matches no method and is reported as
			// unknown.
			string[] words = line.Trim ().Split (' ');
			// Looked up by exact public name; only methods declared on the handler itself pass the
			// check below, and Invoke passes no arguments, so only parameterless ones can run.
			MethodInfo click = typeof (Gameplay_Script_Handler).GetMethod (words [0]);
			if (words [0] == "wait" && words.Length > 1) {
				Gameplay_Scene.Wait (float.Parse (words [1], CultureInfo.InvariantCulture));
			} else if (words [0] == "escape") {
				// The key is held for the one frame that follows, then cleared.
				Host.Press (KeyCode.Escape);
				Gameplay_Scene.Wait (Gameplay_Scene.frameLength);
			} else if (words [0] == "spark") {
				Gameplay_Scene.Spark ();
				Gameplay_Scene.Wait (Gameplay_Scene.frameLength);
			} else if (click == null || click.DeclaringType != typeof (Gameplay_Script_Handler)) {
				System.Console.WriteLine ("Unknown command: " + line);
			} else if (Gameplay_Scene.handler == null) {
				System.Console.WriteLine ("No gameplay scene is loaded");
			} else {
				click.Invoke (Gameplay_Scene.handler, null);
				Gameplay_Scene.Wait (Gameplay_Scene.frameLength);
			}
			Show ();
		}
	}

	static void Show (){
		Gameplay_Script_Handler handler = Gameplay_Scene.handler;
		string seen = "[" + Application.loadedLevelName + "] time scale " + Time.timeScale;
		if (handler != null) {
			// Each active public GameObject field of the handler is named; arrays such as
			// totalLevels are not GameObjects and are skipped, as is MyRobot.
			foreach (FieldInfo field in typeof (Gameplay_Script_Handler).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				GameObject shown = field.GetValue (handler) as GameObject;
				if (shown != null && shown.activeSelf && shown != handler.MyRobot) {
					seen += ", " + field.Name;
				}
			}
			if (handler.objective_dailoug.activeSelf) {
				seen += "\n  objective: " + handler.objective_dailoug.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text;
			}
			if (handler.loadingScreenObject.activeSelf) {
				seen += "\n  " + handler.loadingScreenObject.transform.GetChild (0).GetComponent<Text> ().text;
			}
		}
		if (GameObject.Find ("Hit Sparks") != null) {
			seen += "\n  a spark is there";
		}
		System.Console.WriteLine (seen);
	}
}
