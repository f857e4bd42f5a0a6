using System;

namespace EltaVik.Controls
{
    /// <summary>
    /// Provides data for the PickerBase.ValueChanged event.
    /// </summary>
    public class PickerValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PickerValueChangedEventArgs class.
        /// </summary>
        /// <param name="oldData">Old data.</param>
        /// <param name="newData">New data.</param>
        public PickerValueChangedEventArgs(object oldData, object newData)
        {
            OldData = oldData;
            NewData = newData;
        }

        /// <summary>
        /// Gets the old Data.
        /// </summary>
        public object OldData { get; private set; }

        /// <summary>
        /// Gets the new Data.
        /// </summary>
        public object NewData { get; private set; }
    }
}
