/*
 * Component that only holds a health figure, totalHealth, for other scripts.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour {

	public float totalHealth;
}
