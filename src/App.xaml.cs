using System.Windows;

namespace BVBSViewer
{
    public partial class App : Application
    {
    }
}
