/*
 * Code-behind for the help user control; its constructor only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace EltaVik.Views
{
    public partial class Help : UserControl
    {
        public Help()
        {
            InitializeComponent();
        }
    }
}
