/*
 * Turns a Fire2 press into the shared flag Gun.isZoomClicked.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {

	void Update () {
		if (Input.GetButtonDown("Fire2"))
		{
			Gun.isZoomClicked = true;
		}
	}
}
