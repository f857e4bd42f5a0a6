/*
 * Moves the focus on the Enter key through the text fields inside one element, in tree order.
 * Only enabled TextBox and PasswordBox controls that are visible, along with every parent up to
 * the element, count. Enter in the last of them hands the focus to the nearest control above it
 * that takes it, so no field keeps it and the keyboard closes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace EltaVik
{
    public class KeyboardHelper
    {
        private readonly UIElement element;

        public KeyboardHelper(UIElement element)
        {
            this.element = element;
        }

        public void HandleReturnKey()
        {
            // The fields are gathered on every key, since they can be shown, hidden or disabled
            // after the helper is built.
            List<Control> fields = new List<Control>();
            AddFields(element, fields);

            int index = fields.IndexOf(FocusManager.GetFocusedElement() as Control);
            if (index < 0)
                return;

            if (index + 1 < fields.Count)
            {
                fields[index + 1].Focus();
                return;
            }

            for (DependencyObject parent = VisualTreeHelper.GetParent(fields[index]); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                Control control = parent as Control;
                if (control != null && control.Focus())
                    break;
            }
        }

        private static void AddFields(DependencyObject parent, List<Control> fields)
        {
            UIElement uiElement = parent as UIElement;
            if (uiElement != null && uiElement.Visibility != Visibility.Visible)
                return;

            Control control = parent as Control;
            if ((control is TextBox || control is PasswordBox) && control.IsEnabled)
                fields.Add(control);

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
                AddFields(VisualTreeHelper.GetChild(parent, i), fields);
        }
    }
}
