/*
 * Abstract base for one lettered block of a BVBS line, which subclasses locate and then parse.
 */
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public abstract class BVBSBlock
    {
        public enum BlockType
        {
            HEADER,GEOMETRY,
        };
        public abstract void SetParameters(string inputBVBS);
        protected abstract string GetBlockString(string inputBVBS);
    }
}
