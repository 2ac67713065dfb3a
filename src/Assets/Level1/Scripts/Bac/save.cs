/*
 * Stores the active scene name and the hero's position in PlayerPrefs when K is pressed, and
 * restores them on L and when the scene starts. A restore applies only if the saved scene matches
 * the active one, and it sets both the transform and HeroMove's destination so the hero does not
 * walk back to where it was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Save : MonoBehaviour
{
    Diolouge Dialogue;
    HeroMove Move;
    public string Scene;
    Vector3 Des;
    
    void Start(){
        Load();
    }
    
    void Update(){
        if(Input.GetKeyDown("k")) {SaveGame();}
        if(Input.GetKeyDown("l")) {Load();}
    }

    public void SaveGame(){
        // FindObjectOfType returns null when there is no HeroMove, and the next lines then throw.
        Move = FindObjectOfType<HeroMove>();
        Scene = SceneManager.GetActiveScene().name;
        Des = Move.transform.position;
        PlayerPrefs.SetString("Scene", Scene);
        PlayerPrefs.SetFloat("DesX", Des.x);
        PlayerPrefs.SetFloat("DesY", Des.y);
        PlayerPrefs.SetFloat("DesZ", Des.z);
    }

    public void Load (){
        Move = FindObjectOfType<HeroMove>();
        Scene = PlayerPrefs.GetString("Scene");
        Des = new Vector3(PlayerPrefs.GetFloat("DesX"), PlayerPrefs.GetFloat("DesY"), PlayerPrefs.GetFloat("DesZ"));
        // A position saved in a different scene is ignored here, not applied.
        if (Scene == SceneManager.GetActiveScene().name){
            Move.transform.position = Des;
            Move.destination = Des;
        }
    }

    
}
