/*
 * Shows the end-of-level panel. InitState accepts only the win/lose state, centres the panel on
 * the camera and shows the Win or Lose child according to _isWin, so _isWin must be set before the
 * call. A click, hit-tested on 2D colliders, that lands on the object named Close hides the panel
 * and raises a change to level selection.
 */
using UnityEngine;

public class StateWinLose : MonoBehaviour
{
    public static StateWinLose instance;
    public bool _isWin;
    // win, lose
    public GameObject Win;
    public GameObject Lose;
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
     * Init state
     */
    public void InitState(int state)
    {
        // Any other state is ignored, which leaves both the game state and the panel untouched.
        if (state == MainGame._STATE_WIN_LOSE)
        {
            MainGame.instance._state = state;
            gameObject.SetActive(true);
            gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 1);
            Win.SetActive(_isWin);
            Lose.SetActive(!_isWin);
        }
    }

    /**
    * check touch down
    */
    public void CheckTouchDown()
    {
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
     * check gameObject 
     */
    public void checkGameObject(GameObject selected)
    {
        if (!selected)
        {
            return;
        }
        if (selected.transform.name.CompareTo("Close") == 0)
        {
            gameObject.SetActive(false);
            // The state change goes through the event object rather than by setting _state
            // directly.
            MyEvent.GetInstance().OnChangeState(MainGame._STATE_SELECTLEVEL);
        }
    }
}
