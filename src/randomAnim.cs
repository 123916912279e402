/*
 * Starts the Animator's current state at a random normalized time, so instances are out of step.
 */
using UnityEngine;

public class randomAnim : MonoBehaviour {

	// Use this for initialization
	protected virtual void Start () {

        Animator anim = GetComponent<Animator>();

        anim.ForceStateNormalizedTime(Random.Range(0.0f, 1.0f));

	}

}
