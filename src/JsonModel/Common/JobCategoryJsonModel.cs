/*
 * Maps a JobCategory (a sequence number, a description and audit fields) to and from JSON. A
 * private constructor supplies the defaults used during deserialization, and a null-tolerant
 * constructor copies from the model. GenerateModel writes back onto the record found by SeqNum,
 * which is also the equality key.
 */
using Newtonsoft.Json;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class JobCategoryJsonModel
	{
		/// <summary>
		/// Missing JSON keys keep these defaults: "" for text, 0 for SeqNum and null for
		/// timestamps.
		/// </summary>
		[JsonConstructor]
		private JobCategoryJsonModel()
		{
			SeqNum = 0;
			Description = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public JobCategoryJsonModel(JobCategory jobcategory)
			: this()
		{
			if (jobcategory != null)
			{
				this.SeqNum = jobcategory.SeqNum;
				this.Description = jobcategory.Description;
				this.InsertedBy = jobcategory.InsertedBy;
				this.InsertedDateTime = jobcategory.InsertedDateTime;
				this.LastChangedBy = jobcategory.LastChangedBy;
				this.LastChangedDateTime = jobcategory.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public string Description { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// The lookup uses the incoming SeqNum, so a changed SeqNum selects whatever
		/// JobCategory.Get returns for the new value, or a new JobCategory when that is null.
		/// </summary>
		public JobCategory GenerateModel()
		{
			JobCategory model = JobCategory.Get(this.SeqNum);
			if (model == null)
				model = new JobCategory();
			model.SeqNum = this.SeqNum;
			model.Description = this.Description;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		}

		public override string ToString()
		{
			return "JobCategoryJsonModel";
		}

		public override bool Equals(object obj)
		{
			return (obj != null && obj is JobCategoryJsonModel && ((JobCategoryJsonModel)obj).SeqNum == this.SeqNum);
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for null input, and turns a null element into a default entry.
		/// </summary>
		public static List<JobCategoryJsonModel> ToJsonModel(List<JobCategory> models)
		{
			List<JobCategoryJsonModel> jsonModels = new List<JobCategoryJsonModel>();
			if (models != null)
			{
				foreach (JobCategory m in models)
				{
					jsonModels.Add(new JobCategoryJsonModel(m));
				}
			}
			return jsonModels;
		}
	}
}
