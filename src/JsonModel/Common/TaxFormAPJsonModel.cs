/*
 * Converts a TaxFormAP domain object to and from JSON through Newtonsoft.Json. The private
 * constructor supplies defaults for fields the JSON omits, the public constructor and ToJsonModel
 * copy outward, and GenerateModel writes these values onto the object found for SeqNum or onto a
 * new one. Equality and hashing use SeqNum only.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;

namespace Zenlavo.JsonModel.Common
{
    [Newtonsoft.Json.JsonObject]
    public class TaxFormAPJsonModel
    {
        /// <summary>
        /// Called by Newtonsoft.Json through JsonConstructor; fields absent from the JSON keep
        /// these defaults, TypeOf1099 included at 0.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        private TaxFormAPJsonModel()
            : base()
        {
            SeqNum = 0;
            Supplier = "";
            TaxID = "";
            Gross = 0;
            TypeOf1099 = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        public TaxFormAPJsonModel(TaxFormAP taxformap)
            : this()
        {
            if (taxformap != null)
            {
                SeqNum = taxformap.SeqNum;
                Supplier = taxformap.Supplier;
                TaxID = taxformap.TaxID;
                Gross = taxformap.Gross;
                TypeOf1099 = taxformap.TypeOf1099;
                InsertedBy = taxformap.InsertedBy;
                InsertedDateTime = taxformap.InsertedDateTime;
                LastChangedBy = taxformap.LastChangedBy;
                LastChangedDateTime = taxformap.LastChangedDateTime;
            }
        }

        [Newtonsoft.Json.JsonProperty]
        public int SeqNum { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string Supplier { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string TaxID { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public double Gross { get; set; }
        /// <summary>
        /// Stored as a byte, so it holds only 0 to 255.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        public byte TypeOf1099 { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string InsertedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public string LastChangedBy { get; set; }
        [Newtonsoft.Json.JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Starts from TaxFormAP.Get(SeqNum), or a new TaxFormAP when that is null, and overwrites
        /// all nine mapped fields, the audit fields among them.
        /// </summary>
        public TaxFormAP GenerateModel()
        {
            var bean = TaxFormAP.Get(SeqNum);
            if (bean == null)
            {
                bean = new TaxFormAP();
            }
            bean.SeqNum = SeqNum;
            bean.Supplier = Supplier;
            bean.TaxID = TaxID;
            bean.Gross = Gross;
            bean.TypeOf1099 = TypeOf1099;
            bean.InsertedBy = InsertedBy;
            bean.InsertedDateTime = InsertedDateTime;
            bean.LastChangedBy = LastChangedBy;
            bean.LastChangedDateTime = LastChangedDateTime;

            return bean;
        }

        public override string ToString()
        {
            return "TaxFormAPJsonModel";
        }

        /// <summary>
        /// Equal when the types match and SeqNum matches; Supplier, Gross and the other fields are
        /// ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is TaxFormAPJsonModel && ((TaxFormAPJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list; a null element gives a default model with SeqNum 0.
        /// </summary>
        public static List<TaxFormAPJsonModel> ToJsonModel(List<TaxFormAP> models)
        {
            var jsonModels = new List<TaxFormAPJsonModel>();
            if (models != null)
            {
                foreach (var item in models)
                {
                    jsonModels.Add(new TaxFormAPJsonModel(item));
                }
            }
            return jsonModels;
        }
    }
}
