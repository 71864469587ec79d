/*
 * Pairs mass properties with a Matrix, held in the public field Tranform.
 */
using VRageMath;

public class HkMassElement
{
	public HkMassProperties Properties;

	public Matrix Tranform;
}
