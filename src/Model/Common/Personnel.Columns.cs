/*
 * Holds the schema side of the Personnel model: a logger, the table name, one string constant for
 * each column of the Personnel table, maximum lengths for some of those columns, and BASE_QUERY, a
 * SELECT that reads every listed column. The CN_ constants appear in the same order as
 * BASE_QUERY's select list, so they can be checked against it side by side. Adding, renaming or
 * removing a column means editing its constant, its entry in BASE_QUERY and, if it has one, its
 * size constant, all together. Every member here is static and set when the type is initialized.
 * All but BASE_QUERY are readonly, so BASE_QUERY is the only one that code in the assembly can
 * reassign.
 */
using Newtonsoft.Json;
using NLog;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Interfaces;

namespace Zenlavo.Model.Common
{
    public partial class Personnel : AbstractModel, IPersonnel, ILockable
    {
        #region CLASS LOGGER
        /// <summary>
        /// One logger is shared by every Personnel instance and by all parts of this partial class.
        /// typeof(Personnel).FullName gives the namespace-qualified name
        /// Zenlavo.Model.Common.Personnel, and that is the logger name NLog configuration rules
        /// match against.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Personnel).FullName);
        #endregion

        #region CLASS CONSTANTS
        /// <summary>
        /// Table name for this Model..  The same as the Model class name.
        /// </summary>
        public static readonly string TABLE = "Personnel";

