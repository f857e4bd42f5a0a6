using System.Windows;
using System.Windows.Controls;
using EltaVik.Controls.Primitives;

namespace EltaVik.Controls
{
    public class Picker: PickerBase
    {
        /// <summary>
        /// Initializes a new instance of the Picker class.
        /// </summary>
        public Picker()
        {
            DefaultStyleKey = typeof (Picker);
        }
    }
}
