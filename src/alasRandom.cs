/*
 * Gives this object's Animator a random playback speed from 0.8 to 1.2 at start.
 */
using UnityEngine;

public class alasRandom : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		animator.speed = Random.Range(0.8f,1.2f);

	}


}
