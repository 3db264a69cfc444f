/*
 * Maps rows of the dbo.PayHistMulti table to objects and back, where each instance holds one row
 * whose ten-slot groups of state codes, amounts, byte codes and deduction numbers sit in numbered
 * properties. Every column has a public property for the current value and a private underscore
 * field for the value last loaded, and Save compares the two to build an UPDATE that sends only
 * the columns that differ. Rows come in through the static Get, GetBySeqNum and GetByEarningState
 * readers or through Refresh, all of which run BASE_QUERY and hand the reader to Init, which fills
 * both copies by column position. Save inserts when SysID is 0 and updates otherwise, matching the
 * update on the LastChangedDateTime it holds, and then calls Refresh so both copies match the
 * stored row. The paired Get and Set array methods let callers treat each ten-slot group as an
 * array indexed 0 to 9.
 */
#region

using Zenlavo.Model;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

#endregion

// ReSharper disable once CheckNamespace
namespace Zenlavo.Model.Common
{
    /// <summary>
    /// This is a auto-generated class for the PayHistMulti Table.  Do not make
    /// modifications to this file.
    /// </summary>
    /// <remarks>
    /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
    /// </remarks>
    public class PayHistMulti : AbstractModel
    {
        /// <summary>
        /// The underscore fields from here down are the snapshot half of each column. Only the
        /// constructors, Init and Delete write them; property setters, Merge, ResetFromCached and
        /// the array Set methods never do. The update branch of Save compares each public property
        /// with its field here, so a field that no longer matches the stored row makes Save send a
        /// column that did not change, or skip one that did.
        /// </summary>
        private int _seqNum;
        /// <summary>
        /// Snapshot of PayDate as a Date object. It starts as null on a new instance, and Init
        /// fills it by parsing the string column at position 1 through Date.DateFromString.
        /// </summary>
        private Zenlavo.Model.Types.Date _payDate;
        /// <summary>
        /// Snapshots of the ten EarningsState slots. The constructor starts them as empty strings
        /// rather than null, and GetEarningsStates calls Trim on the matching properties, which
        /// would throw on null.
        /// </summary>
        private string _earningsState1;
        private string _earningsState2;
        private string _earningsState3;
        private string _earningsState4;
        private string _earningsState5;
        private string _earningsState6;
        private string _earningsState7;
        private string _earningsState8;
        private string _earningsState9;
        private string _earningsState10;
        /// <summary>
        /// Snapshots of the ten StateGross amounts as double. Save compares them with != exactly,
        /// so a difference in the last binary digit still counts as a change and is written.
        /// </summary>
        private double _stateGross1;
        private double _stateGross2;
        private double _stateGross3;
        private double _stateGross4;
        private double _stateGross5;
        private double _stateGross6;
        private double _stateGross7;
        private double _stateGross8;
        private double _stateGross9;
        private double _stateGross10;
        /// <summary>
        /// Snapshots of the ten TaxState slots. Like the EarningsState slots, Save sends them as
        /// Char parameters of length 5.
        /// </summary>
        private string _taxState1;
        private string _taxState2;
        private string _taxState3;
        private string _taxState4;
        private string _taxState5;
        private string _taxState6;
        private string _taxState7;
        private string _taxState8;
        private string _taxState9;
        private string _taxState10;
        /// <summary>
        /// Snapshots of the ten SWHTax amounts, compared and written the same way as the StateGross
        /// doubles.
        /// </summary>
        private double _sWHTax1;
        private double _sWHTax2;
        private double _sWHTax3;
        private double _sWHTax4;
        private double _sWHTax5;
        private double _sWHTax6;
        private double _sWHTax7;
        private double _sWHTax8;
        private double _sWHTax9;
        private double _sWHTax10;
        /// <summary>
        /// Snapshots of the ten PercSubAct bytes. Init reads them with GetByte, so the database
        /// column must come back as a single-byte value or the read throws.
        /// </summary>
        private byte _percSubAct1;
        private byte _percSubAct2;
        private byte _percSubAct3;
        private byte _percSubAct4;
        private byte _percSubAct5;
        private byte _percSubAct6;
        private byte _percSubAct7;
        private byte _percSubAct8;
        private byte _percSubAct9;
        private byte _percSubAct10;
        /// <summary>
        /// Snapshots of the ten MiscExemptState slots. Save sends these as Char parameters of
        /// length 20, wider than the other state slots.
        /// </summary>
        private string _miscExemptState1;
        private string _miscExemptState2;
        private string _miscExemptState3;
        private string _miscExemptState4;
        private string _miscExemptState5;
        private string _miscExemptState6;
        private string _miscExemptState7;
        private string _miscExemptState8;
        private string _miscExemptState9;
        private string _miscExemptState10;
        /// <summary>
        /// Snapshots of the ten MiscNetDeduct bytes, read with GetByte like the PercSubAct group.
        /// </summary>
        private byte _miscNetDeduct1;
        private byte _miscNetDeduct2;
        private byte _miscNetDeduct3;
        private byte _miscNetDeduct4;
        private byte _miscNetDeduct5;
        private byte _miscNetDeduct6;
        private byte _miscNetDeduct7;
        private byte _miscNetDeduct8;
        private byte _miscNetDeduct9;
        private byte _miscNetDeduct10;
        /// <summary>
        /// Snapshots of the ten DeductionNo integers. GetDeductionSeqNums and SetDeductionSeqNums
        /// expose the matching properties as one array.
        /// </summary>
        private int _deductionNo1;
        private int _deductionNo2;
        private int _deductionNo3;
        private int _deductionNo4;
        private int _deductionNo5;
        private int _deductionNo6;
        private int _deductionNo7;
        private int _deductionNo8;
        private int _deductionNo9;
        private int _deductionNo10;
        /// <summary>
        /// Snapshot of DeptSeqNum. It is the last column the update branch of Save checks and the
        /// last one the INSERT lists.
        /// </summary>
        private int _deptSeqNum;
        /// <summary>
        /// Snapshots of the audit columns. Save never sends these columns; they change only through
        /// Init, the constructors and the reset in Delete.
        /// </summary>
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Snapshot of LastChangedDateTime. The WHERE clause of the update reads the property, not
        /// this field, so Merge can change the value the update is matched on.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        /// <summary>
        /// Snapshot of the row identity. It is 0 for a new or deleted instance, which is what
        /// ExistsInDatabase tests through the property.
        /// </summary>
        private int _sysID;

        /// <summary>Table name for DB objects of this type.</summary>
        public static readonly string TABLE = "PayHistMulti";

        /// <summary>Name of the SeqNum database column.</summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>Name of the PayDate database column.</summary>
        public static readonly string CN_PayDate = "PayDate";

        /// <summary>Name of the EarningsState1 database column.</summary>
        public static readonly string CN_EarningsState1 = "EarningsState1";

        /// <summary>Name of the EarningsState2 database column.</summary>
        public static readonly string CN_EarningsState2 = "EarningsState2";

        /// <summary>Name of the EarningsState3 database column.</summary>
        public static readonly string CN_EarningsState3 = "EarningsState3";

        /// <summary>Name of the EarningsState4 database column.</summary>
        public static readonly string CN_EarningsState4 = "EarningsState4";

        /// <summary>Name of the EarningsState5 database column.</summary>
        public static readonly string CN_EarningsState5 = "EarningsState5";

        /// <summary>Name of the EarningsState6 database column.</summary>
        public static readonly string CN_EarningsState6 = "EarningsState6";

        /// <summary>Name of the EarningsState7 database column.</summary>
        public static readonly string CN_EarningsState7 = "EarningsState7";

        /// <summary>Name of the EarningsState8 database column.</summary>
        public static readonly string CN_EarningsState8 = "EarningsState8";

        /// <summary>Name of the EarningsState9 database column.</summary>
        public static readonly string CN_EarningsState9 = "EarningsState9";

        /// <summary>Name of the EarningsState10 database column.</summary>
        public static readonly string CN_EarningsState10 = "EarningsState10";

        /// <summary>Name of the StateGross1 database column.</summary>
        public static readonly string CN_StateGross1 = "StateGross1";

        /// <summary>Name of the StateGross2 database column.</summary>
        public static readonly string CN_StateGross2 = "StateGross2";

        /// <summary>Name of the StateGross3 database column.</summary>
        public static readonly string CN_StateGross3 = "StateGross3";

        /// <summary>Name of the StateGross4 database column.</summary>
        public static readonly string CN_StateGross4 = "StateGross4";

        /// <summary>Name of the StateGross5 database column.</summary>
        public static readonly string CN_StateGross5 = "StateGross5";

        /// <summary>Name of the StateGross6 database column.</summary>
        public static readonly string CN_StateGross6 = "StateGross6";

        /// <summary>Name of the StateGross7 database column.</summary>
        public static readonly string CN_StateGross7 = "StateGross7";

        /// <summary>Name of the StateGross8 database column.</summary>
        public static readonly string CN_StateGross8 = "StateGross8";

        /// <summary>Name of the StateGross9 database column.</summary>
        public static readonly string CN_StateGross9 = "StateGross9";

        /// <summary>Name of the StateGross10 database column.</summary>
        public static readonly string CN_StateGross10 = "StateGross10";

        /// <summary>Name of the TaxState1 database column.</summary>
        public static readonly string CN_TaxState1 = "TaxState1";

        /// <summary>Name of the TaxState2 database column.</summary>
        public static readonly string CN_TaxState2 = "TaxState2";

        /// <summary>Name of the TaxState3 database column.</summary>
        public static readonly string CN_TaxState3 = "TaxState3";

        /// <summary>Name of the TaxState4 database column.</summary>
        public static readonly string CN_TaxState4 = "TaxState4";

        /// <summary>Name of the TaxState5 database column.</summary>
        public static readonly string CN_TaxState5 = "TaxState5";

        /// <summary>Name of the TaxState6 database column.</summary>
        public static readonly string CN_TaxState6 = "TaxState6";

        /// <summary>Name of the TaxState7 database column.</summary>
        public static readonly string CN_TaxState7 = "TaxState7";

        /// <summary>Name of the TaxState8 database column.</summary>
        public static readonly string CN_TaxState8 = "TaxState8";

        /// <summary>Name of the TaxState9 database column.</summary>
        public static readonly string CN_TaxState9 = "TaxState9";

        /// <summary>Name of the TaxState10 database column.</summary>
        public static readonly string CN_TaxState10 = "TaxState10";

        /// <summary>Name of the SWHTax1 database column.</summary>
        public static readonly string CN_SWHTax1 = "SWHTax1";

        /// <summary>Name of the SWHTax2 database column.</summary>
        public static readonly string CN_SWHTax2 = "SWHTax2";

        /// <summary>Name of the SWHTax3 database column.</summary>
        public static readonly string CN_SWHTax3 = "SWHTax3";

        /// <summary>Name of the SWHTax4 database column.</summary>
        public static readonly string CN_SWHTax4 = "SWHTax4";

        /// <summary>Name of the SWHTax5 database column.</summary>
        public static readonly string CN_SWHTax5 = "SWHTax5";

        /// <summary>Name of the SWHTax6 database column.</summary>
        public static readonly string CN_SWHTax6 = "SWHTax6";

        /// <summary>Name of the SWHTax7 database column.</summary>
        public static readonly string CN_SWHTax7 = "SWHTax7";

        /// <summary>Name of the SWHTax8 database column.</summary>
        public static readonly string CN_SWHTax8 = "SWHTax8";

        /// <summary>Name of the SWHTax9 database column.</summary>
        public static readonly string CN_SWHTax9 = "SWHTax9";

        /// <summary>Name of the SWHTax10 database column.</summary>
        public static readonly string CN_SWHTax10 = "SWHTax10";

        /// <summary>Name of the PercSubAct1 database column.</summary>
        public static readonly string CN_PercSubAct1 = "PercSubAct1";

        /// <summary>Name of the PercSubAct2 database column.</summary>
        public static readonly string CN_PercSubAct2 = "PercSubAct2";

        /// <summary>Name of the PercSubAct3 database column.</summary>
        public static readonly string CN_PercSubAct3 = "PercSubAct3";

        /// <summary>Name of the PercSubAct4 database column.</summary>
        public static readonly string CN_PercSubAct4 = "PercSubAct4";

        /// <summary>Name of the PercSubAct5 database column.</summary>
        public static readonly string CN_PercSubAct5 = "PercSubAct5";

        /// <summary>Name of the PercSubAct6 database column.</summary>
        public static readonly string CN_PercSubAct6 = "PercSubAct6";

        /// <summary>Name of the PercSubAct7 database column.</summary>
        public static readonly string CN_PercSubAct7 = "PercSubAct7";

        /// <summary>Name of the PercSubAct8 database column.</summary>
        public static readonly string CN_PercSubAct8 = "PercSubAct8";

        /// <summary>Name of the PercSubAct9 database column.</summary>
        public static readonly string CN_PercSubAct9 = "PercSubAct9";

        /// <summary>Name of the PercSubAct10 database column.</summary>
        public static readonly string CN_PercSubAct10 = "PercSubAct10";

        /// <summary>Name of the MiscExemptState1 database column.</summary>
        public static readonly string CN_MiscExemptState1 = "MiscExemptState1";

        /// <summary>Name of the MiscExemptState2 database column.</summary>
        public static readonly string CN_MiscExemptState2 = "MiscExemptState2";

        /// <summary>Name of the MiscExemptState3 database column.</summary>
        public static readonly string CN_MiscExemptState3 = "MiscExemptState3";

        /// <summary>Name of the MiscExemptState4 database column.</summary>
        public static readonly string CN_MiscExemptState4 = "MiscExemptState4";

        /// <summary>Name of the MiscExemptState5 database column.</summary>
        public static readonly string CN_MiscExemptState5 = "MiscExemptState5";

        /// <summary>Name of the MiscExemptState6 database column.</summary>
        public static readonly string CN_MiscExemptState6 = "MiscExemptState6";

        /// <summary>Name of the MiscExemptState7 database column.</summary>
        public static readonly string CN_MiscExemptState7 = "MiscExemptState7";

