/*
 * Gives other scripts a static handle to the scene's instance and the enemy and player actor lists
 * that skills search.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllGame : MonoBehaviour
{
    public static AllGame current;
    public GoogleAnalyticsV4 googleAnalytics;
    // actors on the field
    public List<cActor> _listEnemy = new List<cActor>();
    public List<cActor> _listPlayer = new List<cActor>();

    void Awake()
    {
        current = this;
    }
}
