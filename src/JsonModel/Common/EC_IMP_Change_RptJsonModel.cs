/*
 * Wraps EC_IMP_Change_Rpt records for JSON through Newtonsoft.Json. Values come in through the
 * constructors or ToJsonModel and go back out through GenerateModel, onto the record Get returns
 * for SeqNum or onto a new one. Most fields here are nullable and default to null rather than ""
 * or 0, so a field absent from the JSON comes out null. SeqNum is the key for lookup, equality and
 * hashing, and the two Date fields use ZenlavoDateConverter.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Types;
    using Newtonsoft.Json;
    using Zenlavo.JsonModel.Converters;

    [JsonObject]
    public class EC_IMP_Change_RptJsonModel
    {
        /// <summary>
        /// Newtonsoft runs this, then assigns only the properties present in the JSON. When
        /// missing, every field except SeqNum, InsertedBy and LastChangedBy stays null; those three
        /// default to 0 and "".
        /// </summary>
        [JsonConstructor]
        private EC_IMP_Change_RptJsonModel()
        {
            SeqNum = 0;
            Style = null;
            StyleNum = null;
            Supplier = null;
            InfoAction = null;
            CostChange = null;
            ColorsAdded = null;
            InActiveDate = null;
            FOBPoint = null;
            SenderID = null;
            Account = null;
            FileInfo = null;
            CostType = null;
            OldCost = null;
            NewCost = null;
            PercentChange = null;
            PRP = null;
            DFrom = null;
            DTo = null;
            ProdSeqNum = null;
            ImportDate = null;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// With a null record the result keeps the defaults from this(), so SeqNum is 0 and nearly
        /// every other value is null.
        /// </summary>
        public EC_IMP_Change_RptJsonModel(EC_IMP_Change_Rpt ec_imp_change_rpt) :
            this()
        {
            if (ec_imp_change_rpt != null)
            {
                SeqNum = ec_imp_change_rpt.SeqNum;
                Style = ec_imp_change_rpt.Style;
                StyleNum = ec_imp_change_rpt.StyleNum;
                Supplier = ec_imp_change_rpt.Supplier;
                InfoAction = ec_imp_change_rpt.InfoAction;
                CostChange = ec_imp_change_rpt.CostChange;
                ColorsAdded = ec_imp_change_rpt.ColorsAdded;
                InActiveDate = ec_imp_change_rpt.InActiveDate;
                FOBPoint = ec_imp_change_rpt.FOBPoint;
                SenderID = ec_imp_change_rpt.SenderID;
                Account = ec_imp_change_rpt.Account;
                FileInfo = ec_imp_change_rpt.FileInfo;
                CostType = ec_imp_change_rpt.CostType;
                OldCost = ec_imp_change_rpt.OldCost;
                NewCost = ec_imp_change_rpt.NewCost;
                PercentChange = ec_imp_change_rpt.PercentChange;
                PRP = ec_imp_change_rpt.PRP;
                DFrom = ec_imp_change_rpt.DFrom;
                DTo = ec_imp_change_rpt.DTo;
                ProdSeqNum = ec_imp_change_rpt.ProdSeqNum;
                ImportDate = ec_imp_change_rpt.ImportDate;
                InsertedBy = ec_imp_change_rpt.InsertedBy;
                InsertedDateTime = ec_imp_change_rpt.InsertedDateTime;
                LastChangedBy = ec_imp_change_rpt.LastChangedBy;
                LastChangedDateTime = ec_imp_change_rpt.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string StyleNum { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        /// <summary>
        /// InfoAction, CostChange and PRP are bool?, so JSON can carry true, false or null, and
        /// null is also what a missing field leaves.
        /// </summary>
        [JsonProperty]
        public bool? InfoAction { get; set; }

        [JsonProperty]
        public bool? CostChange { get; set; }

        [JsonProperty]
        public int? ColorsAdded { get; set; }

        /// <summary>
        /// InActiveDate and ImportDate are Date values serialized by ZenlavoDateConverter, which
        /// has to handle the null they start with.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date InActiveDate { get; set; }

        [JsonProperty]
        public string FOBPoint { get; set; }

        [JsonProperty]
        public string SenderID { get; set; }

        [JsonProperty]
        public string Account { get; set; }

        [JsonProperty]
        public string FileInfo { get; set; }

        [JsonProperty]
        public string CostType { get; set; }

        /// <summary>
        /// OldCost, NewCost and PercentChange are float? values. They are copied as given, and this
        /// class does not compute PercentChange from the two costs.
        /// </summary>
        [JsonProperty]
        public float? OldCost { get; set; }

        [JsonProperty]
        public float? NewCost { get; set; }

        [JsonProperty]
        public float? PercentChange { get; set; }

        [JsonProperty]
        public bool? PRP { get; set; }

        /// <summary>
        /// DFrom and DTo are plain strings and bypass the Date converter, so their JSON text is
        /// copied unchanged.
        /// </summary>
        [JsonProperty]
        public string DFrom { get; set; }

        [JsonProperty]
        public string DTo { get; set; }

        [JsonProperty]
        public int? ProdSeqNum { get; set; }

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ImportDate { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public EC_IMP_Change_Rpt GenerateModel()
        {
            // If Get returns null a new record is created. The lines below then copy all
            // twenty-five values, so a null in the JSON replaces the matching field on an existing
            // record.
            EC_IMP_Change_Rpt model = EC_IMP_Change_Rpt.Get(SeqNum);
            if (null == model)
                model = new EC_IMP_Change_Rpt();
            model.SeqNum = SeqNum;
            model.Style = Style;
            model.StyleNum = StyleNum;
            model.Supplier = Supplier;
            model.InfoAction = InfoAction;
            model.CostChange = CostChange;
            model.ColorsAdded = ColorsAdded;
            model.InActiveDate = InActiveDate;
            model.FOBPoint = FOBPoint;
            model.SenderID = SenderID;
            model.Account = Account;
            model.FileInfo = FileInfo;
            model.CostType = CostType;
            model.OldCost = OldCost;
            model.NewCost = NewCost;
            model.PercentChange = PercentChange;
            model.PRP = PRP;
            model.DFrom = DFrom;
            model.DTo = DTo;
            model.ProdSeqNum = ProdSeqNum;
            model.ImportDate = ImportDate;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        /// <summary>
        /// Returns only the type name, not any field values.
        /// </summary>
        public override string ToString()
        {
            return "EC_IMP_Change_RptJsonModel";
        }

        /// <summary>
        /// Equality rests on SeqNum alone: two reports with SeqNum 3 but different Style or NewCost
        /// compare equal, and null gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return (obj is EC_IMP_Change_RptJsonModel)
                && (((EC_IMP_Change_RptJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Uses the same single key as Equals so equal objects hash alike; SeqNum must not change
        /// while the object is in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list gives an empty list; order is kept, and each entry, null or not, becomes a
        /// new JSON model.
        /// </summary>
        public static List<EC_IMP_Change_RptJsonModel> ToJsonModel(List<EC_IMP_Change_Rpt> models)
        {
            List<EC_IMP_Change_RptJsonModel> modelsJson = new List<EC_IMP_Change_RptJsonModel>();
            if (null != models)
            {
                foreach(EC_IMP_Change_Rpt model in models)
                {
                    modelsJson.Add(new EC_IMP_Change_RptJsonModel(model));
                }
            }
            return modelsJson;
        }
    }
}
