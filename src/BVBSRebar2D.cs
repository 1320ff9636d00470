/*
 * Holds one parsed BVBS line: its leading type text, header, geometry and raw text.
 */
using System;

namespace BVBSViewer
{
    public class BVBSRebar2D
    {
        public string BVBSType { get; private set; }
        public BVBSHeader Header { get; private set; }
        public BVBSGeometry Geometry { get; private set; }
        public string RawCode { get; private set; }

        public BVBSRebar2D(string inputBVBS)
        {
            BVBSType = inputBVBS.Split('@')[0];
            Header = new BVBSHeader(inputBVBS);
            // The header must be parsed first, because the geometry needs its rebar and roll
            // diameters.
            Geometry = new BVBSGeometry(inputBVBS, Header.RebarDiameter, Header.RollDiameter);

            RawCode = inputBVBS;
        }
    }
}
