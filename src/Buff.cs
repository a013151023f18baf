using System.Collections.Generic;
using UnityEngine;
using Game2D;
using QtUtilities;

/// <summary>
/// Status effect definition. The instances stored per actor are copies of the parsed config.
/// </summary>
public class Buff
{
	public int id;
	public string iconName;
	public List<BuffEffect> m_BuffEffectArr = new List<BuffEffect> ();
	public List<BuffFactor> m_BuffFactorArr = new List<BuffFactor> ();
	public int describeId;

	public Buff ()
	{
	}

	/// <summary>
	/// The lists are rebuilt: each BuffEffect is copied, so every actor's buff tracks its own spawned
	/// effects; the BuffFactor objects are the config's own.
	/// </summary>
	public Buff Copy (Buff buff)
	{
		this.id = buff.id;
		this.iconName = buff.iconName;
		this.describeId = buff.describeId;
		this.m_BuffEffectArr.Clear ();
		for (int i = 0; i != buff.m_BuffEffectArr.Count; i++) {
			this.m_BuffEffectArr.Add (new BuffEffect ().Copy (buff.m_BuffEffectArr [i]));
		}
		this.m_BuffFactorArr.Clear ();
		for (int i = 0; i != buff.m_BuffFactorArr.Count; i++) {
			this.m_BuffFactorArr.Add (buff.m_BuffFactorArr [i]);
		}
		return this;
	}
}
