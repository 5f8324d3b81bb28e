using UnityEngine;

public class EndMission : MonoBehaviour{
	// Boosts and points are on unless a mission turns them off.
	public static bool EnableBoost = true;
	public static bool EnablePoints = true;
}
