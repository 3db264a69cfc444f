/*
 * Converts PersonalTimeOff records between the domain type and JSON with Json.NET. Data enters
 * through the public constructor from a domain object, or through the private constructor during
 * deserialization, and leaves through GenerateModel, which writes onto the stored record for
 * SeqNum or a new one. Equality and hashing use SeqNum only.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Common;
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common {
	/// <summary>
	/// The PersonalTimeOff Json-serialize target model class.
	/// 
	/// </summary>
	[JsonObject]
	public class PersonalTimeOffJsonModel {

		/// <summary>
		/// Starting values for properties the JSON leaves out; Date stays null rather than taking
		/// any default date.
		/// </summary>
		[JsonConstructor]
		private PersonalTimeOffJsonModel() {
			SeqNum = 0;
			PerSeqNum = 0;
			Type = "";
			Date = null;
			DaysOff = 0;
			Reason = "";
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public PersonalTimeOffJsonModel(Zenlavo.Model.Common.PersonalTimeOff personaltimeoff) : this() {
			if (personaltimeoff != null) {
				this.SeqNum = personaltimeoff.SeqNum;
				this.PerSeqNum = personaltimeoff.PerSeqNum;
				this.Type = personaltimeoff.Type;
				this.Date = personaltimeoff.Date;
				this.DaysOff = personaltimeoff.DaysOff;
				this.Reason = personaltimeoff.Reason;
				this.InsertedBy = personaltimeoff.InsertedBy;
				this.InsertedDateTime = personaltimeoff.InsertedDateTime;
				this.LastChangedBy = personaltimeoff.LastChangedBy;
				this.LastChangedDateTime = personaltimeoff.LastChangedDateTime;
			}
		}

		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int PerSeqNum { get; set; }

		[JsonProperty]
		public string Type { get; set; }

		/// <summary>
		/// The Zenlavo Date type is read and written by ZenlavoDateConverter instead of Json.NET's
		/// default handling, so the attribute has to stay on this property.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Zenlavo.Model.Types.Date Date { get; set; }

		/// <summary>
		/// A double, so fractional values such as 0.5 pass through unchanged in both directions.
		/// </summary>
		[JsonProperty]
		public double DaysOff { get; set; }

		[JsonProperty]
		public string Reason { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Overwrites all ten fields, SeqNum included, on the record Get returns, or on a new
		/// PersonalTimeOff when Get returns null; PerSeqNum is copied as is without any check.
		/// </summary>
		public Zenlavo.Model.Common.PersonalTimeOff GenerateModel() {
			Zenlavo.Model.Common.PersonalTimeOff model = Zenlavo.Model.Common.PersonalTimeOff.Get(this.SeqNum);
			if (model == null) {
				model = new Zenlavo.Model.Common.PersonalTimeOff();
			}

			model.SeqNum = this.SeqNum;
			model.PerSeqNum = this.PerSeqNum;
			model.Type = this.Type;
			model.Date = this.Date;
			model.DaysOff = this.DaysOff;
			model.Reason = this.Reason;
			model.InsertedBy = this.InsertedBy;
			model.InsertedDateTime = this.InsertedDateTime;
			model.LastChangedBy = this.LastChangedBy;
			model.LastChangedDateTime = this.LastChangedDateTime;
			return model;
		}

		public override string ToString() {
			return "PersonalTimeOffJsonModel";
		}

		/// <summary>
		/// Compares SeqNum only, so two entries for different PerSeqNum values with the same SeqNum
		/// are equal.
		/// </summary>
		public override bool Equals(Object obj) {
			return (obj != null && obj is PersonalTimeOffJsonModel)
				&& ((PersonalTimeOffJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode() {
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// A null list gives an empty list; a null element gives a default entry.
		/// </summary>
		public static List<PersonalTimeOffJsonModel> ToJsonModel(List<PersonalTimeOff> models) {
			List<PersonalTimeOffJsonModel> jsonModels = new List<PersonalTimeOffJsonModel>();
			if (models != null) {
				foreach (PersonalTimeOff model in models) {
					jsonModels.Add(new PersonalTimeOffJsonModel(model));
				}
			}
			return jsonModels;
		}
	}
}
