/*
 * Code-behind for the exercise history user control; it only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace EltaVik.Views
{
    public partial class ExerciseHistory : UserControl
    {
        public ExerciseHistory()
        {
            InitializeComponent();
        }
    }
}
