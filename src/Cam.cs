/*
 * Letterboxes the camera to 16:9 at start on screens with a width-to-height ratio of 1.4 or less.
 * During gameplay, while Game._statePlayerTemp is -1, dragging with the left mouse button pans the
 * camera along x between -2.9 and 2.9.
 */
using UnityEngine;

public class Cam : MonoBehaviour
{
    public static float moveFarBGX = 0;
    Vector3 startMousePos;
    int possibleLeft = -5;
    int possibleRight = 5;
    int possibleBottom = 2;
    int possibleTop = -2;
    void Start()
    {
        float targetaspect = 16.0f / 9.0f; ;
        float windowaspect = (float)Screen.width / Screen.height;

        // Screens wider than 1.4 keep their full-screen viewport, so only narrower ones get bars.
        if(windowaspect > 1.4f)
        {
            return;
        }
        // Example: a 4:3 screen gives 1.333 / 1.778 = 0.75, so the viewport takes 75% of the
        // height and rect.y = 0.125 centres it.
        float scaleheight = windowaspect / targetaspect;
        Camera camera = GetComponent<Camera>();
        if (scaleheight < 1.0f)
        {
          
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else // add pillarbox
        {
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
        Debug.Log("XXXXXXXXXXXXXXXXXXXXXX==" + Screen.width + " " + Screen.height);
    }

    // Update is called once per frame
    void Update()
    {
        // Dragging is ignored outside the gameplay state, and also during gameplay whenever
        // Game._statePlayerTemp is not -1.
        if (MainGame.instance._state != MainGame._STATE_GAMEPLAY || (Game._statePlayerTemp != -1 && MainGame.instance._state == MainGame._STATE_GAMEPLAY))
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The press point is kept in world space with y and z zeroed, so the drag can only
            // shift the camera along x.
            startMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            startMousePos.z = 0;
            startMousePos.y = 0;
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 currentMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            currentMousePos.z = 0;
            currentMousePos.y = 0;
            // Adding start minus current moves the camera against the drag, so the scene appears
            // to follow the cursor.
            transform.position += startMousePos - currentMousePos;
            // When either clamp applies, it also snaps y back to 0.
            if(transform.position.x >= 2.9f)
            {
                transform.position = new Vector3(2.9f, 0, transform.position.z);
            }
            if (transform.position.x <= -2.9f)
            {
                transform.position = new Vector3(-2.9f, 0, transform.position.z);
            }
        }
    }
    void AdjustCameraPositionForTranslate(Vector3 shift)
    {
        transform.position = new Vector3
              (
                  Mathf.Clamp(transform.position.x + shift.x, possibleLeft, possibleRight),
                  Mathf.Clamp(transform.position.y + shift.y, possibleBottom, possibleTop),
                  transform.position.z
              );
    }
}
