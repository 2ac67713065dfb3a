using UnityEngine;
using UnityEngine.SceneManagement;

public class Tavern : MonoBehaviour
{
    GameObject Hero;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnCollisionEnter(Collision collision){
        
        // Both scene names must match entries in the build settings for LoadScene to find them.
        if (collision.gameObject.tag == "Door")
        {
            SceneManager.LoadScene("Level 1");
        }

        if (collision.gameObject.tag == "Bar")
        {
            SceneManager.LoadScene("Diolouge");
        }
      
    }
}
