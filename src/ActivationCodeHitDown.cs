/*
 * Each frame that FPSInputController.attack is true, hands control from PatrolBehaviorVar to
 * TestingAI_stand_var by switching which one is enabled.
 */
using UnityEngine;

public class ActivationCodeHitDown : MonoBehaviour {
	public PatrolBehaviourOpposit PatrolBehaviorVar;
	public MarineTroopHitDownToRun TestingAI_stand_var;

	void Start () {
	
	}
		// Update is called once per frame
	void Update () {
		// Nothing here resets the flag, so the switch repeats every frame while it stays set.
		if (FPSInputController.attack)
		{
			TestingAI_stand_var.enabled = true;
			PatrolBehaviorVar.enabled = false;
	    	}
	}
}
