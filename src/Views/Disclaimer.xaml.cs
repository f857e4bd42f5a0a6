/*
 * Code-behind for the disclaimer view; constructing it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace EltaVik.Views
{
    public partial class Disclaimer : UserControl
    {
        public Disclaimer()
        {
            InitializeComponent();
        }
    }
}
