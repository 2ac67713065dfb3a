using UnityEngine;

public class CombatUiExxplainHelper : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Set once at start to a fixed world position. Nothing here moves it afterwards.
        transform.position = new Vector3(-249 ,-219, 410);
    }
}
