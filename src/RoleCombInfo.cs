/// <summary>
/// Plain records for combine rules read by RoleCombineManager: PetCombInfo per pet id, RoleCombInfo
/// per job and quality.
/// </summary>
public class PetCombInfo
{
    public int Id;
    public int DirectionalId;
    public int DirectionalMeteralId;
    public int DirectionalMeteralCount;
    public int PetMeteralId;
    public int PetMeteralNum;
}
 

public class RoleCombInfo
{
    public int jobId;
    public eQuality quality;
    public int DirectionalMeteralCount;
    public int PetMeteralId;
    
}
