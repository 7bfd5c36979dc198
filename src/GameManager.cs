/*
 * Runs the match loop for two one-button characters and a ball. Play picks a map and background,
 * places the pair at the map's start and sets state PreGamePlay; EnableTwoPlayers then turns
 * physics on and moves to GamePlay, the only state in which Update reads keys and Goal triggers
 * count. A goal or out-of-bounds ball slows time and schedules Reball, which starts the next point
 * or, once a side has SCORE_WIN, hands control back to Update so it calls GameOver. GUIManager,
 * SoundManager and the ad controller are driven from these steps.
 */
using System.Collections;
using UnityEngine;
using Plugin;

public class GameManager : Singleton<GameManager>
{
	/// <summary>
	/// Checked with &gt;= in both Update and Reball, so the first side to 5 points ends the match.
	/// </summary>
	private const int SCORE_WIN = 5;

	public delegate void OnLevelCompleted();

	/// <summary>
	/// Moved, rotated and toggled as one unit; its Rigidbody2D stays kinematic from
	/// SetObjectsVisible until EnableTwoPlayers.
	/// </summary>
	public GameObject couple;
	public Character playerL;
	public Character playerR;
	public Ball ball;

	public int scoreLeftTeam;
	public int scoreRightTeam;

	/// <summary>
	/// Passed to Invoke, which counts scaled time: with timeScale at 0.2 after a goal, 0.5 lasts
	/// about 2.5 real seconds.
	/// </summary>
	public float timeReGoal = 0.5f;
	
	public bool gameStart;

	public GameMode gamemode;
	public GameState gamestate;

	[Header("Backgrounds")]
	public SpriteRenderer background;
     
	[Header("Maps")]
	public Map[] maps;

	public Map currentMap;

    public Sprite[] listBackground;

    
	/// <summary>
	/// Static hook raised at the end of DelayGameOver, after the game-over screen and interstitial
	/// call.
	/// </summary>
	public static OnLevelCompleted onLevelCompleted;
	void Awake ()
	{
		// The profile is loaded before any other start-up step, and the objects are hidden so
		// nothing shows behind the main menu.
		Profile.Instance.Load();
		SetObjectsVisible(false);
	}
	void Start ()
	{   
        ChangeGameState(GameState.MainMenu);    

        SoundManager.Instance.PlayMusic(SoundType.Music);     
	
	}
	
	[ContextMenu("Clear Data")]
	public void ClearData()
	{   
        
		PlayerPrefs.DeleteAll();
       
    }
	
	/// <summary>
	/// Turn character and ball on or off
	/// </summary>
	public void SetObjectsVisible(bool visible)
	{
        couple.SetActive(visible);
		if (visible) 
		{
            
			// Reads currentMap, so RandomMap must have run first, as it does in Play and Reball.
			couple.transform.position = GameManager.Instance.currentMap.startPos.position;
            couple.transform.rotation = Quaternion.identity;
			couple.GetComponent<Rigidbody2D> ().isKinematic = true;

			GUIManager.Instance.gamehud.ShowTapToStart ();
		}
	}
	/// <summary>
	/// Enable physic two characters when start match
	/// </summary>
	public void EnableTwoPlayers()
	{
		// Until this runs the pair hangs frozen under the tap-to-start prompt, and the state is
		// not yet GamePlay.
		couple.GetComponent<Rigidbody2D> ().isKinematic = false;
        gamestate = GameState.GamePlay;
    }

    /// <summary>
    /// Select random background
    /// </summary>
  
    void RandomBackground()
    {
        // Random.Range on ints returns 0 to 19, and values under 10 pick sprite 0, so sprites 0
        // and 1 each have even odds; listBackground needs at least two entries, and entries past
        // index 1 are never chosen.
        background.sprite = listBackground[Random.Range(0, 20) < 10 ? 0:1];
    }
    /// <summary>
    /// Reset position/rotation of both character
    /// </summary>
    public void ResetAllObjects ()
	{

		// Once the match is over, no point is restarted.
		if (gamestate == GameState.GameOver)
			return;

        
		gameStart = true;
		// Undoes the 0.2 slow motion set by a goal or an out-of-bounds ball.
		Time.timeScale = 1.0f;
		playerL.Reset();
		playerR.Reset();
		ball.Reset();

    }
    /// <summary>
    /// Rematch game when GameOver
    /// </summary>
    public void Rematch()
	{

		// Replays the mode of the match that just ended.
		Play (gamemode);
	}

