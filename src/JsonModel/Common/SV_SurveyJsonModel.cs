using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// Represents a Survey
    /// </summary>
    [JsonObject]
    public class SV_SurveyJsonModel
    {
        /// <summary>
        /// Json.NET uses this private constructor when reading, so missing JSON properties keep
        /// these defaults. Order and FirstQuestion become 0, and Type becomes empty rather than one
        /// of its expected values.
        /// </summary>
        [JsonConstructor]
        private SV_SurveyJsonModel()
        {
            SeqNum = 0;
            Target = "";
            Value = "";
            Name = "";
            Order = 0;
            FirstQuestion = 0;
            Type = "";
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null survey yields an object holding only the defaults, with SeqNum 0.
        /// </summary>
        public SV_SurveyJsonModel(Zenlavo.Model.Common.SV_Survey sv_survey) : this()
        {
            if (sv_survey != null)
            {
                SeqNum = sv_survey.SeqNum;
                Target = sv_survey.Target;
                Value = sv_survey.Value;
                Name = sv_survey.Name;
                Order = sv_survey.Order;
                FirstQuestion = sv_survey.FirstQuestion;
                Type = sv_survey.Type;
                InsertedBy = sv_survey.InsertedBy;
                InsertedDateTime = sv_survey.InsertedDateTime;
                LastChangedBy = sv_survey.LastChangedBy;
                LastChangedDateTime = sv_survey.LastChangedDateTime;
            }
        }

        /// <summary>
        /// Survey Key Number
        /// </summary>
        [JsonProperty]
        public int SeqNum { get; set; }
        /// <summary>
        /// Target of the Survey
        /// </summary>
        [JsonProperty]
        public String Target { get; set; }
        /// <summary>
        /// Value in relation to the target
        /// </summary>
        [JsonProperty]
        public String Value { get; set; }
        /// <summary>
        /// Name of the Survey
        /// </summary>
        [JsonProperty]
        public String Name { get; set; }
        /// <summary>
        /// Order of how the listing of surveys
        /// </summary>
        [JsonProperty]
        public int Order { get; set; }
        /// <summary>
        /// Sequence Number of the First Question in the Sequence of Questions in the Survey.
        /// </summary>
        [JsonProperty]
        public int FirstQuestion { get; set; }
        /// <summary>
        /// Type of survey. Expected to be Standard, Account or Tickler
        /// </summary>
        [JsonProperty]
        public String Type { get; set; }
        /// <summary>
        /// User name of the person who inserted this record
        /// </summary>
        [JsonProperty]
        public String InsertedBy { get; set; }
        /// <summary>
        /// Date and Time the record was inserted
        /// </summary>
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        /// <summary>
        /// User name of the person who last edited this record
        /// </summary>
        [JsonProperty]
        public String LastChangedBy { get; set; }
        /// <summary>
        /// Date and Time the record was last changed (could be inserted datetime)
        /// </summary>
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        /// <summary>
        /// Generates a Model for this Json Model
        /// </summary>
        public Zenlavo.Model.Common.SV_Survey GenerateModel()
        {
            // An existing survey found by SeqNum is updated in place. Otherwise a new survey is
            // created, as always happens for SeqNum 0.
            Zenlavo.Model.Common.SV_Survey model = Zenlavo.Model.Common.SV_Survey.Get(this.SeqNum);
            if (model == null)
            {
                 model = new Zenlavo.Model.Common.SV_Survey();
            }
            // All fields are overwritten, including the audit names and dates. A JSON body that
            // leaves them out clears them to empty or null on the stored survey.
            model.SeqNum = SeqNum;
            model.Target = Target;
            model.Value = Value;
            model.Name = Name;
            model.Order = Order;
            model.FirstQuestion = FirstQuestion;
            model.Type = Type;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "SV_SurveyJsonModel";
        }

        /// <summary>
        /// Equality rests only on SeqNum, so surveys with SeqNum 0 all compare equal. Sets or
        /// dictionaries keyed on this type collapse them into one.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null
                 && obj is SV_SurveyJsonModel
                 && (((SV_SurveyJsonModel)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Hash code follows SeqNum so that it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Converts a list of Models into a list of Json Models
        /// </summary>
        public static List<SV_SurveyJsonModel> ToJsonModel(List<Zenlavo.Model.Common.SV_Survey> models)
        {
            // Returns an empty list for null input. Order is kept, duplicates are kept, and null
            // entries turn into default objects.
            List<SV_SurveyJsonModel> jsonModels = new List<SV_SurveyJsonModel>();
            if (models != null)
            {
                foreach (Zenlavo.Model.Common.SV_Survey m in models)
                {
                    jsonModels.Add(new SV_SurveyJsonModel(m));
                }
            }
            return jsonModels;
        }
    }
}
