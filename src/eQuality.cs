/// <summary>
/// Quality grades valued 1 (C) to 13 (SSS7), with END at 14.
/// </summary>
public enum eQuality
{
    C			= 1,
    B			= 2,
    A			= 3,
    S			= 4,
    SS			= 5,
    SSS			= 6,
    SSS1		= 7,
    SSS2		= 8,
    SSS3		= 9,
    SSS4		= 10,
    SSS5		= 11,
    SSS6		= 12,
    SSS7		= 13,
	END			= 14,
}