        /// <summary>
        /// The column constants are static readonly rather than const. They therefore can't be used
        /// as switch case labels or attribute arguments, but callers in other assemblies read the
        /// value at run time instead of holding a copy compiled into them. Each value must match
        /// the database column name exactly, and also its bracketed name in BASE_QUERY. SeqNum is
        /// the first column selected.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        /// <summary>
        /// FirstName and LastName are each limited to 25 characters by FIRSTNAME_SIZE and
        /// LASTNAME_SIZE below.
        /// </summary>
        public static readonly string CN_FirstName = "FirstName";
        public static readonly string CN_LastName = "LastName";
        /// <summary>
        /// Address1 and Address2 share a limit of 30 characters. City allows 20, State 5 and Zip
        /// 10, per the size constants further down.
        /// </summary>
        public static readonly string CN_Address1 = "Address1";
        public static readonly string CN_Address2 = "Address2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        /// <summary>
        /// SS_Number has an 11-character limit in SS_NUMBER_SIZE.
        /// </summary>
        public static readonly string CN_SS_Number = "SS_Number";
        /// <summary>
        /// From Dependents through TaxOnPayToDate no size constant exists, so this file declares no
        /// length limit for these columns.
        /// </summary>
        public static readonly string CN_Dependents = "Dependents";
        public static readonly string CN_Marital = "Marital";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_Pay_Type = "Pay_Type";
        public static readonly string CN_Tax_Type = "Tax_Type";
        public static readonly string CN_Pay_Cycle = "Pay_Cycle";
        public static readonly string CN_TaxOnPayToDate = "TaxOnPayToDate";
        /// <summary>
        /// Earnings1 through Earnings10 form a numbered family with suffixes 1 to 10, like the
        /// other ten-slot families below. The constants are separate fields, not an array, so code
        /// that needs slot n builds the name itself. For example, "Earnings" + 3 gives "Earnings3",
        /// the same string as CN_Earnings3.
        /// </summary>
        public static readonly string CN_Earnings1 = "Earnings1";
        public static readonly string CN_Earnings2 = "Earnings2";
        public static readonly string CN_Earnings3 = "Earnings3";
        public static readonly string CN_Earnings4 = "Earnings4";
        public static readonly string CN_Earnings5 = "Earnings5";
        public static readonly string CN_Earnings6 = "Earnings6";
        public static readonly string CN_Earnings7 = "Earnings7";
        public static readonly string CN_Earnings8 = "Earnings8";
        public static readonly string CN_Earnings9 = "Earnings9";
        public static readonly string CN_Earnings10 = "Earnings10";
        /// <summary>
        /// This family puts an underscore before Sub, while EarningsDesc and EarningsAct below have
        /// none. A name built by index must follow each family's own spelling: "Earnings_Sub" + 2
        /// gives "Earnings_Sub2", but "Earnings_Desc2" matches no column here.
        /// </summary>
        public static readonly string CN_Earnings_Sub1 = "Earnings_Sub1";
        public static readonly string CN_Earnings_Sub2 = "Earnings_Sub2";
        public static readonly string CN_Earnings_Sub3 = "Earnings_Sub3";
        public static readonly string CN_Earnings_Sub4 = "Earnings_Sub4";
        public static readonly string CN_Earnings_Sub5 = "Earnings_Sub5";
        public static readonly string CN_Earnings_Sub6 = "Earnings_Sub6";
        public static readonly string CN_Earnings_Sub7 = "Earnings_Sub7";
        public static readonly string CN_Earnings_Sub8 = "Earnings_Sub8";
        public static readonly string CN_Earnings_Sub9 = "Earnings_Sub9";
        public static readonly string CN_Earnings_Sub10 = "Earnings_Sub10";
        /// <summary>
        /// Every EarningsDesc column has a 12-character limit, from EARNINGSDESC1_SIZE through
        /// EARNINGSDESC10_SIZE.
        /// </summary>
        public static readonly string CN_EarningsDesc1 = "EarningsDesc1";
        public static readonly string CN_EarningsDesc2 = "EarningsDesc2";
        public static readonly string CN_EarningsDesc3 = "EarningsDesc3";
        public static readonly string CN_EarningsDesc4 = "EarningsDesc4";
        public static readonly string CN_EarningsDesc5 = "EarningsDesc5";
        public static readonly string CN_EarningsDesc6 = "EarningsDesc6";
        public static readonly string CN_EarningsDesc7 = "EarningsDesc7";
        public static readonly string CN_EarningsDesc8 = "EarningsDesc8";
        public static readonly string CN_EarningsDesc9 = "EarningsDesc9";
        public static readonly string CN_EarningsDesc10 = "EarningsDesc10";
        /// <summary>
        /// Every EarningsAct column is limited to 6 characters. That is the same width used below
        /// for the Misc_Code, PercAct, PD_Act and Comp_Code columns.
        /// </summary>
        public static readonly string CN_EarningsAct1 = "EarningsAct1";
        public static readonly string CN_EarningsAct2 = "EarningsAct2";
        public static readonly string CN_EarningsAct3 = "EarningsAct3";
        public static readonly string CN_EarningsAct4 = "EarningsAct4";
        public static readonly string CN_EarningsAct5 = "EarningsAct5";
        public static readonly string CN_EarningsAct6 = "EarningsAct6";
        public static readonly string CN_EarningsAct7 = "EarningsAct7";
        public static readonly string CN_EarningsAct8 = "EarningsAct8";
        public static readonly string CN_EarningsAct9 = "EarningsAct9";
        public static readonly string CN_EarningsAct10 = "EarningsAct10";
        /// <summary>
        /// Earnings_Type and Earnings_Exempt have no size constants. Like the other Earnings
        /// families, they run from suffix 1 to 10 in the select list.
        /// </summary>
        public static readonly string CN_Earnings_Type1 = "Earnings_Type1";
        public static readonly string CN_Earnings_Type2 = "Earnings_Type2";
        public static readonly string CN_Earnings_Type3 = "Earnings_Type3";
        public static readonly string CN_Earnings_Type4 = "Earnings_Type4";
        public static readonly string CN_Earnings_Type5 = "Earnings_Type5";
        public static readonly string CN_Earnings_Type6 = "Earnings_Type6";
        public static readonly string CN_Earnings_Type7 = "Earnings_Type7";
        public static readonly string CN_Earnings_Type8 = "Earnings_Type8";
        public static readonly string CN_Earnings_Type9 = "Earnings_Type9";
        public static readonly string CN_Earnings_Type10 = "Earnings_Type10";
        public static readonly string CN_Earnings_Exempt1 = "Earnings_Exempt1";
        public static readonly string CN_Earnings_Exempt2 = "Earnings_Exempt2";
        public static readonly string CN_Earnings_Exempt3 = "Earnings_Exempt3";
        public static readonly string CN_Earnings_Exempt4 = "Earnings_Exempt4";
        public static readonly string CN_Earnings_Exempt5 = "Earnings_Exempt5";
        public static readonly string CN_Earnings_Exempt6 = "Earnings_Exempt6";
        public static readonly string CN_Earnings_Exempt7 = "Earnings_Exempt7";
        public static readonly string CN_Earnings_Exempt8 = "Earnings_Exempt8";
        public static readonly string CN_Earnings_Exempt9 = "Earnings_Exempt9";
        public static readonly string CN_Earnings_Exempt10 = "Earnings_Exempt10";
        /// <summary>
        /// Hour_Rate ends the Earnings block in both the constants and BASE_QUERY.
        /// </summary>
        public static readonly string CN_Hour_Rate = "Hour_Rate";
        /// <summary>
        /// EarnInState has only two slots, 1 and 2. Several state-related families below, such as
        /// YTD_SWH, YTD_Sta_Gross, StateHire, State_Subst and Sta_Gross, also stop at 2, so a loop
        /// written for the ten-slot families must not be reused for them.
        /// </summary>
        public static readonly string CN_EarnInState1 = "EarnInState1";
        public static readonly string CN_EarnInState2 = "EarnInState2";
        public static readonly string CN_Gross_Amt = "Gross_Amt";
        public static readonly string CN_Fed_Gross = "Fed_Gross";
        public static readonly string CN_Fica_Gross = "Fica_Gross";
        public static readonly string CN_TotalStateGross = "TotalStateGross";
        /// <summary>
        /// Unused1 is selected between TotalStateGross and Local_Gross, and Unused2 between
        /// TotalSWH and YTD_SWH1. Both are kept in matching positions in the constants and the
        /// query.
        /// </summary>
        public static readonly string CN_Unused1 = "Unused1";
        public static readonly string CN_Local_Gross = "Local_Gross";
        public static readonly string CN_Net_Amt = "Net_Amt";
        /// <summary>
        /// Misc1 through Misc10 begin the Misc block. Unlike the Earnings block, every other Misc
        /// family puts an underscore before its suffix word. So the description column for slot 4
        /// is "Misc_Desc4" here, while the matching Earnings name is "EarningsDesc4".
        /// </summary>
        public static readonly string CN_Misc1 = "Misc1";
        public static readonly string CN_Misc2 = "Misc2";
        public static readonly string CN_Misc3 = "Misc3";
        public static readonly string CN_Misc4 = "Misc4";
        public static readonly string CN_Misc5 = "Misc5";
        public static readonly string CN_Misc6 = "Misc6";
        public static readonly string CN_Misc7 = "Misc7";
        public static readonly string CN_Misc8 = "Misc8";
        public static readonly string CN_Misc9 = "Misc9";
        public static readonly string CN_Misc10 = "Misc10";
        /// <summary>
        /// Each Misc_Desc column has the same 12-character limit as the EarningsDesc columns.
        /// </summary>
        public static readonly string CN_Misc_Desc1 = "Misc_Desc1";
        public static readonly string CN_Misc_Desc2 = "Misc_Desc2";
        public static readonly string CN_Misc_Desc3 = "Misc_Desc3";
        public static readonly string CN_Misc_Desc4 = "Misc_Desc4";
        public static readonly string CN_Misc_Desc5 = "Misc_Desc5";
        public static readonly string CN_Misc_Desc6 = "Misc_Desc6";
        public static readonly string CN_Misc_Desc7 = "Misc_Desc7";
        public static readonly string CN_Misc_Desc8 = "Misc_Desc8";
        public static readonly string CN_Misc_Desc9 = "Misc_Desc9";
        public static readonly string CN_Misc_Desc10 = "Misc_Desc10";
        /// <summary>
        /// Each Misc_Code column is limited to 6 characters by MISC_CODE1_SIZE through
        /// MISC_CODE10_SIZE.
        /// </summary>
        public static readonly string CN_Misc_Code1 = "Misc_Code1";
        public static readonly string CN_Misc_Code2 = "Misc_Code2";
        public static readonly string CN_Misc_Code3 = "Misc_Code3";
        public static readonly string CN_Misc_Code4 = "Misc_Code4";
        public static readonly string CN_Misc_Code5 = "Misc_Code5";
        public static readonly string CN_Misc_Code6 = "Misc_Code6";
        public static readonly string CN_Misc_Code7 = "Misc_Code7";
        public static readonly string CN_Misc_Code8 = "Misc_Code8";
        public static readonly string CN_Misc_Code9 = "Misc_Code9";
        public static readonly string CN_Misc_Code10 = "Misc_Code10";
        /// <summary>
        /// Misc_Sub, Misc_Type and Misc_Exempt mirror the Earnings_Sub, Earnings_Type and
        /// Earnings_Exempt families slot for slot, and none of them has a size constant.
        /// </summary>
        public static readonly string CN_Misc_Sub1 = "Misc_Sub1";
        public static readonly string CN_Misc_Sub2 = "Misc_Sub2";
        public static readonly string CN_Misc_Sub3 = "Misc_Sub3";
        public static readonly string CN_Misc_Sub4 = "Misc_Sub4";
        public static readonly string CN_Misc_Sub5 = "Misc_Sub5";
        public static readonly string CN_Misc_Sub6 = "Misc_Sub6";
        public static readonly string CN_Misc_Sub7 = "Misc_Sub7";
        public static readonly string CN_Misc_Sub8 = "Misc_Sub8";
        public static readonly string CN_Misc_Sub9 = "Misc_Sub9";
        public static readonly string CN_Misc_Sub10 = "Misc_Sub10";
        public static readonly string CN_Misc_Type1 = "Misc_Type1";
        public static readonly string CN_Misc_Type2 = "Misc_Type2";
        public static readonly string CN_Misc_Type3 = "Misc_Type3";
        public static readonly string CN_Misc_Type4 = "Misc_Type4";
        public static readonly string CN_Misc_Type5 = "Misc_Type5";
        public static readonly string CN_Misc_Type6 = "Misc_Type6";
        public static readonly string CN_Misc_Type7 = "Misc_Type7";
        public static readonly string CN_Misc_Type8 = "Misc_Type8";
        public static readonly string CN_Misc_Type9 = "Misc_Type9";
        public static readonly string CN_Misc_Type10 = "Misc_Type10";
        public static readonly string CN_Misc_Exempt1 = "Misc_Exempt1";
        public static readonly string CN_Misc_Exempt2 = "Misc_Exempt2";
        public static readonly string CN_Misc_Exempt3 = "Misc_Exempt3";
        public static readonly string CN_Misc_Exempt4 = "Misc_Exempt4";
        public static readonly string CN_Misc_Exempt5 = "Misc_Exempt5";
        public static readonly string CN_Misc_Exempt6 = "Misc_Exempt6";
        public static readonly string CN_Misc_Exempt7 = "Misc_Exempt7";
        public static readonly string CN_Misc_Exempt8 = "Misc_Exempt8";
        public static readonly string CN_Misc_Exempt9 = "Misc_Exempt9";
        public static readonly string CN_Misc_Exempt10 = "Misc_Exempt10";
        /// <summary>
        /// Comp_Code has a 6-character limit in COMP_CODE_SIZE. It is the first column after the
        /// Misc families in the select list.
        /// </summary>
        public static readonly string CN_Comp_Code = "Comp_Code";
        public static readonly string CN_Local_Tax = "Local_Tax";
        public static readonly string CN_TotalSWH = "TotalSWH";
        public static readonly string CN_Unused2 = "Unused2";
        /// <summary>
        /// YTD_SWH1 and YTD_SWH2 are two-slot columns. Their non-YTD counterparts, SWH_Tax1 and
        /// SWH_Tax2, are declared much later, next to WorkerID, so related names have to be found
        /// by name rather than by position.
        /// </summary>
        public static readonly string CN_YTD_SWH1 = "YTD_SWH1";
        public static readonly string CN_YTD_SWH2 = "YTD_SWH2";
        public static readonly string CN_FWH_Tax = "FWH_Tax";
        public static readonly string CN_LWH_Tax = "LWH_Tax";
        public static readonly string CN_YTD_FWH = "YTD_FWH";
        public static readonly string CN_YTD_LWH = "YTD_LWH";
        public static readonly string CN_YTD_Net = "YTD_Net";
        /// <summary>
        /// YTD_Sta_Gross1 and YTD_Sta_Gross2 keep the shortened Sta_ spelling, like Sta_Gross1,
        /// Sta_Gross2, Sta_Exempt1 and Sta_Exempt2. Other state columns spell out State_, as in
        /// State_Rate1, so lookups must use whichever form each column uses.
        /// </summary>
        public static readonly string CN_YTD_Sta_Gross1 = "YTD_Sta_Gross1";
        public static readonly string CN_YTD_Sta_Gross2 = "YTD_Sta_Gross2";
        public static readonly string CN_YTD_Gross = "YTD_Gross";
        public static readonly string CN_YTD_Fed_Gross = "YTD_Fed_Gross";
        public static readonly string CN_YTD_Fica_Gross = "YTD_Fica_Gross";
        public static readonly string CN_YTD_Local_Gross = "YTD_Local_Gross";
        /// <summary>
        /// Local_Rate closes the YTD block and is followed by the PercAct family.
        /// </summary>
        public static readonly string CN_Local_Rate = "Local_Rate";
        /// <summary>
        /// Every PercAct column is limited to 6 characters by PERCACT1_SIZE through PERCACT10_SIZE.
        /// </summary>
        public static readonly string CN_PercAct1 = "PercAct1";
        public static readonly string CN_PercAct2 = "PercAct2";
        public static readonly string CN_PercAct3 = "PercAct3";
        public static readonly string CN_PercAct4 = "PercAct4";
        public static readonly string CN_PercAct5 = "PercAct5";
        public static readonly string CN_PercAct6 = "PercAct6";
        public static readonly string CN_PercAct7 = "PercAct7";
        public static readonly string CN_PercAct8 = "PercAct8";
        public static readonly string CN_PercAct9 = "PercAct9";
        public static readonly string CN_PercAct10 = "PercAct10";
        /// <summary>
        /// PercTaxes and YTD_PercTaxes each run from 1 to 10 and have no size constants. The YTD
        /// name is the plain name with "YTD_" in front, so "YTD_" + CN_PercTaxes7 gives
        /// CN_YTD_PercTaxes7.
        /// </summary>
        public static readonly string CN_PercTaxes1 = "PercTaxes1";
        public static readonly string CN_PercTaxes2 = "PercTaxes2";
        public static readonly string CN_PercTaxes3 = "PercTaxes3";
        public static readonly string CN_PercTaxes4 = "PercTaxes4";
        public static readonly string CN_PercTaxes5 = "PercTaxes5";
        public static readonly string CN_PercTaxes6 = "PercTaxes6";
        public static readonly string CN_PercTaxes7 = "PercTaxes7";
        public static readonly string CN_PercTaxes8 = "PercTaxes8";
        public static readonly string CN_PercTaxes9 = "PercTaxes9";
        public static readonly string CN_PercTaxes10 = "PercTaxes10";
        public static readonly string CN_YTD_PercTaxes1 = "YTD_PercTaxes1";
        public static readonly string CN_YTD_PercTaxes2 = "YTD_PercTaxes2";
        public static readonly string CN_YTD_PercTaxes3 = "YTD_PercTaxes3";
        public static readonly string CN_YTD_PercTaxes4 = "YTD_PercTaxes4";
        public static readonly string CN_YTD_PercTaxes5 = "YTD_PercTaxes5";
        public static readonly string CN_YTD_PercTaxes6 = "YTD_PercTaxes6";
        public static readonly string CN_YTD_PercTaxes7 = "YTD_PercTaxes7";
        public static readonly string CN_YTD_PercTaxes8 = "YTD_PercTaxes8";
        public static readonly string CN_YTD_PercTaxes9 = "YTD_PercTaxes9";
        public static readonly string CN_YTD_PercTaxes10 = "YTD_PercTaxes10";
        /// <summary>
        /// Each of these date-named columns has its own size constant. PayDate, LastPayDate and
        /// HireDate allow 9 characters, while LastPayRaise, StateHire1 and StateHire2 allow 8, so a
        /// value must be checked against the limit of its specific column.
        /// </summary>
        public static readonly string CN_PayDate = "PayDate";
        public static readonly string CN_LastPayDate = "LastPayDate";
        public static readonly string CN_LastPayRaise = "LastPayRaise";
        public static readonly string CN_HireDate = "HireDate";
        public static readonly string CN_StateHire1 = "StateHire1";
        public static readonly string CN_StateHire2 = "StateHire2";
        /// <summary>
        /// Chk_Num allows 7 characters and Telephone 12. For example, "555-123-4567" is exactly 12
        /// characters and fits TELEPHONE_SIZE, while one more character would exceed it.
        /// </summary>
        public static readonly string CN_Chk_Num = "Chk_Num";
        public static readonly string CN_Telephone = "Telephone";
        /// <summary>
        /// The four leave columns, Sick_Time, Vacation_Time, Holiday_Time and Other_Leave, are
        /// followed by four Rem_ columns in the same order. None of them has a size constant.
        /// </summary>
        public static readonly string CN_Sick_Time = "Sick_Time";
        public static readonly string CN_Vacation_Time = "Vacation_Time";
        public static readonly string CN_Holiday_Time = "Holiday_Time";
        public static readonly string CN_Other_Leave = "Other_Leave";
        public static readonly string CN_Rem_Sick_Time = "Rem_Sick_Time";
        /// <summary>
        /// The constant and the string both read "Rem_Vacation_Tim", and so does BASE_QUERY. A
        /// lookup by "Rem_Vacation_Time" would therefore not match this column, even though the
        /// neighbouring Rem_ names end in "_Time".
        /// </summary>
        public static readonly string CN_Rem_Vacation_Tim = "Rem_Vacation_Tim";
        public static readonly string CN_Rem_Holiday_Time = "Rem_Holiday_Time";
        public static readonly string CN_Rem_Other_Leave = "Rem_Other_Leave";
        /// <summary>
        /// State_Subst1 and State_Subst2 are the narrowest limited columns in this file, at 3
        /// characters each.
        /// </summary>
        public static readonly string CN_State_Subst1 = "State_Subst1";
        public static readonly string CN_State_Subst2 = "State_Subst2";
        public static readonly string CN_State_Rate1 = "State_Rate1";
        public static readonly string CN_State_Rate2 = "State_Rate2";
        public static readonly string CN_State_Method1 = "State_Method1";
        public static readonly string CN_State_Method2 = "State_Method2";
        /// <summary>
        /// State_Dependents and Sta_Exempt alternate by slot: slot 1's pair comes first, then slot
        /// 2's pair. They are not grouped by family, and BASE_QUERY selects them in this same
        /// interleaved order.
        /// </summary>
        public static readonly string CN_State_Dependents1 = "State_Dependents1";
        public static readonly string CN_Sta_Exempt1 = "Sta_Exempt1";
        public static readonly string CN_State_Dependents2 = "State_Dependents2";
        public static readonly string CN_Sta_Exempt2 = "Sta_Exempt2";
        /// <summary>
        /// The PD_ family has two slots. Only PD_Desc (12 characters) and PD_Act (6 characters)
        /// have size constants; PD_Rate, PD_Limit, PD_Cycle, PD_GrossToUse and PD_Exempt have none.
        /// </summary>
        public static readonly string CN_PD_Desc1 = "PD_Desc1";
        public static readonly string CN_PD_Desc2 = "PD_Desc2";
        public static readonly string CN_PD_Rate1 = "PD_Rate1";
        public static readonly string CN_PD_Rate2 = "PD_Rate2";
        public static readonly string CN_PD_Limit1 = "PD_Limit1";
        public static readonly string CN_PD_Limit2 = "PD_Limit2";
        public static readonly string CN_PD_Cycle1 = "PD_Cycle1";
        public static readonly string CN_PD_Cycle2 = "PD_Cycle2";
        public static readonly string CN_PD_Act1 = "PD_Act1";
        public static readonly string CN_PD_Act2 = "PD_Act2";
        public static readonly string CN_PD_GrossToUse1 = "PD_GrossToUse1";
        public static readonly string CN_PD_GrossToUse2 = "PD_GrossToUse2";
        public static readonly string CN_PD_Exempt1 = "PD_Exempt1";
        public static readonly string CN_PD_Exempt2 = "PD_Exempt2";
        /// <summary>
        /// The trailing underscore is part of the column name itself: the value is "Union_" and
        /// BASE_QUERY selects [Personnel].[Union_]. Any name built or compared in code must include
        /// it.
        /// </summary>
        public static readonly string CN_Union_ = "Union_";
        public static readonly string CN_ShowInstaller = "ShowInstaller";
        public static readonly string CN_ShowScheduler = "ShowScheduler";
        public static readonly string CN_Cleaning = "Cleaning";
        public static readonly string CN_Apprentice = "Apprentice";
        public static readonly string CN_CommissionPerc = "CommissionPerc";
        public static readonly string CN_EquipRentalPerc = "EquipRentalPerc";
        public static readonly string CN_Provider2HR = "Provider2HR";
        /// <summary>
        /// Mp2_UserName and Mp2_Password are each limited to 15 characters by MP2_USERNAME_SIZE and
        /// MP2_PASSWORD_SIZE. Both are selected by BASE_QUERY along with every other column.
        /// </summary>
        public static readonly string CN_Mp2_UserName = "Mp2_UserName";
        public static readonly string CN_Mp2_Password = "Mp2_Password";
        public static readonly string CN_AutoPay = "AutoPay";
        public static readonly string CN_Sex = "Sex";
        public static readonly string CN_EthnicitySeqNum = "EthnicitySeqNum";
        public static readonly string CN_JobCatSeqNum = "JobCatSeqNum";
        /// <summary>
        /// Earnings_Store and Misc_Store are ten-slot families placed after JobCatSeqNum, well
        /// apart from the rest of the Earnings and Misc families. Code that collects all columns of
        /// a family has to include them by name.
        /// </summary>
        public static readonly string CN_Earnings_Store1 = "Earnings_Store1";
        public static readonly string CN_Earnings_Store2 = "Earnings_Store2";
        public static readonly string CN_Earnings_Store3 = "Earnings_Store3";
        public static readonly string CN_Earnings_Store4 = "Earnings_Store4";
        public static readonly string CN_Earnings_Store5 = "Earnings_Store5";
        public static readonly string CN_Earnings_Store6 = "Earnings_Store6";
        public static readonly string CN_Earnings_Store7 = "Earnings_Store7";
        public static readonly string CN_Earnings_Store8 = "Earnings_Store8";
        public static readonly string CN_Earnings_Store9 = "Earnings_Store9";
        public static readonly string CN_Earnings_Store10 = "Earnings_Store10";
        public static readonly string CN_Misc_Store1 = "Misc_Store1";
        public static readonly string CN_Misc_Store2 = "Misc_Store2";
        public static readonly string CN_Misc_Store3 = "Misc_Store3";
        public static readonly string CN_Misc_Store4 = "Misc_Store4";
        public static readonly string CN_Misc_Store5 = "Misc_Store5";
        public static readonly string CN_Misc_Store6 = "Misc_Store6";
        public static readonly string CN_Misc_Store7 = "Misc_Store7";
        public static readonly string CN_Misc_Store8 = "Misc_Store8";
        public static readonly string CN_Misc_Store9 = "Misc_Store9";
        public static readonly string CN_Misc_Store10 = "Misc_Store10";
        /// <summary>
        /// WorkerID is followed by the two-slot Sta_Gross and SWH_Tax columns, which are the
        /// per-slot partners of TotalStateGross and TotalSWH declared much earlier.
        /// </summary>
        public static readonly string CN_WorkerID = "WorkerID";
        public static readonly string CN_Sta_Gross1 = "Sta_Gross1";
        public static readonly string CN_Sta_Gross2 = "Sta_Gross2";
        public static readonly string CN_SWH_Tax1 = "SWH_Tax1";
        public static readonly string CN_SWH_Tax2 = "SWH_Tax2";
        public static readonly string CN_DoNotPay = "DoNotPay";
        public static readonly string CN_DoNotAccrue = "DoNotAccrue";
        public static readonly string CN_ContributionPercent = "ContributionPercent";
        public static readonly string CN_EmployerContribution = "EmployerContribution";
        public static readonly string CN_EmployerVoluntary = "EmployerVoluntary";
        public static readonly string CN_ESCTRate = "ESCTRate";
        public static readonly string CN_ESCTTax = "ESCTTax";
        public static readonly string CN_SavingsAmount = "SavingsAmount";
        public static readonly string CN_SupplSeqNum = "SupplSeqNum";
        /// <summary>
        /// EMail is limited to 100 characters. The neighbouring EmailStub uses different casing, so
        /// a case-sensitive comparison such as a default C# Dictionary&lt;string, T&gt; lookup must
        /// use each name exactly as written.
        /// </summary>
        public static readonly string CN_EMail = "EMail";
        public static readonly string CN_EmailStub = "EmailStub";
        public static readonly string CN_EmployeeType = "EmployeeType";
        public static readonly string CN_BatchPTOUpdate = "BatchPTOUpdate";
        /// <summary>
        /// PTO_Year is followed by the four Updated flags, in the order Sick, Vacation, Holiday,
        /// Other.
        /// </summary>
        public static readonly string CN_PTO_Year = "PTO_Year";
        public static readonly string CN_SickUpdated = "SickUpdated";
        public static readonly string CN_VacationUpdated = "VacationUpdated";
        public static readonly string CN_HolidayUpdated = "HolidayUpdated";
        public static readonly string CN_OtherUpdated = "OtherUpdated";
        /// <summary>
        /// ACA_All is followed by one column per month. The September name is "ACA_Sept", four
        /// letters where every other month uses three, so "ACA_" plus a three-letter abbreviation
        /// won't produce it.
        /// </summary>
        public static readonly string CN_ACA_All = "ACA_All";
        public static readonly string CN_ACA_Jan = "ACA_Jan";
        public static readonly string CN_ACA_Feb = "ACA_Feb";
        public static readonly string CN_ACA_Mar = "ACA_Mar";
        public static readonly string CN_ACA_Apr = "ACA_Apr";
        public static readonly string CN_ACA_May = "ACA_May";
        public static readonly string CN_ACA_Jun = "ACA_Jun";
        public static readonly string CN_ACA_Jul = "ACA_Jul";
        public static readonly string CN_ACA_Aug = "ACA_Aug";
        public static readonly string CN_ACA_Sept = "ACA_Sept";
        public static readonly string CN_ACA_Oct = "ACA_Oct";
        public static readonly string CN_ACA_Nov = "ACA_Nov";
        public static readonly string CN_ACA_Dec = "ACA_Dec";
        /// <summary>
        /// The Accrual columns run Sick, Vacation, Holiday, Other, but the PostCount columns start
        /// with Other and then run Sick, Vacation, Holiday. Code that pairs the two families by
        /// position instead of by name would mix up the leave types.
        /// </summary>
        public static readonly string CN_SickAccrual = "SickAccrual";
        public static readonly string CN_VacationAccrual = "VacationAccrual";
        public static readonly string CN_HolidayAccrual = "HolidayAccrual";
        public static readonly string CN_OtherAccrual = "OtherAccrual";
        public static readonly string CN_OtherPostCount = "OtherPostCount";
        public static readonly string CN_SickPostCount = "SickPostCount";
        public static readonly string CN_VacationPostCount = "VacationPostCount";
        public static readonly string CN_HolidayPostCount = "HolidayPostCount";
        /// <summary>
        /// InsertedBy and LastChangedBy are limited to 100 characters each. Their companion
        /// columns, InsertedDateTime and LastChangedDateTime, have no size constant.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// GSTCalc, MobileTele, SalaryHours and BusinessName come after the audit columns.
        /// MobileTele shares Telephone's 12-character limit, and BusinessName allows 52.
        /// </summary>
        public static readonly string CN_GSTCalc = "GSTCalc";
        public static readonly string CN_MobileTele = "MobileTele";
        public static readonly string CN_SalaryHours = "SalaryHours";
        public static readonly string CN_BusinessName = "BusinessName";
        public static readonly string CN_Allowances = "Allowances";
        /// <summary>
        /// The W4 columns are the last ones selected. W4ClaimDependents is the final column in
        /// BASE_QUERY, just before the FROM clause, so a new column appended here also has to be
        /// added after it in the query.
        /// </summary>
        public static readonly string CN_W4Step2C = "W4Step2C";
        public static readonly string CN_W4OtherIncome = "W4OtherIncome";
        public static readonly string CN_W4Deductions = "W4Deductions";
        public static readonly string CN_W4Year = "W4Year";
        public static readonly string CN_W4ClaimDependents = "W4ClaimDependents";

