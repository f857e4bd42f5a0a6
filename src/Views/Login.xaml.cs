/*
 * Code-behind for the login view; it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace EltaVik.Views
{
    public partial class Login : UserControl
    {
        // Constructor
        public Login()
        {
            InitializeComponent();
        }
    }
}
