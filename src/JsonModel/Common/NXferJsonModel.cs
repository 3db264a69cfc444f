/*
 * Carries one transfer record between the JSON layer and the Zenlavo.Model.Common.NXfer model. The
 * public constructor copies a model into this flat shape for writing out. Json.NET builds
 * instances through the private constructor when reading. GenerateModel copies the values back
 * onto the model that Get returns for SeqNum, or onto a new one. SeqNum is the only property used
 * for equality and hashing, so lists and sets treat records with the same SeqNum as the same item.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class NXferJsonModel
    {
        /// <summary>
        /// JsonConstructor lets Json.NET create instances even though this constructor is private.
        /// These defaults stay in place for any property absent from the JSON, so a payload of only
        /// {"SeqNum":5} yields SourceName "", amounts of 0 and null date-time values.
        /// </summary>
        [JsonConstructor]
        private NXferJsonModel()
        {
            SeqNum = 0;
            SourceName = "";
            PrCode = "";
            InventNum = "";
            InventName = "";
            InventDesc = "";
            TransferDate = null;
            BeginningAmount = 0;
            AmountTransfered = 0;
            TransferValue = 0;
            Units = "";
            Location = "";
            StoreFrom = 0;
            StoreTo = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        #region Constructors

        /// <summary>
        /// This runs the private constructor first through this(), so a null model gives an
        /// instance holding only the defaults rather than throwing.
        /// </summary>
        public NXferJsonModel(Zenlavo.Model.Common.NXfer nxfer)
            : this()
        {
            if (nxfer != null)
            {
                // These are plain assignments, so a null string on the model replaces the ""
                // default with null.
                SeqNum = nxfer.SeqNum;
                SourceName = nxfer.SourceName;
                PrCode = nxfer.PrCode;
                InventNum = nxfer.InventNum;
                InventName = nxfer.InventName;
                InventDesc = nxfer.InventDesc;
                TransferDate = nxfer.TransferDate;
                BeginningAmount = nxfer.BeginningAmount;
                AmountTransfered = nxfer.AmountTransfered;
                TransferValue = nxfer.TransferValue;
                Units = nxfer.Units;
                Location = nxfer.Location;
                StoreFrom = nxfer.StoreFrom;
                StoreTo = nxfer.StoreTo;
                InsertedBy = nxfer.InsertedBy;
                InsertedDateTime = nxfer.InsertedDateTime;
                LastChangedBy = nxfer.LastChangedBy;
                LastChangedDateTime = nxfer.LastChangedDateTime;
            }
        }

        #endregion //Constructors

        #region Properties

        [JsonProperty]
        public int SeqNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string SourceName
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrCode
        {
            get;
            set;
        }

        [JsonProperty]
        public string InventNum
        {
            get;
            set;
        }

        [JsonProperty]
        public string InventName
        {
            get;
            set;
        }

        [JsonProperty]
        public string InventDesc
        {
            get;
            set;
        }

        /// <summary>
        /// Reading and writing this property go through ZenlavoDateConverter instead of Json.NET's
        /// default handling of the Date type.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date TransferDate
        {
            get;
            set;
        }

        [JsonProperty]
        public double BeginningAmount
        {
            get;
            set;
        }

        [JsonProperty]
        public double AmountTransfered
        {
            get;
            set;
        }

        [JsonProperty]
        public double TransferValue
        {
            get;
            set;
        }

        [JsonProperty]
        public string Units
        {
            get;
            set;
        }

        [JsonProperty]
        public string Location
        {
            get;
            set;
        }

        [JsonProperty]
        public int StoreFrom
        {
            get;
            set;
        }

        [JsonProperty]
        public int StoreTo
        {
            get;
            set;
        }

        [JsonProperty]
        public string InsertedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastChangedBy
        {
            get;
            set;
        }

        [JsonProperty]
        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            get;
            set;
        }


        #endregion //Properties

        #region Methods

        /// <summary>
        /// Every property of the target is overwritten, including InsertedBy and InsertedDateTime.
        /// A value missing from the incoming JSON therefore does not keep the stored value; the
        /// default from the private constructor is written instead. For example, a payload without
        /// Location sets the model's Location to "".
        /// </summary>
        public Zenlavo.Model.Common.NXfer GenerateModel()
        {
            Zenlavo.Model.Common.NXfer nxfer = Zenlavo.Model.Common.NXfer.Get(SeqNum);

            // When Get finds nothing for this SeqNum, a fresh model is filled instead, so the
            // caller gets a non-null result either way.
            if (nxfer == null)
                nxfer = new Zenlavo.Model.Common.NXfer();

            nxfer.SeqNum = SeqNum;
            nxfer.SourceName = SourceName;
            nxfer.PrCode = PrCode;
            nxfer.InventNum = InventNum;
            nxfer.InventName = InventName;
            nxfer.InventDesc = InventDesc;
            nxfer.TransferDate = TransferDate;
            nxfer.BeginningAmount = BeginningAmount;
            nxfer.AmountTransfered = AmountTransfered;
            nxfer.TransferValue = TransferValue;
            nxfer.Units = Units;
            nxfer.Location = Location;
            nxfer.StoreFrom = StoreFrom;
            nxfer.StoreTo = StoreTo;
            nxfer.InsertedBy = InsertedBy;
            nxfer.InsertedDateTime = InsertedDateTime;
            nxfer.LastChangedBy = LastChangedBy;
            nxfer.LastChangedDateTime = LastChangedDateTime;

            return nxfer;
        }

        /// <summary>
        /// Returns the fixed type name, not any of the record's values.
        /// </summary>
        public override string ToString()
        {
            return "NXferJsonModel";
        }

        /// <summary>
        /// Define equality for object OR((SeqNum = otherSeqNum))
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only SeqNum is compared, so a record with SeqNum 7 and Units "kg" equals one with
            // SeqNum 7 and Units "lb".
            return (obj != null && obj is NXferJsonModel && ((NXferJsonModel)obj).SeqNum == SeqNum);
        }

        public override int GetHashCode()
        {
            // This hashes the same single field that Equals compares, so equal instances share a
            // hash code, as hash-based collections require.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Convert a list of NXfer Models to a list of NXfer JsonModels
        /// </summary>
        /// <param name="models">List of NXfer Models to convert</param>
        public static List<NXferJsonModel> ToJsonModel(List<Zenlavo.Model.Common.NXfer> models)
        {
            List<NXferJsonModel> jsonModels = new List<NXferJsonModel>();

            // A null input list gives an empty list, never null. A null element still adds an
            // entry, because the constructor turns it into a default instance with SeqNum 0.
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.NXfer model in models)
                {
                    jsonModels.Add(new NXferJsonModel(model));
                }
            }

            return jsonModels;
        }

        #endregion //Methods

    }
}
