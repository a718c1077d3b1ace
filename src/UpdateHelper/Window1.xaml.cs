using System.Windows;

namespace UpdateHelper
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
            Title = VersionUtil.ProductNameExtended;
        }
    }
}
