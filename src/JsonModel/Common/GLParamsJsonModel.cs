/*
 * Carries a GLParams record between the domain model and JSON serialized by Newtonsoft.Json. The
 * public constructor copies a GLParams into these flat properties, and the private constructor
 * gives deserialization its defaults. GenerateModel writes the properties back onto a GLParams
 * fetched by SeqNum, or onto a new one. ToJsonModel wraps a whole list. Equality and hashing use
 * SeqNum alone, so sets and dictionaries treat two models with the same SeqNum as one.
 */
using Newtonsoft.Json;
using System;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Common;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Common
{
	[JsonObject]
	public class GLParamsJsonModel
	{
		/// <summary>
		/// Json.NET calls this private constructor when deserializing. Any property absent from the
		/// incoming JSON keeps the value set here: 0 for SeqNum, null for the nullable account
		/// numbers and timestamps, and an empty string for the two user names.
		/// </summary>
		[JsonConstructor]
		private GLParamsJsonModel()
		{
			this.SeqNum = 0;
			this.CurrentAssets = null;
			this.FixedAssets = null;
			this.OtherAssets = null;
			this.CurrentLiabilities = null;
			this.LongTermLiabilities = null;
			this.OtherLiabilities = null;
			this.CapitalAccounts = null;
			this.SalesIncome = null;
			this.CostOfSales = null;
			this.ExpenseAccount = null;
			this.MiscellaneousIncome = null;
			this.MiscellaneousExpense = null;
			this.ProvisionForTax = null;
			this.EndingParam = null;
			this.MiscellaneousIncome = null;
			this.MiscellaneousExpense = null;
			this.EndCurrentAssets = null;
			this.EndFixedAssets = null;
			this.EndOtherAssets = null;
			this.EndCurrentLiabilities = null;
			this.EndLongTermLiabilities = null;
			this.EndOtherLiabilities = null;
			this.EndCapitalAccounts = null;
			this.EndSalesIncome = null;
			this.EndCostOfSales = null;
			this.EndExpenseAccount = null;
			this.EndMiscellaneousIncome = null;
			this.EndMiscellaneousExpense = null;
			this.EndProvisionForTax = null;
			this.InsertedBy = "";
			this.InsertedDateTime = null;
			this.LastChangedBy = "";
			this.LastChangedDateTime = null;
		}
		
		/// <summary>
		/// Chains to the private constructor first, so a null glparams gives a model holding only
		/// those defaults rather than throwing.
		/// </summary>
		public GLParamsJsonModel(GLParams glparams)
			: this()
		{
			if (glparams != null)
			{
				this.SeqNum = glparams.SeqNum;
				this.CurrentAssets = glparams.CurrentAssets;
				this.FixedAssets = glparams.FixedAssets;
				this.OtherAssets = glparams.OtherAssets;
				this.CurrentLiabilities = glparams.CurrentLiabilities;
				this.LongTermLiabilities = glparams.LongTermLiabilities;
				this.OtherLiabilities = glparams.OtherLiabilities;
				this.CapitalAccounts = glparams.CapitalAccounts;
				this.SalesIncome = glparams.SalesIncome;
				this.CostOfSales = glparams.CostOfSales;
				this.ExpenseAccount = glparams.ExpenseAccount;
				// The domain names MiscIncome and MiscExpense map to the longer JSON names here
				// and back again in GenerateModel, so renaming either side means changing both
				// places.
				this.MiscellaneousIncome = glparams.MiscIncome;
				this.MiscellaneousExpense = glparams.MiscExpense;
				this.ProvisionForTax = glparams.ProvisionForTax;
				this.EndingParam = glparams.EndingParam;
				this.InsertedBy = glparams.InsertedBy;
				this.InsertedDateTime = glparams.InsertedDateTime;
				this.LastChangedBy = glparams.LastChangedBy;
				this.LastChangedDateTime = glparams.LastChangedDateTime;
			}
		}
		
		[JsonProperty]
		public int SeqNum { get; set; }
		
		[JsonProperty]
		public int? CurrentAssets { get; set; }
		
		[JsonProperty]
		public int? FixedAssets { get; set; }

		[JsonProperty]
		public int? OtherAssets { get; set; }
		
		[JsonProperty]
		public int? CurrentLiabilities { get; set; }
		
		[JsonProperty]
		public int? LongTermLiabilities { get; set; }

		[JsonProperty]
		public int? OtherLiabilities { get; set; }
		
		[JsonProperty]
		public int? CapitalAccounts { get; set; }
		
		[JsonProperty]
		public int? SalesIncome { get; set; }
		
		[JsonProperty]
		public int? CostOfSales { get; set; }
		
		[JsonProperty]
		public int? ExpenseAccount { get; set; }
		
		[JsonProperty]
		public int? MiscellaneousIncome { get; set; }

		[JsonProperty]
		public int? MiscellaneousExpense { get; set; }
		
		[JsonProperty]
		public int? ProvisionForTax { get; set; }
		
		[JsonProperty]
		public int? EndingParam { get; set; }

		[JsonProperty]
		public int? EndCurrentAssets { get; set; }
		
		[JsonProperty]
		public int? EndFixedAssets { get; set; }
		
		[JsonProperty]
		public int? EndOtherAssets { get; set; }
		
		[JsonProperty]
		public int? EndCurrentLiabilities { get; set; }
		
		[JsonProperty]
		public int? EndLongTermLiabilities { get; set; }
		
		[JsonProperty]
		public int? EndOtherLiabilities { get; set; }
		
		[JsonProperty]
		public int? EndCapitalAccounts { get; set; }
		
		[JsonProperty]
		public int? EndSalesIncome { get; set; }
		
		[JsonProperty]
		public int? EndCostOfSales { get; set; }
		
		[JsonProperty]
		public int? EndExpenseAccount { get; set; }
		
		[JsonProperty]
		public int? EndMiscellaneousIncome { get; set; }
		
		[JsonProperty]
		public int? EndMiscellaneousExpense { get; set; }
		
		[JsonProperty]
		public int? EndProvisionForTax { get; set; }
		
		[JsonProperty]
		public string InsertedBy { get; set; }
		
		[JsonProperty]
		public DateTime? InsertedDateTime { get; set; }
		
		[JsonProperty]
		public string LastChangedBy { get; set; }
		
		[JsonProperty]
		public DateTime? LastChangedDateTime { get; set; }

		/// <summary>
		/// Builds the domain object from client data. It fetches the stored GLParams with the same
		/// SeqNum, or starts from a new one if Get yields null. It then overwrites every mapped
		/// field, audit fields included, with this model's values. The object is returned, and
		/// nothing here saves it.
		/// </summary>
		public GLParams GenerateModel()
		{
			GLParams glparams = GLParams.Get(this.SeqNum) ?? new GLParams();
			
			glparams.SeqNum = this.SeqNum;
			glparams.CurrentAssets = this.CurrentAssets;
			glparams.FixedAssets = this.FixedAssets;
			glparams.OtherAssets = this.OtherAssets;
			glparams.CurrentLiabilities = this.CurrentLiabilities;
			glparams.LongTermLiabilities = this.LongTermLiabilities;
			glparams.OtherLiabilities = this.OtherLiabilities;
			glparams.CapitalAccounts = this.CapitalAccounts;
			glparams.SalesIncome = this.SalesIncome;
			glparams.CostOfSales = this.CostOfSales;
			glparams.ExpenseAccount = this.ExpenseAccount;
			glparams.MiscIncome = this.MiscellaneousIncome;
			glparams.MiscExpense = this.MiscellaneousExpense;
			glparams.ProvisionForTax = this.ProvisionForTax;
			glparams.EndingParam = this.EndingParam;
			glparams.InsertedBy = this.InsertedBy;
			glparams.InsertedDateTime = this.InsertedDateTime;
			glparams.LastChangedBy = this.LastChangedBy;
			glparams.LastChangedDateTime = this.LastChangedDateTime;

			return glparams;
		}
		
		//================================================================================	
		// overrides
		//================================================================================
		public override string ToString()
		{
			// Returns a fixed type name, not any field values.
			return "GLParamsJsonModel";
		}

		/// <summary>
		/// Two models are equal when SeqNum matches, whatever their other fields hold. For example,
		/// two unsaved models that both still have SeqNum 0 compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null 
				&& obj is GLParamsJsonModel 
				&& ((GLParamsJsonModel)obj).SeqNum == this.SeqNum;
		}
		
		/// <summary>
		/// Hashes SeqNum only, which keeps it consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}	
		
		//================================================================================	
		// statics
		//================================================================================
		public static List<GLParamsJsonModel> ToJsonModel(List<GLParams> models)
		{
            // A null input list gives an empty list, never null. Items keep their order, and a
            // null item becomes a model with default values.
            List<GLParamsJsonModel> jsonModels = new List<GLParamsJsonModel>();
            if (models != null)
            {
                foreach (var x in models)
                {
                    jsonModels.Add(new GLParamsJsonModel(x));
                }
            }
			return jsonModels;
		}		
	}
}
