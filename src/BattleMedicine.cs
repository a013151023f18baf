using System.Collections.Generic;

/// <summary>
/// 战斗药品：可放进三个药品栏。 Worn like an equip (the medicine slots of its m_EquipWearPos), as the item details and
/// the battle's medicine bar take it.
/// </summary>
public class BattleMedicine : Equip
{
	public eBattleMedicineType m_BattleMedicinType;

	/// <summary>
	/// Copies the equip's fields (its wear slots among them) and the subtype, and returns this so it can be chained
	/// after the constructor.
	/// </summary>
	public virtual BattleMedicine Copy(BattleMedicine medicine)
	{
		base.Copy(medicine);
		m_BattleMedicinType = medicine.m_BattleMedicinType;
		return this;
	}
}