        /// <summary>Name of the MiscExemptState8 database column.</summary>
        public static readonly string CN_MiscExemptState8 = "MiscExemptState8";

        /// <summary>Name of the MiscExemptState9 database column.</summary>
        public static readonly string CN_MiscExemptState9 = "MiscExemptState9";

        /// <summary>Name of the MiscExemptState10 database column.</summary>
        public static readonly string CN_MiscExemptState10 = "MiscExemptState10";

        /// <summary>Name of the MiscNetDeduct1 database column.</summary>
        public static readonly string CN_MiscNetDeduct1 = "MiscNetDeduct1";

        /// <summary>Name of the MiscNetDeduct2 database column.</summary>
        public static readonly string CN_MiscNetDeduct2 = "MiscNetDeduct2";

        /// <summary>Name of the MiscNetDeduct3 database column.</summary>
        public static readonly string CN_MiscNetDeduct3 = "MiscNetDeduct3";

        /// <summary>Name of the MiscNetDeduct4 database column.</summary>
        public static readonly string CN_MiscNetDeduct4 = "MiscNetDeduct4";

        /// <summary>Name of the MiscNetDeduct5 database column.</summary>
        public static readonly string CN_MiscNetDeduct5 = "MiscNetDeduct5";

        /// <summary>Name of the MiscNetDeduct6 database column.</summary>
        public static readonly string CN_MiscNetDeduct6 = "MiscNetDeduct6";

        /// <summary>Name of the MiscNetDeduct7 database column.</summary>
        public static readonly string CN_MiscNetDeduct7 = "MiscNetDeduct7";

        /// <summary>Name of the MiscNetDeduct8 database column.</summary>
        public static readonly string CN_MiscNetDeduct8 = "MiscNetDeduct8";

        /// <summary>Name of the MiscNetDeduct9 database column.</summary>
        public static readonly string CN_MiscNetDeduct9 = "MiscNetDeduct9";

        /// <summary>Name of the MiscNetDeduct10 database column.</summary>
        public static readonly string CN_MiscNetDeduct10 = "MiscNetDeduct10";

        /// <summary>Name of the DeductionNo1 database column.</summary>
        public static readonly string CN_DeductionNo1 = "DeductionNo1";

        /// <summary>Name of the DeductionNo2 database column.</summary>
        public static readonly string CN_DeductionNo2 = "DeductionNo2";

        /// <summary>Name of the DeductionNo3 database column.</summary>
        public static readonly string CN_DeductionNo3 = "DeductionNo3";

        /// <summary>Name of the DeductionNo4 database column.</summary>
        public static readonly string CN_DeductionNo4 = "DeductionNo4";

        /// <summary>Name of the DeductionNo5 database column.</summary>
        public static readonly string CN_DeductionNo5 = "DeductionNo5";

        /// <summary>Name of the DeductionNo6 database column.</summary>
        public static readonly string CN_DeductionNo6 = "DeductionNo6";

        /// <summary>Name of the DeductionNo7 database column.</summary>
        public static readonly string CN_DeductionNo7 = "DeductionNo7";

        /// <summary>Name of the DeductionNo8 database column.</summary>
        public static readonly string CN_DeductionNo8 = "DeductionNo8";

        /// <summary>Name of the DeductionNo9 database column.</summary>
        public static readonly string CN_DeductionNo9 = "DeductionNo9";

        /// <summary>Name of the DeductionNo10 database column.</summary>
        public static readonly string CN_DeductionNo10 = "DeductionNo10";

        /// <summary>Name of the DeptSeqNum database column.</summary>
        public static readonly string CN_DeptSeqNum = "DeptSeqNum";

        /// <summary>Name of the InsertedBy database column.</summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>Name of the InsertedDateTime database column.</summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>Name of the LastChangedBy database column.</summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>Name of the LastChangedDateTime database column.</summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>Name of the SysID database column.</summary>
        public static readonly string CN_SysID = "SysID";

        /// <summary>Max size for the PayDate database column.</summary>
        public static readonly int PAYDATE_SIZE = 8;

        /// <summary>Max size for the InsertedBy database column.</summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>Max size for the LastChangedBy database column.</summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// One logger shared by all instances. Every catch block in the class logs its exception
        /// here and then returns a fallback value instead of rethrowing.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(PayHistMulti).FullName);

        /// <summary>Base query for this model, which specifies the columns to be selected.</summary>
        internal static string BASE_QUERY = "SELECT " +
            "[PayHistMulti].[SeqNum],[PayHistMulti].[PayDate],[PayHistMulti].[EarningsState1],[PayHistMulti].[EarningsState2],[PayHistMulti].[EarningsState3],"
            + "[PayHistMulti].[EarningsState4],[PayHistMulti].[EarningsState5],[PayHistMulti].[EarningsState6],[PayHistMulti].[EarningsState7],[PayHistMulti].[EarningsState8],"
            + "[PayHistMulti].[EarningsState9],[PayHistMulti].[EarningsState10],[PayHistMulti].[StateGross1],[PayHistMulti].[StateGross2],[PayHistMulti].[StateGross3],"
            + "[PayHistMulti].[StateGross4],[PayHistMulti].[StateGross5],[PayHistMulti].[StateGross6],[PayHistMulti].[StateGross7],[PayHistMulti].[StateGross8],[PayHistMulti].[StateGross9],"
            + "[PayHistMulti].[StateGross10],[PayHistMulti].[TaxState1],[PayHistMulti].[TaxState2],[PayHistMulti].[TaxState3],[PayHistMulti].[TaxState4],[PayHistMulti].[TaxState5],"
            + "[PayHistMulti].[TaxState6],[PayHistMulti].[TaxState7],[PayHistMulti].[TaxState8],[PayHistMulti].[TaxState9],[PayHistMulti].[TaxState10],[PayHistMulti].[SWHTax1],"
            + "[PayHistMulti].[SWHTax2],[PayHistMulti].[SWHTax3],[PayHistMulti].[SWHTax4],[PayHistMulti].[SWHTax5],[PayHistMulti].[SWHTax6],[PayHistMulti].[SWHTax7],"
            + "[PayHistMulti].[SWHTax8],[PayHistMulti].[SWHTax9],[PayHistMulti].[SWHTax10],[PayHistMulti].[PercSubAct1],[PayHistMulti].[PercSubAct2],[PayHistMulti].[PercSubAct3],"
            + "[PayHistMulti].[PercSubAct4],[PayHistMulti].[PercSubAct5],[PayHistMulti].[PercSubAct6],[PayHistMulti].[PercSubAct7],[PayHistMulti].[PercSubAct8],"
            + "[PayHistMulti].[PercSubAct9],[PayHistMulti].[PercSubAct10],[PayHistMulti].[MiscExemptState1],[PayHistMulti].[MiscExemptState2],[PayHistMulti].[MiscExemptState3],"
            + "[PayHistMulti].[MiscExemptState4],[PayHistMulti].[MiscExemptState5],[PayHistMulti].[MiscExemptState6],[PayHistMulti].[MiscExemptState7],[PayHistMulti].[MiscExemptState8],"
            + "[PayHistMulti].[MiscExemptState9],[PayHistMulti].[MiscExemptState10],[PayHistMulti].[MiscNetDeduct1],[PayHistMulti].[MiscNetDeduct2],[PayHistMulti].[MiscNetDeduct3],"
            + "[PayHistMulti].[MiscNetDeduct4],[PayHistMulti].[MiscNetDeduct5],[PayHistMulti].[MiscNetDeduct6],[PayHistMulti].[MiscNetDeduct7],[PayHistMulti].[MiscNetDeduct8],"
            + "[PayHistMulti].[MiscNetDeduct9],[PayHistMulti].[MiscNetDeduct10],[PayHistMulti].[DeductionNo1],[PayHistMulti].[DeductionNo2],[PayHistMulti].[DeductionNo3],"
            + "[PayHistMulti].[DeductionNo4],[PayHistMulti].[DeductionNo5],[PayHistMulti].[DeductionNo6],[PayHistMulti].[DeductionNo7],[PayHistMulti].[DeductionNo8],"
            + "[PayHistMulti].[DeductionNo9],[PayHistMulti].[DeductionNo10],[PayHistMulti].[DeptSeqNum],[PayHistMulti].[InsertedBy],[PayHistMulti].[InsertedDateTime],"
            + "[PayHistMulti].[LastChangedBy],[PayHistMulti].[LastChangedDateTime],[PayHistMulti].[SysID] "
            + "FROM [dbo].[PayHistMulti] WITH(NOLOCK) ";

