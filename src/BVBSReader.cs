/*
 * Turns parsed geometry into polyline segments for display, and holds sample BVBS lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public static class BVBSReader
    {
        public static string BVBSString = "BF2D@HjTestPDF@r417@ia@p1@l1224@n10@e1,087@d12@gB500A@s48@v@Gl100@w90@l300@w45@l424@w-45@l300@w-90@l100@w0@C65@CRLF";

        public static string BVBSRadiusBend = "BF2D@HjTestPDF@r417@ia@p1@l1428@n10@e1,268@d12@gB500A@s48@v@Gl400@w0@r400@w90@l400@w0@C86@CRLF";
        public static string BVBSRadiusBend2 = "BF2D@HjTestPDF@r417@ia@p1@l1428@n10@e1,268@d12@gB500A@s48@v@Gl400@w45@r400@w90@w45@l400@w0@C93@CRLF";
        public static string BVBS3 = "@Gl600@w180@l370@w0";

        /// <summary>
        /// One TraversingCoord is shared by all parameters, so each piece starts at the position
        /// and heading the previous one left. Pieces that return no points, such as zero-angle
        /// bends, are skipped. Each segment's first point is replaced by the previous segment's
        /// last point so that the segments join. Data holds the leg length, "R" plus the radius and
        /// sweep for an arc, and an empty string for a Bend.
        /// </summary>
        public static List<BVBSParameters.RebarSegment> GetRebarSegments(List<GeometryParameter> inputGeometryParameters)
        {
            List<BVBSParameters.RebarSegment> output = new List<BVBSParameters.RebarSegment>();

            TraversingCoord currentCoord = new TraversingCoord();
            Point3D? lastPoint = null;

            foreach (var geomParam in inputGeometryParameters)
            {
                var points = geomParam.TraverseTheCoord(currentCoord);
                if (points == null || points.Count == 0) continue;
                if (lastPoint != null) points[0] = (Point3D) lastPoint;
                lastPoint = points.Last();
                
                string data = string.Empty;
                if (geomParam is Leg leg) data = leg.BVBSLength.ToString();
                else if (geomParam is RadiusBend radBend) data = $"R{radBend.Radius} \n{radBend.SweepBendAngle}°";

                var newSegment = new BVBSParameters.RebarSegment
                {
                    Points = points,
                    Type = geomParam.ParamType,
                    Data = data
                };

                output.Add(newSegment);
            }

            return output;
        }
    }
}
