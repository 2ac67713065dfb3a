/*
 * Holds the enemy prefab name that a combat trigger hands to Combatenter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Combatid : MonoBehaviour
{
    public string enemyid;
}
