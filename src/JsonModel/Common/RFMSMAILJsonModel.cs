/*
 * Moves one RFMSMAIL message record between the domain model and its JSON form. The public
 * constructor copies the model's fields into serialized properties, substituting a placeholder for
 * a blank subject and renaming the two flag properties. GenerateModel reverses the copy onto the
 * stored record for SeqNum, or onto a new one. ToJsonModel maps lists, and equality and hashing
 * compare SeqNum only. Date and time fields use the project's Date and Time types, each serialized
 * through its own converter.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class RFMSMAILJsonModel
	{
		/// <summary>
		/// Json.NET calls this constructor on deserialization, and the public constructor chains to
		/// it. Numbers start at zero, flags at false, and strings at empty, except Message, which
		/// starts null. Dates and times start null, Priority starts at Low and NeedToRead at Read.
		/// Any property present in the JSON replaces these values.
		/// </summary>
		[JsonConstructor]
		private RFMSMAILJsonModel()
		{
			SeqNum = 0;
			MessageID = 0;
			RequireReply = false;
			Dest = "";
			Source = "";
			DestIsTable = false;
			TableName = "";
			Key1 = "";
			Key2 = "";
			Key3 = "";
			Key4 = "";
			Subject = "";
			MessageType = 0;
			DateSent = null;
			TimeSent = null;
			DateRead = null;
			TimeRead = null;
			Priority = ZenlavoMailPriority.Low;
			NeedToRead = ZenlavoEmailNeedToRead.Read;
			Message = null;
			RelatedTableID = 0;
			ReplyByDate = null;
			Reminder = false;
			ReminderDate = null;
			ReminderTime = null;
			InsertedBy = "";
			InsertedDateTime = null;
			LastChangedBy = "";
			LastChangedDateTime = null;
		}

		public RFMSMAILJsonModel(Model.Common.RFMSMAIL rfmsmail) : this()
		{
			if(rfmsmail != null)
			{
				SeqNum = rfmsmail.SeqNum;
				MessageID = rfmsmail.MessageID;
				RequireReply = rfmsmail.RequireReply;
				Dest = rfmsmail.Dest;
				Source = rfmsmail.Source;
				DestIsTable = rfmsmail.DestIsTable;
				TableName = rfmsmail.TableName;
				Key1 = rfmsmail.Key1;
				Key2 = rfmsmail.Key2;
				Key3 = rfmsmail.Key3;
				Key4 = rfmsmail.Key4;
				// Null, empty or whitespace-only subjects become "No Subject"; for example, "   "
				// becomes "No Subject" while " Hi " is kept as is. Because GenerateModel copies
				// Subject back unchanged, a blank subject on the model returns from a round trip
				// as "No Subject".
				Subject = string.IsNullOrWhiteSpace(rfmsmail.Subject) ? "No Subject" : rfmsmail.Subject;
				MessageType = rfmsmail.MessageType;
				DateSent = rfmsmail.DateSent;
				TimeSent = rfmsmail.TimeSent;
				DateRead = rfmsmail.DateRead;
				TimeRead = rfmsmail.TimeRead;
				// The model's PriorityFlag and NeedToReadFlag appear in JSON as Priority and
				// NeedToRead. GenerateModel maps them back the other way.
				Priority = rfmsmail.PriorityFlag;
				NeedToRead = rfmsmail.NeedToReadFlag;
				Message = rfmsmail.Message;
				RelatedTableID = rfmsmail.RelatedTableID;
				ReplyByDate = rfmsmail.ReplyByDate;
				Reminder = rfmsmail.Reminder;
				ReminderDate = rfmsmail.ReminderDate;
				ReminderTime = rfmsmail.ReminderTime;
				InsertedBy = rfmsmail.InsertedBy;
				InsertedDateTime = rfmsmail.InsertedDateTime;
				LastChangedBy = rfmsmail.LastChangedBy;
				LastChangedDateTime = rfmsmail.LastChangedDateTime;
			}
		}
		#region Serialized Properties
		[JsonProperty]
		public int SeqNum { get; set; }

		[JsonProperty]
		public int MessageID { get; set; }

		[JsonProperty]
		public bool RequireReply { get; set; }

		[JsonProperty]
		public string Dest { get; set; }

		[JsonProperty]
		public string Source { get; set; }

		[JsonProperty]
		public bool DestIsTable { get; set; }

		[JsonProperty]
		public string TableName { get; set; }

		[JsonProperty]
		public string Key1 { get; set; }

		[JsonProperty]
		public string Key2 { get; set; }

		[JsonProperty]
		public string Key3 { get; set; }

		[JsonProperty]
		public string Key4 { get; set; }

		[JsonProperty]
		public string Subject { get; set; }

		[JsonProperty]
		public byte MessageType { get; set; }

		/// <summary>
		/// DateSent and the other Date and Time properties are the project's own types, not
		/// DateTime, so each goes through ZenlavoDateConverter or ZenlavoTimeConverter. The audit
		/// stamps at the end stay DateTime? and use Json.NET's default handling.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateSent { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time TimeSent { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateRead { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time TimeRead { get; set; }

		/// <summary>
		/// Json.NET passes the enum value given after the converter type to the
		/// ZenlavoEnumConverter constructor. Priority and NeedToRead each supply their own value.
		/// </summary>
		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ZenlavoMailPriority.Normal)]
		public ZenlavoMailPriority Priority { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), ZenlavoEmailNeedToRead.NotRead)]
		public ZenlavoEmailNeedToRead NeedToRead { get; set; }

		[JsonProperty]
		public string Message { get; set; }

		[JsonProperty]
		public int RelatedTableID { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ReplyByDate { get; set; }

		[JsonProperty]
		public bool Reminder { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ReminderDate { get; set; }

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time ReminderTime { get; set; }

		[JsonProperty]
		public string InsertedBy { get; set; }

		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }

		[JsonProperty]
		public string LastChangedBy { get; set; }

		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }
		#endregion


		/// <summary>
		/// Looks the message up by SeqNum so that an existing record is updated rather than
		/// duplicated, creating a new one only when Get returns null. All fields are overwritten,
		/// including SeqNum and the audit stamps.
		/// </summary>
		public Model.Common.RFMSMAIL GenerateModel()
		{
			Model.Common.RFMSMAIL returnRfmsmail = Model.Common.RFMSMAIL.Get(this.SeqNum);
			if(returnRfmsmail == null)
				returnRfmsmail = new Model.Common.RFMSMAIL();

			returnRfmsmail.SeqNum = this.SeqNum;
			returnRfmsmail.MessageID = this.MessageID;
			returnRfmsmail.RequireReply = this.RequireReply;
			returnRfmsmail.Dest = this.Dest;
			returnRfmsmail.Source = this.Source;
			returnRfmsmail.DestIsTable = this.DestIsTable;
			returnRfmsmail.TableName = this.TableName;
			returnRfmsmail.Key1 = this.Key1;
			returnRfmsmail.Key2 = this.Key2;
			returnRfmsmail.Key3 = this.Key3;
			returnRfmsmail.Key4 = this.Key4;
			returnRfmsmail.Subject = this.Subject;
			returnRfmsmail.MessageType = this.MessageType;
			returnRfmsmail.DateSent = this.DateSent;
			returnRfmsmail.TimeSent = this.TimeSent;
			returnRfmsmail.DateRead = this.DateRead;
			returnRfmsmail.TimeRead = this.TimeRead;
			returnRfmsmail.PriorityFlag = this.Priority;
			returnRfmsmail.NeedToReadFlag = this.NeedToRead;
			returnRfmsmail.Message = this.Message;
			returnRfmsmail.RelatedTableID = this.RelatedTableID;
			returnRfmsmail.ReplyByDate = this.ReplyByDate;
			returnRfmsmail.Reminder = this.Reminder;
			returnRfmsmail.ReminderDate = this.ReminderDate;
			returnRfmsmail.ReminderTime = this.ReminderTime;
			returnRfmsmail.InsertedBy = this.InsertedBy;
			returnRfmsmail.InsertedDateTime = this.InsertedDateTime;
			returnRfmsmail.LastChangedBy = this.LastChangedBy;
			returnRfmsmail.LastChangedDateTime = this.LastChangedDateTime;
			return returnRfmsmail;
		}

		public override string ToString()
		{
			return "RFMSMAILJsonModel";
		}

		/// <summary>
		/// Equality ignores every field but SeqNum, so two messages with different subjects but the
		/// same SeqNum compare equal. GetHashCode uses the same key.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null
				&& obj is RFMSMAILJsonModel
				&& ((RFMSMAILJsonModel)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}

		/// <summary>
		/// Returns an empty list for a null input. Each element, even a null one, yields one entry,
		/// so the output count always matches the input count.
		/// </summary>
		public static List<RFMSMAILJsonModel> ToJsonModel(List<Model.Common.RFMSMAIL> models)
		{
			List<RFMSMAILJsonModel> retJsonModels = new List<RFMSMAILJsonModel>();
			if(models != null)
			{
				foreach(Model.Common.RFMSMAIL model in models) {
					retJsonModels.Add(new RFMSMAILJsonModel(model));
				}
			}
			return retJsonModels;
		}
	}
}
