/*
 * Buttons on the level-up panel that tell HeroStats which stat to raise. The panel removes itself
 * once no level remains to spend.
 */
using UnityEngine;

public class LevelUpUIButtonControler : MonoBehaviour
{
    public HeroStats HS;
    void Start()
    {
        HS = GameObject.Find("Hero").GetComponent<HeroStats>();
    }

    void Update()
    {
        if (HS.canLevelUp == false)
        {
            // Clearing this flag lets HeroStats spawn a fresh panel at the next level.
            HS.LevelUpUIExists = false;
            Destroy(transform.parent.gameObject);
        }
    }

    public void meleLevelUpButton()
    {
        HS.LevelUpTime = true;
        HS.LevelUpType = 1;
    }

    public void HPLevelUpButton()
    {
        HS.LevelUpTime = true;
        HS.LevelUpType = 2;
    }

    public void magicLevelUpButton()
    {
        HS.LevelUpTime = true;
        HS.LevelUpType = 3;
    }


}
