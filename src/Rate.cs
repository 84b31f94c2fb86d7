using UnityEngine;
using System;

/// <summary>
/// Rating dialog with NoRate, Contact and Rate buttons. Every button closes it and returns to level
/// select.
/// </summary>
public class Rate : MonoBehaviour
{

    // instance
    public static Rate instance;
    // gameObject
    private GameObject selected;
    /// <summary>
    /// Reset to false in Start and not read anywhere in this class.
    /// </summary>
    public static bool _isRating;
    //state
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
        _isRating = false;
        //disable gameObject
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
	{
	    CheckTouchDown();
        
	}

    /**
     * get instance
     */
    public static Rate GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<Rate>();
        }
        return instance;
    }

    /**
     * check gameObject 
     */
    public void checkGameObject(GameObject selected)
    {
        if (!selected)
        {
            return;
        }
        //selected normal template
        if (selected.transform.name.CompareTo("NoRate") == 0)
        {
            Close(); 

        }
        else
            // press to contact
            if (selected.transform.name.CompareTo("Contact") == 0)
            {
                // The mail app is opened before the dialog closes.
                EmailUs();
                Close(); 
            }
            else
                //press to Rate
                if (selected.transform.name.CompareTo("Rate") == 0)
                {
                    Application.OpenURL(DataGame.linkGame);
                    Close();
                }

    }

    /**
    * check touch down
    */
    public void CheckTouchDown()
    {
        // Acts on press of the primary button.
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            selected = (Physics2D.OverlapPointNonAlloc(vec, hit) >= 1) ? hit[0].gameObject : selected;
            checkGameObject(selected);
            if (selected)
                selected = null;
        }
    }

    /**
    * Show
    */
    public void Show()
    {
        MainGame.instance._state = MainGame._STATE_RATING;
        //show rating dialog
        gameObject.SetActive(true);
        // Show Position
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 1);
    }

    //close
    public void Close()
    {
        gameObject.SetActive(false);
        // Closing always goes to level select, whichever button was pressed.
        MyEvent.GetInstance().OnChangeState(MainGame._STATE_SELECTLEVEL);
    }

    public static void EmailUs()
    {
        //1.Recipient email address
        string mailto = "feedback@studio.example";

        //2.Email Subject
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");

        //3.Email Body
        string body = MyEscapeURL("Please Enter your message here\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: " + SystemInfo.deviceModel + "\n\nOS: " + SystemInfo.operatingSystem + "\n\n________");

        //Open Mail App with Data
        Application.OpenURL("mailto:" + mailto + "?subject=" + subject + "&body=" + body);
    }
    static string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
