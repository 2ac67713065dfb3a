/*
 * Tests of objects that move on their own timers; each one runs whole seconds of frames and
 * compares the positions and facings reached. Exact equality shows that every move ends on a whole
 * tile.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoverTests
{
    static Transform Of(string name) => GameObject.Find(name).transform;

    [Fact]
    public void ThePatrolWalksItsStepsOneASecondThenTurnsBack()
    {
        Play.Begin("Tutorial");
        Assert.Equal(-3, Of("Patrol").position.x);
        Game.Run(3);
        // The patrol walks from x = -3 to 0 in three seconds, one tile a second.
        Assert.Equal(0, Of("Patrol").position.x);
        Game.Run(1);
        Assert.Equal(new Vector3(-1, 0, 8), Of("Patrol").position);
        Assert.Equal(Vector3.back, Of("Patrol").forward);
        Game.Run(4);
        // One second later it has turned back to (-1, 0, 8), facing back, and after four more it
        // is at (-3, 0, 8), facing forward.
        Assert.Equal(new Vector3(-3, 0, 8), Of("Patrol").position);
        Assert.Equal(Vector3.forward, Of("Patrol").forward);
    }

    [Fact]
    public void TheFriendlyNpcStepsForwardOnceASecond()
    {
        Play.Begin("Tutorial");
        Assert.Equal(-2, Of("Villager").position.z);
        Game.Run(0.5f);
        Assert.Equal(-2, Of("Villager").position.z);
        Game.Run(0.5f);
        // At 0.5 seconds the villager hasn't moved yet; it steps from z = -2 to -1 only at the
        // one-second mark.
        Assert.Equal(-1, Of("Villager").position.z);
    }

    [Fact]
    public void TheApproachingNpcStepsEachMaxTimeAndTurnsAtTheTurnBoxes()
    {
        Play.Begin("Tutorial");
        GameApproachObjects wanderer = Play.Get<GameApproachObjects>("Wanderer");
        Assert.Equal(-9, wanderer.transform.position.x);
        Game.Run(2);
        Assert.Equal((-7f, 2f), (wanderer.transform.position.x, wanderer.aproachDirection));
        Game.Run(6);
        // The wanderer goes from x = -9 to -7 in 2 seconds with aproachDirection at 2, then
        // reaches -13 with direction 4 after 6 more, and -12 a second later.
        Assert.Equal((-13f, 4f), (wanderer.transform.position.x, wanderer.aproachDirection));
        Game.Run(1);
        Assert.Equal(-12, wanderer.transform.position.x);
    }

    [Fact]
    public void TheRotationTurnsWithTheKeysAndCountsEachProjectileThatMeetsIt()
    {
        Play.Begin("Level 1");
        Rotation shield = Play.Get<Rotation>("Shield");
        foreach (var (key, angle) in new[] { ("a", 90), ("s", 180), ("d", 270), ("w", 0) })
        {
            Play.Do(key);
            // The keys set absolute z angles: a gives 90, s 180, d 270 and w 0.
            Assert.Equal(Quaternion.Euler(0, 0, angle), shield.transform.rotation);
        }
        Game.Run(3);
        Assert.Equal(1, shield.timesFailed);
        // In 3 seconds one projectile meets the shield, which counts one failure, and the
        // projectile is gone.
        Assert.Null(GameObject.Find("Projectile"));
    }

    [Fact]
    public void TheColourFadesToARandomOpaqueColourAndPicksAnotherEverySevenSeconds()
    {
        Play.Begin("Tutorial");
        Image image = Play.Get<Image>("Backdrop");
        Game.Run(3.25f);
        // At 3.25 seconds the fade is about halfway, with alpha near 0.5.
        Assert.InRange(image.color.a, 0.45f, 0.55f);
        Game.Run(3.6f);
        Color picked = image.color;
        Assert.Equal(1, picked.a, 0.001f);
        Game.Run(7);
        // After seven more seconds a different colour has been picked, again fully opaque.
        Assert.NotEqual(picked, image.color);
        Assert.Equal(1, image.color.a, 0.001f);
    }
}
