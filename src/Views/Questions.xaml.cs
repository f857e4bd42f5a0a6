/*
 * Tapping a text block in the questions view shows that block's Tag text as an alert.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EltaVik.Views
{
    public partial class Questions : UserControl
    {
        public Questions()
        {
            InitializeComponent();
        }

        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Every text block wired to this handler needs a Tag, or the ToString call throws.
            Helper.Alert(((TextBlock) sender).Tag.ToString());
        }
    }
}
