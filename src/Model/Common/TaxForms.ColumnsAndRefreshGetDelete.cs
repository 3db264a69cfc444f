/*
 * Maps the TaxForms SQL Server table onto a model object through column-name constants, text
 * length limits, a shared SELECT prefix, and the read, reload and delete operations. Every query
 * starts from BASE_QUERY and appends a WHERE clause on SeqNum, which is also the only value used
 * to compare and hash records. Get builds new objects from reader rows, while Refresh reloads the
 * current instance in place through Init. Delete can validate first, then issues the DELETE and
 * passes the response to PostDelete. On success it zeroes the key and audit values in both the
 * properties and their backing fields, so a later ResetFromCached cannot restore them. The
 * database methods catch any exception, log it, and return false, null, an empty list or an error
 * entry instead of throwing.
 */
using System;
using System.Collections.Generic;

//SQL Server -------------------
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Locking;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public partial class TaxForms : AbstractModel, ILockable
    {
        /// <summary>
        /// One logger shared by all instances, named by the class's full type name; every catch
        /// block in this file writes the exception here before turning it into a return value.
        /// </summary>
        static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(TaxForms).FullName);

        /// <summary>
        /// Table name as a string; the SQL text in this file spells out [dbo].[TaxForms] itself
        /// rather than building it from this value.
        /// </summary>
        public static readonly string TABLE = "TaxForms";
        /// <summary>
        /// Each CN_ constant holds the exact column name it is named after, so code can refer to a
        /// column without repeating the literal. The list follows the same order as the columns in
        /// BASE_QUERY, so add a new column to both in the same position.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_PersonnelSeqNum = "PersonnelSeqNum";
        public static readonly string CN_FormType = "FormType";
        public static readonly string CN_Firstname = "Firstname";
        public static readonly string CN_Lastname = "Lastname";
        public static readonly string CN_SS_Number = "SS_Number";
        public static readonly string CN_Tax_Type = "Tax_Type";
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_Sta_Name1 = "Sta_Name1";
        public static readonly string CN_Sta_Name2 = "Sta_Name2";
        public static readonly string CN_StateID1 = "StateID1";
        public static readonly string CN_StateID2 = "StateID2";
        public static readonly string CN_Sta_Gross1 = "Sta_Gross1";
        public static readonly string CN_Sta_Gross2 = "Sta_Gross2";
        public static readonly string CN_SWH_Tax1 = "SWH_Tax1";
        public static readonly string CN_SWH_Tax2 = "SWH_Tax2";
        public static readonly string CN_Gross_Amt = "Gross_Amt";
        public static readonly string CN_FWH_Tax = "FWH_Tax";
        public static readonly string CN_FICA_Gross = "FICA_Gross";
        public static readonly string CN_FICA_Tax = "FICA_Tax";
        public static readonly string CN_Medicare_Gross = "Medicare_Gross";
        public static readonly string CN_Medicare_Tax = "Medicare_Tax";
        public static readonly string CN_FICA_Tips = "FICA_Tips";
        public static readonly string CN_Allocated_Tips = "Allocated_Tips";
        public static readonly string CN_Adv_EIC = "Adv_EIC";
        public static readonly string CN_Dep_Care_Bene = "Dep_Care_Bene";
        public static readonly string CN_NonQual_Plans = "NonQual_Plans";
        public static readonly string CN_Box12A = "Box12A";
        public static readonly string CN_Box12B = "Box12B";
        public static readonly string CN_Box12C = "Box12C";
        public static readonly string CN_Box12D = "Box12D";
        public static readonly string CN_Box12E = "Box12E";
        public static readonly string CN_Box12F = "Box12F";
        public static readonly string CN_Box12G = "Box12G";
        public static readonly string CN_Box12H = "Box12H";
        public static readonly string CN_Box12I = "Box12I";
        public static readonly string CN_Box12J = "Box12J";
        public static readonly string CN_Box12K = "Box12K";
        public static readonly string CN_Box12L = "Box12L";
        public static readonly string CN_Box12M = "Box12M";
        public static readonly string CN_Box12N = "Box12N";
        public static readonly string CN_Box12P = "Box12P";
        public static readonly string CN_Box12Q = "Box12Q";
        public static readonly string CN_Box12R = "Box12R";
        public static readonly string CN_Box12S = "Box12S";
        public static readonly string CN_Box12T = "Box12T";
        public static readonly string CN_Box12U = "Box12U";
        public static readonly string CN_Box12V = "Box12V";
        public static readonly string CN_Box12W = "Box12W";
        public static readonly string CN_Box12Y = "Box12Y";
        public static readonly string CN_Box12Z = "Box12Z";
        public static readonly string CN_Box12AA = "Box12AA";
        public static readonly string CN_Box12BB = "Box12BB";
        public static readonly string CN_Box12CC = "Box12CC";
        public static readonly string CN_Box12DD = "Box12DD";
        public static readonly string CN_Box12EE = "Box12EE";
        public static readonly string CN_Box12FF = "Box12FF";
        public static readonly string CN_Box12GG = "Box12GG";
        public static readonly string CN_Box12HH = "Box12HH";
        public static readonly string CN_StatutoryEmployee = "StatutoryEmployee";
        public static readonly string CN_RetirementPlan = "RetirementPlan";
        public static readonly string CN_ThirdPartySickPay = "ThirdPartySickPay";
        public static readonly string CN_Other = "Other";
        public static readonly string CN_LWH_Tax1 = "LWH_Tax1";
        public static readonly string CN_LWH_Tax2 = "LWH_Tax2";
        public static readonly string CN_Local_Gross1 = "Local_Gross1";
        public static readonly string CN_Local_Gross2 = "Local_Gross2";
        public static readonly string CN_Locality1 = "Locality1";
        public static readonly string CN_Locality2 = "Locality2";
        /// <summary>
        /// Here the column names themselves start with an underscore, so the constant names carry
        /// two underscores; for example CN__1099Rents holds "_1099Rents".
        /// </summary>
        public static readonly string CN__1099ActNumber = "_1099ActNumber";
        public static readonly string CN__1099TypeTIN = "_1099TypeTIN";
        public static readonly string CN__10992ndTIN = "_10992ndTIN";
        public static readonly string CN__1099Rents = "_1099Rents";
        public static readonly string CN__1099Royalties = "_1099Royalties";
        public static readonly string CN__1099OtherIncome = "_1099OtherIncome";
        public static readonly string CN__1099FWH_Tax = "_1099FWH_Tax";
        public static readonly string CN__1099FishingBoat = "_1099FishingBoat";
        public static readonly string CN__1099MedicalPayments = "_1099MedicalPayments";
        public static readonly string CN__1099NonemployeeComp = "_1099NonemployeeComp";
        public static readonly string CN__1099SubstPayments = "_1099SubstPayments";
        public static readonly string CN__1099DirectSales = "_1099DirectSales";
        public static readonly string CN__1099CropInsurance = "_1099CropInsurance";
        public static readonly string CN__1099ForeignTaxPaid = "_1099ForeignTaxPaid";
        public static readonly string CN__1099ForeignCountry = "_1099ForeignCountry";
        public static readonly string CN__1099GoldenParachute = "_1099GoldenParachute";
        public static readonly string CN__1099AttorneyProceeds = "_1099AttorneyProceeds";
        public static readonly string CN__1099409ADeferrals = "_1099409ADeferrals";
        public static readonly string CN__1099NonQualDeferIncome = "_1099NonQualDeferIncome";
        public static readonly string CN__1099FATCA = "_1099FATCA";
        public static readonly string CN_Province = "Province";
        public static readonly string CN_CPP_Exempt = "CPP_Exempt";
        public static readonly string CN_EI_Exempt = "EI_Exempt";
        public static readonly string CN_PPIP_Exempt = "PPIP_Exempt";
        public static readonly string CN_EmploymentCode = "EmploymentCode";
        public static readonly string CN_EmployementIncome = "EmployementIncome";
        public static readonly string CN_IncomeTax = "IncomeTax";
        public static readonly string CN_CPP = "CPP";
        public static readonly string CN_EI_Gross = "EI_Gross";
        public static readonly string CN_QPP = "QPP";
        public static readonly string CN_CPP_Gross = "CPP_Gross";
        public static readonly string CN_EI = "EI";
        public static readonly string CN_UnionDues = "UnionDues";
        public static readonly string CN_RPP_Contributions = "RPP_Contributions";
        public static readonly string CN_CharitableDonations = "CharitableDonations";
        public static readonly string CN_PensionAdjustment = "PensionAdjustment";
        public static readonly string CN_RPP_No = "RPP_No";
        public static readonly string CN_PPIP_Premiums = "PPIP_Premiums";
        public static readonly string CN_PPIP_Gross = "PPIP_Gross";
        public static readonly string CN_BoxNo1 = "BoxNo1";
        public static readonly string CN_BoxNo2 = "BoxNo2";
        public static readonly string CN_BoxNo3 = "BoxNo3";
        public static readonly string CN_BoxNo4 = "BoxNo4";
        public static readonly string CN_BoxNo5 = "BoxNo5";
        public static readonly string CN_BoxNo6 = "BoxNo6";
        public static readonly string CN_MiscAmount1 = "MiscAmount1";
        public static readonly string CN_MiscAmount2 = "MiscAmount2";
        public static readonly string CN_MiscAmount3 = "MiscAmount3";
        public static readonly string CN_MiscAmount4 = "MiscAmount4";
        public static readonly string CN_MiscAmount5 = "MiscAmount5";
        public static readonly string CN_MiscAmount6 = "MiscAmount6";
        public static readonly string CN_PeriodEnding = "PeriodEnding";
        public static readonly string CN_PaymentsT1015 = "PaymentsT1015";
        public static readonly string CN_ActNoT5018 = "ActNoT5018";
        public static readonly string CN_TotalWithheld = "TotalWithheld";
        public static readonly string CN_GrossPayments = "GrossPayments";
        public static readonly string CN_CDEP_Payments = "CDEP_Payments";
        public static readonly string CN_FringeBenefits = "FringeBenefits";
        public static readonly string CN_EmployerSuper = "EmployerSuper";
        public static readonly string CN_TotalAllowances = "TotalAllowances";
        public static readonly string CN_LumpSum_A = "LumpSum_A";
        public static readonly string CN_Type_A = "Type_A";
        public static readonly string CN_LumpSum_B = "LumpSum_B";
        public static readonly string CN_LumpSum_D = "LumpSum_D";
        public static readonly string CN_LumpSum_E = "LumpSum_E";
        /// <summary>
        /// These four audit columns are the ones Delete blanks after a successful delete, together
        /// with SeqNum.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN__1099FishResale = "_1099FishResale";
        public static readonly string CN_EmployerOfferedDentalBenefits = "EmployerOfferedDentalBenefits";

        /// <summary>
        /// Length limits keyed by column name; for example SS_NUMBER_SIZE is 11 for the SS_Number
        /// column and LASTNAME_SIZE is 60 for Lastname. Columns with no _SIZE entry here get no
        /// limit from this file.
        /// </summary>
        public static readonly int FORMTYPE_SIZE = 8;
        public static readonly int FIRSTNAME_SIZE = 25;
        public static readonly int LASTNAME_SIZE = 60;
        public static readonly int SS_NUMBER_SIZE = 11;
        public static readonly int TAX_TYPE_SIZE = 1;
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 25;
        public static readonly int STATE_SIZE = 2;
        public static readonly int ZIP_SIZE = 10;
        public static readonly int STA_NAME1_SIZE = 2;
        public static readonly int STA_NAME2_SIZE = 2;
        public static readonly int STATEID1_SIZE = 15;
        public static readonly int STATEID2_SIZE = 15;
        public static readonly int OTHER_SIZE = 150;
        public static readonly int LOCALITY1_SIZE = 10;
        public static readonly int LOCALITY2_SIZE = 10;
        public static readonly int _1099ACTNUMBER_SIZE = 20;
        public static readonly int _1099TYPETIN_SIZE = 1;
        public static readonly int _10992NDTIN_SIZE = 1;
        public static readonly int _1099DIRECTSALES_SIZE = 1;
        public static readonly int _1099FOREIGNCOUNTRY_SIZE = 20;
        public static readonly int _1099FATCA_SIZE = 1;
        public static readonly int PROVINCE_SIZE = 2;
        public static readonly int EMPLOYMENTCODE_SIZE = 2;
        public static readonly int RPP_NO_SIZE = 7;
        public static readonly int PERIODENDING_SIZE = 8;
        public static readonly int ACTNOT5018_SIZE = 20;
        public static readonly int TYPE_A_SIZE = 1;
        /// <summary>
        /// The audit user columns allow 100, far more than the name and address columns, which
        /// range from 25 to 60.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;


        /// <summary>
        /// Refreshes this model with the latest information from the DB (Useful for double checking concurrency issues)
        /// </summary>
        public override bool Refresh()
        {
            // Stays false unless a row is found and loaded, so a missing row and a failed query
            // both report false to the caller.
            bool rc = false;
            try
            {
                // The command comes from the shared logon object, and the using block disposes it
                // once the read finishes or an exception is thrown.
                using (SqlCommand Command = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends in a space after WITH(NOLOCK), so this yields "... FROM
                    // [dbo].[TaxForms] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum".
                    Command.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    // The key is sent as a parameter rather than spliced into the SQL text, and
                    // this instance's current SeqNum is used, so a record whose SeqNum is 0 finds
                    // no row.
                    SqlHelper.AddWithValue(Command, "@SeqNum", SeqNum);
                    using (SqlDataReader reader = Command.ExecuteReader())
                    {
                        // Only the first row is read. If the row no longer exists, for example
                        // after another user deleted it, the instance is left unchanged and the
                        // method returns false.
                        if (reader.Read())
                        {
                            // Overwrites this instance's values from the row, unlike Get, which
                            // constructs a new object from the reader.
                            Init(reader);
                            rc = true;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. Because rc is set to true only after Init
                // returns, a failure inside Init also reports false.
                LOG.Error(e);
                rc = false;
            }
            return rc;
        }

        #region -- Static Load Items --

        /// <summary>
        /// Loads the specified type of TaxForms specified by SeqNum
        /// </summary>
        /// <param name="SeqNum">SeqNum to search for</param>
        /// <returns>TaxForms object if found, null otherwise</returns>
        public static TaxForms Get(int SeqNum)
        {
            // Assigned on every path, either the loaded object or null, so the caller sees one
            // return value whatever happened.
            TaxForms rc;
            try
            {
                // Same lookup text as Refresh, but the result becomes a new object instead of
                // updating an existing one.
                using (SqlCommand SelectCommand = Database.DbLogon.SqlCommand)
                {
                    SelectCommand.CommandText = BASE_QUERY
                        + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(SelectCommand, "@SeqNum", SeqNum);
                    // At most one row is consumed, because the reader is read only once.
                    using (var reader = SelectCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            rc = new TaxForms(reader);
                        }
                        else
                        {
                            // No row for that SeqNum gives null, the same value as the error path
                            // below, so a null result does not by itself show whether a query
                            // failed.
                            rc = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from the connection, the query or building the object, is
                // logged and reported as null.
                LOG.Error(e);
                rc = null;
            }
            return rc;
        }

        /// <summary>
        /// Loads a list of TaxForms specified by  SeqNum
        /// </summary>
        /// <param name="SeqNum">List of 'SeqNum' to search for</param>
        /// <returns>List of matching TaxForms, or empty list if not found</returns>
        public static List<TaxForms> Get(List<int> SeqNum)
        {
            // Starts empty so that a key list with no matches returns an empty list rather than
            // null.
            List<TaxForms> rc = new List<TaxForms>();
            try
            {
                using (SqlCommand SelectCommand = Database.DbLogon.SqlCommand)
                {
                    // Only "WHERE " is appended here; the condition that follows it is added to
                    // the command text by the next call.
                    SelectCommand.CommandText = BASE_QUERY
                        + "WHERE ";
                    // Builds a membership test on [SeqNum] from the given keys, using parameter
                    // names that begin with "@Param". The two false flags are passed unchanged to
                    // that helper.
                    SqlHelper.AddSqlInClause(SelectCommand, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (var reader = SelectCommand.ExecuteReader())
                    {
                        // Each matching row becomes a separate object. Keys with no row are simply
                        // absent, and the order follows whatever order the database returns.
                        while (reader.Read())
                        {
                            rc.Add(new TaxForms(reader));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Rows already added before a failure are dropped, so a failed query returns an
                // empty list, the same result as no matches.
                rc = new List<TaxForms>();
            }
            return rc;
        }

        /// <summary>
        /// Copies each backing field into its public property, undoing any changes made through the
        /// properties since the fields were last set. It performs no database access and has no
        /// error handling.
        /// </summary>
        public void ResetFromCached()
        {


            // SeqNum is copied back too, so after a successful Delete, which zeroes both _seqNum
            // and SeqNum, a reset leaves the key at 0.
            this.SeqNum = this._seqNum;
            this.PersonnelSeqNum = this._personnelSeqNum;
            this.FormType = this._formType;
            this.Firstname = this._firstname;
            this.Lastname = this._lastname;
            this.SS_Number = this._sS_Number;
            this.Tax_Type = this._tax_Type;
            this.Address1 = this._address1;
            this.Address2 = this._address2;
            this.City = this._city;
            this.State = this._state;
            this.Zip = this._zip;
            this.Sta_Name1 = this._sta_Name1;
            this.Sta_Name2 = this._sta_Name2;
            this.StateID1 = this._stateID1;
            this.StateID2 = this._stateID2;
            this.Sta_Gross1 = this._sta_Gross1;
            this.Sta_Gross2 = this._sta_Gross2;
            this.SWH_Tax1 = this._sWH_Tax1;
            this.SWH_Tax2 = this._sWH_Tax2;
            this.Gross_Amt = this._gross_Amt;
            this.FWH_Tax = this._fWH_Tax;
            this.FICA_Gross = this._fICA_Gross;
            this.FICA_Tax = this._fICA_Tax;
            this.Medicare_Gross = this._medicare_Gross;
            this.Medicare_Tax = this._medicare_Tax;
            this.FICA_Tips = this._fICA_Tips;
            this.Allocated_Tips = this._allocated_Tips;
            this.Adv_EIC = this._adv_EIC;
            this.Dep_Care_Bene = this._dep_Care_Bene;
            this.NonQual_Plans = this._nonQual_Plans;
            this.Box12A = this._box12A;
            this.Box12B = this._box12B;
            this.Box12C = this._box12C;
            this.Box12D = this._box12D;
            this.Box12E = this._box12E;
            this.Box12F = this._box12F;
            this.Box12G = this._box12G;
            this.Box12H = this._box12H;
            this.Box12I = this._box12I;
            this.Box12J = this._box12J;
            this.Box12K = this._box12K;
            this.Box12L = this._box12L;
            this.Box12M = this._box12M;
            this.Box12N = this._box12N;
            this.Box12P = this._box12P;
            this.Box12Q = this._box12Q;
            this.Box12R = this._box12R;
            this.Box12S = this._box12S;
            this.Box12T = this._box12T;
            this.Box12U = this._box12U;
            this.Box12V = this._box12V;
            this.Box12W = this._box12W;
            this.Box12Y = this._box12Y;
            this.Box12Z = this._box12Z;
            this.Box12AA = this._box12AA;
            this.Box12BB = this._box12BB;
            this.Box12CC = this._box12CC;
            this.Box12DD = this._box12DD;
            this.Box12EE = this._box12EE;
            this.Box12FF = this._box12FF;
            this.Box12GG = this._box12GG;
            this.Box12HH = this._box12HH;
            this.StatutoryEmployee = this._statutoryEmployee;
            this.RetirementPlan = this._retirementPlan;
            this.ThirdPartySickPay = this._thirdPartySickPay;
            this.Other = this._other;
            this.LWH_Tax1 = this._lWH_Tax1;
            this.LWH_Tax2 = this._lWH_Tax2;
            this.Local_Gross1 = this._local_Gross1;
            this.Local_Gross2 = this._local_Gross2;
            this.Locality1 = this._locality1;
            this.Locality2 = this._locality2;
            // For the 1099 values the properties themselves begin with an underscore, so their
            // backing fields begin with two, as in _1099Rents taking __1099Rents.
            this._1099ActNumber = this.__1099ActNumber;
            this._1099TypeTIN = this.__1099TypeTIN;
            this._10992ndTIN = this.__10992ndTIN;
            this._1099Rents = this.__1099Rents;
            this._1099Royalties = this.__1099Royalties;
            this._1099OtherIncome = this.__1099OtherIncome;
            this._1099FWH_Tax = this.__1099FWH_Tax;
            this._1099FishingBoat = this.__1099FishingBoat;
            this._1099MedicalPayments = this.__1099MedicalPayments;
            this._1099NonemployeeComp = this.__1099NonemployeeComp;
            this._1099SubstPayments = this.__1099SubstPayments;
            this._1099DirectSales = this.__1099DirectSales;
            this._1099CropInsurance = this.__1099CropInsurance;
            this._1099ForeignTaxPaid = this.__1099ForeignTaxPaid;
            this._1099ForeignCountry = this.__1099ForeignCountry;
            this._1099GoldenParachute = this.__1099GoldenParachute;
            this._1099AttorneyProceeds = this.__1099AttorneyProceeds;
            this._1099409ADeferrals = this.__1099409ADeferrals;
            this._1099NonQualDeferIncome = this.__1099NonQualDeferIncome;
            this._1099FATCA = this.__1099FATCA;
            this.Province = this._province;
            this.CPP_Exempt = this._cPP_Exempt;
            this.EI_Exempt = this._eI_Exempt;
            this.PPIP_Exempt = this._pPIP_Exempt;
            this.EmploymentCode = this._employmentCode;
            this.EmployementIncome = this._employementIncome;
            this.IncomeTax = this._incomeTax;
            this.CPP = this._cPP;
            this.EI_Gross = this._eI_Gross;
            this.QPP = this._qPP;
            this.CPP_Gross = this._cPP_Gross;
            this.EI = this._eI;
            this.UnionDues = this._unionDues;
            this.RPP_Contributions = this._rPP_Contributions;
            this.CharitableDonations = this._charitableDonations;
            this.PensionAdjustment = this._pensionAdjustment;
            this.RPP_No = this._rPP_No;
            this.PPIP_Premiums = this._pPIP_Premiums;
            this.PPIP_Gross = this._pPIP_Gross;
            this.BoxNo1 = this._boxNo1;
            this.BoxNo2 = this._boxNo2;
            this.BoxNo3 = this._boxNo3;
            this.BoxNo4 = this._boxNo4;
            this.BoxNo5 = this._boxNo5;
            this.BoxNo6 = this._boxNo6;
            this.MiscAmount1 = this._miscAmount1;
            this.MiscAmount2 = this._miscAmount2;
            this.MiscAmount3 = this._miscAmount3;
            this.MiscAmount4 = this._miscAmount4;
            this.MiscAmount5 = this._miscAmount5;
            this.MiscAmount6 = this._miscAmount6;
            this.PeriodEnding = this._periodEnding;
            this.PaymentsT1015 = this._paymentsT1015;
            this.ActNoT5018 = this._actNoT5018;
            this.TotalWithheld = this._totalWithheld;
            this.GrossPayments = this._grossPayments;
            this.CDEP_Payments = this._cDEP_Payments;
            this.FringeBenefits = this._fringeBenefits;
            this.EmployerSuper = this._employerSuper;
            this.TotalAllowances = this._totalAllowances;
            this.LumpSum_A = this._lumpSum_A;
            this.Type_A = this._type_A;
            this.LumpSum_B = this._lumpSum_B;
            this.LumpSum_D = this._lumpSum_D;
            this.LumpSum_E = this._lumpSum_E;
            // Delete clears these audit backing fields along with the properties, so a reset after
            // a delete gives empty strings and null dates here.
            this.InsertedBy = this._insertedBy;
            this.InsertedDateTime = this._insertedDateTime;
            this.LastChangedBy = this._lastChangedBy;
            this.LastChangedDateTime = this._lastChangedDateTime;
            this._1099FishResale = this.__1099FishResale;
            this.EmployerOfferedDentalBenefits = this._employerOfferedDentalBenefits;

        }
        #endregion

        #region -- Standard ModelBase function overrides to do the work --

        /// <summary> Delete this object from the Database</summary>
        /// <param name="skipValidation">Whether or not to skip validation check on the data</param>
        /// <returns> Returns the OperationResponseList with the results of this operation</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response records the operation, the skip flag and this object, and collects
            // validation results, the SQL result and any exception.
            OperationResponseList rc = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            // Stays null when validation is skipped; it is only created inside the branch below.
            IDataValidator Validator = null;
            try
            {
                using (SqlCommand DeleteCommand = Database.DbLogon.SqlCommand)
                {
                    // With skipValidation set to true, no validator is created and no validation
                    // runs, so the delete depends only on the SQL result.
                    if (!skipValidation)
                    {
                        Validator = GetDataValidator();
                        // Validation results are stored on the response, and the IsError check
                        // below depends on what they contain.
                        rc.Validation = Validator.Validate(ModelOperation.Delete);
                    }
                    // When no validation ran, this is expected to pass unless something else has
                    // already marked the response as an error.
                    if (!rc.IsError)
                    {
                        // Deletes by primary key only; the other values held in this instance play
                        // no part in which row is removed.
                        DeleteCommand.CommandText = "DELETE FROM [dbo].[TaxForms] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(DeleteCommand, "@SeqNum", SeqNum);
                        // Database errors from the delete come back as a response object that is
                        // added to the results, rather than as an exception.
                        SqlResponse op = SqlHelper.ExecuteDeleteWithErrorReporting(DeleteCommand);
                        rc.AddResult("Delete", op);
                        // Runs whether or not the delete succeeded, and receives the full response
                        // so it can inspect the outcome.
                        PostDelete(rc);
                        // The local cleanup below runs only when the SQL step reported no error. A
                        // failed delete leaves the key and audit values as they were.
                        if (!op.IsError)
                        {
                            //Upon Successful delete, make sure to clear out the SeqNum (We will leave the strings as is in 
                            //case you want to read data use it.)
                            this.SeqNum = _seqNum = 0;
                            // Each value is written to both the property and its backing field.
                            // That keeps ResetFromCached from putting the deleted row's values
                            // back.
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from validation or PostDelete, is logged and added
                // to the response instead of propagating to the caller.
                LOG.Error(e);
                rc.AddResult("Delete", e);
            }
            return rc;
        }
        #endregion

        /// <summary>
        /// Shared SELECT prefix listing every column with a table qualifier. It ends in a trailing
        /// space so that callers can append "WHERE ..." directly. The SQL Server NOLOCK hint lets
        /// these reads run without taking shared locks, so they may see data from transactions that
        /// have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [TaxForms].[SeqNum],[TaxForms].[PersonnelSeqNum],[TaxForms].[FormType],[TaxForms].[Firstname],[TaxForms].[Lastname],[TaxForms].[SS_Number],[TaxForms].[Tax_Type],[TaxForms].[Address1],[TaxForms].[Address2],[TaxForms].[City],[TaxForms].[State],[TaxForms].[Zip],[TaxForms].[Sta_Name1],[TaxForms].[Sta_Name2],[TaxForms].[StateID1],[TaxForms].[StateID2],[TaxForms].[Sta_Gross1],[TaxForms].[Sta_Gross2],[TaxForms].[SWH_Tax1],[TaxForms].[SWH_Tax2],[TaxForms].[Gross_Amt],[TaxForms].[FWH_Tax],[TaxForms].[FICA_Gross],[TaxForms].[FICA_Tax],[TaxForms].[Medicare_Gross],[TaxForms].[Medicare_Tax],[TaxForms].[FICA_Tips],[TaxForms].[Allocated_Tips],[TaxForms].[Adv_EIC],[TaxForms].[Dep_Care_Bene],[TaxForms].[NonQual_Plans],[TaxForms].[Box12A],[TaxForms].[Box12B],[TaxForms].[Box12C],[TaxForms].[Box12D],[TaxForms].[Box12E],[TaxForms].[Box12F],[TaxForms].[Box12G],[TaxForms].[Box12H],[TaxForms].[Box12I],[TaxForms].[Box12J],[TaxForms].[Box12K],[TaxForms].[Box12L],[TaxForms].[Box12M],[TaxForms].[Box12N],[TaxForms].[Box12P],[TaxForms].[Box12Q],[TaxForms].[Box12R],[TaxForms].[Box12S],[TaxForms].[Box12T],[TaxForms].[Box12U],[TaxForms].[Box12V],[TaxForms].[Box12W],[TaxForms].[Box12Y],[TaxForms].[Box12Z],[TaxForms].[Box12AA],[TaxForms].[Box12BB],[TaxForms].[Box12CC],[TaxForms].[Box12DD],[TaxForms].[Box12EE],[TaxForms].[Box12FF],[TaxForms].[Box12GG],[TaxForms].[Box12HH],[TaxForms].[StatutoryEmployee],[TaxForms].[RetirementPlan],[TaxForms].[ThirdPartySickPay],[TaxForms].[Other],[TaxForms].[LWH_Tax1],[TaxForms].[LWH_Tax2],[TaxForms].[Local_Gross1],[TaxForms].[Local_Gross2],[TaxForms].[Locality1],[TaxForms].[Locality2],[TaxForms].[_1099ActNumber],[TaxForms].[_1099TypeTIN],[TaxForms].[_10992ndTIN],[TaxForms].[_1099Rents],[TaxForms].[_1099Royalties],[TaxForms].[_1099OtherIncome],[TaxForms].[_1099FWH_Tax],[TaxForms].[_1099FishingBoat],[TaxForms].[_1099MedicalPayments],[TaxForms].[_1099NonemployeeComp],[TaxForms].[_1099SubstPayments],[TaxForms].[_1099DirectSales],[TaxForms].[_1099CropInsurance],[TaxForms].[_1099ForeignTaxPaid],[TaxForms].[_1099ForeignCountry],[TaxForms].[_1099GoldenParachute],[TaxForms].[_1099AttorneyProceeds],[TaxForms].[_1099409ADeferrals],[TaxForms].[_1099NonQualDeferIncome],[TaxForms].[_1099FATCA],[TaxForms].[Province],[TaxForms].[CPP_Exempt],[TaxForms].[EI_Exempt],[TaxForms].[PPIP_Exempt],[TaxForms].[EmploymentCode],[TaxForms].[EmployementIncome],[TaxForms].[IncomeTax],[TaxForms].[CPP],[TaxForms].[EI_Gross],[TaxForms].[QPP],[TaxForms].[CPP_Gross],[TaxForms].[EI],[TaxForms].[UnionDues],[TaxForms].[RPP_Contributions],[TaxForms].[CharitableDonations],[TaxForms].[PensionAdjustment],[TaxForms].[RPP_No],[TaxForms].[PPIP_Premiums],[TaxForms].[PPIP_Gross],[TaxForms].[BoxNo1],[TaxForms].[BoxNo2],[TaxForms].[BoxNo3],[TaxForms].[BoxNo4],[TaxForms].[BoxNo5],[TaxForms].[BoxNo6],[TaxForms].[MiscAmount1],[TaxForms].[MiscAmount2],[TaxForms].[MiscAmount3],[TaxForms].[MiscAmount4],[TaxForms].[MiscAmount5],[TaxForms].[MiscAmount6],[TaxForms].[PeriodEnding],[TaxForms].[PaymentsT1015],[TaxForms].[ActNoT5018],[TaxForms].[TotalWithheld],[TaxForms].[GrossPayments],[TaxForms].[CDEP_Payments],[TaxForms].[FringeBenefits],[TaxForms].[EmployerSuper],[TaxForms].[TotalAllowances],[TaxForms].[LumpSum_A],[TaxForms].[Type_A],[TaxForms].[LumpSum_B],[TaxForms].[LumpSum_D],[TaxForms].[LumpSum_E],[TaxForms].[InsertedBy],[TaxForms].[InsertedDateTime],[TaxForms].[LastChangedBy],[TaxForms].[LastChangedDateTime],[TaxForms].[_1099FishResale],[TaxForms].[EmployerOfferedDentalBenefits] FROM [dbo].[TaxForms] WITH(NOLOCK) ";
        /// <summary>Returns text representation of this object</summary>
        public override string ToString()
        {
            // Returns the same fixed string for every instance, so the text does not distinguish
            // one record from another.
            return "TaxForms";
        }

        public override bool Equals(Object obj)
        {
            // Any object that is not a TaxForms, including null, is unequal. Two TaxForms with the
            // same SeqNum are equal even if every other value differs. For example, two unsaved or
            // deleted records with SeqNum 0 compare equal.
            if (obj == null || !(obj is TaxForms)) return false;
            else return ((TaxForms)obj).SeqNum == SeqNum;
        }

        public override int GetHashCode()
        {
            // Hashes the same single value that Equals compares, so equal records always produce
            // the same hash.
            return SeqNum.GetHashCode();
        }
    }
}
