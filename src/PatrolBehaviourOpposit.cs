/*
 * Moves a rigidbody creature around a cycle of patrol points, switching between moving and waiting
 * states. Each Update turns _me toward the current point, steps the rigidbody at terrain height,
 * then runs the handler for the current state. Coming within 5 units of the point starts a random
 * wait, and when the wait runs out the index moves on to the next point, wrapping to 0. LateUpdate
 * snaps the transform to the terrain height after all movement. The code reads indices 0 and 1
 * directly, so patrolPoints needs at least two entries.
 */
using UnityEngine;

public class PatrolBehaviourOpposit : MonoBehaviour
{
	private enum PatrolBehaviorState
	{
		MovingToNextPatrolPoint,
		WaitingForNextMove
	}
	
	public Transform[] patrolPoints;
	private PatrolBehaviorState patrolBehaviorState;
	private int patrolPointIndex = 0;
	
	public float patrolWalkSpeed = 2.0f;
	public float delayAtPatrolPointMin = 2.0f;
	public float delayAtPatrolPointMax = 5.0f;
	/// <summary>
	/// -1 means no wait is pending, and Start sets it back to this value.
	/// </summary>
	private float timeToWaitBeforeNextMove = -1;
	
	public AudioClip roar4LegsSound;
	public AudioClip roar2LegsSound;
	public float enemyHeight;
	public Transform _me;
	
	
	
	void PlayRandomWalkAnimation ()
	{
	}
	
	void PlayRandomIdleAnimation ()
	{
	}
	private void PlayAudioClipAnimalHit(AudioClip clip, Vector3 position, float volume)
	{
		// Plays the clip from a temporary object at the given position, which is destroyed once
		// the clip's length has passed.
		var newGameObject = new GameObject("Animal Hit");
		newGameObject.transform.position = position;
		var tempSource = (AudioSource)newGameObject.AddComponent(typeof(AudioSource)) ;
		tempSource.clip = clip;
		tempSource.volume = volume;
		tempSource.minDistance = 150;
		tempSource.Play();
		Destroy(newGameObject,clip.length); 
	}
	
	
	void Start ()
	{
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1;
		PlayRandomWalkAnimation();
	}
	
	Vector3 GetCurrentDestination ()
	{
		return patrolPoints[patrolPointIndex].position;
	}
	
	private void ChooseNextDestination ()
	{		
		
		patrolPointIndex++;
		// Wraps the index; with 3 points, index 2 goes to 3 and then resets to 0.
		if (patrolPointIndex >= patrolPoints.GetLength(0))
		{
			patrolPointIndex = 0;
		}
	}
	
	private void UpdateMovingToNextPatrolPoint ()
	{
		// Turn towards the destination
		Vector3 destination = GetCurrentDestination();
		// Setting forward first makes the Translate step below move along the line toward the
		// destination.
		transform.forward = destination - transform.position;
		
		// Move towards the destination
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
		
		// These LookAt calls replace the facing set above, and they index patrolPoints[1]
		// directly.
		if(patrolPointIndex == 0)
		{
			transform.LookAt(patrolPoints[1]);
		}
		if(patrolPointIndex == 1)
		{
			transform.LookAt(patrolPoints[0]);
		}
		
		// If we've reached the destination, then start waiting for the next move
		if ((GetCurrentDestination() - transform.position).magnitude < 5)
		{
			// With the defaults, the wait is a random float from 2 to 5 seconds.
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
			
			PlayRandomIdleAnimation();
		}
	}
	
	private void UpdateWaitingForNextMove ()
	{
		// Update how long we have to wait
		timeToWaitBeforeNextMove -= Time.deltaTime;
		if (timeToWaitBeforeNextMove < 0)
		{
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
			
			PlayRandomWalkAnimation();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
		// The slerp factor is deltaTime times 9; at 60 fps this covers about 0.15 of the remaining
		// angle each frame.
		_me.rotation = Quaternion.Slerp(_me.rotation,Quaternion.LookRotation(GetCurrentDestination()-_me.position),Time.deltaTime * 9.0f);
		// Keeps only yaw, so the creature stays upright on slopes.
		_me.eulerAngles = new Vector3(0,_me.eulerAngles.y, 0);
		
		// No step while waiting at a patrol point; the terrain height is still applied.
		Vector3 framedis = _me.TransformDirection(0, 0, patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint ? patrolWalkSpeed : 0);
		// The height comes from the terrain under the rigidbody, and the step is added in world
		// space because TransformDirection converts it.
		rigidbody.MovePosition(new Vector3(rigidbody.position.x,
		                                   Terrain.activeTerrain.SampleHeight(rigidbody.position),
		                                   rigidbody.position.z) + framedis * Time.deltaTime);
		
		
		// Update this creature's behavior
		if (patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint)
		{
			UpdateMovingToNextPatrolPoint();
		}
		else if (patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove)
		{
			UpdateWaitingForNextMove();
		}
	}
	
	void LateUpdate ()
	{
		//calculate hight of terrain at every step
		transform.position = new Vector3(transform.position.x, Terrain.activeTerrain.SampleHeight(transform.position), transform.position.z);
	}
	
}
