/*
 * Provides the database read, reset, delete and identity operations for a PayHistory row model.
 * Refresh and the single-key Get both run BASE_QUERY filtered by one SysID and read only the first
 * row. Refresh loads that row into the current instance through Init, while Get builds a new
 * instance from it. The list form of Get filters on many keys through SqlHelper.AddSqlInClause.
 * ResetFromCached copies the underscore backing fields back into their properties, and Delete
 * validates (unless told to skip), deletes by SysID, then clears the key and audit fields so the
 * instance cannot be saved again. Equality and hashing depend only on SysID, and exceptions raised
 * inside each database try block are logged and turned into a false, null, empty or error result
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common 
{
	/// <summary>
	/// Represents a single row in the PayHistory table.
	/// </summary>
	public partial class PayHistory : AbstractModel
	{
		#region Methods

		/// <summary>
		/// Reloads this record from the database using its SysID. Returns true if the
		/// record was found and the fields were initialized from it.
		/// </summary>
		override public bool Refresh()
		{
			// Starts false so that a key with no matching row returns false and leaves every field
			// untouched.
			bool success = false;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SysID]=@SysID";

					// The key is sent as a parameter value rather than being written into the SQL
					// text.
					SqlHelper.AddWithValue(cmd, "@SysID", SysID);

					using (SqlDataReader rdr = cmd.ExecuteReader())
					{
						// Only the first row is consumed; any further rows are ignored.
						if (rdr.Read())
						{
							Init(rdr);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Retrieves the PayHistory represented by the given SysID from the database.
		/// </summary>
		/// <param name="SysID"></param>
		/// <returns>The PayHistory retrieved or null on any failure.</returns>
		static public PayHistory Get(int SysID)
		{
			// Stays null when no row matches, so the caller cannot tell "not found" apart from a
			// logged failure.
			PayHistory h = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + 
						"WHERE [SysID]=@SysID";

					SqlHelper.AddWithValue(cmd, "@SysID", SysID);

					using (SqlDataReader rdr = cmd.ExecuteReader())
					{
						if (rdr.Read())
						{
							// A new instance is built from the row, so no existing instance is
							// changed.
							h = new PayHistory(rdr);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				h = null;
			}

			return h;
		}

		/// <summary>
		/// Retrieves the PayHistory(ies) represented by the given list of SysID from the database.
		/// </summary>
		/// <param name="SysID"></param>
		/// <returns>The list of PayHistories retrieved or an empty list on any failure.</returns>
		static public List<PayHistory> Get(List<int> SysID)
		{
			List<PayHistory> list = new List<PayHistory>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// The command text ends right after "WHERE ", so AddSqlInClause must add the
					// [SysID] condition and its parameters, or the query is incomplete.
					cmd.CommandText = BASE_QUERY + 
						"WHERE ";

					SqlHelper.AddSqlInClause(cmd, "@Param", "[SysID]", SysID, false, false);

					using (SqlDataReader rdr = cmd.ExecuteReader())
					{
						// Every returned row becomes one element, and the list keeps the order in
						// which the reader returns them.
						while (rdr.Read())
						{
							list.Add(new PayHistory(rdr));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// A fresh empty list replaces any partly filled one, so a failure after some rows
				// have been read never returns partial results.
				list = new List<PayHistory>();
			}

			return list;
		}

		/// <summary>
		/// Sets every property back to its cached value.
		/// </summary>
		public void ResetFromCached()
		{
			 // Undoes property edits by restoring the values held in the underscore fields, which
			 // Delete also clears. A field added to the class but left out of this list keeps its
			 // edited value.
			 SysID = _sysID;
		SeqNum = _seqNum;
		FirstName = _firstName;
		LastName = _lastName;
		SS_Number = _sS_Number;
		Tax_Type = _tax_Type;
		PayDate = _payDate;
		Chk_Num = _chk_Num;
		Pay_Type = _pay_Type;
		Earnings1 = _earnings1;
		Earnings2 = _earnings2;
		Earnings3 = _earnings3;
		Earnings4 = _earnings4;
		Earnings5 = _earnings5;
		Earnings6 = _earnings6;
		Earnings7 = _earnings7;
		Earnings8 = _earnings8;
		Earnings9 = _earnings9;
		Earnings10 = _earnings10;
		Earnings_Sub1 = _earnings_Sub1;
		Earnings_Sub2 = _earnings_Sub2;
		Earnings_Sub3 = _earnings_Sub3;
		Earnings_Sub4 = _earnings_Sub4;
		Earnings_Sub5 = _earnings_Sub5;
		Earnings_Sub6 = _earnings_Sub6;
		Earnings_Sub7 = _earnings_Sub7;
		Earnings_Sub8 = _earnings_Sub8;
		Earnings_Sub9 = _earnings_Sub9;
		Earnings_Sub10 = _earnings_Sub10;
		EarningsDesc1 = _earningsDesc1;
		EarningsDesc2 = _earningsDesc2;
		EarningsDesc3 = _earningsDesc3;
		EarningsDesc4 = _earningsDesc4;
		EarningsDesc5 = _earningsDesc5;
		EarningsDesc6 = _earningsDesc6;
		EarningsDesc7 = _earningsDesc7;
		EarningsDesc8 = _earningsDesc8;
		EarningsDesc9 = _earningsDesc9;
		EarningsDesc10 = _earningsDesc10;
		EarningsAct1 = _earningsAct1;
		EarningsAct2 = _earningsAct2;
		EarningsAct3 = _earningsAct3;
		EarningsAct4 = _earningsAct4;
		EarningsAct5 = _earningsAct5;
		EarningsAct6 = _earningsAct6;
		EarningsAct7 = _earningsAct7;
		EarningsAct8 = _earningsAct8;
		EarningsAct9 = _earningsAct9;
		EarningsAct10 = _earningsAct10;
		Earnings_Type1 = _earnings_Type1;
		Earnings_Type2 = _earnings_Type2;
		Earnings_Type3 = _earnings_Type3;
		Earnings_Type4 = _earnings_Type4;
		Earnings_Type5 = _earnings_Type5;
		Earnings_Type6 = _earnings_Type6;
		Earnings_Type7 = _earnings_Type7;
		Earnings_Type8 = _earnings_Type8;
		Earnings_Type9 = _earnings_Type9;
		Earnings_Type10 = _earnings_Type10;
		Hour_Rate = _hour_Rate;
		Gross_Amt = _gross_Amt;
		Fed_Gross = _fed_Gross;
		TotalStateGross = _totalStateGross;
		PayHistMultSeqNum = _payHistMultSeqNum;
		UnUsed1 = _unUsed1;
		Fica_Gross = _fica_Gross;
		Local_Gross = _local_Gross;
		Net_Act = _net_Act;
		Net_Amt = _net_Amt;
		Comp_Amt = _comp_Amt;
		Comp_Code = _comp_Code;
		Misc1 = _misc1;
		Misc2 = _misc2;
		Misc3 = _misc3;
		Misc4 = _misc4;
		Misc5 = _misc5;
		Misc6 = _misc6;
		Misc7 = _misc7;
		Misc8 = _misc8;
		Misc9 = _misc9;
		Misc10 = _misc10;
		Misc_Desc1 = _misc_Desc1;
		Misc_Desc2 = _misc_Desc2;
		Misc_Desc3 = _misc_Desc3;
		Misc_Desc4 = _misc_Desc4;
		Misc_Desc5 = _misc_Desc5;
		Misc_Desc6 = _misc_Desc6;
		Misc_Desc7 = _misc_Desc7;
		Misc_Desc8 = _misc_Desc8;
		Misc_Desc9 = _misc_Desc9;
		Misc_Desc10 = _misc_Desc10;
		Misc_Code1 = _misc_Code1;
		Misc_Code2 = _misc_Code2;
		Misc_Code3 = _misc_Code3;
		Misc_Code4 = _misc_Code4;
		Misc_Code5 = _misc_Code5;
		Misc_Code6 = _misc_Code6;
		Misc_Code7 = _misc_Code7;
		Misc_Code8 = _misc_Code8;
		Misc_Code9 = _misc_Code9;
		Misc_Code10 = _misc_Code10;
		Misc_Sub1 = _misc_Sub1;
		Misc_Sub2 = _misc_Sub2;
		Misc_Sub3 = _misc_Sub3;
		Misc_Sub4 = _misc_Sub4;
		Misc_Sub5 = _misc_Sub5;
		Misc_Sub6 = _misc_Sub6;
		Misc_Sub7 = _misc_Sub7;
		Misc_Sub8 = _misc_Sub8;
		Misc_Sub9 = _misc_Sub9;
		Misc_Sub10 = _misc_Sub10;
		FWH_Tax = _fWH_Tax;
		TotalSWH = _totalSWH;
		EthnicitySeqNum = _ethnicitySeqNum;
		JobCatSeqNum = _jobCatSeqNum;
		LWH_Tax = _lWH_Tax;
		PercAct1 = _percAct1;
		PercAct2 = _percAct2;
		PercAct3 = _percAct3;
		PercAct4 = _percAct4;
		PercAct5 = _percAct5;
		PercAct6 = _percAct6;
		PercAct7 = _percAct7;
		PercAct8 = _percAct8;
		PercAct9 = _percAct9;
		PercAct10 = _percAct10;
		PercTaxes1 = _percTaxes1;
		PercTaxes2 = _percTaxes2;
		PercTaxes3 = _percTaxes3;
		PercTaxes4 = _percTaxes4;
		PercTaxes5 = _percTaxes5;
		PercTaxes6 = _percTaxes6;
		PercTaxes7 = _percTaxes7;
		PercTaxes8 = _percTaxes8;
		PercTaxes9 = _percTaxes9;
		PercTaxes10 = _percTaxes10;
		Description = _description;
		SickTime = _sickTime;
		Vacation_Time = _vacation_Time;
		Holiday_Time = _holiday_Time;
		Other_Leave = _other_Leave;
		Union_ = _union_;
		Earnings_Store1 = _earnings_Store1;
		Earnings_Store2 = _earnings_Store2;
		Earnings_Store3 = _earnings_Store3;
		Earnings_Store4 = _earnings_Store4;
		Earnings_Store5 = _earnings_Store5;
		Earnings_Store6 = _earnings_Store6;
		Earnings_Store7 = _earnings_Store7;
		Earnings_Store8 = _earnings_Store8;
		Earnings_Store9 = _earnings_Store9;
		Earnings_Store10 = _earnings_Store10;
		Misc_Store1 = _misc_Store1;
		Misc_Store2 = _misc_Store2;
		Misc_Store3 = _misc_Store3;
		Misc_Store4 = _misc_Store4;
		Misc_Store5 = _misc_Store5;
		Misc_Store6 = _misc_Store6;
		Misc_Store7 = _misc_Store7;
		Misc_Store8 = _misc_Store8;
		Misc_Store9 = _misc_Store9;
		Misc_Store10 = _misc_Store10;
		Sta_Gross1 = _sta_Gross1;
		Sta_Gross2 = _sta_Gross2;
		SWH_Tax1 = _sWH_Tax1;
		SWH_Tax2 = _sWH_Tax2;
		LWH_Act = _lWH_Act;
		BatchNo = _batchNo;
		ContributionPercent = _contributionPercent;
		EmployerContribution = _employerContribution;
		EmployerVoluntary = _employerVoluntary;
		ESCTRate = _eSCTRate;
		ESCTTax = _eSCTTax;
		SavingsAmount = _savingsAmount;
		SupplSeqNum = _supplSeqNum;
		InsertedBy = _insertedBy;
		InsertedDateTime = _insertedDateTime;
		LastChangedBy = _lastChangedBy;
		LastChangedDateTime = _lastChangedDateTime;
		SalaryHours = _salaryHours;
		PayCycle = _payCycle;
		Rem_Sick_Time = _rem_Sick_Time;
		Rem_Vacation_Time = _rem_Vacation_Time;
		Rem_Holiday_Time = _rem_Holiday_Time;
		Rem_Other_Leave = _rem_Other_Leave;
		PeriodBeginDate = _periodBeginDate;
		PeriodEndDate = _periodEndDate;
		}

		/// <summary>
		/// This method deletes a record from the database. It does not delete the current instance,
		/// but wipes out it's values. You should delete this instance immediately after you're done
		/// with it.
		/// </summary>
		override public OperationResponseList Delete(bool skipValidation = false)
		{
			// The response records the operation, whether validation was skipped, and this
			// instance, and it collects every result added below.
			OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;

			try 
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						// Validation runs before any SQL is executed. An error it reports makes
						// IsError true and blocks the DELETE.
						validator = GetDataValidator();
						response.Validation = validator.Validate(ModelOperation.Delete);
					}
					
					if (!response.IsError)
					{
						cmd.CommandText = 
							"DELETE FROM [dbo].[PayHistory] " + 
							"WHERE [SysID]=@SysID";

						SqlHelper.AddWithValue(cmd, "@SysID", SysID);

						// The outcome is stored under the "Delete" label. PostDelete runs whether
						// or not the statement reported an error.
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						response.AddResult("Delete", r);
						PostDelete(response);

						if (!r.IsError)
						{
							// Setting both the property and its backing field to 0 means a later
							// ResetFromCached cannot bring the old key back.
							SysID = _sysID = 0;

							// This data is now worthless - make sure it can't be resaved.
							//
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// The exception is recorded under the same "Delete" label, so the caller sees the
				// failure in the response rather than receiving a thrown exception.
				response.AddResult("Delete", ex);
			}

			return response;
		}

		/// <summary>
		/// Returns the name of this class.
		/// </summary>
		/// <returns></returns>
		override public string ToString()
		{
			// Always returns the fixed class name and never any field values, so two records
			// cannot be told apart by this text.
			return "PayHistory";
		}


		/// <summary>
		/// Compares this model with the one passed in and returns true
		/// only if the SysID matches exactly -- otherwise false.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		override public bool Equals(Object obj)
		{
			// Only the key is compared, and subclasses also pass the type test. For example, two
			// unsaved or deleted records that both have SysID 0 compare equal even when every
			// other field differs.
			return obj != null && 
				(obj is PayHistory) &&
				((PayHistory) obj).SysID == SysID;
		}

		/// <summary>
		/// Returns the hash code of this model's SysID.
		/// </summary>
		/// <returns></returns>
		override public int GetHashCode()
		{
			// Matches Equals by hashing only the key. After Delete sets SysID to 0, the hash
			// changes, so a deleted instance kept in a hash-based collection can no longer be
			// found under its old hash.
			return SysID.GetHashCode();
		}

		#endregion
	}
}
