/*
 * Drives stage progress by counting enemies created and killed. It listens to the enemy manager's
 * creation event, hooks each new enemy's death event, stops spawning once the stage quota has been
 * created, and moves to the next stage once the quota has been killed. CheckCurrentStage sets the
 * spawn interval and then chooses a normal stage (quota doubles), a boss stage (one boss) or a
 * return to the title. Separately, it spawns timed random pickups.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public int currentStage = 1;
    public int bossStage = 5;
    public int totalEnemyCount = 10;
    /// <summary>
    /// Indexed by currentStage - 1; stages beyond the array's length use a 1 second interval.
    /// </summary>
    public float[] stageEnemyCreateTimes;

    public EnemyManager enemyManager;

    private int currentEnemyCount = 0;
    private int removeEnemyCount = 0;

    public Visit[] items;
    public Transform[] itemCreatePositions;
    public float itemCreateTime = 30;
    private float itemCreateTimer = 0;

    public float itemDestroyTime = 10;

    private void Start()
    {
        Singleton<GameHUDManager>.Instance.UpdateRemainHUD(removeEnemyCount, totalEnemyCount);
        Singleton<GameHUDManager>.Instance.UpdateStageHUD(currentStage);
        // StageClear runs here, so the default quota of 10 becomes 20 for stage 1 and replaces the
        // HUD values set just above.
        CheckCurrentStage();
        AddEvent();
    }

    private void OnDestroy()
    {
        RemoveEvent();
    }

    private void AddEvent()
    {
        enemyManager.OnCreateed += HandleOnCreatedEnemy;
    }

    private void RemoveEvent()
    {
        enemyManager.OnCreateed -= HandleOnCreatedEnemy;
    }

    public void LoadTitleScene()
    {
        // Invoke looks the method up by name after 1 second, so renaming LoadTitle silently breaks
        // this call.
        Invoke("LoadTitle", 1);
    }

    public void LoadTitle()
    {
        Singleton<TimelineController>.Instance.ChangeScene();
    }

    private void HandleOnCreatedEnemy(EnemyController enemyController)
    {
        currentEnemyCount++;
        if(currentEnemyCount >= totalEnemyCount)
        {
            enemyManager.SetIsCanCreate(false);
        }
        // Unsubscribed in HandleOnDiedEnemy, so each enemy's death is counted once.
        enemyController.OnDie += HandleOnDiedEnemy;
    }

    private void HandleOnDiedEnemy(ObjectController enemyController)
    {
        removeEnemyCount ++;
        if(removeEnemyCount >= totalEnemyCount)
        {
            currentStage++;
            CheckCurrentStage();
        }

        Singleton<GameHUDManager>.Instance.UpdateRemainHUD(removeEnemyCount, totalEnemyCount);

        enemyController.OnDie -= HandleOnDiedEnemy;
    }

    private void CheckCurrentStage()
    {
        // With times {2, 1.5}, stage 2 uses 1.5 and stage 3 falls back to 1.
        float createTime = stageEnemyCreateTimes.Length < currentStage ? 1 : stageEnemyCreateTimes[currentStage - 1];
        enemyManager.SetCreateTime(createTime);

        // The order matters: past the boss stage goes to the title, and reaching it exactly starts
        // the boss.
        if(currentStage > bossStage)
        {
            LoadTitleScene();
            return;
        }

        if(currentStage >= bossStage)
        {
            BossStageStart();
            enemyManager.SetIsCanCreate(false);
            return;
        }
        StageClear();
        enemyManager.SetIsCanCreate(true);
    }

    private void BossStageStart()
    {
        // The boss counts as already created and is the whole quota, so its single death ends the
        // stage.
        currentEnemyCount = 1;
        removeEnemyCount = 0;
        totalEnemyCount = 1;
        Singleton<GameHUDManager>.Instance.UpdateRemainHUD(currentEnemyCount, totalEnemyCount);
        Singleton<GameHUDManager>.Instance.UpdateStageHUD(currentStage);
        enemyManager.BossEnemyGenerate();
    }

    private void StageClear()
    {
        currentEnemyCount = 0;
        removeEnemyCount = 0;
        // The quota doubles each normal stage: 10 becomes 20 for stage 1, then 40, then 80.
        totalEnemyCount *= 2;
        Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.StartLevel);

        Singleton<GameHUDManager>.Instance.UpdateRemainHUD(0, totalEnemyCount);
        Singleton<GameHUDManager>.Instance.UpdateStageHUD(currentStage);
    }

    public void Update()
    {
        UpdateCreateItem();


        // GetMouseButton is true on every frame the button is held, so the sound repeats each
        // frame.
        if(Input.GetMouseButton(0))
        {
            Singleton<SoundManager>.Instance.PlaySfx(SoundManager.Sfx.ButtonTouch);
        }
    }

    private void UpdateCreateItem()
    {
        itemCreateTimer += Time.deltaTime;
        if (itemCreateTimer >= itemCreateTime)
        {
            itemCreateTimer = 0;
            CreateItem();
        }
    }

    private void CreateItem()
    {

        var item = items[Random.Range(0, items.Length)];
        var pos = itemCreatePositions[Random.Range(0, itemCreatePositions.Length)].position;
        // The delayed Destroy removes the pickup after itemDestroyTime seconds if nothing removed
        // it earlier.
        Destroy(Instantiate(item, pos, Quaternion.identity).gameObject, itemDestroyTime);

    }
}
