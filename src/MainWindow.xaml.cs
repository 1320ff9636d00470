/*
 * Shows BVBS rebars: selecting a grid row stores the rebar in the view model and redraws the 3D
 * view, which parses its raw code into segments, draws them as one tube and labels each segment.
 */
using HelixToolkit.Wpf;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace BVBSViewer
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            Title = "BVBS Viewer v." + System.Windows.Forms.Application.ProductVersion + " - by IxsaVio Scandinavia";
        }

        /// <summary>
        /// Clears and rebuilds the scene each time, so the light is re-added; with no selected
        /// rebar only the light remains.
        /// </summary>
        private void DrawVisualization()
        {
            _helix3D.Children.Clear();
            _helix3D.Children.Add(new SunLight());

            if (VM.SelectedRebar == null) return;

            // Re-parses the raw code, keeping the result in the view model and taking segments
            // from its geometry parameters.
            VM.BVBS2dRebar = new BVBSRebar2D(VM.SelectedRebar.RawCode);
            List<BVBSParameters.RebarSegment> segments = BVBSReader.GetRebarSegments(VM.BVBS2dRebar.Geometry.GeometryParameters);

            // Diameter is the header value divided by 1000, e.g. 12 becomes 0.012.
            var tube = new TubeVisual3D()
            {
                Path = BVBSParameters.RebarSegment.GetFullPath(segments),
                Diameter = VM.SelectedRebar.Header.RebarDiameter / 1000d,
                Fill = Brushes.CornflowerBlue
            };

            _helix3D.Children.Add(tube);

            foreach (var seg in segments)
            {
                Point3D first = seg.Points.First();
                Point3D last = seg.Points.Last();
                // Labels sit halfway between a segment's first and last points at fixed Z 0.05,
                // e.g. (0,0) and (100,0) give (50,0,0.05); every segment needs at least one point.
                Point3D midPoint = new Point3D((first.X + last.X) / 2, (first.Y + last.Y) / 2, 0.05);
                BillboardTextVisual3D text = new BillboardTextVisual3D()
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Position = midPoint,
                    Text = seg.Data,
                    Foreground = Brushes.Black,
                    FontWeight = FontWeights.Bold
                };
                _helix3D.Children.Add(text);
            }

            CameraHelper.ZoomExtents(_helix3D.Camera, _helix3D.Viewport, 50);
        }

        private void btnFile_Click(object sender, RoutedEventArgs e)
        {
            VM.ReadFile();
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BVBSRebar2D reb = (BVBSRebar2D)dgBVBSValues.SelectedItem;
            // A cleared selection returns here, leaving the previous drawing.
            if (reb == null) return;

            VM.SelectedRebar = reb;
            DrawVisualization();
        }

        private void DataGrid_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Handling the request for cells stops the grid scrolling a clicked cell into view.
            e.Handled = e.OriginalSource is DataGridCell;
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://info.ixsavio.example/bvbs-viewer-download");
        }
    }
}
