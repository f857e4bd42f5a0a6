/*
 * Code-behind that builds the WorkoutPreview control from its XAML through InitializeComponent,
 * with no further logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EltaVik.PTService;

namespace EltaVik.Views
{
	public partial class WorkoutPreview : UserControl
	{
		public WorkoutPreview()
		{
			InitializeComponent();
		}

		private void UserControl_SizeChanged( object sender, SizeChangedEventArgs e )
		{
		}
	}
}
