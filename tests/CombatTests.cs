/*
 * Tests of the Tutorial fight: Play.Fight walks the hero three tiles east into the goblin and
 * returns the spawned combat UI's CombatMain. Each test then presses button methods or runs time
 * and checks CombatMain's HP and damage fields, the sliders and HeroStats. Random.InitState fixes
 * the enemy's choice for each turn, and every test starts over from Play.Begin's reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests
{
    [Fact]
    public void WalkingIntoAnEnemyOpensCombatAndHoldsTheHero()
    {
        Play.Begin("Tutorial");
        CombatMain combat = Play.Fight();
        Assert.Equal("Goblin", PlayerPrefs.GetString("EnemyID"));
        // The trigger object named "Combat enter" is removed once the fight begins, and the enemy
        // is spawned as a clone.
        Assert.Null(GameObject.Find("Combat enter"));
        Assert.NotNull(GameObject.Find("Goblin(Clone)"));
        Assert.True(Play.Hero.inCombat);
        // While in combat a movement key doesn't move the hero, who stays at (3, 0, 0).
        Play.Do("w");
        Assert.Equal(new Vector3(3, 0, 0), Play.At);
        // At the start of the fight the hero has 20 HP and the goblin has a maximum of 10.
        Assert.Equal((20f, 10f), (combat.hs.HP, combat.us.maxHP));
    }

    [Fact]
    public void AttacksDealScaledDamageAndTheEnemyAnswersAtOnce()
    {
        Play.Begin("Tutorial");
        CombatMain combat = Play.Fight();
        Play.Do("mele_button");
        // Melee damage is the base 5 scaled by a factor between 0.95 and 1.04; magic below uses a
        // base of 4.
        Assert.InRange(combat.enemyDamage, 5 * 0.95f, 5 * 1.04f);
        // The enemy answers within the same press, so its HP is 10 minus the blow plus any heal,
        // and the hero's is 20 minus the enemy's hit, both to 3 decimal places.
        Assert.Equal(10 - combat.enemyDamage + combat.enemyHeal, combat.us.HP, 3);
        Assert.Equal(20 - combat.playerDamage, combat.HP, 3);
        Assert.Equal(combat.HP, Play.Get<Slider>("HPSlider").value);
        Assert.Equal(combat.us.HP, Play.Get<Slider>("EHPSlider").value);
        Assert.Equal("-" + combat.playerDamage, Play.Get<Text>("PlayerDamageDrop").text);
        Assert.InRange(Play.Get<CanvasGroup>("TurnTimer").alpha, 0.9f, 1f);
        Play.Do("magic_button");
        Assert.InRange(combat.enemyDamage, 4 * 0.95f, 4 * 1.04f);
    }

    [Theory]
    [InlineData(35, 10, 20, "attack")]
    [InlineData(1, 2, 20, "heal")]
    [InlineData(60, 2, 20, "run")]
    [InlineData(35, 10, 2, "finishing blow")]
    public void EachTurnTheEnemyAttacksHealsOrRuns(int seed, float enemyHP, float heroHP, string choice)
    {
        Play.Begin("Tutorial");
        CombatMain combat = Play.Fight();
        HeroStats stats = Play.Stats;
        combat.us.HP = enemyHP;
        combat.HP = heroHP;
        // Each seed is paired with HP values chosen so that the enemy's turn lands on one branch:
        // seed 35 attacks, seed 1 with 2 enemy HP heals, seed 60 with 2 enemy HP runs, and seed 35
        // with 2 hero HP lands a killing blow.
        Random.InitState(seed);
        // Three seconds pass with no button pressed, so the enemy takes its turn on its own.
        Game.Run(3);
        switch (choice)
        {
            case "attack":
                Assert.InRange(combat.playerDamage, 2 * 0.95f, 3 * 1.04f);
                Assert.Equal(20 - combat.playerDamage, combat.HP, 3);
                break;
            case "heal":
                Assert.Equal(2 + combat.enemyHeal, combat.us.HP);
                Assert.InRange(combat.enemyHeal, 1, 2);
                break;
            case "run":
                Assert.Null(GameObject.Find("Combat ui(Clone)"));
                // The hero gets 5 XP when the enemy flees.
                Assert.Equal(5, stats.XP);
                Assert.False(Play.Hero.inCombat);
                break;
            default:
                Assert.InRange(combat.playerDamage, 3 * 0.95f, 3 * 1.04f);
                Assert.True(stats.Lost);
                // After the loss, Play.Stats returns a different HeroStats object from the one
                // read before the fight.
                Assert.NotSame(stats, Play.Stats);
                break;
        }
    }

    [Fact]
    public void ABlowThatKillsTheEnemyEndsTheFightBeforeItCanAnswer()
    {
        Play.Begin("Tutorial");
        CombatMain combat = Play.Fight();
        HeroStats stats = Play.Stats;
        combat.us.HP = 1;
        combat.HP = 1;
        Play.Do("mele_button");
        // The hero's HP is unchanged at 1, which shows the enemy never struck back after its HP
        // reached zero.
        Assert.Equal(1, combat.HP);
        Assert.False(stats.Lost);
        Assert.Null(GameObject.Find("Combat ui(Clone)"));
        Assert.Equal(5, stats.XP);
    }

    [Fact]
    public void HelpOpensTheExplanationUnderTheCanvasAndClosesItOnTheSecondPress()
    {
        Play.Begin("Tutorial");
        Play.Fight();
        Play.Do("HelpUI");
        // The explanation panel is parented under HUD; the same button closes it on the second
        // press.
        Assert.Equal("HUD", GameObject.Find("CombatUiExplain(Clone)").transform.parent.name);
        Play.Do("HelpUI");
        Assert.Null(GameObject.Find("CombatUiExplain(Clone)"));
    }

    [Fact]
    public void WinningGivesXpAndALevelUpChoiceOncePastTheTutorialMark()
    {
        Play.Begin("Tutorial");
        Play.Fight();
        Random.InitState(1);
        // Seed 1 fixes the enemy's answers. Up to 10 rounds of a melee press and 3 seconds of
        // waiting are taken, stopping as soon as the combat UI is gone.
        for (int turn = 0; turn < 10 && GameObject.Find("Combat ui(Clone)") != null; turn++) Play.Do("mele_button", "wait 3");
        Assert.Null(GameObject.Find("Goblin(Clone)"));
        // The win gives 5 XP, an XP multiplier of 1.1 and level 1, but no choice appears yet.
        Assert.Equal((5f, 1.1f, 1f), (Play.Stats.XP, Play.Stats.XpMulti, Play.Stats.level));
        Assert.Null(GameObject.Find("level up ui(Clone)"));
        Play.Do("d");
        Assert.Equal(new Vector3(6, 0, 0), Play.At);
        // The level-up panel appears only after the next step, at (6, 0, 0).
        Assert.NotNull(GameObject.Find("level up ui(Clone)"));
        Play.Do("HPLevelUpButton");
        // The HP button raises both maxHP and HP to 25 and sets actualLevel to 1.
        Assert.Equal((25f, 25f, 1f), (Play.Stats.maxHP, Play.Stats.HP, Play.Stats.actualLevel));
        Assert.Null(GameObject.Find("level up ui(Clone)"));
    }

    [Fact]
    public void EachLevelUpButtonRaisesItsStatUntilNoLevelIsLeft()
    {
        Play.Begin("Level 1");
        Play.Stats.XpIn = 20;
        Play.Stats.XpEarned = true;
        Play.Stats.HP = 3;
        // A quarter second lets the 20 XP flagged as earned turn into levels before any button is
        // pressed.
        Game.Run(0.25f);
        Play.Do("meleLevelUpButton");
        // With a level still left, the panel stays open after melee damage rises to 6; HP reads 20
        // against the 3 set above.
        Assert.Equal((6f, 20f, 1f), (Play.Stats.mele_damage, Play.Stats.HP, Play.Stats.actualLevel));
        Assert.NotNull(GameObject.Find("level up ui(Clone)"));
        Play.Do("magicLevelUpButton");
        Assert.Equal((5f, 2f), (Play.Stats.magic_damage, Play.Stats.actualLevel));
        // The second pick uses up the last level and the panel closes.
        Assert.Null(GameObject.Find("level up ui(Clone)"));
    }

    [Fact]
    public void LosingAFightReloadsTheScene()
    {
        Play.Begin("Level 1");
        CombatMain combat = Play.Fight();
        HeroStats stats = Play.Stats;
        // Twenty seconds with no input let the enemy's turns bring the hero to zero, and Level 1
        // reloads with its combat trigger back.
        Play.Do("wait 20");
        Assert.True(combat.HP <= 0);
        Assert.True(stats.Lost);
        Assert.Equal("Level 1", Play.Scene);
        Assert.NotNull(GameObject.Find("Combat enter"));
        Assert.False(Play.Hero.inCombat);
    }
}
