/*
 * An arc segment with a radius and sweep angle, drawn by TraversingCoord.HandleRadiusBend.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public class RadiusBend : GeometryParameter
    {
        public double SweepBendAngle { get; set; }
        public double SweepBendRadians { get { return SweepBendAngle * Math.PI / 180.0; } }
        public double BendRadius { get; set; }
        public double Radius { get; set; }

        /// <summary>
        /// A radius of zero falls back to half the rebar diameter, for example 6 for d12. The -9999
        /// default means no sweep was given, which leaves SweepBendAngle at 0.
        /// </summary>
        public RadiusBend(double inputArcRadius, double rebarDiameter, double inputSweepAngle = -9999)
        {
            ParamType = BVBSParamType.RADIUSBEND;
            Radius = inputArcRadius;
            if (Radius == 0) Radius = rebarDiameter / 2;
            if (inputSweepAngle != -9999)
            {
                SweepBendAngle = inputSweepAngle;
            }
                
        }

        public override List<Point3D> TraverseTheCoord(TraversingCoord inputCoord)
        {
            return inputCoord.HandleRadiusBend(this);
        }
    }
}
