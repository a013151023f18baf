/// <summary>
/// Country holds an id plus background and foreground picture names. AttributeCalculation is a
/// lazily created singleton that turns a Colleague's base stats into strengthened ones. Each
/// primary stat is multiplied by a factor that PetStrengthenCache returns for a strengthen count.
/// calcStrengthenScale then builds a new Colleague whose attack, defense, health, energy and
/// resistance bonuses come from those scaled stats. The input Colleague is only read.
/// </summary>
public class Country
{
	public int id;
	public string bgPic;
	public string fgPic;
}

public class AttributeCalculation
{
	/// <summary>
	/// Shared instance, created on the first read of Instance and reused after that.
	/// </summary>
	private static AttributeCalculation m_self;

	public AttributeCalculation()
	{
	}

	public static AttributeCalculation Instance
	{
		get
		{
			if (AttributeCalculation.m_self == null)
			{
				AttributeCalculation.m_self = new AttributeCalculation();
			}
			return AttributeCalculation.m_self;
		}
	}

	~AttributeCalculation()
	{
	}

	/// <summary>
	/// Asks PetStrengthenCache every time and keeps nothing, so calcStrengthenScale looks the
	/// factor up once per derived stat.
	/// </summary>
	public float getStrengthRote(int strengthtime)
	{
		float result = PetStrengthenCache.Instance.StrengthenTimeCapacityScaleData(strengthtime);
		return result;
	}

	/// <summary>
	/// Picks the job's main stat after scaling: Frigate uses Strength, Assault and Ghost use
	/// Agility, and Sniper and Oracle use Intelligence. Any other job gives 0, so its attack gets
	/// no bonus.
	/// </summary>
	public float getRoleMainProperty(Colleague data, int strengthtime)
	{
		switch ((rpc.ERoleJob)data.OccupationId)
		{
		case rpc.ERoleJob.ERJ_Frigate:
			return (float)this.getCalculatedStrength(data, strengthtime);
		case rpc.ERoleJob.ERJ_Assault:
		case rpc.ERoleJob.ERJ_Ghost:
			return (float)this.getCalculatedAgility(data, strengthtime);
		case rpc.ERoleJob.ERJ_Sniper:
		case rpc.ERoleJob.ERJ_Oracle:
			return (float)this.getCalculatedIntelligence(data, strengthtime);
		default:
			return 0f;
		}
	}

	/// <summary>
	/// Scales, then truncates toward zero: Strength 7 with factor 1.5 is 10.5, returned as 10. The
	/// Agility, Intelligence and Physical versions below work the same way.
	/// </summary>
	public int getCalculatedStrength(Colleague data, int strengthtime)
	{
		return (int)((float)data.Strength * this.getStrengthRote(strengthtime));
	}

	public int getCalculatedAgility(Colleague data, int strengthtime)
	{
		return (int)((float)data.Agility * this.getStrengthRote(strengthtime));
	}

	public int getCalculatedIntelligence(Colleague data, int strengthtime)
	{
		return (int)((float)data.Intelligence * this.getStrengthRote(strengthtime));
	}

	public int getCalculatedPhysical(Colleague data, int strengthtime)
	{
		return (int)((float)data.Physical * this.getStrengthRote(strengthtime));
	}

