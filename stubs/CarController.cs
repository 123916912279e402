// Stand-in for the car of Unity's sample assets, which carControl drives: own small replacement, called members only.
using UnityEngine;

public class CarController : MonoBehaviour
{
	public float turnSpeed = 90f;
	public float speed = 10f;

	/// <summary>Turns by steering (-1 to 1) and drives forward or back by accel (-1 to 1), for this frame's time.</summary>
	public void Move(float steering, float accel)
	{
		transform.Rotate(new Vector3(0, steering * turnSpeed * Time.deltaTime, 0));
		transform.position = transform.position + transform.forward * (accel * speed * Time.deltaTime);
	}
}
