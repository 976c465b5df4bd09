using UnityEngine;
using System.Collections;

public class HitParticles_Enabler : MonoBehaviour {


	// Use this for initialization
	void Start () 
    {
        //this is used to destory the spawned in spark effect
        StartCoroutine(delayed_DestorySparks());
	}

    IEnumerator delayed_DestorySparks()
    {
        // Gives the spark effect two seconds to play before the object is removed.
        yield return new WaitForSeconds(2.0f);
        Destroy(gameObject);
    }
}
