/*
 * WPF user control whose constructor only loads its markup-defined layout.
 */
using System.Windows.Controls;

namespace EltaVik.Views
{
    public partial class Profile : UserControl
    {
        public Profile()
        {
            // Must run before any named child element is accessed.
            InitializeComponent();
        }
    }
}
