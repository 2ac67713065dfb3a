/*
 * Stat holder for a combat enemy, read and changed by CombatMain.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnitStats : MonoBehaviour
{
    public string unitName;
    public int unitLevel;

    public int damage;
    public float maxHP;
    public float HP;

    public float mele_damage;
    public float magic_damage;

    public float xp;

    public void DestroySelfe()
    {
        // Removes the parent object, so the unit has to sit under one.
        Destroy(transform.parent.gameObject);
    }
}