        // Personnel's FieldSize/MaximumLength constaints.
        public static readonly int FIRSTNAME_SIZE = 25;
        /// <summary>
        /// Each size constant is named after its column in upper case with _SIZE appended; for
        /// example, CN_Mp2_UserName pairs with MP2_USERNAME_SIZE. Only the columns listed in this
        /// group have a declared maximum length in this file.
        /// </summary>
        public static readonly int LASTNAME_SIZE = 25;
        /// <summary>
        /// Both address lines share the 30-character limit.
        /// </summary>
        public static readonly int ADDRESS1_SIZE = 30;
        public static readonly int ADDRESS2_SIZE = 30;
        public static readonly int CITY_SIZE = 20;
        /// <summary>
        /// STATE_SIZE is 5. A 5-character value fits, and a 6-character one exceeds the declared
        /// limit.
        /// </summary>
        public static readonly int STATE_SIZE = 5;
        /// <summary>
        /// ZIP_SIZE is 10. For example, "12345-6789" has exactly 10 characters and fits, while an
        /// 11th character would exceed the limit.
        /// </summary>
        public static readonly int ZIP_SIZE = 10;
        public static readonly int SS_NUMBER_SIZE = 11;
        /// <summary>
        /// All ten EarningsDesc limits are 12, the same as the Misc_Desc and PD_Desc limits below,
        /// so one description length applies across all three families.
        /// </summary>
        public static readonly int EARNINGSDESC1_SIZE = 12;
        public static readonly int EARNINGSDESC2_SIZE = 12;
        public static readonly int EARNINGSDESC3_SIZE = 12;
        public static readonly int EARNINGSDESC4_SIZE = 12;
        public static readonly int EARNINGSDESC5_SIZE = 12;
        public static readonly int EARNINGSDESC6_SIZE = 12;
        public static readonly int EARNINGSDESC7_SIZE = 12;
        public static readonly int EARNINGSDESC8_SIZE = 12;
        public static readonly int EARNINGSDESC9_SIZE = 12;
        public static readonly int EARNINGSDESC10_SIZE = 12;
        /// <summary>
        /// All ten EarningsAct limits are 6.
        /// </summary>
        public static readonly int EARNINGSACT1_SIZE = 6;
        public static readonly int EARNINGSACT2_SIZE = 6;
        public static readonly int EARNINGSACT3_SIZE = 6;
        public static readonly int EARNINGSACT4_SIZE = 6;
        public static readonly int EARNINGSACT5_SIZE = 6;
        public static readonly int EARNINGSACT6_SIZE = 6;
        public static readonly int EARNINGSACT7_SIZE = 6;
        public static readonly int EARNINGSACT8_SIZE = 6;
        public static readonly int EARNINGSACT9_SIZE = 6;
        public static readonly int EARNINGSACT10_SIZE = 6;
        /// <summary>
        /// All ten Misc_Desc limits are 12.
        /// </summary>
        public static readonly int MISC_DESC1_SIZE = 12;
        public static readonly int MISC_DESC2_SIZE = 12;
        public static readonly int MISC_DESC3_SIZE = 12;
        public static readonly int MISC_DESC4_SIZE = 12;
        public static readonly int MISC_DESC5_SIZE = 12;
        public static readonly int MISC_DESC6_SIZE = 12;
        public static readonly int MISC_DESC7_SIZE = 12;
        public static readonly int MISC_DESC8_SIZE = 12;
        public static readonly int MISC_DESC9_SIZE = 12;
        public static readonly int MISC_DESC10_SIZE = 12;
        /// <summary>
        /// All ten Misc_Code limits are 6.
        /// </summary>
        public static readonly int MISC_CODE1_SIZE = 6;
        public static readonly int MISC_CODE2_SIZE = 6;
        public static readonly int MISC_CODE3_SIZE = 6;
        public static readonly int MISC_CODE4_SIZE = 6;
        public static readonly int MISC_CODE5_SIZE = 6;
        public static readonly int MISC_CODE6_SIZE = 6;
        public static readonly int MISC_CODE7_SIZE = 6;
        public static readonly int MISC_CODE8_SIZE = 6;
        public static readonly int MISC_CODE9_SIZE = 6;
        public static readonly int MISC_CODE10_SIZE = 6;
        /// <summary>
        /// COMP_CODE_SIZE is 6, the same as the Act and Code families around it.
        /// </summary>
        public static readonly int COMP_CODE_SIZE = 6;
        /// <summary>
        /// All ten PercAct limits are 6.
        /// </summary>
        public static readonly int PERCACT1_SIZE = 6;
        public static readonly int PERCACT2_SIZE = 6;
        public static readonly int PERCACT3_SIZE = 6;
        public static readonly int PERCACT4_SIZE = 6;
        public static readonly int PERCACT5_SIZE = 6;
        public static readonly int PERCACT6_SIZE = 6;
        public static readonly int PERCACT7_SIZE = 6;
        public static readonly int PERCACT8_SIZE = 6;
        public static readonly int PERCACT9_SIZE = 6;
        public static readonly int PERCACT10_SIZE = 6;
        /// <summary>
        /// The date-named sizes differ: 9 for PayDate, LastPayDate and HireDate, and 8 for
        /// LastPayRaise, StateHire1 and StateHire2.
        /// </summary>
        public static readonly int PAYDATE_SIZE = 9;
        public static readonly int LASTPAYDATE_SIZE = 9;
        public static readonly int LASTPAYRAISE_SIZE = 8;
        public static readonly int HIREDATE_SIZE = 9;
        public static readonly int STATEHIRE1_SIZE = 8;
        public static readonly int STATEHIRE2_SIZE = 8;
        /// <summary>
        /// CHK_NUM_SIZE is 7. A check number string such as "1234567" fits exactly, and an eighth
        /// character would exceed it.
        /// </summary>
        public static readonly int CHK_NUM_SIZE = 7;
        public static readonly int TELEPHONE_SIZE = 12;
        /// <summary>
        /// Both State_Subst limits are 3, the smallest in this file.
        /// </summary>
        public static readonly int STATE_SUBST1_SIZE = 3;
        public static readonly int STATE_SUBST2_SIZE = 3;
        /// <summary>
        /// The two PD_Desc limits are 12 and the two PD_Act limits are 6, matching the Earnings and
        /// Misc description and Act widths.
        /// </summary>
        public static readonly int PD_DESC1_SIZE = 12;
        public static readonly int PD_DESC2_SIZE = 12;
        public static readonly int PD_ACT1_SIZE = 6;
        public static readonly int PD_ACT2_SIZE = 6;
        /// <summary>
        /// The two Mp2 limits are 15 characters each.
        /// </summary>
        public static readonly int MP2_USERNAME_SIZE = 15;
        public static readonly int MP2_PASSWORD_SIZE = 15;
        /// <summary>
        /// EMAIL_SIZE, INSERTEDBY_SIZE and LASTCHANGEDBY_SIZE are 100, the largest limits declared
        /// here.
        /// </summary>
        public static readonly int EMAIL_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int MOBILETELE_SIZE = 12;
        /// <summary>
        /// BUSINESSNAME_SIZE is 52, the largest limit apart from the three 100-character columns.
        /// It is also the last size constant; columns added later need a new constant here only if
        /// they carry a length limit.
        /// </summary>
        public static readonly int BUSINESSNAME_SIZE = 52;
        #endregion

