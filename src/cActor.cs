/*
 * Drives one fighter in a side-scrolling battle, either on the player side (_isPlayer 1) or the
 * enemy side (-1). A SetUp method fills the stats from Define tables and registers the actor in
 * AllGame's player or enemy list. Each gameplay frame then runs a state machine: run and search
 * for the nearest opposing actor, move, attack in range, wait out the cooldown in idle, and attack
 * again. _isPlayer also serves as the sign for walking direction and facing. On death the actor
 * leaves its list, waits for EndDie, and then Destroy resets and deactivates it so the object can
 * be reused.
 */
using UnityEngine;

public class cActor : MonoBehaviour 
{
    /// <summary>
    /// Bit-style effect ids accepted by SetEffect; the fire and ice ids show the ice visual, and
    /// the wind id shows the stone visual.
    /// </summary>
    public static int _EFFECT_NONE = 0;
    public static int _EFFECT_FIRE = 1;
    public static int _EFFECT_POISON = 2;
    public static int _EFFECT_WIND = 4;
    public static int _EFFECT_ICE = 8;

    /// <summary>
    /// Column indices into a Define.DataEnemy row, read through GetInforEnemy.
    /// </summary>
    public static int _ATTSPEED = 1;
    public static int _RANGEATT = 2;
    public static int _RANGESEE = 3;
    public static int _BLOOD = 4;
    public static int _MOVESPEED = 5;
    public static int _ANIM = 6;
    public static int _E = 7;

    /// <summary>
    /// Indices into a Define.PlayerSkill[type][level] entry, read through GetInforPlayer.
    /// </summary>
    public static int _PLAYER_ATTSPEED = 1;
    public static int _PLAYER_RANGEATT = 2;
    public static int _PLAYER_BLOOD = 3;
    public static int _PLAYER_ARMOR = 4;
    public static int _PLAYER_XXXX = 5;
    public static int _PLAYER_MOVESKILL = 6;
    public static int _PLAYER_ANIM = 7;
    public static int _PLAYER_ANIMEFFECT = 8;
    public static int _PLAYER_COST = 9;

    public Animator _ani;
    public SpriteRenderer _spr;
    private _2dxFX_IcedFX _classIce;
    private _2dxFX_StoneFX _classStone;

    public int _isPlayer = 1;
    public bool _isBoss = false;

    /// <summary>
    /// Used as index 0 into the enemy and player data tables, not as a damage amount.
    /// </summary>
    public static int _DAME = 0;
    public static int _PLAYER_DAME = 0;
    public int _blood = 100, _Maxblood = 100, _dame = 10;
    public int _state = 0;
    public int _STATE_IDLE = 2, _STATE_RUN = 0, _STATE_ATT = 1, _STATE_DIE = 3;
    public int _type = 0;
    /// <summary>
    /// Both ranges are compared against squared distances, because Distance returns sqrMagnitude.
    /// </summary>
    public float _rangeSee;
    public float _rangeAtt;
    public float _speed, _speedMax;

    public int _armor = 0;
    public int _enegy = 0;

    public float _scale = 1f;
    public int _defautlDir = 1;
    
    public float _timeEffectFreeze = 0f;
    public float _timeEffectFire = 0f;
    public float _timeEffectWind = 0f;
    public float _timeEffectPoison = 0f;
    public cActor _target = null;
    /// <summary>
    /// Attack cooldown in seconds, taken from the attack-speed table value divided by 10.
    /// </summary>
    public float _timeUpdateIdle = 0.3f;
    public float _timeCountUpdateIdle = 0f;
    public int _id = 0;
    /// <summary>
    /// A shared counter; each actor takes the next value in Start, and FindClosestActor uses that
    /// value to spread its searches across frames.
    /// </summary>
    public static int IdGenaral = 0;
    public bool _startAtt = false;
    public bool _endAtt = false;
    public bool _endDie = false;
    public GameObject BarHealth;
    public GameObject ShadowsEnemy;
    public Transform _transform;
    private GameObject _gameObject;

