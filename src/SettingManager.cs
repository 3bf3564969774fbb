/*
 * A singleton holding the settings panel, which ViewSetting shows; nothing here hides it.
 */
using UnityEngine;

public class SettingManager : Singleton<SettingManager>
{
    public GameObject settingPanel;

    public void ViewSetting()
    {
        settingPanel.SetActive(true);
    }
}
