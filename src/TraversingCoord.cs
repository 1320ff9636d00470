/*
 * Tracks a moving 2D frame, a position plus a heading, that walks along the rebar shape and emits
 * points scaled by 1/1000. Legs move the frame forward and arcs turn it around a centre. State
 * carries over between calls, so the parameters must be fed in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace BVBSViewer
{
    public class TraversingCoord
    {
        //start at 0/0 facing along the local X axis
        public Matrix<double> Local2DMatrix = CreateMatrix.DenseDiagonal<double>(2, 2, 1);
        RotationMatrix2D RotMatrix = new RotationMatrix2D();
        public Vector<double> LocalOrigin = CreateVector.Dense<double>(new double[2]);

        public TraversingCoord()
        {
            Local2DMatrix[0, 0] = 1;
            Local2DMatrix[0, 1] = 0;
            Local2DMatrix[1, 0] = 0;
            Local2DMatrix[1, 1] = 1;
        }

        public void Rotate(double radians)
        {
            
            RotMatrix.SetRotation(radians);
            // Premultiplying rotates the local axes, whose columns are local X and local Y, by the
            // given angle.
            Local2DMatrix = RotMatrix.Matrix * Local2DMatrix;
        }

        public void Translate(Vector<double> inputPoint)
        {
            LocalOrigin += inputPoint;
        }

        public void TraverseAlongLocalX(double length)
        {
            LocalOrigin = GetOffSetPointInXDirection(length);
        }

        public Vector<double> GetOffSetPointInXDirection(double length)
        {
            Vector<double> offsetVec = CreateVector.Dense<double>(new[] { length, 0 });

            return Local2DMatrix * offsetVec + LocalOrigin;
        }

        public Point3D GetLocalOriginAsPoint3D()
        {
            return new Point3D(LocalOrigin[0]/1000, LocalOrigin[1] / 1000, 0);
        }

        /// <summary>
        /// Example: heading +X at the origin, with radius 48 and sweep 90, it turns +90 and walks
        /// to the centre (0,48). It then turns 180 to face the start and takes ten 9-degree steps
        /// sampling the arc, the last at (48,48). Finally it walks back out to (48,48) and turns
        /// +90 to head along +Y. The arc's start point is not sampled, and a zero sweep turns in
        /// the positive direction, producing ten copies of the start point.
        /// </summary>
        public List<Point3D> HandleRadiusBend(RadiusBend inputBend)
        {
            List<Point3D> outputPoints = new List<Point3D>();

            double radBendAngle = inputBend.SweepBendRadians;
            double Direction = 1;

            if(radBendAngle != 0)
            {
                Direction = Math.Sign(radBendAngle);
            }

            
            Rotate(Math.PI / 2 * Direction); //turn towards the bend centre
            TraverseAlongLocalX(inputBend.Radius);
            Rotate(Math.PI); //looking at it from the other side

            int segments = 10; //use even numbers if you want to put this in the middle
            for (int i = 0; i < segments; i++)
            {
                Rotate(1.0 / segments * radBendAngle);
                Vector<double> point = GetOffSetPointInXDirection(inputBend.Radius);
                outputPoints.Add(new Point3D(point[0]/1000, point[1]/1000, 0));
            }

            TraverseAlongLocalX(inputBend.Radius);
            Rotate(Direction * Math.PI / 2); //align the coord with the end of the arc

            return outputPoints;
        }
    }
}
