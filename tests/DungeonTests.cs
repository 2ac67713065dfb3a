/*
 * Tests of dungeon movement: each key turns the hero to face its direction and steps one tile when
 * the way is free, and the results are read as tile positions through Play.At. Fixed key sequences
 * walk the Tutorial to the camera limit, the portals, the next-level door and the save/load keys.
 * Positions are compared exactly, so any step must end on a whole tile.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DungeonTests
{
    static readonly Vector3 East = new Vector3(1, 0, 0), West = new Vector3(-1, 0, 0);

    [Fact]
    public void KeysTurnAndStepOneTileWithTheHerosOwnWalkTrigger()
    {
        Play.Begin();
        Animator goblin = new GameObject("Goblin").AddComponent<Animator>();
        // The stray Animator named "Goblin" is kept through the scene load, so its empty trigger
        // list below shows that the walk trigger went to the hero's own Animator.
        Object.DontDestroyOnLoad(goblin);
        Play.Do("startButton", "d");
        Assert.Equal(new Vector3(1, 0, 0), Play.At);
        Assert.Equal(East, Play.Hero.transform.forward);
        Assert.Equal(new[] { "walk" }, Play.Hero.GetComponent<Animator>().triggers);
        Assert.Empty(goblin.triggers);
        Play.Do("w");
        Assert.Equal(new Vector3(1, 0, 1), Play.At);
    }

    [Fact]
    public void AWallAheadBlocksTheStepButTheHeroTurns()
    {
        Play.Begin("Tutorial");
        Play.Do("a");
        // West of the start is blocked: the hero turns to face west but stays at the origin, and
        // no walk trigger fires.
        Assert.Equal(Vector3.zero, Play.At);
        Assert.Equal(West, Play.Hero.transform.forward);
        Assert.Empty(Play.Hero.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void HoldingLeftShiftStopsWalking()
    {
        Play.Begin("Tutorial");
        // While left shift is held, the movement key is ignored; after it is released, the same
        // key steps.
        Host.Hold("left shift", true);
        Play.Do("d");
        Assert.Equal(Vector3.zero, Play.At);
        Host.Hold("left shift", false);
        Play.Do("d");
        Assert.Equal(new Vector3(1, 0, 0), Play.At);
    }

    [Fact]
    public void CameraFollowsXAndStaysAtItsLimitUntilTheHeroPassesTheTrigger()
    {
        Play.Begin("Tutorial");
        Transform camera = GameObject.Find("Main Camera").transform;
        Play.Do("d", "w", "w");
        // The camera copies the hero's x but keeps z at its -4 limit until the third step north
        // crosses the trigger and moves it to 0.
        Assert.Equal(new Vector3(1, 6, -4), camera.position);
        Play.Do("w");
        Assert.Equal(new Vector3(1, 6, 0), camera.position);
    }

    [Fact]
    public void PortalsMoveTheHeroToTheirExitAndTheNextOneWaits()
    {
        Play.Begin("Tutorial");
        Play.Do("d", "w", "d", "d", "d", "s", "d");
        // This path ends on the portal entrance at (6, 0, 0), where the hero's destination is its
        // own position and PortalA shows green.
        Assert.Equal(new Vector3(6, 0, 0), Play.At);
        Assert.Equal(Play.At, Play.Hero.destination);
        Assert.Equal(Color.green, Play.Get<Renderer>("PortalA").material.color);
        Game.Run(0.3f);
        Assert.Equal(new Vector3(6, 0, 0), Play.At);
        Game.Run(0.2f);
        // The hero stays put for 0.3 seconds and has jumped to the exit at (9, 0, 0) after 0.2
        // more, on top of the 0.25 seconds that follow each input.
        Assert.Equal(new Vector3(9, 0, 0), Play.At);
    }

    [Fact]
    public void TheNextLevelDoorCarriesTheStatsIntoTheNextScene()
    {
        Play.Begin("Tutorial");
        Play.Do("d", "w", "d", "d", "d", "s", "d", "wait 2");
        Play.Stats.maxHP = 33;
        Play.Stats.XP = 12;
        Play.Stats.mele_multi = 2.5f;
        Play.Do("w");
        Assert.Equal("Level 1", Play.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("HasMoved"));
        // maxHP, XP and the melee multiplier set before the door carry into Level 1, while HP
        // reads 20.
        Assert.Equal((33f, 12f, 2.5f, 20f), (Play.Stats.maxHP, Play.Stats.XP, Play.Stats.mele_multi, Play.Stats.HP));
    }

    [Fact]
    public void SaveKeyKeepsTheTileAndLoadKeyOrTheNextStartPutsTheHeroBack()
    {
        Play.Begin("Tutorial");
        Play.Do("d", "w", "k", "w");
        Assert.Equal(new Vector3(1, 0, 2), Play.At);
        Play.Do("l");
        // k saved (1, 0, 1); l returns there from (1, 0, 2), and reloading the Tutorial puts the
        // hero back on the same tile.
        Assert.Equal(new Vector3(1, 0, 1), Play.At);
        Play.Do("w");
        Assert.Equal(new Vector3(1, 0, 2), Play.At);
        SceneManager.LoadScene("Tutorial");
        Game.Run(0.25f);
        Assert.Equal(new Vector3(1, 0, 1), Play.At);
    }

    [Fact]
    public void ASaveFromAnotherSceneIsNotApplied()
    {
        Play.Begin("Tutorial");
        Play.Do("d", "w", "k");
        SceneManager.LoadScene("Level 1");
        Play.Do("l");
        Assert.Equal("Level 1", Play.Scene);
        // A save made in the Tutorial is ignored by l in Level 1, so the hero stays at the origin.
        Assert.Equal(Vector3.zero, Play.At);
    }
}
