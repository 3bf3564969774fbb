/*
 * Settings store over PlayerPrefs, keyed by each enum value's name. Getters return the saved value
 * or, when nothing is saved, the default from the matching table. Bools are stored as ints, 1 for
 * true and 0 for false. Holding left Shift and pressing R deletes all saved preferences.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerPrefsManager : Singleton<PlayerPrefsManager>
{
    private Dictionary<SaveIntType, int> defualtIntValue = new Dictionary<SaveIntType, int>()
    {
        {SaveIntType.ResoultionIndex, 0 }
    };

    private Dictionary<SaveFloatType, float> defualtFloatValue = new Dictionary<SaveFloatType, float>()
    {
        {SaveFloatType.BGM, 1 },
        {SaveFloatType.SFX, 1 },
    };

    private Dictionary<SaveBoolType, int> defualtBoolValue = new Dictionary<SaveBoolType, int>()
    {
        {SaveBoolType.FullScreen, 1 }
    };

    public void Update()
    {
        if(Input.GetKey(KeyCode.LeftShift)
            && Input.GetKeyDown(KeyCode.R))
            PlayerPrefs.DeleteAll();
    }

    public int GetValue(SaveIntType saveType)
    {
        int result;

        if (PlayerPrefs.HasKey(saveType.ToString()))
        {
            result = PlayerPrefs.GetInt(saveType.ToString());
        }
        else
        {
            // An enum value without an entry in the default table makes this indexer throw
            // KeyNotFoundException. For example, an unsaved ResoultionIndex returns 0.
            result = defualtIntValue[saveType];
        }

        return result;
    }

    public void SaveValue(SaveIntType saveType, int value)
    {
        PlayerPrefs.SetInt(saveType.ToString(), value);
    }

    public float GetValue(SaveFloatType saveType)
    {
        float result;

        if(PlayerPrefs.HasKey(saveType.ToString()))
        {
            result = PlayerPrefs.GetFloat(saveType.ToString());
        }
        else
        {
            result = defualtFloatValue[saveType];
        }

        return result;
    }

    public void SaveValue(SaveFloatType saveType, float value)
    {
        PlayerPrefs.SetFloat(saveType.ToString(), value);
    }

    public bool GetValue(SaveBoolType saveType)
    {
        bool result;

        if (PlayerPrefs.HasKey(saveType.ToString()))
        {
            // Any nonzero stored int reads as true, not only 1.
            result = (PlayerPrefs.GetInt(saveType.ToString()) == 0 ? false : true);
        }
        else
        {
            result = (defualtBoolValue[saveType] == 0 ? false : true);
        }

        return result;
    }

    public void SaveValue(SaveBoolType saveType, bool value)
    {
        PlayerPrefs.SetInt(saveType.ToString(), value ? 1 : 0);
    }

}
