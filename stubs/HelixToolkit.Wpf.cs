// Plain stand-in for the 3D toolkit HelixToolkit.Wpf, which the package registry here does not
// serve. A 3D toolkit is a renderer and is not rebuilt: these are only the members that
// BVBSViewer's MainWindow and MyTube use, holding their values so the program runs. The viewport
// shows a plain Viewport3D; tubes, text labels, the coordinate system and zooming draw nothing.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf", "HelixToolkit.Wpf")]

namespace HelixToolkit.Wpf
{
    public class HelixViewport3D : ContentControl
    {
        public HelixViewport3D()
        {
            Viewport = new Viewport3D { Camera = new PerspectiveCamera() };
            Content = Viewport;
        }

        public Viewport3D Viewport { get; private set; }

        public Visual3DCollection Children { get { return Viewport.Children; } }

        public ProjectionCamera Camera { get { return (ProjectionCamera)Viewport.Camera; } }

        public bool ShowCoordinateSystem { get; set; }
    }

    public class SunLight : ModelVisual3D
    {
        public SunLight()
        {
            Content = new DirectionalLight(Colors.White, new Vector3D(-1, -1, -1));
        }
    }

    public class TubeVisual3D : ModelVisual3D
    {
        public Point3DCollection Path { get; set; }
        public double Diameter { get; set; }
        public Brush Fill { get; set; }
    }

    public class BillboardTextVisual3D : ModelVisual3D
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public Point3D Position { get; set; }
        public string Text { get; set; }
        public Brush Foreground { get; set; }
        public FontWeight FontWeight { get; set; }
    }

    public static class CameraHelper
    {
        public static void ZoomExtents(ProjectionCamera camera, Viewport3D viewport, double animationTime)
        {
        }
    }
}
