/*
 * Code-behind for the workout preview item control; constructing it only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using EltaVik.PTService;

namespace EltaVik.Controls
{
	public partial class WorkoutPreviewItem : UserControl
	{
		public WorkoutPreviewItem()
		{
			InitializeComponent();
		}
	}
}
