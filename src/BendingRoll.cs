/*
 * Holds a bending roll diameter as a BVBSParameter.
 */
namespace BVBSViewer
{
    public class BendingRoll : BVBSParameter
    {
        public double Diameter { get; set; }

        public BendingRoll(double input) 
        { 
            Diameter = input;
        }
    }
}