        #region CLASS ATTRIBUTES
        /// <summary>
        /// Base SQL Query for this Model.
        /// </summary>
        /// <remarks>
        /// Add " WITH(NOLOCK)" after every substituted Table.
        /// </remarks>
        internal static string BASE_QUERY = "SELECT [Personnel].[SeqNum],[Personnel].[FirstName],[Personnel].[LastName],[Personnel].[Address1],[Personnel].[Address2],[Personnel].[City],[Personnel].[State],[Personnel].[Zip],[Personnel].[SS_Number],[Personnel].[Dependents],[Personnel].[Marital],[Personnel].[Active],[Personnel].[Pay_Type],[Personnel].[Tax_Type],[Personnel].[Pay_Cycle],[Personnel].[TaxOnPayToDate],[Personnel].[Earnings1],[Personnel].[Earnings2],[Personnel].[Earnings3],[Personnel].[Earnings4],[Personnel].[Earnings5],[Personnel].[Earnings6],[Personnel].[Earnings7],[Personnel].[Earnings8],[Personnel].[Earnings9],[Personnel].[Earnings10],[Personnel].[Earnings_Sub1],[Personnel].[Earnings_Sub2],[Personnel].[Earnings_Sub3],[Personnel].[Earnings_Sub4],[Personnel].[Earnings_Sub5],[Personnel].[Earnings_Sub6],[Personnel].[Earnings_Sub7],[Personnel].[Earnings_Sub8],[Personnel].[Earnings_Sub9],[Personnel].[Earnings_Sub10],[Personnel].[EarningsDesc1],[Personnel].[EarningsDesc2],[Personnel].[EarningsDesc3],[Personnel].[EarningsDesc4],[Personnel].[EarningsDesc5],[Personnel].[EarningsDesc6],[Personnel].[EarningsDesc7],[Personnel].[EarningsDesc8],[Personnel].[EarningsDesc9],[Personnel].[EarningsDesc10],[Personnel].[EarningsAct1],[Personnel].[EarningsAct2],[Personnel].[EarningsAct3],[Personnel].[EarningsAct4],[Personnel].[EarningsAct5],[Personnel].[EarningsAct6],[Personnel].[EarningsAct7],[Personnel].[EarningsAct8],[Personnel].[EarningsAct9],[Personnel].[EarningsAct10],[Personnel].[Earnings_Type1],[Personnel].[Earnings_Type2],[Personnel].[Earnings_Type3],[Personnel].[Earnings_Type4],[Personnel].[Earnings_Type5],[Personnel].[Earnings_Type6],[Personnel].[Earnings_Type7],[Personnel].[Earnings_Type8],[Personnel].[Earnings_Type9],[Personnel].[Earnings_Type10],[Personnel].[Earnings_Exempt1],[Personnel].[Earnings_Exempt2],[Personnel].[Earnings_Exempt3],[Personnel].[Earnings_Exempt4],[Personnel].[Earnings_Exempt5],[Personnel].[Earnings_Exempt6],[Personnel].[Earnings_Exempt7],[Personnel].[Earnings_Exempt8],[Personnel].[Earnings_Exempt9],[Personnel].[Earnings_Exempt10],[Personnel].[Hour_Rate],[Personnel].[EarnInState1],[Personnel].[EarnInState2],[Personnel].[Gross_Amt],[Personnel].[Fed_Gross],[Personnel].[Fica_Gross],[Personnel].[TotalStateGross],[Personnel].[Unused1],[Personnel].[Local_Gross],[Personnel].[Net_Amt],[Personnel].[Misc1],[Personnel].[Misc2],[Personnel].[Misc3],[Personnel].[Misc4],[Personnel].[Misc5],[Personnel].[Misc6],[Personnel].[Misc7],[Personnel].[Misc8],[Personnel].[Misc9],[Personnel].[Misc10],[Personnel].[Misc_Desc1],[Personnel].[Misc_Desc2],[Personnel].[Misc_Desc3],[Personnel].[Misc_Desc4],[Personnel].[Misc_Desc5],[Personnel].[Misc_Desc6],[Personnel].[Misc_Desc7],[Personnel].[Misc_Desc8],[Personnel].[Misc_Desc9],[Personnel].[Misc_Desc10],[Personnel].[Misc_Code1],[Personnel].[Misc_Code2],[Personnel].[Misc_Code3],[Personnel].[Misc_Code4],[Personnel].[Misc_Code5],[Personnel].[Misc_Code6],[Personnel].[Misc_Code7],[Personnel].[Misc_Code8],[Personnel].[Misc_Code9],[Personnel].[Misc_Code10],[Personnel].[Misc_Sub1],[Personnel].[Misc_Sub2],[Personnel].[Misc_Sub3],[Personnel].[Misc_Sub4],[Personnel].[Misc_Sub5],[Personnel].[Misc_Sub6],[Personnel].[Misc_Sub7],[Personnel].[Misc_Sub8],[Personnel].[Misc_Sub9],[Personnel].[Misc_Sub10],[Personnel].[Misc_Type1],[Personnel].[Misc_Type2],[Personnel].[Misc_Type3],[Personnel].[Misc_Type4],[Personnel].[Misc_Type5],[Personnel].[Misc_Type6],[Personnel].[Misc_Type7],[Personnel].[Misc_Type8],[Personnel].[Misc_Type9],[Personnel].[Misc_Type10],[Personnel].[Misc_Exempt1],[Personnel].[Misc_Exempt2],[Personnel].[Misc_Exempt3],[Personnel].[Misc_Exempt4],[Personnel].[Misc_Exempt5],[Personnel].[Misc_Exempt6],[Personnel].[Misc_Exempt7],[Personnel].[Misc_Exempt8],[Personnel].[Misc_Exempt9],[Personnel].[Misc_Exempt10],[Personnel].[Comp_Code],[Personnel].[Local_Tax],[Personnel].[TotalSWH],[Personnel].[Unused2],[Personnel].[YTD_SWH1],[Personnel].[YTD_SWH2],[Personnel].[FWH_Tax],[Personnel].[LWH_Tax],[Personnel].[YTD_FWH],[Personnel].[YTD_LWH],[Personnel].[YTD_Net],[Personnel].[YTD_Sta_Gross1],[Personnel].[YTD_Sta_Gross2],[Personnel].[YTD_Gross],[Personnel].[YTD_Fed_Gross],[Personnel].[YTD_Fica_Gross],[Personnel].[YTD_Local_Gross],[Personnel].[Local_Rate],[Personnel].[PercAct1],[Personnel].[PercAct2],[Personnel].[PercAct3],[Personnel].[PercAct4],[Personnel].[PercAct5],[Personnel].[PercAct6],[Personnel].[PercAct7],[Personnel].[PercAct8],[Personnel].[PercAct9],[Personnel].[PercAct10],[Personnel].[PercTaxes1],[Personnel].[PercTaxes2],[Personnel].[PercTaxes3],[Personnel].[PercTaxes4],[Personnel].[PercTaxes5],[Personnel].[PercTaxes6],[Personnel].[PercTaxes7],[Personnel].[PercTaxes8],[Personnel].[PercTaxes9],[Personnel].[PercTaxes10],[Personnel].[YTD_PercTaxes1],[Personnel].[YTD_PercTaxes2],[Personnel].[YTD_PercTaxes3],[Personnel].[YTD_PercTaxes4],[Personnel].[YTD_PercTaxes5],[Personnel].[YTD_PercTaxes6],[Personnel].[YTD_PercTaxes7],[Personnel].[YTD_PercTaxes8],[Personnel].[YTD_PercTaxes9],[Personnel].[YTD_PercTaxes10],[Personnel].[PayDate],[Personnel].[LastPayDate],[Personnel].[LastPayRaise],[Personnel].[HireDate],[Personnel].[StateHire1],[Personnel].[StateHire2],[Personnel].[Chk_Num],[Personnel].[Telephone],[Personnel].[Sick_Time],[Personnel].[Vacation_Time],[Personnel].[Holiday_Time],[Personnel].[Other_Leave],[Personnel].[Rem_Sick_Time],[Personnel].[Rem_Vacation_Tim],[Personnel].[Rem_Holiday_Time],[Personnel].[Rem_Other_Leave],[Personnel].[State_Subst1],[Personnel].[State_Subst2],[Personnel].[State_Rate1],[Personnel].[State_Rate2],[Personnel].[State_Method1],[Personnel].[State_Method2],[Personnel].[State_Dependents1],[Personnel].[Sta_Exempt1],[Personnel].[State_Dependents2],[Personnel].[Sta_Exempt2],[Personnel].[PD_Desc1],[Personnel].[PD_Desc2],[Personnel].[PD_Rate1],[Personnel].[PD_Rate2],[Personnel].[PD_Limit1],[Personnel].[PD_Limit2],[Personnel].[PD_Cycle1],[Personnel].[PD_Cycle2],[Personnel].[PD_Act1],[Personnel].[PD_Act2],[Personnel].[PD_GrossToUse1],[Personnel].[PD_GrossToUse2],[Personnel].[PD_Exempt1],[Personnel].[PD_Exempt2],[Personnel].[Union_],[Personnel].[ShowInstaller],[Personnel].[ShowScheduler],[Personnel].[Cleaning],[Personnel].[Apprentice],[Personnel].[CommissionPerc],[Personnel].[EquipRentalPerc],[Personnel].[Provider2HR],[Personnel].[Mp2_UserName],[Personnel].[Mp2_Password],[Personnel].[AutoPay],[Personnel].[Sex],[Personnel].[EthnicitySeqNum],[Personnel].[JobCatSeqNum],[Personnel].[Earnings_Store1],[Personnel].[Earnings_Store2],[Personnel].[Earnings_Store3],[Personnel].[Earnings_Store4],[Personnel].[Earnings_Store5],[Personnel].[Earnings_Store6],[Personnel].[Earnings_Store7],[Personnel].[Earnings_Store8],[Personnel].[Earnings_Store9],[Personnel].[Earnings_Store10],[Personnel].[Misc_Store1],[Personnel].[Misc_Store2],[Personnel].[Misc_Store3],[Personnel].[Misc_Store4],[Personnel].[Misc_Store5],[Personnel].[Misc_Store6],[Personnel].[Misc_Store7],[Personnel].[Misc_Store8],[Personnel].[Misc_Store9],[Personnel].[Misc_Store10],[Personnel].[WorkerID],[Personnel].[Sta_Gross1],[Personnel].[Sta_Gross2],[Personnel].[SWH_Tax1],[Personnel].[SWH_Tax2],[Personnel].[DoNotPay],[Personnel].[DoNotAccrue],[Personnel].[ContributionPercent],[Personnel].[EmployerContribution],[Personnel].[EmployerVoluntary],[Personnel].[ESCTRate],[Personnel].[ESCTTax],[Personnel].[SavingsAmount],[Personnel].[SupplSeqNum],[Personnel].[EMail],[Personnel].[EmailStub],[Personnel].[EmployeeType],[Personnel].[BatchPTOUpdate],[Personnel].[PTO_Year],[Personnel].[SickUpdated],[Personnel].[VacationUpdated],[Personnel].[HolidayUpdated],[Personnel].[OtherUpdated],[Personnel].[ACA_All],[Personnel].[ACA_Jan],[Personnel].[ACA_Feb],[Personnel].[ACA_Mar],[Personnel].[ACA_Apr],[Personnel].[ACA_May],[Personnel].[ACA_Jun],[Personnel].[ACA_Jul],[Personnel].[ACA_Aug],[Personnel].[ACA_Sept],[Personnel].[ACA_Oct],[Personnel].[ACA_Nov],[Personnel].[ACA_Dec],[Personnel].[SickAccrual],[Personnel].[VacationAccrual],[Personnel].[HolidayAccrual],[Personnel].[OtherAccrual],[Personnel].[OtherPostCount],[Personnel].[SickPostCount],[Personnel].[VacationPostCount],[Personnel].[HolidayPostCount],[Personnel].[InsertedBy],[Personnel].[InsertedDateTime],[Personnel].[LastChangedBy],[Personnel].[LastChangedDateTime],[Personnel].[GSTCalc],[Personnel].[MobileTele],[Personnel].[SalaryHours],[Personnel].[BusinessName],[Personnel].[Allowances],[Personnel].[W4Step2C],[Personnel].[W4OtherIncome],[Personnel].[W4Deductions],[Personnel].[W4Year],[Personnel].[W4ClaimDependents] FROM [dbo].[Personnel] WITH(NOLOCK) ";
        #endregion
    }
}
