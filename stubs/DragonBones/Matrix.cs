// Stand-in for Com.Norbenia.Geom.Matrix of the DragonBones runtime: a 2D affine matrix (x' = A*x + C*y + Tx, y' = B*x + D*y + Ty).
namespace Com.Norbenia.Geom
{
	public class Matrix
	{
		public float A;
		public float B;
		public float C;
		public float D;
		public float Tx;
		public float Ty;

		public Matrix(float a, float b, float c, float d, float tx, float ty)
		{
			A = a;
			B = b;
			C = c;
			D = d;
			Tx = tx;
			Ty = ty;
		}
	}
}
