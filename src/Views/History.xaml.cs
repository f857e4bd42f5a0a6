/*
 * Code-behind for the History user control; its constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace EltaVik.Views
{
	public partial class History : UserControl
	{
	    public History()
	    {
	        // Required to initialize variables
	        InitializeComponent();
	    }
	}
}