    public Sprite[] _Element;
    public SpriteRenderer _sprElement;

    private string _PlayerString;

    private int DDAME;
    private Vector3 Pos;
    
    void Awake()
    {
        _spr = gameObject.GetComponent<SpriteRenderer>();
        if (gameObject.name.CompareTo("Enemy") == 0)
        {
        }
        
        _ani = gameObject.GetComponent<Animator>();
        _classIce = GetComponent<_2dxFX_IcedFX>();
        _classStone = GetComponent<_2dxFX_StoneFX>();
    }

    void Start()
    {
        _id = IdGenaral++;
    }

    void Update()
    {
        if (MainGame.instance._state != MainGame._STATE_GAMEPLAY)
        {
            // Outside gameplay, an actor is removed and deactivated only when
            // Game.instance.StateReset() returns true; otherwise it just freezes.
            if (Game.instance.StateReset())
            {
                if(_isPlayer == -1)
                {
                    AllGame.current._listEnemy.Remove(this);
                }
                else
                {
                    AllGame.current._listPlayer.Remove(this);
                }
                
                Destroy();
            }
            return;
        }
        // This branch runs on every frame until the death animation reports its end through
        // EndDie. Repeated list removals after the first do nothing.
        if (_blood <= 0)
        {
            _ani.speed = 1f;
            Sound.Instance.PlaySoundFXLoop(6);
            SetAnimaton(_STATE_DIE);
            if (_isPlayer == -1)
            {
                AllGame.current._listEnemy.Remove(this);
            }
            else
            {
                AllGame.current._listPlayer.Remove(this);
            }

            if (_endDie)
            {
                if (_isPlayer == -1)
                {
                    // A dead enemy drops a missile from pool 2 that carries its energy value.
                    GameObject obj = PoolPlayer.current.GetPoolObject(2);
                    obj.transform.position = transform.position;
                    Missile mis = obj.GetComponent<Missile>();
                    mis._e = _enegy;
                    obj.SetActive(true);

                    Sound.Instance.PlaySoundFXLoop(4);
                }
            
                Destroy();
            }
            return;
        } else
        {
            if(_isPlayer == -1)
            {
                // An enemy that walks to x <= -7 ends the round as a loss.
                if(transform.position.x <= -7f)
                {
                    Game.instance.SetWinLose(false);
                    StateWinLose.instance._isWin = false;
                    StateWinLose.instance.InitState(MainGame._STATE_WIN_LOSE);
                }
            }
            if (_timeEffectFreeze > 0)
            {
                _timeEffectFreeze -= Time.deltaTime;
            }
            if (_timeEffectWind > 0)
            {
                _timeEffectWind -= Time.deltaTime;
            }

            // Wind shows the stone effect and sets animation speed to 0. It also skips the state
            // machine entirely, so the actor neither moves nor attacks while the timer runs.
            if (_timeEffectWind > 0)
            {
                _ani.speed = 0f;
                SetEffect(_EFFECT_WIND);
            }
            else
            {
                _ani.speed = 1f;
                _classStone.enabled = false;

                if (_timeEffectFreeze > 0)
                {
                    // Freeze quarters both movement speed and animation speed. _speed is rewritten
                    // from _speedMax on every unfrozen frame, which is how the slowdown wears off.
                    _speed = _speedMax / 4f;
                    _ani.speed = 0.25f;
                    SetEffect(_EFFECT_ICE);
                }
                else
                {
                    _speed = _speedMax;
                    _ani.speed = 1f;
                    _classIce.enabled = false;
                }

                if (_state == _STATE_IDLE)
                    UpdateIdleAfterAtt();
                else if (_state == _STATE_RUN)
                    UpdateRun();
                else if (_state == _STATE_ATT)
                    UpdateAtt();
                else if (_state == _STATE_DIE)
                    UpdateDie();
            }
        }
    }
    /// <summary>
    /// Idle is the cooldown between attacks. A lost target returns the actor to running; otherwise
    /// it attacks again once _timeUpdateIdle seconds have built up.
    /// </summary>
    public void UpdateIdleAfterAtt()
    {
        //If has target -> Att
        if (TarGetIsNull())
        {
            transform.localScale = new Vector3(_scale, _scale, 1f);
            SetStateAndAnimaton(_STATE_RUN);
        }
        else
        {
            
            _timeCountUpdateIdle += Time.deltaTime;
            if (_timeCountUpdateIdle >= _timeUpdateIdle)
            {
                _timeCountUpdateIdle = 0;
                SetStateAndAnimaton(_STATE_ATT);
            }
        }
    }
    public void UpdateRun()
    {
        //If has target -> Att
        if (TarGetIsNull())
        {
            _target = FindClosestActor();
            if (!TarGetIsNull())
            {
                // The actor faces its default direction when the target lies ahead along
                // _isPlayer's sign, and is mirrored otherwise.
                if ((_target.transform.position.x - transform.position.x) * _isPlayer > 0f)
                {
                    transform.localScale = new Vector3(_scale * _defautlDir, _scale, 1f);
                }
                else
                {
                    transform.localScale = new Vector3(-1f * _scale * _defautlDir, _scale, 1f);
                }
            }
            else
            {
                transform.localScale = new Vector3(_scale * _defautlDir, _scale, 1f);
            }
            // The actor still steps forward on the frame it finds a target, and on every frame
            // when the search returns nothing.
            Move();
        }
        else
        {
            if (_speed != 0)
            {
                // With a target, the actor heads straight for it instead of walking along x. It
                // switches to attack once the squared distance is within _rangeAtt.
                transform.position = Vector3.MoveTowards(transform.position, _target.transform.position, _speed * Time.deltaTime);
            }
            float dis = Distance(_target.gameObject.transform.position);
            if (dis <= _rangeAtt)
            {
                SetStateAndAnimaton(_STATE_ATT);
            }
            else
            {
                
            }
        }
    }