        /// <summary>
        /// Constructor for new <see cref="PayHistMulti" /> instances.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public PayHistMulti()
        {
            // Initialize fields to default or null value.
            SeqNum = _seqNum = 0;
            // PayDate starts as null, as do the two audit timestamps, while every string starts as
            // "" and every number as 0. Code that reads PayDate on a fresh instance must allow for
            // null, and an insert made without setting it binds that null to @PayDate.
            PayDate = _payDate = null;
            // Property and snapshot are set together, so a fresh instance shows no pending
            // differences, although an insert sends every column anyway.
            EarningsState1 = _earningsState1 = "";
            EarningsState2 = _earningsState2 = "";
            EarningsState3 = _earningsState3 = "";
            EarningsState4 = _earningsState4 = "";
            EarningsState5 = _earningsState5 = "";
            EarningsState6 = _earningsState6 = "";
            EarningsState7 = _earningsState7 = "";
            EarningsState8 = _earningsState8 = "";
            EarningsState9 = _earningsState9 = "";
            EarningsState10 = _earningsState10 = "";
            // Numeric columns start at 0 in both copies. The array Set methods also fall back to 0
            // when given null.
            StateGross1 = _stateGross1 = 0;
            StateGross2 = _stateGross2 = 0;
            StateGross3 = _stateGross3 = 0;
            StateGross4 = _stateGross4 = 0;
            StateGross5 = _stateGross5 = 0;
            StateGross6 = _stateGross6 = 0;
            StateGross7 = _stateGross7 = 0;
            StateGross8 = _stateGross8 = 0;
            StateGross9 = _stateGross9 = 0;
            StateGross10 = _stateGross10 = 0;
            TaxState1 = _taxState1 = "";
            TaxState2 = _taxState2 = "";
            TaxState3 = _taxState3 = "";
            TaxState4 = _taxState4 = "";
            TaxState5 = _taxState5 = "";
            TaxState6 = _taxState6 = "";
            TaxState7 = _taxState7 = "";
            TaxState8 = _taxState8 = "";
            TaxState9 = _taxState9 = "";
            TaxState10 = _taxState10 = "";
            SWHTax1 = _sWHTax1 = 0;
            SWHTax2 = _sWHTax2 = 0;
            SWHTax3 = _sWHTax3 = 0;
            SWHTax4 = _sWHTax4 = 0;
            SWHTax5 = _sWHTax5 = 0;
            SWHTax6 = _sWHTax6 = 0;
            SWHTax7 = _sWHTax7 = 0;
            SWHTax8 = _sWHTax8 = 0;
            SWHTax9 = _sWHTax9 = 0;
            SWHTax10 = _sWHTax10 = 0;
            PercSubAct1 = _percSubAct1 = 0;
            PercSubAct2 = _percSubAct2 = 0;
            PercSubAct3 = _percSubAct3 = 0;
            PercSubAct4 = _percSubAct4 = 0;
            PercSubAct5 = _percSubAct5 = 0;
            PercSubAct6 = _percSubAct6 = 0;
            PercSubAct7 = _percSubAct7 = 0;
            PercSubAct8 = _percSubAct8 = 0;
            PercSubAct9 = _percSubAct9 = 0;
            PercSubAct10 = _percSubAct10 = 0;
            MiscExemptState1 = _miscExemptState1 = "";
            MiscExemptState2 = _miscExemptState2 = "";
            MiscExemptState3 = _miscExemptState3 = "";
            MiscExemptState4 = _miscExemptState4 = "";
            MiscExemptState5 = _miscExemptState5 = "";
            MiscExemptState6 = _miscExemptState6 = "";
            MiscExemptState7 = _miscExemptState7 = "";
            MiscExemptState8 = _miscExemptState8 = "";
            MiscExemptState9 = _miscExemptState9 = "";
            MiscExemptState10 = _miscExemptState10 = "";
            MiscNetDeduct1 = _miscNetDeduct1 = 0;
            MiscNetDeduct2 = _miscNetDeduct2 = 0;
            MiscNetDeduct3 = _miscNetDeduct3 = 0;
            MiscNetDeduct4 = _miscNetDeduct4 = 0;
            MiscNetDeduct5 = _miscNetDeduct5 = 0;
            MiscNetDeduct6 = _miscNetDeduct6 = 0;
            MiscNetDeduct7 = _miscNetDeduct7 = 0;
            MiscNetDeduct8 = _miscNetDeduct8 = 0;
            MiscNetDeduct9 = _miscNetDeduct9 = 0;
            MiscNetDeduct10 = _miscNetDeduct10 = 0;
            DeductionNo1 = _deductionNo1 = 0;
            DeductionNo2 = _deductionNo2 = 0;
            DeductionNo3 = _deductionNo3 = 0;
            DeductionNo4 = _deductionNo4 = 0;
            DeductionNo5 = _deductionNo5 = 0;
            DeductionNo6 = _deductionNo6 = 0;
            DeductionNo7 = _deductionNo7 = 0;
            DeductionNo8 = _deductionNo8 = 0;
            DeductionNo9 = _deductionNo9 = 0;
            DeductionNo10 = _deductionNo10 = 0;
            DeptSeqNum = _deptSeqNum = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // SysID 0 makes ExistsInDatabase false. A new instance therefore goes down the INSERT
            // branch the first time Save runs.
            SysID = _sysID = 0;

            // AddOnInit runs last, once every field is set, and the true argument marks this
            // default path. The copy, reader and Merge paths all pass false instead.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor for <see cref="PayHistMulti" /> instances.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public PayHistMulti(PayHistMulti payhistmulti, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the copy at the defaults set by the chained constructor. In
            // that case only AddOnInit(true) has run and the AddOnInit(false) call below is
            // skipped.
            if (payhistmulti != null)
            {
                // The copy's snapshot takes the source's current property values, not the source's
                // own snapshot. Any unsaved edits on the source therefore become the copy's
                // baseline, and an update Save on the copy would not treat them as changes.
                SeqNum = _seqNum = payhistmulti.SeqNum;
                PayDate = _payDate = payhistmulti.PayDate;
                EarningsState1 = _earningsState1 = payhistmulti.EarningsState1;
                EarningsState2 = _earningsState2 = payhistmulti.EarningsState2;
                EarningsState3 = _earningsState3 = payhistmulti.EarningsState3;
                EarningsState4 = _earningsState4 = payhistmulti.EarningsState4;
                EarningsState5 = _earningsState5 = payhistmulti.EarningsState5;
                EarningsState6 = _earningsState6 = payhistmulti.EarningsState6;
                EarningsState7 = _earningsState7 = payhistmulti.EarningsState7;
                EarningsState8 = _earningsState8 = payhistmulti.EarningsState8;
                EarningsState9 = _earningsState9 = payhistmulti.EarningsState9;
                EarningsState10 = _earningsState10 = payhistmulti.EarningsState10;
                StateGross1 = _stateGross1 = payhistmulti.StateGross1;
                StateGross2 = _stateGross2 = payhistmulti.StateGross2;
                StateGross3 = _stateGross3 = payhistmulti.StateGross3;
                StateGross4 = _stateGross4 = payhistmulti.StateGross4;
                StateGross5 = _stateGross5 = payhistmulti.StateGross5;
                StateGross6 = _stateGross6 = payhistmulti.StateGross6;
                StateGross7 = _stateGross7 = payhistmulti.StateGross7;
                StateGross8 = _stateGross8 = payhistmulti.StateGross8;
                StateGross9 = _stateGross9 = payhistmulti.StateGross9;
                StateGross10 = _stateGross10 = payhistmulti.StateGross10;
                TaxState1 = _taxState1 = payhistmulti.TaxState1;
                TaxState2 = _taxState2 = payhistmulti.TaxState2;
                TaxState3 = _taxState3 = payhistmulti.TaxState3;
                TaxState4 = _taxState4 = payhistmulti.TaxState4;
                TaxState5 = _taxState5 = payhistmulti.TaxState5;
                TaxState6 = _taxState6 = payhistmulti.TaxState6;
                TaxState7 = _taxState7 = payhistmulti.TaxState7;
                TaxState8 = _taxState8 = payhistmulti.TaxState8;
                TaxState9 = _taxState9 = payhistmulti.TaxState9;
                TaxState10 = _taxState10 = payhistmulti.TaxState10;
                SWHTax1 = _sWHTax1 = payhistmulti.SWHTax1;
                SWHTax2 = _sWHTax2 = payhistmulti.SWHTax2;
                SWHTax3 = _sWHTax3 = payhistmulti.SWHTax3;
                SWHTax4 = _sWHTax4 = payhistmulti.SWHTax4;
                SWHTax5 = _sWHTax5 = payhistmulti.SWHTax5;
                SWHTax6 = _sWHTax6 = payhistmulti.SWHTax6;
                SWHTax7 = _sWHTax7 = payhistmulti.SWHTax7;
                SWHTax8 = _sWHTax8 = payhistmulti.SWHTax8;
                SWHTax9 = _sWHTax9 = payhistmulti.SWHTax9;
                SWHTax10 = _sWHTax10 = payhistmulti.SWHTax10;
                PercSubAct1 = _percSubAct1 = payhistmulti.PercSubAct1;
                PercSubAct2 = _percSubAct2 = payhistmulti.PercSubAct2;
                PercSubAct3 = _percSubAct3 = payhistmulti.PercSubAct3;
                PercSubAct4 = _percSubAct4 = payhistmulti.PercSubAct4;
                PercSubAct5 = _percSubAct5 = payhistmulti.PercSubAct5;
                PercSubAct6 = _percSubAct6 = payhistmulti.PercSubAct6;
                PercSubAct7 = _percSubAct7 = payhistmulti.PercSubAct7;
                PercSubAct8 = _percSubAct8 = payhistmulti.PercSubAct8;
                PercSubAct9 = _percSubAct9 = payhistmulti.PercSubAct9;
                PercSubAct10 = _percSubAct10 = payhistmulti.PercSubAct10;
                MiscExemptState1 = _miscExemptState1 = payhistmulti.MiscExemptState1;
                MiscExemptState2 = _miscExemptState2 = payhistmulti.MiscExemptState2;
                MiscExemptState3 = _miscExemptState3 = payhistmulti.MiscExemptState3;
                MiscExemptState4 = _miscExemptState4 = payhistmulti.MiscExemptState4;
                MiscExemptState5 = _miscExemptState5 = payhistmulti.MiscExemptState5;
                MiscExemptState6 = _miscExemptState6 = payhistmulti.MiscExemptState6;
                MiscExemptState7 = _miscExemptState7 = payhistmulti.MiscExemptState7;
                MiscExemptState8 = _miscExemptState8 = payhistmulti.MiscExemptState8;
                MiscExemptState9 = _miscExemptState9 = payhistmulti.MiscExemptState9;
                MiscExemptState10 = _miscExemptState10 = payhistmulti.MiscExemptState10;
                MiscNetDeduct1 = _miscNetDeduct1 = payhistmulti.MiscNetDeduct1;
                MiscNetDeduct2 = _miscNetDeduct2 = payhistmulti.MiscNetDeduct2;
                MiscNetDeduct3 = _miscNetDeduct3 = payhistmulti.MiscNetDeduct3;
                MiscNetDeduct4 = _miscNetDeduct4 = payhistmulti.MiscNetDeduct4;
                MiscNetDeduct5 = _miscNetDeduct5 = payhistmulti.MiscNetDeduct5;
                MiscNetDeduct6 = _miscNetDeduct6 = payhistmulti.MiscNetDeduct6;
                MiscNetDeduct7 = _miscNetDeduct7 = payhistmulti.MiscNetDeduct7;
                MiscNetDeduct8 = _miscNetDeduct8 = payhistmulti.MiscNetDeduct8;
                MiscNetDeduct9 = _miscNetDeduct9 = payhistmulti.MiscNetDeduct9;
                MiscNetDeduct10 = _miscNetDeduct10 = payhistmulti.MiscNetDeduct10;
                DeductionNo1 = _deductionNo1 = payhistmulti.DeductionNo1;
                DeductionNo2 = _deductionNo2 = payhistmulti.DeductionNo2;
                DeductionNo3 = _deductionNo3 = payhistmulti.DeductionNo3;
                DeductionNo4 = _deductionNo4 = payhistmulti.DeductionNo4;
                DeductionNo5 = _deductionNo5 = payhistmulti.DeductionNo5;
                DeductionNo6 = _deductionNo6 = payhistmulti.DeductionNo6;
                DeductionNo7 = _deductionNo7 = payhistmulti.DeductionNo7;
                DeductionNo8 = _deductionNo8 = payhistmulti.DeductionNo8;
                DeductionNo9 = _deductionNo9 = payhistmulti.DeductionNo9;
                DeductionNo10 = _deductionNo10 = payhistmulti.DeductionNo10;
                DeptSeqNum = _deptSeqNum = payhistmulti.DeptSeqNum;
                // The audit values are copied even when the primary key is cleared. After such a
                // copy is inserted, the Refresh inside Save replaces them with whatever the new
                // row holds.
                InsertedBy = _insertedBy = payhistmulti.InsertedBy;
                InsertedDateTime = _insertedDateTime = payhistmulti.InsertedDateTime;
                LastChangedBy = _lastChangedBy = payhistmulti.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = payhistmulti.LastChangedDateTime;

                // With the default clearPrimaryKey of true, SysID stays 0 from the chained
                // constructor, so Save inserts the copy as a new row. Passing false keeps the
                // source's SysID, and the two instances then compare equal under Equals.
                if (!clearPrimaryKey)
                    SysID = _sysID = payhistmulti.SysID;

                // Because this() has already called AddOnInit(true), a copied instance passes
                // through the hook twice: first as new, then with false once the values are in
                // place.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor for <see cref="PayHistMulti" /> instances that create model
        /// objects from the fields in a <see cref="SqlDataReader"/>.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        internal PayHistMulti(SqlDataReader rs) : this()
        {
            // Init must run before AddOnInit(false) so the hook sees the values that were read.
            // The reader must already be on a row; every caller here checks Read() before
            // constructing.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Perform this class' operation to initialize their member field values
        /// from the provided SqlDataReader.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        private void Init(SqlDataReader rs)
        {
            // Init reads purely by position, and positions 0 to 87 follow the column order in
            // BASE_QUERY exactly. Inserting, removing or reordering a column in that query shifts
            // every later read onto the wrong column. Each line writes the property and the
            // snapshot together, so after Init the instance has no pending changes.
            SeqNum = _seqNum = rs.GetInt32(0);
            // GetString on position 1 throws if PayDate is NULL in the row. The string is turned
            // into a Date by Date.DateFromString.
            PayDate = _payDate = Zenlavo.Model.Types.Date.DateFromString(rs.GetString(1));
            // Each string column passes through Utilities.EvalStringIgnoreTab before it is stored.
            // Save later compares against this processed value, not the raw database text.
            EarningsState1 = _earningsState1 = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            EarningsState2 = _earningsState2 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            EarningsState3 = _earningsState3 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            EarningsState4 = _earningsState4 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            EarningsState5 = _earningsState5 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            EarningsState6 = _earningsState6 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            EarningsState7 = _earningsState7 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            EarningsState8 = _earningsState8 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            EarningsState9 = _earningsState9 = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            EarningsState10 = _earningsState10 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            // GetDouble needs the column to come back as a double-precision value; the typed
            // getters throw InvalidCastException on any other type.
            StateGross1 = _stateGross1 = rs.GetDouble(12);
            StateGross2 = _stateGross2 = rs.GetDouble(13);
            StateGross3 = _stateGross3 = rs.GetDouble(14);
            StateGross4 = _stateGross4 = rs.GetDouble(15);
            StateGross5 = _stateGross5 = rs.GetDouble(16);
            StateGross6 = _stateGross6 = rs.GetDouble(17);
            StateGross7 = _stateGross7 = rs.GetDouble(18);
            StateGross8 = _stateGross8 = rs.GetDouble(19);
            StateGross9 = _stateGross9 = rs.GetDouble(20);
            StateGross10 = _stateGross10 = rs.GetDouble(21);
            TaxState1 = _taxState1 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            TaxState2 = _taxState2 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            TaxState3 = _taxState3 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            TaxState4 = _taxState4 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            TaxState5 = _taxState5 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            TaxState6 = _taxState6 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            TaxState7 = _taxState7 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            TaxState8 = _taxState8 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            TaxState9 = _taxState9 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            TaxState10 = _taxState10 = Utilities.EvalStringIgnoreTab(rs.GetString(31));
            SWHTax1 = _sWHTax1 = rs.GetDouble(32);
            SWHTax2 = _sWHTax2 = rs.GetDouble(33);
            SWHTax3 = _sWHTax3 = rs.GetDouble(34);
            SWHTax4 = _sWHTax4 = rs.GetDouble(35);
            SWHTax5 = _sWHTax5 = rs.GetDouble(36);
            SWHTax6 = _sWHTax6 = rs.GetDouble(37);
            SWHTax7 = _sWHTax7 = rs.GetDouble(38);
            SWHTax8 = _sWHTax8 = rs.GetDouble(39);
            SWHTax9 = _sWHTax9 = rs.GetDouble(40);
            SWHTax10 = _sWHTax10 = rs.GetDouble(41);
            // Positions 42 to 51 hold the PercSubAct group, read as bytes.
            PercSubAct1 = _percSubAct1 = rs.GetByte(42);
            PercSubAct2 = _percSubAct2 = rs.GetByte(43);
            PercSubAct3 = _percSubAct3 = rs.GetByte(44);
            PercSubAct4 = _percSubAct4 = rs.GetByte(45);
            PercSubAct5 = _percSubAct5 = rs.GetByte(46);
            PercSubAct6 = _percSubAct6 = rs.GetByte(47);
            PercSubAct7 = _percSubAct7 = rs.GetByte(48);
            PercSubAct8 = _percSubAct8 = rs.GetByte(49);
            PercSubAct9 = _percSubAct9 = rs.GetByte(50);
            PercSubAct10 = _percSubAct10 = rs.GetByte(51);
            MiscExemptState1 = _miscExemptState1 = Utilities.EvalStringIgnoreTab(rs.GetString(52));
            MiscExemptState2 = _miscExemptState2 = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            MiscExemptState3 = _miscExemptState3 = Utilities.EvalStringIgnoreTab(rs.GetString(54));
            MiscExemptState4 = _miscExemptState4 = Utilities.EvalStringIgnoreTab(rs.GetString(55));
            MiscExemptState5 = _miscExemptState5 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            MiscExemptState6 = _miscExemptState6 = Utilities.EvalStringIgnoreTab(rs.GetString(57));
            MiscExemptState7 = _miscExemptState7 = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            MiscExemptState8 = _miscExemptState8 = Utilities.EvalStringIgnoreTab(rs.GetString(59));
            MiscExemptState9 = _miscExemptState9 = Utilities.EvalStringIgnoreTab(rs.GetString(60));
            MiscExemptState10 = _miscExemptState10 = Utilities.EvalStringIgnoreTab(rs.GetString(61));
            // Positions 62 to 71 hold the MiscNetDeduct group, also read as bytes.
            MiscNetDeduct1 = _miscNetDeduct1 = rs.GetByte(62);
            MiscNetDeduct2 = _miscNetDeduct2 = rs.GetByte(63);
            MiscNetDeduct3 = _miscNetDeduct3 = rs.GetByte(64);
            MiscNetDeduct4 = _miscNetDeduct4 = rs.GetByte(65);
            MiscNetDeduct5 = _miscNetDeduct5 = rs.GetByte(66);
            MiscNetDeduct6 = _miscNetDeduct6 = rs.GetByte(67);
            MiscNetDeduct7 = _miscNetDeduct7 = rs.GetByte(68);
            MiscNetDeduct8 = _miscNetDeduct8 = rs.GetByte(69);
            MiscNetDeduct9 = _miscNetDeduct9 = rs.GetByte(70);
            MiscNetDeduct10 = _miscNetDeduct10 = rs.GetByte(71);
            // Positions 72 to 81 hold the ten DeductionNo integers, followed by DeptSeqNum at
            // position 82.
            DeductionNo1 = _deductionNo1 = rs.GetInt32(72);
            DeductionNo2 = _deductionNo2 = rs.GetInt32(73);
            DeductionNo3 = _deductionNo3 = rs.GetInt32(74);
            DeductionNo4 = _deductionNo4 = rs.GetInt32(75);
            DeductionNo5 = _deductionNo5 = rs.GetInt32(76);
            DeductionNo6 = _deductionNo6 = rs.GetInt32(77);
            DeductionNo7 = _deductionNo7 = rs.GetInt32(78);
            DeductionNo8 = _deductionNo8 = rs.GetInt32(79);
            DeductionNo9 = _deductionNo9 = rs.GetInt32(80);
            DeductionNo10 = _deductionNo10 = rs.GetInt32(81);
            DeptSeqNum = _deptSeqNum = rs.GetInt32(82);
            // InsertedBy and LastChangedBy are read with GetString, so NULL in either column makes
            // Init throw partway through, after every earlier field has already been overwritten.
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(83));
            // Only the two audit timestamps go through SqlHelper.GetNullableDate, matching their
            // DateTime? type. Every other column is read with a typed getter that expects a value.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 84);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(85));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 86);
            // SysID is the last of the 88 selected columns, at position 87.
            SysID = _sysID = rs.GetInt32(87);
        }


        // See AbstractBaseModel.cs for description of this method.
        public void Merge(PayHistMulti payhistmulti)
        {
            // A null argument copies nothing, but AddOnInit(false) below still runs.
            if (payhistmulti != null)
            {
                // Merge writes only the properties and leaves the snapshot alone, so a later Save
                // updates every column where the source differs from this object's snapshot.
                // Example: snapshot StateGross1 is 100 and the source has 250; after Merge, Save
                // appends [StateGross1]=@StateGross1 to the SET list.
                SeqNum = payhistmulti.SeqNum;
                PayDate = payhistmulti.PayDate;
                EarningsState1 = payhistmulti.EarningsState1;
                EarningsState2 = payhistmulti.EarningsState2;
                EarningsState3 = payhistmulti.EarningsState3;
                EarningsState4 = payhistmulti.EarningsState4;
                EarningsState5 = payhistmulti.EarningsState5;
                EarningsState6 = payhistmulti.EarningsState6;
                EarningsState7 = payhistmulti.EarningsState7;
                EarningsState8 = payhistmulti.EarningsState8;
                EarningsState9 = payhistmulti.EarningsState9;
                EarningsState10 = payhistmulti.EarningsState10;
                StateGross1 = payhistmulti.StateGross1;
                StateGross2 = payhistmulti.StateGross2;
                StateGross3 = payhistmulti.StateGross3;
                StateGross4 = payhistmulti.StateGross4;
                StateGross5 = payhistmulti.StateGross5;
                StateGross6 = payhistmulti.StateGross6;
                StateGross7 = payhistmulti.StateGross7;
                StateGross8 = payhistmulti.StateGross8;
                StateGross9 = payhistmulti.StateGross9;
                StateGross10 = payhistmulti.StateGross10;
                TaxState1 = payhistmulti.TaxState1;
                TaxState2 = payhistmulti.TaxState2;
                TaxState3 = payhistmulti.TaxState3;
                TaxState4 = payhistmulti.TaxState4;
                TaxState5 = payhistmulti.TaxState5;
                TaxState6 = payhistmulti.TaxState6;
                TaxState7 = payhistmulti.TaxState7;
                TaxState8 = payhistmulti.TaxState8;
                TaxState9 = payhistmulti.TaxState9;
                TaxState10 = payhistmulti.TaxState10;
                SWHTax1 = payhistmulti.SWHTax1;
                SWHTax2 = payhistmulti.SWHTax2;
                SWHTax3 = payhistmulti.SWHTax3;
                SWHTax4 = payhistmulti.SWHTax4;
                SWHTax5 = payhistmulti.SWHTax5;
                SWHTax6 = payhistmulti.SWHTax6;
                SWHTax7 = payhistmulti.SWHTax7;
                SWHTax8 = payhistmulti.SWHTax8;
                SWHTax9 = payhistmulti.SWHTax9;
                SWHTax10 = payhistmulti.SWHTax10;
                PercSubAct1 = payhistmulti.PercSubAct1;
                PercSubAct2 = payhistmulti.PercSubAct2;
                PercSubAct3 = payhistmulti.PercSubAct3;
                PercSubAct4 = payhistmulti.PercSubAct4;
                PercSubAct5 = payhistmulti.PercSubAct5;
                PercSubAct6 = payhistmulti.PercSubAct6;
                PercSubAct7 = payhistmulti.PercSubAct7;
                PercSubAct8 = payhistmulti.PercSubAct8;
                PercSubAct9 = payhistmulti.PercSubAct9;
                PercSubAct10 = payhistmulti.PercSubAct10;
                MiscExemptState1 = payhistmulti.MiscExemptState1;
                MiscExemptState2 = payhistmulti.MiscExemptState2;
                MiscExemptState3 = payhistmulti.MiscExemptState3;
                MiscExemptState4 = payhistmulti.MiscExemptState4;
                MiscExemptState5 = payhistmulti.MiscExemptState5;
                MiscExemptState6 = payhistmulti.MiscExemptState6;
                MiscExemptState7 = payhistmulti.MiscExemptState7;
                MiscExemptState8 = payhistmulti.MiscExemptState8;
                MiscExemptState9 = payhistmulti.MiscExemptState9;
                MiscExemptState10 = payhistmulti.MiscExemptState10;
                MiscNetDeduct1 = payhistmulti.MiscNetDeduct1;
                MiscNetDeduct2 = payhistmulti.MiscNetDeduct2;
                MiscNetDeduct3 = payhistmulti.MiscNetDeduct3;
                MiscNetDeduct4 = payhistmulti.MiscNetDeduct4;
                MiscNetDeduct5 = payhistmulti.MiscNetDeduct5;
                MiscNetDeduct6 = payhistmulti.MiscNetDeduct6;
                MiscNetDeduct7 = payhistmulti.MiscNetDeduct7;
                MiscNetDeduct8 = payhistmulti.MiscNetDeduct8;
                MiscNetDeduct9 = payhistmulti.MiscNetDeduct9;
                MiscNetDeduct10 = payhistmulti.MiscNetDeduct10;
                DeductionNo1 = payhistmulti.DeductionNo1;
                DeductionNo2 = payhistmulti.DeductionNo2;
                DeductionNo3 = payhistmulti.DeductionNo3;
                DeductionNo4 = payhistmulti.DeductionNo4;
                DeductionNo5 = payhistmulti.DeductionNo5;
                DeductionNo6 = payhistmulti.DeductionNo6;
                DeductionNo7 = payhistmulti.DeductionNo7;
                DeductionNo8 = payhistmulti.DeductionNo8;
                DeductionNo9 = payhistmulti.DeductionNo9;
                DeductionNo10 = payhistmulti.DeductionNo10;
                DeptSeqNum = payhistmulti.DeptSeqNum;
                // The audit properties are copied too. The source's LastChangedDateTime then goes
                // into the WHERE clause of the next update, so that update matches the stored row
                // only if the row still carries the source's timestamp.
                InsertedBy = payhistmulti.InsertedBy;
                InsertedDateTime = payhistmulti.InsertedDateTime;
                LastChangedBy = payhistmulti.LastChangedBy;
                // SysID is not copied, so the merged object keeps its own identity and Save still
                // targets its own row, or inserts if it has none.
                LastChangedDateTime = payhistmulti.LastChangedDateTime;
            }

            // This call sits outside the null check, so the hook runs even when nothing was
            // merged.
            AddOnInit(false);
        }

        /// <summary>
        /// SeqNum goes through Save like any other data column and can be rewritten by an update.
        /// GetBySeqNum looks rows up by it.
        /// </summary>
        public int SeqNum { get; set; }

        public Zenlavo.Model.Types.Date PayDate { get; set; }

        /// <summary>
        /// First of ten slots that GetEarningsStates and SetEarningsStates expose as indexes 0 to
        /// 9. Each slot is sent to the database as Char of length 5.
        /// </summary>
        public string EarningsState1 { get; set; }

        public string EarningsState2 { get; set; }

        public string EarningsState3 { get; set; }

        public string EarningsState4 { get; set; }

        public string EarningsState5 { get; set; }

        public string EarningsState6 { get; set; }

        public string EarningsState7 { get; set; }

        public string EarningsState8 { get; set; }

        public string EarningsState9 { get; set; }

        public string EarningsState10 { get; set; }

        /// <summary>
        /// First of ten amounts that GetEarningsStateGrosses and SetEarningsStateGrosses expose as
        /// indexes 0 to 9.
        /// </summary>
        public double StateGross1 { get; set; }

        public double StateGross2 { get; set; }

        public double StateGross3 { get; set; }

        public double StateGross4 { get; set; }

        public double StateGross5 { get; set; }

        public double StateGross6 { get; set; }

        public double StateGross7 { get; set; }

        public double StateGross8 { get; set; }

        public double StateGross9 { get; set; }

        public double StateGross10 { get; set; }

        /// <summary>
        /// First of ten slots that GetTaxStates and SetTaxStates expose as indexes 0 to 9, sent as
        /// Char of length 5.
        /// </summary>
        public string TaxState1 { get; set; }

        public string TaxState2 { get; set; }

        public string TaxState3 { get; set; }

        public string TaxState4 { get; set; }

        public string TaxState5 { get; set; }

        public string TaxState6 { get; set; }

        public string TaxState7 { get; set; }

        public string TaxState8 { get; set; }

        public string TaxState9 { get; set; }

        public string TaxState10 { get; set; }

        /// <summary>
        /// First of ten amounts that GetStateWithheldTaxes and SetStateWithheldTaxes expose as
        /// indexes 0 to 9.
        /// </summary>
        public double SWHTax1 { get; set; }

        public double SWHTax2 { get; set; }

        public double SWHTax3 { get; set; }

        public double SWHTax4 { get; set; }

        public double SWHTax5 { get; set; }

        public double SWHTax6 { get; set; }

        public double SWHTax7 { get; set; }

        public double SWHTax8 { get; set; }

        public double SWHTax9 { get; set; }

        public double SWHTax10 { get; set; }

        /// <summary>
        /// First of ten bytes that GetPercentageTaxRateSubAccountCodes and
        /// SetPercentageTaxRateSubAccountCodes expose as indexes 0 to 9.
        /// </summary>
        public byte PercSubAct1 { get; set; }

        public byte PercSubAct2 { get; set; }

        public byte PercSubAct3 { get; set; }

        public byte PercSubAct4 { get; set; }

        public byte PercSubAct5 { get; set; }

        public byte PercSubAct6 { get; set; }

        public byte PercSubAct7 { get; set; }

        public byte PercSubAct8 { get; set; }

        public byte PercSubAct9 { get; set; }

        public byte PercSubAct10 { get; set; }

        /// <summary>
        /// First of ten slots that GetMiscellaneousExemptStates and SetMiscellaneousExemptStates
        /// expose as indexes 0 to 9, sent as Char of length 20.
        /// </summary>
        public string MiscExemptState1 { get; set; }

        public string MiscExemptState2 { get; set; }

        public string MiscExemptState3 { get; set; }

        public string MiscExemptState4 { get; set; }

        public string MiscExemptState5 { get; set; }

        public string MiscExemptState6 { get; set; }

        public string MiscExemptState7 { get; set; }

        public string MiscExemptState8 { get; set; }

        public string MiscExemptState9 { get; set; }

        public string MiscExemptState10 { get; set; }

        /// <summary>
        /// First of ten bytes that GetMiscellaneousNetDeduction and SetMiscellaneousNetDeduction
        /// expose as indexes 0 to 9.
        /// </summary>
        public byte MiscNetDeduct1 { get; set; }

        public byte MiscNetDeduct2 { get; set; }

        public byte MiscNetDeduct3 { get; set; }

        public byte MiscNetDeduct4 { get; set; }

        public byte MiscNetDeduct5 { get; set; }

        public byte MiscNetDeduct6 { get; set; }

        public byte MiscNetDeduct7 { get; set; }

        public byte MiscNetDeduct8 { get; set; }

        public byte MiscNetDeduct9 { get; set; }

        public byte MiscNetDeduct10 { get; set; }

        /// <summary>
        /// First of ten integers that GetDeductionSeqNums and SetDeductionSeqNums expose as indexes
        /// 0 to 9.
        /// </summary>
        public int DeductionNo1 { get; set; }

        public int DeductionNo2 { get; set; }

        public int DeductionNo3 { get; set; }

        public int DeductionNo4 { get; set; }

        public int DeductionNo5 { get; set; }

        public int DeductionNo6 { get; set; }

        public int DeductionNo7 { get; set; }

        public int DeductionNo8 { get; set; }

        public int DeductionNo9 { get; set; }

        public int DeductionNo10 { get; set; }

        /// <summary>
        /// The last property Save compares and writes; the properties after it are never sent.
        /// </summary>
        public int DeptSeqNum { get; set; }

        /// <summary>
        /// The setter is internal, so code outside the assembly can read this audit value but not
        /// set it. It is filled only from a database read, a copy or a merge.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime is the value the update's WHERE clause is matched on. A null here
        /// makes the update require IS NULL in the stored row.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// SysID is set from the identity returned by an insert, from Init, or by copy with
        /// clearPrimaryKey false. Delete sets it back to 0.
        /// </summary>
        public int SysID { get; internal set; }

        // See AbstractBaseModel.cs for description of this method.
        public override bool ExistsInDatabase
        {
            // Zero means the instance was never saved, was copied with its key cleared, or has
            // been deleted. Any nonzero id counts as stored, even when no row with that id exists.
            get { return SysID != 0; }
        }

        // See AbstractBaseModel.cs for description of this method.
        public override bool IsInsert
        {
            // Always the opposite of ExistsInDatabase, so Save takes exactly one of its two
            // branches.
            get { return !ExistsInDatabase; }
        }

        // See AbstractBaseModel.cs for description of this method.
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The id as text, which is "0" for an unsaved instance.
                return SysID.ToString();
            }
        }

