/*
 * Parses the geometry block of a BVBS line into an ordered list of legs, bends and arcs. The
 * constructor stores the two diameters. SetParameters then cuts out the text after "@G" up to the
 * next block, and ConvertToParameters turns each token into a GeometryParameter according to its
 * first letter. BVBSReader later walks the resulting list to produce points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public class BVBSGeometry : BVBSBlock
    {

        private double _rollDiameter;
        private double _rebarDiameter;

        public override void SetParameters(string inputBVBS)
        {
            // Replaces the whole list on each call, so calling it again with a new line discards
            // the old parameters.
            GeometryParameters = ConvertToParameters(GetBlockString(inputBVBS), _rollDiameter,_rebarDiameter);
        }
        public List<GeometryParameter> GeometryParameters = new List<GeometryParameter>();

        /// <summary>
        /// Both diameters must be stored before SetParameters runs, because parsing reads them from
        /// the fields.
        /// </summary>
        public BVBSGeometry(string inputBVBS, double rebarDiameter, double rollDiameter)
        {
            _rollDiameter = rollDiameter;
            _rebarDiameter = rebarDiameter;
            SetParameters(inputBVBS);
        }


        protected override string GetBlockString(string input)
        {
            StringBuilder outputString = new StringBuilder();

            // Find the index of @G
            int indexOfG = input.IndexOf("@G");

            if (indexOfG == -1)
            {
                // No @G found
                return string.Empty;
            }

            // Select the part starting after @G, removing the @G itself
            string partAfterG = input.Remove(0, indexOfG + 2);

            // Split the string at each @
            string[] pieces = partAfterG.Split('@');

            // Loop through the pieces until the next block starts
            foreach (string piece in pieces)
            {
                if (char.IsUpper(piece[0]))
                {
                    break;
                }
                outputString.Append(piece + "@");
            }

            return outputString.ToString();
        }

        /// <summary>
        /// The 'r' case reads the following token as the arc's sweep angle and skips it, stripping
        /// that token's first letter whatever it is. For "r400@w90" this gives a RadiusBend of
        /// radius 400 and sweep 90, and no separate Bend. Commas become dots, so "1,5" parses as
        /// 1.5. Tokens starting with any other letter are ignored.
        /// </summary>
        public List<GeometryParameter> ConvertToParameters(string inputGeomString, double rollDiameter, double rebarDiameter)
        {
            List<GeometryParameter> outputGeomParams = new List<GeometryParameter> ();
            List<string> geomStringSplitted = inputGeomString.Split('@').ToList();

            for (int i = 0; i < geomStringSplitted.Count; i++)
            {
                if (geomStringSplitted[i].Length == 0) continue;

                switch (geomStringSplitted[i][0])
                {
                    case 'l':
                        outputGeomParams.Add(new Leg(Convert.ToDouble(geomStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture)));
                        break;
                    case 'r':
                        outputGeomParams.Add(new RadiusBend(Convert.ToDouble(geomStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture), rebarDiameter, Convert.ToDouble(geomStringSplitted[i+1].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture)));
                        i++;
                        break;
                    case 'w':
                        outputGeomParams.Add(new Bend(Convert.ToDouble(geomStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture), rebarDiameter, rollDiameter));
                        break;
                    default:
                        break;
                }
            }
            
            return outputGeomParams;
        }
    }
}
