/*
 * Runs one turn-based fight between the hero and a spawned enemy. Start flags HeroMove as in
 * combat, spawns the enemy prefab named by the PlayerPrefs key EnemyID and copies the hero's HP
 * and damage from HeroStats. Each Update recomputes the enemy's potion and flee thresholds,
 * refreshes both sliders and counts down the turn timer. The button handlers only raise flags;
 * Update then resolves the hit, lets the enemy answer and ends the fight through endCombatWin or
 * endCombatLoss.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CombatMain : MonoBehaviour
{
    private Save save;

    public UnitStats us;
    public GameObject Canvas;
    public Slider HPSlider;
    public Slider EHPSlider;
    public CanvasGroup CG;
    private HeroMove HM;
    public bool Help;
    public HeroStats hs;
    [SerializeField] private float Timer = 3;

    public float playerDamage;
    public float enemyDamage;
    public float enemyHeal;

    [SerializeField] private int LowHPPotionUsagePercent = 10;
    [SerializeField] private int MedHPPotionUsagePercent = 50;
    [SerializeField] private int MinHPPotionHeal = 5;
    [SerializeField] private int MaxHPPotionHeal = 15;
    [SerializeField] private int EnemyRunMaxHP = 5;
    [SerializeField] private int EnemyRunChance = 50;
    [SerializeField] private int MeleAttackChance = 50;

    public bool combatMath;
    public bool mele_attack;
    public bool magic_attack;

    public float maxHP;
    public float HP;

    [SerializeField] private float mele_damage;
    [SerializeField] private float magic_damage;

    [SerializeField] private float TimerMax;

    private bool mele_min_attack;
    public bool ai_turn;
    public float minDamage;

    public Text MHPText;
    public Text HeroHPText;

    [SerializeField] private float LowPotionReq;
    [SerializeField] private float MediumPotionReq;


    private void Start()
    {
        HM = FindObjectOfType<HeroMove>();
        HM.inCombat = true;
        // An object named "enemy" with UnitStats must exist after this spawn, because Start and
        // Update both look it up by that name.
        Instantiate(Resources.Load<GameObject>("Prefabs/Enemy's/" + PlayerPrefs.GetString("EnemyID")), Vector3.zero, Quaternion.identity);

        
        us = GameObject.Find("enemy").GetComponent<UnitStats>();
        hs = GameObject.Find("Hero").GetComponent<HeroStats>();

        // Enemy hits reduce this copy of HP; the class never writes it back to hs.
        HP = hs.HP;
        maxHP = hs.maxHP;
        magic_damage = hs.magic_damage;
        mele_damage = hs.mele_damage;

    }

    private void Update()
    {
        us = GameObject.Find("enemy").GetComponent<UnitStats>();

        LowPotionReq = us.maxHP/4;
        MediumPotionReq = us.maxHP/2;
        // Example: maxHP 80 and magic_damage 40 give 8 + 5 * 2 = 18, so heals fall in 18..53.
        MinHPPotionHeal = (int)Mathf.Round((us.maxHP / 10) + ((us.maxHP/16) * Mathf.Round(us.magic_damage / 20)));
        MaxHPPotionHeal = MinHPPotionHeal * 3;
        // The cast applies before the division, so 80 becomes 16 by integer division.
        EnemyRunMaxHP = (int)us.maxHP / 5;

        HPSlider.maxValue = maxHP;
        EHPSlider.maxValue = us.maxHP;

        HPSlider.value = HP;
        EHPSlider.value = us.HP;

        if(Timer >= 0)
        {
            Timer -= (Time.deltaTime);
        }
        else
        {
            enemyDamage = 0;
            ai_turn = true;
        }
        CG.alpha = Timer / TimerMax;


        //player attacks
        if (combatMath)
        {
            if(mele_attack)
            {
                mele_attack = false;
                // Random.Range(0, 10) yields 0..9, so the factor is 0.95..1.04; for example, 10
                // melee damage hits for 9.5 to 10.4.
                enemyDamage = mele_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f) * hs.mele_multi;
                us.HP = us.HP - enemyDamage;
                combatMath = false;
            }
            if (magic_attack)
            {
                magic_attack = false;
                enemyDamage = magic_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f) * hs.magic_multi;
                us.HP -= enemyDamage;
                combatMath = false;
            }
            // The enemy answers at once after each player hit unless it is already dead.
            ai_turn = us.HP > 0;
        }

        //enemy AI
        if (ai_turn)
        {
            enemyHeal = 0;
            playerDamage = 0;

            // Picks the stronger enemy attack, with ties going to melee; minDamage is its lowest
            // possible roll.
            if (us.mele_damage < us.magic_damage)
            {
                minDamage = us.magic_damage * 0.95f;
                mele_min_attack = false;
            }
            else if (us.mele_damage >= us.magic_damage)
            {
                minDamage = us.mele_damage * 0.95f;
                mele_min_attack = true;
            }
            // If even the weakest roll of that attack would kill the hero, the enemy uses it
            // before considering potions or fleeing.
            if(HP <= minDamage)
            {
                if(mele_min_attack)
                {
                    playerDamage = us.mele_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f);
                    HP = HP - playerDamage;
                }
                else
                {
                    playerDamage = us.magic_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f);
                    HP = HP - playerDamage;
                }
            }
            else if (us.HP <= LowPotionReq & Random.Range(0, 100) >= LowHPPotionUsagePercent)
            {
                // The integer Random.Range excludes its upper bound, so a heal never reaches
                // MaxHPPotionHeal.
                enemyHeal = Random.Range(MinHPPotionHeal, MaxHPPotionHeal);
                us.HP += enemyHeal;
            }
            else if (us.HP <= MediumPotionReq & Random.Range(0, 100) >= MedHPPotionUsagePercent)
            {
                enemyHeal = Random.Range(MinHPPotionHeal, MaxHPPotionHeal);
                us.HP += enemyHeal;
            }
            else if (us.HP <= EnemyRunMaxHP & Random.Range(0, 100) >= EnemyRunChance)
            {
                endCombatWin();
            }   
            else if (Random.Range(0, 100) >= MeleAttackChance)
            {
                playerDamage = us.mele_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f);
                HP = HP - playerDamage;
            }
            else
            {
                playerDamage = us.magic_damage * ((Random.Range(0, 10) * 0.01f) + 0.95f);
                HP = HP - playerDamage;
            }
            // Reset here so the countdown restarts after every enemy action.
            Timer = TimerMax;
            ai_turn = false;
        }


        //winning combat
        if (us.HP <= 0)
        {
           endCombatWin();
        }
        if(HP <= 0)
        {
           endCombatLoss();
        }
    }

    /// <summary>
    /// Ignored while an earlier attack is still waiting for Update to resolve it.
    /// </summary>
    public void mele_button()
    {
        if(!combatMath)
        {
            mele_attack = true;
            combatMath = true;
        }
    }

    public void magic_button()
    {
        if (!combatMath)
        {
            magic_attack = true;
            combatMath = true;
        }
    }

    /// <summary>
    /// XP is applied later by HeroStats.Update through XpIn and XpEarned.
    /// </summary>
    private void endCombatWin()
    {
        hs.XpIn = us.xp;
        hs.XpEarned = true;
        HM.inCombat = false;
        us.DestroySelfe();
        Destroy(GameObject.Find("Combat ui(Clone)"));
    }

    /// <summary>
    /// Reloading the active scene restarts it.
    /// </summary>
    private void endCombatLoss()
    {
        hs.Lost = true;
        HM.inCombat = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Toggles the help panel; Help tracks whether the panel currently exists.
    /// </summary>
    public void HelpUI()
    {
        if(Help == false)
        {
            GameObject uiexplain = Instantiate(Resources.Load<GameObject>("Prefabs/UI/CombatUiExplain"), new Vector3(-249, -219, 410), Quaternion.identity);
            uiexplain.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);   
            Help = true;
        }

        else
        {
            Destroy(GameObject.Find("CombatUiExplain(Clone)"));
            Help = false;
        }
    }
}
