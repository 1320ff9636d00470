/*
 * Base with a segment type and neighbour types, all starting as NONE; BendingRoll derives from it.
 */
namespace BVBSViewer
{
    public abstract class BVBSParameter
    {
        public enum BVBSParamType { RADIUSBEND, LEG, BEND, NONE};
        public BVBSParamType PreviousType { get; set; } = BVBSParamType.NONE;
        public BVBSParamType NextType { get; set; } = BVBSParamType.NONE;

        public BVBSParamType ParamType = BVBSParamType.NONE;
    }
}
