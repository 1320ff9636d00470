/*
 * Base for legs, bends and arcs, each of which moves a shared TraversingCoord and returns the
 * points it passes.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public abstract class GeometryParameter : IBVBSParameter
    {
        public BVBSParamType PreviousType { get; set; }
        public BVBSParamType NextType { get; set; }
        public BVBSParamType ParamType { get; set; }

        public abstract List<Point3D> TraverseTheCoord(TraversingCoord inputCoord);
    }
}
