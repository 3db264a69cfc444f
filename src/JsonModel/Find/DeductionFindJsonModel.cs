/*
 * Carries deduction search criteria between JSON and a DeductionFind, and runs the search. Get
 * turns the JSON filter into a model with GetModel, asks Deductions.List for matches, and wraps
 * each result in a DeductionsJsonModel, keeping the order of the list.
 */
using Newtonsoft.Json;
using Zenlavo.JsonModel.Common;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Find
{
	[JsonObject]
	public class DeductionFindJsonModel
	{
		#region JsonProperty

		[JsonProperty]
		public List<int> SeqNums { get; set; }

		[JsonProperty]
		public int? PersonnelSeqNum { get; set; }

		[JsonProperty]
		public string AccountCode { get; set; }

		[JsonProperty]
		public byte? SubAccountCode { get; set; }

		[JsonProperty]
		public bool? IsPerpetual { get; set; }

		[JsonProperty]
		public DeductionType? Type { get; set; }

		#endregion

		#region JsonConstructors

		/// <summary>
		/// Unlike the other filters, PersonnelSeqNum and SubAccountCode default to 0 and
		/// AccountCode to an empty string rather than null.
		/// </summary>
		[JsonConstructor]
		public DeductionFindJsonModel()
		{
			SeqNums = null;
			PersonnelSeqNum = 0;
			AccountCode = "";
			SubAccountCode = 0;
			IsPerpetual = null;
			Type = null;
		}

		/// <summary>
		/// This constructor does not chain to the parameterless one and reads df directly, so df
		/// must not be null.
		/// </summary>
		public DeductionFindJsonModel(DeductionFind df)
		{
			SeqNums = df.SeqNums;
			PersonnelSeqNum = df.PersonnelSeqNum;
			AccountCode = df.AccountCode;
			SubAccountCode = df.SubAccountCode;
			IsPerpetual = df.IsPerpetual;
			Type = df.Type;
		}

		#endregion

		public DeductionFind GetModel()
		{
			DeductionFind df = new DeductionFind()
			{
				SeqNums = SeqNums,
				PersonnelSeqNum = PersonnelSeqNum,
				AccountCode = AccountCode,
				SubAccountCode = SubAccountCode,
				IsPerpetual = IsPerpetual,
				Type = Type
			};

			return df;
		}

		/// <summary>
		/// Gets a list of deductions based on the criteria passed in the find object
		/// </summary>
		/// <param name="df"></param>
		/// <returns></returns>
		public static List<DeductionsJsonModel> Get(DeductionFindJsonModel df)
		{
			// df must not be null, since GetModel is called on it straight away.
			List<Deductions> dList = Deductions.List(df.GetModel());

			List<DeductionsJsonModel> jList = new List<DeductionsJsonModel>();
			foreach(Deductions d in dList)
			{
				jList.Add(new DeductionsJsonModel(d));
			}
			return jList;
		}
	}
}
