/*
 * Inventory pickup logic shared by one manager object (the one with Itemz set) and every
 * Item-tagged world object. Awake keeps the menu canvas and Itemz across scene loads and parents
 * every Item under Itemz. It also gives each Item its own Items component that shares the
 * manager's playerItems list. Clicking an item adds it to that list, spawns its menu prefab under
 * the miscellaneous holder and destroys the world object. Update rescans items once each time a
 * different listed scene becomes active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class Items : MonoBehaviour
{
    /// <summary>
    /// Every Items component added in Awake or ResetNRewind is handed this same List instance, so
    /// all items fill one inventory.
    /// </summary>
    public List<GameObject> playerItems = new List<GameObject>();

    string result = "List contents: ";
   
    private GameObject[] itemsArray;
    public GameObject Itemz;
    public int listCount;
    public int arrayCount;
    public GameObject ItemsMenuCanvas;
    public GameObject EquippedItemsHolder;
    public GameObject MisscellaneousItemsHolder;
    public GameObject Claymore;
    public bool bRan;
    public GameObject Axe;

    
    /// <summary>
    /// Per-scene flags: 0 means the scene still needs a rescan.
    /// </summary>
    public int QTutorialloadernumb;
    public int QTavernloadernumb;
    public int QLevel1loadernumb;
    public int QTestSceneloadernumb;
    public int QLevel2loadernumb;
    public int QBlankloadernumb;
    /// <summary>
    /// Static, so one click count is shared by all items; every Items Start sets it back to zero.
    /// </summary>
    public static int DurgeCounter;
    
    void Awake()
    {
        // Each Items component finds the holders itself, which is what lets components added to
        // items spawn menu prefabs in Durge.
        EquippedItemsHolder = GameObject.Find ("EquippedItemsHolder ");
        MisscellaneousItemsHolder = GameObject.Find ("MisscellaneousItemsHolder ");

        ItemsMenuCanvas = GameObject.Find("ItemsMenuCanvas");
        if (ItemsMenuCanvas != null)
        {
            // Keeping the canvas and Itemz alive lets the inventory survive scene changes.
            DontDestroyOnLoad(ItemsMenuCanvas);
        }

        if (Itemz != null){
            DontDestroyOnLoad(Itemz);
        }
        QTutorialloadernumb = 0;
        QTavernloadernumb = 0;
        QLevel1loadernumb = 0;
        QTestSceneloadernumb = 0;
        QLevel2loadernumb = 0;
        QBlankloadernumb = 0;
        
        // Tag search finds only active objects, so inactive items are not adopted.
        itemsArray = GameObject.FindGameObjectsWithTag("Item");
        foreach(GameObject each in itemsArray)
        
        {
            arrayCount++;
           
            if (Itemz != null){
                each.transform.parent = Itemz.transform;
                if (each.GetComponent<Items>() == null){
                    // AddComponent runs the new component's Awake immediately, before playerItems
                    // is replaced with the shared list; that component has no Itemz, so its own
                    // scan only counts.
                    each.AddComponent<Items>().playerItems = playerItems;
                }
            }
        }
    }
    void Start()
    {
        Claymore = GameObject.Find("Claymore");
        Axe = GameObject.Find("Axe");
        itemsArray = GameObject.FindGameObjectsWithTag("Item");
        DurgeCounter = 0;
        Debug.Log("There are " + arrayCount.ToString() + " Items"); 
        
        
    }
    
    void Update()
    {

        
        // bRan limits the B key to one claymore; only the manager reacts, since added components
        // have no Itemz.
        if (!bRan && Itemz != null && Input.GetKeyDown ("b"))
        {
            addClaymore();
            bRan = true;
            Debug.Log ("ratbastardcounter");
        }
        
        if (Itemz != null && Input.GetKeyDown (KeyCode.Y))
        {
            foreach(GameObject item in playerItems)
            {
                Debug.Log("You have a " + this.gameObject.name);
            }
            
        }
        
        

        // Trace: entering Tutorial with its flag 0 runs ResetNRewind, which zeroes every flag,
        // then sets Tutorial to 1, so later frames skip it. Entering Tavern clears Tutorial back
        // to 0, so returning to Tutorial rescans again.
        if(SceneManager.GetActiveScene().name == "Start")
        {
            //Do Nothing
        }else if (SceneManager.GetActiveScene ().name == "Tutorial"  &&  QTutorialloadernumb == 0)
        {
            
            itemsArray = GameObject.FindGameObjectsWithTag("Item");
            ResetNRewind();
            //Reaarranges secene items off if loaded back in
            QTutorialloadernumb =QTutorialloadernumb + 1;
            Debug.Log ("scenner");
        }

        if (SceneManager.GetActiveScene ().name == "Tavern"  &&  QTavernloadernumb == 0)
        {
           ResetNRewind();
            QTavernloadernumb =QTavernloadernumb + 1;
        }

        if (SceneManager.GetActiveScene ().name == "Level 1"  &&  QLevel1loadernumb == 0)
        {
            ResetNRewind();
            QLevel1loadernumb =QLevel1loadernumb + 1;
        }

        if (SceneManager.GetActiveScene ().name == "TestScene"  &&  QTestSceneloadernumb == 0)
        {
            ResetNRewind();
            QTestSceneloadernumb =QTestSceneloadernumb + 1;
        }
        
        if (SceneManager.GetActiveScene ().name == "Level2"  &&  QLevel2loadernumb == 0)
        {
            ResetNRewind();
            QLevel2loadernumb =QLevel2loadernumb + 1;
        }

        if (SceneManager.GetActiveScene ().name == "Blank"  &&  QBlankloadernumb == 0)
        {
            ResetNRewind();
            QBlankloadernumb =QBlankloadernumb + 1;
        }
        
        
    }
    /// <summary>
    /// Unity calls OnMouseOver and OnMouseDown only for objects with a collider under the pointer.
    /// </summary>
    void OnMouseOver()
    {
        if(Input.GetMouseButtonDown(1))
        {

            Undurge ();
            Debug.Log ("mouseoverRC");
        }
    }

    void OnMouseExit()
    {
        
    }
    void OnMouseDown()
    {
        // Shared by all items, so this counts clicks on any item since the last Items Start.
        DurgeCounter = DurgeCounter + 1;
        Debug.Log ("Durge Counter = " + DurgeCounter.ToString()) ;

        Durge();
        
    }
    void Durge()
    {
        if(DurgeCounter == 1){
            Debug.Log ("liwuaegv8IJF3q[" +DurgeCounter.ToString());
        }

        if(playerItems.Contains(gameObject) == false){
            playerItems.Add(gameObject);
            foreach(GameObject item in playerItems)
            {
            print(name);
            }
        }
        

        
        // The clicked object's name must match a prefab under Resources/Prefabs/gameObjectprefabs,
        // or loading yields null and Instantiate fails.
        GameObject equippedItem = Instantiate(Resources.Load<GameObject>("Prefabs/gameObjectprefabs/" + name), Vector3.zero, Quaternion.identity);
        equippedItem.transform.SetParent (MisscellaneousItemsHolder.transform);
        // Every menu copy gets the same 1.01 scale, whatever its prefab scale.
        equippedItem.transform.localScale = new Vector3(1.01f, 1.01f, 1.01f);
        // The world item is removed once its menu copy exists; it stays in playerItems as a
        // destroyed reference.
        Destroy(gameObject);
 
        
        
    }
    public void addClaymore()
    {
        // Claymore comes from the name lookup in Start; the menu copy is a separate prefab
        // instance.
        playerItems.Add(Claymore);
        GameObject equippedItem = Instantiate(Resources.Load<GameObject>("Prefabs/gameObjectprefabs/Claymore"), Vector3.zero, Quaternion.identity);
        equippedItem.transform.SetParent (MisscellaneousItemsHolder.transform);
        equippedItem.transform.localScale = new Vector3(1.01f, 1.01f, 1.01f);
    }
    public void Works()
    {
        print ("Working");
    }
    public void addAxe()
    {
        playerItems.Add(Axe);
        GameObject equippedItem = Instantiate(Resources.Load<GameObject>("Prefabs/gameObjectprefabs/Axe"), Vector3.zero, Quaternion.identity);
        equippedItem.transform.SetParent (MisscellaneousItemsHolder.transform);
        equippedItem.transform.localScale = new Vector3(1.01f, 1.01f, 1.01f);
        // Only the axe copy gets EquipItems, so only it can be equipped by right-clicking in the
        // menu.
        equippedItem.AddComponent<EquipItems>();
    }
    
    public void Undurge()
    {

            Debug.Log ("Undurged");
        
    }
    /// <summary>
    /// Re-adopts whatever Item objects the new scene contains, then clears all scene flags; the
    /// caller sets the current scene's flag afterwards.
    /// </summary>
    public void ResetNRewind ()
    {
        itemsArray = GameObject.FindGameObjectsWithTag("Item");
        foreach(GameObject each in itemsArray)
        
        {
            // arrayCount keeps growing with each rescan rather than being reset.
            arrayCount++;
            if (Itemz != null){
                each.transform.parent = Itemz.transform;
                if (each.GetComponent<Items>() == null){
                    each.AddComponent<Items>().playerItems = playerItems;
                }
            }
        }
        QTutorialloadernumb = 0;
        QTavernloadernumb = 0;
        QLevel1loadernumb = 0;
        QTestSceneloadernumb = 0;
        QLevel2loadernumb = 0;
        QBlankloadernumb = 0;
    }
}
