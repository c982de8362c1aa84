/*
 * Moves this object to the player's position plus offset each frame, either directly or eased by
 * iTween over speed seconds when lag is set.
 */
using UnityEngine;

public class camScript : MonoBehaviour {
	
	private Vector3 playerPos;
	private Vector3 targetPosition = Vector3.zero;
	public GameObject player;
	public Vector3 offset = Vector3.zero;
	public bool lag;
	public float speed;
	public GameObject cam;
	public float shakeSpeed;
	public iTween.EaseType easeType;

	
	// Update is called once per frame
	void Update () {
		
		
		targetPosition = player.transform.position + offset;
		
		
		if(lag)
		{
			iTween.MoveUpdate(gameObject, iTween.Hash("position",targetPosition,"time",speed));
		}
		else
		{
			transform.position = targetPosition;
		}
		
		if(Input.GetKey("space"))
		{
			// Holding space shakes it by up to 0.2 units on x and z.
			iTween.ShakePosition(gameObject, new Vector3(Random.Range(-0.2f, 0.2f),0,Random.Range(-0.2f, 0.2f)), shakeSpeed);
		}
	}
	
}
