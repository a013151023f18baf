using UnityEngine;

/// <summary>
/// The partner list's centring: reports the partner of the card it centres on.
/// </summary>
public class CenterControl : CenterOnChildEx
{
	public new delegate void OnModified(PartnerData data);
	public new OnModified onModified;

	protected override void OnCentered(Transform target)
	{
		Partnerinfo info = target.GetComponent<Partnerinfo>();
		if (onModified != null && info != null)
		{
			onModified(info.m_PtData);
		}
	}
}
