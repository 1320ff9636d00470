/*
 * Represents a w bend as an angle whose drawn shape is an arc around the roll.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public class Bend : GeometryParameter
    {
        public RadiusBend ExtraRadiusBend { get; set; }
        public double Angle { get; private set; }
        public enum BendType
        {
            NONPOINTY,SWEEP,POINTY,NONE
        }
        public BendType TypeOfBend { get; set; } = BendType.NONPOINTY;

        public double Radian { get { return Angle * Math.PI / 180.0; } }

        public double RebarDiameter { get; private set; }

        public Bend(double inputAngle, double rebarDiameter, double rollDiameter)
        {
            Angle = inputAngle;
            ParamType = BVBSParamType.BEND;

            // Angles beyond 90 and up to 180 in either direction are marked POINTY; all other
            // non-zero angles keep NONPOINTY.
            if (Math.Abs(inputAngle) > 90 && Math.Abs(inputAngle) <= 180)
            {
                TypeOfBend = BendType.POINTY;
            }
            if(inputAngle == 0)
            {
                TypeOfBend = BendType.NONE;
            }
            else
            {
                // The roll diameter value is passed as the arc radius, so with s48 a w90 becomes
                // an arc of radius 48 sweeping 90 degrees.
                ExtraRadiusBend = new RadiusBend(rollDiameter, rebarDiameter, inputAngle);
            }
            
        }

        public override List<Point3D> TraverseTheCoord(TraversingCoord inputCoordInstance)
        {
            // A zero angle draws nothing, and BVBSReader skips the empty list.
            if (TypeOfBend == BendType.NONE) return new List<Point3D>();

            return inputCoordInstance.HandleRadiusBend(ExtraRadiusBend);
        }

    }
}
