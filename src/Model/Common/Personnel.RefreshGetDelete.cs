/*
 * Loads, reloads, restores and deletes Personnel rows, and defines the identity used to compare
 * instances. Refresh and both Get overloads run the shared BASE_QUERY text with a SeqNum
 * condition. Each row read becomes object state, either through Init on the current instance or
 * through the reader-taking constructor. ResetFromCached copies the underscore-prefixed fields
 * back into their matching properties, and a successful Delete clears SeqNum and the audit values
 * in both places so the two stay aligned. Equals and GetHashCode rest on SeqNum alone, so any
 * change to SeqNum changes how an instance compares and hashes.
 */
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    public partial class Personnel : AbstractModel, Zenlavo.Model.Interfaces.IPersonnel, ILockable
    {
        /// <summary>
        /// Reloads this instance from the row whose SeqNum matches the current SeqNum property. It
        /// returns true only when a row was found and read. A missing row and a thrown exception
        /// both yield false, so callers cannot tell the two apart from the return value.
        /// </summary>
        public override bool Refresh()
        {
            // Starts false so that an empty result set falls through to the return without
            // touching any property of this instance.
            bool flag = false;
            try
            {
                // The nested using blocks unwind inner first, so the reader is closed before the
                // command is disposed, on both the normal and the exception path.
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    // The key is sent as the @SeqNum parameter rather than spliced into the text;
                    // if no row has this key, Read returns false and the method reports false.
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        // Only the first row is consumed; any further rows with the same SeqNum
                        // would be ignored.
                        if (sqlDataReader.Read())
                        {
                            // Init receives the open reader already positioned on the row, so it
                            // has to read its columns before the reader is disposed at the end of
                            // this block.
                            this.Init(sqlDataReader);
                            flag = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed here, so it never reaches the caller.
                LOG.Error<Exception>(ex);
                // Any exception yields false, whether it came from the query or from reading the
                // row, because flag becomes true only after Init returns.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Builds a new instance for one SeqNum, returning null when no row matches or when the
        /// query throws. Callers must null-check, and a null does not by itself say which of the
        /// two happened.
        /// </summary>
        public static Personnel Get(int SeqNum)
        {
            Personnel result = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(sqlCommand, "@SeqNum", SeqNum);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        if (sqlDataReader.Read())
                        {
                            // The reader-taking constructor reads the current row; as in Refresh,
                            // only the first matching row is used.
                            result = new Personnel(sqlDataReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                // Failure returns null, the same value used for "not found".
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Loads the rows whose SeqNum appears in the given list, one instance per row read, in the
        /// order the reader returns them rather than the order of the input. Keys with no row are
        /// simply absent, so the result can be shorter than the input; for example, keys {3, 7, 9}
        /// with no row for 7 yield two instances.
        /// </summary>
        public static List<Personnel> Get(List<int> SeqNum)
        {
            // Filled as rows are read; on any exception it is replaced below, so callers never get
            // a partly filled list.
            List<Personnel> list = new List<Personnel>();
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // The text ends in "WHERE " with no condition, so the statement is only
                    // complete once the next call appends the SeqNum condition to the command.
                    sqlCommand.CommandText = BASE_QUERY + "WHERE ";
                    // What happens for an empty or null key list is decided inside this helper;
                    // this method adds no check of its own before executing.
                    SqlHelper.AddSqlInClause<int>(sqlCommand, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                    {
                        // Unlike the single-key Get, every row is read, one new instance per row.
                        while (sqlDataReader.Read())
                        {
                            list.Add(new Personnel(sqlDataReader));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                // Discards any instances already added before the failure and returns an empty
                // list. A key list with no matching rows produces the same empty list, so empty
                // does not by itself signal an error.
                list = new List<Personnel>();
            }
            return list;
        }

        /// <summary>
        /// Undoes in-memory edits by assigning each property the value held in its
        /// underscore-prefixed field; nothing is read from the database, which is what Refresh is
        /// for. Example: if FirstName was changed while _firstName was not, FirstName equals
        /// _firstName again after this call.
        /// </summary>
        public void ResetFromCached()
        {
            // SeqNum is restored too, so an instance whose key was edited goes back to the cached
            // key, and that also changes what Equals and GetHashCode return.
            this.SeqNum = this._seqNum;
            this.FirstName = this._firstName;
            this.LastName = this._lastName;
            this.Address1 = this._address1;
            this.Address2 = this._address2;
            this.City = this._city;
            this.State = this._state;
            this.Zip = this._zip;
            this.SS_Number = this._sS_Number;
            this.Dependents = this._dependents;
            this.Marital = this._marital;
            this.Active = this._active;
            this.Pay_Type = this._pay_Type;
            this.Tax_Type = this._tax_Type;
            this.Pay_Cycle = this._pay_Cycle;
            this.TaxOnPayToDate = this._taxOnPayToDate;
            this.Earnings1 = this._earnings1;
            this.Earnings2 = this._earnings2;
            this.Earnings3 = this._earnings3;
            this.Earnings4 = this._earnings4;
            this.Earnings5 = this._earnings5;
            this.Earnings6 = this._earnings6;
            this.Earnings7 = this._earnings7;
            this.Earnings8 = this._earnings8;
            this.Earnings9 = this._earnings9;
            this.Earnings10 = this._earnings10;
            this.Earnings_Sub1 = this._earnings_Sub1;
            this.Earnings_Sub2 = this._earnings_Sub2;
            this.Earnings_Sub3 = this._earnings_Sub3;
            this.Earnings_Sub4 = this._earnings_Sub4;
            this.Earnings_Sub5 = this._earnings_Sub5;
            this.Earnings_Sub6 = this._earnings_Sub6;
            this.Earnings_Sub7 = this._earnings_Sub7;
            this.Earnings_Sub8 = this._earnings_Sub8;
            this.Earnings_Sub9 = this._earnings_Sub9;
            this.Earnings_Sub10 = this._earnings_Sub10;
            this.EarningsDesc1 = this._earningsDesc1;
            this.EarningsDesc2 = this._earningsDesc2;
            this.EarningsDesc3 = this._earningsDesc3;
            this.EarningsDesc4 = this._earningsDesc4;
            this.EarningsDesc5 = this._earningsDesc5;
            this.EarningsDesc6 = this._earningsDesc6;
            this.EarningsDesc7 = this._earningsDesc7;
            this.EarningsDesc8 = this._earningsDesc8;
            this.EarningsDesc9 = this._earningsDesc9;
            this.EarningsDesc10 = this._earningsDesc10;
            this.EarningsAct1 = this._earningsAct1;
            this.EarningsAct2 = this._earningsAct2;
            this.EarningsAct3 = this._earningsAct3;
            this.EarningsAct4 = this._earningsAct4;
            this.EarningsAct5 = this._earningsAct5;
            this.EarningsAct6 = this._earningsAct6;
            this.EarningsAct7 = this._earningsAct7;
            this.EarningsAct8 = this._earningsAct8;
            this.EarningsAct9 = this._earningsAct9;
            this.EarningsAct10 = this._earningsAct10;
            this.Earnings_Type1 = this._earnings_Type1;
            this.Earnings_Type2 = this._earnings_Type2;
            this.Earnings_Type3 = this._earnings_Type3;
            this.Earnings_Type4 = this._earnings_Type4;
            this.Earnings_Type5 = this._earnings_Type5;
            this.Earnings_Type6 = this._earnings_Type6;
            this.Earnings_Type7 = this._earnings_Type7;
            this.Earnings_Type8 = this._earnings_Type8;
            this.Earnings_Type9 = this._earnings_Type9;
            this.Earnings_Type10 = this._earnings_Type10;
            this.Earnings_Exempt1 = this._earnings_Exempt1;
            this.Earnings_Exempt2 = this._earnings_Exempt2;
            this.Earnings_Exempt3 = this._earnings_Exempt3;
            this.Earnings_Exempt4 = this._earnings_Exempt4;
            this.Earnings_Exempt5 = this._earnings_Exempt5;
            this.Earnings_Exempt6 = this._earnings_Exempt6;
            this.Earnings_Exempt7 = this._earnings_Exempt7;
            this.Earnings_Exempt8 = this._earnings_Exempt8;
            this.Earnings_Exempt9 = this._earnings_Exempt9;
            this.Earnings_Exempt10 = this._earnings_Exempt10;
            this.Hour_Rate = this._hour_Rate;
            this.EarnInState1 = this._earnInState1;
            this.EarnInState2 = this._earnInState2;
            this.Gross_Amt = this._gross_Amt;
            this.Fed_Gross = this._fed_Gross;
            this.Fica_Gross = this._fica_Gross;
            this.TotalStateGross = this._totalStateGross;
            this.Unused1 = this._unused1;
            this.Local_Gross = this._local_Gross;
            this.Net_Amt = this._net_Amt;
            this.Misc1 = this._misc1;
            this.Misc2 = this._misc2;
            this.Misc3 = this._misc3;
            this.Misc4 = this._misc4;
            this.Misc5 = this._misc5;
            this.Misc6 = this._misc6;
            this.Misc7 = this._misc7;
            this.Misc8 = this._misc8;
            this.Misc9 = this._misc9;
            this.Misc10 = this._misc10;
            this.Misc_Desc1 = this._misc_Desc1;
            this.Misc_Desc2 = this._misc_Desc2;
            this.Misc_Desc3 = this._misc_Desc3;
            this.Misc_Desc4 = this._misc_Desc4;
            this.Misc_Desc5 = this._misc_Desc5;
            this.Misc_Desc6 = this._misc_Desc6;
            this.Misc_Desc7 = this._misc_Desc7;
            this.Misc_Desc8 = this._misc_Desc8;
            this.Misc_Desc9 = this._misc_Desc9;
            this.Misc_Desc10 = this._misc_Desc10;
            this.Misc_Code1 = this._misc_Code1;
            this.Misc_Code2 = this._misc_Code2;
            this.Misc_Code3 = this._misc_Code3;
            this.Misc_Code4 = this._misc_Code4;
            this.Misc_Code5 = this._misc_Code5;
            this.Misc_Code6 = this._misc_Code6;
            this.Misc_Code7 = this._misc_Code7;
            this.Misc_Code8 = this._misc_Code8;
            this.Misc_Code9 = this._misc_Code9;
            this.Misc_Code10 = this._misc_Code10;
            this.Misc_Sub1 = this._misc_Sub1;
            this.Misc_Sub2 = this._misc_Sub2;
            this.Misc_Sub3 = this._misc_Sub3;
            this.Misc_Sub4 = this._misc_Sub4;
            this.Misc_Sub5 = this._misc_Sub5;
            this.Misc_Sub6 = this._misc_Sub6;
            this.Misc_Sub7 = this._misc_Sub7;
            this.Misc_Sub8 = this._misc_Sub8;
            this.Misc_Sub9 = this._misc_Sub9;
            this.Misc_Sub10 = this._misc_Sub10;
            this.Misc_Type1 = this._misc_Type1;
            this.Misc_Type2 = this._misc_Type2;
            this.Misc_Type3 = this._misc_Type3;
            this.Misc_Type4 = this._misc_Type4;
            this.Misc_Type5 = this._misc_Type5;
            this.Misc_Type6 = this._misc_Type6;
            this.Misc_Type7 = this._misc_Type7;
            this.Misc_Type8 = this._misc_Type8;
            this.Misc_Type9 = this._misc_Type9;
            this.Misc_Type10 = this._misc_Type10;
            this.Misc_Exempt1 = this._misc_Exempt1;
            this.Misc_Exempt2 = this._misc_Exempt2;
            this.Misc_Exempt3 = this._misc_Exempt3;
            this.Misc_Exempt4 = this._misc_Exempt4;
            this.Misc_Exempt5 = this._misc_Exempt5;
            this.Misc_Exempt6 = this._misc_Exempt6;
            this.Misc_Exempt7 = this._misc_Exempt7;
            this.Misc_Exempt8 = this._misc_Exempt8;
            this.Misc_Exempt9 = this._misc_Exempt9;
            this.Misc_Exempt10 = this._misc_Exempt10;
            this.Comp_Code = this._comp_Code;
            this.Local_Tax = this._local_Tax;
            this.TotalSWH = this._totalSWH;
            this.Unused2 = this._unused2;
            this.YTD_SWH1 = this._yTD_SWH1;
            this.YTD_SWH2 = this._yTD_SWH2;
            this.FWH_Tax = this._fWH_Tax;
            this.LWH_Tax = this._lWH_Tax;
            this.YTD_FWH = this._yTD_FWH;
            this.YTD_LWH = this._yTD_LWH;
            this.YTD_Net = this._yTD_Net;
            this.YTD_Sta_Gross1 = this._yTD_Sta_Gross1;
            this.YTD_Sta_Gross2 = this._yTD_Sta_Gross2;
            this.YTD_Gross = this._yTD_Gross;
            this.YTD_Fed_Gross = this._yTD_Fed_Gross;
            this.YTD_Fica_Gross = this._yTD_Fica_Gross;
            this.YTD_Local_Gross = this._yTD_Local_Gross;
            this.Local_Rate = this._local_Rate;
            this.PercAct1 = this._percAct1;
            this.PercAct2 = this._percAct2;
            this.PercAct3 = this._percAct3;
            this.PercAct4 = this._percAct4;
            this.PercAct5 = this._percAct5;
            this.PercAct6 = this._percAct6;
            this.PercAct7 = this._percAct7;
            this.PercAct8 = this._percAct8;
            this.PercAct9 = this._percAct9;
            this.PercAct10 = this._percAct10;
            this.PercTaxes1 = this._percTaxes1;
            this.PercTaxes2 = this._percTaxes2;
            this.PercTaxes3 = this._percTaxes3;
            this.PercTaxes4 = this._percTaxes4;
            this.PercTaxes5 = this._percTaxes5;
            this.PercTaxes6 = this._percTaxes6;
            this.PercTaxes7 = this._percTaxes7;
            this.PercTaxes8 = this._percTaxes8;
            this.PercTaxes9 = this._percTaxes9;
            this.PercTaxes10 = this._percTaxes10;
            this.YTD_PercTaxes1 = this._yTD_PercTaxes1;
            this.YTD_PercTaxes2 = this._yTD_PercTaxes2;
            this.YTD_PercTaxes3 = this._yTD_PercTaxes3;
            this.YTD_PercTaxes4 = this._yTD_PercTaxes4;
            this.YTD_PercTaxes5 = this._yTD_PercTaxes5;
            this.YTD_PercTaxes6 = this._yTD_PercTaxes6;
            this.YTD_PercTaxes7 = this._yTD_PercTaxes7;
            this.YTD_PercTaxes8 = this._yTD_PercTaxes8;
            this.YTD_PercTaxes9 = this._yTD_PercTaxes9;
            this.YTD_PercTaxes10 = this._yTD_PercTaxes10;
            this.PayDate = this._payDate;
            this.LastPayDate = this._lastPayDate;
            this.LastPayRaise = this._lastPayRaise;
            this.HireDate = this._hireDate;
            this.StateHire1 = this._stateHire1;
            this.StateHire2 = this._stateHire2;
            this.Chk_Num = this._chk_Num;
            this.Telephone = this._telephone;
            this.Sick_Time = this._sick_Time;
            this.Vacation_Time = this._vacation_Time;
            this.Holiday_Time = this._holiday_Time;
            this.Other_Leave = this._other_Leave;
            this.Rem_Sick_Time = this._rem_Sick_Time;
            this.Rem_Vacation_Tim = this._rem_Vacation_Tim;
            this.Rem_Holiday_Time = this._rem_Holiday_Time;
            this.Rem_Other_Leave = this._rem_Other_Leave;
            this.State_Subst1 = this._state_Subst1;
            this.State_Subst2 = this._state_Subst2;
            this.State_Rate1 = this._state_Rate1;
            this.State_Rate2 = this._state_Rate2;
            this.State_Method1 = this._state_Method1;
            this.State_Method2 = this._state_Method2;
            this.State_Dependents1 = this._state_Dependents1;
            this.Sta_Exempt1 = this._sta_Exempt1;
            this.State_Dependents2 = this._state_Dependents2;
            this.Sta_Exempt2 = this._sta_Exempt2;
            this.PD_Desc1 = this._pD_Desc1;
            this.PD_Desc2 = this._pD_Desc2;
            this.PD_Rate1 = this._pD_Rate1;
            this.PD_Rate2 = this._pD_Rate2;
            this.PD_Limit1 = this._pD_Limit1;
            this.PD_Limit2 = this._pD_Limit2;
            this.PD_Cycle1 = this._pD_Cycle1;
            this.PD_Cycle2 = this._pD_Cycle2;
            this.PD_Act1 = this._pD_Act1;
            this.PD_Act2 = this._pD_Act2;
            this.PD_GrossToUse1 = this._pD_GrossToUse1;
            this.PD_GrossToUse2 = this._pD_GrossToUse2;
            this.PD_Exempt1 = this._pD_Exempt1;
            this.PD_Exempt2 = this._pD_Exempt2;
            this.Union_ = this._union_;
            this.ShowInstaller = this._showInstaller;
            this.ShowScheduler = this._showScheduler;
            this.Cleaning = this._cleaning;
            this.Apprentice = this._apprentice;
            this.CommissionPerc = this._commissionPerc;
            this.EquipRentalPerc = this._equipRentalPerc;
            this.Provider2HR = this._provider2HR;
            this.Mp2_UserName = this._mp2_UserName;
            this.Mp2_Password = this._mp2_Password;
            this.AutoPay = this._autoPay;
            this.Sex = this._sex;
            this.EthnicitySeqNum = this._ethnicitySeqNum;
            this.JobCatSeqNum = this._jobCatSeqNum;
            this.Earnings_Store1 = this._earnings_Store1;
            this.Earnings_Store2 = this._earnings_Store2;
            this.Earnings_Store3 = this._earnings_Store3;
            this.Earnings_Store4 = this._earnings_Store4;
            this.Earnings_Store5 = this._earnings_Store5;
            this.Earnings_Store6 = this._earnings_Store6;
            this.Earnings_Store7 = this._earnings_Store7;
            this.Earnings_Store8 = this._earnings_Store8;
            this.Earnings_Store9 = this._earnings_Store9;
            this.Earnings_Store10 = this._earnings_Store10;
            this.Misc_Store1 = this._misc_Store1;
            this.Misc_Store2 = this._misc_Store2;
            this.Misc_Store3 = this._misc_Store3;
            this.Misc_Store4 = this._misc_Store4;
            this.Misc_Store5 = this._misc_Store5;
            this.Misc_Store6 = this._misc_Store6;
            this.Misc_Store7 = this._misc_Store7;
            this.Misc_Store8 = this._misc_Store8;
            this.Misc_Store9 = this._misc_Store9;
            this.Misc_Store10 = this._misc_Store10;
            this.WorkerID = this._workerID;
            this.Sta_Gross1 = this._sta_Gross1;
            this.Sta_Gross2 = this._sta_Gross2;
            this.SWH_Tax1 = this._sWH_Tax1;
            this.SWH_Tax2 = this._sWH_Tax2;
            this.DoNotPay = this._doNotPay;
            this.DoNotAccrue = this._doNotAccrue;
            this.ContributionPercent = this._contributionPercent;
            this.EmployerContribution = this._employerContribution;
            this.EmployerVoluntary = this._employerVoluntary;
            this.ESCTRate = this._eSCTRate;
            this.ESCTTax = this._eSCTTax;
            this.SavingsAmount = this._savingsAmount;
            this.SupplSeqNum = this._supplSeqNum;
            this.EMail = this._eMail;
            this.EmailStub = this._emailStub;
            this.EmployeeType = this._employeeType;
            this.BatchPTOUpdate = this._batchPTOUpdate;
            this.PTO_Year = this._pTO_Year;
            this.SickUpdated = this._sickUpdated;
            this.VacationUpdated = this._vacationUpdated;
            this.HolidayUpdated = this._holidayUpdated;
            this.OtherUpdated = this._otherUpdated;
            this.ACA_All = this._aCA_All;
            this.ACA_Jan = this._aCA_Jan;
            this.ACA_Feb = this._aCA_Feb;
            this.ACA_Mar = this._aCA_Mar;
            this.ACA_Apr = this._aCA_Apr;
            this.ACA_May = this._aCA_May;
            this.ACA_Jun = this._aCA_Jun;
            this.ACA_Jul = this._aCA_Jul;
            this.ACA_Aug = this._aCA_Aug;
            this.ACA_Sept = this._aCA_Sept;
            this.ACA_Oct = this._aCA_Oct;
            this.ACA_Nov = this._aCA_Nov;
            this.ACA_Dec = this._aCA_Dec;
            this.SickAccrual = this._sickAccrual;
            this.VacationAccrual = this._vacationAccrual;
            this.HolidayAccrual = this._holidayAccrual;
            this.OtherAccrual = this._otherAccrual;
            this.OtherPostCount = this._otherPostCount;
            this.SickPostCount = this._sickPostCount;
            this.VacationPostCount = this._vacationPostCount;
            this.HolidayPostCount = this._holidayPostCount;
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this.GSTCalc = this._gSTCalc;
            this.MobileTele = this._mobileTele;
            this.SalaryHours = this._salaryHours;
            this.BusinessName = this._businessName;
            this.Allowances = this._allowances;
            this.W4Step2C = this._w4Step2C;
            this.W4OtherIncome = this._w4OtherIncome;
            this.W4Deductions = this._w4Deductions;
            this.W4Year = this._w4Year;
            // A property added to the class needs a matching line here, or this method leaves it
            // holding the edited value.
            this.W4ClaimDependents = this._w4ClaimDependents;
        }

        /// <summary>
        /// Deletes the row for the current SeqNum and returns a response list that gathers the
        /// validation outcome, the SQL result and any exception, rather than throwing. When
        /// skipValidation is true, the validator is never built and the delete runs unchecked.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list records the operation, the skip flag and this instance, and it is returned
            // on every path, including failure.
            OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            // Stays null when validation is skipped.
            IDataValidator dataValidator = null;
            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    // Validation runs after the command is created but before any text is set, so
                    // a failing validation leaves the command unused.
                    if (!skipValidation)
                    {
                        dataValidator = this.GetDataValidator();
                        // Storing the validator's outcome on the list is what lets the IsError
                        // check that follows stop the delete.
                        operationResponseList.Validation = dataValidator.Validate(ModelOperation.Delete);
                    }
                    // The delete runs only when the list reports no error so far, so a validation
                    // error blocks the statement entirely.
                    if (!operationResponseList.IsError)
                    {
                        sqlCommand.CommandText = "DELETE FROM [dbo].[Personnel] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(sqlCommand, "@SeqNum", this.SeqNum);
                        // The response carries its own IsError, which is checked below; an
                        // exception thrown from this call still lands in the catch block.
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(sqlCommand);
                        // Recorded under the key "Delete", the same key the catch block uses when
                        // it records an exception.
                        operationResponseList.AddResult("Delete", sqlResponse);
                        // PostDelete is called before the success check, so it runs whether or not
                        // the SQL reported an error, and it receives the list with the delete
                        // result already in it.
                        this.PostDelete(operationResponseList);
                        // Only a delete with no error clears the identity; a failed delete keeps
                        // SeqNum, so the instance still refers to its row.
                        if (!sqlResponse.IsError)
                        {
                            // Each chained assignment sets the property and its cached field to
                            // the same value, so a later ResetFromCached cannot bring back the
                            // deleted key or audit values. Afterwards the instance has SeqNum 0
                            // and compares equal to any other Personnel whose SeqNum is 0.
                            this.SeqNum = this._seqNum = 0;
                            this.InsertedBy = this._insertedBy = "";
                            this.InsertedDateTime = this._insertedDateTime = null;
                            this.LastChangedBy = this._lastChangedBy = "";
                            this.LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error<Exception>(ex);
                // An exception from any step, including validation or PostDelete, is recorded here
                // under "Delete". If the throw happens before the reset above, that reset is
                // skipped and SeqNum keeps its old value.
                operationResponseList.AddResult("Delete", ex);
            }
            return operationResponseList;
        }

        public override string ToString()
        {
            // Returns the type name only, with no key or field values, so every instance renders
            // the same text.
            return "Personnel";
        }

        public override bool Equals(object obj)
        {
            // Equality is the other object being a Personnel with the same SeqNum and nothing
            // more, so two objects with different names but the same key are equal.
            return obj != null && obj is Personnel && ((Personnel)obj).SeqNum == this.SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes only SeqNum to stay consistent with Equals. An instance whose SeqNum changes
            // while it is held in a HashSet or as a Dictionary key, for example through Delete or
            // ResetFromCached, will no longer be found there.
            return this.SeqNum.GetHashCode();
        }
    }
}
