/*
 * Drives the exercise view. It shows the blinking startNow control only when no preview exercise
 * is set, shows or hides the second image border as the image loads or fails, and in landscape
 * moves startNow from the side container to the bottom one with smaller fonts.
 */
using System.Windows.Controls;
using EltaVik.Model;
using System.Windows;

namespace EltaVik.Views
{
    public partial class Exercise : UserControl
    {
        public Exercise()
        {
            InitializeComponent();
        }

        private void startNow_Loaded(object sender, RoutedEventArgs e)
        {
            // When PreviewExerciseId is null, startNow is made visible and blinks; otherwise it
            // keeps the visibility its XAML gives it.
            if (App.Tracker.PreviewExerciseId == null)
            {
                startNow.Visibility = Visibility.Visible;
                animBlink.Begin();
            }
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            imgBorder2.Visibility = Visibility.Collapsed;
        }

        private void Image_ImageOpened(object sender, RoutedEventArgs e)
        {
            imgBorder2.Visibility = Visibility.Visible;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.Width > e.NewSize.Height)
            {
                spImages.Orientation = Orientation.Vertical;
                txtSets.FontSize = txtReps.FontSize = 24;
                txtSetsInfo.FontSize = txtRepsInfo.FontSize = 28;
                txtRepsExtra.FontSize = 18;
                // The other container is emptied first because an element can have only one
                // parent. The Count check stops startNow being added twice on repeated size
                // changes.
                sideContainer.Children.Clear();
                if (bottomContainer.Children.Count == 0)
                {
                    bottomContainer.Children.Add(startNow);
                }
            }
            else
            {
                spImages.Orientation = Orientation.Horizontal;
                txtSets.FontSize = txtReps.FontSize = 28;
                txtSetsInfo.FontSize = txtRepsInfo.FontSize = 32;
                txtRepsExtra.FontSize = 22;
                bottomContainer.Children.Clear();
                if (sideContainer.Children.Count == 0)
                {
                    sideContainer.Children.Add(startNow);
                }
            }
        }
    }
}
