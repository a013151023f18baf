/// <summary>
/// Bit flags, one bit per operator; ALL ORs the six together into 63.
/// </summary>
public enum MetaOp {
	None = 0,
	Add = 1 << 0,
	Sub = 1 << 1,
	Mul = 1 << 2,
	Div = 1 << 3,
	Eq = 1 << 4,
	Neg = 1 << 5,
	ALL = Add | Sub | Mul | Div | Eq | Neg
}
