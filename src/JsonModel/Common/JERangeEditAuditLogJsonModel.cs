/*
 * Converts between the JERangeEditAuditLog model and a JSON form read and written by Json.NET. The
 * public constructor copies a model's values into this class for output. Json.NET uses the private
 * constructor for input, so any key missing from the JSON keeps the default set there.
 * GenerateModel goes the other way: it fetches the model whose Seqnum matches, or makes a new one,
 * and overwrites every field from this object. ToJsonModel maps a whole list through the public
 * constructor, and Seqnum alone decides equality and hashing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel;
namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// No JsonProperty here sets an explicit name, so the JSON keys come from the property names as
    /// spelled, including Numberic; renaming a property changes the JSON this class reads and
    /// writes.
    /// </summary>
    [JsonObject]
    public class JERangeEditAuditLogJsonModel
    {
        /// <summary>
        /// Json.NET calls this private constructor when deserializing, then sets only the
        /// properties present in the JSON. These defaults therefore decide what an omitted key
        /// becomes: 0 for numbers, false for flags, an empty string for text and null for dates.
        /// </summary>
        [JsonConstructor]
        private JERangeEditAuditLogJsonModel()
        {
            Seqnum = 0;
            RangeEditType = 0;
            FieldToChange = 0;
            OriginalNumberic = 0;
            NewNumberic = 0;
            OriginalString1 = "";
            NewString1 = "";
            OriginalString2 = "";
            NewString2 = "";
            OriginalString3 = "";
            NewString3 = "";
            OriginalString4 = "";
            NewString4 = "";
            OriginalString5 = "";
            NewString5 = "";
            OriginalString6 = "";
            NewString6 = "";
            OriginalString7 = "";
            NewString7 = "";
            OriginalString8 = "";
            NewString8 = "";
            OnlyFor = false;
            EstimateNumber = "";
            EstimateDateFrom = null;
            EstimateDateTo = null;
            CustomerName = "";
            ProjectName = "";
            Model = "";
            Stores = "";
            ProductCodes = "";
            Style = "";
            ItemNumber = "";
            Color = "";
            Area = "";
            Supplier = "";
            SerialNumber = "";
            ExcludeContractPricing = false;
            NewPriceListSeqNum = 0;
            OriginalPriceListSeqNum = 0;
            NewColorSeqNum = 0;
            OriginalColorSeqNum = 0;
            CustomerSeqNum = 0;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }
        /// <summary>
        /// Starts from the same defaults through this(), then copies each value from the model. A
        /// null argument is accepted and yields an object holding only the defaults, so a null
        /// entry in the list given to ToJsonModel becomes a default-valued object instead of
        /// throwing.
        /// </summary>
        public JERangeEditAuditLogJsonModel(JERangeEditAuditLog jerangeeditauditlog) : this()
        {
            if(jerangeeditauditlog != null){
                Seqnum = jerangeeditauditlog.Seqnum;
                RangeEditType = jerangeeditauditlog.RangeEditType;
                FieldToChange = jerangeeditauditlog.FieldToChange;
                OriginalNumberic = jerangeeditauditlog.OriginalNumberic;
                NewNumberic = jerangeeditauditlog.NewNumberic;
                // Strings are copied exactly as the model holds them, so a null string on the
                // model replaces the empty-string default and is written out as null.
                OriginalString1 = jerangeeditauditlog.OriginalString1;
                NewString1 = jerangeeditauditlog.NewString1;
                OriginalString2 = jerangeeditauditlog.OriginalString2;
                NewString2 = jerangeeditauditlog.NewString2;
                OriginalString3 = jerangeeditauditlog.OriginalString3;
                NewString3 = jerangeeditauditlog.NewString3;
                OriginalString4 = jerangeeditauditlog.OriginalString4;
                NewString4 = jerangeeditauditlog.NewString4;
                OriginalString5 = jerangeeditauditlog.OriginalString5;
                NewString5 = jerangeeditauditlog.NewString5;
                OriginalString6 = jerangeeditauditlog.OriginalString6;
                NewString6 = jerangeeditauditlog.NewString6;
                OriginalString7 = jerangeeditauditlog.OriginalString7;
                NewString7 = jerangeeditauditlog.NewString7;
                OriginalString8 = jerangeeditauditlog.OriginalString8;
                NewString8 = jerangeeditauditlog.NewString8;
                OnlyFor = jerangeeditauditlog.OnlyFor;
                EstimateNumber = jerangeeditauditlog.EstimateNumber;
                EstimateDateFrom = jerangeeditauditlog.EstimateDateFrom;
                EstimateDateTo = jerangeeditauditlog.EstimateDateTo;
                CustomerName = jerangeeditauditlog.CustomerName;
                ProjectName = jerangeeditauditlog.ProjectName;
                Model = jerangeeditauditlog.Model;
                Stores = jerangeeditauditlog.Stores;
                ProductCodes = jerangeeditauditlog.ProductCodes;
                Style = jerangeeditauditlog.Style;
                ItemNumber = jerangeeditauditlog.ItemNumber;
                Color = jerangeeditauditlog.Color;
                Area = jerangeeditauditlog.Area;
                Supplier = jerangeeditauditlog.Supplier;
                SerialNumber = jerangeeditauditlog.SerialNumber;
                ExcludeContractPricing = jerangeeditauditlog.ExcludeContractPricing;
                NewPriceListSeqNum = jerangeeditauditlog.NewPriceListSeqNum;
                OriginalPriceListSeqNum = jerangeeditauditlog.OriginalPriceListSeqNum;
                NewColorSeqNum = jerangeeditauditlog.NewColorSeqNum;
                OriginalColorSeqNum = jerangeeditauditlog.OriginalColorSeqNum;
                CustomerSeqNum = jerangeeditauditlog.CustomerSeqNum;
                InsertedBy = jerangeeditauditlog.InsertedBy;
                InsertedDateTime = jerangeeditauditlog.InsertedDateTime;
                LastChangedBy = jerangeeditauditlog.LastChangedBy;
                LastChangedDateTime = jerangeeditauditlog.LastChangedDateTime;
            }
        }


        /// <summary>
        /// Seqnum is the key: GenerateModel looks the existing record up by it, and Equals and
        /// GetHashCode compare nothing else.
        /// </summary>
        [JsonProperty]
        public int Seqnum { get; set; }

        [JsonProperty]
        public int RangeEditType { get; set; }

        [JsonProperty]
        public int FieldToChange { get; set; }

        /// <summary>
        /// Both values stay doubles in each direction, and this class applies no rounding or range
        /// check to them.
        /// </summary>
        [JsonProperty]
        public double OriginalNumberic { get; set; }

        [JsonProperty]
        public double NewNumberic { get; set; }

        /// <summary>
        /// OriginalStringN and NewStringN come in eight numbered pairs, each handled one by one.
        /// Adding a pair means editing the private constructor's defaults, the copy constructor and
        /// GenerateModel together, or the new pair would be skipped in one direction.
        /// </summary>
        [JsonProperty]
        public string OriginalString1 { get; set; }

        [JsonProperty]
        public string NewString1 { get; set; }

        [JsonProperty]
        public string OriginalString2 { get; set; }

        [JsonProperty]
        public string NewString2 { get; set; }

        [JsonProperty]
        public string OriginalString3 { get; set; }

        [JsonProperty]
        public string NewString3 { get; set; }

        [JsonProperty]
        public string OriginalString4 { get; set; }

        [JsonProperty]
        public string NewString4 { get; set; }

        [JsonProperty]
        public string OriginalString5 { get; set; }

        [JsonProperty]
        public string NewString5 { get; set; }

        [JsonProperty]
        public string OriginalString6 { get; set; }

        [JsonProperty]
        public string NewString6 { get; set; }

        [JsonProperty]
        public string OriginalString7 { get; set; }

        [JsonProperty]
        public string NewString7 { get; set; }

        [JsonProperty]
        public string OriginalString8 { get; set; }

        [JsonProperty]
        public string NewString8 { get; set; }

        [JsonProperty]
        public bool OnlyFor { get; set; }

        [JsonProperty]
        public string EstimateNumber { get; set; }

        /// <summary>
        /// Date is the application's own type, not DateTime. The ZenlavoDateConverter attribute
        /// controls its JSON form, so removing the attribute would change how this field reads and
        /// writes.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstimateDateFrom { get; set; }

        /// <summary>
        /// Uses the same converter as EstimateDateFrom and, like it, stays null when the JSON omits
        /// the key.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date EstimateDateTo { get; set; }

        [JsonProperty]
        public string CustomerName { get; set; }

        [JsonProperty]
        public string ProjectName { get; set; }

        [JsonProperty]
        public string Model { get; set; }

        [JsonProperty]
        public string Stores { get; set; }

        [JsonProperty]
        public string ProductCodes { get; set; }

        [JsonProperty]
        public string Style { get; set; }

        [JsonProperty]
        public string ItemNumber { get; set; }

        [JsonProperty]
        public string Color { get; set; }

        [JsonProperty]
        public string Area { get; set; }

        [JsonProperty]
        public string Supplier { get; set; }

        [JsonProperty]
        public string SerialNumber { get; set; }

        [JsonProperty]
        public bool ExcludeContractPricing { get; set; }

        [JsonProperty]
        public int NewPriceListSeqNum { get; set; }

        [JsonProperty]
        public int OriginalPriceListSeqNum { get; set; }

        [JsonProperty]
        public int NewColorSeqNum { get; set; }

        [JsonProperty]
        public int OriginalColorSeqNum { get; set; }

        [JsonProperty]
        public int CustomerSeqNum { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        /// <summary>
        /// GenerateModel copies the audit fields back like any other value. JSON that omits them
        /// therefore resets an existing record's InsertedBy and LastChangedBy to empty strings and
        /// its two times to null.
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        

        /// <summary>
        /// Builds the model from this object. It first asks JERangeEditAuditLog.Get for a record
        /// with this Seqnum, so an update edits that object. Whatever Get returns is changed in
        /// place, and this method makes no save call itself.
        /// </summary>
        public JERangeEditAuditLog GenerateModel(){
            JERangeEditAuditLog jerangeeditauditlog = JERangeEditAuditLog.Get(Seqnum);
            
            // No match was found, so a fresh model is used; it still receives every value below,
            // including the Seqnum that had no match.
            if(jerangeeditauditlog == null){
                jerangeeditauditlog = new JERangeEditAuditLog();
            }

            // Every field is assigned unconditionally, so stored values are replaced, not merged.
            // Example: if the incoming JSON left out CustomerName, it stayed "" from the private
            // constructor, and an existing record's CustomerName becomes "" here.
            jerangeeditauditlog.Seqnum = Seqnum;
            jerangeeditauditlog.RangeEditType = RangeEditType;
            jerangeeditauditlog.FieldToChange = FieldToChange;
            jerangeeditauditlog.OriginalNumberic = OriginalNumberic;
            jerangeeditauditlog.NewNumberic = NewNumberic;
            jerangeeditauditlog.OriginalString1 = OriginalString1;
            jerangeeditauditlog.NewString1 = NewString1;
            jerangeeditauditlog.OriginalString2 = OriginalString2;
            jerangeeditauditlog.NewString2 = NewString2;
            jerangeeditauditlog.OriginalString3 = OriginalString3;
            jerangeeditauditlog.NewString3 = NewString3;
            jerangeeditauditlog.OriginalString4 = OriginalString4;
            jerangeeditauditlog.NewString4 = NewString4;
            jerangeeditauditlog.OriginalString5 = OriginalString5;
            jerangeeditauditlog.NewString5 = NewString5;
            jerangeeditauditlog.OriginalString6 = OriginalString6;
            jerangeeditauditlog.NewString6 = NewString6;
            jerangeeditauditlog.OriginalString7 = OriginalString7;
            jerangeeditauditlog.NewString7 = NewString7;
            jerangeeditauditlog.OriginalString8 = OriginalString8;
            jerangeeditauditlog.NewString8 = NewString8;
            jerangeeditauditlog.OnlyFor = OnlyFor;
            jerangeeditauditlog.EstimateNumber = EstimateNumber;
            jerangeeditauditlog.EstimateDateFrom = EstimateDateFrom;
            jerangeeditauditlog.EstimateDateTo = EstimateDateTo;
            jerangeeditauditlog.CustomerName = CustomerName;
            jerangeeditauditlog.ProjectName = ProjectName;
            jerangeeditauditlog.Model = Model;
            jerangeeditauditlog.Stores = Stores;
            jerangeeditauditlog.ProductCodes = ProductCodes;
            jerangeeditauditlog.Style = Style;
            jerangeeditauditlog.ItemNumber = ItemNumber;
            jerangeeditauditlog.Color = Color;
            jerangeeditauditlog.Area = Area;
            jerangeeditauditlog.Supplier = Supplier;
            jerangeeditauditlog.SerialNumber = SerialNumber;
            jerangeeditauditlog.ExcludeContractPricing = ExcludeContractPricing;
            jerangeeditauditlog.NewPriceListSeqNum = NewPriceListSeqNum;
            jerangeeditauditlog.OriginalPriceListSeqNum = OriginalPriceListSeqNum;
            jerangeeditauditlog.NewColorSeqNum = NewColorSeqNum;
            jerangeeditauditlog.OriginalColorSeqNum = OriginalColorSeqNum;
            jerangeeditauditlog.CustomerSeqNum = CustomerSeqNum;
            jerangeeditauditlog.InsertedBy = InsertedBy;
            jerangeeditauditlog.InsertedDateTime = InsertedDateTime;
            jerangeeditauditlog.LastChangedBy = LastChangedBy;
            jerangeeditauditlog.LastChangedDateTime = LastChangedDateTime;

            return jerangeeditauditlog;
        }

        /// <summary>
        /// Returns the fixed type name only, with no field values, so printing an instance shows no
        /// record data.
        /// </summary>
        public override string ToString(){
            return "JERangeEditAuditLogJsonModel";
        }

        /// <summary>
        /// Equality looks only at Seqnum. Two objects whose other fields differ are equal if their
        /// Seqnum matches, and two objects both still at the default Seqnum of 0 are equal too.
        /// Changing this without changing GetHashCode would break Dictionary and HashSet lookups.
        /// </summary>
        public override bool Equals(object obj){
            return obj != null && obj is JERangeEditAuditLogJsonModel && ((JERangeEditAuditLogJsonModel)obj).Seqnum == Seqnum;
        }

        /// <summary>
        /// Hashes only Seqnum, matching Equals. Because Seqnum has a public setter, changing it
        /// after the object is stored in a hash-based collection leaves the object unreachable
        /// under its new value.
        /// </summary>
        public override int GetHashCode(){
            return Seqnum.GetHashCode();
        }

        /// <summary>
        /// Maps each model in list order, giving exactly one output entry per input entry. A null
        /// list gives an empty list and never null, so callers can serialize the result without a
        /// check.
        /// </summary>
        public static List<JERangeEditAuditLogJsonModel> ToJsonModel(List<JERangeEditAuditLog> models){
            List<JERangeEditAuditLogJsonModel> result = new List<JERangeEditAuditLogJsonModel>();

            if(models != null){
                foreach(JERangeEditAuditLog jerangeeditauditlog in models){
                    result.Add(new JERangeEditAuditLogJsonModel(jerangeeditauditlog));
                }
            }

            return result;
        }


    }
}
