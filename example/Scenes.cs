/*
 * Builds the objects of the Title and Game scenes by hand, wiring public fields directly and some
 * others by name through Host.Set. Register hands both builders to Host under their scene names.
 * Each builder first calls BuildCommon with the scene its transition leads to, so Title leads to
 * Game and Game back to Title. Small helpers create objects at a layer and position, add colliders
 * and bodies, and make melee weapons, projectiles, enemies and items. Several of these are
 * registered through Host.Prefab. Every layer mask is built from the layer constants, so changing
 * a constant changes each mask that names it.
 */
using System;
using TMPro;
using Unity.Cinemachine;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

// Unity's part: the Title and Game scenes, built as the editor would load them.
public static class Scenes
{
    /// <summary>
    /// These numbers are bit positions for Mask; objects made with layer 0, such as spawn and item
    /// points, serve only as positions.
    /// </summary>
    public const int PlayerLayer = 6, EnemyLayer = 7, GroundLayer = 8, ProjectileLayer = 9, BubbleLayer = 10, ItemLayer = 11;

    public static void Register()
    {
        // The Title name here is the one Program passes to LoadScene.
        Host.RegisterScene("Title", BuildTitle);
        Host.RegisterScene("Game", BuildGame);
    }

    static void BuildTitle()
    {
        BuildCommon("Game");
        new GameObject("TitleManager").AddComponent<TitleManager>();
        var setting = new GameObject("SettingManager").AddComponent<SettingManager>();
        // The panel starts hidden, so it appears only when ViewSetting is called.
        setting.settingPanel = new GameObject("SettingPanel");
        setting.settingPanel.SetActive(false);
    }

    static void BuildGame()
    {
        BuildCommon("Title");
        // A 60 by 1 box centred at y -0.5 has its top at y 0; with no Rigidbody2D and not a
        // trigger, the physics step treats it as ground to land on.
        Make("Ground", GroundLayer, 0, -0.5f).AddComponent<BoxCollider2D>().size = new Vector2(60, 1);
        // An empty object, given to every projectile below as its destroy object.
        var effect = Host.Prefab(new GameObject("HitEffect"));
        var bubble = Make("Bubble", BubbleLayer, 0, 0);
        // The Bubble's renderer is assigned to its own Bubble component, and it gets a 0.6 trigger
        // circle before being registered; every projectile's HitSendObject sends this object.
        bubble.AddComponent<Bubble>().meshRenderer = bubble.AddComponent<MeshRenderer>();
        Trigger(bubble, 0.6f);
        Host.Prefab(bubble);

        // The player body sits at x 0, y 0.5 with a 1 by 1 box, so its bottom starts exactly on
        // the ground's top at y 0.
        var player = Body("Player", PlayerLayer, 0);
        var pc = player.AddComponent<PlayerController>();
        pc.hp = player.AddComponent<Hp>();
        pc.move = player.AddComponent<PlayerMove>();
        pc.move.moveSpeed = 5;
        pc.move.groundLayerMask = Mask(GroundLayer);
        pc.ani = player.AddComponent<PlayerAnimation>();
        pc.ani.animator = player.AddComponent<Animator>();
        pc.input = player.AddComponent<PlayerInput>();
        pc.attack = player.AddComponent<PlayerAttack>();
        // Mask(6, 9, 8, 11) is 64 + 512 + 256 + 2048 = 2880, the layers passed as the melee
        // helper's ignoredLayers: the player itself, projectiles, ground and items.
        var melee = Melee(player, Mask(PlayerLayer, ProjectileLayer, GroundLayer, ItemLayer), 0.5f);
        pc.attack.weapon = melee.gameObject.AddComponent<PlayerWeapon>();
        pc.attack.weapon.meleeAttack = melee;
        // The default projectile carries damage 1; the fire and thunder items' projectiles carry 2
        // and 3.
        pc.attack.defaultProjectile = Projectile("Projectile", 1, bubble, effect);

        var enemyManager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
        enemyManager.target = pc;
        // The boss is an enemy with max HP 5; ordinary enemies get 3.
        enemyManager.boss = Enemy("Boss", 5);
        var createData = new EnemyManager.EnemyCreateData();
        // EnemyCreateData's fields are filled by name through Host.Set rather than by assignment;
        // enemies spawn at x -8 or 8, y 0.5.
        Host.Set(createData, "createdEnemies", new[] { Enemy("Enemy", 3) });
        Host.Set(createData, "randomCreatePosition", new[] { Make("SpawnLeft", 0, -8, 0.5f).transform, Make("SpawnRight", 0, 8, 0.5f).transform });
        enemyManager.enemyCreateDatas.Add(createData);

        var fire = Item<Visit_FireSkillItem>("FireSkillItem");
        fire.projectile = Projectile("FireProjectile", 2, bubble, effect);
        var thunder = Item<Visit_ThunderSkillItem>("ThunderSkillItem");
        thunder.projectile = Projectile("ThunderProjectile", 3, bubble, effect);

        var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.enemyManager = enemyManager;
        // One creation time per stage, four stages, falling from 3 to 1.5.
        gameManager.stageEnemyCreateTimes = new[] { 3f, 2.5f, 2f, 1.5f };
        gameManager.items = new Visit[] { fire, thunder };
        gameManager.itemCreatePositions = new[] { Make("ItemLeft", 0, -4, 0.5f).transform, Make("ItemRight", 0, 4, 0.5f).transform };

        var hud = new GameObject("GameHUD").AddComponent<GameHUDManager>();
        hud.stageText = new GameObject("StageText").AddComponent<TextMeshProUGUI>();
        hud.remainText = new GameObject("RemainText").AddComponent<TextMeshProUGUI>();
        hud.moveSpeedReinforceText = new GameObject("MoveSpeedReinforceText").AddComponent<TextMeshProUGUI>();
        hud.attackSpeedReinforceText = new GameObject("AttackSpeedReinforceText").AddComponent<TextMeshProUGUI>();
        hud.skillIcon = new GameObject("SkillIcon").AddComponent<Image>();

        var shake = new GameObject("CameraShakeManager");
        shake.AddComponent<CinemachineImpulseSource>();
        shake.AddComponent<CameraShakeManager>();
    }