	/// <summary>
	/// Identity, skill, equipment and display fields are copied unchanged, and the four primary
	/// stats become their scaled values. The combat stats add bonuses on top of data's base values.
	/// </summary>
	public Colleague calcStrengthenScale(Colleague data, int strengthtime)
	{
		Colleague colleague = new Colleague();
		colleague.Id = data.Id;
		colleague.TypeId = data.TypeId;
		colleague.Name = data.Name;
		colleague.OccupationNameID = data.OccupationNameID;
		colleague.OccupationId = data.OccupationId;
		colleague.DutyType = data.DutyType;
		colleague.Quality = data.Quality;
		colleague.Level = data.Level;
		colleague.UpgradeExp = data.UpgradeExp;
		colleague.SellType = data.SellType;
		colleague.SellPrice = data.SellPrice;
		colleague.MaxUpgrade = data.MaxUpgrade;
		colleague.MaxBreak = data.MaxBreak;
		colleague.ActiveSkill1 = data.ActiveSkill1;
		colleague.ActiveSkill2 = data.ActiveSkill2;
		colleague.ActiveSkill3 = data.ActiveSkill3;
		colleague.PassiveSkill1 = data.PassiveSkill1;
		colleague.PassiveSkill2 = data.PassiveSkill2;
		colleague.PassiveSkill3 = data.PassiveSkill3;
		colleague.PassiveSkill4 = data.PassiveSkill4;
		colleague.Mainhand = data.Mainhand;
		colleague.Offhand = data.Offhand;
		colleague.Country = data.Country;
		colleague.IsOpen = data.IsOpen;
		colleague.Racial = data.Racial;
		colleague.RacialID = data.RacialID;
		colleague.Background = data.Background;
		colleague.IsOwn = data.IsOwn;
		colleague.Mark = data.Mark;
		colleague.Strength = this.getCalculatedStrength(data, strengthtime);
		colleague.Agility = this.getCalculatedAgility(data, strengthtime);
		colleague.Intelligence = this.getCalculatedIntelligence(data, strengthtime);
		colleague.Physical = this.getCalculatedPhysical(data, strengthtime);
		// Adds twice the scaled main stat before truncating, so a Frigate with scaled Strength 150
		// gains 300 on both MinAttack and MaxAttack.
		colleague.MinAttack = (int)((float)data.MinAttack + this.getRoleMainProperty(data, strengthtime) * 2f);
		colleague.MaxAttack = (int)((float)data.MaxAttack + this.getRoleMainProperty(data, strengthtime) * 2f);
		// Defense gains the scaled Strength one for one, whatever the job.
		colleague.Defense = data.Defense + this.getCalculatedStrength(data, strengthtime) * 1;
		colleague.AttackSpeed = data.AttackSpeed;
		// Each scaled Physical point adds 32 health, and each scaled Intelligence point adds 16
		// energy.
		colleague.MaxHealth = data.MaxHealth + this.getCalculatedPhysical(data, strengthtime) * 0x20;
		colleague.MaxEnergy = data.MaxEnergy + this.getCalculatedIntelligence(data, strengthtime) * 0x10;
		colleague.CritPlus = data.CritPlus;
		colleague.CritRate = data.CritRate;
		// Reads the new Defense and the copied Level, so it must come after both are set. With
		// integer division, Defense 500 at Level 10 gives 100*500/1000 = 50.
		colleague.DefenseRate = 100 * colleague.Defense / (colleague.Defense + 50 * colleague.Level);
		colleague.AvoidRate = data.AvoidRate;
		float num = 0f;
		// Each element gets the same integer bonus from the scaled Intelligence: Intelligence 300
		// at Level 1 gives 100*300/600 = 50. num is 0 and adds nothing.
		colleague.FireResistance = (int)((float)data.FireResistance + num + (float)(100 * colleague.Intelligence / (colleague.Intelligence + colleague.Level * 300)));
		colleague.IceResistance = (int)((float)data.IceResistance + num + (float)(100 * colleague.Intelligence / (colleague.Intelligence + colleague.Level * 300)));
		colleague.ThunderResistance = (int)((float)data.ThunderResistance + num + (float)(100 * colleague.Intelligence / (colleague.Intelligence + colleague.Level * 300)));
		colleague.DarkResistance = (int)((float)data.DarkResistance + num + (float)(100 * colleague.Intelligence / (colleague.Intelligence + colleague.Level * 300)));
		colleague.LightResistance = (int)((float)data.LightResistance + num + (float)(100 * colleague.Intelligence / (colleague.Intelligence + colleague.Level * 300)));
		colleague.HitRate = data.HitRate;
		return colleague;
	}
}
