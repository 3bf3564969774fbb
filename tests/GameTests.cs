using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// What the game does, played on the example's scenes.
public class GameTests
{
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Host.Step();
        Host.Printed.Clear();
    }

    static void Run(int frames, params KeyCode[] keys)
    {
        Host.Hold(keys);
        for (int i = 0; i < frames; i++)
            Host.Step();
        Host.Hold();
    }

    static bool Saw(string line) => Host.Printed.Contains(line);
    static T Find<T>() where T : Object => Object.FindAnyObjectByType<T>();
    static T[] All<T>() => Host.Objects.SelectMany(g => g.GetComponents<T>()).ToArray();
    static PlayerController Player => Find<PlayerController>();

    // The Game scene with one enemy, made at once and put at x.
    static EnemyController LoadGameWithEnemyAt(float x)
    {
        Load("Game");
        Find<GameManager>().stageEnemyCreateTimes = new[] { 0.02f };
        Run(1);
        Find<EnemyManager>().SetIsCanCreate(false);
        var enemy = All<EnemyController>().Single();
        enemy.transform.position = new Vector3(x, 0.5f, 0);
        return enemy;
    }

    static void Shoot()
    {
        Run(26);
        Run(1, KeyCode.J);
    }

    static EnemyController BubbledEnemy()
    {
        var enemy = LoadGameWithEnemyAt(5);
        for (int i = 0; i < 3; i++)
            Shoot();
        Run(15);
        Assert.True(enemy.GetIsBubbled());
        return enemy;
    }

    // The Game scene with a first stage of two enemies, both removed.
    static void ClearFirstStage(int bossStage)
    {
        Load("Game");
        var gameManager = Find<GameManager>();
        gameManager.bossStage = bossStage;
        gameManager.totalEnemyCount = 1;
        gameManager.stageEnemyCreateTimes = new[] { 0.1f };
        Run(20);
        Host.Printed.Clear();
        foreach (var enemy in All<EnemyController>())
            enemy.Death();
        Run(1);
    }

    // The Game scene with one item made.
    static Visit LoadGameWithItem()
    {
        Load("Game");
        var gameManager = Find<GameManager>();
        gameManager.itemCreateTime = 0.5f;
        Run(26);
        gameManager.itemCreateTime = 100;
        return All<Visit>().Single();
    }

    [Fact]
    public void Start_button_plays_the_changer_then_loads_Game()
    {
        Load("Title");
        Find<TitleManager>().StartGame();
        Assert.True(Saw("timeline Changer plays"));
        Run(45);
        Assert.Equal("Title", Host.Scene);
        Run(10);
        Assert.Equal("Game", Host.Scene);
    }

    [Fact]
    public void Setting_button_shows_the_settings_panel()
    {
        Load("Title");
        Find<TitleManager>().Setting();
        Assert.True(Saw("show SettingPanel"));
    }

    [Fact]
    public void Quit_button_quits()
    {
        Load("Title");
        Find<TitleManager>().QuitGame();
        Assert.True(Host.Quit);
    }

    [Fact]
    public void Opener_plays_with_its_sound_and_a_missing_director_logs_an_error()
    {
        Load("Game");
        Run(1);
        Assert.Equal(new[] { "sound SceneChange", "timeline Opener plays" }, Host.Printed.Take(2));
        var timeline = Find<TimelineController>();
        Host.Set(timeline, "openerPD", null);
        timeline.OpenScene();
        Assert.Equal("error PlayableDirector is not assigned!", Host.Printed[^1]);
    }

    [Fact]
    public void Player_hops_moves_turns_and_jumps_with_space()
    {
        Load("Game");
        float Highest(int frames, params KeyCode[] keys)
        {
            float top = 0;
            for (int i = 0; i < frames; i++, Run(1, keys))
                top = Math.Max(top, Player.transform.position.y);
            return top;
        }

        Assert.InRange(Highest(40), 0.6f, 0.8f);
        Assert.Equal(1, Player.GetViewDir().x);
        Run(20, KeyCode.LeftArrow);
        Run(5);
        Assert.InRange(Player.transform.position.x, -2.2f, -1.8f);
        Assert.Equal(-1, Player.GetViewDir().x);
        Assert.False(Saw("sound HeroJump"));
        Assert.InRange(Highest(60, KeyCode.Space), 1.6f, 1.9f);
        Assert.True(Saw("sound HeroJump"));
    }

    [Fact]
    public void J_shoots_from_the_attack_point_and_waits_shootDelayTime()
    {
        Load("Game");
        Shoot();
        var shot = All<Projectile>().Single();
        Assert.Equal(1, shot.transform.position.x);
        Assert.True(Saw("sound HeroAttack") && Saw("Player trigger Attack"));
        Run(1);
        Run(1, KeyCode.J);
        Assert.Single(All<Projectile>());
        Shoot();
        Assert.Equal(2, All<Projectile>().Length);
    }

    [Fact]
    public void Projectile_damages_an_enemy_passes_bubbled_ones_and_expires()
    {
        var enemy = LoadGameWithEnemyAt(5);
        Shoot();
        Run(15);
        Assert.True(Saw("Enemy(Clone) trigger Hit") && Saw("sound EnemyHitted") && Saw("camera shake (0.10, 0.10) for 0.05s"));
        Assert.Empty(All<Projectile>());
        Assert.Contains(Host.Objects, g => g.name == "HitEffect(Clone)");
        Assert.False(enemy.hp.GetHpAllUsed());

        Shoot();
        Shoot();
        Run(15);
        Assert.True(enemy.hp.GetHpAllUsed());
        Shoot();
        Run(15);
        var shot = All<Projectile>().Single();
        Assert.True(shot.transform.position.x > enemy.transform.position.x + 1);
        Run(140);
        Assert.Empty(All<Projectile>());
    }

    [Fact]
    public void Bubbled_enemy_floats_fades_and_breaks_free_with_full_hp()
    {
        var enemy = BubbledEnemy();
        var bubble = All<Bubble>().Single();
        Run(30);
        Assert.InRange(enemy.transform.position.y, 1.45f, 1.55f);
        Assert.True(Saw("Enemy(Clone) Frantically True"));
        Assert.Equal(1, bubble.meshRenderer.material.color.a);
        Run(230);
        Assert.True(bubble.meshRenderer.material.color.a <= bubble.bubblePingPongAlpha);
        Run(250);
        Assert.False(enemy.GetIsBubbled());
        Assert.True(bubble == null);
        Assert.True(Saw("Enemy(Clone) Frantically False"));
        Assert.False(enemy.hp.GetHpAllUsed());
        float x = enemy.transform.position.x;
        Run(10);
        Assert.True(enemy.transform.position.x < x);
    }

    [Fact]
    public void Melee_touching_a_bubble_pops_its_enemy_and_the_HUD_counts_it()
    {
        var enemy = BubbledEnemy();
        Run(30);
        Player.transform.position = enemy.transform.position - Vector3.up;
        Run(1);
        Assert.True(enemy == null);
        Assert.True(Saw("sound EnemyBoom") && Saw("camera shake (0.25, 0.25) for 0.05s"));
        Assert.Equal("text RemainText: 1 / 20", Host.Printed[^1]);
    }

    [Fact]
    public void Enemies_come_every_create_time_aimed_at_the_player_up_to_the_stage_total()
    {
        Load("Game");
        var gameManager = Find<GameManager>();
        gameManager.totalEnemyCount = 2;
        gameManager.stageEnemyCreateTimes = new[] { 0.5f };
        Run(20);
        Assert.Empty(All<EnemyController>());
        Run(10);
        Assert.Single(All<EnemyController>());
        Run(25);
        Assert.Equal(2, All<EnemyController>().Length);
        Run(200);
        Assert.Equal(4, All<EnemyController>().Length);
        Assert.All(All<EnemyController>(), enemy => Assert.Same(Player.gameObject, enemy.GetTarget()));
    }

    [Fact]
    public void Enemy_touching_the_player_ends_the_game_and_Title_loads_a_second_later()
    {
        var enemy = LoadGameWithEnemyAt(3);
        for (int i = 0; i < 200 && !Saw("sound GameOver"); i++)
            Run(1);
        Assert.True(Saw("sound HeroHitted"));
        Assert.InRange(enemy.transform.position.x, 0, 1);
        float x = Player.transform.position.x;
        Run(10, KeyCode.RightArrow);
        Assert.Equal(x, Player.transform.position.x);
        Run(35);
        Assert.False(Saw("timeline Changer plays"));
        Run(10);
        Assert.True(Saw("timeline Changer plays"));
        Run(50);
        Assert.Equal("Title", Host.Scene);
    }

    [Fact]
    public void Removing_the_stage_total_starts_the_next_stage_with_double_total_and_its_create_time()
    {
        ClearFirstStage(5);
        Assert.True(Saw("sound StartLevel") && Saw("text StageText: 2 Stage") && Saw("text RemainText: 0 / 4"));
        Run(45);
        Assert.Empty(All<EnemyController>());
        Run(10);
        Assert.Single(All<EnemyController>());
    }

    [Fact]
    public void Boss_comes_alone_at_bossStage_and_removing_it_goes_back_to_Title()
    {
        ClearFirstStage(2);
        Run(100);
        var boss = All<EnemyController>().Single();
        Assert.Equal("Boss(Clone)", boss.gameObject.name);
        Assert.True(Saw("text StageText: 2 Stage") && Saw("text RemainText: 1 / 1"));
        boss.Death();
        Run(105);
        Assert.Equal("Title", Host.Scene);
    }

    [Fact]
    public void Picked_item_changes_the_projectile_for_skillRemoveTime()
    {
        var item = LoadGameWithItem();
        string skill = item is Visit_FireSkillItem ? "FireProjectile(Clone)" : "ThunderProjectile(Clone)";
        Player.transform.position = item.transform.position;
        Run(1, KeyCode.J);
        Assert.True(Saw("sound GetItem"));
        Assert.Equal(skill, All<Projectile>().Single().gameObject.name);
        Run(250);
        Run(1, KeyCode.J);
        Assert.Equal("Projectile(Clone)", All<Projectile>().Single().gameObject.name);
    }

    [Fact]
    public void Item_nobody_picks_up_is_gone_after_itemDestroyTime()
    {
        LoadGameWithItem();
        Find<EnemyManager>().SetIsCanCreate(false);
        Run(490);
        Assert.Single(All<Visit>());
        Run(20);
        Assert.DoesNotContain(Host.Objects, go => go.name.EndsWith("SkillItem(Clone)"));
    }

    [Fact]
    public void Holding_the_mouse_button_plays_ButtonTouch()
    {
        Load("Game");
        Run(1);
        Run(3, KeyCode.Mouse0);
        Assert.Equal(3, Host.Printed.Count(line => line == "sound ButtonTouch"));
    }
}
