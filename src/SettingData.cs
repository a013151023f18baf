/// <summary>
/// Holds five on and off game settings as 0 or 1 ints in a lazily created singleton and mirrors
/// them to PlayerPrefs. Load reads the stored values; on first run, when no music key exists yet,
/// it seeds defaults from the current audio flags and writes them out. Save writes all five keys,
/// and ClearData removes them so the next Load seeds again. Changes live only in memory until Save
/// is called.
/// </summary>
public class SettingData
{
    private static SettingData mInstance;
    [System.Serializable]
    public class Attribute
    {
        public int music;
        public int sound;
        public int skillshow;
        public int skilldialog;
        public int showfashion;
    }

    public Attribute status = new Attribute();

    public static SettingData Instance
    {
        get
        {
            // Created on first access; nothing exists before that.
            if (mInstance == null)
            {
                mInstance = new SettingData();
            }
            return mInstance;
        }
    }

    public void Save()
    {
        UnityEngine.PlayerPrefs.SetInt("sMusic", status.music);
        UnityEngine.PlayerPrefs.SetInt("sSound", status.sound);
        UnityEngine.PlayerPrefs.SetInt("sSkillshow", status.skillshow);
        UnityEngine.PlayerPrefs.SetInt("sSkilldialog", status.skilldialog);
        UnityEngine.PlayerPrefs.SetInt("sShowfashion", status.showfashion);
    }

    public void Load()
    {
        // Only the music key is checked; when it exists, all five keys are read, and any missing
        // one keeps its current in-memory value.
        if (!UnityEngine.PlayerPrefs.HasKey("sMusic"))
        {
            ResetStatus();
            Save();
            return;
        }
        // The second argument is the fallback returned when a key is absent.
        this.status.music = UnityEngine.PlayerPrefs.GetInt("sMusic", status.music);
        this.status.sound = UnityEngine.PlayerPrefs.GetInt("sSound", status.sound);
        this.status.skillshow = UnityEngine.PlayerPrefs.GetInt("sSkillshow", status.skillshow);
        this.status.skilldialog = UnityEngine.PlayerPrefs.GetInt("sSkilldialog", status.skilldialog);
        this.status.showfashion = UnityEngine.PlayerPrefs.GetInt("sShowfashion", status.showfashion);
    }

    public void ClearData()
    {
        UnityEngine.PlayerPrefs.DeleteKey("sMusic");
        UnityEngine.PlayerPrefs.DeleteKey("sSound");
        UnityEngine.PlayerPrefs.DeleteKey("sSkillshow");
        UnityEngine.PlayerPrefs.DeleteKey("sSkilldialog");
        UnityEngine.PlayerPrefs.DeleteKey("sShowfashion");
    }

    private void ResetStatus()
    {
        // Music and sound copy the current audio flags; the other three options start off.
        this.status.music = InitGame.instance.OpenBGM ? 1 : 0;
        this.status.sound = InitGame.instance.OpenSE ? 1 : 0;
        this.status.skillshow = 0;
        this.status.skilldialog = 0;
        this.status.showfashion = 0;
        this.status.showfashion = 0;
    }
}
