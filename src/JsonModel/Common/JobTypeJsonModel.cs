/*
 * Moves JobType records between the domain and JSON. On the way out it flips the domain's Inactive
 * flag into a positive Active flag, and GenerateModel flips it back on the way in. GenerateModel
 * writes onto the JobType that JobType.Get returns for JobTypeId, or onto a new one. Equals and
 * GetHashCode key on JobTypeId alone.
 */
namespace Zenlavo.JsonModel.Common
{
    #region Using Directives

    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    using Zenlavo.Model.Common;

    #endregion

    [JsonObject]
    public class JobTypeJsonModel
    {
        #region Properties

        [JsonProperty]
        public int JobTypeId { get; set; }

        [JsonProperty]
        public string JobTypeFullName { get; set; }

        /// <summary>
        /// Active is the negation of JobType.Inactive: Inactive false gives Active true, and
        /// GenerateModel sets Inactive to !Active.
        /// </summary>
        [JsonProperty]
        public bool Active { get; set; }

        [JsonProperty]
        public bool BaselineFlag { get; set; }

        [JsonProperty]
        public bool TaxInclusive { get; set; }

        [JsonProperty]
        public string InsertedBy { get; set; }

        [JsonProperty]
        public DateTime? InsertedDateTime { get; set; }

        [JsonProperty]
        public string LastChangedBy { get; set; }

        [JsonProperty]
        public DateTime? LastChangedDateTime { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Active defaults to true, unlike the other flags. So a payload without Active becomes
        /// Inactive false in GenerateModel, and every other omitted field keeps the empty, zero or
        /// null shown here.
        /// </summary>
        [JsonConstructor]
        private JobTypeJsonModel()
        {
            JobTypeId = 0;
            JobTypeFullName = "";
            Active = true;
            BaselineFlag = false;
            TaxInclusive = false;
            InsertedBy = "";
            InsertedDateTime = null;
            LastChangedBy = "";
            LastChangedDateTime = null;
        }

        /// <summary>
        /// A null jobtype leaves all defaults in place, including JobTypeId 0 and Active true.
        /// </summary>
        public JobTypeJsonModel(JobType jobtype)
            : this()
        {
            if (jobtype != null)
            {
                JobTypeId = jobtype.JobTypeId;
                JobTypeFullName = jobtype.JobTypeFullName;
                Active = !jobtype.Inactive;
                BaselineFlag = jobtype.BaselineFlag;
                TaxInclusive = jobtype.TaxInclusive;
                InsertedBy = jobtype.InsertedBy;
                InsertedDateTime = jobtype.InsertedDateTime;
                LastChangedBy = jobtype.LastChangedBy;
                LastChangedDateTime = jobtype.LastChangedDateTime;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every property is overwritten, the audit fields included. A property omitted from the
        /// JSON therefore replaces the fetched JobType's value with its default. Writing JobTypeId
        /// back keeps the key on a newly created JobType.
        /// </summary>
        public JobType GenerateModel()
        {
            JobType model = JobType.Get(JobTypeId);
            if (model == null)
                model = new JobType();
            model.JobTypeId = JobTypeId;
            model.JobTypeFullName = JobTypeFullName;
            model.Inactive = !Active;
            model.BaselineFlag = BaselineFlag;
            model.TaxInclusive = TaxInclusive;
            model.InsertedBy = InsertedBy;
            model.InsertedDateTime = InsertedDateTime;
            model.LastChangedBy = LastChangedBy;
            model.LastChangedDateTime = LastChangedDateTime;
            return model;
        }

        public override string ToString()
        {
            return "JobTypeJsonModel";
        }

        /// <summary>
        /// Any two models with the same JobTypeId are equal regardless of name or flags, and
        /// GetHashCode follows the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is JobTypeJsonModel && ((JobTypeJsonModel)obj).JobTypeId == this.JobTypeId;
        }

        public override int GetHashCode()
        {
            return this.JobTypeId.GetHashCode();
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// A null list gives an empty list. Order is kept, and null elements become default models.
        /// </summary>
        public static List<JobTypeJsonModel> ToJsonModel(List<JobType> models)
        {
            List<JobTypeJsonModel> result = new List<JobTypeJsonModel>();
            if (models != null)
            {
                foreach (JobType model in models)
                    result.Add(new JobTypeJsonModel(model));
            }
            return result;
        }

        #endregion
    }
}
