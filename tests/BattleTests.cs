/*
 * Spawns actors and skills from the pools and checks movement, targeting, damage, status effects,
 * energy drops, win/lose and clean-up on leaving a level. Each test begins 7 seconds in and
 * switches to state 6 before spawning.
 */
using UnityEngine;
using Xunit;

// The level code that spawns actors is not among the scripts: these tests spawn them as it would.
public class BattleTests : SceneTest
{
    public BattleTests() { Run("wait 7", "send MyEvent OnChangeState 6"); }

    /// <summary>
    /// Takes a free copy from the pool, places it at y 0 and activates it; the caller still has to
    /// run one of the SetUp methods.
    /// </summary>
    static cActor Spawn(int kind, float x)
    {
        GameObject g = PoolPlayer.current.GetPoolObject(kind);
        g.transform.position = new Vector3(x, 0);
        g.SetActive(true);
        return g.GetComponent<cActor>();
    }

    /// <summary>
    /// Fires a player-side skill of the given style at target, dealing 5 damage when it lands after
    /// 0.1 s. InitSkill must come after the field settings because it derives the flight speed from
    /// _positionTarget and _timeToDestroy.
    /// </summary>
    static void Cast(int style, Vector3 target)
    {
        GameObject sk = PoolSkill.current.GetPoolObject(style);
        Skill skill = sk.GetComponent<Skill>();
        skill._positionTarget = target;
        skill._isPlayer = 1;
        skill._style = style;
        skill._damge = 5;
        skill._timeToDestroy = 0.1f;
        sk.SetActive(true);
        skill.InitSkill();
    }

    [Fact]
    public void EnemyWalksInAndThePlayersSkillHitsIt()
    {
        cActor player = Spawn(0, -3), enemy = Spawn(1, 1);
        player.SetUpPlayer(0);
        enemy.SetUpEnemy(0);
        Assert.Contains(player, AllGame.current._listPlayer);
        Run("wait 1");
        Assert.True(enemy.transform.position.x < 1);
        Assert.Same(enemy, player._target);
        Assert.Equal(player._STATE_ATT, player._state);
        Run("send Player(Clone) StartAtt", "wait 1");
        // An enemy at level 0 has 100 blood, and the fire skill at level 0 deals 20, leaving 80.
        Assert.Equal(80, enemy._blood);
    }

    [Fact]
    public void ArmourCutsMeleeHitsOnPlayersDownToOne()
    {
        Game._levelSkill[3].Set(4);
        cActor player = Spawn(0, -3), enemy = Spawn(1, -2.5f);
        player.SetUpPlayer(0);
        enemy.SetUpEnemy(0);
        Run("wait 0.3", "send Enemy(Clone) StartAtt", "wait 0.1");
        // A 10-damage hit leaves 92 with the earth skill at level 4 and 91 at level 30, so armour
        // never cuts a hit below 1.
        Assert.Equal(92, player._blood);
        Game._levelSkill[3].Set(30);
        player.DamgeBlood(10);
        Assert.Equal(91, player._blood);
    }

    [Fact]
    public void IceSlowsAndWindStopsTheEnemiesWhereTheSkillLands()
    {
        cActor near = Spawn(1, 2), far = Spawn(1, 5);
        near.SetUpEnemy(0);
        far.SetUpEnemy(0);
        Cast(1, near.transform.position);
        Run("wait 0.2");
        // Only the enemy within one unit of the landing point takes the 5 damage; ice sets its
        // freeze time and cuts its speed to a quarter.
        Assert.Equal(95, near._blood);
        Assert.Equal(100, far._blood);
        Assert.Equal(near._speedMax / 4f, near._speed);
        Assert.True(near.GetComponent<_2dxFX_IcedFX>().enabled);

        Cast(2, far.transform.position);
        Run("wait 0.2");
        float x = far.transform.position.x;
        Run("wait 0.5");
        // Wind holds the far enemy in place for a while, after which it walks again.
        Assert.Equal(x, far.transform.position.x);
        Assert.True(far.GetComponent<_2dxFX_StoneFX>().enabled);
        Run("wait 0.5");
        Assert.True(far.transform.position.x < x);
    }

    [Fact]
    public void DeadEnemyDropsEnergyThatReachesTheCounter()
    {
        cActor enemy = Spawn(1, 3);
        enemy.SetUpEnemy(1);
        enemy.DamgeBlood(1000);
        Run("wait 0.1");
        // The enemy leaves the list right after dying, but its energy, 6 for level 1, flies to the
        // counter only after EndDie.
        Assert.Empty(AllGame.current._listEnemy);
        Assert.Contains("text TextE: 6", Run("send Enemy(Clone) EndDie", "wait 1"));
        Assert.Equal(6, Game._E.Get());
        Assert.False(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void BossDeathWinsAndUnlocksTheNextLevel()
    {
        cActor boss = Spawn(1, 3);
        boss.SetUpBoss(0);
        boss.DamgeBlood(boss._Maxblood);
        Run("wait 0.1", "send Enemy(Clone) EndDie", "wait 0.1");
        Assert.Equal(MainGame._STATE_WIN_LOSE, State);
        Assert.True(StateWinLose.instance.Win.activeInHierarchy);
        Assert.False(StateWinLose.instance.Lose.activeInHierarchy);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelMax"));
        Run("tap Close");
        Assert.Equal(MainGame._STATE_SELECTLEVEL, State);

        // At the last level a win keeps LevelMaxCurrent at the maximum instead of going past it.
        DataGame.LevelMaxCurrent.Set(DataGame._MAXLEVEL);
        Game.instance.SetWinLose(true);
        Assert.Equal(DataGame._MAXLEVEL, DataGame.LevelMaxCurrent.Get());
    }

    [Fact]
    public void EnemyReachingTheTowerLoses()
    {
        // An enemy spawned at x -7.5 reaches the tower within 0.1 s, which loses the level without
        // unlocking another.
        Spawn(1, -7.5f).SetUpEnemy(0);
        Run("wait 0.1");
        Assert.Equal(MainGame._STATE_WIN_LOSE, State);
        Assert.True(StateWinLose.instance.Lose.activeInHierarchy);
        Assert.Equal(0, DataGame.LevelMaxCurrent.Get());
    }

    [Fact]
    public void ActorsClearBackAtLevelSelection()
    {
        cActor player = Spawn(0, -3), enemy = Spawn(1, 3);
        player.SetUpPlayer(1);
        enemy.SetUpEnemyPlayer(2);
        // Changing to state 3 empties both lists and deactivates the actors.
        Run("send MyEvent OnChangeState 3", "wait 0.1");
        Assert.Empty(AllGame.current._listPlayer);
        Assert.Empty(AllGame.current._listEnemy);
        Assert.False(player.gameObject.activeSelf || enemy.gameObject.activeSelf);
    }
}
