using UnityEngine;

public class Head : MonoBehaviour {

	public Character character;

	/// <summary>
	/// A character whose head touches the ground dies, and the point goes to the other team.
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
				GameManager.Instance.LeftTeamGoal();
			} else {
				GameManager.Instance.RightTeamGoal();
			}
		}
	}
}
