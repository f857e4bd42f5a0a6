/*
 * Picker page contract: the kind of value edited, the wrapped item, and the current value.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;


namespace EltaVik.Controls.Primitives
{
    public interface IPickerPage
    {
        PickerType PickerType { get; set; }

        PickerItemWrapperBase PickerItem { get; set; }

        object Value { get; set; }
    }
}
