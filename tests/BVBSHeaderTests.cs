/*
 * Checks BVBSHeader against one full BVBS code and against a code the test takes as having no
 * header block, reading each field back by its property.
 */
using BVBSViewer;
using Xunit;

namespace BVBSViewer.Tests
{
    public class BVBSHeaderTests
    {
        [Fact]
        public void ReadsEachFieldByItsKeyUpToTheGeometryBlock()
        {
            // Each asserted value is the text after its key here; e1,087 must come back as 1.087,
            // so the comma counts as the decimal mark.
            var header = new BVBSHeader("BF2D@HjTestPDF@r417@ia@p1@l1224@n10@e1,087@d12@gB500A@s48@v@Gl100@w90@l300@w45@C65@");

            Assert.Equal("TestPDF", header.ProjName);
            Assert.Equal("417", header.planNumber);
            Assert.Equal("a", header.planIndex);
            Assert.Equal("1", header.positionMark);
            // The geometry's "l" pieces come after "@G" and must not overwrite the header length.
            Assert.Equal(1224, header.Length);
            Assert.Equal(10, header.Number);
            Assert.Equal(1.087, header.Weight);
            Assert.Equal(12, header.RebarDiameter);
            Assert.Equal("B500A", header.Grade);
            Assert.Equal(48, header.RollDiameter);
            Assert.Equal("", header.Author);
        }

        [Fact]
        public void CodeWithoutHeaderBlockLeavesFieldsUnset()
        {
            // Fields that nothing sets keep their defaults: null for text and 0 for numbers.
            var header = new BVBSHeader(BVBSReader.BVBS3);

            Assert.Null(header.ProjName);
            Assert.Equal(0, header.Length);
            Assert.Equal(0, header.RebarDiameter);
        }
    }
}
