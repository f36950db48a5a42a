/*
 * Plays the first level through taps, releases, collisions and waits, checking the bat's hinge
 * motor, ball spawning and death, the thud, the goal's countdown to the next level and the death
 * count across restarts, plus camera placement for two screen sizes.
 */
using UnityEngine;
using Xunit;

/// <summary>The bat, the ball, the goal and the level flow around them.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void PressAndReleaseDriveTheBatMotor()
    {
        ToFirstLevel();
        // A press turns on the hinge motor at speed -200 with torque 1000; a release flips the
        // speed to 200.
        var said = Run("tap");
        var hinge = Find("Bat").GetComponent<HingeJoint2D>();
        Assert.True(hinge.useMotor);
        Assert.Equal(-200f, hinge.motor.motorSpeed);
        Assert.Equal(1000f, hinge.motor.maxMotorTorque);
        Assert.Contains("PlayOneShot FlipperMove", said);
        Run("release");
        Assert.Equal(200f, hinge.motor.motorSpeed);
        Run("click Skip");
        // While the skip panel pauses the game, a press plays no flipper sound.
        Assert.DoesNotContain("FlipperMove", Run("tap"));
    }

    [Fact]
    public void APressSpawnsOneBallAtTheSpawnPoint()
    {
        ToFirstLevel();
        Ads.AddIsPlaying = true;
        Run("tap", "release");
        Assert.Null(Find("Ball"));
        Ads.AddIsPlaying = false;
        // Only the first press spawns; with Spawnedball true the later press adds no second ball.
        Run("tap", "release", "tap");
        var ball = Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
        Assert.Equal(4f, ball.transform.position.y);
        Assert.True(Game.Spawnedball);
    }

    [Fact]
    public void ContactsInOneFramePlayTheThudOnce()
    {
        ToFirstLevel();
        Run("tap");
        // Two contacts queued together give one BallThud: Split yields two pieces for one match.
        Host.Collide(Find("Ball"), Find("Obstacle"));
        Host.Collide(Find("Ball"), Find("Bat"));
        var said = Run("hit Obstacle");
        Assert.Equal(2, said.Split("PlayOneShot BallThud").Length);
    }

    [Fact]
    public void ABoundaryKillsTheBallAndTheNextPressSpawnsAnother()
    {
        ToFirstLevel();
        Run("tap", "release");
        // A boundary hit plays the death noise instead of the thud, removes the ball and counts
        // one death.
        var said = Run("hit Boundries");
        Assert.Contains("PlayOneShot DeathNoise", said);
        Assert.DoesNotContain("BallThud", said);
        Assert.Null(Find("Ball"));
        Assert.Equal(1, Game.NumberBallRespawns);
        Run("tap");
        Assert.NotNull(Find("Ball"));
    }

    [Fact]
    public void TheGoalLoadsTheNextLevelAfterItsCountdownAndClearsTheDeaths()
    {
        ToFirstLevel();
        // The boundary hit and the restart make two deaths before the goal clears them to 0.
        Run("tap", "release", "hit Boundries", "send PlayButton RestartLevel", "tap");
        var bat = Find("Bat");
        bat.AddComponent<Collider2D>();
        // A goal contact from the bat rather than the ball plays no Winner.
        Host.Trigger(bat, Find("Goal"));
        Assert.DoesNotContain("Winner", Run("release"));
        Assert.Contains("PlayOneShot Winner", Run("enter Goal"));
        Assert.DoesNotContain("Winner", Run("enter Goal"));
        // The countdown ends between 1.9 and 2.1 seconds: still scene 2 at 1.9, scene 3 at 2.1.
        Run("wait 1.9");
        Assert.Equal(2, Scene);
        Run("wait 0.2");
        Assert.Equal(3, Scene);
        Assert.Equal(0, Game.NumberBallRespawns);
    }

    [Fact]
    public void AfterTheLastLevelTheMenuKeepsTheDeaths()
    {
        ToFirstLevel();
        // Scene 3 is the last level: its goal leads to the menu, scene 1, and the restart's one
        // death is kept.
        Run("send PlayButton OnClick", "send PlayButton RestartLevel", "tap", "enter Goal", "wait 2.1");
        Assert.Equal(1, Scene);
        Assert.Equal(1, Game.NumberBallRespawns);
    }

    [Fact]
    public void APausedGameHoldsTheGoalCountdown()
    {
        ToFirstLevel();
        // At time scale 0, five seconds pass without the countdown ending; after Back, 2.1 more
        // finish it.
        Run("tap", "enter Goal", "click Skip", "wait 5");
        Assert.Equal(2, Scene);
        Run("click Back", "wait 2.1");
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void RestartReloadsWithOneMoreDeathUnlessTheSkipMenuIsOpen()
    {
        ToFirstLevel();
        // Restart removes the live ball and adds a death to the boundary's one, making two.
        Run("tap", "release", "hit Boundries", "tap", "send PlayButton RestartLevel");
        Assert.Null(Find("Ball"));
        Assert.Equal(2, Game.NumberBallRespawns);
        // With the skip panel open the restart does nothing: the ball stays and stored BallDeaths
        // is still 2.
        Run("tap", "click Skip", "send PlayButton RestartLevel");
        Assert.NotNull(Find("Ball"));
        Assert.Equal(2, PlayerPrefs.GetInt("BallDeaths"));
    }

    [Fact]
    public void TheCameraMovesByTheGapBetweenTheAspects()
    {
        var camera = Find("MainCamera").transform;
        // 1920x1080 is 16:9 and 1440x1080 is 4:3; the wider screen leaves z at -10, the narrower
        // one shifts x and y by -1/3 and z by -1/3 more.
        Run("screen 1920 1080");
        Assert.Equal(-10f, camera.position.z, 3);
        Run("screen 1440 1080");
        Assert.Equal(-1f / 3, camera.position.x, 3);
        Assert.Equal(-1f / 3, camera.position.y, 3);
        Assert.Equal(-10f - 1f / 3, camera.position.z, 3);
    }
}
