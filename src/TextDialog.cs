using UnityEngine;

public class TextDialog : MonoBehaviour
{
    public static TextDialog instance;
    // colour : red to yellow, the text mesh's own
    public static int _COLOR_RED_YE = 0;
    // move : drift up
    public static int _MOVE_UP = 0;

    private tk2dTextMesh _text;
    private int _move;
    private float _time;

    void Awake()
    {
        instance = this;
        _text = GetComponent<tk2dTextMesh>();
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (_move == _MOVE_UP)
        {
            transform.position += new Vector3(0, Time.deltaTime, 0);
        }
        _time -= Time.deltaTime;
        if (_time <= 0)
        {
            gameObject.SetActive(false);
        }
    }

    /**
     * show text at position for time seconds
     */
    public void _ShowMeesergerText(string text, Vector3 position, int color, int move, float time)
    {
        gameObject.SetActive(true);
        transform.position = position;
        _move = move;
        _time = time;
        _text.text = text;
        _text.Commit();
    }
}
