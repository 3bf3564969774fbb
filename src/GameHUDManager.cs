/*
 * Scene singleton that writes game state to HUD widgets: the stage as "N Stage", the remaining
 * count as "current / max", the move and attack speed reinforcement counts as plain numbers, and
 * the current skill icon sprite. Callers push every value in, and it keeps no state of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameHUDManager : Singleton<GameHUDManager>
{
    public TextMeshProUGUI stageText;
    public TextMeshProUGUI remainText;
    public TextMeshProUGUI moveSpeedReinforceText;
    public TextMeshProUGUI attackSpeedReinforceText;
    public Image skillIcon;

    public void UpdateStageHUD(int currentStage)
    {
        stageText.text = string.Format("{0} Stage", currentStage);
    }

    public void UpdateRemainHUD(int currentRemain, int max)
    {
        remainText.text = string.Format("{0} / {1}", currentRemain, max);
    }

    public void UpdateMoveSpeedReinforceText(int rainforceAmount)
    {
        moveSpeedReinforceText.text = rainforceAmount.ToString();
    }

    public void UpdateAttackSpeedReinforceText(int rainforceAmount)
    {
        attackSpeedReinforceText.text = rainforceAmount.ToString();
    }

    public void UpdateSkillIcon(Sprite sprite)
    {
        skillIcon.sprite = sprite;
    }
}
