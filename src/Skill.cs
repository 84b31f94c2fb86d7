using UnityEngine;
using System.Collections.Generic;

public class Skill : MonoBehaviour
{
    // set by the shooter
    public Vector3 _positionTarget;
    public int _isPlayer;
    public int _style;
    public int _Lv;
    public int _moveSkill;
    public float _timeToDestroy;
    public int _damge;
    // speed flying to the target
    private float _speed;

    /**
     * init skill : fly from the shooter, or on the spot
     */
    public void InitSkill()
    {
        if (_moveSkill == 0)
        {
            transform.position = _positionTarget;
        }
        _speed = (_positionTarget - transform.position).magnitude / _timeToDestroy;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, _positionTarget, _speed * Time.deltaTime);
        _timeToDestroy -= Time.deltaTime;
        if (_timeToDestroy > 0)
        {
            return;
        }
        // hit the other side within one unit
        List<cActor> list = _isPlayer == 1 ? AllGame.current._listEnemy : AllGame.current._listPlayer;
        foreach (cActor actor in list.ToArray())
        {
            if (actor.Distance(_positionTarget) <= 1f)
            {
                actor.DamgeBlood(_damge);
                if (_style == 1)
                {
                    actor._timeEffectFreeze = _Lv + 1;
                }
                else if (_style == 2)
                {
                    actor._timeEffectWind = _Lv + 1;
                }
            }
        }
        gameObject.SetActive(false);
    }
}
