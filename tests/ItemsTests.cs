/*
 * Tests of items: level items gather under the kept "Itemz" object, clicking takes one into the
 * inventory holder, and the b and y keys and right-clicks add, list and equip items. Holder names
 * keep their trailing space and must match exactly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemsTests
{
    static Transform Holder(string name) => GameObject.Find(name).transform;
    /// <summary>
    /// Counts the objects in Host.Objects whose direct parent is the named holder.
    /// </summary>
    static int Held(string name) => Host.Objects.Count(g => g.transform.parent == Holder(name));

    [Fact]
    public void EnteringALevelGathersItsItemsUnderTheKeptItemz()
    {
        Play.Begin("Tutorial");
        Assert.Equal("Itemz", GameObject.Find("Potion").transform.parent.name);
        Assert.NotNull(Play.Get<Items>("Potion"));
        Assert.NotNull(GameObject.Find("ItemsMenuCanvas"));
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level 1");
        Play.Do("wait 0.25");
        GameObject[] potions = Host.Objects.Where(g => g.name == "Potion").ToArray();
        // After Level 1 loads, the Tutorial's potion and Level 1's own potion both sit under
        // Itemz, and the click takes exactly one of them.
        Assert.Equal(2, potions.Length);
        Assert.All(potions, p => Assert.Equal("Itemz", p.transform.parent.name));
        Play.Do("click Potion");
        Assert.Equal(1, Held("MisscellaneousItemsHolder "));
    }

    [Fact]
    public void ClickingAnItemTakesItIntoTheInventory()
    {
        Play.Begin("Tutorial");
        Play.Do("click Potion");
        Assert.Null(GameObject.Find("Potion"));
        // A click leaves one entry in playerItems and puts a clone in the holder, while the
        // scene's original is gone.
        Assert.Single(Play.Get<Items>("Itemz").playerItems);
        Assert.Equal("Potion(Clone)", Holder("MisscellaneousItemsHolder ").GetChild(0).name);
    }

    [Fact]
    public void BAddsOneClaymoreOnlyOnce()
    {
        Play.Begin("Tutorial");
        Play.Do("b", "b");
        // A second b adds nothing; the holder still has just one Claymore clone.
        Assert.Equal(1, Held("MisscellaneousItemsHolder "));
        Assert.Equal("Claymore(Clone)", Holder("MisscellaneousItemsHolder ").GetChild(0).name);
    }

    [Fact]
    public void YListsTheItemsAndARightClickOverAnItemUndurges()
    {
        Play.Begin("Tutorial");
        string log = Play.Printed("b", "y", "rclick Potion");
        // Only one line of the captured output starts with "You have a", and the right-click over
        // the potion prints "Undurged".
        Assert.Equal(new[] { "You have a Itemz" }, log.Split('\n').Where(line => line.StartsWith("You have a")).Select(line => line.TrimEnd()));
        Assert.Contains("Undurged", log);
    }

    [Fact]
    public void RightClickingTheBoughtAxeEquipsItAndCombatUsesItsMultiplier()
    {
        Play.Begin("Tutorial");
        Play.Get<Items>("Itemz").addAxe();
        Play.Do("rclick Axe(Clone)");
        Assert.Equal("Axe(Clone)", Holder("EquippedItemsHolder ").GetChild(0).name);
        // Equipping moves the axe clone under EquippedItemsHolder and sets the melee multiplier to
        // 2.5.
        Assert.Equal(2.5f, Play.Stats.mele_multi);
        CombatMain combat = Play.Fight();
        Play.Do("mele_button");
        // The melee range is 5 × (0.95 to 1.04) × 2.5, from about 11.9 to 13.
        Assert.InRange(combat.enemyDamage, 5 * 0.95f * 2.5f, 5 * 1.04f * 2.5f);
    }

    [Fact]
    public void WithTheMenusClickGetterOffTheAxeStays()
    {
        Play.Begin("Tutorial");
        Play.Get<Items>("Itemz").addAxe();
        Play.Get<UIMenu>("ItemsMenuCanvas").clickgetter = false;
        Play.Do("rclick Axe(Clone)");
        Assert.Equal("MisscellaneousItemsHolder ", GameObject.Find("Axe(Clone)").transform.parent.name);
        // With the menu's clickgetter off, the right-click leaves the axe in the miscellaneous
        // holder and the multiplier at 1.
        Assert.Equal(1f, Play.Stats.mele_multi);
    }
}
