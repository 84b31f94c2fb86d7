// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4): nothing is sent; a screen is printed.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("screen " + title);
    }
}
