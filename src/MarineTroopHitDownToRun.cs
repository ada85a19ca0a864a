using UnityEngine;

/// <summary>
/// Switched on by ActivationCodeHitDown once the player attacks: the troop runs at the player and,
/// in reach, hits him every frame.
/// </summary>
public class MarineTroopHitDownToRun : MonoBehaviour {
	// Read by GamePlay and GamePlay1 for the hit flash, which clears it.
	public static bool isAttacked;
	public Transform player;
	public float runSpeed = 6.0f;
	public float reach = 2.0f;
	public float damagePerSecond = 100.0f;

	void Update () {
		if (Vector3.Distance(transform.position, player.position) > reach)
		{
			transform.LookAt(player);
			transform.Translate(Vector3.forward * runSpeed * Time.deltaTime);
		}
		else
		{
			isAttacked = true;
			GamePlay.playerHealth -= damagePerSecond * Time.deltaTime;
		}
	}
}
