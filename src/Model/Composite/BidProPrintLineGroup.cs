using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// This class was developer to support the BidPro Templates that are editing in the Connections Window:  Bidpro
    /// </summary>
    public class BidProPrintLineGroup
    {
        private JePrGDtl _jePrGDtl;

        #region construction

        /// <summary>
        /// Creates a new instance of BidProPrintLineGroup
        /// </summary>
        public BidProPrintLineGroup(JePrGDtl jePrGDtl)
        {
            // Wraps the detail record. Name and PrintOrder write straight through to it.
            _jePrGDtl = jePrGDtl;
        }
        #endregion construction

        #region public properties
        /// <summary>
        /// Gets the unique identity of this instance
        /// </summary>
        public int SysId
        {
            get { return _jePrGDtl.SysId; }
        }

        /// <summary>
        /// Gets the associated print group this instance belongs to
        /// </summary>
        public int BidProPrintGroupSysId
        {
            // The owning print group is read from the wrapped record's JPHSysId.
            get { return _jePrGDtl.JPHSysId; }
        }
        
        /// <summary>
        /// Gets or sets the name of the print group.
        /// </summary>
        public string Name
        {
            get { return _jePrGDtl.GroupName; }
            set { _jePrGDtl.GroupName = value; }
        }

        /// <summary>
        /// Gets or sets the print order
        /// </summary>
        public int PrintOrder
        {
            // Print order is stored on the detail record. GetPrintGroupMappings reads the same
            // field as each line's order.
            get { return _jePrGDtl.PrintOrder; }
            set { _jePrGDtl.PrintOrder = value; }
        }
        
        /// <summary>
        /// Gets or sets the collection of JePrGLin records associated with this instance
        /// </summary>
        public List<JePrGLin> Lines { get; set; }
        #endregion public properties
    }
}
