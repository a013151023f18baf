/*
 * Plays and stops UI sound effects by type. A single lazily created instance maps each eMusicType
 * to a UIMusicData row from UIMusicCache, keyed by the enum's integer value, and passes the row's
 * clip name to MusicManager. PlayUISound adds the caller's extra delay to the row's configured
 * delay, while StopUISound stops by clip name for two types. A missing row makes either call do
 * nothing.
 */
using UnityEngine;
public class UIMusic
{
    /// <summary>
    /// Created on the first read of Instance and kept for the rest of the run.
    /// </summary>
    private static UIMusic m_Instance;
    /// <summary>
    /// Public and empty; the class holds no state besides m_Instance, so nothing needs setting up
    /// here.
    /// </summary>
    public UIMusic()
    {
    }
    
    /// <summary>
    /// The first read creates the object, and every later read returns that same one.
    /// </summary>
    public static UIMusic Instance
    {
        // Note: get without set
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new UIMusic();
            }

            return m_Instance;
        }
    }
    /// <summary>
    /// Each listed case reads the row for its own type, skips silently when the row is null, and
    /// plays the row's clip after data.delay plus delayEx. A type with no case plays nothing.
    /// Example: a row delay of 0.2 and delayEx 0.5 give PlaySE a delay of 0.7; the default delayEx
    /// of 0 uses the row delay alone.
    /// </summary>
    public void PlayUISound(eMusicType type, float delayEx = 0f)
    {     
        switch (type)
        {
            // The cache is asked with the enum's numeric value, so the row for this sound must be
            // stored under that number; renumbering the enum would point at other rows.
            case eMusicType.PartnerStrengthen:
                UIMusicData data = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerStrengthen);
                // A null row means this type has no configuration, and the call then ends with no
                // sound and no error.
                if (data != null)
                {
                    string musicName = data.musicName;
                    // delayEx changes only this one call's delay; the cached row's delay is read,
                    // not modified.
                    float delay = data.delay+delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // Success and fail have their own rows, so each outcome can use its own clip and
            // delay.
            case eMusicType.PartnerStrengthenSuccess:
                UIMusicData data1 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerStrengthenSuccess);
                if (data1 != null)
                {
                    string musicName = data1.musicName;
                    float delay = data1.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }       
                break;
            // Reads its own row under PartnerStrengthenFail's value, so if only the success row
            // exists, a fail plays nothing.
            case eMusicType.PartnerStrengthenFail:
                UIMusicData data2 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerStrengthenFail);
                if (data2 != null)
                {
                    string musicName = data2.musicName;
                    float delay = data2.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.PartnerStrengthenCompose:
                UIMusicData data3 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerStrengthenCompose);
                if (data3 != null)
                {
                    string musicName = data3.musicName;
                    float delay = data3.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // The equipment strengthen cases repeat the partner ones with their own enum values
            // and rows.
            case eMusicType.EquipStrengthen:
                UIMusicData data4 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.EquipStrengthen);
                if (data4 != null)
                {
                    string musicName = data4.musicName;
                    float delay = data4.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.EquipStrengthenSuccess:
                UIMusicData data5 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.EquipStrengthenSuccess);
                if (data5 != null)
                {
                    string musicName = data5.musicName;
                    float delay = data5.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.EquipStrengthenFail:
                UIMusicData data6 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.EquipStrengthenFail);
                if (data6 != null)
                {
                    string musicName = data6.musicName;
                    float delay = data6.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // delayEx lets a caller stagger repeats: three calls with delayEx 0.1, 0.2 and 0.3
            // against a row delay of 0 give delays 0.1, 0.2 and 0.3.
            case eMusicType.CoinGet:
                UIMusicData data7 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.CoinGet);
                if (data7 != null)
                {
                    string musicName = data7.musicName;
                    float delay = data7.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.ButtonClick:
                UIMusicData data8 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.ButtonClick);
                if (data8 != null)
                {
                    string musicName = data8.musicName;
                    float delay = data8.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // Reached only with this exact type; there is no fallback to a shared default row.
            case eMusicType.RoleLevelUp:
                UIMusicData data9 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.RoleLevelUp);
                if (data9 != null)
                {
                    string musicName = data9.musicName;
                    float delay = data9.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.ItemSell:
                UIMusicData data10 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.ItemSell);
                if (data10 != null)
                {
                    string musicName = data10.musicName;
                    float delay = data10.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.ChestGet:
                UIMusicData data11 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.ChestGet);
                if (data11 != null)
                {
                    string musicName = data11.musicName;
                    float delay = data11.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.CheckpointSuccess:
                UIMusicData data12 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.CheckpointSuccess);
                if (data12 != null)
                {
                    string musicName = data12.musicName;
                    float delay = data12.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.CheckpointFail:
                UIMusicData data13 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.CheckpointFail);
                if (data13 != null)
                {
                    string musicName = data13.musicName;
                    float delay = data13.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // The per-time variants are separate types from the plain strengthen sounds, with rows
            // of their own.
            case eMusicType.PartnerStrengthenPerTime:
                UIMusicData data14 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerStrengthenPerTime);
                if (data14 != null)
                {
                    string musicName = data14.musicName;
                    float delay = data14.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.EquipStrengthenPerTime:
                UIMusicData data15 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.EquipStrengthenPerTime);
                if (data15 != null)
                {
                    string musicName = data15.musicName;
                    float delay = data15.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.GetAchievementReward:
                UIMusicData data16 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.GetAchievementReward);
                if (data16 != null)
                {
                    string musicName = data16.musicName;
                    float delay = data16.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.WuJinResult:
                UIMusicData data17 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.WuJinResult);
                if (data17 != null)
                {
                    string musicName = data17.musicName;
                    float delay = data17.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.GongHuiMaoXianResult:
                UIMusicData data18 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.GongHuiMaoXianResult);
                if (data18 != null)
                {
                    string musicName = data18.musicName;
                    float delay = data18.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // One of the two types StopUISound can also stop, by the same clip name.
            case eMusicType.FightingCapacityincrease:
                UIMusicData data19 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.FightingCapacityincrease);
                if (data19 != null)
                {
                    string musicName = data19.musicName;
                    float delay = data19.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // Only the increase sound has a stop case; the decrease sound can be played but not
            // stopped through this class.
            case eMusicType.FightingCapacitydecrease:
                UIMusicData data20 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.FightingCapacitydecrease);
                if (data20 != null)
                {
                    string musicName = data20.musicName;
                    float delay = data20.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // WuJinResultPlayProp has a row apart from WuJinResult, so the two can differ in clip
            // and delay.
            case eMusicType.WuJinResultPlayProp:
                UIMusicData data21 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.WuJinResultPlayProp);
                if (data21 != null)
                {
                    string musicName = data21.musicName;
                    float delay = data21.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.BattleDropMusic:
                UIMusicData data22 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.BattleDropMusic);
                if (data22 != null)
                {
                    string musicName = data22.musicName;
                    float delay = data22.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // The other type StopUISound handles, so this sound can be cut short after it starts.
            case eMusicType.ExpAnimationStart:
                UIMusicData data23 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.ExpAnimationStart);
                if (data23 != null)
                {
                    string musicName = data23.musicName;
                    float delay = data23.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // A level-up sound distinct from RoleLevelUp, so the two can be configured apart.
            case eMusicType.BattleResultPanelLevelUp:
                UIMusicData data24 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.BattleResultPanelLevelUp);
                if (data24 != null)
                {
                    string musicName = data24.musicName;
                    float delay = data24.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.PartnerPanelCellPet:
                UIMusicData data25 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PartnerPanelCellPet);
                if (data25 != null)
                {
                    string musicName = data25.musicName;
                    float delay = data25.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // The only per-case difference in this switch is the enum value used for the lookup;
            // the steps after it are the same.
            case eMusicType.PopMailReward:
                UIMusicData data26 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.PopMailReward);
                if (data26 != null)
                {
                    string musicName = data26.musicName;
                    float delay = data26.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            // The lottery reward sound and TenEvenPumpingItem are looked up under separate values.
            case eMusicType.TenEvenPumpingLottery://十连抽奖励
                UIMusicData data27 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.TenEvenPumpingLottery);
                if (data27 != null)
                {
                    string musicName = data27.musicName;
                    float delay = data27.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.TenEvenPumpingItem:
                UIMusicData data28 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.TenEvenPumpingItem);
                if (data28 != null)
                {
                    string musicName = data28.musicName;
                    float delay = data28.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
            case eMusicType.SwitchingFormation://切换阵型
                UIMusicData data29 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.SwitchingFormation);
                if (data29 != null)
                {
                    string musicName = data29.musicName;
                    float delay = data29.delay + delayEx;
                    MusicManager.Instance.PlaySE(musicName, delay);
                }
                break;
        }
    }
    /// <summary>
    /// Handles only FightingCapacityincrease and ExpAnimationStart; other types do nothing. It
    /// looks up the same row as PlayUISound, so the stop targets the clip name that was played. No
    /// delay is applied, so the stop is requested at once.
    /// </summary>
    public void StopUISound(eMusicType type)
    {
        switch (type)
        {
            case eMusicType.FightingCapacityincrease:
                UIMusicData data = UIMusicCache.instance.GetUIMusicData((int)eMusicType.FightingCapacityincrease);
                if (data != null)
                {
                    string musicName = data.musicName;
                    float delay = data.delay;
                    MusicManager.Instance.StopSound(musicName);
                }
                break;
            case eMusicType.ExpAnimationStart:
                UIMusicData data1 = UIMusicCache.instance.GetUIMusicData((int)eMusicType.ExpAnimationStart);
                if (data1 != null)
                {
                    string musicName = data1.musicName;
                    float delay = data1.delay;
                    MusicManager.Instance.StopSound(musicName);
                }
                break;
        }
    }
}
