/// <summary>
/// Mail attachment kinds, the numbers of rpc.MailItemType.
/// </summary>
public enum MailAttachmentType
{
	Item = 1,
	Currency = 2,
	Pet = 3,
}
