/*
 * Spawns enemies on a timer while creation is enabled. Each spawn picks a random EnemyCreateData
 * group, then a random prefab and spawn point from that group. Every spawned enemy is given the
 * player as its target and announced through OnCreateed, which GameManager uses to count enemies.
 * SetCreateTime and SetIsCanCreate are the outside controls, and boss spawning skips the timer
 * entirely.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    [System.Serializable]
    public class EnemyCreateData
    {
        [SerializeField]
        EnemyController[] createdEnemies;
        [SerializeField]
        Transform[] randomCreatePosition;

        /// <summary>
        /// The int overload of Random.Range excludes the max, so with 3 prefabs the index is 0, 1
        /// or 2.
        /// </summary>
        public EnemyController GetRandomEnemy()
        {
            return createdEnemies[UnityEngine.Random.Range(0, createdEnemies.Length)];
        }
        public Transform GetRandomPosition()
        {
            return randomCreatePosition[UnityEngine.Random.Range(0, randomCreatePosition.Length)];
        }
    }
    public Action<EnemyController> OnCreateed;
    public PlayerController target;

    public EnemyController boss;

    public List<EnemyCreateData> enemyCreateDatas = new List<EnemyCreateData>();
    private EnemyCreateData currentEnemyCreateDatea;

    /// <summary>
    /// Seconds accumulated since the last spawn, compared against createTime, which stays 0 until
    /// SetCreateTime is called.
    /// </summary>
    private float createTimer = 0;
    private float createTime = 0;

    public bool IsCanCreate = true;

    public void SetCreateTime(float time)
    {
        createTime = time;
    }
    
    public void SetIsCanCreate(bool value)
    {
        IsCanCreate = value;
    }

    public void Update()
    {
        if (IsCanCreate)
            UpdateEnemyGenerateTimer();
    }

    private void UpdateEnemyGenerateTimer()
    {
        createTimer += Time.deltaTime;
        // With createTime 0.5 at 60 fps, about 30 frames pass per spawn; resetting to 0 drops the
        // leftover fraction of a frame.
        if (createTimer >= createTime)
        {
            EnemyGenerate();
            createTimer = 0;
        }
    }

    private void EnemyGenerate()
    {
        currentEnemyCreateDatea = enemyCreateDatas[UnityEngine.Random.Range(0, enemyCreateDatas.Count)];
        var enemyController = Instantiate(currentEnemyCreateDatea.GetRandomEnemy(), currentEnemyCreateDatea.GetRandomPosition().position, Quaternion.identity);
        enemyController.SetTarget(target.gameObject);
        OnCreateed?.Invoke(enemyController);
    }

    /// <summary>
    /// Uses the random group only for the spawn position, and ignores both IsCanCreate and the
    /// timer.
    /// </summary>
    public void BossEnemyGenerate()
    {
        currentEnemyCreateDatea = enemyCreateDatas[UnityEngine.Random.Range(0, enemyCreateDatas.Count)];
        var enemyController = Instantiate(boss, currentEnemyCreateDatea.GetRandomPosition().position, Quaternion.identity);
        enemyController.SetTarget(target.gameObject);
        OnCreateed?.Invoke(enemyController);
    }
}
