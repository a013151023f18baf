/// <summary>
/// Battle medicine kinds: Life (1), Magic (2), Resurrection (3).
/// </summary>
public enum eBattleMedicineType
{
    Life		= 1,
    Magic		= 2,
    Resurrection = 3
}