	/// <summary>
	/// Start game
	/// </summary>
	/// <param name="mode">Mode.</param>
	public void Play(GameMode mode = GameMode.OnePlayer)
	{
        // PreGamePlay keeps Update and the Goal triggers idle until EnableTwoPlayers sets
        // GamePlay.
        gamestate = GameState.PreGamePlay;
		gameStart = true;

		scoreLeftTeam = 0;
		scoreRightTeam = 0;

		// The map must be chosen before SetObjectsVisible, which reads its start position.
		RandomMap ();
        RandomBackground();

        SetObjectsVisible (true);
		ResetAllObjects();
		gamemode = mode;
		GUIManager.Instance.gamehud.SetButtonVisivle (mode);

		// In one-player mode the left character is AI and the right one human; TwoPlayer and
		// Misson both give two humans.
		if (gamemode == GameMode.OnePlayer) 
		{
			playerR.isAI = false;
			playerL.isAI = true;

            


        } else
		{
            
            playerR.isAI = false;
			playerL.isAI = false;
		}

        playerL.SetupSkin();

        playerR.SetupSkin();

        // Writes the reset 0 - 0 to the HUD.
        UpdateScore();
    }

	public bool IsGameplay()
	{
		return gamestate == GameState.GamePlay;
	}


	/// <summary>
	/// Random map
	/// </summary>
	public void RandomMap()
	{
       
		// The int overload excludes its upper bound, so any map can be picked; maps must not be
		// empty. All maps are switched off and then only the chosen one is switched back on.
		currentMap = maps [Random.Range (0, maps.Length)];
        for (int i = 0; i < maps.Length; i++)
        {
            maps[i].gameObject.SetActive(false);
        }
        currentMap.gameObject.SetActive (true);
	}
	/// <summary>
	/// Resume game when GamePause
	/// </summary>
	public void Resume()
	{
		gamestate = GameState.GamePlay;
	}


	public void LeftTeamJump()
	{
		// A press makes the character jump; a release puts it back to Sit through the ResetLeg
		// methods.
		playerL.SetState (PlayerState.Jump);
    }
	public void LeftTeamResetLeg()
	{
        
		playerL.SetState (PlayerState.Sit);
    }

	public void RightTeamJump()
	{
		playerR.SetState (PlayerState.Jump);
    }

	public void RightTeamResetLeg()
	{
        
		playerR.SetState (PlayerState.Sit);
    }
       
