/*
 * Reads the header block of a BVBS line into named properties. The constructor calls
 * SetParameters, which cuts out the text between "@H" and the next piece starting with an
 * upper-case letter. SetHeaderParameters then splits that text at '@' and assigns each piece
 * according to its first letter. Text values are kept as written, while numeric ones are parsed
 * with the invariant culture after a decimal comma is turned into a dot. Keys that never appear
 * leave their property at its default, null or zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace BVBSViewer
{
    public class BVBSHeader : BVBSBlock
    {
        public string ProjName { get; set; }
        public string planNumber { get; set; }
        public string planIndex { get; set; }
        public string positionMark { get; set; }
        public double Length { get; set; }
        public int Number { get; set; }
        public double Weight { get; set; }
        public double RebarDiameter { get; set; }
        public string Grade { get; set; }
        public double RollDiameter { get; set; }
        public string Material { get; set; }
        public double Width { get; set; }
        public double Space { get; set; }
        public string Author { get; set; }
        public string Location { get; set; }
        public string DeltaL { get; set; }
        public string RelayGroup { get; set; }

        public override void SetParameters(string inputBVBS)
        {
            SetHeaderParameters(GetBlockString(inputBVBS));
        }

        public BVBSHeader(string inputBVBS)
        {
            SetParameters(inputBVBS);
        }

        protected override string GetBlockString(string input)
        {
            StringBuilder outputString = new StringBuilder();

            // Find the index of @H
            int indexOfH = input.IndexOf("@H");

            if (indexOfH == -1)
            {
                // No @H found
                return string.Empty;
            }

            // Select the part starting after @H, removing the @H itself
            string partAfterH = input.Remove(0, indexOfH + 2);

            // Split the string at each @
            string[] pieces = partAfterH.Split('@');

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
        /// The first character picks the property and the rest is its value, so "p1" sets
        /// positionMark to "1" and a bare "v" sets Author to an empty string. The empty piece after
        /// the last '@' is skipped, and a repeated key overwrites the earlier value.
        /// </summary>
        private void SetHeaderParameters(string inputHeader)
        {
            List<string> headerStringSplitted = inputHeader.Split('@').ToList();

            for (int i = 0; i < headerStringSplitted.Count; i++)
            {
                if (headerStringSplitted[i].Length == 0) continue;

                switch (headerStringSplitted[i][0])
                {
                    case 'j':
                        ProjName = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'r':
                        planNumber = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'i':
                        planIndex = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'p':
                        positionMark = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'l':
                        Length = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'n':
                        // Parsed as an integer, so a count written with a fractional part throws a
                        // FormatException here.
                        Number = Convert.ToInt32(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'e':
                        // Example: "e1,087" becomes "1.087" and parses to 1.087.
                        Weight = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'd':
                        // BVBSRebar2D passes this value to the geometry, where it sets the arc
                        // radius whenever a radius of zero is read.
                        RebarDiameter = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'g':
                        Grade = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 's':
                        // BVBSRebar2D passes this value to the geometry, where Bend uses it as the
                        // arc radius of each w bend.
                        RollDiameter = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'm':
                        Material = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'b':
                        Width = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'h':
                        Space = Convert.ToDouble(headerStringSplitted[i].Remove(0, 1).Replace(',', '.'), CultureInfo.InvariantCulture);
                        break;
                    case 'v':
                        Author = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'a':
                        Location = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 't':
                        DeltaL = headerStringSplitted[i].Remove(0, 1);
                        break;
                    case 'c':
                        RelayGroup = headerStringSplitted[i].Remove(0, 1);
                        break;
                    default:
                        break;
                }
            }

        }

        
    }
}
