/*
 * Holds the scene name that Interactables copies into its level field when its ray hits this
 * NextLevel-tagged object.
 */
using UnityEngine;

public class LevelTransitionID : MonoBehaviour
{
    [SerializeField]
    public string nextLevel;
}
