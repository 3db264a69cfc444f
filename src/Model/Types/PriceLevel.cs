/*
 * Holds one price level's number, display label and visibility flag, set by the internal
 * constructor and read-only afterwards; ToString shows the label.
 */
namespace Zenlavo.Model.Types
{
    public class PriceLevel
    {
        internal PriceLevel(int level, string label, bool visible)
        {
            Level = level;
            Label = label;
            Visible = visible;
        }

        #region Properties

        public int Level
        {
            get; private set;
        }

        public bool Visible
        {
            get; private set;
        }

        public string Label
        {
            get; private set;
        }

        #endregion

        public override string ToString()
        {
            // A null label makes this return null.
            return Label;
        }
    }
}
