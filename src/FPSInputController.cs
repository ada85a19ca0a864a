using UnityEngine;

public class FPSInputController : MonoBehaviour {
	// Read by ActivationCodeHitDown. Pausing disables this script, so no attack is read then.
	public static bool attack;

	void Update () {
		attack = Input.GetButton("Fire1");
	}
}
