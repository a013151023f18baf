using System.Collections.Generic;

/// <summary>
/// 战斗药品：可放进三个药品栏。
/// </summary>
public class BattleMedicine : ItemBase
{
	public eBattleMedicineType m_BattleMedicinType;
	public List<eEquipWearPos> m_EquipWearPos = new List<eEquipWearPos>();

	/// <summary>
	/// Copies the base fields, the subtype and the wear slots, and returns this so it can be chained
	/// after the constructor.
	/// </summary>
	public virtual BattleMedicine Copy(BattleMedicine medicine)
	{
		base.Copy(medicine);
		m_BattleMedicinType = medicine.m_BattleMedicinType;
		m_EquipWearPos.Clear();
		m_EquipWearPos.AddRange(medicine.m_EquipWearPos);
		return this;
	}
}
