/*
 * Trigger for one side's goal: a ball entering it during GamePlay scores for the opposite team, so
 * a Left goal credits the right team and a Right goal the left team.
 */
using UnityEngine;


public class Goal : MonoBehaviour
{
    public Team team;
   
    
    void OnTriggerEnter2D(Collider2D col)
	{
        
        if (GameManager.Instance.gamestate != GameState.GamePlay)
			return;
        Debug.Log("Goal");
        if (team == Team.Left) {
			
            GameManager.Instance.RightTeamGoal();
            
        } else {
			
            GameManager.Instance.LeftTeamGoal();
           
         }
	}

   
}
