using UnityEngine;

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
  
    }

    public void Load (){
  
        
    }

    
}
