using UnityEngine;

/// <summary>
/// The player's movement controller. The level scripts switch it off while paused or after game
/// over and back on when play resumes.
/// </summary>
public class FPSController : MonoBehaviour {
}
