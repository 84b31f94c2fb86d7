/*
 * Runs a shop panel that trades diamonds for coins or energy. Each frame it hit-tests the released
 * touch against 2D colliders and acts on the hit object's name. Each of the four pack buttons
 * reads a row of DataGame.IAP_PACK_COIN1, holding a diamond cost and an amount, and the other
 * buttons close the panel or show an ad. A purchase saves, refreshes the HUD text, plays a sound
 * and floats a message. Without enough diamonds the panel hides and hands over to the IAP panel.
 * ShowIAP sets the main state, activates and relabels the panel, and centres it on the camera,
 * while Start labels the panel and then hides it.
 */
using UnityEngine;

public class IAP_COIN1 : MonoBehaviour
{
    // instance
    public static IAP_COIN1 instance;
    // gameObject
    private GameObject selected;
    // state
    public static int _stateIAP = 0;
    //minmap
    Collider2D[] hit = new Collider2D[1];
	
    /**
    * awake, start and update function
    */
    void Awake()
    {
        // set instance this
        GetInstance();
    }

    // Use this for initialization
    void Start()
    {
        // The labels are filled while this object is still active. GameObject.Find returns only
        // active objects, so the lookup in UpdateTextIAP needs IAPCoinPack to be active at this
        // point.
        UpdateTextIAP();
        gameObject.SetActive(false);
    }

    /**
     * get instance
     */
    public static IAP_COIN1 GetInstance()
    {
        // Awake calls this, so the instance is cached before other scripts' Start runs. Unity's
        // null check also treats a destroyed instance as null, which triggers a fresh search.
        if (instance == null)
        {
            instance = FindObjectOfType<IAP_COIN1>();
        }
        return instance;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    CheckTouchDown();
	}