    public void UpdateAtt()
    {
        if (TarGetIsNull())
        {
            SetStateAndAnimaton(_STATE_IDLE);
        }
        else
        {
            // _startAtt is set by StartAtt and cleared here, so each call to StartAtt produces
            // exactly one hit or projectile.
            if (_startAtt)
            {
                _startAtt = false;
                
                // A _rangeAtt below 4 deals damage directly. Larger ranges spawn a pooled skill
                // projectile of this actor's _type aimed at the target's current position.
                if (_rangeAtt < 4)
                {
                    _target.DamgeBlood(_dame);
                }
                else
                {
                    GameObject sk = PoolSkill.current.GetPoolObject(_type);
                    Skill skill = sk.GetComponent<Skill>();
                    skill.transform.position = transform.position;
                    skill._positionTarget = _target.transform.position;
                    skill._isPlayer = _isPlayer;
                    skill._style = _type;
                    skill._Lv = Game._levelSkill[_type].Get();
                    skill._moveSkill = GetInforPlayer(_type, Game._levelSkill[_type].Get(), _PLAYER_MOVESKILL);
                    // Example: a table range of 3 gives a lifetime of (3 + 2) / 10 = 0.5 seconds.
                    skill._timeToDestroy = (GetInforPlayer(_type, Game._levelSkill[_type].Get(), _PLAYER_RANGEATT) + 2) / 10f;
                    if (_isPlayer == 1)
                    {
                        skill._damge = GetInforPlayer(_type, Game._levelSkill[_type].Get(), _PLAYER_DAME);
                    }
                    else
                    {
                        skill._damge = _dame;
                        // Enemy-side projectiles use the actor's own damage and a fixed move value
                        // of 1, in place of the player table values.
                        skill._moveSkill = 1;
                    }
                    sk.SetActive(true);
                    skill.InitSkill();
                }
            }
        }
    }

