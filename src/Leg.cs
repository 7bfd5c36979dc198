/*
 * Marks the character grounded while a leg touches an object tagged Ground and clears the flag
 * when the leg leaves it.
 */
using UnityEngine;

public class Leg : MonoBehaviour {

	public Character character;

	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Ground"))
		{

			character.grounded = true;
		}
	}
	/// <summary>
	/// Sets the flag again on every step of contact, so an exit from another collider sharing this
	/// flag cannot leave it false while this leg still touches ground.
	/// </summary>
	void OnCollisionStay2D(Collision2D col)
	{

		if (col.gameObject.CompareTag("Ground"))
		{
			character.grounded = true;
	
		}
	}
	void OnCollisionExit2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Ground"))
		{
			character.grounded = false;

		}
	}
}
