/*
 * Lets a UI item be equipped with a right mouse press while the items menu reports clickgetter as
 * true. The item is reparented under the equipped-items holder as its first child, and the hero's
 * mele_multi is set to 2.5. Its references are looked up by object name in Start, so it must not
 * receive input before Start has run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class EquipItems : MonoBehaviour, IPointerDownHandler
{
    public GameObject EquippedItemsHolder;
    public GameObject InventoryCG;
    public Items Itemscript;
    public UIMenu UIMenuscript;
    public HeroStats hs;

    void Awake()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // These lookups need objects with exactly these names to exist when this component starts.
        EquippedItemsHolder = GameObject.Find ("EquippedItemsHolder ");
        InventoryCG = GameObject.Find("InventoryCG");
        UIMenuscript = GameObject.Find("ItemsMenuCanvas").GetComponent<UIMenu>();
        hs = GameObject.Find("Hero").GetComponent<HeroStats>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        
        if (eventData.button == PointerEventData.InputButton.Right && UIMenuscript.clickgetter == true)
        {
            Debug.Log ("ABGAOUDBFDOFHPIABFPIO:SAFNGBEOPGU");
            // SetParent with one argument keeps the item's world position.
            gameObject.transform.SetParent (EquippedItemsHolder.transform);
            // As the first sibling, the item is laid out and drawn first among the holder's
            // children.
            gameObject.transform.SetAsFirstSibling();
            // The multiplier is the same 2.5 whichever item is equipped.
            hs.mele_multi = 2.5f;
        }
    }
}
