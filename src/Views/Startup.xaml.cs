/*
 * Lays out the startup view's time and location panels, removing their bottom spacing when the
 * view is wider than tall.
 */
using System.Windows;
using System.Windows.Controls;

namespace EltaVik.Views
{
    public partial class Startup : UserControl
    {
        // Constructor
        public Startup()
        {
            InitializeComponent();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Equal width and height falls to the portrait branch, which keeps a 30-pixel bottom
            // margin.
            if (e.NewSize.Width > e.NewSize.Height)
            {
                spTime.Margin = spLocation.Margin = new Thickness(0);
            }
            else
            {
                spTime.Margin = spLocation.Margin = new Thickness(0, 0, 0, 30);
            }
        }
    }
}
