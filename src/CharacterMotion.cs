/*
 * Each frame, reads the horizontal input axis, turns the character to face left (180 degrees) or
 * right (0 degrees), and passes the input's magnitude to the animator's Forward parameter. Zero
 * input keeps the last facing.
 */
using UnityEngine;


public class CharacterMotion : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		float dir = Input.GetAxis("Horizontal");

		Vector3 localRot = transform.localEulerAngles;
		if (dir < 0)
		{
			localRot.y = 180;
		}
		if (dir > 0)
		{
			localRot.y = 0;
		}

		transform.localRotation = Quaternion.Euler(localRot);

		animator.SetFloat("Forward", Mathf.Abs(dir));
	}
}
