/*
 * Button handlers for the start menu. Start resets four PlayerPrefs flags to 0 each time the menu
 * scene loads. Credits and options are toggled by spawning a prefab under the Canvas-tagged object
 * and later destroying it by its clone name, with a bool tracking whether each panel is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Startmenu : MonoBehaviour
{
  bool optionsOpen = false; 
  bool creditsOpen = false; 
  void Start()
  {
    
      // These flags reset on every visit to the menu, not only on the first launch.
      PlayerPrefs.SetInt("HasMoved", 0);
      PlayerPrefs.SetInt("First", 0);
      PlayerPrefs.SetInt("Axe", 0);
      PlayerPrefs.SetInt("Perfect", 0);
  }
  public void startButton()
  {
    // Starting always goes to Tutorial; the Save script restores a saved position only if the
    // loaded scene matches the saved one.
    SceneManager.LoadScene("Tutorial");
  }

  public void exitButton()
  {
    // Application.Quit has no effect in the Unity editor.
    Application.Quit();
  }

  public void creditsButton()
  {
    if(creditsOpen)
    {
      // Unity names spawned copies "<prefab>(Clone)", which is how the open panel is found again.
      Destroy(GameObject.Find("Credits(Clone)"));
      creditsOpen = false;
    }else{
      GameObject Credits = Resources.Load<GameObject>("Prefabs/StartMenu/Credits");
      GameObject inst = Instantiate(Credits, Vector3.zero, Quaternion.identity);
      // Passing false keeps the prefab's local layout values instead of preserving its world
      // position.
      inst.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
      creditsOpen = true;
    }

  }
  
  public void options()
  {
    if(optionsOpen)
    {
      Destroy(GameObject.Find("OptionsDropdowns(Clone)"));
      optionsOpen = false;
      
      
    }else{
      GameObject optionsDropdowns = Resources.Load<GameObject>("Prefabs/StartMenu/OptionsDropdowns");
      GameObject inst = Instantiate(optionsDropdowns, Vector3.zero, Quaternion.identity);
      inst.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform, false);
      optionsOpen = true;
    }
}
  
  public void fullscreen()
  {
    Screen.fullScreen = !Screen.fullScreen;
  }
  

}
