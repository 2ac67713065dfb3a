/*
 * A script whose only state is the public clickgetter flag, which the Start scene sets true.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour
{
    public bool clickgetter;
}
