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
	public class MessageFileJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="MessageFileJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private MessageFileJsonModel() : base() {
				// MessageNo starts at 0 and Line at "" when the JSON leaves them out.
				this.MessageNo = 0;
				this.Line = "";
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="MessageFileJsonModel"/> class.
			/// </summary>
			/// <param name="messagefile">A Zenlavo.Model.Common.MessageFile Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public MessageFileJsonModel(MessageFile messagefile) : this() {
				// A null record keeps the defaults.
				if (messagefile != null) {
					this.MessageNo = messagefile.MessageNo;
					this.Line = messagefile.Line;
					this.InsertedBy = messagefile.InsertedBy;
					this.InsertedDateTime = messagefile.InsertedDateTime;
					this.LastChangedBy = messagefile.LastChangedBy;
					this.LastChangedDateTime = messagefile.LastChangedDateTime;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int MessageNo { get; set; }
			[JsonProperty()]
			public string Line { get; set; }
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
			/// Generate C# MessageFile class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public MessageFile GenerateModel() {
				// The record is matched by MessageNo. A miss builds a new MessageFile.
				MessageFile messagefile = MessageFile.Get(this.MessageNo);
				if (messagefile == null) {
					messagefile = new MessageFile();
				}
				// Each field is replaced, including the audit fields, with whatever the JSON held
				// or the constructor default.
				messagefile.MessageNo = this.MessageNo;
				messagefile.Line = this.Line;
				messagefile.InsertedBy = this.InsertedBy;
				messagefile.InsertedDateTime = this.InsertedDateTime;
				messagefile.LastChangedBy = this.LastChangedBy;
				messagefile.LastChangedDateTime = this.LastChangedDateTime;
				return messagefile;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="MessageFileJsonModel">MessageFileJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="MessageFileJsonModel">MessageFileJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a fixed name with no content.
				return "MessageFileJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="MessageFileJsonModel">MessageFileJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="MessageFileJsonModel">MessageFileJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Equality is decided by MessageNo alone.
				return (obj != null && obj is MessageFileJsonModel && ((MessageFileJsonModel)obj).MessageNo == this.MessageNo);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash uses MessageNo, consistent with Equals.
				return this.MessageNo.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for MessageFileJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.MessageFile Model list.</param>
			/// <returns>
			/// A list of type <see cref="MessageFileJsonModel">MessageFileJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<MessageFileJsonModel> ToJsonModel(List<MessageFile> models) {
				// A null list gives an empty list.
				List<MessageFileJsonModel> jsonModels = new List<MessageFileJsonModel>();
				if (models != null) {
					foreach (MessageFile messagefile in models) {
						// A null entry becomes a default model with MessageNo 0.
						jsonModels.Add(new MessageFileJsonModel(messagefile));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
