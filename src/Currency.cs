/// <summary>
/// 货币道具。
/// </summary>
public class Currency : ItemBase
{
	public rpc.CurrencyType m_CurrencyType;

	/// <summary>
	/// Copies the base fields first, then the currency type, and returns this so it can be chained
	/// after the constructor.
	/// </summary>
	public virtual Currency Copy(Currency currency)
	{
		base.Copy(currency);
		m_CurrencyType = currency.m_CurrencyType;
		return this;
	}
}
