/*
 * Carries a BaseHead record of amounts, codes and location strings between the domain model and
 * JSON. Data comes in through the public constructor, which copies each model field. It goes back
 * out through GenerateModel, which looks up the model by SeqNum and overwrites every field from
 * this object. Json.NET builds and fills instances through the private constructor, so its
 * defaults decide what absent JSON keys become. Equality, hashing and the lookup all key on SeqNum
 * alone.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Each member carries [JsonProperty] with no name, so JSON keys follow the C# property names,
    /// underscores included, unless serializer settings rename them.
    /// </summary>
    [JsonObject]
    public class BaseHeadJsonModel
    {
        /// <summary>
        /// These defaults also apply to every Json.NET deserialization. A body missing Labor or
        /// Job_State yields 0 or an empty string, not null. ChangeOrder starts false, and
        /// DateCreated and both audit timestamps start null.
        /// </summary>
        [JsonConstructor]
        private BaseHeadJsonModel()
        {
            SeqNum = 0;
            DateCreated = null;
            CreatedBy = "";
            HeaderSeqNum = 0;
            Inv_Num = "";
            Inv_Type = "";
            Control_Num = "";
            BGHeadSeqNum = 0;
            Mat_Only = 0;
            Labor = 0;
            MiscCharge = 0;
            CC_Tax = 0;
            MiscTax = 0;
            Inv_Total = 0;
            Grand_Inv_Total = 0;
            Disc_Amt = 0;
            Total_FC_Charge = 0;
            FC_Current = 0;
            ChangeOrder = false;
            Store = 0;
            Job_City = "";
            Job_State = "";
            Job_Zip = "";
            Tax_Status = "";
            BaselineOrigin = "";
            CMMProjID = 0;
            Overages = 0;
            AddOns = 0;
            CreditMemos = 0;
            CARecycleFee = 0;
            Expenses = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// Copies each field one-to-one with no rounding, trimming or length checks. A string
        /// longer than its summary's column size, such as a three-letter Job_State against Char(2),
        /// passes through unchanged.
        /// </summary>
        public BaseHeadJsonModel(Zenlavo.Model.Common.BaseHead basehead)
            : this()
        {
            // A null basehead leaves the private constructor's defaults, so the result is a blank
            // record with SeqNum 0 rather than an exception.
            if (basehead != null)
            {
                SeqNum = basehead.SeqNum;
                // DateCreated may be null. It alone is serialized through ZenlavoDateConverter,
                // while InsertedDateTime and LastChangedDateTime use Json.NET's own DateTime
                // handling.
                DateCreated = basehead.DateCreated;
                CreatedBy = basehead.CreatedBy;
                HeaderSeqNum = basehead.HeaderSeqNum;
                Inv_Num = basehead.Inv_Num;
                Inv_Type = basehead.Inv_Type;
                Control_Num = basehead.Control_Num;
                BGHeadSeqNum = basehead.BGHeadSeqNum;
                Mat_Only = basehead.Mat_Only;
                Labor = basehead.Labor;
                MiscCharge = basehead.MiscCharge;
                CC_Tax = basehead.CC_Tax;
                MiscTax = basehead.MiscTax;
                Inv_Total = basehead.Inv_Total;
                Grand_Inv_Total = basehead.Grand_Inv_Total;
                Disc_Amt = basehead.Disc_Amt;
                Total_FC_Charge = basehead.Total_FC_Charge;
                FC_Current = basehead.FC_Current;
                // ChangeOrder maps the Bit column noted in its summary to a C# bool, so the JSON
                // carries true or false for it.
                ChangeOrder = basehead.ChangeOrder;
                Store = basehead.Store;
                Job_City = basehead.Job_City;
                Job_State = basehead.Job_State;
                Job_Zip = basehead.Job_Zip;
                Tax_Status = basehead.Tax_Status;
                BaselineOrigin = basehead.BaselineOrigin;
                CMMProjID = basehead.CMMProjID;
                Overages = basehead.Overages;
                AddOns = basehead.AddOns;
                CreditMemos = basehead.CreditMemos;
                CARecycleFee = basehead.CARecycleFee;
                Expenses = basehead.Expenses;
                InsertedBy = basehead.InsertedBy;
                InsertedDateTime = basehead.InsertedDateTime;
                LastChangedBy = basehead.LastChangedBy;
                LastChangedDateTime = basehead.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        [JsonProperty, JsonConverter(typeof(Zenlavo.JsonModel.Converters.ZenlavoDateConverter))]
        public Zenlavo.Model.Types.Date DateCreated { get; set; }

        /// <summary>
        /// Varchar(30)
        /// </summary>
        [JsonProperty]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int HeaderSeqNum { get; set; }

        /// <summary>
        /// Char(10)
        /// </summary>
        [JsonProperty]
        public string Inv_Num { get; set; }

        /// <summary>
        /// Char(1)
        /// </summary>
        [JsonProperty]
        public string Inv_Type { get; set; }

        /// <summary>
        /// Char(12)
        /// </summary>
        [JsonProperty]
        public string Control_Num { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int BGHeadSeqNum { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Mat_Only { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Labor { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double MiscCharge { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double CC_Tax { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double MiscTax { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Inv_Total { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Grand_Inv_Total { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Disc_Amt { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Total_FC_Charge { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double FC_Current { get; set; }

        /// <summary>
        /// Bit
        /// </summary>
        [JsonProperty]
        public Boolean ChangeOrder { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int Store { get; set; }

        /// <summary>
        /// Varchar(3)
        /// </summary>
        [JsonProperty]
        public string Job_City { get; set; }

        /// <summary>
        /// Char(2)
        /// </summary>
        [JsonProperty]
        public string Job_State { get; set; }

        /// <summary>
        /// Char(11)
        /// </summary>
        [JsonProperty]
        public string Job_Zip { get; set; }

        /// <summary>
        /// Char(1)
        /// </summary>
        [JsonProperty]
        public string Tax_Status { get; set; }

        /// <summary>
        /// Varchar(20)
        /// </summary>
        [JsonProperty]
        public string BaselineOrigin { get; set; }

        /// <summary>
        /// Int
        /// </summary>
        [JsonProperty]
        public int CMMProjID { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Overages { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double AddOns { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double CreditMemos { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double CARecycleFee { get; set; }

        /// <summary>
        /// Float
        /// </summary>
        [JsonProperty]
        public double Expenses { get; set; }

        /// <summary>
        /// Inserted by
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }

        /// <summary>
        /// Inserted datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        /// <summary>
        /// Last changed by
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }

        /// <summary>
        /// Last changed datetime (UTC)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }


        /// <summary>
        /// Generate a model from the JSON model
        /// </summary>
        public Zenlavo.Model.Common.BaseHead GenerateModel()
        {
            // SeqNum is the lookup key, so the JSON must carry the stored record's SeqNum for its
            // values to land on that record; a default-built object passes 0.
            Zenlavo.Model.Common.BaseHead model = Zenlavo.Model.Common.BaseHead.Get(SeqNum);

            // Only a null result from Get leads to a new BaseHead, which then receives this
            // object's SeqNum and every other value below.
            if (model == null)
            {
                model = new Zenlavo.Model.Common.BaseHead();
            }

            // Every property is overwritten, audit fields included, so omitted JSON keys do not
            // leave stored values alone. If the stored Labor is 120.5 and the JSON lacks Labor,
            // the default 0 is written over it.
            model.SeqNum = this.SeqNum;
            model.DateCreated = this.DateCreated;
            model.CreatedBy = this.CreatedBy;
            model.HeaderSeqNum = this.HeaderSeqNum;
            model.Inv_Num = this.Inv_Num;
            model.Inv_Type = this.Inv_Type;
            model.Control_Num = this.Control_Num;
            model.BGHeadSeqNum = this.BGHeadSeqNum;
            model.Mat_Only = this.Mat_Only;
            model.Labor = this.Labor;
            model.MiscCharge = this.MiscCharge;
            model.CC_Tax = this.CC_Tax;
            model.MiscTax = this.MiscTax;
            // Inv_Total and Grand_Inv_Total are copied as sent; nothing here recomputes them from
            // Mat_Only, Labor, MiscCharge, CC_Tax or MiscTax.
            model.Inv_Total = this.Inv_Total;
            model.Grand_Inv_Total = this.Grand_Inv_Total;
            model.Disc_Amt = this.Disc_Amt;
            model.Total_FC_Charge = this.Total_FC_Charge;
            model.FC_Current = this.FC_Current;
            model.ChangeOrder = this.ChangeOrder;
            model.Store = this.Store;
            model.Job_City = this.Job_City;
            model.Job_State = this.Job_State;
            model.Job_Zip = this.Job_Zip;
            model.Tax_Status = this.Tax_Status;
            model.BaselineOrigin = this.BaselineOrigin;
            model.CMMProjID = this.CMMProjID;
            model.Overages = this.Overages;
            model.AddOns = this.AddOns;
            model.CreditMemos = this.CreditMemos;
            model.CARecycleFee = this.CARecycleFee;
            model.Expenses = this.Expenses;
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            // When Get returned a model, this is that same instance with its fields replaced, not
            // a copy.
            return model;
        }

        public override String ToString()
        {
            // Only the type name is returned, so logs and debugger views show no field values, not
            // even SeqNum.
            return "BaseHeadJsonModel";
        }

        public override Boolean Equals(Object obj)
        {
            // Equality rests on SeqNum alone, and the is test also accepts subclasses. Two objects
            // with SeqNum 12 but different Inv_Total compare equal.
            return obj != null && obj is BaseHeadJsonModel && ((BaseHeadJsonModel)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Matches Equals by hashing SeqNum only. Changing SeqNum while the object sits in a
            // HashSet or serves as a Dictionary key leaves it under the old hash.
            return SeqNum.GetHashCode();
        }

        public static List<BaseHeadJsonModel> ToJsonModel(List<Zenlavo.Model.Common.BaseHead> models)
        {
            // A null models list yields this empty list, never null, so callers can serialize the
            // result directly.
            List<BaseHeadJsonModel> jsonModels = new List<BaseHeadJsonModel>();

            if (models != null)
            {
                // Output order follows input order one for one, and a null element becomes a
                // default-valued entry rather than being skipped.
                foreach (Zenlavo.Model.Common.BaseHead model in models)
                {
                    jsonModels.Add(new BaseHeadJsonModel(model));
                }
            }

            return jsonModels;
        }
    }
}
