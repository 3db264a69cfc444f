using System;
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
	public class NetSuiteXRefJsonModel {
		#region Constructors
			/// <summary>
			/// Initializes a new instance of the <see cref="NetSuiteXRefJsonModel"/> class.
			/// </summary>
			/// <remarks>Auto-generated method.</remarks>
			[JsonConstructor]
			private NetSuiteXRefJsonModel() : base() {
				// This model has no audit fields. Both SeqNum and ID default to 0.
				this.SeqNum = 0;
				this.Pr_Code = "";
				this.Style = "";
				this.ID = 0;
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="NetSuiteXRefJsonModel"/> class.
			/// </summary>
			/// <param name="netsuitexref">A Zenlavo.Model.Common.NetSuiteXRef Model class.</param>
			/// <remarks>Auto-generated method.</remarks>
			public NetSuiteXRefJsonModel(NetSuiteXRef netsuitexref) : this() {
				// A null record keeps the defaults.
				if (netsuitexref != null) {
					this.SeqNum = netsuitexref.SeqNum;
					this.Pr_Code = netsuitexref.Pr_Code;
					this.Style = netsuitexref.Style;
					this.ID = netsuitexref.ID;
				}
			}
		#endregion
		#region Public Properties
			[JsonProperty()]
			public int SeqNum { get; set; }
			[JsonProperty()]
			public string Pr_Code { get; set; }
			[JsonProperty()]
			public string Style { get; set; }
			[JsonProperty()]
			public int ID { get; set; }
		#endregion
			#region Public Methods
			/// <summary>
			/// Generate C# NetSuiteXRef class from a JSON model.
			/// </summary>
			/// <returns></returns>
			/// <remarks>Auto-generated method.</remarks>
			public NetSuiteXRef GenerateModel() {
				// The record is matched by SeqNum, not by ID.
				NetSuiteXRef netsuitexref = NetSuiteXRef.Get(this.SeqNum);
				if (netsuitexref == null) {
					netsuitexref = new NetSuiteXRef();
				}
				// All four fields are overwritten from the JSON, including ID.
				netsuitexref.SeqNum = this.SeqNum;
				netsuitexref.Pr_Code = this.Pr_Code;
				netsuitexref.Style = this.Style;
				netsuitexref.ID = this.ID;
				return netsuitexref;
			}
			/// <summary>
			/// Returns a <see cref="System.String">System.String</see> that represents the current <see cref="NetSuiteXRefJsonModel">NetSuiteXRefJsonModel</see>.
			/// </summary>
			/// <returns>
			/// A <see cref="System.String">System.String</see> that represents the current <see cref="NetSuiteXRefJsonModel">NetSuiteXRefJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override string ToString() {
				// This is a constant name.
				return "NetSuiteXRefJsonModel";
			}
			/// <summary>
			/// Returns a <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="NetSuiteXRefJsonModel">NetSuiteXRefJsonModel</see>.
			/// </summary>
			/// <param name="obj">The <see cref="System.Object">System.Object</see> to check for equality.</param>
			/// <returns>
			/// A <see cref="System.Boolean">System.Boolean</see> that represents if the <see cref="System.Object">System.Object</see> is equal
			/// to the current <see cref="NetSuiteXRefJsonModel">NetSuiteXRefJsonModel</see>.
			/// </returns>
			/// <remarks>Auto-generated method.</remarks>
			public override bool Equals(object obj) {
				// Equality uses SeqNum only. ID does not count, so two models with the same SeqNum
				// but different IDs are equal.
				return (obj != null && obj is NetSuiteXRefJsonModel && ((NetSuiteXRefJsonModel)obj).SeqNum == this.SeqNum);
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
	}
}
