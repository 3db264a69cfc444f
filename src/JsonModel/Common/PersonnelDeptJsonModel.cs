/*
 * Carries a personnel department record between Model.Common.PersonnelDept and JSON, renaming the
 * model's PassLevl and Sub to PassLevel and SubAccountCode. ToJsonModel and ToModel convert whole
 * lists in each direction. ToModel works through GenerateModel, which updates the instance Get
 * returns for the SeqNum or makes a new one. SeqNum is the identity for Equals and GetHashCode.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
    /// <summary>
    /// This class is used to generate Json objects (via a no arg 
    /// private constructor) and (via explicit model arg constructor) models.
    /// </summary>
    [JsonObject]
    public class PersonnelDeptJsonModel
    {
        /// <summary>
        /// This constructor is used by Newtonsoft's Json serializer/desirializer
        /// and sets up default values for all properites on this Json object.
        /// </summary>
        [JsonConstructor]
        private PersonnelDeptJsonModel()
        {
            // These defaults apply before Newtonsoft fills the properties present in the JSON, so
            // Inactive starts false and LastPayDate starts null.
            SeqNum = 0;
            Department = "";
            PassLevel = 0;
            UserName = "";
            LastPayDate = null;
            Unused = "";
            SubAccountCode = 0;
            Inactive = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// This constructor initializes a JSON model with property values from an core ZENLAVO model.
        /// </summary>
        public PersonnelDeptJsonModel(Model.Common.PersonnelDept personneldept)  : this()
        {
            // Because this() runs first, a null department still produces an object with empty
            // strings and zeros rather than nulls.
            if (personneldept != null)
            {
                SeqNum = personneldept.SeqNum;
                Department = personneldept.Department;
                PassLevel = personneldept.PassLevl;
                UserName = personneldept.UserName;
                LastPayDate = personneldept.LastPayDate;
                Unused = personneldept.Unused;
                SubAccountCode = personneldept.Sub;
                Inactive = personneldept.Inactive;
                InsertedBy = personneldept.InsertedBy;
                InsertedDateTime = personneldept.InsertedDateTime;
                LastChangedBy = personneldept.LastChangedBy;
                LastChangedDateTime = personneldept.LastChangedDateTime;
            }
        }

        [JsonProperty]
        public int SeqNum { get; set; }
        [JsonProperty]
        public string Department { get; set; }
        [JsonProperty]
        public int PassLevel { get; set; }
        [JsonProperty]
        public string UserName { get; set; }
        /// <summary>
        /// LastPayDate uses the model's Date type, so it needs ZenlavoDateConverter for its JSON
        /// form.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(ZenlavoDateConverter))]
        public Date LastPayDate { get; set; }
        [JsonProperty]
        public string Unused { get; set; }
        [JsonProperty]
        public int SubAccountCode { get; set; }
        [JsonProperty]
        public bool Inactive { get; set; }
        [JsonProperty]
        public string InsertedBy { get; set; }
        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }
        [JsonProperty]
        public string LastChangedBy { get; set; }
        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        public Model.Common.PersonnelDept GenerateModel()
        {
            // A non-null result from Get is changed in place and returned. The caller therefore
            // receives that same instance with every field replaced from this JSON object,
            // including the audit fields and Inactive.
            var model = Model.Common.PersonnelDept.Get(SeqNum);
            if (model == null)
                model = new Model.Common.PersonnelDept();

            model.SeqNum = SeqNum;
            model.Department = Department;
            model.PassLevl = PassLevel;
            model.UserName = UserName;
            model.LastPayDate = LastPayDate;
            model.Unused = Unused;
            model.Sub = SubAccountCode;
            model.Inactive = Inactive;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;

            return model;
        }

        public override string ToString()
        {
            return "PersonnelDeptJsonModel";
        }

        /// <summary>
        /// Compares SeqNum only, so a default object with SeqNum 0 equals any other object with
        /// SeqNum 0.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null &&
                   obj is PersonnelDeptJsonModel &&
                   ((PersonnelDeptJsonModel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            return this.SeqNum.GetHashCode();
        }

        /// <summary>
        /// A null list returns an empty list, and null elements still produce defaulted entries
        /// through the constructor's null check.
        /// </summary>
        public static List<PersonnelDeptJsonModel> ToJsonModel(List<Model.Common.PersonnelDept> models)
        {
            List<PersonnelDeptJsonModel> jsonModels = new List<PersonnelDeptJsonModel>();
            if (models != null)
            {
                foreach (Model.Common.PersonnelDept m in models)
                {
                    jsonModels.Add(new PersonnelDeptJsonModel(m));
                }
            }

            return jsonModels;
        }
        /// <summary>
        /// Unlike ToJsonModel, this does not check its input. A null list throws
        /// NullReferenceException when enumerated, and so does a null element when GenerateModel is
        /// called on it. Each element calls Get once, so a list of n entries makes n lookups.
        /// </summary>
        public static List<Model.Common.PersonnelDept> ToModel(List<PersonnelDeptJsonModel> personnelDeptJsonModels)
        {
            List<Model.Common.PersonnelDept> models = new List<Model.Common.PersonnelDept>();
            foreach (PersonnelDeptJsonModel personnelDeptJson in personnelDeptJsonModels)
            {
                models.Add(personnelDeptJson.GenerateModel());
            }
            return models;
        }
        }
    }