    /**
     * check gameObject 
     */
    public void checkGameObject(GameObject selected)
    {

        // A release over empty space with no earlier selection arrives here as null.
        if (!selected)
        {
            return;
        }
            // selected object
            if (selected.transform.name.CompareTo("IAP_COIN0") == 0)
            {
                // Row 0 holds the cost and the coin amount. For example, with a row of {10, 500}
                // and 12 diamonds, the player drops to 2 diamonds and gains 500 coins. With 9
                // diamonds the else branch runs instead.
                if (Game._Diamond.Get() >= DataGame.IAP_PACK_COIN1[0][0])
                {
                    Game._Diamond.Add(-1 * DataGame.IAP_PACK_COIN1[0][0]);
                    Game._Coin.Add(DataGame.IAP_PACK_COIN1[0][1]);

                    // The save comes after both balances change, so the spend and the reward are
                    // stored together.
                    SaveGame.current.SaveAll();

                    Game.instance.UpdateTextCoin();
                    Game.instance.UpdateTextDiamond();

                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
                    TextDialog.instance._ShowMeesergerText("Get " + DataGame.IAP_PACK_COIN1[0][1] + " Coin", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                else
                {
                    Sound.Instance.PlaySoundFXDelayTime(7, 0.5f);
                    TextDialog.instance._ShowMeesergerText("You don't have enough Diamond! ", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);

                    // On a shortfall this panel deactivates before IAP's ShowIAP runs, so only the
                    // IAP panel is left showing.
                    gameObject.SetActive(false);

                    IAP.GetInstance().ShowIAP();
                }
                
            }
            else if (selected.transform.name.CompareTo("IAP_COIN1") == 0)
            {
                if (Game._Diamond.Get() >= DataGame.IAP_PACK_COIN1[1][0])
                {
                    Game._Diamond.Add(-1 * DataGame.IAP_PACK_COIN1[1][0]);
                    Game._Coin.Add(DataGame.IAP_PACK_COIN1[1][1]);

                    SaveGame.current.SaveAll();

                    Game.instance.UpdateTextCoin();
                    Game.instance.UpdateTextDiamond();

                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
                    TextDialog.instance._ShowMeesergerText("Get " + DataGame.IAP_PACK_COIN1[1][1] + " Coin", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                else
                {
                    Sound.Instance.PlaySoundFXDelayTime(7, 0.5f);
                    TextDialog.instance._ShowMeesergerText("You don't have enough Diamond! ", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);

                    gameObject.SetActive(false);

                    IAP.GetInstance().ShowIAP();
                }
            }
            else if (selected.transform.name.CompareTo("IAP_COIN2") == 0)
            {
                // Rows 2 and 3 credit Game._E instead of coins and refresh its text rather than
                // the coin text.
                if (Game._Diamond.Get() >= DataGame.IAP_PACK_COIN1[2][0])
                {
                    Game._Diamond.Add(-1 * DataGame.IAP_PACK_COIN1[2][0]);
                    Game._E.Add(DataGame.IAP_PACK_COIN1[2][1]);

                    SaveGame.current.SaveAll();

                    Game.instance.UpdateTextE();
                    Game.instance.UpdateTextDiamond();

                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
                    TextDialog.instance._ShowMeesergerText("Get " + DataGame.IAP_PACK_COIN1[2][1] + " Enegy", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                else
                {
                    Sound.Instance.PlaySoundFXDelayTime(7, 0.5f);
                    TextDialog.instance._ShowMeesergerText("You don't have enough Diamond! ", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);

                    gameObject.SetActive(false);

                    IAP.GetInstance().ShowIAP();
                }
            }
            else if (selected.transform.name.CompareTo("IAP_COIN3") == 0)
            {
                if (Game._Diamond.Get() >= DataGame.IAP_PACK_COIN1[3][0])
                {
                    Game._Diamond.Add(-1 * DataGame.IAP_PACK_COIN1[3][0]);
                    Game._E.Add(DataGame.IAP_PACK_COIN1[3][1]);

                    SaveGame.current.SaveAll();

                    Game.instance.UpdateTextE();
                    Game.instance.UpdateTextDiamond();

                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
                    TextDialog.instance._ShowMeesergerText("Get " + DataGame.IAP_PACK_COIN1[3][1] + " Enegy", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                else
                {
                    Sound.Instance.PlaySoundFXDelayTime(7, 0.5f);
                    TextDialog.instance._ShowMeesergerText("You don't have enough Diamond! ", this.transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);

                    gameObject.SetActive(false);

                    IAP.GetInstance().ShowIAP();
                }

            }
            else if (selected.transform.name.CompareTo("IconCloseIAP") == 0)
            {
                // Closing hides the panel and hands control back to gameplay through Game.
                gameObject.SetActive(false);
                Game.instance.ChangeStateToGamePlayFromSubState();
            }
            else if (selected.transform.name.CompareTo("FreeDia") == 0)
            {
                // The ad is requested before the panel hides. No balance changes here.
                MyAds.instance.Show();
                this.gameObject.SetActive(false);
            }
        
    }

    /**
    * check touch down
    */
    public void CheckTouchDown()
    {
        // Acts on release of the primary button or touch, not on press.
        if (Input.GetMouseButtonUp(0))
        {
            Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            selected = (Physics2D.OverlapPointNonAlloc(vec, hit) >= 1) ? hit[0].gameObject : selected;
            checkGameObject(selected);
            if (selected)
                selected = null;
        }
    }

    public void UpdateTextIAP()
    {
        // Child i of IAPCoinPack maps to row i of IAP_PACK_COIN1. Its first child shows the cost
        // and its second shows the amount. More children than rows would index past the table.
        GameObject ListItemIAP = GameObject.Find("IAPCoinPack");

        for (int i = 0; i < ListItemIAP.transform.childCount; i++)
        {
            // The "#,#" format groups thousands, giving "1,500" for 1500 under an English culture.
            // It gives an empty string for 0.
            ListItemIAP.transform.GetChild(i).GetChild(0).GetComponent<tk2dTextMesh>().text = DataGame.IAP_PACK_COIN1[i][0].ToString("#,#");
            ListItemIAP.transform.GetChild(i).GetChild(0).GetComponent<tk2dTextMesh>().Commit();

            // The first two rows use the coin item name and later rows use the second name,
            // matching the coin and energy split in checkGameObject.
            if(i <2)
            {
                ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().text = DataGame.IAP_PACK_COIN1[i][1].ToString("#,#") + " " + DataGame.IAP_NAME_ITEM_COIN1;
                ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().Commit();
            }
           else if (i >1)
            {
               ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().text = DataGame.IAP_PACK_COIN1[i][1].ToString("#,#") + " " + DataGame.IAP_NAME_ITEM_COIN2;
                ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().Commit();
            }
        }
       
    }

    /**
     * ShowIAP
     */
    public void ShowIAP()
    {

        // The main state switches first, so other state checks see the IAP coin state while the
        // panel is open.
        MainGame.instance._state = MainGame._STATE_IAP_COIN;

        gameObject.SetActive(true);

        UpdateTextIAP();

        // Moves the panel to the camera's x and y at z = 1, so it appears centred wherever the
        // camera has scrolled.
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 1);

        Game.instance.SetTemplateNormalSpeedGame();
    }
}
