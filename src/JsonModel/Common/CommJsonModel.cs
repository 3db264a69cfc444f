/*
 * Converts commission schedule records between the domain Comm model and a JSON shape for
 * Newtonsoft.Json, renaming and rescaling fields on the way. The public constructor and
 * ToJsonModel turn models into JSON objects. They multiply the sixteen Percentage values and the
 * sixteen commission percents by 100, and they turn the two stored base-type codes into enums
 * through the helper classes. GenerateModel reverses this on a model looked up by SeqNum: it
 * divides by 100, narrows to float and converts the enums back with ToDatabase. Equality and
 * hashing use SeqNum alone.
 */
namespace Zenlavo.JsonModel.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    using Zenlavo.JsonModel.Converters;
    using Zenlavo.Model.Flags;

    [JsonObject]
    public class CommJsonModel
    {
        /// <summary>
        /// Json.NET builds instances through this constructor and then sets only the properties
        /// present in the JSON, so missing ones keep these values: false flags, zero amounts, empty
        /// strings and Unknown for both enum types. A null model passed to the public constructor
        /// also ends up with these values.
        /// </summary>
        [JsonConstructor]
        private CommJsonModel()
        {
            this.SeqNum = 0;
            this.Active = false;
            this.NewResid = false;
            this.Retail = false;
            this.Commercial = false;
            this.Description = "";
            this.Splits = 0;
            this.Percentage1 = 0;
            this.Percentage2 = 0;
            this.Percentage3 = 0;
            this.Percentage4 = 0;
            this.Percentage5 = 0;
            this.Percentage6 = 0;
            this.Percentage7 = 0;
            this.Percentage8 = 0;
            this.Percentage9 = 0;
            this.Percentage10 = 0;
            this.Percentage11 = 0;
            this.Percentage12 = 0;
            this.Percentage13 = 0;
            this.Percentage14 = 0;
            this.Percentage15 = 0;
            this.Percentage16 = 0;
            this.CommissionPercent1 = 0;
            this.CommissionPercent2 = 0;
            this.CommissionPercent3 = 0;
            this.CommissionPercent4 = 0;
            this.CommissionPercent5 = 0;
            this.CommissionPercent6 = 0;
            this.CommissionPercent7 = 0;
            this.CommissionPercent8 = 0;
            this.CommissionPercent9 = 0;
            this.CommissionPercent10 = 0;
            this.CommissionPercent11 = 0;
            this.CommissionPercent12 = 0;
            this.CommissionPercent13 = 0;
            this.CommissionPercent14 = 0;
            this.CommissionPercent15 = 0;
            this.CommissionPercent16 = 0;
            this.CommissionBaseType = CommissionScheduleBaseType.Unknown;
            this.CBPercentType = CommissionScheduleBasePercentType.Unknown;
            this.InsertedBy = "";
            this.InsertedDateTime = default(DateTime?);
            this.LastChangedBy = "";
            this.LastChangedDateTime = default(DateTime?);

        }

        /// <summary>
        /// Field names differ from the model here: NewResid reads New_Resid and CommissionPercentN
        /// reads Comm_PercN. Each percentage is multiplied by 100, so a stored 0.05 is sent as 5
        /// and a stored 1 as 100. GenerateModel divides by 100, and the two must change together or
        /// values grow or shrink a hundredfold on each round trip.
        /// </summary>
        public CommJsonModel(Zenlavo.Model.Common.Comm comm)
            : this()
        {
            if (comm != null)
            {
                this.SeqNum = comm.SeqNum;
                this.Active = comm.Active;
                this.NewResid = comm.New_Resid;
                this.Retail = comm.Retail;
                this.Commercial = comm.Commercial;
                this.Description = comm.Description;
                this.Splits = comm.Splits;
                this.Percentage1 = comm.Percentage1 * 100;
                this.Percentage2 = comm.Percentage2 * 100;
                this.Percentage3 = comm.Percentage3 * 100;
                this.Percentage4 = comm.Percentage4 * 100;
                this.Percentage5 = comm.Percentage5 * 100;
                this.Percentage6 = comm.Percentage6 * 100;
                this.Percentage7 = comm.Percentage7 * 100;
                this.Percentage8 = comm.Percentage8 * 100;
                this.Percentage9 = comm.Percentage9 * 100;
                this.Percentage10 = comm.Percentage10 * 100;
                this.Percentage11 = comm.Percentage11 * 100;
                this.Percentage12 = comm.Percentage12 * 100;
                this.Percentage13 = comm.Percentage13 * 100;
                this.Percentage14 = comm.Percentage14 * 100;
                this.Percentage15 = comm.Percentage15 * 100;
                this.Percentage16 = comm.Percentage16 * 100;
                this.CommissionPercent1 = comm.Comm_Perc1 * 100;
                this.CommissionPercent2 = comm.Comm_Perc2 * 100;
                this.CommissionPercent3 = comm.Comm_Perc3 * 100;
                this.CommissionPercent4 = comm.Comm_Perc4 * 100;
                this.CommissionPercent5 = comm.Comm_Perc5 * 100;
                this.CommissionPercent6 = comm.Comm_Perc6 * 100;
                this.CommissionPercent7 = comm.Comm_Perc7 * 100;
                this.CommissionPercent8 = comm.Comm_Perc8 * 100;
                this.CommissionPercent9 = comm.Comm_Perc9 * 100;
                this.CommissionPercent10 = comm.Comm_Perc10 * 100;
                this.CommissionPercent11 = comm.Comm_Perc11 * 100;
                this.CommissionPercent12 = comm.Comm_Perc12 * 100;
                this.CommissionPercent13 = comm.Comm_Perc13 * 100;
                this.CommissionPercent14 = comm.Comm_Perc14 * 100;
                this.CommissionPercent15 = comm.Comm_Perc15 * 100;
                this.CommissionPercent16 = comm.Comm_Perc16 * 100;
                // Stored codes become enum values through the FromDatabase helpers, and
                // GenerateModel uses the matching ToDatabase helpers. The two must stay inverse
                // for a round trip to keep the stored code.
                this.CommissionBaseType = CommissionScheduleBaseTypeHelper.FromDatabase(comm.Comm_Base_Type);
                this.CBPercentType = CommissionScheduleBasePercentTypeHelper.FromDatabase(comm.CB_Perc_Type);
                this.InsertedBy = comm.InsertedBy;
                this.InsertedDateTime = comm.InsertedDateTime;
                this.LastChangedBy = comm.LastChangedBy;
                this.LastChangedDateTime = comm.LastChangedDateTime;

            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }

        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public bool NewResid { get; set; }

        [JsonProperty]
        public bool Retail { get; set; }

        [JsonProperty]
        public bool Commercial { get; set; }

        [JsonProperty]
        public string Description { get; set; }

        [JsonProperty]
        public int Splits { get; set; }

        /// <summary>
        /// Holds a value in whole-percent units, 100 times the stored fraction. The same applies to
        /// Percentage2 through Percentage16 and to CommissionPercent1 through CommissionPercent16.
        /// </summary>
        [JsonProperty]
        public double Percentage1 { get; set; }

        [JsonProperty]
        public double Percentage2 { get; set; }

        [JsonProperty]
        public double Percentage3 { get; set; }

        [JsonProperty]
        public double Percentage4 { get; set; }

        [JsonProperty]
        public double Percentage5 { get; set; }

        [JsonProperty]
        public double Percentage6 { get; set; }

        [JsonProperty]
        public double Percentage7 { get; set; }

        [JsonProperty]
        public double Percentage8 { get; set; }

        [JsonProperty]
        public double Percentage9 { get; set; }

        [JsonProperty]
        public double Percentage10 { get; set; }

        [JsonProperty]
        public double Percentage11 { get; set; }

        [JsonProperty]
        public double Percentage12 { get; set; }

        [JsonProperty]
        public double Percentage13 { get; set; }

        [JsonProperty]
        public double Percentage14 { get; set; }

        [JsonProperty]
        public double Percentage15 { get; set; }

        [JsonProperty]
        public double Percentage16 { get; set; }

        [JsonProperty]
        public double CommissionPercent1 { get; set; }

        [JsonProperty]
        public double CommissionPercent2 { get; set; }

        [JsonProperty]
        public double CommissionPercent3 { get; set; }

        [JsonProperty]
        public double CommissionPercent4 { get; set; }

        [JsonProperty]
        public double CommissionPercent5 { get; set; }

        [JsonProperty]
        public double CommissionPercent6 { get; set; }

        [JsonProperty]
        public double CommissionPercent7 { get; set; }

        [JsonProperty]
        public double CommissionPercent8 { get; set; }

        [JsonProperty]
        public double CommissionPercent9 { get; set; }

        [JsonProperty]
        public double CommissionPercent10 { get; set; }

        [JsonProperty]
        public double CommissionPercent11 { get; set; }

        [JsonProperty]
        public double CommissionPercent12 { get; set; }

        [JsonProperty]
        public double CommissionPercent13 { get; set; }

        [JsonProperty]
        public double CommissionPercent14 { get; set; }

        [JsonProperty]
        public double CommissionPercent15 { get; set; }

        [JsonProperty]
        public double CommissionPercent16 { get; set; }

        /// <summary>
        /// The attribute passes CommissionScheduleBaseType.Unknown as the argument to
        /// ZenlavoEnumConverter's constructor. This is the same value the private constructor sets
        /// as the default.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CommissionScheduleBaseType.Unknown)]
        public CommissionScheduleBaseType CommissionBaseType { get; set; }

        /// <summary>
        /// Same converter setup as CommissionBaseType, with the percent-type enum's Unknown value
        /// as the argument.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), CommissionScheduleBasePercentType.Unknown)]
        public CommissionScheduleBasePercentType CBPercentType { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Loads the stored Comm by SeqNum, or creates one when Get returns null, then overwrites
        /// each mapped field from this object. The object that Get returned is the one changed and
        /// returned, so callers holding it see the new values.
        /// </summary>
        public Zenlavo.Model.Common.Comm GenerateModel()
        {
            Zenlavo.Model.Common.Comm model = Zenlavo.Model.Common.Comm.Get(this.SeqNum);
            if (model == null)
            {
                model = new Zenlavo.Model.Common.Comm();
            }

            model.SeqNum = this.SeqNum;
            model.Active = this.Active;
            model.New_Resid = this.NewResid;
            model.Retail = this.Retail;
            model.Commercial = this.Commercial;
            model.Description = this.Description;
            model.Splits = this.Splits;
            // Divides by 100 before narrowing to float. A JSON value of 12.5 becomes 0.125, and a
            // value like 33.3 becomes 0.333 rounded to single precision, so sending it out again
            // may not give exactly 33.3.
            model.Percentage1 = (float)(this.Percentage1 / 100);
            model.Percentage2 = (float)(this.Percentage2 / 100);
            model.Percentage3 = (float)(this.Percentage3 / 100);
            model.Percentage4 = (float)(this.Percentage4 / 100);
            model.Percentage5 = (float)(this.Percentage5 / 100);
            model.Percentage6 = (float)(this.Percentage6 / 100);
            model.Percentage7 = (float)(this.Percentage7 / 100);
            model.Percentage8 = (float)(this.Percentage8 / 100);
            model.Percentage9 = (float)(this.Percentage9 / 100);
            model.Percentage10 = (float)(this.Percentage10 / 100);
            model.Percentage11 = (float)(this.Percentage11 / 100);
            model.Percentage12 = (float)(this.Percentage12 / 100);
            model.Percentage13 = (float)(this.Percentage13 / 100);
            model.Percentage14 = (float)(this.Percentage14 / 100);
            model.Percentage15 = (float)(this.Percentage15 / 100);
            model.Percentage16 = (float)(this.Percentage16 / 100);
            model.Comm_Perc1 = (float)(this.CommissionPercent1 / 100);
            model.Comm_Perc2 = (float)(this.CommissionPercent2 / 100);
            model.Comm_Perc3 = (float)(this.CommissionPercent3 / 100);
            model.Comm_Perc4 = (float)(this.CommissionPercent4 / 100);
            model.Comm_Perc5 = (float)(this.CommissionPercent5 / 100);
            model.Comm_Perc6 = (float)(this.CommissionPercent6 / 100);
            model.Comm_Perc7 = (float)(this.CommissionPercent7 / 100);
            model.Comm_Perc8 = (float)(this.CommissionPercent8 / 100);
            model.Comm_Perc9 = (float)(this.CommissionPercent9 / 100);
            model.Comm_Perc10 = (float)(this.CommissionPercent10 / 100);
            model.Comm_Perc11 = (float)(this.CommissionPercent11 / 100);
            model.Comm_Perc12 = (float)(this.CommissionPercent12 / 100);
            model.Comm_Perc13 = (float)(this.CommissionPercent13 / 100);
            model.Comm_Perc14 = (float)(this.CommissionPercent14 / 100);
            model.Comm_Perc15 = (float)(this.CommissionPercent15 / 100);
            model.Comm_Perc16 = (float)(this.CommissionPercent16 / 100);
            // Enums go back to stored codes through ToDatabase. A JSON object without these fields
            // carries Unknown, so what gets stored is whatever ToDatabase gives for Unknown.
            model.Comm_Base_Type = CommissionScheduleBaseTypeHelper.ToDatabase(this.CommissionBaseType);
            model.CB_Perc_Type = CommissionScheduleBasePercentTypeHelper.ToDatabase(this.CBPercentType);
            model.InsertedBy = this.InsertedBy;
            model.InsertedDateTime = this.InsertedDateTime;
            model.LastChangedBy = this.LastChangedBy;
            model.LastChangedDateTime = this.LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "CommJsonModel";
        }

        /// <summary>
        /// Only SeqNum is compared, so two schedules with different percentages but the same SeqNum
        /// count as equal. GetHashCode uses the same key to stay consistent with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Zenlavo.JsonModel.Common.CommJsonModel && ((Zenlavo.JsonModel.Common.CommJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// Builds one JSON object per model in list order. A null list yields an empty list, and a
        /// null element yields a default instance.
        /// </summary>
        public static List<Zenlavo.JsonModel.Common.CommJsonModel> ToJsonModel(List<Zenlavo.Model.Common.Comm> models)
        {
            List<Zenlavo.JsonModel.Common.CommJsonModel> list = new List<Zenlavo.JsonModel.Common.CommJsonModel>();

            if (models != null)
            {
                foreach (Zenlavo.Model.Common.Comm model in models)
                {
                    list.Add(new Zenlavo.JsonModel.Common.CommJsonModel(model));
                }
            }

            return list;
        }
    }
}
