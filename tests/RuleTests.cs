using System.Linq;
using System.Reflection;
using TMPro;
using Unity.Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The HUD, the settings store, the camera shake, the hit rules and the data assets: the parts that need no scene.
public class RuleTests
{
    static TextMeshProUGUI Text(string name) => new GameObject(name).AddComponent<TextMeshProUGUI>();

    static void Frame(params KeyCode[] keys)
    {
        Host.Hold(keys);
        Host.Step();
        Host.Hold();
    }

    [Fact]
    public void Hud_shows_stage_remain_reinforce_texts_and_skill_icon()
    {
        var hud = new GameObject("HUD").AddComponent<GameHUDManager>();
        hud.stageText = Text("Stage");
        hud.remainText = Text("Remain");
        hud.moveSpeedReinforceText = Text("MoveSpeed");
        hud.attackSpeedReinforceText = Text("AttackSpeed");
        hud.skillIcon = new GameObject("Icon").AddComponent<Image>();
        var fire = new Sprite { name = "Fire" };

        hud.UpdateStageHUD(3);
        hud.UpdateRemainHUD(2, 8);
        hud.UpdateMoveSpeedReinforceText(4);
        hud.UpdateAttackSpeedReinforceText(5);
        hud.UpdateSkillIcon(fire);

        Assert.Equal(new[] { "3 Stage", "2 / 8", "4", "5" },
            new[] { hud.stageText.text, hud.remainText.text, hud.moveSpeedReinforceText.text, hud.attackSpeedReinforceText.text });
        Assert.Same(fire, hud.skillIcon.sprite);
    }

    [Fact]
    public void Settings_read_defaults_save_values_and_shift_r_deletes_them()
    {
        PlayerPrefs.DeleteAll();
        var prefs = new GameObject("Prefs").AddComponent<PlayerPrefsManager>();
        Assert.Equal(0, prefs.GetValue(SaveIntType.ResoultionIndex));
        Assert.Equal(1f, prefs.GetValue(SaveFloatType.BGM));
        Assert.True(prefs.GetValue(SaveBoolType.FullScreen));

        prefs.SaveValue(SaveIntType.ResoultionIndex, 2);
        prefs.SaveValue(SaveFloatType.SFX, 0.5f);
        prefs.SaveValue(SaveBoolType.FullScreen, false);
        Frame(KeyCode.R);
        Frame();
        Assert.Equal(2, prefs.GetValue(SaveIntType.ResoultionIndex));
        Assert.Equal(0.5f, prefs.GetValue(SaveFloatType.SFX));
        Assert.False(prefs.GetValue(SaveBoolType.FullScreen));

        Frame(KeyCode.LeftShift, KeyCode.R);
        Assert.Equal(1f, prefs.GetValue(SaveFloatType.SFX));
        Assert.True(prefs.GetValue(SaveBoolType.FullScreen));
    }

    [Fact]
    public void Camera_shake_sets_the_impulse_duration_and_shakes_by_power()
    {
        var go = new GameObject("Camera");
        var source = go.AddComponent<CinemachineImpulseSource>();
        var shake = go.AddComponent<CameraShakeManager>();
        Frame();

        shake.ShakeCamera(0.3f, 2);

        Assert.Equal(0.3f, source.ImpulseDefinition.ImpulseDuration);
        Assert.Equal("camera shake (2.00, 2.00) for 0.3s", Host.Printed[^1]);
    }

    [Fact]
    public void HitObject_groups_its_actions_by_type_and_has_null_for_a_type_it_lacks()
    {
        var go = new GameObject("Hit");
        go.AddComponent<HitDamage>().damage = 2;
        go.AddComponent<HitDamage>();
        go.AddComponent<HitSendObject>();
        var hit = go.AddComponent<HitObject>();

        Assert.Equal(new[] { 2f, 1f }, hit.GetHitAction<HitDamage>().Select(d => d.damage));
        Assert.Single(hit.GetHitAction<HitSendObject>());
        Assert.Null(hit.GetHitAction<HitAction>());
    }

    [Fact]
    public void Hp_loses_gains_resets_and_never_drops_below_zero()
    {
        var hp = new GameObject("Hp").AddComponent<Hp>();
        hp.RemoveHP(2);
        Assert.False(hp.GetHpAllUsed());
        hp.RemoveHP(5);
        Assert.True(hp.GetHpAllUsed());
        hp.AddHp(0.5f);
        Assert.False(hp.GetHpAllUsed());
        hp.RemoveHP(0.5f);
        hp.ResetHp();
        hp.RemoveHP(2.5f);
        Assert.False(hp.GetHpAllUsed());
    }

    [Fact]
    public void Logic_finds_a_parent_up_the_chain_and_a_layer_in_a_mask()
    {
        var root = new GameObject("Root");
        var middle = new GameObject("Middle");
        var leaf = new GameObject("Leaf") { layer = 7 };
        middle.transform.parent = root.transform;
        leaf.transform.parent = middle.transform;

        Assert.True(Logic.CheckChildParent(leaf.transform, root.transform));
        Assert.False(Logic.CheckChildParent(root.transform, leaf.transform));
        Assert.True(Logic.IsLayerInLayerMask(leaf, (1 << 7) | (1 << 3)));
        Assert.False(Logic.IsLayerInLayerMask(leaf, 1 << 6));
    }

    [Fact]
    public void EffectData_and_Readme_are_data_assets()
    {
        Assert.Equal("Game/Effect", typeof(EffectData).GetCustomAttribute<CreateAssetMenuAttribute>().menuName);
        Assert.True(typeof(ScriptableObject).IsAssignableFrom(typeof(Readme)));
    }
}
