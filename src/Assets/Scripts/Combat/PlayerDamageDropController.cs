/*
 * Shows the damage the enemy dealt on its last turn as a negative number, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDamageDropController : MonoBehaviour
{
    [SerializeField] private Text PlayerDamageDrop;
    [SerializeField] private CombatMain CM;

    void Update()
    {
        PlayerDamageDrop.text = "-" + CM.playerDamage.ToString();
    }
}
