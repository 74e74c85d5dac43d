/*
 * xUnit tests that wire the game's scripts onto stub objects by hand, drive them with key presses,
 * frames and triggers through the stub player loop, and check labels, velocities and the loaded
 * scene. Table rebuilds the Game scene's players, cue and pocket and plays one frame before a test
 * starts. Most tests begin with LoadScene, which clears the objects the previous test left behind.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class: the stand-in holds one loaded scene, so the tests must not run in parallel.
public class GameTests
{
    static Text Label() => new GameObject("label").AddComponent<Text>();

    static Collider Ball(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    // The table as the Game scene wires it, after its first frame.
    static (PlayerManagment turn, cueBall cue, Ink pocket) Table()
    {
        // Loading clears any earlier test's objects; these tests set no load hook, so the scene
        // starts empty.
        SceneManager.LoadScene("Game");
        var turn = new GameObject("players").AddComponent<PlayerManagment>();
        turn.turntext = Label();
        var cue = new GameObject("cue").AddComponent<cueBall>();
        cue.ball = Ball("cue ball").gameObject.AddComponent<Rigidbody>();
        cue.minV = 0.1f;
        cue.forceText = Label();
        var pocket = new GameObject("pocket").AddComponent<Ink>();
        pocket.purpleText = Label();
        pocket.blueText = Label();
        // This frame runs each script's Start and first Update before the test begins.
        PlayerLoop.Frame();
        return (turn, cue, pocket);
    }

    /// <summary>
    /// Each frame gets its own press because the stub releases every key after a frame.
    /// </summary>
    static void Press(KeyCode key, int frames = 1)
    {
        for (var i = 0; i < frames; i++)
        {
            Input.Press(key);
            PlayerLoop.Frame();
        }
    }

    [Fact]
    public void ArrowsAimTheCueAndSetTheForce()
    {
        var cue = Table().cue;
        // Ninety LeftArrow frames are expected to turn forward from z onto x, and ninety
        // RightArrow frames to turn it back.
        Press(KeyCode.LeftArrow, 90);
        Assert.Equal(1, cue.transform.forward.x, 3);
        Press(KeyCode.RightArrow, 90);
        Assert.Equal(1, cue.transform.forward.z, 3);
        Press(KeyCode.UpArrow, 15);
        PlayerLoop.Frame();
        Assert.Equal("Hit Force:30000", cue.forceText.text);
        Press(KeyCode.DownArrow, 15);
        // Fifteen DownArrow frames are expected to bring the force back to 2000, the value the
        // next test's first shot uses.
        Assert.Equal(2000, cue.getForce());
    }

    [Fact]
    public void SpaceShootsOnlyAStillBallAndHandsOverTheTurn()
    {
        var (turn, cue, _) = Table();
        Press(KeyCode.LeftArrow, 90);
        Press(KeyCode.Space);
        // A force of 2000 along x, put through the stub's single 0.02 s step on a mass of 1, gives
        // a velocity of 40.
        Assert.Equal(2000 * 0.02f, cue.ball.velocity.x, 3);
        Assert.Equal(20000, cue.getForce());
        Assert.Equal("player 2", turn.turntext.text);
        // The ball is still moving, so this second press is expected to leave both the velocity
        // and the turn as they were.
        Press(KeyCode.Space);
        Assert.Equal(40, cue.ball.velocity.x, 3);
        Assert.Equal("player 2", turn.turntext.text);
    }

    [Fact]
    public void TurnLabelIsFlippedAndRefreshedWhileEnabled()
    {
        var turn = Table().turn;
        // The first frame writes "Player 1", while ChangePlayer writes the lower-case "player 2"
        // and "player 1".
        Assert.Equal("Player 1", turn.turntext.text);
        turn.ChangePlayer();
        Assert.Equal("player 2", turn.turntext.text);
        turn.ChangePlayer();
        // A disabled behaviour gets no Update, so ChangePlayer's text stays; once it is enabled
        // again, the next Update is expected to rewrite "Player 1".
        turn.enabled = false;
        PlayerLoop.Frame();
        Assert.Equal("player 1", turn.turntext.text);
        turn.enabled = true;
        PlayerLoop.Frame();
        Assert.Equal("Player 1", turn.turntext.text);
    }

    [Fact]
    public void PocketedColourBallLeavesItsCountDropsAndTheTurnFlips()
    {
        var (turn, _, pocket) = Table();
        var purple = Ball("Purple");
        PlayerLoop.Trigger(pocket.gameObject, purple);
        // Pocketing is expected to destroy the ball, count purple down to 6 and flip the turn; the
        // blue ball then flips it back.
        Assert.DoesNotContain(purple.gameObject, PlayerLoop.objects);
        Assert.Equal("6", pocket.purpleText.text);
        Assert.Equal("player 2", turn.turntext.text);
        PlayerLoop.Trigger(pocket.gameObject, Ball("Blue"));
        Assert.Equal("6", pocket.blueText.text);
        Assert.Equal("player 1", turn.turntext.text);
    }

    [Fact]
    public void PocketedBlackWinsOnlyOnceAColourIsCleared()
    {
        // With no colour cleared, the black is expected to lose and load EndGame.
        PlayerLoop.Trigger(Table().pocket.gameObject, Ball("black"));
        Assert.Equal("EndGame", PlayerLoop.scene);
        // Table loads a fresh Game scene; blueText set to "0" plus a frame marks blue as cleared,
        // so this time the black is expected to win.
        var pocket = Table().pocket;
        pocket.blueText.text = "0";
        PlayerLoop.Frame();
        PlayerLoop.Trigger(pocket.gameObject, Ball("black"));
        Assert.Equal("winner", PlayerLoop.scene);
    }

    [Fact]
    public void PocketedCueBallIsPutBackAndTheNextShotPassesTheTurnTwice()
    {
        var (turn, cue, pocket) = Table();
        Press(KeyCode.Space);
        // The pocketed cue ball is expected back at (-100, 5, 0) with no z velocity and the turn
        // script disabled.
        PlayerLoop.Trigger(pocket.gameObject, cue.ball.GetComponent<Collider>());
        var at = cue.ball.transform.position;
        Assert.Equal((-100f, 5f, 0f, 0f), (at.x, at.y, at.z, cue.ball.velocity.z));
        Assert.False(turn.enabled);
        Press(KeyCode.Space);
        Assert.True(turn.enabled);
        // An unaimed cue points along z, and after a shot the force is 20000, so 20000 × 0.02
        // gives 400 along z.
        Assert.Equal(400, cue.ball.velocity.z, 3);
        // The first shot already gave player 2, so passing the turn twice lands on player 2 again.
        Assert.Equal("player 2", turn.turntext.text);
    }

    [Fact]
    public void ButtonsLoadScenesAndPauseShowsItsPanel()
    {
        // The menu needs no table, so Table is not used, and each click loads its scene by name at
        // once.
        var menu = new GameObject("menu").AddComponent<LoadScenes>();
        var clicks = new (Action click, string scene)[]
        {
            (menu.LoadIntro, "Intro"), (menu.LoadGame, "Game"), (menu.LoadEndGame, "EndGame"),
            (menu.LoadPauseMenu, "Pause Menu"), (menu.LoadHowToPlay, "How To Play"),
        };
        foreach (var (click, scene) in clicks)
        {
            // Each click clears the objects, the menu's own included, yet its methods still run
            // when called directly.
            click();
            Assert.Equal(scene, PlayerLoop.scene);
        }
        var pause = new GameObject("pause").AddComponent<Pause>();
        pause.Panel = new GameObject("panel");
        pause.pause();
        Assert.True(pause.Panel.activeSelf);
        pause.resume();
        Assert.False(pause.Panel.activeSelf);
        // restart is expected to reload Game, and exit to set quit, the flag Application.Quit sets
        // in the stub.
        pause.restart();
        Assert.Equal("Game", PlayerLoop.scene);
        pause.exit();
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void ScoreCountsDownAndEndsOnlyOnceBothColoursLostABall()
    {
        SceneManager.LoadScene("Game");
        var board = new GameObject("score").AddComponent<score>();
        board.blueText = Label();
        board.purpleText = Label();
        board.sunkBlue();
        // Sinking only blue is not enough, so endGame leaves the scene as Game.
        board.endGame();
        Assert.Equal("Game", PlayerLoop.scene);
        board.sunkPurple();
        // The texts are read after a frame, which is expected to show 6 of each colour remaining.
        PlayerLoop.Frame();
        Assert.Equal("Blue Balls Remaining: 6", board.blueText.text);
        Assert.Equal("Purple Balls Remaining: 6", board.purpleText.text);
        // With a ball lost from both colours, endGame is expected to load Game Over.
        board.endGame();
        Assert.Equal("Game Over", PlayerLoop.scene);
    }
}
