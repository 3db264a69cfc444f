/*
 * Converts supplier records between Zenlavo.Model.Common.RXE_GWSupplier and a JSON form of eleven
 * fields. The public constructor and ToJsonModel go from domain objects to JSON models. Json.NET
 * uses the private constructor plus the setters for the other direction, and GenerateModel then
 * writes every field onto the stored object with the same SeqNum, or onto a new one. Models are
 * equal when their SeqNum values match.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;

namespace Zenlavo.JsonModel.Common
{
    [JsonObject]
    public class RXE_GWSupplierJsonModel
    {

        /// <summary>
        /// Defaults for members the JSON omits: SeqNum, SupplierID and GuidSeqNum start at 0, the
        /// text fields empty and the two timestamps null.
        /// </summary>
        [JsonConstructor]
        private RXE_GWSupplierJsonModel()
        {
            this.SeqNum = 0;
            this.SupplierID = 0;
            this.Supplier = @"";
            this.XRefSupplier = @"";
            this.XRefManuf = @"";
            this.GuidSeqNum = 0;
            this.ProductCategory = @"";
            this.InsertedBy = @"";
            this.InsertedDateTime = null;
            this.LastChangedBy = @"";
            this.LastChangedDateTime = null;
        }
        /// <summary>
        /// With a null argument the object keeps the defaults above. With a real one, each value,
        /// null strings included, is copied over unchanged.
        /// </summary>
        public RXE_GWSupplierJsonModel(Zenlavo.Model.Common.RXE_GWSupplier rxe_gwsupplier) : this()
        {
            if (rxe_gwsupplier != null)
            {
                this.SeqNum = rxe_gwsupplier.SeqNum;
                this.SupplierID = rxe_gwsupplier.SupplierID;
                this.Supplier = rxe_gwsupplier.Supplier;
                this.XRefSupplier = rxe_gwsupplier.XRefSupplier;
                this.XRefManuf = rxe_gwsupplier.XRefManuf;
                this.GuidSeqNum = rxe_gwsupplier.GuidSeqNum;
                this.ProductCategory = rxe_gwsupplier.ProductCategory;
                this.InsertedBy = rxe_gwsupplier.InsertedBy;
                this.InsertedDateTime = rxe_gwsupplier.InsertedDateTime;
                this.LastChangedBy = rxe_gwsupplier.LastChangedBy;
                this.LastChangedDateTime = rxe_gwsupplier.LastChangedDateTime;
            }
        }
        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public int SupplierID { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string XRefSupplier { get; set; }

        [JsonProperty]
        public string XRefManuf { get; set; }

        [JsonProperty]
        public int GuidSeqNum { get; set; }

        [JsonProperty]
        public string ProductCategory { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Starts from the object Get returns for SeqNum, or from a new one when that is null. It
        /// then overwrites all eleven fields, so InsertedBy and InsertedDateTime also take whatever
        /// this JSON model holds, even null.
        /// </summary>
        public Zenlavo.Model.Common.RXE_GWSupplier GenerateModel()
        {
            Zenlavo.Model.Common.RXE_GWSupplier rxe_gwsupplier = Zenlavo.Model.Common.RXE_GWSupplier.Get(@SeqNum);
            if (rxe_gwsupplier == null)
            {
                rxe_gwsupplier = new Zenlavo.Model.Common.RXE_GWSupplier();
            }
            rxe_gwsupplier.SeqNum = SeqNum;
            rxe_gwsupplier.SupplierID = SupplierID;
            rxe_gwsupplier.Supplier = Supplier;
            rxe_gwsupplier.XRefSupplier = XRefSupplier;
            rxe_gwsupplier.XRefManuf = XRefManuf;
            rxe_gwsupplier.GuidSeqNum = GuidSeqNum;
            rxe_gwsupplier.ProductCategory = ProductCategory;
            rxe_gwsupplier.InsertedBy = InsertedBy;
            rxe_gwsupplier.InsertedDateTime = InsertedDateTime;
            rxe_gwsupplier.LastChangedBy = LastChangedBy;
            rxe_gwsupplier.LastChangedDateTime = LastChangedDateTime;

            return rxe_gwsupplier;
        }


        /// <summary>
        /// Returns a fixed type name and none of the field values, so its output does not tell two
        /// suppliers apart.
        /// </summary>
        public override string ToString()
        {
            return "RXE_GWSupplierJsonModel";
        }

        /// <summary>
        /// Matches on SeqNum only, so two suppliers with equal SupplierID but different SeqNum are
        /// not equal.
        /// </summary>
        public override bool Equals(object obj)
        {

            return obj != null && obj is RXE_GWSupplierJsonModel && ((RXE_GWSupplierJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Null input gives an empty list. Each element, null or not, maps to one entry in the same
        /// order.
        /// </summary>
        public static List<RXE_GWSupplierJsonModel> ToJsonModel(List<Zenlavo.Model.Common.RXE_GWSupplier> models)
        {
            List<RXE_GWSupplierJsonModel> result = new List<RXE_GWSupplierJsonModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    result.Add(new RXE_GWSupplierJsonModel(model));
                }
            }
            return result;
        }

    }
}
