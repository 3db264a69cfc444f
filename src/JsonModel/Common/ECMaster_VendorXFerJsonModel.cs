using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Transfer object for one link between a vendor and a data table. It converts to and from the
    /// stored ECMaster_VendorXFer record.
    /// </summary>
    [JsonObject]
    public class ECMaster_VendorXFerJsonModel
    {
        /// <summary>
        /// Newtonsoft.Json can call this private constructor. Properties absent from the JSON keep
        /// these defaults.
        /// </summary>
        [JsonConstructor]
        private ECMaster_VendorXFerJsonModel()
        {
            #region "[CLS][CON][PRIV]"

            // All three keys start at 0. GenerateModel uses SeqNum 0 to look up a record and
            // builds a new one only when none is returned.
            SeqNum = 0;
            VendorSeqNum = 0;
            SQLTableSeqNum = 0;
            // SQLTable is carried alongside SQLTableSeqNum, and neither value is checked against
            // the other here.
            SQLTable = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
            #endregion
        }

        /// <summary>
        ///		This constructor copies an instance of <see cref="ECMaster_VendorXFer"/> to
        ///		a new instance of <see cref="ECMaster_VendorXFerJsonModel"/> using similar
        ///		property names.
        /// </summary>
        /// <param name="ecmaster_vendorxfer">
        ///		The <see cref="ECMaster_VendorXFer"/> model to copy.
        /// </param>
        public ECMaster_VendorXFerJsonModel(Zenlavo.Model.Common.ECMaster_VendorXFer ecmaster_vendorxfer)
            : this()
        {
            // A null source yields an object holding only the defaults.
            if (ecmaster_vendorxfer != null)
            {
                #region "[PROP][MTH][RO] Copy Properties"

                SeqNum = ecmaster_vendorxfer.SeqNum;
                VendorSeqNum = ecmaster_vendorxfer.VendorSeqNum;
                SQLTableSeqNum = ecmaster_vendorxfer.SQLTableSeqNum;
                SQLTable = ecmaster_vendorxfer.SQLTable;
                InsertedBy = ecmaster_vendorxfer.InsertedBy;
                InsertedDateTime = ecmaster_vendorxfer.InsertedDateTime;
                LastChangedBy = ecmaster_vendorxfer.LastChangedBy;
                LastChangedDateTime = ecmaster_vendorxfer.LastChangedDateTime;
                #endregion

            }
        }

        #region "[PROP][MTH][RO] Properties and Methods"
        #region Properties
		[JsonProperty]
		public int SeqNum { get; set; }
		[JsonProperty]
		public int VendorSeqNum { get; set; }
		[JsonProperty]
		public int SQLTableSeqNum { get; set; }
		[JsonProperty]
		public string SQLTable { get; set; }
		[JsonProperty]
		public string InsertedBy { get; set; }
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		[JsonProperty]
		public string LastChangedBy { get; set; }
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
        #endregion

        /// <summary>
        ///		This method copies an instance of this
        ///		to a new instance of the <see cref="ECMaster_VendorXFer"/>
        ///		model using similar property names.
        /// </summary>
        /// <returns>
        ///		Returns a new instance of the <see cref="ECMaster_VendorXFer"/>
        ///		model with the same values in it as this.
        /// </returns>
        public ECMaster_VendorXFer GenerateModel()
        {
            // The stored record with this SeqNum is reused and overwritten. A new record is used
            // only when the lookup returns null.
            ECMaster_VendorXFer ecmaster_vendorxfer = Zenlavo.Model.Common.ECMaster_VendorXFer.Get(SeqNum);
            if (ecmaster_vendorxfer == null) ecmaster_vendorxfer = new Zenlavo.Model.Common.ECMaster_VendorXFer();
            // Every field, including the audit fields, is set from this object, so empty values in
            // the JSON replace stored ones.
            ecmaster_vendorxfer.SeqNum = SeqNum;
            ecmaster_vendorxfer.VendorSeqNum = VendorSeqNum;
            ecmaster_vendorxfer.SQLTableSeqNum = SQLTableSeqNum;
            ecmaster_vendorxfer.SQLTable = SQLTable;
            ecmaster_vendorxfer.InsertedBy = InsertedBy;
            ecmaster_vendorxfer.InsertedDateTime = InsertedDateTime;
            ecmaster_vendorxfer.LastChangedBy = LastChangedBy;
            ecmaster_vendorxfer.LastChangedDateTime = LastChangedDateTime;
            return ecmaster_vendorxfer;
        }

        /// <summary>
        ///		This method returns a readable textual representation
        ///		of this.
        /// </summary>
        /// <returns>
        ///		Returns a human readable textual representation of this.
        /// </returns>
        public override string ToString()
        {
            // The text is constant and reveals no field values.
            return "ECMaster_VendorXFerJsonModel";
        }

        /// <summary>
        ///		This method checks if a given object represents the same
        ///		instance of <see cref="ECMaster_VendorXFerJsonModel"/> as this instance.
        /// </summary>
        /// <param name="obj">
        ///		The object to compare to.
        /// </param>
        /// <returns>
        ///		Returns true if the object represents the same instance of
        ///		<see cref="ECMaster_VendorXFerJsonModel"/> as this instance, otherwise
        ///		returns false.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Equality rests on SeqNum only, so links with different vendors or tables but the
            // same SeqNum compare equal.
            return (obj != null
                && (obj is ECMaster_VendorXFerJsonModel)
                && (((ECMaster_VendorXFerJsonModel) obj).SeqNum == SeqNum));
        }

        /// <summary>
        ///		This method return the hash code for this
        ///		<see cref="ECMaster_VendorXFerJsonModel"/> instance which is the same
        ///		as the database hash code for the instance.
        /// </summary>
        /// <returns>
        ///		Returns the database hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash matches the Equals key, so SeqNum must not change while the object is held
            // in a hashed collection.
            return SeqNum.GetHashCode();
        }
        #endregion

    }
}
