using System;

namespace Zenlavo.Model
{
    /// <summary>
    /// Marks a model property that a search may filter on, and how a text value is matched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Searchable : Attribute
    {
        public enum PartialMatch
        {
            Exact,
            End,
        }

        public Searchable(PartialMatch match = PartialMatch.Exact, bool audit = false)
        {
            Match = match;
            Audit = audit;
        }

        public PartialMatch Match { get; private set; }

        /// <summary>
        /// Set on the audit columns (who inserted or last changed the row).
        /// </summary>
        public bool Audit { get; private set; }
    }
}
