using System.Collections.ObjectModel;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    /// <summary>
    /// Represents a collection of options for a select converter
    /// </summary>
    public sealed class SelectOptionCollection : Collection<SelectOption>
    {
        /// <summary>
        /// The internal constructor means only this assembly, for example SelectConverter, creates
        /// collections.
        /// </summary>
        internal SelectOptionCollection()
        {
        }

        /// <summary>
        /// Adds a new option to the collection
        /// </summary>
        public void Add(object @for, object use)
        {
            this.Add(new SelectOption() { For = @for, Use = use });
        }
    }
}
