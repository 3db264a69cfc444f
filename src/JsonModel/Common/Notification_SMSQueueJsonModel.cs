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
	public class Notification_SMSQueueJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="Notification_SMSQueueJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private Notification_SMSQueueJsonModel() : base() {
				// Defaults: From, To, Message and Return are "". DateTime is null, and IsSend and
				// IsError are false.
				this.SeqNum = 0;
				this.From = "";
				this.To = "";
				// This assigns the property named DateTime. The nullable type on the same line
				// still resolves to System.DateTime.
				this.DateTime = default(DateTime?);
				this.Message = "";
				this.Return = "";
				this.IsSend = false;
				this.IsError = false;
				this.Notification_SMSSeqNum = 0;
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="Notification_SMSQueueJsonModel"/> class.
			/// </summary>
			/// <param name="notification_smsqueue">A Zenlavo.Model.Common.Notification_SMSQueue Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public Notification_SMSQueueJsonModel(Notification_SMSQueue notification_smsqueue) : this() {
				// A null record keeps the defaults.
				if (notification_smsqueue != null) {
					this.SeqNum = notification_smsqueue.SeqNum;
					this.From = notification_smsqueue.From;
					this.To = notification_smsqueue.To;
					this.DateTime = notification_smsqueue.DateTime;
					this.Message = notification_smsqueue.Message;
					this.Return = notification_smsqueue.Return;
					this.IsSend = notification_smsqueue.IsSend;
					this.IsError = notification_smsqueue.IsError;
					this.Notification_SMSSeqNum = notification_smsqueue.Notification_SMSSeqNum;
					this.InsertedBy = notification_smsqueue.InsertedBy;
					this.InsertedDateTime = notification_smsqueue.InsertedDateTime;
					this.LastChangedBy = notification_smsqueue.LastChangedBy;
					this.LastChangedDateTime = notification_smsqueue.LastChangedDateTime;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int SeqNum { get; set; }
			[JsonProperty()]
			public string From { get; set; }
			[JsonProperty()]
			public string To { get; set; }
			[JsonProperty()]
			public DateTime? DateTime { get; set; }
			[JsonProperty()]
			public string Message { get; set; }
			[JsonProperty()]
			public string Return { get; set; }
			[JsonProperty()]
			public bool IsSend { get; set; }
			[JsonProperty()]
			public bool IsError { get; set; }
			[JsonProperty()]
			public int Notification_SMSSeqNum { get; set; }
			[JsonProperty()]
			public string InsertedBy { get; set; }
			[JsonProperty()]
			public DateTime? InsertedDateTime { get; set; }
			[JsonProperty()]
			public string LastChangedBy { get; set; }
			[JsonProperty()]
			public DateTime? LastChangedDateTime { get; set; }
		#endregion
			#region Public Methods
			/// <summary>
			/// Generate C# Notification_SMSQueue class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public Notification_SMSQueue GenerateModel() {
				// The record is matched by SeqNum. A miss builds a new queue entry.
				Notification_SMSQueue notification_smsqueue = Notification_SMSQueue.Get(this.SeqNum);
				if (notification_smsqueue == null) {
					notification_smsqueue = new Notification_SMSQueue();
				}
				// All fields are overwritten. If the JSON omits IsSend and IsError, a stored entry
				// is reset to false for both.
				notification_smsqueue.SeqNum = this.SeqNum;
				notification_smsqueue.From = this.From;
				notification_smsqueue.To = this.To;
				notification_smsqueue.DateTime = this.DateTime;
				notification_smsqueue.Message = this.Message;
				notification_smsqueue.Return = this.Return;
				notification_smsqueue.IsSend = this.IsSend;
				notification_smsqueue.IsError = this.IsError;
				notification_smsqueue.Notification_SMSSeqNum = this.Notification_SMSSeqNum;
				notification_smsqueue.InsertedBy = this.InsertedBy;
				notification_smsqueue.InsertedDateTime = this.InsertedDateTime;
				notification_smsqueue.LastChangedBy = this.LastChangedBy;
				notification_smsqueue.LastChangedDateTime = this.LastChangedDateTime;
				return notification_smsqueue;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="Notification_SMSQueueJsonModel">Notification_SMSQueueJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="Notification_SMSQueueJsonModel">Notification_SMSQueueJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a constant name.
				return "Notification_SMSQueueJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="Notification_SMSQueueJsonModel">Notification_SMSQueueJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="Notification_SMSQueueJsonModel">Notification_SMSQueueJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Equality depends on SeqNum alone.
				return (obj != null && obj is Notification_SMSQueueJsonModel && ((Notification_SMSQueueJsonModel)obj).SeqNum == this.SeqNum);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash uses SeqNum to agree with Equals.
				return this.SeqNum.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for Notification_SMSQueueJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.Notification_SMSQueue Model list.</param>
			/// <returns>
			/// A list of type <see cref="Notification_SMSQueueJsonModel">Notification_SMSQueueJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<Notification_SMSQueueJsonModel> ToJsonModel(List<Notification_SMSQueue> models) {
				// A null list gives an empty list.
				List<Notification_SMSQueueJsonModel> jsonModels = new List<Notification_SMSQueueJsonModel>();
				if (models != null) {
					foreach (Notification_SMSQueue notification_smsqueue in models) {
						// A null element yields a default model with SeqNum 0.
						jsonModels.Add(new Notification_SMSQueueJsonModel(notification_smsqueue));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
