/*
 * Shows the damage the enemy last took, adding "+" and its potion heal when it healed on its last
 * turn; enemyDamage goes back to 0 whenever the turn timer expires.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyDamageDropController : MonoBehaviour
{
    [SerializeField] private Text EnemyDamageDrop;
    [SerializeField] private CombatMain CM;

    void Update()
    {
        if(CM.enemyHeal != 0)
        {
            EnemyDamageDrop.text = "-" + CM.enemyDamage.ToString() + "+" + CM.enemyHeal.ToString();
        }
        else
        {
            EnemyDamageDrop.text = "-" + CM.enemyDamage.ToString();
        }
    }
}
