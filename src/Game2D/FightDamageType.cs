/*
 * Fight damage categories numbered from zero, FDT_Normal first and FDT__MaxLife last at 9.
 */
namespace Game2D
{
    public enum FightDamageType
    {
        FDT_Normal = 0,
        FDT_Cure,
        FDT_Critical,
        FDT_Dodge,
        FDT_Energe,
        FDT_DamageOffset,
        FDT_MagicShield,
        FDT_WuDi,
        FDT_LevelUp,//升级
        FDT__MaxLife,//最大生命值
    }
}