    public void DamgeBlood(int damge)
    {
        if(_isPlayer == 1)
        {
            // Player-side actors reduce damage using skill level 3 with integer division. Example:
            // 50 damage at level 4 loses 50 * 5 / 25 = 10, so 40 is applied. Any hit still deals
            // at least 1.
            damge -= damge * (Game._levelSkill[3].Get() + 1) / 25;
            if (damge < 1)
            {
                damge = 1;
            }
        }
        _blood -= damge;

        UpdateBarBlood();
    }

    public void UpdateDie()
    {
        if (_endDie)
        {
            Destroy();
        } 
    }

    public void Move()
    {
        if(_speed != 0)
        {
            // Walks along x only, with _isPlayer as the sign: players move right and enemies move
            // left. Note that the y component is also copied into Pos.z.
            Pos.x = transform.position.x + (_isPlayer * _speed * Time.deltaTime);
            Pos.y = Pos.z = transform.position.y;
            transform.position = Pos;
        }
    }
    public void SetUpBoss(int level)
    {
        _isBoss = true;
        _scale = 2.2f;
        transform.localScale = new Vector3(_scale, _scale, 1f);
        // A boss uses the enemy row for its level with these multipliers: damage x3, both ranges
        // +5, blood x200, energy x15, drawn at scale 2.2.
        SetUpEnemy(GetInforEnemy(level, cActor._DAME) * 3, GetInforEnemy(level, cActor._ATTSPEED), GetInforEnemy(level, cActor._RANGEATT)+5, GetInforEnemy(level, cActor._RANGESEE) + 5, GetInforEnemy(level, cActor._BLOOD) * 200, 0, GetInforEnemy(level, cActor._MOVESPEED), GetInforEnemy(level, cActor._ANIM), GetInforEnemy(level, cActor._E) * 15);
    }
    public void SetUpEnemy(int level)
    {
        _isBoss = false;
        _scale = 1.2f;
        transform.localScale = new Vector3(_scale, _scale, 1f);
        SetUpEnemy(GetInforEnemy(level, cActor._DAME), GetInforEnemy(level, cActor._ATTSPEED), GetInforEnemy(level, cActor._RANGEATT), GetInforEnemy(level, cActor._RANGESEE), GetInforEnemy(level, cActor._BLOOD), 0, GetInforEnemy(level, cActor._MOVESPEED), GetInforEnemy(level, cActor._ANIM), GetInforEnemy(level, cActor._E));
    }
    public void SetUpEnemy(int dame, int attspeed, int rangeAtt, int rangesee, int blood, int armor, int moveSpeed, int anim, int enegy)
    {
        ShadowsEnemy.SetActive(true);
        _defautlDir = 1;
        // The random type (0 to 3) picks the element icon and, in UpdateAtt, the skill pool entry
        // and skill level used for ranged attacks.
        _type = Random.Range(0, 4);
        _sprElement.sprite = _Element[_type];
        SetEffect(_EFFECT_NONE);
        _isPlayer = -1;
        _dame = dame;
        // Table values are tenths. Example: an attack speed of 15 gives a 1.5 second cooldown, and
        // a move speed of 20 gives 2 units per second.
        _timeUpdateIdle = attspeed / 10f;
        _rangeSee = rangesee;
        _rangeAtt = rangeAtt;
        _blood = blood;
        _Maxblood = _blood;
        _armor = armor;
        _speed = moveSpeed / 10f;
        _speedMax = _speed;
        _enegy = enegy;
        UpdateBarBlood();
        LoadAni(anim);
        AllGame.current._listEnemy.Add(this);
    }

