using UnityEngine;

// the four elements' skills, pooled as PoolPlayer pools the actors
public class PoolSkill : PoolPlayer
{
    public static new PoolSkill current;

    void Awake()
    {
        current = this;
    }
}
