/*
 * Writes a small IFC file to a temporary path, opens it with IfcStore and collects the "BVBS"
 * value that each reinforcing bar has in "Tekla Fabrication". The file covers a value spread over
 * two lines, a doubled quote, a set with another name and a $ value.
 */
using System.Collections.Generic;
using System.IO;
using Xbim.Ifc;
using Xbim.Ifc2x3.StructuralElementsDomain;
using Xunit;

namespace BVBSViewer.Tests
{
    public class IfcReadingTests
    {
        // Four bars: #30 and #1 carry "BVBS" in "Tekla Fabrication" (#30's over two lines), #2 only in
        // another set (so it has no such property at all), #3 as $.
        const string Ifc = @"ISO-10303-21;
HEADER;
FILE_DESCRIPTION(('ViewDefinition [CoordinationView]'),'2;1');
FILE_SCHEMA(('IFC2X3'));
ENDSEC;
DATA;
#30=IFCREINFORCINGBAR('3a',$,'Bar',$,$,$,$,$,12.,113.1,1224.,.MAIN.,.TEXTURED.);
#1=IFCREINFORCINGBAR('1a',$,'Bar',$,$,$,$,$,12.,113.1,1224.,.MAIN.,.TEXTURED.);
#2=IFCREINFORCINGBAR('2a',$,'Bar',$,$,$,$,$,12.,113.1,1224.,.MAIN.,.TEXTURED.);
#3=IFCREINFORCINGBAR('4a',$,'Bar',$,$,$,$,$,12.,113.1,1224.,.MAIN.,.TEXTURED.);
#10=IFCPROPERTYSINGLEVALUE('BVBS',$,IFCLABEL('BF2D@Hj''A''@p1@e1,087@d12@Gl100@w90@l300@'),$);
#11=IFCPROPERTYSET('p1',$,'Tekla Fabrication',$,(#10));
#12=IFCRELDEFINESBYPROPERTIES('r1',$,$,$,(#1),#11);
#13=IFCPROPERTYSINGLEVALUE('BVBS',$,IFCLABEL('BF2D@Hj@p2@Gl200@'),$);
#14=IFCPROPERTYSET('p2',$,'Tekla Common',$,(#13));
#15=IFCRELDEFINESBYPROPERTIES('r2',$,$,$,(#2),#14);
#16=IFCPROPERTYSINGLEVALUE('Weight',$,IFCREAL(1.5),$);
#17=IFCPROPERTYSINGLEVALUE('BVBS',$,
 IFCLABEL('BF2D@Hj@p3@Gl300@'),$);
#18=IFCPROPERTYSINGLEVALUE('BVBS',$,$,$);
#19=IFCPROPERTYSET('p3',$,'Tekla Fabrication',$,(#16,#17));
#20=IFCPROPERTYSET('p4',$,'Tekla Fabrication',$,(#18));
#21=IFCRELDEFINESBYPROPERTIES('r3',$,$,$,(#30),#19);
#22=IFCRELDEFINESBYPROPERTIES('r4',$,$,$,(#3),#20);
ENDSEC;
END-ISO-10303-21;
";

        [Fact]
        public void GivesTheBVBSCodesOfTheBarsThatHaveOneInFileOrder()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Ifc);
            var codes = new List<string>();

            // As MainWindowViewModel.ReadFile reads a .ifc file.
            using (var model = IfcStore.Open(path))
            {
                // OfType walks InFileOrder, so #30 comes before #1 even though its id is larger.
                foreach (var rebar in model.Instances.OfType<IfcReinforcingBar>())
                {
                    var propBVBS = rebar.GetPropertySingleValue("Tekla Fabrication", "BVBS");
                    // #2 gets null because its only set is "Tekla Common". #3 gets a value whose
                    // NominalValue is null because #18 holds $. Both are skipped.
                    if (propBVBS?.NominalValue == null) continue;
                    codes.Add($"{propBVBS.NominalValue}");
                }
            }
            File.Delete(path);

            // #1's code keeps one quote where the file has two. #30's code comes from #17, even
            // though #16 comes first in its set.
            Assert.Equal(new[] { "BF2D@Hj@p3@Gl300@", "BF2D@Hj'A'@p1@e1,087@d12@Gl100@w90@l300@" }, codes);
            Assert.Equal("'A'", new BVBSHeader(codes[1]).ProjName);
        }
    }
}
