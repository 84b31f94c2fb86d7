/*
 * Runs the free-diamonds panel. Show sets the game state, centres the panel on the camera, sets
 * normal game speed and lays out the share and video buttons. Each frame a click is hit-tested
 * against 2D colliders, and the touched object's name picks between sharing and closing. Closing
 * hides the panel and hands control back to gameplay.
 */
using UnityEngine;

public class MyAds : MonoBehaviour
{
    public static MyAds instance;
    // buttons
    public GameObject _FBShare;
    public GameObject _AdsVideo;
    // gameObject
    private GameObject selected;
    //minmap
    Collider2D[] hit = new Collider2D[1];

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        CheckTouchDown();
    }

    /**
     * Show
     */
    public void Show()
    {
        MainGame.instance._state = MainGame._STATE_MYADS;
        gameObject.SetActive(true);
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 1);
        Game.instance.SetTemplateNormalSpeedGame();
        UpdatePositionFbAndUnityVideo();
    }

    /**
     * share button only before the first share; video button in the middle without it
     */
    public void UpdatePositionFbAndUnityVideo()
    {
        _FBShare.SetActive(facebookAds.Instance.isFirstShare());
        // With the share button shown, the video button sits 2 units to the right; when it is
        // alone it is centred at x 0.
        _AdsVideo.transform.localPosition = new Vector3(_FBShare.activeSelf ? 2f : 0f, 0, 0);
    }

    /**
    * check touch down
    */
    public void CheckTouchDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // On a miss this keeps the old value, which the reset below has already left null, so
            // a click on empty space does nothing.
            selected = (Physics2D.OverlapPointNonAlloc(vec, hit) >= 1) ? hit[0].gameObject : selected;
            checkGameObject(selected);
            if (selected)
                selected = null;
        }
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
        // Matching is by exact object name, so a renamed button stops responding.
        if (selected.transform.name.CompareTo("FBShare") == 0)
        {
            facebookAds.Instance.Share();
        }
        else if (selected.transform.name.CompareTo("IconCloseIAP") == 0)
        {
            gameObject.SetActive(false);
            Game.instance.ChangeStateToGamePlayFromSubState();
        }
    }
}
