#region using

using System;
using System.Windows.Controls;

#endregion

namespace EltaVik.Controls.Primitives
{
    /// <summary>
    /// An interface for implementing a looping data source for Toolkit controls such as LoopingSelector.
    /// </summary>
    public interface ILoopingSelectorDataSource
    {
        /// <summary>
        /// Gets the next data object.
        /// </summary>
        /// <param name="relativeTo">An item to be relative to.</param>
        /// <returns>The successing object.</returns>
        object GetNext(object relativeTo);

        /// <summary>
        /// Gets the previous data object.
        /// </summary>
        /// <param name="relativeTo">An item to be relative to.</param>
        /// <returns>The preceding object.</returns>
        object GetPrevious(object relativeTo);

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        object SelectedItem { get; set; }

        /// <summary>
        /// Occurs when the SelectedItem property changes.
        /// </summary>
        event EventHandler<SelectionChangedEventArgs> SelectionChanged;
    }
}
