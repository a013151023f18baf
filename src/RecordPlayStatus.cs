/// <summary>
/// Record playback states numbered 0 (Ready) to 4 (Over).
/// </summary>
public enum RecordPlayStatus
{
    Ready               = 0,
    Playing             = 1,
    AttackKeyFrame      = 2,
    AttckFinish         = 3,
    Over                = 4,
}
