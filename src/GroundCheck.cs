/*
 * Keeps a character's grounded flag in step with contact against objects tagged Ground: set on
 * contact and cleared when that contact ends.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour {
	public Character character;

	void OnCollisionEnter2D(Collision2D col)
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
