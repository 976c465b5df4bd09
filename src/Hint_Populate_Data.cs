/*
 * Cycles a UI Text through random hint_data entries every two seconds, never repeating the
 * previous one, but only if static enableHints is set before Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;




public class Hint_Populate_Data : MonoBehaviour
{
	public string[ ]hint_data;
    
    public int display_hintNumber;
    public int previousHint;

    public static bool enableHints;



    // Use this for initialization
    void Start()
    {
        if (enableHints)
        {
            // -1 matches no index, so the first roll is always shown.
            previousHint = -1;
            StartCoroutine(showHint());
        }
    }

    IEnumerator showHint()
    {
        // The integer overload excludes the max, giving 0 to Length-1.
        display_hintNumber = Random.Range(0, hint_data.Length);
        //get hintnumber, makesure is not same as previous number
        if (display_hintNumber != previousHint)
        {
            //display data
            GetComponent<Text>().text = "Hint: " + hint_data[display_hintNumber];
            //save previous hint
            previousHint = display_hintNumber;

            yield return new WaitForSeconds(2.0f);
            StartCoroutine(showHint());
        }
        else
        {
            // A repeat roll retries on the next frame.
            yield return null;
            StartCoroutine(showHint());
        }
    }
}
