using UnityEngine;

public class Gun : MonoBehaviour {
	// Set by GunHanddle; GamePlay and GamePlay1 draw the zoom look for one pass and clear it.
	public static bool isZoomClicked;
}
