/*
 * Spins the world toward a random direction chosen anew every rotationLength seconds, faster as
 * the score grows, and shows the score.
 */
using UnityEngine;

public class WorldController : MonoBehaviour 
{
	public float baseRotationSpeed = 10;
	private float rotationSpeed;
	public float rotationLength = 5;
	public float scoreSpeedDivider = 50;
	public float maxRotationIncrease = 1.0f;

	private Vector3 targetRotation = Vector3.zero;
	private Vector3 currRotation = Vector3.zero;
	public float rotationSnap = 2.0f;

	private float rotationTimer;
	
	private long score;
	public int scoreTimer;
	public long scoreFactor = 5;
	public int scoreFactorIncreaseTime = 10;
	public int scoreFactorIncreaseAmount = 2;
	private int scoreFactorTimer;
	
	
	void Start () 
	{
		scoreFactorTimer = scoreFactorIncreaseTime;
	}
	
	void Update () 
	{
		if(rotationTimer < Time.time - rotationLength)
		{
			rotationTimer = Time.time;
			// Euler angles of a random rotation, scaled to unit length, give the spin axis that
			// the current rotation eases toward.
			targetRotation = Random.rotation.eulerAngles.normalized;
		}
		// Adds score only on the first frame of each new whole second.
		if(scoreTimer != (int)Time.time)
		{
			score += scoreFactor;
		}  
		if(scoreFactorTimer < Time.time)
		{
			// With the defaults, the per-second gain goes 5, 10, 20, doubling every 10 seconds.
			scoreFactor *= scoreFactorIncreaseAmount;
			scoreFactorTimer += scoreFactorIncreaseTime;
		}
		rotationSpeed = baseRotationSpeed + (score / scoreSpeedDivider);
		scoreTimer = (int) Time.time;

		currRotation = iTween.Vector3Update(currRotation, targetRotation, rotationSnap);
		transform.Rotate(currRotation * rotationSpeed * Time.deltaTime, Space.Self);
	}

	void OnGUI()
	{
		GUI.Box(new Rect(Screen.width - 10 - 100, 10, 100, 90), "Score");
		GUI.Label(new Rect(Screen.width - 75, 30, 100, 50), score.ToString());
	}
}
