/*
 * Defines BVBS parameter kinds and an interface recording a parameter's own, previous and next
 * kind.
 */
namespace BVBSViewer
{
    public enum BVBSParamType
    {
        RADIUSBEND,
        LEG,
        BEND,
        NONE
    }

    public interface IBVBSParameter
    {
        BVBSParamType PreviousType { get; set; }

        BVBSParamType NextType { get; set; }

        BVBSParamType ParamType { get; set; }
    }
}
