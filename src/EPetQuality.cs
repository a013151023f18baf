/// <summary>
/// Pet quality grades C through SSS, valued 1 to 6, between Unknown and Max.
/// </summary>
public enum EPetQuality {
	EPetQuality_Unknown,
	EPetQuality_C,
    EPetQuality_B,
	EPetQuality_A,
	EPetQuality_S,
	EPetQuality_SS,
    EPetQuality_SSS,
	EPetQuality_Max
}
