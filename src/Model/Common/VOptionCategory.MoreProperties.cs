/*
 * Adds more pattern settings and audit fields to the partial VOptionCategory model, and fills in
 * the base-class members that report its stored state. Whether a record counts as stored depends
 * only on OptionCategoryID being nonzero, and IsInsert is the opposite of that. The record's
 * friendly identity comes from the same ID.
 */
using System;
using Newtonsoft.Json;
using NLog;

namespace Zenlavo.Model.Common
{
    public partial class VOptionCategory : AbstractModel
    {
        #region Provided Members

        public double Pattern9DiagInc { get; set; }
        public double Pattern9DiagDefLbr { get; set; }
        public int Pattern9DiagDefLbrRFMSID { get; set; }
        public double Pattern9OBIInc { get; set; }
        public double Pattern9OBIDiagInc { get; set; }
        public string Pattern10Name { get; set; }

        public double Pattern10Inc { get; set; }
        public double Pattern10DefLbr { get; set; }
        public int Pattern10DefLbrRFMSID { get; set; }
        public string Pattern10DiagName { get; set; }
        public double Pattern10DiagInc { get; set; }
        public double Pattern10DiagDefLbr { get; set; }
        public int Pattern10DiagDefLbrRFMSID { get; set; }
        public double Pattern10OBIInc { get; set; }
        public double Pattern10OBIDiagInc { get; set; }
        /// <summary>
        /// The audit fields have internal setters, so only code in the same assembly can assign
        /// them; other callers can only read them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }
        #endregion
        #region Abstract Implementation Members
        public override bool ExistsInDatabase
        {
            get
            {
                // A new instance keeps the default ID 0, so it reports false here. Any nonzero ID,
                // such as 42, reports true.
                return (OptionCategoryID != 0);
            }
        }
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // An ID of 42 gives "42"; an unsaved record gives "0".
                return OptionCategoryID.ToString();
            }
        }
        public override string DefaultFriendlyName
        {
            get
            {
                // The name comes from TABLE, not from this record's own values.
                return TABLE;
            }
        }
        #endregion
    }
}