        // See AbstractBaseModel.cs for description of this method.
        public override string DefaultFriendlyName
        {
            // Every instance reports the table name, without any per-row detail.
            get { return TABLE; }
        }

        /// <summary>
        /// See AbstractBaseModel.cs for description of this method.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 12/11/2017. DO NOT MODIFY.
        /// </remarks>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Each branch assigns response before running any SQL; it stays null only if an
            // exception happens before that, a case the catch block handles.
            OperationResponseList response = null;
            IDataValidator validator = null;

            try
            {
                // Every Save takes its command from DbLogon.SqlCommand and disposes it when the
                // using block ends, on success or failure.
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The branch is chosen from SysID. An object from Get(42) has SysID 42 and is
                    // updated, while new PayHistMulti() has SysID 0 and is inserted.
                    if (ExistsInDatabase)
                    {
                        // UPDATE database record if this object was read from the database.
                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so any values it changes are validated
                        // and then written.
                        PreSave(response, skipValidation);

                        // With skipValidation true, no validator is created and the IsError test
                        // below depends only on what PreSave left on the response.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            // The validation result is stored on the response. The IsError test
                            // that follows decides whether any SQL runs at all.
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // When the response reports an error, no SQL runs and PostSave is not
                        // called either.
                        if (!response.IsError)
                        {
                            // Determine which fields have changed since the last read
                            bool firstColumn = true;
                            // hasChanged records whether any SET clause was added. firstColumn
                            // decides whether the next clause needs a leading comma.
                            bool hasChanged = false;

                            // The SET list is built up below, one clause and one parameter for
                            // each property that differs from its snapshot.
                            command.CommandText = "UPDATE [dbo].[PayHistMulti] SET ";
                            // SeqNum is compared like any data column, so an edited SeqNum is
                            // written by the update.
                            if (SeqNum != _seqNum)
                            {
                                // Example: only PayDate and EarningsState1 differ. The text
                                // becomes "UPDATE [dbo].[PayHistMulti] SET
                                // [PayDate]=@PayDate,[EarningsState1]=@EarningsState1", because
                                // the first clause gets no comma and each later one gets one.
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SeqNum]=@SeqNum";
                                SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // PayDate is compared with the != operator as the Date type defines
                            // it.
                            if (PayDate != _payDate)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PayDate]=@PayDate";
                                SqlHelper.AddWithValue(command, "@PayDate", PayDate);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // String comparison is exact and ordinal, so a value that differs from
                            // the snapshot only by trailing spaces or case still counts as changed
                            // and is written.
                            if (EarningsState1 != _earningsState1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState1]=@EarningsState1";
                                // Each EarningsState value is passed through EvalSqlString(false,
                                // true, ...) and bound as Char of length 5, the same form the
                                // INSERT below uses.
                                SqlHelper.AddWithValue(command, "@EarningsState1", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState1));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState2 != _earningsState2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState2]=@EarningsState2";
                                SqlHelper.AddWithValue(command, "@EarningsState2", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState2));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState3 != _earningsState3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState3]=@EarningsState3";
                                SqlHelper.AddWithValue(command, "@EarningsState3", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState3));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState4 != _earningsState4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState4]=@EarningsState4";
                                SqlHelper.AddWithValue(command, "@EarningsState4", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState4));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState5 != _earningsState5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState5]=@EarningsState5";
                                SqlHelper.AddWithValue(command, "@EarningsState5", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState5));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState6 != _earningsState6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState6]=@EarningsState6";
                                SqlHelper.AddWithValue(command, "@EarningsState6", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState6));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState7 != _earningsState7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState7]=@EarningsState7";
                                SqlHelper.AddWithValue(command, "@EarningsState7", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState7));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState8 != _earningsState8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState8]=@EarningsState8";
                                SqlHelper.AddWithValue(command, "@EarningsState8", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState8));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState9 != _earningsState9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState9]=@EarningsState9";
                                SqlHelper.AddWithValue(command, "@EarningsState9", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState9));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (EarningsState10 != _earningsState10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[EarningsState10]=@EarningsState10";
                                SqlHelper.AddWithValue(command, "@EarningsState10", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState10));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // The doubles are compared exactly. Example: a snapshot of 1000.1
                            // against a property of 1000.1000000000001 counts as a change and is
                            // written.
                            if (StateGross1 != _stateGross1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross1]=@StateGross1";
                                SqlHelper.AddWithValue(command, "@StateGross1", StateGross1);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross2 != _stateGross2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross2]=@StateGross2";
                                SqlHelper.AddWithValue(command, "@StateGross2", StateGross2);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross3 != _stateGross3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross3]=@StateGross3";
                                SqlHelper.AddWithValue(command, "@StateGross3", StateGross3);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross4 != _stateGross4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross4]=@StateGross4";
                                SqlHelper.AddWithValue(command, "@StateGross4", StateGross4);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross5 != _stateGross5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross5]=@StateGross5";
                                SqlHelper.AddWithValue(command, "@StateGross5", StateGross5);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross6 != _stateGross6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross6]=@StateGross6";
                                SqlHelper.AddWithValue(command, "@StateGross6", StateGross6);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross7 != _stateGross7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross7]=@StateGross7";
                                SqlHelper.AddWithValue(command, "@StateGross7", StateGross7);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross8 != _stateGross8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross8]=@StateGross8";
                                SqlHelper.AddWithValue(command, "@StateGross8", StateGross8);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross9 != _stateGross9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross9]=@StateGross9";
                                SqlHelper.AddWithValue(command, "@StateGross9", StateGross9);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (StateGross10 != _stateGross10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[StateGross10]=@StateGross10";
                                SqlHelper.AddWithValue(command, "@StateGross10", StateGross10);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // TaxState slots use the same Char(5) binding and EvalSqlString call
                            // as the EarningsState slots.
                            if (TaxState1 != _taxState1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState1]=@TaxState1";
                                SqlHelper.AddWithValue(command, "@TaxState1", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState1));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState2 != _taxState2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState2]=@TaxState2";
                                SqlHelper.AddWithValue(command, "@TaxState2", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState2));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState3 != _taxState3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState3]=@TaxState3";
                                SqlHelper.AddWithValue(command, "@TaxState3", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState3));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState4 != _taxState4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState4]=@TaxState4";
                                SqlHelper.AddWithValue(command, "@TaxState4", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState4));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState5 != _taxState5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState5]=@TaxState5";
                                SqlHelper.AddWithValue(command, "@TaxState5", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState5));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState6 != _taxState6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState6]=@TaxState6";
                                SqlHelper.AddWithValue(command, "@TaxState6", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState6));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState7 != _taxState7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState7]=@TaxState7";
                                SqlHelper.AddWithValue(command, "@TaxState7", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState7));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState8 != _taxState8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState8]=@TaxState8";
                                SqlHelper.AddWithValue(command, "@TaxState8", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState8));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState9 != _taxState9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState9]=@TaxState9";
                                SqlHelper.AddWithValue(command, "@TaxState9", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState9));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (TaxState10 != _taxState10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[TaxState10]=@TaxState10";
                                SqlHelper.AddWithValue(command, "@TaxState10", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState10));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // The SWHTax amounts are bound with the untyped AddWithValue overload,
                            // like the StateGross amounts.
                            if (SWHTax1 != _sWHTax1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax1]=@SWHTax1";
                                SqlHelper.AddWithValue(command, "@SWHTax1", SWHTax1);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax2 != _sWHTax2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax2]=@SWHTax2";
                                SqlHelper.AddWithValue(command, "@SWHTax2", SWHTax2);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax3 != _sWHTax3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax3]=@SWHTax3";
                                SqlHelper.AddWithValue(command, "@SWHTax3", SWHTax3);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax4 != _sWHTax4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax4]=@SWHTax4";
                                SqlHelper.AddWithValue(command, "@SWHTax4", SWHTax4);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax5 != _sWHTax5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax5]=@SWHTax5";
                                SqlHelper.AddWithValue(command, "@SWHTax5", SWHTax5);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax6 != _sWHTax6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax6]=@SWHTax6";
                                SqlHelper.AddWithValue(command, "@SWHTax6", SWHTax6);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax7 != _sWHTax7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax7]=@SWHTax7";
                                SqlHelper.AddWithValue(command, "@SWHTax7", SWHTax7);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax8 != _sWHTax8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax8]=@SWHTax8";
                                SqlHelper.AddWithValue(command, "@SWHTax8", SWHTax8);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax9 != _sWHTax9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax9]=@SWHTax9";
                                SqlHelper.AddWithValue(command, "@SWHTax9", SWHTax9);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (SWHTax10 != _sWHTax10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[SWHTax10]=@SWHTax10";
                                SqlHelper.AddWithValue(command, "@SWHTax10", SWHTax10);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // The PercSubAct bytes are bound with the untyped overload, carrying
                            // the byte value as is.
                            if (PercSubAct1 != _percSubAct1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct1]=@PercSubAct1";
                                SqlHelper.AddWithValue(command, "@PercSubAct1", PercSubAct1);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct2 != _percSubAct2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct2]=@PercSubAct2";
                                SqlHelper.AddWithValue(command, "@PercSubAct2", PercSubAct2);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct3 != _percSubAct3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct3]=@PercSubAct3";
                                SqlHelper.AddWithValue(command, "@PercSubAct3", PercSubAct3);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct4 != _percSubAct4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct4]=@PercSubAct4";
                                SqlHelper.AddWithValue(command, "@PercSubAct4", PercSubAct4);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct5 != _percSubAct5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct5]=@PercSubAct5";
                                SqlHelper.AddWithValue(command, "@PercSubAct5", PercSubAct5);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct6 != _percSubAct6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct6]=@PercSubAct6";
                                SqlHelper.AddWithValue(command, "@PercSubAct6", PercSubAct6);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct7 != _percSubAct7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct7]=@PercSubAct7";
                                SqlHelper.AddWithValue(command, "@PercSubAct7", PercSubAct7);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct8 != _percSubAct8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct8]=@PercSubAct8";
                                SqlHelper.AddWithValue(command, "@PercSubAct8", PercSubAct8);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct9 != _percSubAct9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct9]=@PercSubAct9";
                                SqlHelper.AddWithValue(command, "@PercSubAct9", PercSubAct9);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (PercSubAct10 != _percSubAct10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[PercSubAct10]=@PercSubAct10";
                                SqlHelper.AddWithValue(command, "@PercSubAct10", PercSubAct10);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // MiscExemptState slots are bound as Char of length 20, not 5.
                            if (MiscExemptState1 != _miscExemptState1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState1]=@MiscExemptState1";
                                SqlHelper.AddWithValue(command, "@MiscExemptState1", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState1));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState2 != _miscExemptState2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState2]=@MiscExemptState2";
                                SqlHelper.AddWithValue(command, "@MiscExemptState2", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState2));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState3 != _miscExemptState3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState3]=@MiscExemptState3";
                                SqlHelper.AddWithValue(command, "@MiscExemptState3", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState3));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState4 != _miscExemptState4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState4]=@MiscExemptState4";
                                SqlHelper.AddWithValue(command, "@MiscExemptState4", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState4));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState5 != _miscExemptState5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState5]=@MiscExemptState5";
                                SqlHelper.AddWithValue(command, "@MiscExemptState5", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState5));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState6 != _miscExemptState6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState6]=@MiscExemptState6";
                                SqlHelper.AddWithValue(command, "@MiscExemptState6", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState6));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState7 != _miscExemptState7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState7]=@MiscExemptState7";
                                SqlHelper.AddWithValue(command, "@MiscExemptState7", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState7));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState8 != _miscExemptState8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState8]=@MiscExemptState8";
                                SqlHelper.AddWithValue(command, "@MiscExemptState8", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState8));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState9 != _miscExemptState9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState9]=@MiscExemptState9";
                                SqlHelper.AddWithValue(command, "@MiscExemptState9", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState9));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscExemptState10 != _miscExemptState10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscExemptState10]=@MiscExemptState10";
                                SqlHelper.AddWithValue(command, "@MiscExemptState10", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState10));
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // The MiscNetDeduct bytes follow the same pattern as the PercSubAct
                            // bytes.
                            if (MiscNetDeduct1 != _miscNetDeduct1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct1]=@MiscNetDeduct1";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct1", MiscNetDeduct1);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct2 != _miscNetDeduct2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct2]=@MiscNetDeduct2";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct2", MiscNetDeduct2);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct3 != _miscNetDeduct3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct3]=@MiscNetDeduct3";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct3", MiscNetDeduct3);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct4 != _miscNetDeduct4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct4]=@MiscNetDeduct4";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct4", MiscNetDeduct4);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct5 != _miscNetDeduct5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct5]=@MiscNetDeduct5";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct5", MiscNetDeduct5);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct6 != _miscNetDeduct6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct6]=@MiscNetDeduct6";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct6", MiscNetDeduct6);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct7 != _miscNetDeduct7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct7]=@MiscNetDeduct7";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct7", MiscNetDeduct7);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct8 != _miscNetDeduct8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct8]=@MiscNetDeduct8";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct8", MiscNetDeduct8);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct9 != _miscNetDeduct9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct9]=@MiscNetDeduct9";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct9", MiscNetDeduct9);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (MiscNetDeduct10 != _miscNetDeduct10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[MiscNetDeduct10]=@MiscNetDeduct10";
                                SqlHelper.AddWithValue(command, "@MiscNetDeduct10", MiscNetDeduct10);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // The DeductionNo integers are compared and bound one by one, like
                            // every other column.
                            if (DeductionNo1 != _deductionNo1)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo1]=@DeductionNo1";
                                SqlHelper.AddWithValue(command, "@DeductionNo1", DeductionNo1);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo2 != _deductionNo2)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo2]=@DeductionNo2";
                                SqlHelper.AddWithValue(command, "@DeductionNo2", DeductionNo2);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo3 != _deductionNo3)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo3]=@DeductionNo3";
                                SqlHelper.AddWithValue(command, "@DeductionNo3", DeductionNo3);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo4 != _deductionNo4)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo4]=@DeductionNo4";
                                SqlHelper.AddWithValue(command, "@DeductionNo4", DeductionNo4);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo5 != _deductionNo5)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo5]=@DeductionNo5";
                                SqlHelper.AddWithValue(command, "@DeductionNo5", DeductionNo5);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo6 != _deductionNo6)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo6]=@DeductionNo6";
                                SqlHelper.AddWithValue(command, "@DeductionNo6", DeductionNo6);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo7 != _deductionNo7)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo7]=@DeductionNo7";
                                SqlHelper.AddWithValue(command, "@DeductionNo7", DeductionNo7);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo8 != _deductionNo8)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo8]=@DeductionNo8";
                                SqlHelper.AddWithValue(command, "@DeductionNo8", DeductionNo8);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo9 != _deductionNo9)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo9]=@DeductionNo9";
                                SqlHelper.AddWithValue(command, "@DeductionNo9", DeductionNo9);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            if (DeductionNo10 != _deductionNo10)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeductionNo10]=@DeductionNo10";
                                SqlHelper.AddWithValue(command, "@DeductionNo10", DeductionNo10);
                                hasChanged = true;
                                firstColumn = false;
                            }
                            // DeptSeqNum is the last column checked. SysID and the four audit
                            // columns never appear in the SET list.
                            if (DeptSeqNum != _deptSeqNum)
                            {
                                command.CommandText += ((firstColumn) ? "" : ",") + "[DeptSeqNum]=@DeptSeqNum";
                                SqlHelper.AddWithValue(command, "@DeptSeqNum", DeptSeqNum);
                                hasChanged = true;
                                firstColumn = false;
                            }

                            // The WHERE clause is built after the SET list from CN_SysID and ends
                            // with a space so that the AND condition can follow. When no column
                            // changed, the text has an empty SET list, but it never runs.
                            command.CommandText += " WHERE [" + CN_SysID + "]=@" + CN_SysID + " ";
                            SqlHelper.AddWithValue(command, "@SysID", SysID);
                            // SQL treats "= NULL" as never true, so a missing timestamp has to be
                            // matched with IS NULL.
                            if (!LastChangedDateTime.HasValue)
                            {
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // Otherwise the row must still hold exactly the timestamp this
                                // object carries. A row whose LastChangedDateTime changed since
                                // then matches no row.
                                command.CommandText += "AND [LastChangedDateTime]=@" + CN_LastChangedDateTime + "";
                                SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When nothing changed, no statement runs and Refresh is skipped, but
                            // PostSave below still runs.
                            if (hasChanged)
                            {
                                // How a WHERE clause that matched nothing, or a failed statement,
                                // is reported back is decided inside
                                // ExecuteUpdateWithErrorReporting, which receives the command and
                                // the value 1.
                                SqlResponse response2 = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
                                // The SQL result is added to the response under the key "Save",
                                // next to any validation result.
                                response.AddResult("Save", response2);
                                if (!response2.IsError)
                                {
                                    // Refresh reloads the row, so the snapshot and the new
                                    // LastChangedDateTime match the database before the next Save.
                                    // Its bool result is ignored; if it fails, the snapshot keeps
                                    // the old values and another Save would send the same columns
                                    // again.
                                    Refresh();
                                }
                            }

                            // PostSave runs whether the update succeeded, failed or was skipped
                            // because nothing changed.
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // INSERT database record if this object was a new record.
                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // The insert path mirrors the update path: PreSave first, then validation
                        // with ModelOperation.Insert.
                        PreSave(response, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // The INSERT lists 83 columns: SeqNum, PayDate, the eight ten-slot
                            // groups and DeptSeqNum. SysID and the audit columns are left out.
                            // Every name in the VALUES list must match a parameter added below, or
                            // the statement fails.
                            command.CommandText = "INSERT INTO [dbo].[PayHistMulti] ([SeqNum],[PayDate],[EarningsState1],[EarningsState2],[EarningsState3],[EarningsState4],[EarningsState5],[EarningsState6],[EarningsState7],[EarningsState8],[EarningsState9],[EarningsState10],[StateGross1],[StateGross2],[StateGross3],[StateGross4],[StateGross5],[StateGross6],[StateGross7],[StateGross8],[StateGross9],[StateGross10],[TaxState1],[TaxState2],[TaxState3],[TaxState4],[TaxState5],[TaxState6],[TaxState7],[TaxState8],[TaxState9],[TaxState10],[SWHTax1],[SWHTax2],[SWHTax3],[SWHTax4],[SWHTax5],[SWHTax6],[SWHTax7],[SWHTax8],[SWHTax9],[SWHTax10],[PercSubAct1],[PercSubAct2],[PercSubAct3],[PercSubAct4],[PercSubAct5],[PercSubAct6],[PercSubAct7],[PercSubAct8],[PercSubAct9],[PercSubAct10],[MiscExemptState1],[MiscExemptState2],[MiscExemptState3],[MiscExemptState4],[MiscExemptState5],[MiscExemptState6],[MiscExemptState7],[MiscExemptState8],[MiscExemptState9],[MiscExemptState10],[MiscNetDeduct1],[MiscNetDeduct2],[MiscNetDeduct3],[MiscNetDeduct4],[MiscNetDeduct5],[MiscNetDeduct6],[MiscNetDeduct7],[MiscNetDeduct8],[MiscNetDeduct9],[MiscNetDeduct10],[DeductionNo1],[DeductionNo2],[DeductionNo3],[DeductionNo4],[DeductionNo5],[DeductionNo6],[DeductionNo7],[DeductionNo8],[DeductionNo9],[DeductionNo10],[DeptSeqNum]) VALUES "
                                + "(@SeqNum,@PayDate,@EarningsState1,@EarningsState2,@EarningsState3,@EarningsState4,@EarningsState5,@EarningsState6,@EarningsState7,@EarningsState8,@EarningsState9,@EarningsState10,@StateGross1,@StateGross2,@StateGross3,@StateGross4,@StateGross5,@StateGross6,@StateGross7,@StateGross8,@StateGross9,@StateGross10,@TaxState1,@TaxState2,@TaxState3,@TaxState4,@TaxState5,@TaxState6,@TaxState7,@TaxState8,@TaxState9,@TaxState10,@SWHTax1,@SWHTax2,@SWHTax3,@SWHTax4,@SWHTax5,@SWHTax6,@SWHTax7,@SWHTax8,@SWHTax9,@SWHTax10,@PercSubAct1,@PercSubAct2,@PercSubAct3,@PercSubAct4,@PercSubAct5,@PercSubAct6,@PercSubAct7,@PercSubAct8,@PercSubAct9,@PercSubAct10,@MiscExemptState1,@MiscExemptState2,@MiscExemptState3,@MiscExemptState4,@MiscExemptState5,@MiscExemptState6,@MiscExemptState7,@MiscExemptState8,@MiscExemptState9,@MiscExemptState10,@MiscNetDeduct1,@MiscNetDeduct2,@MiscNetDeduct3,@MiscNetDeduct4,@MiscNetDeduct5,@MiscNetDeduct6,@MiscNetDeduct7,@MiscNetDeduct8,@MiscNetDeduct9,@MiscNetDeduct10,@DeductionNo1,@DeductionNo2,@DeductionNo3,@DeductionNo4,@DeductionNo5,@DeductionNo6,@DeductionNo7,@DeductionNo8,@DeductionNo9,@DeductionNo10,@DeptSeqNum)";
                            // Every column is bound on insert, whether or not it differs from the
                            // snapshot.
                            SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                            // A PayDate still null from the default constructor is bound as that
                            // null.
                            SqlHelper.AddWithValue(command, "@PayDate", PayDate);
                            // String slots get the same EvalSqlString processing and Char sizes as
                            // in the update, so inserted and updated rows are written alike.
                            SqlHelper.AddWithValue(command, "@EarningsState1", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState1));
                            SqlHelper.AddWithValue(command, "@EarningsState2", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState2));
                            SqlHelper.AddWithValue(command, "@EarningsState3", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState3));
                            SqlHelper.AddWithValue(command, "@EarningsState4", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState4));
                            SqlHelper.AddWithValue(command, "@EarningsState5", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState5));
                            SqlHelper.AddWithValue(command, "@EarningsState6", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState6));
                            SqlHelper.AddWithValue(command, "@EarningsState7", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState7));
                            SqlHelper.AddWithValue(command, "@EarningsState8", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState8));
                            SqlHelper.AddWithValue(command, "@EarningsState9", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState9));
                            SqlHelper.AddWithValue(command, "@EarningsState10", SqlDbType.Char, 5, EvalSqlString(false, true, EarningsState10));
                            SqlHelper.AddWithValue(command, "@StateGross1", StateGross1);
                            SqlHelper.AddWithValue(command, "@StateGross2", StateGross2);
                            SqlHelper.AddWithValue(command, "@StateGross3", StateGross3);
                            SqlHelper.AddWithValue(command, "@StateGross4", StateGross4);
                            SqlHelper.AddWithValue(command, "@StateGross5", StateGross5);
                            SqlHelper.AddWithValue(command, "@StateGross6", StateGross6);
                            SqlHelper.AddWithValue(command, "@StateGross7", StateGross7);
                            SqlHelper.AddWithValue(command, "@StateGross8", StateGross8);
                            SqlHelper.AddWithValue(command, "@StateGross9", StateGross9);
                            SqlHelper.AddWithValue(command, "@StateGross10", StateGross10);
                            SqlHelper.AddWithValue(command, "@TaxState1", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState1));
                            SqlHelper.AddWithValue(command, "@TaxState2", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState2));
                            SqlHelper.AddWithValue(command, "@TaxState3", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState3));
                            SqlHelper.AddWithValue(command, "@TaxState4", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState4));
                            SqlHelper.AddWithValue(command, "@TaxState5", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState5));
                            SqlHelper.AddWithValue(command, "@TaxState6", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState6));
                            SqlHelper.AddWithValue(command, "@TaxState7", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState7));
                            SqlHelper.AddWithValue(command, "@TaxState8", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState8));
                            SqlHelper.AddWithValue(command, "@TaxState9", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState9));
                            SqlHelper.AddWithValue(command, "@TaxState10", SqlDbType.Char, 5, EvalSqlString(false, true, TaxState10));
                            SqlHelper.AddWithValue(command, "@SWHTax1", SWHTax1);
                            SqlHelper.AddWithValue(command, "@SWHTax2", SWHTax2);
                            SqlHelper.AddWithValue(command, "@SWHTax3", SWHTax3);
                            SqlHelper.AddWithValue(command, "@SWHTax4", SWHTax4);
                            SqlHelper.AddWithValue(command, "@SWHTax5", SWHTax5);
                            SqlHelper.AddWithValue(command, "@SWHTax6", SWHTax6);
                            SqlHelper.AddWithValue(command, "@SWHTax7", SWHTax7);
                            SqlHelper.AddWithValue(command, "@SWHTax8", SWHTax8);
                            SqlHelper.AddWithValue(command, "@SWHTax9", SWHTax9);
                            SqlHelper.AddWithValue(command, "@SWHTax10", SWHTax10);
                            SqlHelper.AddWithValue(command, "@PercSubAct1", PercSubAct1);
                            SqlHelper.AddWithValue(command, "@PercSubAct2", PercSubAct2);
                            SqlHelper.AddWithValue(command, "@PercSubAct3", PercSubAct3);
                            SqlHelper.AddWithValue(command, "@PercSubAct4", PercSubAct4);
                            SqlHelper.AddWithValue(command, "@PercSubAct5", PercSubAct5);
                            SqlHelper.AddWithValue(command, "@PercSubAct6", PercSubAct6);
                            SqlHelper.AddWithValue(command, "@PercSubAct7", PercSubAct7);
                            SqlHelper.AddWithValue(command, "@PercSubAct8", PercSubAct8);
                            SqlHelper.AddWithValue(command, "@PercSubAct9", PercSubAct9);
                            SqlHelper.AddWithValue(command, "@PercSubAct10", PercSubAct10);
                            SqlHelper.AddWithValue(command, "@MiscExemptState1", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState1));
                            SqlHelper.AddWithValue(command, "@MiscExemptState2", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState2));
                            SqlHelper.AddWithValue(command, "@MiscExemptState3", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState3));
                            SqlHelper.AddWithValue(command, "@MiscExemptState4", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState4));
                            SqlHelper.AddWithValue(command, "@MiscExemptState5", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState5));
                            SqlHelper.AddWithValue(command, "@MiscExemptState6", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState6));
                            SqlHelper.AddWithValue(command, "@MiscExemptState7", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState7));
                            SqlHelper.AddWithValue(command, "@MiscExemptState8", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState8));
                            SqlHelper.AddWithValue(command, "@MiscExemptState9", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState9));
                            SqlHelper.AddWithValue(command, "@MiscExemptState10", SqlDbType.Char, 20, EvalSqlString(false, true, MiscExemptState10));
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct1", MiscNetDeduct1);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct2", MiscNetDeduct2);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct3", MiscNetDeduct3);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct4", MiscNetDeduct4);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct5", MiscNetDeduct5);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct6", MiscNetDeduct6);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct7", MiscNetDeduct7);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct8", MiscNetDeduct8);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct9", MiscNetDeduct9);
                            SqlHelper.AddWithValue(command, "@MiscNetDeduct10", MiscNetDeduct10);
                            SqlHelper.AddWithValue(command, "@DeductionNo1", DeductionNo1);
                            SqlHelper.AddWithValue(command, "@DeductionNo2", DeductionNo2);
                            SqlHelper.AddWithValue(command, "@DeductionNo3", DeductionNo3);
                            SqlHelper.AddWithValue(command, "@DeductionNo4", DeductionNo4);
                            SqlHelper.AddWithValue(command, "@DeductionNo5", DeductionNo5);
                            SqlHelper.AddWithValue(command, "@DeductionNo6", DeductionNo6);
                            SqlHelper.AddWithValue(command, "@DeductionNo7", DeductionNo7);
                            SqlHelper.AddWithValue(command, "@DeductionNo8", DeductionNo8);
                            SqlHelper.AddWithValue(command, "@DeductionNo9", DeductionNo9);
                            SqlHelper.AddWithValue(command, "@DeductionNo10", DeductionNo10);
                            SqlHelper.AddWithValue(command, "@DeptSeqNum", DeptSeqNum);

                            // The identity of the new row is returned on the SQL response as
                            // Identity.
                            SqlResponse response3 = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
                            response.AddResult("Save", response3);
                            if (!response3.IsError)
                            {
                                // Example: the insert returns identity 517. SysID becomes 517,
                                // Refresh selects WHERE [SysID]=@SysID with 517 and fills the
                                // snapshot and audit columns, and ExistsInDatabase is now true, so
                                // the next Save updates that row.
                                SysID = response3.Identity;
                                Refresh();
                            }

                            // PostSave runs after the insert whether it succeeded or failed.
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and turned into a result on the response instead of being
                // rethrown to the caller.
                LOG.Error(exception);
                // When the failure came before either branch built a response, one is created
                // here. Its operation is chosen from SysID at that moment, so a failure after an
                // insert assigned SysID is recorded as an Update.
                if (response == null)
                    response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", exception);
            }
            // The response is non-null on every path: each branch creates it before any SQL, and
            // the catch creates it if it is still missing.
            return response;
        }

        /// <summary>
        /// See AbstractBaseModel.cs for description of this method.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public override bool Refresh()
        {
            bool success = false;

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Refresh selects by the current SysID property. On an unsaved instance that
                    // is 0, which normally finds no row.
                    command.CommandText = BASE_QUERY + "WHERE [" + CN_SysID + "]=@" + CN_SysID + "";
                    SqlHelper.AddWithValue(command, "@SysID", SysID);
                    using (SqlDataReader rs = command.ExecuteReader())
                    {
                        // Only the first row is used. When no row is found, every field is left as
                        // it was and the method returns false.
                        if (rs.Read())
                        {
                            // Init overwrites both properties and snapshot, so unsaved edits are
                            // discarded. AddOnInit is not called on this path.
                            Init(rs);
                            success = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // If Init throws partway, the fields assigned before the failure keep their new
                // values while later fields keep the old ones.
                LOG.Error(exception);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Gets a PayHistMulti with the given ID.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public static PayHistMulti Get(int SysID)
        {
            // The result stays null unless a row is found.
            PayHistMulti payhistmulti = null;

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Same select as Refresh, but the instance is built fresh through the reader
                    // constructor, so AddOnInit(false) runs on it.
                    command.CommandText = BASE_QUERY + "WHERE [" + CN_SysID + "]=@" + CN_SysID + "";
                    SqlHelper.AddWithValue(command, "@SysID", SysID);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // SysID is the row identity, so at most one row is expected; only the
                        // first row read is used.
                        if (reader.Read())
                        {
                            payhistmulti = new PayHistMulti(reader);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // Null is returned both for a missing id and for a database error, so the caller
                // cannot tell the two apart; errors appear only in the log.
                payhistmulti = null;
            }
            return payhistmulti;
        }

        /// <summary>
        /// Gets all PayHistMulti with the given IDs.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public static List<PayHistMulti> Get(List<int> SysID)
        {
            // The list starts empty, so a query that finds no rows returns an empty list, not
            // null.
            List<PayHistMulti> payhistmultis = new List<PayHistMulti>();

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause completes the text after the trailing WHERE, using
                    // the [SysID] column, the @Param prefix and the id list; how it handles an
                    // empty list is decided there.
                    SqlHelper.AddSqlInClause(command, "@Param", "[" + CN_SysID + "]", SysID, false, false);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // There is no ORDER BY, so the rows come back in whatever order the server
                        // returns them, and ids with no row are simply missing from the result.
                        while (reader.Read())
                        {
                            payhistmultis.Add(new PayHistMulti(reader));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // On any exception, rows already read are thrown away and an empty list is
                // returned.
                payhistmultis = new List<PayHistMulti>();
            }
            return payhistmultis;
        }

        /// <summary>
        /// See AbstractBaseModel.cs for description of this method.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public void ResetFromCached()
        {
            // Every property, including audit and SysID, is restored from its snapshot, undoing
            // edits made by setters, Merge or the array Set methods. Example: StateGross1 edited
            // from 100 to 250 without saving returns to 100, and a following Save sends nothing
            // for it.
            SeqNum = _seqNum;
            PayDate = _payDate;
            EarningsState1 = _earningsState1;
            EarningsState2 = _earningsState2;
            EarningsState3 = _earningsState3;
            EarningsState4 = _earningsState4;
            EarningsState5 = _earningsState5;
            EarningsState6 = _earningsState6;
            EarningsState7 = _earningsState7;
            EarningsState8 = _earningsState8;
            EarningsState9 = _earningsState9;
            EarningsState10 = _earningsState10;
            StateGross1 = _stateGross1;
            StateGross2 = _stateGross2;
            StateGross3 = _stateGross3;
            StateGross4 = _stateGross4;
            StateGross5 = _stateGross5;
            StateGross6 = _stateGross6;
            StateGross7 = _stateGross7;
            StateGross8 = _stateGross8;
            StateGross9 = _stateGross9;
            StateGross10 = _stateGross10;
            TaxState1 = _taxState1;
            TaxState2 = _taxState2;
            TaxState3 = _taxState3;
            TaxState4 = _taxState4;
            TaxState5 = _taxState5;
            TaxState6 = _taxState6;
            TaxState7 = _taxState7;
            TaxState8 = _taxState8;
            TaxState9 = _taxState9;
            TaxState10 = _taxState10;
            SWHTax1 = _sWHTax1;
            SWHTax2 = _sWHTax2;
            SWHTax3 = _sWHTax3;
            SWHTax4 = _sWHTax4;
            SWHTax5 = _sWHTax5;
            SWHTax6 = _sWHTax6;
            SWHTax7 = _sWHTax7;
            SWHTax8 = _sWHTax8;
            SWHTax9 = _sWHTax9;
            SWHTax10 = _sWHTax10;
            PercSubAct1 = _percSubAct1;
            PercSubAct2 = _percSubAct2;
            PercSubAct3 = _percSubAct3;
            PercSubAct4 = _percSubAct4;
            PercSubAct5 = _percSubAct5;
            PercSubAct6 = _percSubAct6;
            PercSubAct7 = _percSubAct7;
            PercSubAct8 = _percSubAct8;
            PercSubAct9 = _percSubAct9;
            PercSubAct10 = _percSubAct10;
            MiscExemptState1 = _miscExemptState1;
            MiscExemptState2 = _miscExemptState2;
            MiscExemptState3 = _miscExemptState3;
            MiscExemptState4 = _miscExemptState4;
            MiscExemptState5 = _miscExemptState5;
            MiscExemptState6 = _miscExemptState6;
            MiscExemptState7 = _miscExemptState7;
            MiscExemptState8 = _miscExemptState8;
            MiscExemptState9 = _miscExemptState9;
            MiscExemptState10 = _miscExemptState10;
            MiscNetDeduct1 = _miscNetDeduct1;
            MiscNetDeduct2 = _miscNetDeduct2;
            MiscNetDeduct3 = _miscNetDeduct3;
            MiscNetDeduct4 = _miscNetDeduct4;
            MiscNetDeduct5 = _miscNetDeduct5;
            MiscNetDeduct6 = _miscNetDeduct6;
            MiscNetDeduct7 = _miscNetDeduct7;
            MiscNetDeduct8 = _miscNetDeduct8;
            MiscNetDeduct9 = _miscNetDeduct9;
            MiscNetDeduct10 = _miscNetDeduct10;
            DeductionNo1 = _deductionNo1;
            DeductionNo2 = _deductionNo2;
            DeductionNo3 = _deductionNo3;
            DeductionNo4 = _deductionNo4;
            DeductionNo5 = _deductionNo5;
            DeductionNo6 = _deductionNo6;
            DeductionNo7 = _deductionNo7;
            DeductionNo8 = _deductionNo8;
            DeductionNo9 = _deductionNo9;
            DeductionNo10 = _deductionNo10;
            DeptSeqNum = _deptSeqNum;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            // SysID is restored too. After a successful Delete both copies are 0, so the reset
            // keeps the instance marked as new.
            SysID = _sysID;
        }

        /// <summary>
        /// See AbstractBaseModel.cs for description of this method.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 12/11/2017. DO NOT MODIFY.
        /// </remarks>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created before the try, so the catch can always attach an exception
            // to it.
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Delete runs no PreSave; validation with ModelOperation.Delete is the only
                    // step before the statement.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    // When validation reports an error, no DELETE runs and PostDelete is not
                    // called.
                    if (!response.IsError)
                    {
                        // The row is matched by SysID alone. Unlike the update, no
                        // LastChangedDateTime condition is added, so the row is deleted even if it
                        // changed since it was read.
                        command.CommandText = "DELETE FROM [dbo].[PayHistMulti] WHERE [" + CN_SysID + "]=@" + CN_SysID + "";
                        SqlHelper.AddWithValue(command, "@SysID", SysID);

                        // The delete result is added to the response under the key "Delete".
                        SqlResponse response2 = SqlHelper.ExecuteDeleteWithErrorReporting(command);
                        response.AddResult("Delete", response2);

                        // PostDelete runs before the success check, so it sees the instance with
                        // its SysID still set, whether or not the delete worked.
                        PostDelete(response);
                        if (!response2.IsError)
                        {
                            // On success, the identity and audit values are cleared in both
                            // copies, while every data column keeps its value. ExistsInDatabase is
                            // now false, so calling Save again inserts those values as a new row
                            // with a new SysID.
                            SysID = _sysID = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Delete failures are logged and recorded on the response; the instance keeps its
                // SysID.
                LOG.Error(exception);
                response.AddResult("Delete", exception);
            }
            return response;
        }

        // See AbstractBaseModel.cs for description of this method.
        public override String ToString()
        {
            // Returns the fixed text "PayHistMulti" for every instance; DefaultFriendlyIdentity is
            // what carries the id.
            return "PayHistMulti";
        }

        // See AbstractBaseModel.cs for description of this method.
        public override bool Equals(object obj)
        {
            // Equality is by SysID alone. Two different unsaved instances both have SysID 0 and so
            // compare equal, while two loads of row 42 with different edits also compare equal.
            return obj != null && obj is PayHistMulti && (((PayHistMulti)obj).SysID == SysID);
        }

        // See AbstractBaseModel.cs for description of this method.
        public override int GetHashCode()
        {
            // The hash follows SysID, so it changes when Save assigns an identity or Delete clears
            // it. An instance stored as a dictionary key or in a hash set before that change is no
            // longer found under its new hash.
            return SysID.GetHashCode();
        }

        /// <summary>
        /// Builds a new array on each call, so writing to it does not touch the properties. Index i
        /// holds DeductionNo(i+1).
        /// </summary>
        public int[] GetDeductionSeqNums() {

            return new int[] {DeductionNo1, DeductionNo2, DeductionNo3, DeductionNo4, DeductionNo5, DeductionNo6, DeductionNo7, DeductionNo8, DeductionNo9, DeductionNo10};
        }

        /// <summary>
        /// Writes only the properties and leaves the snapshot alone, so the new numbers go to the
        /// database on the next Save.
        /// </summary>
        public void SetDeductionSeqNums(int[] deductionSeqNums)
        {
            // A null array sets all ten slots to 0 instead of throwing.
            if (deductionSeqNums != null)
            {
                // The array needs at least ten elements, and elements past index 9 are ignored. A
                // shorter array throws IndexOutOfRangeException at its first missing index, after
                // the earlier slots have already been assigned.
                DeductionNo1 = deductionSeqNums[0];
                DeductionNo2 = deductionSeqNums[1];
                DeductionNo3 = deductionSeqNums[2];
                DeductionNo4 = deductionSeqNums[3];
                DeductionNo5 = deductionSeqNums[4];
                DeductionNo6 = deductionSeqNums[5];
                DeductionNo7 = deductionSeqNums[6];
                DeductionNo8 = deductionSeqNums[7];
                DeductionNo9 = deductionSeqNums[8];
                DeductionNo10 = deductionSeqNums[9];
            }
            else
            {
                DeductionNo1 = 0;
                DeductionNo2 = 0;
                DeductionNo3 = 0;
                DeductionNo4 = 0;
                DeductionNo5 = 0;
                DeductionNo6 = 0;
                DeductionNo7 = 0;
                DeductionNo8 = 0;
                DeductionNo9 = 0;
                DeductionNo10 = 0;
            }
        }
        
        /// <summary>
        /// Each slot is trimmed, which strips any padding the fixed-length Char values may carry. A
        /// null slot property, possible only through a setter or a null array element, throws here.
        /// </summary>
        public string[] GetEarningsStates()
        {

            // Slot n is returned at index n-1.
            return new string[] { EarningsState1.Trim(), EarningsState2.Trim(), EarningsState3.Trim(), EarningsState4.Trim(), EarningsState5.Trim(), EarningsState6.Trim(), EarningsState7.Trim(), EarningsState8.Trim(), EarningsState9.Trim(), EarningsState10.Trim() };
        }

        /// <summary>
        /// Values are stored as given, without trimming. A null array sets every slot to
        /// string.Empty.
        /// </summary>
        public void SetEarningsStates(string[] earningsStates)
        {
            if (earningsStates != null)
            {
                // Example of a round trip: a stored "CA   " comes back from GetEarningsStates as
                // "CA"; passing that array back here sets "CA", which now differs from the
                // snapshot, so Save writes the slot even though the state did not change.
                EarningsState1 = earningsStates[0];
                EarningsState2 = earningsStates[1];
                EarningsState3 = earningsStates[2];
                EarningsState4 = earningsStates[3];
                EarningsState5 = earningsStates[4];
                EarningsState6 = earningsStates[5];
                EarningsState7 = earningsStates[6];
                EarningsState8 = earningsStates[7];
                EarningsState9 = earningsStates[8];
                EarningsState10 = earningsStates[9];
            }
            else
            {
                EarningsState1 = string.Empty;
                EarningsState2 = string.Empty;
                EarningsState3 = string.Empty;
                EarningsState4 = string.Empty;
                EarningsState5 = string.Empty;
                EarningsState6 = string.Empty;
                EarningsState7 = string.Empty;
                EarningsState8 = string.Empty;
                EarningsState9 = string.Empty;
                EarningsState10 = string.Empty;
            }
        }

        /// <summary>
        /// New array of the ten SWHTax amounts, with slot n at index n-1.
        /// </summary>
        public double[] GetStateWithheldTaxes() {

            return new double[] { SWHTax1, SWHTax2, SWHTax3, SWHTax4, SWHTax5, SWHTax6, SWHTax7, SWHTax8, SWHTax9, SWHTax10 };
        }

        /// <summary>
        /// Same contract as the other array Set methods: null sets every slot to 0, and any
        /// non-null array needs at least ten elements.
        /// </summary>
        public void SetStateWithheldTaxes(double[] stateWithheldTaxes)
        {
            if (stateWithheldTaxes != null)
            {
                // Only the properties change, so Save sees a difference from the snapshot for
                // every amount that was actually altered.
                SWHTax1 = stateWithheldTaxes[0];
                SWHTax2 = stateWithheldTaxes[1];
                SWHTax3 = stateWithheldTaxes[2];
                SWHTax4 = stateWithheldTaxes[3];
                SWHTax5 = stateWithheldTaxes[4];
                SWHTax6 = stateWithheldTaxes[5];
                SWHTax7 = stateWithheldTaxes[6];
                SWHTax8 = stateWithheldTaxes[7];
                SWHTax9 = stateWithheldTaxes[8];
                SWHTax10 = stateWithheldTaxes[9];
            }
            else
            {
                SWHTax1 = 0;
                SWHTax2 = 0;
                SWHTax3 = 0;
                SWHTax4 = 0;
                SWHTax5 = 0;
                SWHTax6 = 0;
                SWHTax7 = 0;
                SWHTax8 = 0;
                SWHTax9 = 0;
                SWHTax10 = 0;
            }
        }

        /// <summary>
        /// New array of the ten StateGross amounts, in slot order.
        /// </summary>
        public double[] GetEarningsStateGrosses()
        {

            return new double[] { StateGross1, StateGross2, StateGross3, StateGross4, StateGross5, StateGross6, StateGross7, StateGross8, StateGross9, StateGross10 };
        }

        /// <summary>
        /// Null sets all ten amounts to 0; otherwise indexes 0 to 9 map to StateGross1 to
        /// StateGross10.
        /// </summary>
        public void SetEarningsStateGrosses(double[] stateGrosses)
        {
            if (stateGrosses != null)
            {
                StateGross1 = stateGrosses[0];
                StateGross2 = stateGrosses[1];
                StateGross3 = stateGrosses[2];
                StateGross4 = stateGrosses[3];
                StateGross5 = stateGrosses[4];
                StateGross6 = stateGrosses[5];
                StateGross7 = stateGrosses[6];
                StateGross8 = stateGrosses[7];
                StateGross9 = stateGrosses[8];
                StateGross10 = stateGrosses[9];
            }
            else
            {
                StateGross1 = 0;
                StateGross2 = 0;
                StateGross3 = 0;
                StateGross4 = 0;
                StateGross5 = 0;
                StateGross6 = 0;
                StateGross7 = 0;
                StateGross8 = 0;
                StateGross9 = 0;
                StateGross10 = 0;
            }
        }

        /// <summary>
        /// Returns the ten TaxState slots trimmed, with the same null caveat as GetEarningsStates.
        /// </summary>
        public string[] GetTaxStates()
        {

            return new string[] { TaxState1.Trim(), TaxState2.Trim(), TaxState3.Trim(), TaxState4.Trim(), TaxState5.Trim(), TaxState6.Trim(), TaxState7.Trim(), TaxState8.Trim(), TaxState9.Trim(), TaxState10.Trim() };
        }

        /// <summary>
        /// Stores the strings untrimmed, or string.Empty in every slot when the array is null.
        /// </summary>
        public void SetTaxStates(string[] taxStates)
        {
            if (taxStates != null)
            {
                TaxState1 = taxStates[0];
                TaxState2 = taxStates[1];
                TaxState3 = taxStates[2];
                TaxState4 = taxStates[3];
                TaxState5 = taxStates[4];
                TaxState6 = taxStates[5];
                TaxState7 = taxStates[6];
                TaxState8 = taxStates[7];
                TaxState9 = taxStates[8];
                TaxState10 = taxStates[9];
            }
            else
            {
                TaxState1 = string.Empty;
                TaxState2 = string.Empty;
                TaxState3 = string.Empty;
                TaxState4 = string.Empty;
                TaxState5 = string.Empty;
                TaxState6 = string.Empty;
                TaxState7 = string.Empty;
                TaxState8 = string.Empty;
                TaxState9 = string.Empty;
                TaxState10 = string.Empty;
            }
        }

        /// <summary>
        /// New array of the ten PercSubAct bytes, with slot n at index n-1.
        /// </summary>
        public byte[] GetPercentageTaxRateSubAccountCodes()
        {

            return new byte[] { PercSubAct1, PercSubAct2, PercSubAct3, PercSubAct4, PercSubAct5, PercSubAct6, PercSubAct7, PercSubAct8, PercSubAct9, PercSubAct10 };
        }

        /// <summary>
        /// Null sets every PercSubAct slot to 0; a non-null array needs at least ten elements.
        /// </summary>
        public void SetPercentageTaxRateSubAccountCodes(byte[] percentageTaxRatesSubAccountCodes)
        {
            if (percentageTaxRatesSubAccountCodes != null)
            {
                PercSubAct1 = percentageTaxRatesSubAccountCodes[0];
                PercSubAct2 = percentageTaxRatesSubAccountCodes[1];
                PercSubAct3 = percentageTaxRatesSubAccountCodes[2];
                PercSubAct4 = percentageTaxRatesSubAccountCodes[3];
                PercSubAct5 = percentageTaxRatesSubAccountCodes[4];
                PercSubAct6 = percentageTaxRatesSubAccountCodes[5];
                PercSubAct7 = percentageTaxRatesSubAccountCodes[6];
                PercSubAct8 = percentageTaxRatesSubAccountCodes[7];
                PercSubAct9 = percentageTaxRatesSubAccountCodes[8];
                PercSubAct10 = percentageTaxRatesSubAccountCodes[9];
            }
            else
            {
                PercSubAct1 = 0;
                PercSubAct2 = 0;
                PercSubAct3 = 0;
                PercSubAct4 = 0;
                PercSubAct5 = 0;
                PercSubAct6 = 0;
                PercSubAct7 = 0;
                PercSubAct8 = 0;
                PercSubAct9 = 0;
                PercSubAct10 = 0;
            }
        }

        /// <summary>
        /// New array of the ten MiscNetDeduct bytes, with slot n at index n-1.
        /// </summary>
        public byte[] GetMiscellaneousNetDeduction()
        {

            return new byte[] { MiscNetDeduct1, MiscNetDeduct2, MiscNetDeduct3, MiscNetDeduct4, MiscNetDeduct5, MiscNetDeduct6, MiscNetDeduct7, MiscNetDeduct8, MiscNetDeduct9, MiscNetDeduct10 };
        }

        /// <summary>
        /// Null sets every MiscNetDeduct slot to 0; a non-null array needs at least ten elements.
        /// </summary>
        public void SetMiscellaneousNetDeduction(byte[] miscellaneousNetDeduction)
        {
            if (miscellaneousNetDeduction != null)
            {
                MiscNetDeduct1 = miscellaneousNetDeduction[0];
                MiscNetDeduct2 = miscellaneousNetDeduction[1];
                MiscNetDeduct3 = miscellaneousNetDeduction[2];
                MiscNetDeduct4 = miscellaneousNetDeduction[3];
                MiscNetDeduct5 = miscellaneousNetDeduction[4];
                MiscNetDeduct6 = miscellaneousNetDeduction[5];
                MiscNetDeduct7 = miscellaneousNetDeduction[6];
                MiscNetDeduct8 = miscellaneousNetDeduction[7];
                MiscNetDeduct9 = miscellaneousNetDeduction[8];
                MiscNetDeduct10 = miscellaneousNetDeduction[9];
            }
            else
            {
                MiscNetDeduct1 = 0;
                MiscNetDeduct2 = 0;
                MiscNetDeduct3 = 0;
                MiscNetDeduct4 = 0;
                MiscNetDeduct5 = 0;
                MiscNetDeduct6 = 0;
                MiscNetDeduct7 = 0;
                MiscNetDeduct8 = 0;
                MiscNetDeduct9 = 0;
                MiscNetDeduct10 = 0;
            }
        }

        /// <summary>
        /// Returns the ten MiscExemptState slots trimmed. Like the other string getters, it throws
        /// if any slot property is null.
        /// </summary>
        public string[] GetMiscellaneousExemptStates()
        {

            return new string[] { MiscExemptState1.Trim(), MiscExemptState2.Trim(), MiscExemptState3.Trim(), MiscExemptState4.Trim(), MiscExemptState5.Trim(), MiscExemptState6.Trim(), MiscExemptState7.Trim(), MiscExemptState8.Trim(), MiscExemptState9.Trim(), MiscExemptState10.Trim() };
        }

        /// <summary>
        /// Stores the strings untrimmed. Values longer than the Char(20) binding Save uses are not
        /// checked here.
        /// </summary>
        public void SetMiscellaneousExemptStates(string[] miscellaneousExemptStates)
        {
            if (miscellaneousExemptStates != null)
            {
                MiscExemptState1 = miscellaneousExemptStates[0];
                MiscExemptState2 = miscellaneousExemptStates[1];
                MiscExemptState3 = miscellaneousExemptStates[2];
                MiscExemptState4 = miscellaneousExemptStates[3];
                MiscExemptState5 = miscellaneousExemptStates[4];
                MiscExemptState6 = miscellaneousExemptStates[5];
                MiscExemptState7 = miscellaneousExemptStates[6];
                MiscExemptState8 = miscellaneousExemptStates[7];
                MiscExemptState9 = miscellaneousExemptStates[8];
                MiscExemptState10 = miscellaneousExemptStates[9];
            }
            else
            {
                MiscExemptState1 = string.Empty;
                MiscExemptState2 = string.Empty;
                MiscExemptState3 = string.Empty;
                MiscExemptState4 = string.Empty;
                MiscExemptState5 = string.Empty;
                MiscExemptState6 = string.Empty;
                MiscExemptState7 = string.Empty;
                MiscExemptState8 = string.Empty;
                MiscExemptState9 = string.Empty;
                MiscExemptState10 = string.Empty;
            }
        }

        /// <summary>
        /// Gets a PayHistMulti with the given SeqNum.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public static PayHistMulti GetBySeqNum(int SeqNum)
        {
            // The result stays null unless a row with this SeqNum is found.
            PayHistMulti payhistmulti = null;

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The filter is on [SeqNum] instead of [SysID]; the rest of the select is the
                    // same BASE_QUERY.
                    command.CommandText = BASE_QUERY + "WHERE [" + CN_SeqNum + "]=@" + CN_SeqNum + "";
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is kept. With no ORDER BY, which row that is when
                        // several share a SeqNum depends on the server.
                        if (reader.Read())
                        {
                            payhistmulti = new PayHistMulti(reader);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // As with Get, null covers both a missing SeqNum and an error.
                payhistmulti = null;
            }
            return payhistmulti;
        }

        /// <summary>
        /// Gets all PayHistMulti with the given SeqNums.
        /// </summary>
        /// <remarks>
        /// GENERATED from ZENLAVO on 2/15/2019. DO NOT MODIFY.
        /// </remarks>
        public static List<PayHistMulti> GetBySeqNum(List<int> SeqNum)
        {
            // Same pattern as Get(List<int>), with the IN condition built on [SeqNum]; every
            // matching row is returned, so one SeqNum can yield several objects.
            List<PayHistMulti> payhistmultis = new List<PayHistMulti>();

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause fills in the condition after the trailing WHERE
                    // from the SeqNum list.
                    SqlHelper.AddSqlInClause(command, "@Param", "[" + CN_SeqNum + "]", SeqNum, false, false);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            payhistmultis.Add(new PayHistMulti(reader));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                payhistmultis = new List<PayHistMulti>();
            }
            return payhistmultis;
        }

        /// <summary>
        /// Returns every row where any of the ten EarningsState columns equals the given state. An
        /// error returns an empty list, just like a search with no match.
        /// </summary>
        public static List<PayHistMulti> GetByEarningState(string state)
        {
            List<PayHistMulti> payhistmultis = new List<PayHistMulti>();

            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // The IN list is reversed here: the one parameter is tested against all ten
                    // columns, so a row matches when any slot equals it. Example: a state found in
                    // EarningsState7 returns that row once, even if it also appears in
                    // EarningsState2. SQL Server ignores trailing spaces when comparing strings,
                    // so a short value also matches a padded column.
                    command.CommandText = BASE_QUERY + "WHERE @earningState in (EarningsState1,EarningsState2,EarningsState3,EarningsState4,EarningsState5, EarningsState6, EarningsState7, EarningsState8, EarningsState9,EarningsState10)";
                    // The state is bound without the Char typing or EvalSqlString processing that
                    // Save applies.
                    SqlHelper.AddWithValue(command, "@earningState", state);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Every matching row is added, in server order.
                        while (reader.Read())
                        {
                            payhistmultis.Add(new PayHistMulti(reader));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Error(exception);
                // On an exception, rows already read are discarded and an empty list is returned.
                payhistmultis = new List<PayHistMulti>();
            }
            return payhistmultis;
        }
    }
}
