using UnityEngine;

public class SamsungApps_java : MonoBehaviour{
	// False: this is the Google Play build.
	public static bool SamsungApps = false;
}
