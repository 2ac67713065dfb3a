// The host's part, as Unity would do it: the scenes and prefabs that the scripts load, built as
// plain GameObjects with the real scripts and the values an inspector would hold.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Scale for walls and portals: one unit wide and deep, two units tall.
    /// </summary>
    static readonly Vector3 Tall = new Vector3(1, 2, 1);

    /// <summary>
    /// Binds each scene name to its builder and each prefab path to its maker. Host.Reset clears
    /// both tables, so this must run after any reset. Prefab makers run here at once, not when the
    /// prefab is loaded: Host.Prefab builds the object and then takes its whole tree out of the
    /// world, so a prefab is never found by Find, never updated and never awoken.
    /// </summary>
    public static void Register()
    {
        Host.Scene("Start", BuildStart);
        // The dungeon builder takes the enemy id for the combat box and the scene name stored on
        // the NextLevel box. Tutorial holds a Goblin and names Level 1; Level 1 holds an Ogre and
        // names Tavern.
        Host.Scene("Tutorial", () => BuildDungeon("Goblin", "Level 1"));
        Host.Scene("Level 1", () => BuildDungeon("Ogre", "Tavern"));
        Host.Scene("Tavern", BuildTavern);
        Host.Scene("Diolouge", BuildShop);

        Host.Prefab("Prefabs/StartMenu/Credits", () => Make("Credits"));
        Host.Prefab("Prefabs/StartMenu/OptionsDropdowns", () => Make("OptionsDropdowns"));
        Host.Prefab("Prefabs/UI/Combat ui", BuildCombatUi);
        // The values after the id are HP, melee damage, magic damage and XP, so the Goblin gets
        // 10, 2, 3 and 5 and the Ogre 60, 9, 6 and 20.
        Host.Prefab("Prefabs/Enemy's/Goblin", () => Enemy("Goblin", 10, 2, 3, 5));
        Host.Prefab("Prefabs/Enemy's/Ogre", () => Enemy("Ogre", 60, 9, 6, 20));
        Host.Prefab("Prefabs/UI/CombatUiExplain", () => { GameObject panel = Make("CombatUiExplain"); panel.AddComponent<CombatUiExxplainHelper>(); return panel; });
        Host.Prefab("Prefabs/UI/level up ui", () => { GameObject panel = Make("level up ui"); Make("LevelUpButtons", panel).AddComponent<LevelUpUIButtonControler>(); return panel; });
        // Each pass of the loop has its own item variable, so each lambda makes the object named
        // in its own path.
        foreach (string item in new[] { "Claymore", "Axe", "Potion" })
            Host.Prefab("Prefabs/gameObjectprefabs/" + item, () => Make(item));
    }

    /// <summary>
    /// Scene builders run inside Host.Build, which holds back Awake until the builder returns.
    /// Because of that, fields set right after AddComponent, such as clickgetter here, are already
    /// in place when Awake runs.
    /// </summary>
    static void BuildStart()
    {
        GameObject canvas = Make("Canvas", null, "Canvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<Startmenu>();
        GameObject menu = Make("ItemsMenuCanvas");
        menu.AddComponent<Canvas>();
        menu.AddComponent<UIMenu>().clickgetter = true;
        GameObject inventory = Make("InventoryCG", menu);
        inventory.AddComponent<CanvasGroup>();
        Make("EquippedItemsHolder ", inventory);
        Make("MisscellaneousItemsHolder ", inventory);
        GameObject itemz = Make("Itemz");
        Make("Claymore", itemz);
        Make("Axe", itemz);
        // Items points at its own object, whose children are the two starting weapons made above.
        itemz.AddComponent<Items>().Itemz = itemz;
    }

    static void BuildDungeon(string enemy, string nextLevel)
    {
        GameObject hud = Make("HUD", null, "Canvas");
        // Hero returns the child body. The mover and every script added below therefore sit on
        // HeroBody, while HeroStats stays on its parent.
        HeroMove move = Hero().AddComponent<HeroMove>();
        GameObject body = move.gameObject;
        body.AddComponent<Interactables>();
        // The same Combatenter instance is added to the body and also handed to the mover.
        move.ce = body.AddComponent<Combatenter>();
        body.AddComponent<DialogueTimer>().timeTracker = Make("DungeonClock", hud).AddComponent<Slider>();
        body.AddComponent<Save>();

        Box("Wall", new Vector3(-1, 0.5f, 0), "Wall", Tall);
        Box("Wall", new Vector3(0, 0.5f, -1), "Wall", Tall);
        Box("Wall", new Vector3(10, 0.5f, 0), "Wall", Tall);
        Box("Timer", new Vector3(2, 0, 0), "Timer");
        Box("Combat enter", new Vector3(3, 0, 0), "Combat enter").AddComponent<Combatid>().enemyid = enemy;
        // Each portal gets an exit child placed at a world point further along x: PortalA at x 5
        // has its exit at x 6, and PortalB at x 7 has its exit at x 9.
        Portal("PortalA", 5, new Vector3(6, 0, 0));
        Portal("PortalB", 7, new Vector3(9, 0, 0));
        Box("NextLevel", new Vector3(9, 0, 1), "NextLevel").AddComponent<LevelTransitionID>().nextLevel = nextLevel;
        Box("Potion", new Vector3(1, 0, -1), "Item");

        CameraMove cameraMove = Make("Main Camera").AddComponent<CameraMove>();
        cameraMove.transform.position = new Vector3(0, 6, -4);
        cameraMove.player = body;
        cameraMove.playerTrigger = 2;
        cameraMove.cameraLimit = -4;

        EnemyPatrol patrol = Make("Patrol").AddComponent<EnemyPatrol>();
        patrol.transform.position = new Vector3(-4, 0, 8);
        patrol.xMove = true;
        Make("Villager").AddComponent<FriendlyNPC>().transform.position = new Vector3(-3, 0, -3);
        // The wanderer starts at x -10, midway between the Right box at x -7 and the Left box at x
        // -13, three units from each.
        Box("Wanderer", new Vector3(-10, 0, 4), "Untagged").AddComponent<GameApproachObjects>().aproachDirection = 4;
        Box("RightTurnBox", new Vector3(-7, 0, 4), "Right");
        Box("LeftTurnBox", new Vector3(-13, 0, 4), "Left");

        Box("Shield", new Vector3(20, 0, 0), "Untagged").AddComponent<Rotation>();
        GameObject projectile = Box("Projectile", new Vector3(20, 4, 0), "Untagged");
        // A trigger collider makes Host.Collide send OnTriggerEnter for this box's overlaps
        // instead of OnCollisionEnter.
        projectile.GetComponent<Collider>().isTrigger = true;
        projectile.AddComponent<GameApproachObjects>().aproachDirection = 1;

        GameObject backdrop = Make("Backdrop", hud);
        backdrop.AddComponent<Image>();
        backdrop.AddComponent<ColorShift>();
    }

    static void BuildTavern()
    {
        GameObject hud = Make("HUD", null, "Canvas");
        TavernHeroMove move = Hero().AddComponent<TavernHeroMove>();
        move.gameObject.AddComponent<Tavern>();
        SceneTimer timer = move.gameObject.AddComponent<SceneTimer>();
        timer.timeTracker = Make("DayTimer", hud).AddComponent<Slider>();
        timer.dirLight = Make("Sun").AddComponent<Light>();
        // The light starts at half grey rather than the white that Light holds by default.
        timer.dirLight.color = new Color(0.5f, 0.5f, 0.5f);
        Box("Door", new Vector3(0, 0, 2), "Door");
        Box("Bar", new Vector3(2, 0, 0), "Bar");
        Box("Timer", new Vector3(-1, 0, 0), "Timer");
    }

    static void BuildShop()
    {
        GameObject canvas = Make("Canvas", null, "Canvas");
        Diolouge shop = canvas.AddComponent<Diolouge>();
        shop.canvas = canvas.AddComponent<Canvas>();
        shop.PlayerButtonA = Make("ButtonA", canvas).AddComponent<Button>();
        shop.PlayertextA = Make("TextA", shop.PlayerButtonA.gameObject).AddComponent<TextMeshProUGUI>();
        shop.PlayerButtonB = Make("ButtonB", canvas).AddComponent<Button>();
        shop.PlayertextB = Make("TextB", shop.PlayerButtonB.gameObject).AddComponent<TextMeshProUGUI>();
        shop.PlayerButtonC = Make("ButtonC", canvas).AddComponent<Button>();
        shop.PlayertextC = Make("TextC", shop.PlayerButtonC.gameObject).AddComponent<TextMeshProUGUI>();
        shop.PlayerButtonD = Make("ButtonD", canvas).AddComponent<Button>();
        shop.PlayertextD = Make("TextD", shop.PlayerButtonD.gameObject).AddComponent<TextMeshProUGUI>();
        shop.ShopKeepText = Make("ShopKeepText", canvas).AddComponent<TextMeshProUGUI>();
        // Itemz is built by the Start scene. It is found here only if it was kept across scene
        // loads; otherwise Find gives null and Itemscript stays null.
        shop.Itemscript = GameObject.Find("Itemz")?.GetComponent<Items>();
    }

    /// <summary>
    /// Built as a prefab. References set here, such as each label's CM, point into this tree, and
    /// Host.Copy remaps them when the prefab is instantiated, so each copy's labels reach that
    /// copy's CombatMain.
    /// </summary>
    static GameObject BuildCombatUi()
    {
        GameObject ui = Make("Combat ui");
        CombatMain combat = ui.AddComponent<CombatMain>();
        combat.Canvas = ui;
        combat.HPSlider = Make("HPSlider", ui).AddComponent<Slider>();
        combat.EHPSlider = Make("EHPSlider", ui).AddComponent<Slider>();
        combat.CG = Make("TurnTimer", ui).AddComponent<CanvasGroup>();
        // The f suffix keeps the boxed value a float. FieldInfo.SetValue throws if the boxed type
        // does not fit the field, and Set also throws when the name matches no private instance
        // field, since GetField then gives null.
        Set(combat, "TimerMax", 3f);
        GameObject enemyDrop = Make("EnemyDamageDrop", ui);
        EnemyDamageDropController enemyLabel = enemyDrop.AddComponent<EnemyDamageDropController>();
        Set(enemyLabel, "EnemyDamageDrop", enemyDrop.AddComponent<Text>());
        Set(enemyLabel, "CM", combat);
        GameObject playerDrop = Make("PlayerDamageDrop", ui);
        PlayerDamageDropController playerLabel = playerDrop.AddComponent<PlayerDamageDropController>();
        Set(playerLabel, "PlayerDamageDrop", playerDrop.AddComponent<Text>());
        Set(playerLabel, "CM", combat);
        return ui;
    }

    static GameObject Enemy(string id, float hp, float mele, float magic, float xp)
    {
        // The root takes the id as its name, and the stats sit on a child called enemy.
        GameObject root = Make(id);
        UnitStats stats = Make("enemy", root).AddComponent<UnitStats>();
        stats.unitName = id;
        // Maximum and current HP both start at the given hp.
        stats.maxHP = stats.HP = hp;
        stats.mele_damage = mele;
        stats.magic_damage = magic;
        stats.xp = xp;
        return root;
    }

    // The "Hero" with its stats, and its body (child 0) that walks; the mover goes on the body.
    static GameObject Hero()
    {
        GameObject hero = Make("Hero");
        HeroStats stats = hero.AddComponent<HeroStats>();
        stats.maxHP = stats.HP = 20;
        stats.mele_damage = 5;
        stats.magic_damage = 4;
        stats.mele_multi = stats.magic_multi = stats.XpMulti = 1;
        Set(stats, "XpMultiChange", 0.1f);
        // The body carries the Player tag and, through Box, a BoxCollider.
        GameObject body = Box("HeroBody", Vector3.zero, "Player");
        body.transform.SetParent(hero.transform);
        body.AddComponent<Animator>();
        return body;
    }

    static void Portal(string name, float x, Vector3 exit)
    {
        GameObject portal = Box(name, new Vector3(x, 0.5f, 0), "Portal", Tall);
        portal.AddComponent<Renderer>();
        Make(name + "Exit", portal).transform.position = exit;
    }

    static GameObject Box(string name, Vector3 position, string tag, Vector3? scale = null)
    {
        GameObject box = Make(name, null, tag);
        box.transform.position = position;
        // A null scale gives a unit cube.
        box.transform.localScale = scale ?? Vector3.one;
        // This collider is what Host.Collide tests for overlaps.
        box.AddComponent<BoxCollider>();
        return box;
    }

    /// <summary>
    /// The GameObject constructor adds each object to Host.world, so every object made here belongs
    /// to the scene at once, unless Host.Prefab later removes it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    // What the inspector sets on a [SerializeField] private field.
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
