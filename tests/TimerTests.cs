/*
 * Tests of the two countdowns: the tavern day that changes the light and reloads the scene at
 * zero, and the dungeon clock that loads the Tavern at zero and holds during combat. Expected
 * times subtract the 0.25 seconds that follow Play.Begin and each input, and timer pickups add 5
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests
{
    [Fact]
    public void TheTavernDayCountsDownBrightensThenDimsAndRestartsTheSceneAtZero()
    {
        Play.Begin("Tavern");
        SceneTimer day = Object.FindObjectOfType<SceneTimer>();
        Assert.Same(day.thm, day.hm);
        Play.Do("wait 10");
        // 45 seconds minus the 0.25 from Begin and the 10 waited leaves 34.75.
        Assert.Equal(34.75f, day.timer, 0.02f);
        Assert.Equal(day.timer, Play.Get<Slider>("DayTimer").value, 0.02f);
        // The light's red rises by 1/45 per second from 0.5: after 10.25 seconds it is 0.5 + 10.25
        // / 45.
        Assert.Equal(0.5f + 10.25f / 45, day.dirLight.color.r, 0.01f);
        Play.Do("wait 22");
        // After 32.25 seconds it is falling, 9.75 seconds past the 22.5-second midpoint: 1 - 9.75
        // / 45.
        Assert.Equal(1 - 9.75f / 45, day.dirLight.color.r, 0.01f);
        Play.Do("wait 13");
        Assert.Equal("Tavern", Play.Scene);
        Assert.NotSame(day, Object.FindObjectOfType<SceneTimer>());
        // At zero the scene restarts with a new timer that is back near 45.
        Assert.True(Object.FindObjectOfType<SceneTimer>().timer > 44);
    }

    [Fact]
    public void ATimerPickupAheadAddsFiveSecondsToTheDay()
    {
        Play.Begin("Tavern");
        Play.Do("a");
        // One step west plus its quarter second costs 0.5 seconds, and the pickup adds 5 to the
        // 45.
        Assert.Equal(45 - 0.5f + 5, Object.FindObjectOfType<SceneTimer>().timer, 0.02f);
        Assert.Null(GameObject.Find("Timer"));
    }

    [Fact]
    public void TheDungeonClockCountsDownTakesPickupsAndLoadsTheTavernAtZero()
    {
        Play.Begin("Tutorial");
        DialogueTimer clock = Object.FindObjectOfType<DialogueTimer>();
        Play.Do("d", "d");
        // The dungeon clock starts at 25; two steps with their half second plus Begin's quarter
        // use 0.75 seconds, and the pickup adds 5.
        Assert.Equal(25 - 0.75f + 5, clock.timer, 0.02f);
        Assert.Equal(clock.timer, Play.Get<Slider>("DungeonClock").value, 0.02f);
        Assert.Null(GameObject.Find("Timer"));
        Play.Do("wait 30");
        Assert.Equal("Tavern", Play.Scene);
    }

    [Fact]
    public void TheDungeonClockHoldsDuringCombat()
    {
        Play.Begin("Tutorial");
        Play.Fight();
        DialogueTimer clock = Object.FindObjectOfType<DialogueTimer>();
        float held = clock.timer;
        Play.Do("wait 5");
        // During combat the clock doesn't move at all over 5 seconds.
        Assert.Equal(held, clock.timer);
    }
}
