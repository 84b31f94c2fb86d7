/*
 * Holds one int in a component: Set replaces it, Add adds to it, Get reads it.
 */
using UnityEngine;

public class _Int : MonoBehaviour
{
    // value
    private int _value;

    public void Set(int value)
    {
        _value = value;
    }

    public int Get()
    {
        return _value;
    }

    public void Add(int value)
    {
        _value += value;
    }
}
