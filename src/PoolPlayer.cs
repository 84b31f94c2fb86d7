using UnityEngine;
using System.Collections.Generic;

public class PoolPlayer : MonoBehaviour
{
    public static PoolPlayer current;
    // prefab of each kind : 0 player, 1 enemy, 2 energy
    public GameObject[] _prefabs;
    // copies made of each kind
    private Dictionary<int, List<GameObject>> _pool = new Dictionary<int, List<GameObject>>();

    void Awake()
    {
        current = this;
    }

    /**
     * an inactive copy of the kind's prefab; one more when all are in use
     */
    public GameObject GetPoolObject(int kind)
    {
        if (!_pool.ContainsKey(kind))
        {
            _pool[kind] = new List<GameObject>();
        }
        foreach (GameObject obj in _pool[kind])
        {
            if (!obj.activeSelf)
            {
                return obj;
            }
        }
        GameObject newObj = Instantiate(_prefabs[kind]);
        _pool[kind].Add(newObj);
        return newObj;
    }
}
