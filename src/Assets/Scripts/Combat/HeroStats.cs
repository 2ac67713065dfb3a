/*
 * Holds the hero's stats, restoring them from PlayerPrefs once "HasMoved" is 1. Update turns XP
 * earned in combat into a level through a natural log, spawns the level-up panel and applies the
 * stat chosen there. Save writes the stats back and broadcasts NextScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HeroStats : MonoBehaviour
{
    [SerializeField] private float XpMultiChange;

    public float maxHP;
    public float HP;
    public float mele_damage;
    public float mele_multi;
    public float magic_damage;
    public float magic_multi;
    public float XpIn;
    public float XpMulti;
    public float XP;
    public float level;
    public float actualLevel;
    public bool XpEarned;
    public bool Lost;
    public bool canLevelUp;
    public bool LevelUpTime;
    public bool LevelUpUIExists;
    private float templevel;
    public int LevelUpType = 1;

    public bool tutorialTrigger = true;

    void Start()
    {
        if (PlayerPrefs.GetInt("HasMoved") == 1)
        {
            // Each key falls back to the field's current value when it is absent.
            level = PlayerPrefs.GetFloat("level", level);
            actualLevel = PlayerPrefs.GetFloat("actualLevel", actualLevel);
            maxHP = PlayerPrefs.GetFloat("maxHP", maxHP);
            HP = PlayerPrefs.GetFloat("HP", HP);
            mele_damage = PlayerPrefs.GetFloat("mele_damage", mele_damage);
            magic_damage = PlayerPrefs.GetFloat("magic_damage", magic_damage);
            XP = PlayerPrefs.GetFloat("XP", XP);
            XpMulti = PlayerPrefs.GetFloat("XPMulti", XpMulti);
            mele_multi = PlayerPrefs.GetFloat("mele_multi", mele_multi);

        }
    }

    void Update()
    {
        if (XpEarned)
        {
            // The reward is scaled by the current multiplier; each win then raises the multiplier
            // by XpMultiChange, and each loss lowers it again.
            XP += XpIn * XpMulti;
            XpEarned = false;
            XpMulti += XpMultiChange;
        }

        //tutorial cutscene detector
        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            // In the Tutorial scene, the level-up panel stays hidden while the first child is at x
            // <= 5.5.
            if (transform.GetChild(0).position.x <= 5.5)
            {
                tutorialTrigger = false;
            }
            else if (transform.GetChild(0).position.x > 5.5)
            {
                tutorialTrigger = true;
                print("tutorialtrigger = true");
            }
        }


        if (Lost)
        {
            XpMulti -= XpMultiChange;
            Lost = false;
        }
        //level up system
        {
            // Example: 20 XP gives ln 20 ≈ 2.996, and rounding 2.496 gives level 2. With 0 XP the
            // log is negative infinity, so no level-up occurs.
            templevel = Mathf.Log(XP);
            level = Mathf.Round(templevel - .5f);
        }
        // actualLevel counts levels already spent, and each choice spends exactly one, so several
        // pending levels need several button presses.
        if (actualLevel < level)
        {
            canLevelUp = true;
        }
        else
        {
            canLevelUp = false;
        }
        if (canLevelUp)
        {
            if (!LevelUpUIExists & tutorialTrigger)
            {
                CreateLevelUpUI();
            }
            // LevelUpTime and LevelUpType are set by LevelUpUIButtonControler: 1 adds melee
            // damage, 2 adds max HP, 3 adds magic damage. Each choice also refills HP.
            if (LevelUpTime)
            {
                if (LevelUpType == 1)
                {
                    mele_damage = mele_damage + 1;

                }
                else if (LevelUpType == 2)
                {
                    maxHP = maxHP + 5;
                }
                else if (LevelUpType == 3)
                {
                    magic_damage = magic_damage + 1;
                }
                HP = maxHP;
                actualLevel = actualLevel + 1;
                LevelUpTime = false;
            }
        }
    }
    void CreateLevelUpUI()
    {
        if (!LevelUpUIExists)
        {
            LevelUpUIExists = true;
            Instantiate(Resources.Load<GameObject>("Prefabs/UI/level up ui"), Vector3.zero, Quaternion.identity);
            print("instiating");
        }
    }

    void DestroyLevelUpUI()
    {
        if (LevelUpUIExists)
        {
            LevelUpUIExists = false;
            Destroy(GameObject.Find("level up ui(Clone)"));
        }
    }

    /// <summary>
    /// Stores every stat except magic_multi, sets HasMoved so Start restores them, and then sends
    /// NextScene to this object and its children.
    /// </summary>
    public void Save()
    {
        print("save recieved");
        PlayerPrefs.SetFloat("level", level);
        PlayerPrefs.SetFloat("actualLevel", actualLevel);
        PlayerPrefs.SetFloat("maxHP", maxHP);
        PlayerPrefs.SetFloat("HP", HP);
        PlayerPrefs.SetFloat("mele_damage", mele_damage);
        PlayerPrefs.SetFloat("magic_damage", magic_damage);
        PlayerPrefs.SetFloat("XP", XP);
        PlayerPrefs.SetFloat("XPMulti", XpMulti);
        PlayerPrefs.SetInt("HasMoved", 1);
        PlayerPrefs.SetFloat("mele_multi", mele_multi);
        BroadcastMessage("NextScene");
        print("nextscene sent");
    }
}
