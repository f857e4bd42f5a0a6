/*
 * Hands the Enter key on the attached element to a KeyboardHelper built for that element. The
 * helper is created on attach, and the key handler is removed on detach.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Interactivity;

namespace EltaVik
{
    public class KeyboardTabHelperBehaviour : Behavior<UIElement>
    {
        private KeyboardHelper keyboardHelper;
		
		protected override void OnAttached()
        {
            base.OnAttached();
            keyboardHelper = new KeyboardHelper(AssociatedObject);
            AssociatedObject.KeyDown += AssociatedObject_KeyDown;
        }

        void AssociatedObject_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is acted on; other keys pass through, and the event is not marked
            // handled.
            if (e.Key == Key.Enter)
            {
                keyboardHelper.HandleReturnKey();
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
        }
    }
}
