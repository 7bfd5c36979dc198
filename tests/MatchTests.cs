/*
 * Checks a match from setup to game over by calling the GUI panels' button handlers, each test
 * starting on a fresh scene and data folder that GameTest prepares. A test starts a match with
 * StartMatch and often acts once before Kickoff, to show that input, goals and deaths count only
 * once play has begun. It then drives contacts and goal entries through Engine and time through
 * Wait, and reads the results off GameManager.Instance and GUIManager.Instance.
 */
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
    /// <summary>
    /// Read as a Vector2 through the implicit conversion, so comparisons of this value ignore z.
    /// </summary>
    static Vector2 BallAt => Game.ball.transform.position;
    static bool BallHeld => Game.ball.GetComponent<Rigidbody2D>().isKinematic;

    [Fact]
    public void OnePlayerMatchIsSetUpForTheTap()
    {
        StartMatch(GameMode.OnePlayer);
        var hud = Gui.gamehud;
        Assert.True(hud.gameObject.activeSelf && hud.btnRight.activeSelf && hud.tapToStart.activeSelf);
        // With one player the left side is played by the AI, so only the right button is shown.
        Assert.False(hud.btnLeft.activeSelf);
        Assert.True(Game.playerL.isAI);
        Assert.False(Game.playerR.isAI);
        // With no other skin chosen the right player wears skin 0, whose body sprite is named R0
        // body.
        Assert.Equal("R0 body", Game.playerR.body.sprite.name);
        Assert.Single(Game.maps, m => m.gameObject.activeSelf);
        Assert.True(Game.currentMap.gameObject.activeSelf);
        Assert.Contains(Game.background.sprite, Game.listBackground);
        // Cast to Vector2 so that only the x and y of the two positions must match.
        Assert.Equal((Vector2)Game.currentMap.startPos.position, (Vector2)Game.couple.transform.position);
        Assert.True(Game.couple.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(("0", "0"), (hud.txtLeftScore.text, hud.txtRightScore.text));
        Assert.Equal(GameState.PreGamePlay, Game.gamestate);
    }

    [Fact]
    public void TwoPlayerMatchHasBothButtonsAndNoAI()
    {
        StartMatch(GameMode.TwoPlayer);
        Assert.True(Gui.gamehud.btnLeft.activeSelf && Gui.gamehud.btnRight.activeSelf);
        Assert.False(Game.playerL.isAI || Game.playerR.isAI);
    }

    [Fact]
    public void TapToStartReleasesTheCoupleIntoPlay()
    {
        StartMatch(GameMode.TwoPlayer);
        Kickoff();
        Assert.Equal(GameState.GamePlay, Game.gamestate);
        Assert.False(Game.couple.GetComponent<Rigidbody2D>().isKinematic);
        Assert.False(Gui.gamehud.tapToStart.activeSelf);
    }

    [Fact]
    public void ButtonsAndKeysOpenTheLegsInPlayOnly()
    {
        StartMatch(GameMode.TwoPlayer);
        // Before the tap the button has no effect, so Leg1 stays at its resting angle above 30.
        Gui.gamehud.BtnRightDown();
        Wait(0.3f);
        var right = Game.playerR;
        Assert.True(right.hingeJointLeg1.jointAngle > 30);

        Kickoff();
        // Grounds the right player, as OnlyTheGroundGroundsAPlayer checks, before the button is
        // pressed.
        Engine.Hit(Find("PlayerR/Leg1"), Find("Ground"));
        Gui.gamehud.BtnRightDown();
        Wait(0.3f);
        Assert.True(right.hingeJointLeg1.jointAngle < 0 && right.hingeJointLeg2.jointAngle > 0);
        Assert.True(right.thisRigidbody.velocity.y > 0);
        Gui.gamehud.BtnRightUp();
        Wait(0.3f);
        Assert.True(right.hingeJointLeg1.jointAngle > 30 && right.hingeJointLeg2.jointAngle < -30);

        // Q drives the left player and the up arrow the right one. Both are held together here,
        // and Q is then released alone, so only the left player swings back while the right one
        // stays open.
        Input.Press(KeyCode.Q, true);
        Input.Press(KeyCode.UpArrow, true);
        Wait(0.3f);
        Assert.True(Game.playerL.hingeJointLeg1.jointAngle > 0 && Game.playerL.hingeJointLeg2.jointAngle < 0);
        Assert.True(right.hingeJointLeg1.jointAngle < 0);
        Input.Press(KeyCode.Q, false);
        Wait(0.3f);
        // The left player's Leg1 rests below -30, mirroring the right player's, whose Leg1 rests
        // above 30.
        Assert.True(Game.playerL.hingeJointLeg1.jointAngle < -30);
    }

    [Fact]
    public void OnlyTheGroundGroundsAPlayer()
    {
        StartMatch(GameMode.TwoPlayer);
        var player = Game.playerR;
        Engine.Hit(Find("PlayerR/Leg2"), Find("Ball"));
        Assert.False(player.grounded);
        Engine.Hit(Find("PlayerR/Leg2"), Find("Ground"));
        Assert.True(player.grounded);
        Engine.Part(Find("PlayerR/Leg2"), Find("Ground"));
        Assert.False(player.grounded);
        // Body contact with the ground grounds the player as a leg does. Parting from the ball
        // afterwards leaves it grounded, and only parting from the ground clears it.
        Engine.Hit(Find("PlayerR"), Find("Ground"));
        Assert.True(player.grounded);
        Engine.Part(Find("PlayerR"), Find("Ball"));
        Assert.True(player.grounded);
        Engine.Part(Find("PlayerR"), Find("Ground"));
        Assert.False(player.grounded);
    }

    [Fact]
    public void TheAIJumpsOnItsTimerOnceInPlay()
    {
        StartMatch(GameMode.OnePlayer);
        Wait(2);
        var legs = Game.playerL.hingeJointLeg1;
        // Two seconds before the tap the AI's legs are still at rest, so its timer does not act in
        // PreGamePlay.
        Assert.True(legs.jointAngle < -30);
        Kickoff();
        Wait(0.8f);
        // Still closed 0.8 seconds after the tap but open at 1.2, so the AI's first jump comes
        // between those two times.
        Assert.True(legs.jointAngle < -30);
        Wait(0.4f);
        Assert.True(legs.jointAngle > 0);
    }

    [Fact]
    public void AGoalScoresForTheOtherSideAndResetsForANewTap()
    {
        StartMatch(GameMode.TwoPlayer);
        var start = BallAt;
        // Entering a goal before the tap scores nothing.
        Engine.Enter(Find("GoalLeft"), Find("Ball"));
        Assert.Equal(0, Game.scoreRightTeam);

        Kickoff();
        Wait(1.5f);
        // Nothing is simulated, so the ball is moved by hand before it enters the goal.
        Game.ball.transform.position = new Vector3(-6, -2);
        Engine.Enter(Find("GoalLeft"), Find("Ball"));
        // Entering twice adds only one point. A ball in the left goal scores for the right team.
        Engine.Enter(Find("GoalLeft"), Find("Ball"));
        Assert.Equal(1, Game.scoreRightTeam);
        Assert.Equal("1", Gui.gamehud.txtRightScore.text);
        // After a goal time runs at 0.2 and the green score panel shows. The yellow one is for out
        // of bounds.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(Gui.gamehud.greenscore.gameObject.activeSelf);
        Wait(0.05f);
        Assert.True(Gui.gamehud.textAnim.localPosition.y < 600);

        // Three seconds later time is back to 1, and the ball is held again at its start until the
        // next tap.
        Wait(3);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(start, BallAt);
        Assert.True(BallHeld && Gui.gamehud.tapToStart.activeSelf);
        Kickoff();
        // The right goal scores for the left team.
        Engine.Enter(Find("GoalRight"), Find("Ball"));
        Assert.Equal(1, Game.scoreLeftTeam);
    }

    [Fact]
    public void AHeadOnTheGroundScoresForTheOtherSideOnce()
    {
        StartMatch(GameMode.TwoPlayer);
        Engine.Hit(Find("PlayerR/Head"), Find("Ground"));
        Assert.False(Game.playerR.isDead);

        Kickoff();
        Engine.Hit(Find("PlayerR/Head"), Find("Ground"));
        Assert.True(Game.playerR.isDead && Game.playerR.fxDead.isPlaying);
        Assert.Equal((0, 1), (Game.scoreRightTeam, Game.scoreLeftTeam));
        // With the state forced back to play, a second head hit on the player who is already dead
        // still scores nothing.
        Game.gamestate = GameState.GamePlay;
        Engine.Hit(Find("PlayerR/Head"), Find("Ground"));
        Assert.Equal(1, Game.scoreLeftTeam);
    }

    [Fact]
    public void TheBallOutOfBoundsIsPutBack()
    {
        StartMatch(GameMode.TwoPlayer);
        var start = BallAt;
        Kickoff();
        // A position of x 8 counts as out of bounds on the next Frame.
        Game.ball.transform.position = new Vector3(8, 0);
        Frame();
        Assert.Equal(GameState.OutOfBound, Game.gamestate);
        Assert.True(Gui.gamehud.yellowscore.gameObject.activeSelf);
        Wait(3);
        Assert.Equal(start, BallAt);
        Kickoff();
        // After the reset and a new tap, play continues and the ball is no longer held.
        Wait(1.5f);
        Assert.Equal(GameState.GamePlay, Game.gamestate);
        Assert.False(BallHeld);
    }

    [Fact]
    public void FiveGoalsWinAndTheGameOverPanelLeadsOn()
    {
        StartMatch(GameMode.TwoPlayer);
        for (int goal = 0; goal < 5; goal++)
        {
            Kickoff();
            Engine.Enter(Find("GoalLeft"), Find("Ball"));
            // Three seconds lets each reset finish before the next tap.
            Wait(3);
        }
        Wait(0.6f);
        Assert.Equal(GameState.GameOver, Game.gamestate);
        // The game over panel slides from y 700 to 0. The right team reached five, so only its win
        // banner shows.
        Assert.Equal(0, Y(Gui.gameover));
        Assert.True(Gui.gameover.rightWin.gameObject.activeSelf);
        Assert.False(Gui.gameover.leftWin.gameObject.activeSelf);
        // Resetting the objects does not leave GameOver.
        Game.ResetAllObjects();
        Assert.Equal(GameState.GameOver, Game.gamestate);

        Gui.gameover.BtnRematch();
        Wait(0.3f);
        Assert.Equal(700, Y(Gui.gameover));
        // Rematch slides the panel back to 700, zeroes both scores and keeps the mode.
        Assert.Equal((GameState.PreGamePlay, GameMode.TwoPlayer, 0, 0), (Game.gamestate, Game.gamemode, Game.scoreLeftTeam, Game.scoreRightTeam));

        Gui.gameover.BtnMainMenu();
        Assert.True(Gui.mainmenu.gameObject.activeSelf);
        Assert.False(Game.couple.activeSelf);
    }

    [Fact]
    public void PauseComesOnlyInPlayAndLeadsBackOrOn()
    {
        StartMatch(GameMode.OnePlayer);
        // Pause before the tap does nothing.
        Gui.gamehud.BtnPause();
        Assert.False(Gui.pause.gameObject.activeSelf);

        Kickoff();
        Gui.gamehud.BtnPause();
        Wait(0.3f);
        Assert.Equal((GameState.Pause, 0f), (Game.gamestate, Y(Gui.pause)));
        Gui.pause.BtnResume();
        Wait(0.3f);
        Assert.Equal(GameState.GamePlay, Game.gamestate);
        Assert.False(Gui.pause.gameObject.activeSelf);

        Gui.gamehud.BtnPause();
        // Rematch from the pause panel returns to PreGamePlay without a Wait.
        Gui.pause.BtnRematch();
        Assert.Equal(GameState.PreGamePlay, Game.gamestate);
        Kickoff();
        Gui.gamehud.BtnPause();
        Gui.pause.BtnMainMenu();
        Assert.True(Gui.mainmenu.gameObject.activeSelf);
        Assert.False(Game.couple.activeSelf || Gui.pause.gameObject.activeSelf);
    }
}
