/// <summary>
/// Role creation results where ECR_DbError is zero and ECR_Ok is 1.
/// </summary>
public enum ECreteRoleResult
{
	ECR_DbError = 0,
	ECR_Ok = 1,
	ECR_NameIsExist = 2,
	ECR_Invalid = 3,
	ECR_NumLimit = 4,
	ECR_LentghInvalid = 5,
	ECR_GuideNotOver = 6,
}
