// Stand-in for the resetter of Unity's sample assets, which Jutikliai calls: own small replacement, called members only.
using System.Collections;
using UnityEngine;

public class ObjectResetter : MonoBehaviour
{
	Vector3 startPosition;
	Quaternion startRotation;

	void Start()
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	/// <summary>Puts the object back where it stood at Start once delay seconds have passed.</summary>
	public void DelayedReset(float delay)
	{
		StartCoroutine(ResetAfter(delay));
	}

	IEnumerator ResetAfter(float delay)
	{
		yield return new WaitForSeconds(delay);
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
