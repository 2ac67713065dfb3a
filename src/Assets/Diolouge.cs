/*
 * Runs a shop conversation as a state machine: Update calls the handler for the current States
 * value every frame, and each handler rewrites the four player reply labels, then checks which
 * reply was clicked to set the shopkeeper line and move to another state. The public
 * ButtonA–ButtonD methods only record the clicked reply as 1–4 in button, and the handler that
 * acts on it resets it to 0. Progress between visits is kept in PlayerPrefs under "First",
 * "Perfect" and "Axe". Start reads these keys to pick the opening state. The two sale-exit
 * handlers write them, give the item through the Items component and load the Tavern scene.
 * ChangeItem steps through the item names that several dialogue lines insert.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class Diolouge : MonoBehaviour
{
    [SerializeField] private float Timer = 3f;
    public List<string> Itmes = new List<string>();
    private Save save;
    /// <summary>
    /// Receives addClaymore or addAxe when SaleExitState or PerfectSaleExitState finishes a sale,
    /// and both when T is pressed. Nothing in this class looks it up, so it has to be set on the
    /// component.
    /// </summary>
    public Items Itemscript;
    /// <summary>
    /// Dialogue states. Update sends the current value to its handler method. Shop gets no value
    /// before Start, so its default is 0, which is EnterShop.
    /// </summary>
    enum States { EnterShop = 0, PerfectEnterShop2 = 1, AxeEnterShop2 = 2, EnterShop3 = 3, GetOut = 4, GetOut2 = 5, TakeItem = 6, ExitShop = 7, LookAround = 8, Perfect = 9, Perfect2 = 10, GoodPrice = 11, GoodPrice2 = 12, BadPrice = 13, BadPrice2 = 14, Why = 15, Sorry = 16, Free = 17, NotForSale = 18, SaleExit = 19, NotThere = 20, Offer = 21, Ok = 22, DontWant = 23, Sorry2 = 24, Really = 25, Free2 = 26, PerfectSaleExit = 27, Axe = 28};
    /// <summary>
    /// Current dialogue state. It stays at its default EnterShop when none of Start's cases match,
    /// for example when FirstTime is 1 and neither Perfect nor Axe has been saved.
    /// </summary>
    States Shop;
    /// <summary>
    /// Pending reply: 0 means none, and 1–4 mean replies A–D. The ButtonX methods set it, and the
    /// current state handler reads and clears it.
    /// </summary>
    public int button = 0;
    public int range;
    /// <summary>
    /// Number of finished sales, loaded from the "First" pref. Start treats 0 as a new shop, 1 as a
    /// return visit and anything above 1 as sold out. Each sale-exit handler adds one and saves it.
    /// </summary>
    public int FirstTime;
    public Canvas canvas;
    /// <summary>
    /// Each of the four replies has a Button, the TextMeshPro label that shows it and a string copy
    /// of that label. Handlers write the string first, then copy it into the label.
    /// </summary>
    public Button PlayerButtonA;
    public TextMeshProUGUI PlayertextA;
    public string PlayerTextA;
    public Button PlayerButtonB;
    public TextMeshProUGUI PlayertextB;
    public string PlayerTextB;
    public Button PlayerButtonC;
    public TextMeshProUGUI PlayertextC;
    public string PlayerTextC;
    public Button PlayerButtonD;
    public TextMeshProUGUI PlayertextD;
    public string PlayerTextD;
    /// <summary>
    /// The shopkeeper's line on screen. ShopKeepTextS usually holds the same string, since most
    /// branches write the string and then copy it here.
    /// </summary>
    public TextMeshProUGUI ShopKeepText;
    public string ShopKeepTextS;
    public GameObject Claymore;
    /// <summary>
    /// Name of the item the shopkeeper is offering, set by ChangeItem or copied from ChosenItem.
    /// Each name starts with a space so it can follow "a" directly. SaleExitState compares it with
    /// " Claymore", and that comparison includes the space.
    /// </summary>
    public string ItemN;
    /// <summary>
    /// ChangeItem's position. 0 means nothing has been offered yet, and 1–4 pair with Claymore,
    /// Long Bow, Short Axe and Battle Axe in the order ChangeItem assigns ItemN.
    /// </summary>
    public int Item;
    /// <summary>
    /// First of the two items LookAroundState offers. It is copied back into ItemN when the player
    /// picks reply B, so the sale uses it.
    /// </summary>
    public string ChosenItem;
    /// <summary>
    /// These two fields copy the "Axe" and "Perfect" prefs, each 0 or 1. PerfectSold also sends
    /// several handlers to ExitShop instead of offering the Perfect Sword again.
    /// </summary>
    private int AxeSold;
    private int PerfectSold;

    private void Start()
    {
        // GetInt returns 0 for a key that was never written. On a first run all three values read
        // 0, and the EnterShop branch is taken.
        FirstTime = PlayerPrefs.GetInt("First");
        AxeSold = PlayerPrefs.GetInt("Axe");
        PerfectSold = PlayerPrefs.GetInt("Perfect");

        if (FirstTime == 0)
        {
            // A new shop opens with a general question. EnterShopState fills in the four opening
            // replies on the first Update.
            Shop = States.EnterShop;
            ShopKeepTextS = "What can I do for you?";
            ShopKeepText.text = ShopKeepTextS;
        }
        // These checks are separate ifs, not else-ifs, so a later match overwrites an earlier one.
        // With FirstTime 1 and both Perfect and Axe saved, the Axe branch runs last and wins.
        if (FirstTime == 1 && PerfectSold == 1)
        {
            print("swordtime");
            // After the sword has gone, this opening offers an axe in its replies.
            Shop = States.PerfectEnterShop2;
            ShopKeepTextS = "Back already?";
            ShopKeepText.text = ShopKeepTextS;
        }
        if (FirstTime == 1 && AxeSold == 1)
        {
            print("Axetime");
            Shop = States.AxeEnterShop2;
            ShopKeepTextS = "Back already?";
            ShopKeepText.text = ShopKeepTextS;
        }
        // Two or more finished sales hold the shop in EnterShop3, whose only working reply leaves.
        if (FirstTime > 1)
        {
            print("No more");
            Shop = States.EnterShop3;
            ShopKeepTextS = "Sorry, all out of stock.";
            ShopKeepText.text = ShopKeepTextS;
        }
        Claymore = GameObject.Find("Claymore");
        // Item starts at 0 on every scene load, so the first ChangeItem call draws at random and
        // does not continue from an earlier visit.
        Item = 0;
    }

    /// <summary>
    /// Each of these four methods only stores a reply number. The state handler on the next Update
    /// decides what that number means in the current state.
    /// </summary>
    public void ButtonA()
    {
        button = 1;
    }
    public void ButtonB()
    {
        button = 2;   
    }
    public void ButtonC()
    {
        button = 3;
    }
    public void ButtonD()
    {
        button = 4;
    }

    /// <summary>
    /// Moves Item on one step and sets ItemN. From 0, Random.Range(1, 4) with int arguments leaves
    /// out 4, so it gives 1–3 and ItemN becomes Claymore, Long Bow or Short Axe. From 1 it goes to
    /// 2 (Long Bow), from 2 to 3 (Short Axe) and from 3 to 4 (Battle Axe). From 4, Random.Range(1,
    /// 3) gives 1 or 2 (Claymore or Long Bow). So repeated calls walk 1→2→3→4 and then jump back to
    /// 1 or 2.
    /// </summary>
    private void ChangeItem()
    {
        print("Not working");
        if (Item == 0)
        {
            print("Item was 0");
            // Integer Random.Range leaves out the upper bound, so the possible values are 1, 2 and
            // 3.
            Item = Random.Range(1, 4);

            if (Item == 1)
            {
                ItemN = " Claymore";
                return;
            }
            if (Item == 2)
            {
                ItemN = " Long Bow";
                return;
            }
            if (Item == 3)
            {
                ItemN = " Short Axe";
                return;
            }
            if (Item == 4)
            {
                ItemN = " Battle Axe";
                return;
            }
        }
        else if(Item == 1)
        {
            print("Item was 1");
            Item = 2;
           
            if (Item == 2)
            {
                ItemN = " Long Bow";
                return;
            }
            if(Item == 3)
            {
                ItemN = " Short Axe";
                return;
            }
            if (Item == 4)
            {
                ItemN = " Battle Axe";
                return;
            }
        }
        else if (Item == 2)
        {
            print("Item was 2");
            Item = 3;

            if (Item == 1)
            {
                ItemN = " Claymore";
                return;
            }
            if(Item == 3)
            {
                ItemN = " Short Axe";
                return;
            }
            if (Item == 4)
            {
                ItemN = " Battle Axe";
                return;
            }
        }
        else if (Item == 3)
        {
            Item = 4;
            print("Item was 3");
            int[] IDK = new int[3] { 1, 2, 4 };
            int RanItem = Random.Range(0, IDK.Length);

            if (Item == 1)
            {
                ItemN = " Claymore";
                return;
            }
            if (Item == 2 )
            {
                ItemN = " Long Bow";
                return;
            }
            if (Item == 4)
            {
                ItemN = " Battle Axe";
                return;
            }
        }
        else if (Item == 4)
        {
            Item = 3;
            print("Item was 4");
            // The upper bound 3 is left out, so Item becomes 1 or 2 and the walk starts again at
            // Claymore or Long Bow.
            Item = Random.Range(1, 3);

            if (Item == 1)
            {
                ItemN = " Claymore";
                return;
            }
            if(Item == 2)
            {
                ItemN = " Long Bow";
                return;
            }
            if (Item == 3)
            {
                ItemN = " Short Axe";
                return;
            }
        }
    }

    void Update()
    {
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {
            Timer = 3f;
        }
        // One handler runs per frame, chosen by the state when this chain starts. If a handler
        // changes Shop, the new state's handler runs on the next frame and rewrites the reply
        // labels.
        if (Shop == States.EnterShop)
        {
            EnterShopState();
        }
        else if (Shop == States.PerfectEnterShop2)
        {
            PerfectEnterShopState2();
        }
        else if (Shop == States.AxeEnterShop2)
        {
            AxeEnterShopState2();
        }
        else if (Shop == States.EnterShop3)
        {
            EnterShopState3();
        }
        else if (Shop == States.GetOut)
        {
            GetOutState();
        }
        else if (Shop == States.TakeItem)
        {
            TakeItemState();
        }
        else if (Shop == States.ExitShop)
        {
            ExitShopState();
        }
        else if (Shop == States.LookAround)
        {
            LookAroundState();
        }
        else if (Shop == States.Perfect)
        {
            PerfectState();
        }
        else if (Shop == States.GoodPrice)
        {
            GoodPriceState();
        }
        else if (Shop == States.GoodPrice2)
        {
            GoodPrice2State();
        }
        else if (Shop == States.BadPrice)
        {
            BadPriceState();
        }
        else if (Shop == States.BadPrice2)
        {
            BadPrice2State();
        }
        else if (Shop == States.SaleExit)
        {
            SaleExitState();
        }
        else if (Shop == States.Why)
        {
            WhyState();
        }
        else if (Shop == States.Sorry)
        {
            SorryState();
        }
        else if (Shop == States.Free)
        {
            FreeState();
        }
        else if (Shop == States.NotForSale)
        {
            NotForSaleState();
        }
        else if (Shop == States.NotThere)
        {
            NotThereState();
        }
        else if (Shop == States.Offer)
        {
            OfferState();
        }
        else if (Shop == States.Ok)
        {
            OkState();
        }
        else if (Shop == States.DontWant)
        {
            DontWantState();
        }
        else if (Shop == States.Sorry2)
        {
            Sorry2State();
        }
        else if (Shop == States.Really)
        {
            ReallyState();
        }
        else if (Shop == States.Free2)
        {
            Free2State();
        }
        else if (Shop == States.PerfectSaleExit)
        {
            PerfectSaleExitState();
        }
        else if (Shop == States.Axe)
        {
            AxeState();
        }

        // Pressing T gives both items through Test without changing PlayerPrefs or the dialogue
        // state.
        if (Input.GetKeyDown(KeyCode.T))
        {
            Test();
        }
    }

    private void Test()
    {
        // Every press gives one of each again. Nothing here limits how many times this runs.
        Itemscript.addClaymore();
        Itemscript.addAxe();
    }

    /// <summary>
    /// Opening dialogue of a first visit. Labels are rewritten every frame, so entering a state
    /// needs no separate setup step. The shopkeeper line is set by the handler that made the
    /// transition.
    /// </summary>
    private void EnterShopState()
    {
        PlayerTextA = "I need a potion.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Im looking for a sword.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Im here for equipment.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "I want a weapon.";
        PlayertextD.text = PlayerTextD;

        // Clearing button before switching state matters. The ifs below then see 0 and cannot also
        // fire in this frame, and the new state's handler does not reuse this click on the next
        // frame.
        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;  
            Shop = States.GetOut;
        }
        if (PlayertextB != null && button == 2)
        {
            // ChangeItem runs before the line is built so the sentence names the new item. With
            // Item still 0, it is a random Claymore, Long Bow or Short Axe.
            ChangeItem();
            ShopKeepTextS = ("I got No swords, but I do have a " + ItemN + ".");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.TakeItem;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "You're free to look around.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.LookAround;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "How about buying my limited edition Perfect Sword";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
    }

    /// <summary>
    /// Return visit after the Perfect Sword was sold. Reply B quotes 5$ and goes to GoodPrice
    /// without calling ChangeItem, so ItemN keeps the value it already has. A later SaleExit on
    /// that value takes the addAxe branch unless it equals " Claymore".
    /// </summary>
    private void PerfectEnterShopState2()
    {
        PlayerTextA = "I need a potion.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Im looking for a axe";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Im here for equipment.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "I want a weapon.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GetOut;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = ("I got one for 5$");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "You're free to look around.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.LookAround;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "How about buying a Axe?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Axe;
        }
    }

    /// <summary>
    /// Return visit after an axe sale. Every reply leads to the Perfect state, and only the
    /// shopkeeper's wording differs.
    /// </summary>
    private void AxeEnterShopState2()
    {
        PlayerTextA = "I need a potion.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Im looking for a sword.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Im here for equipment.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "I want a weapon.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = ("I got no potions, but I do have a Perfect Sword.");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = ("How about my my Perfect Sword?");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "No equipmet, but I do have a Perfect Sword.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "How about buying my limited edition Perfect Sword.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
    }

    /// <summary>
    /// Sold-out state. Reply A clears the shopkeeper string and loads Tavern. The labels for B–D
    /// are empty strings, and choosing them only assigns ShopKeepTextS.
    /// </summary>
    private void EnterShopState3()
    {
        PlayerTextA = "Exit";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "";
        PlayertextB.text = PlayerTextB;

        PlayerTextC ="";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "";
            // LoadScene replaces this scene, so this component and its state go with it. The next
            // visit starts again from Start and the saved prefs.
            SceneManager.LoadScene("Tavern");
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "GoodBye";
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "GoodBye";
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "GoodBye";
        }
    }

    /// <summary>
    /// Browsing state that offers two items by name. Reply B sells the first (ChosenItem) at 5$
    /// through GoodPrice, and reply C sells the second (ItemN) at 400$ through BadPrice. Reply D
    /// offers the Perfect Sword unless it has already been sold.
    /// </summary>
    private void LookAroundState()
    {
        // The two items on offer are picked once, when the shop comes to this state.
        if (PlayerTextC != ("Im here for a" + ItemN + "."))
        {
            ChangeItem();
            ChosenItem = ItemN;
            ChangeItem();
        }
        PlayerTextA = ("I need a potion.");
        PlayertextA.text = PlayerTextA;

        PlayerTextB = ("I want a" + ChosenItem + ".");
        PlayertextB.text = PlayerTextB;

        PlayerTextC = ("Im here for a" + ItemN + ".");
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Im looking for a sword";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "I dont sell those";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
        if (PlayertextB != null && button == 2)
        {
            // Puts the first item back into ItemN, because SaleExitState decides which item to
            // give from ItemN alone.
            ItemN = ChosenItem;
            ShopKeepTextS = "That will be 5$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice;
        }
        if (PlayertextC != null && button == 3)
        {
            // The second item is quoted at 400$ and the first at 5$, whatever their names. Only
            // the GoodPrice or BadPrice handler decides what happens next.
            ShopKeepTextS = "That will be 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice;
        }
        if (PlayertextD != null && button == 4)
        {
            // Once the sword has been sold (the flag Start loaded), it is not offered again and
            // the player is sent out.
            if (PerfectSold == 1)
            {
                ShopKeepTextS = "Its time you leave.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.ExitShop;
            }
            else
            {
                ShopKeepTextS = "Then how about my limited edition perfect sword!";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.Perfect;
            }
        }
    }

    /// <summary>
    /// Perfect Sword offer. Replies lead to the sword's own 5$ and 400$ states (GoodPrice2 and
    /// BadPrice2), to a free offer, or to Why. The sale branches of the sword states lead to
    /// PerfectSaleExit, which always gives a claymore.
    /// </summary>
    private void PerfectState()
    {
        PlayerTextA = "Ok.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Sounds good.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = ("That sounds PERFECT!");
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "No im good.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "That will be 5$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice2;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "That will be 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice2;
        }
        if (PlayertextC != null && button == 3)
        {
            // Free asks again. Only its reply D leads to PerfectSaleExit.
            ShopKeepTextS = "I like your enthusiasm so for you, ITS FREE!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Free;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Why?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Why;
        }
    }

    /// <summary>
    /// Axe offer, reached from a return visit after the sword sale. Its price replies use the
    /// general GoodPrice and BadPrice states, so the item given later depends on ItemN, not on this
    /// state.
    /// </summary>
    private void AxeState()
    {
        PlayerTextA = "Ok.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Sounds good.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "That sounds good.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "No im good.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "That will be 5$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "That will be 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Ok, that will be 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Than GET OUT!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GetOut;
        }
    }

    /// <summary>
    /// 5$ offer for the item in ItemN. Accepting with B goes to SaleExit. C turns into a Perfect
    /// Sword offer, or an exit once the sword is sold. D raises the price and moves to BadPrice,
    /// and BadPrice's C lowers it again, so the player can move back and forth between the two.
    /// </summary>
    private void GoodPriceState()
    {
        PlayerTextA = "I cant afford that.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Ok!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Ill take it!";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "THATS A GREAT DEAL!";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "If you cant pay then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "Here you go. Have a great day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.SaleExit;
        }
        if (PlayertextC != null && button == 3)
        {
            // The same PerfectSold test as in LookAroundState keeps a sold sword from being
            // offered again.
            if (PerfectSold == 1)
            {
                ShopKeepTextS = "Its time you leave.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.ExitShop;
            }
            else
            {
                ShopKeepTextS = "On second thought how about my limited edition Perfect Sword.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.Perfect;
            }
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Really? I guess ill have to up the price. Now its 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice;
        }
    }

    /// <summary>
    /// 400$ offer that mirrors GoodPrice. A accepts into SaleExit, B exits, C drops back to
    /// GoodPrice, and D acts like GoodPrice's C.
    /// </summary>
    private void BadPriceState()
    {
        PlayerTextA = "Ill take it.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "I cant afford that.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Thats way too much.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Uh . . .I dont know.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "THANK YOU! Have a great day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.SaleExit;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "If you cant pay then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Really? I guess ill have to lower the price. Now its 5$";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice;
        }
        if (PlayertextD != null && button == 4)
        {
            if (PerfectSold == 1)
            {
                ShopKeepTextS = "Its time you leave.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.ExitShop;
            }
            else
            {
                ShopKeepTextS = "On second thought how about my limited edition Perfect Sword.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.Perfect;
            }
        }
    }

    /// <summary>
    /// Follows the shopkeeper's outburst. Three replies calm things down (Sorry or LookAround), and
    /// only C ends the visit through ExitShop.
    /// </summary>
    private void GetOutState()
    {
        PlayerTextA = "No!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "But I just got here.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "What did you say?";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "No!";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "Im sorry that was out of line.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry;
        }
        if (PlayertextB != null && button == 2)
        {
            // Going to LookAround from here makes its first frame draw two new items, because
            // PlayerTextC holds this state's label.
            ShopKeepTextS = "I apologize, that was out of line, feel free to look around.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.LookAround;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "I SAID, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Okay, feel free to look around.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.LookAround;
        }
    }

    /// <summary>
    /// Follow-up to the item offered in EnterShop. A and B pick the cheap or the expensive path for
    /// the same ItemN, so the price depends only on the wording the player chooses.
    /// </summary>
    private void TakeItemState()
    {      
        PlayerTextA = "How much does it cost?";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "If its cheap.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "I just want a sword.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Im not interested.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "5$";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "It cost 400$";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice;
        }
        if (PlayertextC != null && button == 3)
        {
            if (PerfectSold == 1)
            {
                ShopKeepTextS = "Its time you leave.";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.ExitShop;
            }
            else
            {
                ShopKeepTextS = "How about my limited edition Perfect Sword?";
                ShopKeepText.text = ShopKeepTextS;
                button = 0;
                Shop = States.Perfect;
            }
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Then GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GetOut;
        }
    }

    /// <summary>
    /// Dead-end state where only reply A has a lasting effect. A loads Tavern without changing any
    /// pref, so a visit that ends here leaves FirstTime as it was and the next visit opens the same
    /// way.
    /// </summary>
    private void ExitShopState()
    {
        PlayerTextA = "Exit Shop";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            // No pref is written before leaving, unlike the two sale exits.
            SceneManager.LoadScene("Tavern");
        }
        // The blank B–D replies only repeat the shopkeeper's "GET OUT!" and keep the state.
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "GET OUT!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "GET OUT!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "GET OUT!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
    }

    /// <summary>
    /// Reached when the Perfect Sword offer is turned down. Replies lead to DontWant, a new item
    /// offer, an exit or the apology state Sorry2.
    /// </summary>
    private void WhyState()
    {
        PlayerTextA = "I don't want it.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "I want something else.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "It looks dumb.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Your too pushy.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "You don't want it?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.DontWant;
        }
        if (PlayertextB != null && button == 2)
        {
            // The item moves on before it is named. For example, with Item 1 from an earlier draw,
            // ItemN becomes Long Bow here.
            ChangeItem();
            ShopKeepTextS = ("Then how about a" + ItemN + ".");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Your insulting my sword? GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "I apologize. How can I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
    }

    /// <summary>
    /// Both A and C lead to the Perfect offer. The free-sword wording in A is only text, because
    /// the Perfect state's prices still apply.
    /// </summary>
    private void SorryState()
    {
        PlayerTextA = "Its OK.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Need glasses?";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Ok, can I get a sword?";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Ok. Im looking for equipment.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "It’s not ok, how about I give you my limited edition Perfect Sword for free?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "How dare you! GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Sure how about my limited edition Perfect Sword?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Well your free to look around.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.LookAround;
        }
    }

    /// <summary>
    /// Free sword offer. A and B, despite their accepting wording, lead to NotForSale. Only D
    /// reaches PerfectSaleExit and gives the claymore.
    /// </summary>
    private void FreeState()
    {
        PlayerTextA = "Perfect!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Ill take it!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Nah, im good.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Sure.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "On second thought. Its not for sale.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "On second thought. Its not for sale.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "You don't want my sword? Then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Here you go have a great day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.PerfectSaleExit;
        }
    }

    private void NotForSaleState()
    {
        PlayerTextA = "But it's on the wall.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Then what do you sell?";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "I don't believe you.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Ok.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "No its not.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotThere;
        }
        if (PlayertextB != null && button == 2)
        {
            ChangeItem();
            ShopKeepTextS = ("I sell" + ItemN + "s.");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Then, GET OUT!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Is it ok?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Ok;
        }
    }

    /// <summary>
    /// Finishes a regular sale when the player presses Exit Shop. The item given depends on ItemN.
    /// </summary>
    private void SaleExitState()
    {
        PlayerTextA = "Exit Shop";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            // Saved before LoadScene, because this object is destroyed with the scene and Start on
            // the next visit reads only the prefs. With First at 0 this writes 1, which sends the
            // next visit to a return state. A second sale writes 2, which Start treats as sold
            // out.
            FirstTime++;
            PlayerPrefs.SetInt("First", FirstTime);
            // Only an exact " Claymore" counts as the sword. Every other ItemN, including Long Bow
            // and Battle Axe, takes the else branch, calls addAxe and sets the Axe flag. Example:
            // ChosenItem " Long Bow" copied into ItemN leads to addAxe and Axe = 1.
            if (ItemN == " Claymore")
            {
                Itemscript.addClaymore();
                PerfectSold = 1;
                PlayerPrefs.SetInt("Perfect", PerfectSold);
            }
            else
            {
                Itemscript.addAxe();
                AxeSold = 1;
                PlayerPrefs.SetInt("Axe", AxeSold);
            }
            // Loaded last, so the pref writes and the item given above all happen before this
            // component is removed with the scene.
            SceneManager.LoadScene("Tavern");
        }
        // The blank B–D replies only say goodbye and keep the state.
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
    }

    /// <summary>
    /// Sword sale exit. Unlike SaleExitState, it ignores ItemN and always gives the claymore and
    /// sets the Perfect flag. Reaching it through GoodPrice2, BadPrice2 or Free is what decides the
    /// item.
    /// </summary>
    private void PerfectSaleExitState()
    {
        PlayerTextA = "Exit Shop";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Itemscript.addClaymore();
            // Counts the same way as SaleExitState. The second sale of either kind raises First to
            // 2 and makes the shop sold out.
            FirstTime++;
            PlayerPrefs.SetInt("First", FirstTime);
            PerfectSold = 1;
            PlayerPrefs.SetInt("Perfect", PerfectSold);
            SceneManager.LoadScene("Tavern");
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Have a good day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
        }
    }

    /// <summary>
    /// Reply A sets this same state again, so it can repeat any number of times. The click is still
    /// cleared, and the labels stay the same.
    /// </summary>
    private void NotThereState()
    {
        PlayerTextA = "But it is!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Ok then what do you have?";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "STOP LYING!";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Why are you lying?";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "No it isn't .";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotThere;
        }
        if (PlayertextB != null && button == 2)
        {
            // ChangeItem runs first. Its new ItemN goes into the line, and Offer continues with
            // that item.
            ChangeItem();
            ShopKeepTextS = ("I have an" + ItemN + ".");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "I apologize. How can I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
    }

    /// <summary>
    /// General item offer reached from several branches, using whatever ItemN the branch last set.
    /// B leads to NotForSale rather than a sale, so none of its replies reaches SaleExit directly.
    /// </summary>
    private void OfferState()
    {
        PlayerTextA = "I don't want it.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Ill take it!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = ("That sounds like a mid item?");
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Im looking for something better.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "You don't want it?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.DontWant;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "It's not for sale.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "You think my items mid? Then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Ok. How about my limited edition Perfect Sword?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Perfect;
        }
    }

    /// <summary>
    /// Same transitions as ReallyState: A to Sorry2, B out, C to Free2 and D to Offer. Here, D
    /// calls ChangeItem first, so it names the next item.
    /// </summary>
    private void OkState()
    {
        PlayerTextA = "No.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "NO!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Yeah.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "YEAH!";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "I apologize. How can I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "DON'T RAISE YOUR TONE! GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "How about I make up to you by giving you a free item?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Free2;
        }
        if (PlayertextD != null && button == 4)
        {
            ChangeItem();
            ShopKeepTextS = ("Great, How about buying a" + ItemN + ".");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
    }

    /// <summary>
    /// B offers the current ItemN again without calling ChangeItem, so the same item is named
    /// again. D goes to Free2, a path that can end in SaleExit for that item.
    /// </summary>
    private void DontWantState()
    {
        PlayerTextA = "No!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "I want something else.";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "You offer displeases me.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "I don't have money.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = ("Then, GET OUT OF MY SHOP!");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextB != null && button == 2)
        {
            // Without a ChangeItem call, this line repeats the item the previous offer named.
            ShopKeepTextS = "How about a" + ItemN + ".";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;

        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "I apologize. How can I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "I'm feeling generous do you want it for free?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Free2;
        }
    }

    /// <summary>
    /// Apology state reached from many others. B offers ItemN for free through Free2, and D offers
    /// it again through Offer. Neither calls ChangeItem, so both name the item already in ItemN. A
    /// leads to Really, which can come back here.
    /// </summary>
    private void Sorry2State()
    {
        PlayerTextA = "Its fine.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "How about you just give me some equipment?";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = ("YOU CAN'T FIX IT!");
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "IDK.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "Really?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Really;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "Sure how about I give you" + ItemN + ".";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Free2;

        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "If that's how you feel then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Well why don't you buy " + ItemN + ".";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
    }

    /// <summary>
    /// Answers to the shopkeeper's "Really?". Two lead back to an apology or out, and two offer
    /// ItemN free or for sale without changing it.
    /// </summary>
    private void ReallyState()
    {
        PlayerTextA = "No.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "No!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Yeah.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Yeah!";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "I apologize. How can I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "DON'T RAISE YOUR TONE! GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextC != null && button == 3)
        {
            // Names the current ItemN as the gift. Free2's reply B then gives it through SaleExit.
            ShopKeepTextS = "How about I make up to you by giving you a" + ItemN + ".";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Free2;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = ("Great, How about buying a" + ItemN + ".");
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
    }

    /// <summary>
    /// Free item offer. B goes to SaleExit, which gives the item based on ItemN just like a paid
    /// sale. Accepting a free Claymore here therefore also sets the Perfect flag.
    /// </summary>
    private void Free2State()
    {
        PlayerTextA = "Don't pity me!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Thank you!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "Give me it.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Do you got something else?";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "I apologize, how man I fix this?";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Sorry2;
        }
        if (PlayertextB != null && button == 2)
        {
            // SaleExit checks no price, so this free acceptance is recorded and given exactly like
            // a bought item.
            ShopKeepTextS = "You're welcome have a great day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.SaleExit;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "If you gonna keep up that attitude you can GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextD != null && button == 4)
        {
            // Asking for something else moves the item on one step and goes to a paid Offer.
            ChangeItem();
            ShopKeepTextS = "It won't be free but I do have a" + ItemN + ".";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.Offer;
        }
    }

    /// <summary>
    /// 5$ price for the Perfect Sword. Only B completes the purchase, through PerfectSaleExit. C
    /// moves to NotForSale despite its accepting wording, and D raises the price into BadPrice2.
    /// </summary>
    private void GoodPrice2State()
    {
        PlayerTextA = "I can't afford that.";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "Ok!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "I'll take it!";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "THAT’S A GREAT DEAL!";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "If you can't pay then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "Here you go. Have a great day.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.PerfectSaleExit;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "It’s not for sale.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "Really? I guess i'll have to up the price. It's now 400$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.BadPrice2;
        }
    }

    /// <summary>
    /// 400$ price for the sword. A buys through PerfectSaleExit, and C lowers the price back to
    /// GoodPrice2. D, although it is an accepting line, moves to NotForSale, as C does in
    /// GoodPrice2.
    /// </summary>
    private void BadPrice2State()
    {
        PlayerTextA = "Ok!";
        PlayertextA.text = PlayerTextA;

        PlayerTextB = "I can't afford that!";
        PlayertextB.text = PlayerTextB;

        PlayerTextC = "That's way too much.";
        PlayertextC.text = PlayerTextC;

        PlayerTextD = "Ill take it.";
        PlayertextD.text = PlayerTextD;

        if (PlayertextA != null && button == 1)
        {
            ShopKeepTextS = "THANK YOU! Have a great day!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.PerfectSaleExit;
        }
        if (PlayertextB != null && button == 2)
        {
            ShopKeepTextS = "If you can't pay then, GET OUT OF MY SHOP!";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.ExitShop;
        }
        if (PlayertextC != null && button == 3)
        {
            ShopKeepTextS = "Really? I guess i'll have to lower the price. It's now 5$.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.GoodPrice2;
        }
        if (PlayertextD != null && button == 4)
        {
            ShopKeepTextS = "It’s not for sale.";
            ShopKeepText.text = ShopKeepTextS;
            button = 0;
            Shop = States.NotForSale;
        }
    }
}
