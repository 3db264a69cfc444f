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
	public class LogJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="LogJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private LogJsonModel() : base() {
				// Every field starts from a fixed default, so a JSON object that omits a property
				// still deserializes. Strings become "", dates and Exception become null, and Id
				// becomes 0.
				this.Id = 0;
				this.Date = default(DateTime?);
				this.Thread = "";
				this.Level = "";
				this.Logger = "";
				this.Message = "";
				this.Exception = null;
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="LogJsonModel"/> class.
			/// </summary>
			/// <param name="log">A Zenlavo.Model.Common.Log Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public LogJsonModel(Log log) : this() {
				// A null log leaves the constructor defaults in place and does not throw.
				if (log != null) {
					this.Id = log.Id;
					this.Date = log.Date;
					this.Thread = log.Thread;
					this.Level = log.Level;
					this.Logger = log.Logger;
					this.Message = log.Message;
					this.Exception = log.Exception;
					this.InsertedBy = log.InsertedBy;
					this.InsertedDateTime = log.InsertedDateTime;
					this.LastChangedBy = log.LastChangedBy;
					this.LastChangedDateTime = log.LastChangedDateTime;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int Id { get; set; }
			[JsonProperty()]
			public DateTime? Date { get; set; }
			[JsonProperty()]
			public string Thread { get; set; }
			[JsonProperty()]
			public string Level { get; set; }
			[JsonProperty()]
			public string Logger { get; set; }
			[JsonProperty()]
			public string Message { get; set; }
			[JsonProperty()]
			public string Exception { get; set; }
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
			/// Generate C# Log class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public Log GenerateModel() {
				// The record is matched by Id. When a stored log exists it is updated in place
				// rather than duplicated.
				Log log = Log.Get(this.Id);
				if (log == null) {
					log = new Log();
				}
				// Every field is copied over, including the inserted and changed audit fields. A
				// property missing from the JSON therefore overwrites the stored value with its
				// constructor default.
				log.Id = this.Id;
				log.Date = this.Date;
				log.Thread = this.Thread;
				log.Level = this.Level;
				log.Logger = this.Logger;
				log.Message = this.Message;
				log.Exception = this.Exception;
				log.InsertedBy = this.InsertedBy;
				log.InsertedDateTime = this.InsertedDateTime;
				log.LastChangedBy = this.LastChangedBy;
				log.LastChangedDateTime = this.LastChangedDateTime;
				return log;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="LogJsonModel">LogJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="LogJsonModel">LogJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This returns only the type name and never any field values, so it reveals
				// nothing about the record.
				return "LogJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="LogJsonModel">LogJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="LogJsonModel">LogJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Two models are equal when their Ids match, even if all other fields differ.
				return (obj != null && obj is LogJsonModel && ((LogJsonModel)obj).Id == this.Id);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash uses only Id, to stay consistent with Equals.
				return this.Id.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for LogJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.Log Model list.</param>
			/// <returns>
			/// A list of type <see cref="LogJsonModel">LogJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<LogJsonModel> ToJsonModel(List<Log> models) {
				// A null list gives an empty list, never null. Each output entry keeps the
				// position of its input entry.
				List<LogJsonModel> jsonModels = new List<LogJsonModel>();
				if (models != null) {
					foreach (Log log in models) {
						// A null entry in the list still adds a model, filled with defaults and Id
						// 0.
						jsonModels.Add(new LogJsonModel(log));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
