/*
 * Flies the ship around the sphere's center from WASD input, using velocities that build each
 * frame and decay by multiplication, and tracks health with a short invincibility window after
 * each hit, during which the ship mesh blinks.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	public int health = 10;
	public float invincibilityLength = 1.0f;
	/// <summary>
	/// Starts far in the past so the invincibility window is already over at time zero.
	/// </summary>
	private float damageTimer = -10.0f;

	public float accelerationRate = 1.0f;
	public float rotationRate = 10.0f;
	public float maxSpeed = 50.0f;
	public float maxRotationSpeed = 150.0f;
	public float velocityFalloff = 0.9f;
	public float rotationFalloff = 0.8f;

	public float sideMovementFactor = 0.67f;
	public float backMovementFactor = 0.5f;

	private Transform world;
	private Vector2 velocity = Vector2.zero;
	private Vector3 velocityRotation = Vector3.zero;

	void Start () 
	{
		world = GameObject.Find("pSphere1").transform;
		
	}
	
	void Update () 
	{
		if(Input.GetKey(KeyCode.W))
		{
			if(velocity.y < 0)
			{
				// Pressing against the current motion first damps it, so reversing slows down
				// before speeding up the other way.
				velocity *= velocityFalloff;
			}
			if(velocity.y < maxSpeed)
			{
				velocity.y += accelerationRate;
			}
		}
		if(Input.GetKey(KeyCode.S))
		{
			if(velocity.y > 0)
			{
				velocity *= velocityFalloff;
			}
			// Backward speed caps at maxSpeed times backMovementFactor, 25 with the defaults.
			if(velocity.y > -maxSpeed * backMovementFactor)
			{
				velocity.y -= accelerationRate * backMovementFactor;
			}
		}
		if(!Input.GetKey(KeyCode.W) &&
		   !Input.GetKey(KeyCode.S) &&
		   !Input.GetKey(KeyCode.A) &&
		   !Input.GetKey(KeyCode.D))
		{
			velocity *= velocityFalloff;
		}

		if(Input.GetKey(KeyCode.A))
		{
			if(velocityRotation.z < 0)
			{
				velocityRotation *= velocityFalloff;
			}
			if(velocityRotation.z < maxRotationSpeed)
			{
				velocityRotation.z +=  rotationRate;
			}
		}
		if(Input.GetKey(KeyCode.D))
		{
			if(velocityRotation.z > 0)
			{
				velocityRotation *= velocityFalloff;
			}
			if(velocityRotation.z > -maxRotationSpeed)
			{
				velocityRotation.z -=  rotationRate;
			}
		}
		if(!Input.GetKey(KeyCode.A) && 
		   !Input.GetKey(KeyCode.D))
		{
			velocityRotation *= rotationFalloff;
		}

		if(health <= 0)
		{
			Application.LoadLevel(0);
		}
		
		if(damageTimer > Time.time - invincibilityLength)
		{
			// The parity of time times 15 flips every fifteenth of a second, making the mesh
			// blink.
			if(((int)(Time.time * 15)) % 2 == 1)
			{
				GameObject.Find("Ship_Mesh1").GetComponent<Renderer>().enabled = false;
			}
			else
			{
				GameObject.Find("Ship_Mesh1").GetComponent<Renderer>().enabled = true;
			}
		}
		else
		{
			GameObject.Find("Ship_Mesh1").GetComponent<Renderer>().enabled = true;
		}

		// Rotating about the sphere's center along the ship's own right axis moves it over the
		// surface rather than straight through space.
		transform.RotateAround(world.position, transform.right, velocity.y * Time.deltaTime);
		transform.RotateAround(world.position, transform.forward, velocity.x * Time.deltaTime);
		transform.Rotate(velocityRotation * Time.deltaTime, Space.Self);
		
		Debug.DrawLine (transform.position, transform.position + transform.forward * 20);
	}

	void OnTriggerStay(Collider other)
	{
		// Any collider other than the world costs one health, at most once per invincibilityLength
		// seconds.
		if(other.transform != world && damageTimer <= Time.time - invincibilityLength)
		{
			health--;
			damageTimer = Time.time;
		}
	}

	void OnGUI()
	{
		GUI.Box(new Rect(10, 10, 100, 90), "Health");
		GUI.Label(new Rect(50, 30, 100, 50), health.ToString());
	}
}
