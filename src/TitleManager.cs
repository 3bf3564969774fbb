/*
 * Forwards menu actions: opening settings through SettingManager, starting the scene-change
 * timeline through TimelineController, or quitting the application.
 */
using UnityEngine;

public class TitleManager : MonoBehaviour
{
    public void Setting()
    {
        Singleton<SettingManager>.Instance.ViewSetting();
    }
    public void StartGame()
    {
        Singleton<TimelineController>.Instance.ChangeScene();
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
