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
	public class Measure_XREFJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="Measure_XREFJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private Measure_XREFJsonModel() : base() {
				// Pr_Code and TabName start as "", and the key SeqNum starts as 0.
				this.Pr_Code = "";
				this.TabName = "";
				this.SeqNum = 0;
				this.InsertedBy = "";
				this.InsertedDateTime = default(DateTime?);
				this.LastChangedBy = "";
				this.LastChangedDateTime = default(DateTime?);
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="Measure_XREFJsonModel"/> class.
			/// </summary>
			/// <param name="measure_xref">A Zenlavo.Model.Common.Measure_XREF Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public Measure_XREFJsonModel(Measure_XREF measure_xref) : this() {
				// A null record keeps the defaults.
				if (measure_xref != null) {
					this.Pr_Code = measure_xref.Pr_Code;
					this.TabName = measure_xref.TabName;
					this.SeqNum = measure_xref.SeqNum;
					this.InsertedBy = measure_xref.InsertedBy;
					this.InsertedDateTime = measure_xref.InsertedDateTime;
					this.LastChangedBy = measure_xref.LastChangedBy;
					this.LastChangedDateTime = measure_xref.LastChangedDateTime;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public string Pr_Code { get; set; }
			[JsonProperty()]
			public string TabName { get; set; }
			[JsonProperty()]
			public int SeqNum { get; set; }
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
			/// Generate C# Measure_XREF class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public Measure_XREF GenerateModel() {
				// The lookup uses SeqNum only; Pr_Code and TabName play no part in matching.
				Measure_XREF measure_xref = Measure_XREF.Get(this.SeqNum);
				if (measure_xref == null) {
					measure_xref = new Measure_XREF();
				}
				// All fields are overwritten, so absent JSON properties reset stored values to the
				// defaults.
				measure_xref.Pr_Code = this.Pr_Code;
				measure_xref.TabName = this.TabName;
				measure_xref.SeqNum = this.SeqNum;
				measure_xref.InsertedBy = this.InsertedBy;
				measure_xref.InsertedDateTime = this.InsertedDateTime;
				measure_xref.LastChangedBy = this.LastChangedBy;
				measure_xref.LastChangedDateTime = this.LastChangedDateTime;
				return measure_xref;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="Measure_XREFJsonModel">Measure_XREFJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="Measure_XREFJsonModel">Measure_XREFJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a constant string and does not identify the record.
				return "Measure_XREFJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="Measure_XREFJsonModel">Measure_XREFJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="Measure_XREFJsonModel">Measure_XREFJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Two models that share a SeqNum are equal even when their Pr_Code or TabName
				// differ.
				return (obj != null && obj is Measure_XREFJsonModel && ((Measure_XREFJsonModel)obj).SeqNum == this.SeqNum);
			}
			/// <summary>
			/// Gets a <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </summary>
			/// <returns>
			/// A <see cref="System.Int32">System.Int32</see> that represents the hash code.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override int GetHashCode() {
				// The hash uses SeqNum to match Equals.
				return this.SeqNum.GetHashCode();
			}
		#endregion
		#region Static Methods
			/// <summary>
			/// ToJsonModel for Measure_XREFJsonModel.
			/// </summary>
			/// <param name="models">A Zenlavo.Model.Common.Measure_XREF Model list.</param>
			/// <returns>
			/// A list of type <see cref="Measure_XREFJsonModel">Measure_XREFJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public static List<Measure_XREFJsonModel> ToJsonModel(List<Measure_XREF> models) {
				// A null list gives an empty list.
				List<Measure_XREFJsonModel> jsonModels = new List<Measure_XREFJsonModel>();
				if (models != null) {
					foreach (Measure_XREF measure_xref in models) {
						// A null entry yields a default model with SeqNum 0.
						jsonModels.Add(new Measure_XREFJsonModel(measure_xref));
					}
				}
				return jsonModels;
			}
		#endregion
	}
}
