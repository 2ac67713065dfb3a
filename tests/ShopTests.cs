/*
 * Tests of the shop dialogue: the tavern's door and bar lead to Level 1 and the shop scene, and
 * button method names pick answers while the keeper's text and the four answer texts are read
 * back. PlayerPrefs keys record visits and purchases across scene loads, and Random.InitState
 * fixes the randomly offered items.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static string Says => Play.Get<TextMeshProUGUI>("ShopKeepText").text;
    /// <summary>
    /// Joins the four answer texts with " | ", so blank buttons show as empty parts, as in "Exit |
    /// |  | ".
    /// </summary>
    static string Answers => string.Join(" | ", new[] { "TextA", "TextB", "TextC", "TextD" }.Select(n => Play.Get<TextMeshProUGUI>(n).text));

    static string Inventory()
    {
        Transform holder = GameObject.Find("MisscellaneousItemsHolder ").transform;
        // Lists the names of the objects in Host.Objects whose parent is the miscellaneous holder,
        // in that order.
        return string.Join(", ", Host.Objects.Where(g => g.transform.parent == holder).Select(g => g.name));
    }

    [Fact]
    public void WalkingIntoTheDoorLeavesForLevelOneAndIntoTheBarOpensTheShop()
    {
        Play.Begin("Tavern");
        Play.Do("w", "w");
        Assert.Equal("Level 1", Play.Scene);
        Play.Begin("Tavern");
        Play.Do("d", "d");
        // From the tavern start two steps north reach the door to Level 1, and two steps east
        // reach the bar and the shop scene.
        Assert.Equal("Diolouge", Play.Scene);
    }

    [Fact]
    public void TheFreePerfectSwordThenTheAxeThenNothingLeft()
    {
        Play.Begin("Diolouge");
        Assert.Equal("What can I do for you?", Says);
        Assert.Equal("I need a potion. | Im looking for a sword. | Im here for equipment. | I want a weapon.", Answers);
        Play.Do("ButtonD");
        Assert.Equal("How about buying my limited edition Perfect Sword", Says);
        Assert.Equal("Ok. | Sounds good. | That sounds PERFECT! | No im good.", Answers);
        Play.Do("ButtonC");
        Assert.Equal("I like your enthusiasm so for you, ITS FREE!", Says);
        Play.Do("ButtonD");
        Assert.Equal("Exit Shop |  |  | ", Answers);
        Play.Do("ButtonA");
        Assert.Equal("Tavern", Play.Scene);
        Assert.Equal("Claymore(Clone)", Inventory());
        // The first visit ends with the free Claymore, and First and Perfect both set to 1.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("First"), PlayerPrefs.GetInt("Perfect")));

        Play.Do("d", "d");
        Assert.Equal("Back already?", Says);
        Assert.Equal("I need a potion. | Im looking for a axe | Im here for equipment. | I want a weapon.", Answers);
        Play.Do("ButtonD", "ButtonA");
        Assert.Equal("That will be 5$.", Says);
        Play.Do("ButtonB", "ButtonA");
        Assert.Equal("Claymore(Clone), Axe(Clone)", Inventory());
        // On the second visit the axe costs 5$ and is bought with B then A; First counts 2 visits
        // and Axe is set to 1.
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("First"), PlayerPrefs.GetInt("Axe")));

        Play.Do("d", "d");
        Assert.Equal("Sorry, all out of stock.", Says);
        // Once both items are sold, the third visit offers only Exit.
        Assert.Equal("Exit |  |  | ", Answers);
        Play.Do("ButtonA");
        Assert.Equal("Tavern", Play.Scene);
    }

    [Fact]
    public void AfterTheAxeTheReturnVisitOffersThePerfectSword()
    {
        Play.Begin("Diolouge");
        Random.InitState(0);
        Play.Do("ButtonB");
        // With seed 0, asking for a sword gets the axe offered instead.
        Assert.Equal("I got No swords, but I do have a  Short Axe.", Says);
        Play.Do("ButtonA", "ButtonB", "ButtonA");
        Assert.Equal("Axe(Clone)", Inventory());
        Play.Do("d", "d");
        Assert.Equal("Back already?", Says);
        Play.Do("ButtonA");
        // After the axe is bought, the next visit offers the Perfect Sword when a potion is asked
        // for.
        Assert.Equal("I got no potions, but I do have a Perfect Sword.", Says);
    }

    [Fact]
    public void LookingAroundOffersTwoItemsThatStayAndSellsTheOneChosen()
    {
        Play.Begin("Diolouge");
        Random.InitState(1);
        Play.Do("ButtonC");
        string offered = Answers;
        Assert.Equal("I need a potion. | I want a Claymore. | Im here for a Long Bow. | Im looking for a sword", offered);
        Game.Run(1);
        // The two offered items stay the same a second later instead of being picked again.
        Assert.Equal(offered, Answers);
        Play.Do("ButtonB", "ButtonB", "ButtonA");
        Assert.Equal("Claymore(Clone)", Inventory());
        // Buying the looked-around Claymore sets Perfect to 1 and leaves Axe at 0.
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("Perfect"), PlayerPrefs.GetInt("Axe")));
    }

    [Fact]
    public void InsultingTheSwordEndsInTheTavernWithNothing()
    {
        Play.Begin("Diolouge");
        Play.Do("ButtonD", "ButtonD", "ButtonC");
        Assert.Equal("Your insulting my sword? GET OUT OF MY SHOP!", Says);
        Play.Do("ButtonA");
        Assert.Equal("Tavern", Play.Scene);
        Assert.Equal("", Inventory());
        // The insult ends the visit with an empty inventory, and First stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("First"));
    }

    [Fact]
    public void TGivesBothItems()
    {
        Play.Begin("Diolouge");
        Play.Do("t");
        Assert.Equal("Claymore(Clone), Axe(Clone)", Inventory());
    }
}