    /// <summary>
    /// Team Right Goal
    /// </summary>
    public void RightTeamGoal ()
	{
        

        // Several trigger hits in one goal count once, because the first one sets state Goal.
        if (gamestate == GameState.Goal)
			return;
        SoundManager.Instance.PlaySfx(SoundType.Goal);
        gameStart = false;
		scoreRightTeam++;
		// Time slows to a fifth until ResetAllObjects or Reball sets it back to 1.
		Time.timeScale = 0.2f;
		
		UpdateScore ();
		DelayReGoal();
		// Leaving GamePlay stops Update input and the Goal triggers until the next point starts.
		ChangeGameState (GameState.Goal);

		GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.GreenScore);
	}

	/// <summary>
	/// Team Left Goal
	/// </summary>
	public void LeftTeamGoal ()
	{
        
        SoundManager.Instance.PlaySfx(SoundType.Goal);
        gameStart = false;
		scoreLeftTeam++;
		Time.timeScale = 0.2f;

		UpdateScore ();
		DelayReGoal();
		ChangeGameState (GameState.Goal);

		GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.YellowScore);
	}

	public void UpdateScore()
	{
		GUIManager.Instance.gamehud.txtLeftScore.text = scoreLeftTeam.ToString();
		GUIManager.Instance.gamehud.txtRightScore.text = scoreRightTeam.ToString();
	}

	public void DelayReGoal()
	{
		// Reball is called by name, so renaming that method would stop points from restarting
		// without any error.
		Invoke ("Reball", timeReGoal);
	}

	void Update ()
	{
		// Input and win checks run only during live play.
		if (gamestate != GameState.GamePlay)
			return;

		/**************Test***********/
		if (Input.GetKeyDown (KeyCode.Q)) {
			LeftTeamJump ();
		}
		if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
			RightTeamJump ();
		}
        
      
        
		//Reset not pressed buttons.
			
		if (Input.GetKeyUp (KeyCode.Q)) {
			LeftTeamResetLeg ();
		}
		if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
			RightTeamResetLeg ();

        
        // Trace: at 4 - 4 the right side scores, the state becomes Goal and Update pauses; Reball
        // then sees 5, restores GamePlay and timeScale 1 without a reset, and the next Update
        // calls GameOver(Team.Right).
        if (scoreLeftTeam >= SCORE_WIN) {
			GameOver(Team.Left);
		} else if (scoreRightTeam >= SCORE_WIN)
        {
			GameOver(Team.Right);
		}
	}

	/// <summary>
	/// Game Over - mode play.
	/// </summary>
	/// <param name="teamWin">Team win.</param>
	public void GameOver(Team teamWin)
	{
		
		
		// Set first so that Update stops calling GameOver and Reball and ResetAllObjects return
		// early.
		gamestate = GameState.GameOver;
		StartCoroutine (DelayGameOver (teamWin));
        SoundManager.Instance.PlaySfx(SoundType.GameOver);


    }

	IEnumerator DelayGameOver(Team teamWin)
	{
		// WaitForSeconds counts scaled time, which Reball has already set back to 1 here.
		yield return new WaitForSeconds(0.3f);
		GUIManager.Instance.ShowGameOver(teamWin);
		AdmobController.instance.showInterstitialWithCount();
		
		if (onLevelCompleted != null)
			onLevelCompleted();
	}

	/// <summary>
	/// Raises the out of bound event.
	/// </summary>
	public void OutOfBound()
	{
		Debug.Log ("OutOfBound");
		// Same slow motion and restart as a goal, but neither score changes.
		Time.timeScale = 0.2f;
		gameStart = false;

		GUIManager.Instance.gamehud.OnTextVisible(GameHud.TextAnimation.YellowScore);
		Invoke("Reball", timeReGoal);
	}

    /// <summary>
    /// Reset ball to start game
    /// </summary>
    public void Reball()
	{
		// Once a side has reached SCORE_WIN, no new point starts; normal time and GamePlay are
		// restored so Update can end the match.
		if (scoreLeftTeam >= SCORE_WIN || scoreRightTeam >= SCORE_WIN) 
		{
			Time.timeScale = 1.0f;
			gamestate = GameState.GamePlay;

			return;
		}


		if (gamestate == GameState.GameOver)
			return;

		gameStart = true;
        // Each new point gets a fresh map and background.
        RandomMap();
        RandomBackground();
        SetObjectsVisible (true);

		ResetAllObjects ();
	}

    /// <summary>
    /// Changes the game state.
    /// </summary>
    /// <param name="state">GameState.</param>
    #region Change GameState

    public void ChangeGameState(GameState state, GameMode mode = GameMode.OnePlayer)
    {
        // A request for the current state does nothing, so a case's work never runs twice in a
        // row.
        if (state == gamestate)
            return;
        gamestate = state;
        switch (state) 
        {
		case GameState.GamePlay:
                GUIManager.Instance.ShowGameHud();
                // Play sets the state straight to PreGamePlay; this case is the only one that uses
                // the mode argument.
                Play(mode);
                break;
          	
		case GameState.MainMenu:
                SetObjectsVisible(false);
                GUIManager.Instance.ShowMainMenu();
                break;
          	
		case GameState.Pause:
                GUIManager.Instance.ShowPause(true);
			break;
          	
		// GameOver and Goal need no extra work here because their callers do it.
		case GameState.GameOver:
			break;
		
		case GameState.Goal:
              	
			break;
		case GameState.OutOfBound:
            		OutOfBound();
			break;
        }
    }
    #endregion
}

/// <summary>
/// Update and the Goal triggers act only in GamePlay; every other state blocks them.
/// </summary>
public enum GameState
{
    MainMenu,
	PreGamePlay,
    GamePlay,
    Pause,
    GameOver,
	Goal,
    OutOfBound
}

public enum GameMode
{
    OnePlayer,
    TwoPlayer,
    /// <summary>
    /// Play treats this mode like TwoPlayer.
    /// </summary>
    Misson
}
