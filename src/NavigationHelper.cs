/*
 * Routes every view change through PTMainPage, choosing the view by query string, and records the
 * chosen view as CurrentView on the main view model. The same view model holds the
 * NavigationService used for navigation. GoBack adds a fallback for pages with no back history: a
 * view stored under GoBackToRoot in transient state is navigated to instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using System.Windows.Controls;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Shell;
using EltaVik.ViewModel;

namespace EltaVik
{
    public static class NavigationHelper
    {
        /// <summary>
        /// Navigates the given root frame directly rather than through the stored
        /// NavigationService; App uses this at startup.
        /// </summary>
        public static void NavigateTo(PTViews view, UIElement rootFrame, bool newPage)
        {
			Uri uri = GetViewUri(view, newPage);
            ((PhoneApplicationFrame)rootFrame).Navigate(uri);
            CurrentView = view;
        }
        public static void NavigateTo(PTViews view, bool newPage)
        {
			Uri uri = GetViewUri(view, newPage);
            NavigationService.Navigate(uri);
            CurrentView = view;
        }
        public static void NavigateTo(PTViews view)
        {
            NavigateTo(view, false);
        }
		
		public static Uri GetViewUri(PTViews view, bool newPage)
		{
			// Time-of-day milliseconds make each URI distinct, so two navigations to one view get
			// different addresses, e.g. v=Profile&new=1&extra=45296000 at 12:34:56.
			return new Uri("/Views/PTMainPage.xaml?v=" + view.ToString() + (newPage ? "&new=1" : "") + "&extra=" + DateTime.Now.TimeOfDay.TotalMilliseconds, UriKind.Relative);
		}
        public static void GoBack()
        {
            GoBack(false);
        }
        public static void GoBack(bool allTheWay)
        {
			GoBack (allTheWay, null);
		}
		
		public static void GoBack(bool allTheWay, PTViews? view)
		{
			PhoneApplicationFrame frame = (PhoneApplicationFrame)Application.Current.RootVisual;
			// An existing key is not overwritten, so the first stored target wins. When the frame
			// can go back the key stays in State, because this method removes it only on the
			// branch below.
			if (allTheWay && !PhoneApplicationService.Current.State.ContainsKey("GoBackToRoot"))
				PhoneApplicationService.Current.State.Add("GoBackToRoot", view);
            if (frame.CanGoBack)
                frame.GoBack();
            else
			{
				// we must have came here from a new split-screen page, so do a custom go back event that reloads the root page
				if (PhoneApplicationService.Current.State.ContainsKey("GoBackToRoot")) {
					object target = PhoneApplicationService.Current.State["GoBackToRoot"];
					PhoneApplicationService.Current.State.Remove("GoBackToRoot");
					// A null target fails the is-check, so the key is removed but nothing navigates.
					if (target is PTViews) {
						PhoneApplicationService.Current.State.Add("NoLoad", true); // this is to make sure the custom GoBack doesn't result in a double-load of the new page
						NavigationHelper.NavigateTo((PTViews)target);
					}
				}
			}
        }
        public static bool CanGoBack
        {
            get
            {
                UIElement root = Application.Current.RootVisual;
                return ((PhoneApplicationFrame)root).CanGoBack;
            }
        }
        public static PTViews CurrentView
        {
            get
            {
                return ViewModelLocator.MainStatic.CurrentView;
            }
            set
            {
                ViewModelLocator.MainStatic.CurrentView = value;
            }
        }
        public static NavigationService NavigationService
        {
            get
            {
                return ViewModelLocator.MainStatic.NavigationService;
            }
            set
            {
                ViewModelLocator.MainStatic.NavigationService = value;
            }
        }
    }
}