    public void SetUpPlayer(int style)
    {
        _defautlDir = 1;
        SetEffect(_EFFECT_NONE);
        _isPlayer = 1;
        int level = Game._levelSkill[style].Get();
        _dame = GetInforPlayer(style, level, _PLAYER_DAME);
        _timeUpdateIdle = GetInforPlayer(style, level, _PLAYER_ATTSPEED) / 10f;
        // The player range is squared once here, so it can be compared directly against the
        // squared distances that Distance returns.
        _rangeSee = GetInforPlayer(style, level, _PLAYER_RANGEATT) * GetInforPlayer(style, level, _PLAYER_RANGEATT);
        _rangeAtt = GetInforPlayer(style, level, _PLAYER_RANGEATT) * GetInforPlayer(style, level, _PLAYER_RANGEATT);
        _blood = GetInforPlayer(style, level, _PLAYER_BLOOD);
        _Maxblood = _blood;
        _armor = GetInforPlayer(style, level, _PLAYER_ARMOR);
        // _speedMax of 0 keeps player actors in place, because Update copies _speedMax into _speed
        // whenever the actor is not frozen.
        _speed = 0f;
        _speedMax = _speed;
        _type = style;
        UpdateBarBlood();
        LoadAniPlayer(style);
        AllGame.current._listPlayer.Add(this);
    }

    public void SetUpEnemyPlayer(int style)
    {
        gameObject.tag = "Enemy";
        SetEffect(_EFFECT_NONE);
        _isPlayer = -1;
        // This is an enemy built from player stats: blood x100, sprite mirrored by _defautlDir -1,
        // and registered as an enemy. _speed starts at 0, but Update sets it to _speedMax, so it
        // moves at 1 unit per second.
        _defautlDir = -1;
        int level = Game._levelSkill[style].Get();
        _dame = GetInforPlayer(style, level, _PLAYER_DAME);
        _timeUpdateIdle = GetInforPlayer(style, level, _PLAYER_ATTSPEED) / 10f;
        _rangeSee = GetInforPlayer(style, level, _PLAYER_RANGEATT) * GetInforPlayer(style, level, _PLAYER_RANGEATT);
        _rangeAtt = GetInforPlayer(style, level, _PLAYER_RANGEATT) * GetInforPlayer(style, level, _PLAYER_RANGEATT);
        _blood = GetInforPlayer(style, level, _PLAYER_BLOOD) * 100;
        _Maxblood = _blood;
        _armor = GetInforPlayer(style, level, _PLAYER_ARMOR);
        _speed = 0f;
        _speedMax = 1f;
        _type = style;
        UpdateBarBlood();
        LoadAniPlayer(style);
        AllGame.current._listEnemy.Add(this);
    }

    public int GetInforEnemy(int level, int type)
    {
        return Define.DataEnemy[level][type];
    }
    public int GetInforPlayer(int type, int level, int info)
    {
        return Define.PlayerSkill[type][level][info];
    }
    /// <summary>
    /// Also clears a target whose object has been deactivated, such as a pooled actor after
    /// Destroy, so callers can then search again.
    /// </summary>
    public bool TarGetIsNull()
    {
        if (_target == null || !_target.gameObject.activeInHierarchy)
        {
            _target = null;
            return true;
        }
        return false;
    }
    public cActor FindClosestActor()
    {
        // The search runs only on frames where _id % 5 matches Game._framecount, and returns null
        // on every other frame.
        if (_id % 5 != Game._framecount)
        {
            return null;
        }
        if (_isPlayer == 1)
            return FindClosestEnemy();
        return FindClosestPlayer();
    }
    public cActor FindClosestEnemy()
    {
        // Only actors strictly closer than _rangeSee (squared) count. The nearest one wins, and
        // ties keep the earlier list entry.
        float minDist = _rangeSee;
        cActor target = null;
        for (int i = 0; i < AllGame.current._listEnemy.Count; i++)
        {
            float dist = Distance(AllGame.current._listEnemy[i].gameObject.transform.position);
            if (dist < minDist)
            {
                minDist = dist;
                target = AllGame.current._listEnemy[i];
            }
        }
        return target;
    }
    public cActor FindClosestPlayer()
    {
        float minDist = _rangeSee;
        cActor target = null;
        for (int i = 0; i < AllGame.current._listPlayer.Count; i++)
        {
            float dist = Distance(AllGame.current._listPlayer[i].gameObject.transform.position);
            if (dist < minDist)
            {
                minDist = dist;
                target = AllGame.current._listPlayer[i];
            }
        }
        return target;
    }
    public float Distance(Vector3 posTarget)
    {
        Vector3 pos = transform.position;
        pos.z = 0;
        posTarget.z = 0;
        // Squared distance in the XY plane, which avoids a square root. Every range compared
        // against it must be squared too.
        return (posTarget - pos).sqrMagnitude;
    }
    public void SetStateAndAnimaton(int state)
    {
        _state = state;
        // Player actors show animation state 0 while idle.
        if (_isPlayer == 1 && state == _STATE_IDLE)
        {
            _ani.SetInteger("state", _STATE_RUN);
        }
        else
        {
            _ani.SetInteger("state", state);
        }
    }
    public void SetAnimaton(int state)
    {
        _ani.SetInteger("state", state);

    }

