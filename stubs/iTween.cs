// A small working replacement for iTween: only what WorldController and camScript call.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3 shakeAmount;
	float shakeEnd;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// Eases current toward target at speed per second.
	public static Vector3 Vector3Update(Vector3 current, Vector3 target, float speed)
	{
		return current + (target - current) * (speed * Time.deltaTime);
	}

	// Eases the object toward "position" so that it would arrive in about "time" seconds.
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		target.transform.position = position + ((Vector3)args["position"] - position) * (Time.deltaTime / (float)args["time"]);
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween shake = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		shake.shakeAmount = amount;
		shake.shakeEnd = Time.time + time;
	}

	// Jolts the object by up to shakeAmount on each axis every frame until shakeEnd.
	void Update()
	{
		if (Time.time < shakeEnd)
		{
			Vector3 a = shakeAmount;
			transform.position += new Vector3(Random.Range(-a.x, a.x), Random.Range(-a.y, a.y), Random.Range(-a.z, a.z));
		}
	}
}
