/*
 * Holds a 2x2 matrix for rotating plane vectors by an angle in radians.
 */
using System;
using MathNet.Numerics.LinearAlgebra;

namespace BVBSViewer
{
    public class RotationMatrix2D
    {
        public Matrix<double> Matrix = MathNet.Numerics.LinearAlgebra.CreateMatrix.DenseIdentity<double>(2);

        public RotationMatrix2D(double radian = 0)
        {
            SetRotation(radian);
        }

        /// <summary>
        /// Fills in a counterclockwise rotation in place; for π/2, (1,0) maps to (0,1).
        /// </summary>
        public void SetRotation(double radian)
        {
            Matrix[0,0] = Math.Cos(radian);
            Matrix[0,1] = - Math.Sin(radian);
            Matrix[1,0] = Math.Sin(radian);
            Matrix[1,1] = Math.Cos(radian);
        }
    }
}