    public void SetEffect(int id)
    {
        if (id == _EFFECT_NONE)
        {
            _classIce.enabled = false;
            _classStone.enabled = false;
        }
        else if (id == _EFFECT_FIRE)
        {
            _classStone.enabled = false;
            _classIce.enabled = true;
        }
        else if (id == _EFFECT_ICE)
        {
            _classStone.enabled = false;
            _classIce.enabled = true;
        }
        else if (id == _EFFECT_WIND)
        {
            _classIce.enabled = false;
            _classStone.enabled = true;
        }
    }
    /// <summary>
    /// These properties hide the inherited transform and gameObject and cache them on first use.
    /// The ! test relies on Unity's overloaded null check.
    /// </summary>
    public Transform transform
    {
        get
        {
            if (!_transform)
            {
                _transform = base.transform;
            }
            return _transform;
        }
    }
    public GameObject gameObject
    {
        get
        {
            if (!_gameObject)
            {
                _gameObject = base.gameObject;
            }
            return _gameObject;
        }
    }

    public void LoadAni(int id)
    {
        _PlayerString = string.Empty + id;
        string animPath = "Sprite/Enemy/" + _PlayerString + "/Enemy";
        _ani.runtimeAnimatorController = (Resources.Load(animPath)) as RuntimeAnimatorController;
    }
    public void LoadAniPlayer(int id)
    {
        // Player style 3 loads its animator from folder Z4.
        if (id == 3)
        {
            id = 4;
        } 
        string animPath = "Sprite/Player/Z" + id + "/Cung";
        _ani.runtimeAnimatorController = (Resources.Load(animPath)) as RuntimeAnimatorController;
    }
    public void StartAtt()
    {
        _startAtt = true;
    }
    public void EndAtt()
    {
        _startAtt = false;
        SetStateAndAnimaton(_STATE_IDLE);
    }
    public void EndDie()
    {
        _endDie = true;
    }

    public void UpdateBarBlood()
    {
        // Example: 30 of 120 blood sets the bar's x scale to 0.25. Values are clamped to between 0
        // and 1, so overkill or overheal stays in range.
        BarHealth.transform.localScale = new Vector3(Mathf.Clamp(_blood * 1f / _Maxblood, 0, 1), 1, 1);
    }
    void OnEnable()
    {
    }

    void OnDisable()
    {
        CancelInvoke();
    }
    /// <summary>
    /// Resets effects, timers, flags and target so the object can go back into use. It then returns
    /// to idle and deactivates; a boss that dies during gameplay ends the round as a win.
    /// </summary>
    private void Destroy()
    {
        SetEffect(_EFFECT_NONE);
        _timeEffectFreeze = 0f;
        _timeEffectFire = 0f;
        _timeEffectWind = 0f;
        _timeEffectPoison = 0f;
        _startAtt = false;
        _endAtt = false;
        _endDie = false;
        _target = null;
        SetStateAndAnimaton(_STATE_IDLE);
        gameObject.SetActive(false);
        if(_isBoss && MainGame.instance._state == MainGame._STATE_GAMEPLAY)
        {
            Game.instance.SetWinLose(true);
            StateWinLose.instance._isWin = true;
            StateWinLose.instance.InitState(MainGame._STATE_WIN_LOSE);
        }
    }  
}
