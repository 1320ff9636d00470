/*
 * A straight rebar leg that advances the traversing coordinate by its length.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public class Leg : GeometryParameter
    {
        public double BVBSLength { get; private set; }
        public double TrueLength { get; private set; }
        public double Degrees { get; set; }
        public double DegreesAsRadians { get; private set; }

        public Leg(double inputLength, double inputDegrees)
        {
            ParamType = BVBSParamType.LEG;
            BVBSLength = inputLength;
            Degrees = inputDegrees;
            DegreesAsRadians = Degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Used by the geometry parser; Degrees and DegreesAsRadians stay zero.
        /// </summary>
        public Leg(double inputLength)
        {
            BVBSLength = inputLength;
            ParamType = BVBSParamType.LEG;
        }

        /// <summary>
        /// Returns only the start and end points. The coordinate moves along its current heading,
        /// so the leg follows whatever direction earlier bends left. For example, from the origin
        /// heading +X, a length of 100 gives (0,0,0) and (0.1,0,0).
        /// </summary>
        public override List<Point3D> TraverseTheCoord(TraversingCoord inputCoord)
        {
            var startingPoint = inputCoord.GetLocalOriginAsPoint3D();
            inputCoord.TraverseAlongLocalX(BVBSLength);
            var endpoint = inputCoord.GetLocalOriginAsPoint3D();
            return new List<Point3D> { startingPoint, endpoint };
        }
    }
}
