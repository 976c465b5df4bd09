/*
 * Component that only holds the robot's currentHealth for other scripts.
 */
using UnityEngine;

public class RobotController : MonoBehaviour {

	public float currentHealth;
}
