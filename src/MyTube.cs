/*
 * Wraps a HelixToolkit tube visual; the constructor leaves Tube unset.
 */
using HelixToolkit.Wpf;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    public class MyTube
    {
        public TubeVisual3D Tube { get; private set; }

        public MyTube()
        {
        }
    }
}
