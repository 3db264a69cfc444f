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
	public class materClassJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="materClassJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private materClassJsonModel() : base() {
				// SENDERID, CLASS, SCLASS and PRCODE default to null rather than "". These four
				// keep null when absent from the JSON, while the audit names become "".
				this.SEQNUM = 0;
				this.SENDERID = null;
				this.CLASS = null;
				this.SCLASS = null;
				this.RESCOM = default(Int32?);
				this.PRCODE = null;
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="materClassJsonModel"/> class.
			/// </summary>
			/// <param name="materclass">A Zenlavo.Model.Common.materClass Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public materClassJsonModel(materClass materclass) : this() {
				// A null record leaves every default in place.
				if (materclass != null) {
					this.SEQNUM = materclass.SEQNUM;
					this.SENDERID = materclass.SENDERID;
					this.CLASS = materclass.CLASS;
					this.SCLASS = materclass.SCLASS;
					this.RESCOM = materclass.RESCOM;
					this.PRCODE = materclass.PRCODE;
					this.InsertedBy = materclass.InsertedBy;
					this.InsertedDateTime = materclass.InsertedDateTime;
					this.LastChangedBy = materclass.LastChangedBy;
					this.LastChangedDateTime = materclass.LastChangedDateTime;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int SEQNUM { get; set; }
			[JsonProperty()]
			public string SENDERID { get; set; }
			[JsonProperty()]
			public string CLASS { get; set; }
			[JsonProperty()]
			public string SCLASS { get; set; }
			[JsonProperty()]
			public Int32? RESCOM { get; set; }
			[JsonProperty()]
			public string PRCODE { get; set; }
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
			/// Generate C# materClass class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public materClass GenerateModel() {
				// The record is matched by SEQNUM. When none is stored, a new materClass is built
				// and filled the same way.
				materClass materclass = materClass.Get(this.SEQNUM);
				if (materclass == null) {
					materclass = new materClass();
				}
				// The copy is unconditional, so each stored field takes the JSON value even when
				// that value is null.
				materclass.SEQNUM = this.SEQNUM;
				materclass.SENDERID = this.SENDERID;
				materclass.CLASS = this.CLASS;
				materclass.SCLASS = this.SCLASS;
				materclass.RESCOM = this.RESCOM;
				materclass.PRCODE = this.PRCODE;
				materclass.InsertedBy = this.InsertedBy;
				materclass.InsertedDateTime = this.InsertedDateTime;
				materclass.LastChangedBy = this.LastChangedBy;
				materclass.LastChangedDateTime = this.LastChangedDateTime;
				return materclass;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="materClassJsonModel">materClassJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="materClassJsonModel">materClassJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a fixed name with no field data.
				return "materClassJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="materClassJsonModel">materClassJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="materClassJsonModel">materClassJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Equality depends on SEQNUM alone.
				return (obj != null && obj is materClassJsonModel && ((materClassJsonModel)obj).SEQNUM == this.SEQNUM);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash is kept in step with Equals through SEQNUM.
				return this.SEQNUM.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for materClassJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.materClass Model list.</param>
			/// <returns>
			/// A list of type <see cref="materClassJsonModel">materClassJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<materClassJsonModel> ToJsonModel(List<materClass> models) {
				// A null input gives an empty list.
				List<materClassJsonModel> jsonModels = new List<materClassJsonModel>();
				if (models != null) {
					foreach (materClass materclass in models) {
						// A null element becomes a default model with SEQNUM 0.
						jsonModels.Add(new materClassJsonModel(materclass));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
