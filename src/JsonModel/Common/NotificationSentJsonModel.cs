using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Types;
#region Zenlavo Usings
using Zenlavo.Model.Common;
#endregion
namespace Zenlavo.JsonModel.Common
{
	/// <summary>
	/// Provide a Class for JSON interaction and Model generation.
	/// </summary>
	/// <remarks>Auto-generated class.</remarks>
	[JsonObject]
	public class NotificationSentJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="NotificationSentJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private NotificationSentJsonModel() : base() {
				// Defaults: the integer keys are 0, the flags are false, and the names are "".
				// SendMessage, ReplyText and the date and time values are null.
				this.SeqNum = 0;
				this.NotificationSetUpSeqNum = 0;
				this.SystemGenerated = false;
				this.Owner = "";
				this.RelatedTable = false;
				this.RelatedTableID = 0;
				this.SendMethod = "";
				// SendDate and SendTime start null. They travel through the Zenlavo date and time
				// converters declared on their properties.
				this.SendDate = null;
				this.SendTime = null;
				this.SendRelatedTable = false;
				this.SendRelatedTableID = 0;
				this.SendAddress = "";
				this.SendTitle = "";
				this.SendMessage = null;
				this.ReplyAllowed = false;
				this.ReplyDate = null;
				this.ReplyTime = null;
				this.ReplyText = null;
				this.Status = false;
				this.Completed = false;
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
				this.TrackGatherSeqNum = 0;
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="NotificationSentJsonModel"/> class.
			/// </summary>
			/// <param name="notificationsent">A Zenlavo.Model.Common.NotificationSent Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public NotificationSentJsonModel(NotificationSent notificationsent) : this() {
				// A null record keeps all defaults.
				if (notificationsent != null) {
					this.SeqNum = notificationsent.SeqNum;
					this.NotificationSetUpSeqNum = notificationsent.NotificationSetUpSeqNum;
					this.SystemGenerated = notificationsent.SystemGenerated;
					this.Owner = notificationsent.Owner;
					this.RelatedTable = notificationsent.RelatedTable;
					this.RelatedTableID = notificationsent.RelatedTableID;
					this.SendMethod = notificationsent.SendMethod;
					this.SendDate = notificationsent.SendDate;
					this.SendTime = notificationsent.SendTime;
					this.SendRelatedTable = notificationsent.SendRelatedTable;
					this.SendRelatedTableID = notificationsent.SendRelatedTableID;
					this.SendAddress = notificationsent.SendAddress;
					this.SendTitle = notificationsent.SendTitle;
					this.SendMessage = notificationsent.SendMessage;
					this.ReplyAllowed = notificationsent.ReplyAllowed;
					this.ReplyDate = notificationsent.ReplyDate;
					this.ReplyTime = notificationsent.ReplyTime;
					this.ReplyText = notificationsent.ReplyText;
					this.Status = notificationsent.Status;
					this.Completed = notificationsent.Completed;
					this.InsertedBy = notificationsent.InsertedBy;
					this.InsertedDateTime = notificationsent.InsertedDateTime;
					this.LastChangedBy = notificationsent.LastChangedBy;
					this.LastChangedDateTime = notificationsent.LastChangedDateTime;
					this.TrackGatherSeqNum = notificationsent.TrackGatherSeqNum;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int SeqNum { get; set; }
			[JsonProperty()]
			public int NotificationSetUpSeqNum { get; set; }
			[JsonProperty()]
			public bool SystemGenerated { get; set; }
			[JsonProperty()]
			public string Owner { get; set; }
			[JsonProperty()]
			public bool RelatedTable { get; set; }
			[JsonProperty()]
			public int RelatedTableID { get; set; }
			[JsonProperty()]
			public string SendMethod { get; set; }
			[JsonProperty()]
			[JsonConverter(typeof(ZenlavoDateConverter))]
			public Zenlavo.Model.Types.Date SendDate { get; set; }
			[JsonProperty()]
			[JsonConverter(typeof(ZenlavoTimeConverter))]
			public Zenlavo.Model.Types.Time SendTime { get; set; }
			[JsonProperty()]
			public bool SendRelatedTable { get; set; }
			[JsonProperty()]
			public int SendRelatedTableID { get; set; }
			[JsonProperty()]
			public string SendAddress { get; set; }
			[JsonProperty()]
			public string SendTitle { get; set; }
			[JsonProperty()]
			public string SendMessage { get; set; }
			[JsonProperty()]
			public bool ReplyAllowed { get; set; }
			[JsonProperty()]
			[JsonConverter(typeof(ZenlavoDateConverter))]
			public Zenlavo.Model.Types.Date ReplyDate { get; set; }
			[JsonProperty()]
			[JsonConverter(typeof(ZenlavoTimeConverter))]
			public Zenlavo.Model.Types.Time ReplyTime { get; set; }
			[JsonProperty()]
			public string ReplyText { get; set; }
			[JsonProperty()]
			public bool Status { get; set; }
			[JsonProperty()]
			public bool Completed { get; set; }
			[JsonProperty()]
			public string InsertedBy { get; set; }
			[JsonProperty()]
			public DateTime? InsertedDateTime { get; set; }
			[JsonProperty()]
			public string LastChangedBy { get; set; }
			[JsonProperty()]
			public DateTime? LastChangedDateTime { get; set; }
			[JsonProperty()]
			public int TrackGatherSeqNum { get; set; }
		#endregion
			#region Public Methods
			/// <summary>
			/// Generate C# NotificationSent class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public NotificationSent GenerateModel() {
				// The record is matched by SeqNum. A miss builds a new NotificationSent.
				NotificationSent notificationsent = NotificationSent.Get(this.SeqNum);
				if (notificationsent == null) {
					notificationsent = new NotificationSent();
				}
				// Every field is replaced. A partial JSON object therefore resets the flags such
				// as Status and Completed to false and clears the reply fields.
				notificationsent.SeqNum = this.SeqNum;
				notificationsent.NotificationSetUpSeqNum = this.NotificationSetUpSeqNum;
				notificationsent.SystemGenerated = this.SystemGenerated;
				notificationsent.Owner = this.Owner;
				notificationsent.RelatedTable = this.RelatedTable;
				notificationsent.RelatedTableID = this.RelatedTableID;
				notificationsent.SendMethod = this.SendMethod;
				notificationsent.SendDate = this.SendDate;
				notificationsent.SendTime = this.SendTime;
				notificationsent.SendRelatedTable = this.SendRelatedTable;
				notificationsent.SendRelatedTableID = this.SendRelatedTableID;
				notificationsent.SendAddress = this.SendAddress;
				notificationsent.SendTitle = this.SendTitle;
				notificationsent.SendMessage = this.SendMessage;
				notificationsent.ReplyAllowed = this.ReplyAllowed;
				notificationsent.ReplyDate = this.ReplyDate;
				notificationsent.ReplyTime = this.ReplyTime;
				notificationsent.ReplyText = this.ReplyText;
				notificationsent.Status = this.Status;
				notificationsent.Completed = this.Completed;
				notificationsent.InsertedBy = this.InsertedBy;
				notificationsent.InsertedDateTime = this.InsertedDateTime;
				notificationsent.LastChangedBy = this.LastChangedBy;
				notificationsent.LastChangedDateTime = this.LastChangedDateTime;
				notificationsent.TrackGatherSeqNum = this.TrackGatherSeqNum;
				return notificationsent;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="NotificationSentJsonModel">NotificationSentJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="NotificationSentJsonModel">NotificationSentJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a fixed name with no record data.
				return "NotificationSentJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="NotificationSentJsonModel">NotificationSentJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="NotificationSentJsonModel">NotificationSentJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Equality uses SeqNum only.
				return (obj != null && obj is NotificationSentJsonModel && ((NotificationSentJsonModel)obj).SeqNum == this.SeqNum);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash uses SeqNum, matching Equals.
				return this.SeqNum.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for NotificationSentJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.NotificationSent Model list.</param>
			/// <returns>
			/// A list of type <see cref="NotificationSentJsonModel">NotificationSentJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<NotificationSentJsonModel> ToJsonModel(List<NotificationSent> models) {
				// A null list gives an empty list.
				List<NotificationSentJsonModel> jsonModels = new List<NotificationSentJsonModel>();
				if (models != null) {
					foreach (NotificationSent notificationsent in models) {
						// A null entry adds a default model with SeqNum 0.
						jsonModels.Add(new NotificationSentJsonModel(notificationsent));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
