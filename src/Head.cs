using UnityEngine;

public class Head : MonoBehaviour {

	public Character character;

	/// <summary>
	/// A character whose head touches the ground dies, and the point goes to the team named by its
	/// own team field.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{

		if (character.isDead)
			return;

		// Head contacts during reset, pause or a resolving goal do not count.
		if (!GameManager.Instance.IsGameplay ())
			return;

		if (col.gameObject.CompareTag("Ground"))
		{
			character.Dead(col.contacts[0].point);
			if (character.team == Team.Right) {
				GameManager.Instance.RightTeamGoal();
			} else {
				GameManager.Instance.LeftTeamGoal();
			}
		}
	}
}
