using System.Windows;

namespace BVBSViewer
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        /// <summary>
        /// Window whose content comes from its XAML.
        /// </summary>
        public SplashScreen()
        {
            InitializeComponent();
        }
    }
}
