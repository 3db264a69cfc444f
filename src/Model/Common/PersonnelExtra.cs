/*
 * Maps one row of the PersonnelExtra table to an object that can be read, inserted, updated with
 * only its changed columns, reloaded and deleted. Each column has a public property for the
 * current value and a private underscore field for the value as last loaded. Constructors and Init
 * set both, while Save compares them to build the UPDATE. Every read goes through BASE_QUERY and
 * Init, and a successful insert or update calls Refresh so the two copies match the stored row
 * again. SysID is the key: zero means not yet stored, which steers Save to insert and decides
 * equality. Database failures are logged and returned as null, empty, false or error messages
 * instead of being thrown.
 */
using Zenlavo.Database;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Instances are plain in-memory rows until Save is called. The base-class hooks PreSave,
	/// PostSave, PostDelete and AddOnInit are called at fixed points in the methods below, so their
	/// effects fall between the SQL steps in the order those methods give.
	/// </summary>
	public class PersonnelExtra : AbstractModel, IPersonnelExtra
	{
		// Table Name Information
		public static readonly String TABLE = "PersonnelExtra";
		/// <summary>
		/// Column names as constants. Init does not use them, because it reads columns by their
		/// position in BASE_QUERY. The SQL text in Save, Refresh, Get and Delete also writes the
		/// names out directly.
		/// </summary>
		public static readonly String CN_SeqNum = "SeqNum";
		public static readonly String CN_ProvForTax = "ProvForTax";
		public static readonly String CN_PensionPlan = "PensionPlan";
		public static readonly String CN_UnionAct = "UnionAct";
		public static readonly String CN_DesigArea = "DesigArea";
		public static readonly String CN_AnnualDeducts = "AnnualDeducts";
		public static readonly String CN_TotExpDeducts = "TotExpDeducts";
		public static readonly String CN_NetTaxCredit = "NetTaxCredit";
		public static readonly String CN_ProvNetTaxCredit = "ProvNetTaxCredit";
		public static readonly String CN_EstAnnualPay = "EstAnnualPay";
		public static readonly String CN_OtherFedTaxCred = "OtherFedTaxCred";
		public static readonly String CN_DisabledDepend = "DisabledDepend";
		public static readonly String CN_FedFundsTaxCred = "FedFundsTaxCred";
		public static readonly String CN_ProvFundsTaxCred = "ProvFundsTaxCred";
		public static readonly String CN_Alimony = "Alimony";
		public static readonly String CN_ActNo = "ActNo";
		public static readonly String CN_ValidTFN = "ValidTFN";
		public static readonly String CN_AustralianResident = "AustralianResident";
		public static readonly String CN_TaxFreeThreshold = "TaxFreeThreshold";
		public static readonly String CN_TaxOffsets = "TaxOffsets";
		public static readonly String CN_TaxOffsetAmount = "TaxOffsetAmount";
		public static readonly String CN_Spouse = "Spouse";
		public static readonly String CN_CombinedWeeklyIncome = "CombinedWeeklyIncome";
		public static readonly String CN_DependentChildren = "DependentChildren";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly String CN_StudentLoan = "StudentLoan";
		public static readonly String CN_FinancialSupplement = "FinancialSupplement";
		public static readonly String CN_SeniorsTaxOffset = "SeniorsTaxOffset";
		public static readonly String CN_SysID = "SysID";
		/// <summary>
		/// Column widths for the string columns. Save passes them as the VarChar parameter sizes.
		/// </summary>
		public static readonly int PROVFORTAX_SIZE = 3;
		public static readonly int UNIONACT_SIZE = 6;
		public static readonly int ACTNO_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// One logger serves the whole class. Every catch block writes the exception here before
		/// turning it into a null, empty, false or error result.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PersonnelExtra).FullName);
		
		/// <summary>
		/// Each underscore field keeps the column's value as last set by a constructor, Init or
		/// Delete, beside the public property that holds the current value. Save adds a SET clause
		/// only for properties that differ from these fields, and ResetFromCached copies them back.
		/// Assigning a property alone therefore marks it as changed, while assigning both, as the
		/// constructors do, marks nothing.
		/// </summary>
		private int _seqNum = 0;
		private string _provForTax = "";
		/// <summary>
		/// Save compares double columns such as this one with an exact !=. A property holding 0.1 +
		/// 0.2 (0.30000000000000004) differs from a cached 0.3 and is written, while identical
		/// values are skipped.
		/// </summary>
		private double _pensionPlan = 0;
		private string _unionAct = "";
		private double _desigArea = 0;
		private double _annualDeducts = 0;
		private double _totExpDeducts = 0;
		private double _netTaxCredit = 0;
		private double _provNetTaxCredit = 0;
		private double _estAnnualPay = 0;
		private double _otherFedTaxCred = 0;
		private double _disabledDepend = 0;
		private double _fedFundsTaxCred = 0;
		private double _provFundsTaxCred = 0;
		private double _alimony = 0;
		private string _actNo = "";
		/// <summary>
		/// The bool fields map to columns that Init reads with GetByte. The stored values are
		/// single-byte integers, converted to bool on load.
		/// </summary>
		private bool _validTFN = false;
		private bool _australianResident = false;
		private bool _taxFreeThreshold = false;
		private bool _taxOffsets = false;
		private double _taxOffsetAmount = 0;
		private bool _spouse = false;
		private bool _combinedWeeklyIncome = false;
		private bool _dependentChildren = false;
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		/// <summary>
		/// Save puts the LastChangedDateTime property, not this field, into its WHERE clause. A
		/// value copied in by Merge is therefore what the concurrency check compares against.
		/// </summary>
		private DateTime? _lastChangedDateTime = null;
		private bool _studentLoan = false;
		private bool _financialSupplement = false;
		private bool _seniorsTaxOffset = false;
		/// <summary>
		/// Save never compares _sysID against the property, unlike the other cached values. It is
		/// only restored by ResetFromCached, set by the constructors and Init, and cleared by
		/// Delete.
		/// </summary>
		private int _sysID = 0;

		/// <summary>
		/// Builds a fresh validator bound to this instance on every call. Save and Delete call it
		/// only when skipValidation is false, and Save calls it after PreSave, so it sees whatever
		/// values PreSave leaves.
		/// </summary>
		public override IDataValidator GetDataValidator()
		{
			return new PersonnelExtraValidator(this);
		}

		/// <summary>
		/// Loads the row whose SeqNum matches. The query has no ORDER BY, so if several rows share
		/// a SeqNum, the one returned is whichever the server yields first.
		/// </summary>
		public static PersonnelExtra GetBySeqNum(int SeqNum)
		{
			PersonnelExtra data = null;
			try
			{
				// The using block disposes the command on both success and exception. The reader
				// is nested inside it, so the reader closes before the command does.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					// The SeqNum value is bound as a parameter and is never concatenated into the
					// SQL text.
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						// Read is called once. No row leaves data null, and any further matching
						// rows are ignored.
						if (rs.Read())
						{
							// The internal reader constructor runs the default constructor and
							// then Init. Both the property and the cached field carry the stored
							// value, so the instance has no pending changes.
							data = new PersonnelExtra(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure is logged and returns null, the same result as a missing row. This
				// includes a NULL in a column that Init reads with GetString or GetDouble.
				LOG.Error(e);
				data = null;
			}
			return data;
		}

		/// <summary>
		/// Uses In Clause
		/// </summary>
		public static List<PersonnelExtra> GetBySeqNum(List<int> SeqNum)
		{
			// Loads every row whose SeqNum is in the list, in whatever order the server returns
			// them. Values with no matching row simply produce no entry.
			List<PersonnelExtra> list = new List<PersonnelExtra>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The text ends with 'WHERE ', so the [SeqNum] condition that AddSqlInClause
					// appends completes the statement.
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							// Each row becomes an independent instance. Two instances built from
							// rows with the same SysID would still compare equal through Equals.
							list.Add(new PersonnelExtra(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// On failure the partly filled list is dropped and an empty one is returned, so
				// callers cannot tell an error from no matches.
				list = new List<PersonnelExtra>();
			}
			return list;
		}

        /// <summary>
        /// A variant of Save that keys the update on SeqNum instead of SysID. ExistsInDatabase
        /// still picks the branch. An instance with SysID zero inserts using personnelSeqnum, while
        /// a loaded instance updates the row matched by its SeqNum property and ignores
        /// personnelSeqnum.
        /// </summary>
        public OperationResponseList Save(int personnelSeqnum, bool skipValidation = false)
        {
            OperationResponseList messages = null;
            IDataValidator dv = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A non-zero SysID picks the update branch. The argument plays no part in this
                    // choice.
                    if (ExistsInDatabase)
                    {
                        messages = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation and before the change comparison.
                        // Whatever it leaves in the properties is both validated and considered
                        // for the SET list.
                        PreSave(messages, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            messages.Validation = dv.Validate(ModelOperation.Update);
                        }
                        // messages.IsError includes the validation result. A failed validation
                        // skips all SQL and reaches the return without PostSave being called.
                        if (!messages.IsError)
                        {
                            // New Logic
                            bool noComma = true;
                            bool queryHadColumn = false;
                            // SeqNum is not among the compared columns here, so a changed SeqNum
                            // property is never written by this overload's update.
                            cmd.CommandText = "UPDATE [dbo].[PersonnelExtra] SET ";
                            {
                                // noComma starts true, so the first changed column gets no leading
                                // comma. For example, changes to UnionAct and Alimony alone
                                // produce 'SET  [UnionAct]=@UnionAct, [Alimony]=@Alimony'.
                                if (ProvForTax != _provForTax)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [ProvForTax]=@ProvForTax";
                                    SqlHelper.AddWithValue(cmd, "@ProvForTax", SqlDbType.VarChar, PROVFORTAX_SIZE, EvalSqlString(false, true, ProvForTax));
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (PensionPlan != _pensionPlan)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [PensionPlan]=@PensionPlan";
                                    SqlHelper.AddWithValue(cmd, "@PensionPlan", PensionPlan);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (UnionAct != _unionAct)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [UnionAct]=@UnionAct";
                                    SqlHelper.AddWithValue(cmd, "@UnionAct", SqlDbType.VarChar, UNIONACT_SIZE, EvalSqlString(false, true, UnionAct));
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (DesigArea != _desigArea)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [DesigArea]=@DesigArea";
                                    SqlHelper.AddWithValue(cmd, "@DesigArea", DesigArea);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (AnnualDeducts != _annualDeducts)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [AnnualDeducts]=@AnnualDeducts";
                                    SqlHelper.AddWithValue(cmd, "@AnnualDeducts", AnnualDeducts);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (TotExpDeducts != _totExpDeducts)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [TotExpDeducts]=@TotExpDeducts";
                                    SqlHelper.AddWithValue(cmd, "@TotExpDeducts", TotExpDeducts);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (NetTaxCredit != _netTaxCredit)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [NetTaxCredit]=@NetTaxCredit";
                                    SqlHelper.AddWithValue(cmd, "@NetTaxCredit", NetTaxCredit);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (ProvNetTaxCredit != _provNetTaxCredit)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [ProvNetTaxCredit]=@ProvNetTaxCredit";
                                    SqlHelper.AddWithValue(cmd, "@ProvNetTaxCredit", ProvNetTaxCredit);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (EstAnnualPay != _estAnnualPay)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [EstAnnualPay]=@EstAnnualPay";
                                    SqlHelper.AddWithValue(cmd, "@EstAnnualPay", EstAnnualPay);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (OtherFedTaxCred != _otherFedTaxCred)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [OtherFedTaxCred]=@OtherFedTaxCred";
                                    SqlHelper.AddWithValue(cmd, "@OtherFedTaxCred", OtherFedTaxCred);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (DisabledDepend != _disabledDepend)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [DisabledDepend]=@DisabledDepend";
                                    SqlHelper.AddWithValue(cmd, "@DisabledDepend", DisabledDepend);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (FedFundsTaxCred != _fedFundsTaxCred)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [FedFundsTaxCred]=@FedFundsTaxCred";
                                    SqlHelper.AddWithValue(cmd, "@FedFundsTaxCred", FedFundsTaxCred);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (ProvFundsTaxCred != _provFundsTaxCred)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [ProvFundsTaxCred]=@ProvFundsTaxCred";
                                    SqlHelper.AddWithValue(cmd, "@ProvFundsTaxCred", ProvFundsTaxCred);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (Alimony != _alimony)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [Alimony]=@Alimony";
                                    SqlHelper.AddWithValue(cmd, "@Alimony", Alimony);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (ActNo != _actNo)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [ActNo]=@ActNo";
                                    SqlHelper.AddWithValue(cmd, "@ActNo", SqlDbType.VarChar, ACTNO_SIZE, EvalSqlString(false, true, ActNo));
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (ValidTFN != _validTFN)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [ValidTFN]=@ValidTFN";
                                    SqlHelper.AddWithValue(cmd, "@ValidTFN", ValidTFN);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (AustralianResident != _australianResident)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [AustralianResident]=@AustralianResident";
                                    SqlHelper.AddWithValue(cmd, "@AustralianResident", AustralianResident);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (TaxFreeThreshold != _taxFreeThreshold)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [TaxFreeThreshold]=@TaxFreeThreshold";
                                    SqlHelper.AddWithValue(cmd, "@TaxFreeThreshold", TaxFreeThreshold);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (TaxOffsets != _taxOffsets)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [TaxOffsets]=@TaxOffsets";
                                    SqlHelper.AddWithValue(cmd, "@TaxOffsets", TaxOffsets);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (TaxOffsetAmount != _taxOffsetAmount)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [TaxOffsetAmount]=@TaxOffsetAmount";
                                    SqlHelper.AddWithValue(cmd, "@TaxOffsetAmount", TaxOffsetAmount);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (Spouse != _spouse)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [Spouse]=@Spouse";
                                    SqlHelper.AddWithValue(cmd, "@Spouse", Spouse);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (CombinedWeeklyIncome != _combinedWeeklyIncome)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [CombinedWeeklyIncome]=@CombinedWeeklyIncome";
                                    SqlHelper.AddWithValue(cmd, "@CombinedWeeklyIncome", CombinedWeeklyIncome);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (DependentChildren != _dependentChildren)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [DependentChildren]=@DependentChildren";
                                    SqlHelper.AddWithValue(cmd, "@DependentChildren", DependentChildren);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (StudentLoan != _studentLoan)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [StudentLoan]=@StudentLoan";
                                    SqlHelper.AddWithValue(cmd, "@StudentLoan", StudentLoan);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (FinancialSupplement != _financialSupplement)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [FinancialSupplement]=@FinancialSupplement";
                                    SqlHelper.AddWithValue(cmd, "@FinancialSupplement", FinancialSupplement);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                                if (SeniorsTaxOffset != _seniorsTaxOffset)
                                {
                                    cmd.CommandText += (noComma ? "" : ",") + " [SeniorsTaxOffset]=@SeniorsTaxOffset";
                                    SqlHelper.AddWithValue(cmd, "@SeniorsTaxOffset", SeniorsTaxOffset);
                                    queryHadColumn = true;
                                    noComma = false;
                                }
                            }

                            // The row is located by [SeqNum], so every stored row with that SeqNum
                            // and a matching LastChangedDateTime is updated. @SeqNum is bound to
                            // the current SeqNum property, not to personnelSeqnum.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row must still carry the LastChangedDateTime this object holds.
                            // A null value has to be matched with IS NULL, because a comparison
                            // with NULL using '=' never matches in SQL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no property differs, the assembled UPDATE is never executed and
                            // no 'Save' result is added. PostSave below still runs.
                            if (queryHadColumn)
                            {
                                // This call passes no second argument, whereas the parameterless
                                // Save passes 1 to the same helper.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd);
                                messages.AddResult("Save", sr);
                                if (!sr.IsError)
                                {
                                    // Refresh reloads by SysID and resets every cached field, so
                                    // the next Save starts with no pending changes. Its boolean
                                    // result is not checked.
                                    Refresh();
                                }
                            }
                            // PostSave runs after the update attempt in every case: when it
                            // succeeded, when it reported an error, and when it was skipped
                            // because nothing changed.
                            PostSave(messages, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path is reached when SysID is zero, as for a new instance or
                        // a copy made with clearPrimaryKey true.
                        messages = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(messages, skipValidation);
                        if (!skipValidation)
                        {
                            dv = GetDataValidator();
                            messages.Validation = dv.Validate(ModelOperation.Insert);
                        }
                        if (!messages.IsError)
                        {
                            // As in the other overload, this insert result carries the new identity,
                            // and SysID is set from it before Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[PersonnelExtra] ([SeqNum],[ProvForTax],[PensionPlan],[UnionAct],[DesigArea],[AnnualDeducts],[TotExpDeducts],[NetTaxCredit],[ProvNetTaxCredit],[EstAnnualPay],[OtherFedTaxCred],[DisabledDepend],[FedFundsTaxCred],[ProvFundsTaxCred],[Alimony],[ActNo],[ValidTFN],[AustralianResident],[TaxFreeThreshold],[TaxOffsets],[TaxOffsetAmount],[Spouse],[CombinedWeeklyIncome],[DependentChildren],[StudentLoan],[FinancialSupplement],[SeniorsTaxOffset]) VALUES (@SeqNum,@ProvForTax,@PensionPlan,@UnionAct,@DesigArea,@AnnualDeducts,@TotExpDeducts,@NetTaxCredit,@ProvNetTaxCredit,@EstAnnualPay,@OtherFedTaxCred,@DisabledDepend,@FedFundsTaxCred,@ProvFundsTaxCred,@Alimony,@ActNo,@ValidTFN,@AustralianResident,@TaxFreeThreshold,@TaxOffsets,@TaxOffsetAmount,@Spouse,@CombinedWeeklyIncome,@DependentChildren,@StudentLoan,@FinancialSupplement,@SeniorsTaxOffset)";
                            // SeqNum is overwritten before the insert runs. The property keeps
                            // personnelSeqnum even if the insert then fails, while _seqNum still
                            // holds the earlier value until a Refresh.
                            SeqNum = personnelSeqnum;
                            // @SeqNum is bound to the personnelSeqnum argument, the same value
                            // assigned to SeqNum on the previous line.
                            SqlHelper.AddWithValue(cmd, "@SeqNum", personnelSeqnum);
                        // The three string parameters are bound as VarChar with the declared
                        // column widths. The numeric and bool values use the overload that takes
                        // no explicit type.
                        SqlHelper.AddWithValue(cmd, "@ProvForTax", SqlDbType.VarChar, PROVFORTAX_SIZE, EvalSqlString(false, true, ProvForTax));
                        SqlHelper.AddWithValue(cmd, "@PensionPlan", PensionPlan);
                        SqlHelper.AddWithValue(cmd, "@UnionAct", SqlDbType.VarChar, UNIONACT_SIZE, EvalSqlString(false, true, UnionAct));
                        SqlHelper.AddWithValue(cmd, "@DesigArea", DesigArea);
                        SqlHelper.AddWithValue(cmd, "@AnnualDeducts", AnnualDeducts);
                        SqlHelper.AddWithValue(cmd, "@TotExpDeducts", TotExpDeducts);
                        SqlHelper.AddWithValue(cmd, "@NetTaxCredit", NetTaxCredit);
                        SqlHelper.AddWithValue(cmd, "@ProvNetTaxCredit", ProvNetTaxCredit);
                        SqlHelper.AddWithValue(cmd, "@EstAnnualPay", EstAnnualPay);
                        SqlHelper.AddWithValue(cmd, "@OtherFedTaxCred", OtherFedTaxCred);
                        SqlHelper.AddWithValue(cmd, "@DisabledDepend", DisabledDepend);
                        SqlHelper.AddWithValue(cmd, "@FedFundsTaxCred", FedFundsTaxCred);
                        SqlHelper.AddWithValue(cmd, "@ProvFundsTaxCred", ProvFundsTaxCred);
                        SqlHelper.AddWithValue(cmd, "@Alimony", Alimony);
                        SqlHelper.AddWithValue(cmd, "@ActNo", SqlDbType.VarChar, ACTNO_SIZE, EvalSqlString(false, true, ActNo));
                        SqlHelper.AddWithValue(cmd, "@ValidTFN", ValidTFN);
                        SqlHelper.AddWithValue(cmd, "@AustralianResident", AustralianResident);
                        SqlHelper.AddWithValue(cmd, "@TaxFreeThreshold", TaxFreeThreshold);
                        SqlHelper.AddWithValue(cmd, "@TaxOffsets", TaxOffsets);
                        SqlHelper.AddWithValue(cmd, "@TaxOffsetAmount", TaxOffsetAmount);
                        SqlHelper.AddWithValue(cmd, "@Spouse", Spouse);
                        SqlHelper.AddWithValue(cmd, "@CombinedWeeklyIncome", CombinedWeeklyIncome);
                        SqlHelper.AddWithValue(cmd, "@DependentChildren", DependentChildren);
                        SqlHelper.AddWithValue(cmd, "@StudentLoan", StudentLoan);
                        SqlHelper.AddWithValue(cmd, "@FinancialSupplement", FinancialSupplement);
                        SqlHelper.AddWithValue(cmd, "@SeniorsTaxOffset", SeniorsTaxOffset);
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            messages.AddResult("Save", sr);
                            if (!sr.IsError)
                            {
                                SysID = sr.Identity;
                                Refresh();
                            }
                            PostSave(messages, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // messages is still null only when the failure happened before either branch
                // created it, such as while obtaining the command. A list is then built so the
                // caller always receives a non-null result that carries the exception.
                if (messages == null) messages = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                messages.AddResult("Save", e);
            }
            return messages;
        }

        /// <summary>
        /// Sets every property and its cached field to the same default. A new instance therefore
        /// has no pending changes and SysID zero, which makes Save insert. AddOnInit receives true
        /// here and false at every other call site.
        /// </summary>
        public PersonnelExtra()
		{
            SeqNum = _seqNum = 0; ;
            ProvForTax = _provForTax = "";;
            PensionPlan = _pensionPlan = 0;;
            UnionAct = _unionAct = "";;
            DesigArea = _desigArea = 0;;
            AnnualDeducts = _annualDeducts = 0;;
            TotExpDeducts = _totExpDeducts = 0;;
            NetTaxCredit = _netTaxCredit = 0;;
            ProvNetTaxCredit = _provNetTaxCredit = 0;;
            EstAnnualPay = _estAnnualPay = 0;;
            OtherFedTaxCred = _otherFedTaxCred = 0;;
            DisabledDepend = _disabledDepend = 0;;
            FedFundsTaxCred = _fedFundsTaxCred = 0;;
            ProvFundsTaxCred = _provFundsTaxCred = 0;;
            Alimony = _alimony = 0;;
            ActNo = _actNo = "";;
            ValidTFN = _validTFN = false;;
            AustralianResident = _australianResident = false;;
            TaxFreeThreshold = _taxFreeThreshold = false;;
            TaxOffsets = _taxOffsets = false;;
            TaxOffsetAmount = _taxOffsetAmount = 0;;
            Spouse = _spouse = false;;
            CombinedWeeklyIncome = _combinedWeeklyIncome = false;;
            DependentChildren = _dependentChildren = false;;
            InsertedBy = _insertedBy = "";;
            InsertedDateTime = _insertedDateTime = null;;
            LastChangedBy = _lastChangedBy = "";;
            LastChangedDateTime = _lastChangedDateTime = null;;
            StudentLoan = _studentLoan = false;;
            FinancialSupplement = _financialSupplement = false;;
            SeniorsTaxOffset = _seniorsTaxOffset = false;;
            SysID = _sysID = 0;;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every column into both the property and the cached field, so the copy starts with
		/// no pending changes. With clearPrimaryKey true, the default, SysID stays zero and saving
		/// the copy inserts a new row. With false, the copy keeps the source SysID and updates the
		/// source's row. A null source leaves the defaults and skips the AddOnInit(false) call.
		/// </summary>
		public PersonnelExtra(PersonnelExtra personnelextra, Boolean clearPrimaryKey = true) : this()
		{
			if (personnelextra != null)
			{
				SeqNum = _seqNum = personnelextra.SeqNum;
				ProvForTax = _provForTax = personnelextra.ProvForTax;
				PensionPlan = _pensionPlan = personnelextra.PensionPlan;
				UnionAct = _unionAct = personnelextra.UnionAct;
				DesigArea = _desigArea = personnelextra.DesigArea;
				AnnualDeducts = _annualDeducts = personnelextra.AnnualDeducts;
				TotExpDeducts = _totExpDeducts = personnelextra.TotExpDeducts;
				NetTaxCredit = _netTaxCredit = personnelextra.NetTaxCredit;
				ProvNetTaxCredit = _provNetTaxCredit = personnelextra.ProvNetTaxCredit;
				EstAnnualPay = _estAnnualPay = personnelextra.EstAnnualPay;
				OtherFedTaxCred = _otherFedTaxCred = personnelextra.OtherFedTaxCred;
				DisabledDepend = _disabledDepend = personnelextra.DisabledDepend;
				FedFundsTaxCred = _fedFundsTaxCred = personnelextra.FedFundsTaxCred;
				ProvFundsTaxCred = _provFundsTaxCred = personnelextra.ProvFundsTaxCred;
				Alimony = _alimony = personnelextra.Alimony;
				ActNo = _actNo = personnelextra.ActNo;
				ValidTFN = _validTFN = personnelextra.ValidTFN;
				AustralianResident = _australianResident = personnelextra.AustralianResident;
				TaxFreeThreshold = _taxFreeThreshold = personnelextra.TaxFreeThreshold;
				TaxOffsets = _taxOffsets = personnelextra.TaxOffsets;
				TaxOffsetAmount = _taxOffsetAmount = personnelextra.TaxOffsetAmount;
				Spouse = _spouse = personnelextra.Spouse;
				CombinedWeeklyIncome = _combinedWeeklyIncome = personnelextra.CombinedWeeklyIncome;
				DependentChildren = _dependentChildren = personnelextra.DependentChildren;
				// The audit values are copied even for a key-cleared copy. Save never writes them,
				// and the Refresh after a successful insert replaces them with what the new row
				// holds.
				InsertedBy = _insertedBy = personnelextra.InsertedBy;
				InsertedDateTime = _insertedDateTime = personnelextra.InsertedDateTime;
				LastChangedBy = _lastChangedBy = personnelextra.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = personnelextra.LastChangedDateTime;
				StudentLoan = _studentLoan = personnelextra.StudentLoan;
				FinancialSupplement = _financialSupplement = personnelextra.FinancialSupplement;
				SeniorsTaxOffset = _seniorsTaxOffset = personnelextra.SeniorsTaxOffset;
				if (!clearPrimaryKey)
				{
					SysID = _sysID = personnelextra.SysID;
				}
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Runs the default constructor, including its AddOnInit(true), then overwrites every value
		/// from the current reader row and calls AddOnInit(false). Both hook calls therefore run
		/// for every loaded instance.
		/// </summary>
		internal PersonnelExtra(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Maps columns purely by ordinal, so indexes 0 to 31 must follow the order of BASE_QUERY's
		/// select list exactly. Moving, adding or removing a column there without renumbering here
		/// assigns values to the wrong properties or throws a cast exception.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			// GetInt32, GetDouble and GetString throw on a database NULL, so these columns must
			// hold values for a read to succeed. Init has no catch, so the exception reaches the
			// calling method's catch block.
			SeqNum = _seqNum = rs.GetInt32(0);
			ProvForTax = _provForTax = rs.GetString(1).EvalStringIgnoreTab();
			PensionPlan = _pensionPlan = rs.GetDouble(2);
			UnionAct = _unionAct = rs.GetString(3).EvalStringIgnoreTab();
			DesigArea = _desigArea = rs.GetDouble(4);
			AnnualDeducts = _annualDeducts = rs.GetDouble(5);
			TotExpDeducts = _totExpDeducts = rs.GetDouble(6);
			NetTaxCredit = _netTaxCredit = rs.GetDouble(7);
			ProvNetTaxCredit = _provNetTaxCredit = rs.GetDouble(8);
			EstAnnualPay = _estAnnualPay = rs.GetDouble(9);
			OtherFedTaxCred = _otherFedTaxCred = rs.GetDouble(10);
			DisabledDepend = _disabledDepend = rs.GetDouble(11);
			FedFundsTaxCred = _fedFundsTaxCred = rs.GetDouble(12);
			ProvFundsTaxCred = _provFundsTaxCred = rs.GetDouble(13);
			Alimony = _alimony = rs.GetDouble(14);
			ActNo = _actNo = rs.GetString(15).EvalStringIgnoreTab();
			// GetByte requires a single-byte integer column. ConvertType then turns the byte into
			// a bool, with false passed as its second argument.
			ValidTFN = _validTFN = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(16), false);
			AustralianResident = _australianResident = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(17), false);
			TaxFreeThreshold = _taxFreeThreshold = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(18), false);
			TaxOffsets = _taxOffsets = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(19), false);
			TaxOffsetAmount = _taxOffsetAmount = rs.GetDouble(20);
			Spouse = _spouse = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(21), false);
			CombinedWeeklyIncome = _combinedWeeklyIncome = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(22), false);
			DependentChildren = _dependentChildren = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(23), false);
			InsertedBy = _insertedBy = rs.GetString(24).EvalStringIgnoreTab();
			// The two timestamps are read with GetNullableDate into DateTime? values. A null
			// LastChangedDateTime is what makes Save's update match with IS NULL.
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(25);;
			LastChangedBy = _lastChangedBy = rs.GetString(26).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(27);;
			StudentLoan = _studentLoan = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(28), false);
			FinancialSupplement = _financialSupplement = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(29), false);
			SeniorsTaxOffset = _seniorsTaxOffset = Utility.Utilities.ConvertType<Boolean>(rs.GetByte(30), false);
			// SysID is read last, at ordinal 31. Setting it here is what makes ExistsInDatabase
			// true for any loaded instance with a non-zero key.
			SysID = _sysID = rs.GetInt32(31);
		}

		/// <summary>
		/// Copies values into the properties only and leaves the cached fields untouched. Every
		/// merged value that differs from what was loaded becomes a pending change, which the next
		/// Save update writes. SysID is not copied, so the update still targets this instance's own
		/// row. LastChangedDateTime is copied, so the concurrency check then uses the source's
		/// timestamp. AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(PersonnelExtra personnelextra)
		{
			if (personnelextra != null)
			{
				SeqNum = personnelextra.SeqNum;
				ProvForTax = personnelextra.ProvForTax;
				PensionPlan = personnelextra.PensionPlan;
				UnionAct = personnelextra.UnionAct;
				DesigArea = personnelextra.DesigArea;
				AnnualDeducts = personnelextra.AnnualDeducts;
				TotExpDeducts = personnelextra.TotExpDeducts;
				NetTaxCredit = personnelextra.NetTaxCredit;
				ProvNetTaxCredit = personnelextra.ProvNetTaxCredit;
				EstAnnualPay = personnelextra.EstAnnualPay;
				OtherFedTaxCred = personnelextra.OtherFedTaxCred;
				DisabledDepend = personnelextra.DisabledDepend;
				FedFundsTaxCred = personnelextra.FedFundsTaxCred;
				ProvFundsTaxCred = personnelextra.ProvFundsTaxCred;
				Alimony = personnelextra.Alimony;
				ActNo = personnelextra.ActNo;
				ValidTFN = personnelextra.ValidTFN;
				AustralianResident = personnelextra.AustralianResident;
				TaxFreeThreshold = personnelextra.TaxFreeThreshold;
				TaxOffsets = personnelextra.TaxOffsets;
				TaxOffsetAmount = personnelextra.TaxOffsetAmount;
				Spouse = personnelextra.Spouse;
				CombinedWeeklyIncome = personnelextra.CombinedWeeklyIncome;
				DependentChildren = personnelextra.DependentChildren;
				InsertedBy = personnelextra.InsertedBy;
				InsertedDateTime = personnelextra.InsertedDateTime;
				LastChangedBy = personnelextra.LastChangedBy;
				LastChangedDateTime = personnelextra.LastChangedDateTime;
				StudentLoan = personnelextra.StudentLoan;
				FinancialSupplement = personnelextra.FinancialSupplement;
				SeniorsTaxOffset = personnelextra.SeniorsTaxOffset;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// The select list shared by every read. Its order defines the ordinals Init uses, and the
		/// trailing space after the hint lets callers append 'WHERE ...' directly. WITH(NOLOCK)
		/// reads without shared locks, so results can include changes that other transactions have
		/// not committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT " +
			" [PersonnelExtra].[SeqNum]" +
			",[PersonnelExtra].[ProvForTax]" +
			",[PersonnelExtra].[PensionPlan]" +
			",[PersonnelExtra].[UnionAct]" +
			",[PersonnelExtra].[DesigArea]" +
			",[PersonnelExtra].[AnnualDeducts]" +
			",[PersonnelExtra].[TotExpDeducts]" +
			",[PersonnelExtra].[NetTaxCredit]" +
			",[PersonnelExtra].[ProvNetTaxCredit]" +
			",[PersonnelExtra].[EstAnnualPay]" +
			",[PersonnelExtra].[OtherFedTaxCred]" +
			",[PersonnelExtra].[DisabledDepend]" +
			",[PersonnelExtra].[FedFundsTaxCred]" +
			",[PersonnelExtra].[ProvFundsTaxCred]" +
			",[PersonnelExtra].[Alimony]" +
			",[PersonnelExtra].[ActNo]" +
			",[PersonnelExtra].[ValidTFN]" +
			",[PersonnelExtra].[AustralianResident]" +
			",[PersonnelExtra].[TaxFreeThreshold]" +
			",[PersonnelExtra].[TaxOffsets]" +
			",[PersonnelExtra].[TaxOffsetAmount]" +
			",[PersonnelExtra].[Spouse]" +
			",[PersonnelExtra].[CombinedWeeklyIncome]" +
			",[PersonnelExtra].[DependentChildren]" +
			",[PersonnelExtra].[InsertedBy]" +
			",[PersonnelExtra].[InsertedDateTime]" +
			",[PersonnelExtra].[LastChangedBy]" +
			",[PersonnelExtra].[LastChangedDateTime]" +
			",[PersonnelExtra].[StudentLoan]" +
			",[PersonnelExtra].[FinancialSupplement]" +
			",[PersonnelExtra].[SeniorsTaxOffset]" +
			",[PersonnelExtra].[SysID]" +
			" FROM [dbo].[PersonnelExtra] WITH(NOLOCK) ";

		/// <summary>
		/// These auto-properties hold the current values that callers edit. They carry no change
		/// tracking of their own; changes are found by comparing them with the underscore fields.
		/// </summary>
		public int SeqNum { get; set; }
		public string ProvForTax { get; set; }
		public double PensionPlan { get; set; }
		public string UnionAct { get; set; }
		public double DesigArea { get; set; }
		public double AnnualDeducts { get; set; }
		public double TotExpDeducts { get; set; }
		public double NetTaxCredit { get; set; }
		public double ProvNetTaxCredit { get; set; }
		public double EstAnnualPay { get; set; }
		public double OtherFedTaxCred { get; set; }
		public double DisabledDepend { get; set; }
		public double FedFundsTaxCred { get; set; }
		public double ProvFundsTaxCred { get; set; }
		public double Alimony { get; set; }
		public string ActNo { get; set; }
		public bool ValidTFN { get; set; }
		public bool AustralianResident { get; set; }
		public bool TaxFreeThreshold { get; set; }
		public bool TaxOffsets { get; set; }
		public double TaxOffsetAmount { get; set; }
		public bool Spouse { get; set; }
		public bool CombinedWeeklyIncome { get; set; }
		public bool DependentChildren { get; set; }
		/// <summary>
		/// The audit properties and SysID have internal setters and are never sent by Save. Their
		/// values come from Init, the copy constructor, Merge and Delete; SysID is also set from
		/// the insert identity, and Merge does not copy it.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public bool StudentLoan { get; set; }
		public bool FinancialSupplement { get; set; }
		public bool SeniorsTaxOffset { get; set; }
		public int SysID { get; internal set; }
		#region Reserved for inline sql generation do not remove
		#endregion
		/// <summary>
		/// The row counts as stored exactly when SysID is non-zero, without any check against the
		/// database. An instance whose row was deleted elsewhere still reports true, and Save takes
		/// the update path.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SysID != 0;
			}
		}

		/// <summary>
		/// Always the opposite of ExistsInDatabase, so a new instance reports true until an insert
		/// assigns SysID.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// Reports "0" for an unsaved instance, and the same again after Delete clears the key.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SysID.ToString();
			}
		}

		/// <summary>
		/// Returns the table name, which is the same for every instance.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#region Reserved for static helpers do not remove
		#endregion

		#region Save Operations
		/// <summary>
		/// Inserts when SysID is zero. Otherwise it updates only the changed columns of the row
		/// with this SysID, guarded by LastChangedDateTime. The steps run in the order PreSave,
		/// validation unless skipped, SQL, Refresh on success, then PostSave. A validation error
		/// stops before any SQL and before PostSave. Exceptions never escape: they are logged and
		/// added to the returned list.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Init
			OperationResponseList messages = null;
			IDataValidator dv = null;
			
			try
			{
				// One command serves either branch and is disposed when the using block ends,
				// including on exception.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{				
					if (ExistsInDatabase)
					{
						// Validation Both
						messages = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(messages, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							messages.Validation = dv.Validate(ModelOperation.Update);
						}
						if (!messages.IsError)
						{				
							// New Logic
							bool noComma = true;
							bool queryHadColumn = false;
							cmd.CommandText = "UPDATE [dbo].[PersonnelExtra] SET ";
							// This overload also compares SeqNum, so a changed SeqNum property is
							// written to the row. The SeqNum-keyed overload leaves it out.
							if (SeqNum != _seqNum)
							{
								// The first changed column needs no comma. With only SeqNum and
								// Spouse changed, the text becomes 'UPDATE [dbo].[PersonnelExtra]
								// SET  [SeqNum]=@SeqNum, [Spouse]=@Spouse' before the WHERE clause
								// is added.
								cmd.CommandText += (noComma?"":",") + " [SeqNum]=@SeqNum";
								SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
								queryHadColumn = true;
								noComma = false;
							}
							// C# string inequality is ordinal and case-sensitive. Changing 'abc'
							// to 'ABC' counts as a change and is written.
							if (ProvForTax != _provForTax)
							{
								cmd.CommandText += (noComma?"":",") + " [ProvForTax]=@ProvForTax";
								// The value passes through EvalSqlString before being bound as a
								// VarChar of PROVFORTAX_SIZE characters. The other two string
								// columns follow the same pattern with their own size constants.
								SqlHelper.AddWithValue(cmd, "@ProvForTax", SqlDbType.VarChar, PROVFORTAX_SIZE, EvalSqlString(false, true, ProvForTax));
								queryHadColumn = true;
								noComma = false;
							}
							if (PensionPlan != _pensionPlan)
							{
								cmd.CommandText += (noComma?"":",") + " [PensionPlan]=@PensionPlan";
								SqlHelper.AddWithValue(cmd, "@PensionPlan", PensionPlan);
								queryHadColumn = true;
								noComma = false;
							}
							if (UnionAct != _unionAct)
							{
								cmd.CommandText += (noComma?"":",") + " [UnionAct]=@UnionAct";
								SqlHelper.AddWithValue(cmd, "@UnionAct", SqlDbType.VarChar, UNIONACT_SIZE, EvalSqlString(false, true, UnionAct));
								queryHadColumn = true;
								noComma = false;
							}
							if (DesigArea != _desigArea)
							{
								cmd.CommandText += (noComma?"":",") + " [DesigArea]=@DesigArea";
								SqlHelper.AddWithValue(cmd, "@DesigArea", DesigArea);
								queryHadColumn = true;
								noComma = false;
							}
							if (AnnualDeducts != _annualDeducts)
							{
								cmd.CommandText += (noComma?"":",") + " [AnnualDeducts]=@AnnualDeducts";
								SqlHelper.AddWithValue(cmd, "@AnnualDeducts", AnnualDeducts);
								queryHadColumn = true;
								noComma = false;
							}
							if (TotExpDeducts != _totExpDeducts)
							{
								cmd.CommandText += (noComma?"":",") + " [TotExpDeducts]=@TotExpDeducts";
								SqlHelper.AddWithValue(cmd, "@TotExpDeducts", TotExpDeducts);
								queryHadColumn = true;
								noComma = false;
							}
							if (NetTaxCredit != _netTaxCredit)
							{
								cmd.CommandText += (noComma?"":",") + " [NetTaxCredit]=@NetTaxCredit";
								SqlHelper.AddWithValue(cmd, "@NetTaxCredit", NetTaxCredit);
								queryHadColumn = true;
								noComma = false;
							}
							if (ProvNetTaxCredit != _provNetTaxCredit)
							{
								cmd.CommandText += (noComma?"":",") + " [ProvNetTaxCredit]=@ProvNetTaxCredit";
								SqlHelper.AddWithValue(cmd, "@ProvNetTaxCredit", ProvNetTaxCredit);
								queryHadColumn = true;
								noComma = false;
							}
							if (EstAnnualPay != _estAnnualPay)
							{
								cmd.CommandText += (noComma?"":",") + " [EstAnnualPay]=@EstAnnualPay";
								SqlHelper.AddWithValue(cmd, "@EstAnnualPay", EstAnnualPay);
								queryHadColumn = true;
								noComma = false;
							}
							if (OtherFedTaxCred != _otherFedTaxCred)
							{
								cmd.CommandText += (noComma?"":",") + " [OtherFedTaxCred]=@OtherFedTaxCred";
								SqlHelper.AddWithValue(cmd, "@OtherFedTaxCred", OtherFedTaxCred);
								queryHadColumn = true;
								noComma = false;
							}
							if (DisabledDepend != _disabledDepend)
							{
								cmd.CommandText += (noComma?"":",") + " [DisabledDepend]=@DisabledDepend";
								SqlHelper.AddWithValue(cmd, "@DisabledDepend", DisabledDepend);
								queryHadColumn = true;
								noComma = false;
							}
							if (FedFundsTaxCred != _fedFundsTaxCred)
							{
								cmd.CommandText += (noComma?"":",") + " [FedFundsTaxCred]=@FedFundsTaxCred";
								SqlHelper.AddWithValue(cmd, "@FedFundsTaxCred", FedFundsTaxCred);
								queryHadColumn = true;
								noComma = false;
							}
							if (ProvFundsTaxCred != _provFundsTaxCred)
							{
								cmd.CommandText += (noComma?"":",") + " [ProvFundsTaxCred]=@ProvFundsTaxCred";
								SqlHelper.AddWithValue(cmd, "@ProvFundsTaxCred", ProvFundsTaxCred);
								queryHadColumn = true;
								noComma = false;
							}
							if (Alimony != _alimony)
							{
								cmd.CommandText += (noComma?"":",") + " [Alimony]=@Alimony";
								SqlHelper.AddWithValue(cmd, "@Alimony", Alimony);
								queryHadColumn = true;
								noComma = false;
							}
							if (ActNo != _actNo)
							{
								cmd.CommandText += (noComma?"":",") + " [ActNo]=@ActNo";
								SqlHelper.AddWithValue(cmd, "@ActNo", SqlDbType.VarChar, ACTNO_SIZE, EvalSqlString(false, true, ActNo));
								queryHadColumn = true;
								noComma = false;
							}
							// The bool properties are bound as they are, while Init reads them
							// back with GetByte. The Refresh after a successful update reloads
							// whatever form the database stored.
							if (ValidTFN != _validTFN)
							{
								cmd.CommandText += (noComma?"":",") + " [ValidTFN]=@ValidTFN";
								SqlHelper.AddWithValue(cmd, "@ValidTFN", ValidTFN);
								queryHadColumn = true;
								noComma = false;
							}
							if (AustralianResident != _australianResident)
							{
								cmd.CommandText += (noComma?"":",") + " [AustralianResident]=@AustralianResident";
								SqlHelper.AddWithValue(cmd, "@AustralianResident", AustralianResident);
								queryHadColumn = true;
								noComma = false;
							}
							if (TaxFreeThreshold != _taxFreeThreshold)
							{
								cmd.CommandText += (noComma?"":",") + " [TaxFreeThreshold]=@TaxFreeThreshold";
								SqlHelper.AddWithValue(cmd, "@TaxFreeThreshold", TaxFreeThreshold);
								queryHadColumn = true;
								noComma = false;
							}
							if (TaxOffsets != _taxOffsets)
							{
								cmd.CommandText += (noComma?"":",") + " [TaxOffsets]=@TaxOffsets";
								SqlHelper.AddWithValue(cmd, "@TaxOffsets", TaxOffsets);
								queryHadColumn = true;
								noComma = false;
							}
							if (TaxOffsetAmount != _taxOffsetAmount)
							{
								cmd.CommandText += (noComma?"":",") + " [TaxOffsetAmount]=@TaxOffsetAmount";
								SqlHelper.AddWithValue(cmd, "@TaxOffsetAmount", TaxOffsetAmount);
								queryHadColumn = true;
								noComma = false;
							}
							if (Spouse != _spouse)
							{
								cmd.CommandText += (noComma?"":",") + " [Spouse]=@Spouse";
								SqlHelper.AddWithValue(cmd, "@Spouse", Spouse);
								queryHadColumn = true;
								noComma = false;
							}
							if (CombinedWeeklyIncome != _combinedWeeklyIncome)
							{
								cmd.CommandText += (noComma?"":",") + " [CombinedWeeklyIncome]=@CombinedWeeklyIncome";
								SqlHelper.AddWithValue(cmd, "@CombinedWeeklyIncome", CombinedWeeklyIncome);
								queryHadColumn = true;
								noComma = false;
							}
							if (DependentChildren != _dependentChildren)
							{
								cmd.CommandText += (noComma?"":",") + " [DependentChildren]=@DependentChildren";
								SqlHelper.AddWithValue(cmd, "@DependentChildren", DependentChildren);
								queryHadColumn = true;
								noComma = false;
							}
							if (StudentLoan != _studentLoan)
							{
								cmd.CommandText += (noComma?"":",") + " [StudentLoan]=@StudentLoan";
								SqlHelper.AddWithValue(cmd, "@StudentLoan", StudentLoan);
								queryHadColumn = true;
								noComma = false;
							}
							if (FinancialSupplement != _financialSupplement)
							{
								cmd.CommandText += (noComma?"":",") + " [FinancialSupplement]=@FinancialSupplement";
								SqlHelper.AddWithValue(cmd, "@FinancialSupplement", FinancialSupplement);
								queryHadColumn = true;
								noComma = false;
							}
							if (SeniorsTaxOffset != _seniorsTaxOffset)
							{
								cmd.CommandText += (noComma?"":",") + " [SeniorsTaxOffset]=@SeniorsTaxOffset";
								SqlHelper.AddWithValue(cmd, "@SeniorsTaxOffset", SeniorsTaxOffset);
								queryHadColumn = true;
								noComma = false;
							}
							// The key comes from the SysID property, which need not equal _sysID,
							// for example after a copy made with clearPrimaryKey false.
							cmd.CommandText += " WHERE [SysID]=@SysID ";
							SqlHelper.AddWithValue(cmd, "@SysID", SysID);
							// Suppose this object loaded timestamp T1 and another save has since
							// left the row at T2. Then no row matches, and a Refresh is needed to
							// pick up T2 before saving again.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// queryHadColumn stays false when every property equals its cached
							// value. The statement, already ending in its WHERE clause, is then
							// never sent.
							if (queryHadColumn)
							{
								// The helper receives 1 as an extra argument in this overload. Its
								// response is recorded under 'Save' in messages, where IsError
								// reflects it.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								messages.AddResult("Save", sr);
								if (!sr.IsError)
								{
									// Refresh is skipped when the update reports an error, so the
									// edited properties and the old cached fields remain side by
									// side for a retry or ResetFromCached.
									Refresh();
								}
							}
							// PostSave runs whether the update succeeded, failed or was skipped
							// for lack of changes.
							PostSave(messages, skipValidation);
						}
					}
					else
					{
						// Validation Both
						messages = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(messages, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							messages.Validation = dv.Validate(ModelOperation.Insert);
						}
						// The insert path needs no change tracking. Every current property value
						// is written, whether or not it differs from its cached field.
						if (!messages.IsError)
						{
							// Insert
							cmd.CommandText = "INSERT INTO [dbo].[PersonnelExtra] ([SeqNum],[ProvForTax],[PensionPlan],[UnionAct],[DesigArea],[AnnualDeducts],[TotExpDeducts],[NetTaxCredit],[ProvNetTaxCredit],[EstAnnualPay],[OtherFedTaxCred],[DisabledDepend],[FedFundsTaxCred],[ProvFundsTaxCred],[Alimony],[ActNo],[ValidTFN],[AustralianResident],[TaxFreeThreshold],[TaxOffsets],[TaxOffsetAmount],[Spouse],[CombinedWeeklyIncome],[DependentChildren],[StudentLoan],[FinancialSupplement],[SeniorsTaxOffset]) VALUES (@SeqNum,@ProvForTax,@PensionPlan,@UnionAct,@DesigArea,@AnnualDeducts,@TotExpDeducts,@NetTaxCredit,@ProvNetTaxCredit,@EstAnnualPay,@OtherFedTaxCred,@DisabledDepend,@FedFundsTaxCred,@ProvFundsTaxCred,@Alimony,@ActNo,@ValidTFN,@AustralianResident,@TaxFreeThreshold,@TaxOffsets,@TaxOffsetAmount,@Spouse,@CombinedWeeklyIncome,@DependentChildren,@StudentLoan,@FinancialSupplement,@SeniorsTaxOffset)";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							SqlHelper.AddWithValue(cmd, "@ProvForTax", SqlDbType.VarChar, PROVFORTAX_SIZE, EvalSqlString(false, true, ProvForTax));
							SqlHelper.AddWithValue(cmd, "@PensionPlan", PensionPlan);
							SqlHelper.AddWithValue(cmd, "@UnionAct", SqlDbType.VarChar, UNIONACT_SIZE, EvalSqlString(false, true, UnionAct));
							SqlHelper.AddWithValue(cmd, "@DesigArea", DesigArea);
							SqlHelper.AddWithValue(cmd, "@AnnualDeducts", AnnualDeducts);
							SqlHelper.AddWithValue(cmd, "@TotExpDeducts", TotExpDeducts);
							SqlHelper.AddWithValue(cmd, "@NetTaxCredit", NetTaxCredit);
							SqlHelper.AddWithValue(cmd, "@ProvNetTaxCredit", ProvNetTaxCredit);
							SqlHelper.AddWithValue(cmd, "@EstAnnualPay", EstAnnualPay);
							SqlHelper.AddWithValue(cmd, "@OtherFedTaxCred", OtherFedTaxCred);
							SqlHelper.AddWithValue(cmd, "@DisabledDepend", DisabledDepend);
							SqlHelper.AddWithValue(cmd, "@FedFundsTaxCred", FedFundsTaxCred);
							SqlHelper.AddWithValue(cmd, "@ProvFundsTaxCred", ProvFundsTaxCred);
							SqlHelper.AddWithValue(cmd, "@Alimony", Alimony);
							SqlHelper.AddWithValue(cmd, "@ActNo", SqlDbType.VarChar, ACTNO_SIZE, EvalSqlString(false, true, ActNo));
							SqlHelper.AddWithValue(cmd, "@ValidTFN", ValidTFN);
							SqlHelper.AddWithValue(cmd, "@AustralianResident", AustralianResident);
							SqlHelper.AddWithValue(cmd, "@TaxFreeThreshold", TaxFreeThreshold);
							SqlHelper.AddWithValue(cmd, "@TaxOffsets", TaxOffsets);
							SqlHelper.AddWithValue(cmd, "@TaxOffsetAmount", TaxOffsetAmount);
							SqlHelper.AddWithValue(cmd, "@Spouse", Spouse);
							SqlHelper.AddWithValue(cmd, "@CombinedWeeklyIncome", CombinedWeeklyIncome);
							SqlHelper.AddWithValue(cmd, "@DependentChildren", DependentChildren);
							SqlHelper.AddWithValue(cmd, "@StudentLoan", StudentLoan);
							SqlHelper.AddWithValue(cmd, "@FinancialSupplement", FinancialSupplement);
							SqlHelper.AddWithValue(cmd, "@SeniorsTaxOffset", SeniorsTaxOffset);
							// The response carries both any error and the identity of the new row,
							// which is used only when there is no error.
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							messages.AddResult("Save", sr);
							if (!sr.IsError)
							{
							    // SysID must be set before Refresh, because Refresh selects by
							    // SysID. Without it, Refresh would search for key zero, and the
							    // cached fields and audit values would keep their pre-insert
							    // state.
							    SysID = sr.Identity;
							    // Refresh the data after the save		
							    Refresh();
							}
							// PostSave runs after the insert whether it succeeded or failed, but
							// not when validation stopped the save earlier.
							PostSave(messages, skipValidation);
						}
					}
				}	
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the failure came after SysID was assigned from the identity, the object
				// already reports ExistsInDatabase true, and a retried Save updates instead of
				// inserting.
				if (messages == null) messages = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				messages.AddResult("Save", e);
			}
			// Return the messages generated from this operation
			return messages;
		}

		/// <summary>
		/// Re-reads the row with the current SysID and, through Init, overwrites every property and
		/// cached field, discarding unsaved edits. Returns true only when a row was found. With no
		/// row, for example SysID zero or a row deleted elsewhere, it returns false and leaves the
		/// object as it was. Errors are logged and also return false.
		/// </summary>
		public override bool Refresh()
		{
			bool processStatus = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The WHERE clause follows BASE_QUERY's trailing space, giving '...
					// WITH(NOLOCK) WHERE [SysID]=@SysID'.
					cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
					SqlHelper.AddWithValue(cmd, "@SysID", SysID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init runs while the reader is positioned on the row. An exception
							// partway through leaves some values already overwritten before the
							// catch returns false.
							Init(rs);
							processStatus = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				processStatus = false;
			}
			return processStatus;
		}
		#endregion

		#region Get Operations		
		/// <summary>
		/// Gets the row by its primary key
		/// </summary>
		public static PersonnelExtra Get(int SysID)
		{
			// Returns null both when no row has this SysID and when the query fails. Only the log
			// tells the two cases apart.
			PersonnelExtra data = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SysID]=@SysID";
					SqlHelper.AddWithValue(cmd, "@SysID", SysID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							data = new PersonnelExtra(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				data = null;
			}
			return data;
		}
		
		/// <summary>
		/// Uses In Clause
		/// </summary>
		public static List<PersonnelExtra> Get(List<int> SysID)
		{
			// Loads all rows whose SysID is in the list. Each stored row appears at most once,
			// even if its id is listed twice, because a row either matches the condition or does
			// not.
			List<PersonnelExtra> list = new List<PersonnelExtra>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					// As in the SeqNum version, the text ends with 'WHERE ' so the condition on
					// [SysID] that AddSqlInClause appends completes it.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SysID]", SysID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new PersonnelExtra(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The partly filled list is discarded on failure, so callers see an empty list
				// exactly as if nothing matched.
				list = new List<PersonnelExtra>();
			}
			return list;
		}
		#endregion

		#region Resets columns back to original value
		/// <summary>
		/// Undoes pending edits by copying the cached values back into the properties, after which
		/// Save finds no changes. SysID is restored too, so a key altered by hand returns to the
		/// loaded one. The cached fields themselves are not modified.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = this._seqNum;
			ProvForTax = this._provForTax;
			PensionPlan = this._pensionPlan;
			UnionAct = this._unionAct;
			DesigArea = this._desigArea;
			AnnualDeducts = this._annualDeducts;
			TotExpDeducts = this._totExpDeducts;
			NetTaxCredit = this._netTaxCredit;
			ProvNetTaxCredit = this._provNetTaxCredit;
			EstAnnualPay = this._estAnnualPay;
			OtherFedTaxCred = this._otherFedTaxCred;
			DisabledDepend = this._disabledDepend;
			FedFundsTaxCred = this._fedFundsTaxCred;
			ProvFundsTaxCred = this._provFundsTaxCred;
			Alimony = this._alimony;
			ActNo = this._actNo;
			ValidTFN = this._validTFN;
			AustralianResident = this._australianResident;
			TaxFreeThreshold = this._taxFreeThreshold;
			TaxOffsets = this._taxOffsets;
			TaxOffsetAmount = this._taxOffsetAmount;
			Spouse = this._spouse;
			CombinedWeeklyIncome = this._combinedWeeklyIncome;
			DependentChildren = this._dependentChildren;
			InsertedBy = this._insertedBy;
			InsertedDateTime = this._insertedDateTime;
			LastChangedBy = this._lastChangedBy;
			LastChangedDateTime = this._lastChangedDateTime;
			StudentLoan = this._studentLoan;
			FinancialSupplement = this._financialSupplement;
			SeniorsTaxOffset = this._seniorsTaxOffset;
			SysID = this._sysID;
		}
		#endregion

		#region Delete Operations
		/// <summary>
		/// Deletes the row with the current SysID. No PreSave step runs. PostDelete runs after the
		/// statement whether or not it reported an error, and only a successful delete clears the
		/// key and audit values.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// messages is created before the try block, so the catch below can always add to it
			// and the method never returns null.
			OperationResponseList messages = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// Delete validation runs on the current state without any preceding hook, and
					// an error here skips both the statement and PostDelete.
					if (!skipValidation)
					{
						dv = GetDataValidator();
						messages.Validation = dv.Validate(ModelOperation.Delete);
					}
					if (!messages.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[PersonnelExtra] WHERE [SysID]=@SysID";
						SqlHelper.AddWithValue(cmd, "@SysID", SysID);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						messages.AddResult("Delete", sr);
						// PostDelete sees the result already recorded in messages, while the
						// instance still carries its old SysID.
						PostDelete(messages);
						if (!sr.IsError)
						{
							// Clearing SysID and its cached field makes ExistsInDatabase false, so
							// saving this same instance again inserts a new row. That row takes
							// the remaining column values, which Delete keeps along with their
							// cached copies.
							SysID = _sysID = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The exception is added to the list created at the start, next to any validation
				// result already in it.
				messages.AddResult("Delete", e);
			}
			return messages;
		}
		#endregion

		/// <summary>
		/// Returns only the table name, with no identity. DefaultFriendlyIdentity gives the key.
		/// </summary>
		public override string ToString()
		{
			return "PersonnelExtra";
		}

		#region Overridden equals operator for object assemblers
		/// <summary>
		/// Equality depends on SysID alone. Two unsaved instances, both with SysID zero, are equal
		/// whatever their other values, and a copy made with clearPrimaryKey false equals its
		/// source.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (obj != null && obj is PersonnelExtra)
			{
				return ((PersonnelExtra)obj).SysID == SysID;
			}
			else
			{
				return false;
			}
		}
		#endregion
		
		#region Gets the hash code to make this ORM play nice with .NET
		/// <summary>
		/// Matches Equals, but the hash changes when an insert assigns SysID or Delete clears it.
		/// An instance held in a hashed collection across those calls is no longer found under its
		/// earlier hash.
		/// </summary>
		public override int GetHashCode()
		{
			return SysID.GetHashCode();
		}
		#endregion
	}
}
