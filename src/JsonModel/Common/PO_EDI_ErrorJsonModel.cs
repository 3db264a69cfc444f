/*
 * Moves a PO_EDI_Error record to and from JSON through Newtonsoft.Json. It follows the same path
 * as the PO_EDI_Data model: the public constructor or ToJsonModel copies the record's fields out,
 * and the serializer fills this object through the private constructor and setters. GenerateModel
 * then copies every field onto the stored record for SeqNum, or onto a new one. Every field
 * besides the audit names and stamps is a plain int or string, so no converter or telephone
 * mapping is involved. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.Model;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class PO_EDI_ErrorJsonModel
    {
        #region Constructors
        /// <summary>
        /// Standard Constructor:
        /// The Json constructor parameters must have the same name as their json property.
        /// </summary>
        [JsonConstructor]
        private PO_EDI_ErrorJsonModel()
        {
            // A property the JSON omits keeps these defaults: 0 for every number and an empty
            // string for the user names.
            this.SeqNum = 0;
            this.PO_Num = "";
            this.PO_Line = 0;
            this.Control_Num = 0;
            this.Pass_Fail = 0;
            this.Error_Code = 0;
            this.Doc_Type = 0;
            this.Doc_ID = 0;
            this.Vendor_DUNS = 0;
            this.Date = 0;
            this.Time = 0;
            this.Times_Rep = 0;
            this.InsertedBy = "";
            this.InsertedDateTime = null;
            this.LastChangedBy = "";
            this.LastChangedDateTime = null;
        }

        /// <summary>
        /// A null record leaves every default in place, so the result has SeqNum 0.
        /// </summary>
        public PO_EDI_ErrorJsonModel(PO_EDI_Error po_edi_error)
            : this()
        {
            if (po_edi_error != null)
            {
                this.SeqNum = po_edi_error.SeqNum;
                this.PO_Num = po_edi_error.PO_Num;
                this.PO_Line = po_edi_error.PO_Line;
                this.Control_Num = po_edi_error.Control_Num;
                this.Pass_Fail = po_edi_error.Pass_Fail;
                this.Error_Code = po_edi_error.Error_Code;
                this.Doc_Type = po_edi_error.Doc_Type;
                this.Doc_ID = po_edi_error.Doc_ID;
                this.Vendor_DUNS = po_edi_error.Vendor_DUNS;
                this.Date = po_edi_error.Date;
                this.Time = po_edi_error.Time;
                this.Times_Rep = po_edi_error.Times_Rep;
                this.InsertedBy = po_edi_error.InsertedBy;
                this.InsertedDateTime = po_edi_error.InsertedDateTime;
                this.LastChangedBy = po_edi_error.LastChangedBy;
                this.LastChangedDateTime = po_edi_error.LastChangedDateTime;
            }
        }
        #endregion Constructors

        #region Json Properties

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string PO_Num { get; set; }

        [JsonProperty]
        public int PO_Line { get; set; }

        [JsonProperty]
        public int Control_Num { get; set; }

        [JsonProperty]
        public int Pass_Fail { get; set; }

        [JsonProperty]
        public int Error_Code { get; set; }

        [JsonProperty]
        public int Doc_Type { get; set; }

        [JsonProperty]
        public int Doc_ID { get; set; }

        [JsonProperty]
        public int Vendor_DUNS { get; set; }

        /// <summary>
        /// Date and Time are ints, not date types, so they pass through as plain JSON numbers with
        /// no conversion.
        /// </summary>
        [JsonProperty]
        public int Date { get; set; }

        [JsonProperty]
        public int Time { get; set; }

        [JsonProperty]
        public int Times_Rep { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }
        #endregion Json Properties

        #region ToModel Methods
        /// <summary>
        /// Each field of the found-or-created record is overwritten, including with defaults for
        /// properties the JSON left out; for example, a missing Error_Code becomes 0.
        /// </summary>
        public PO_EDI_Error GenerateModel()
        {
            PO_EDI_Error po_edi_error = PO_EDI_Error.Get(this.SeqNum);
            if (po_edi_error == null)
            {
                po_edi_error = new PO_EDI_Error();
            }

            po_edi_error.SeqNum = this.SeqNum;
            po_edi_error.PO_Num = this.PO_Num;
            po_edi_error.PO_Line = this.PO_Line;
            po_edi_error.Control_Num = this.Control_Num;
            po_edi_error.Pass_Fail = this.Pass_Fail;
            po_edi_error.Error_Code = this.Error_Code;
            po_edi_error.Doc_Type = this.Doc_Type;
            po_edi_error.Doc_ID = this.Doc_ID;
            po_edi_error.Vendor_DUNS = this.Vendor_DUNS;
            po_edi_error.Date = this.Date;
            po_edi_error.Time = this.Time;
            po_edi_error.Times_Rep = this.Times_Rep;
            po_edi_error.InsertedBy = this.InsertedBy;
            po_edi_error.InsertedDateTime = this.InsertedDateTime;
            po_edi_error.LastChangedBy = this.LastChangedBy;
            po_edi_error.LastChangedDateTime = this.LastChangedDateTime;
            return po_edi_error;
        }
        #endregion ToModel Methods

        #region Object Overrides
        public override string ToString()
        {
            return "PO_EDI_ErrorJsonModel";
        }
        /// <summary>
        /// Only SeqNum is compared, so two default-valued models, both with SeqNum 0, are equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj != null && obj is PO_EDI_ErrorJsonModel
                && (((PO_EDI_ErrorJsonModel)obj).SeqNum == this.SeqNum);
        }
        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }
        #endregion Object Overrides

        #region Static Methods
        /// <summary>
        /// A null list gives an empty list. Each item becomes one model in the same order, and a
        /// null item gives a default-valued model.
        /// </summary>
        public static List<PO_EDI_ErrorJsonModel> ToJsonModel(List<PO_EDI_Error> models)
        {
            List<PO_EDI_ErrorJsonModel> json = new List<PO_EDI_ErrorJsonModel>();
            if (models != null)
            {
                foreach (PO_EDI_Error model in models)
                {
                    json.Add(new PO_EDI_ErrorJsonModel(model));
                }
            }
            return json;
        }
        #endregion Static Methods
    }
}
