/*
 * Holds the skin sets for each team and returns either a random skin or one picked by index from
 * the team's array.
 */
using UnityEngine;


public class SkinManager : Singleton<SkinManager>
{   
    [Header("Left Team")]
	public Skin[] skinsL;
	[Header("Right Team")]
    public Skin[] skinsR;
    public int currentSkin;
    
	public const int MAX_SKIN = 3;
	
	void Awake ()
	{
	

        currentSkin = 0;
	}

   
	/// <summary>
    /// Select random skin
    /// </summary>
    /// <param name="team">Team.</param>
    public Skin RandomSkin(Team team)
	{
		// This default is overwritten on both branches, but it still needs skinsL to be non-empty
		// even for right-team calls.
		Skin skin = skinsL[0];
		if (team == Team.Left) 
		{
            skin = skinsL[Random.Range(0,skinsL.Length)];
        } else {
            skin = skinsR[Random.Range(0,skinsR.Length)];
            
        }
		return skin;
	}


    public Skin GetSkin(Team team,int  id)
    {
        Skin skin = skinsL[0];
        if (team == Team.Left)
        {
            // The id is not range-checked, so a value outside the array throws
            // IndexOutOfRangeException.
            skin = skinsL[id];
        }
        else
        {
            skin = skinsR[id];

        }
        return skin;
    }

  
   
}

/// <summary>
/// Serializable so the skin arrays can be filled in the Inspector.
/// </summary>
[System.Serializable]
public class Skin
{
    public Sprite body;
    public Sprite leg1;
    public Sprite leg2;
}