    // What both scenes hold: sound, the timelines, the scene change and the settings store.
    static void BuildCommon(string nextScene)
    {
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.sfxSource = sound.gameObject.AddComponent<AudioSource>();
        // Enum.GetNames lists Sfx members in value order, 0 to 9, so clip i carries the name of
        // member i and PlaySfx's (int)sfx index lands on it; e.g. Sfx.GetItem is 7 and gets the
        // clip named GetItem.
        sound.sfxClips = Array.ConvertAll(Enum.GetNames(typeof(SoundManager.Sfx)), clip => new AudioClip { name = clip });
        var timeline = new GameObject("TimelineController").AddComponent<TimelineController>();
        var changer = new GameObject("Changer").AddComponent<PlayableDirector>();
        Host.Set(timeline, "changerPD", changer);
        Host.Set(timeline, "openerPD", new GameObject("Opener").AddComponent<PlayableDirector>());
        var transition = new GameObject("SceneTransitionController").AddComponent<SceneTransitionController>();
        transition.nextSceneName = nextScene;
        // The scene changes only when the changer director stops: its stopped event calls
        // LoadNextScene, whose target was set just above.
        changer.stopped += director => transition.LoadNextScene();
        new GameObject("PlayerPrefsManager").AddComponent<PlayerPrefsManager>();
    }

    /// <summary>
    /// Example: Mask(8, 10) is 256 | 1024 = 1280; no layers give 0, and a repeated layer changes
    /// nothing because OR is idempotent.
    /// </summary>
    static int Mask(params int[] layers)
    {
        int mask = 0;
        foreach (int layer in layers)
            mask |= 1 << layer;
        return mask;
    }

    static GameObject Make(string name, int layer, float x, float y)
    {
        var go = new GameObject(name) { layer = layer };
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static void Trigger(GameObject go, float radius)
    {
        var collider = go.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = radius;
    }

    static GameObject Body(string name, int layer, float x)
    {
        var go = Make(name, layer, x, 0.5f);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static MeleeAttack Melee(GameObject owner, int ignoredLayers, float radius)
    {
        // The weapon takes its owner's layer and is parented at local (0, 0), so it moves with the
        // owner; the mask and radius go to MeleeAttack, whose HitObject is typed MeleeAttack.
        var weapon = Make(owner.name + "Weapon", owner.layer, 0, 0);
        weapon.transform.parent = owner.transform;
        var melee = weapon.AddComponent<MeleeAttack>();
        melee.layerMask = ignoredLayers;
        melee.radius = radius;
        melee.hitObject = weapon.AddComponent<HitObject>();
        melee.hitObject.hitType = HitType.MeleeAttack;
        return melee;
    }

    static Projectile Projectile(string name, float damage, GameObject bubble, GameObject effect)
    {
        var go = Make(name, ProjectileLayer, 0, 0);
        var projectile = go.AddComponent<Projectile>();
        // Mask(6, 9, 8, 10, 11) is 64 + 512 + 256 + 1024 + 2048 = 3904.
        projectile.layerMask = Mask(PlayerLayer, ProjectileLayer, GroundLayer, BubbleLayer, ItemLayer);
        projectile.hitObject = go.AddComponent<HitObject>();
        projectile.hitObject.hitType = HitType.Projectile;
        go.AddComponent<HitDamage>().damage = damage;
        go.AddComponent<HitSendObject>().send = bubble;
        projectile.projectileDestroyObject = effect;
        Host.Prefab(go);
        return projectile;
    }

    static EnemyController Enemy(string name, float maxHp)
    {
        var go = Body(name, EnemyLayer, 0);
        var enemy = go.AddComponent<EnemyController>();
        enemy.hp = go.AddComponent<Hp>();
        enemy.hp.maxHp = maxHp;
        enemy.move = go.AddComponent<EnemyMove>();
        enemy.move.moveSpeed = 1.5f;
        enemy.move.groundLayerMask = Mask(GroundLayer);
        enemy.ani = go.AddComponent<EnemyAnimation>();
        enemy.ani.animator = go.AddComponent<Animator>();
        enemy.attack = go.AddComponent<EnemyAttack>();
        // Mask(7, 9, 8, 10, 11) is 3968; enemies also get move speed 1.5 and a weapon radius of
        // 0.25, against the player's 5 and 0.5.
        var melee = Melee(go, Mask(EnemyLayer, ProjectileLayer, GroundLayer, BubbleLayer, ItemLayer), 0.25f);
        enemy.attack.weapon = melee.gameObject.AddComponent<EnemyWeapon>();
        enemy.attack.weapon.meleeAttack = melee;
        Host.Prefab(go);
        return enemy;
    }

    static T Item<T>(string name) where T : Visit
    {
        var go = Make(name, ItemLayer, 0, 0);
        Trigger(go, 0.5f);
        Host.Prefab(go);
        return go.AddComponent<T>();
    }
}
