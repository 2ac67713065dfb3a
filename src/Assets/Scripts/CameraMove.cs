using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraMove : MonoBehaviour
{
    public GameObject player;
    public float playerTrigger;
    public float cameraLimit;
    // Start is called before the first frame update

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // At or behind playerTrigger on z the camera stays at z cameraLimit. Past it, it follows
        // three units behind the player.
        if (player.transform.position.z <= playerTrigger)
        {
            transform.position = new Vector3(player.transform.position.x, transform.position.y, cameraLimit);
        }
        if (player.transform.position.z > playerTrigger)
        {
            transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z - 3);
        }

    }
}
