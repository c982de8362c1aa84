/*
 * Holds the camera on the ray from the sphere's center through the player, facing the center.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{
	private Transform world;
	private Transform target;

	public float distance = 1.0f;
	
	void Start () 
	{
		world = GameObject.Find("pSphere1").transform;
		target = GameObject.Find ("Player").transform;
		// With distance 1 the camera sits twice as far from the center as the player.
		transform.position = world.position + (target.position - world.position) * 2 * distance;
		transform.LookAt (world.position);
	}
	
	void Update () 
	{
		transform.position = world.position + (target.position - world.position) * 2 * distance;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
		transform.LookAt (world.position);
		transform.parent = target;
	}
}
