/*
 * Holds one rebar segment's kind, label text and points, and turns point lists into WPF
 * Point3DCollection paths for 3D drawing.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace BVBSViewer.BVBSParameters
{
    public class RebarSegment
    {
        public BVBSParamType Type { get; set; }

        public string Data { get; set; }

        public List<Point3D> Points { get; set; } = new List<Point3D>();

        public static Point3DCollection GetSegmentPath(List<Point3D> points)
        {
            Point3DCollection path = new Point3DCollection();
            foreach (var p in points)
            {
                path.Add(p);
            }
            return path;
        }

        /// <summary>
        /// Concatenates each segment's points in list order without merging, so a point repeated
        /// where two segments meet appears twice; an empty list gives an empty path.
        /// </summary>
        public static Point3DCollection GetFullPath(List<RebarSegment> segments)
        {
            Point3DCollection path = new Point3DCollection();
            foreach (RebarSegment seg in segments)
            {
                foreach (Point3D p in seg.Points)
                {
                   path.Add(p); 
                }
            }
            return path;
        }
    }
}
