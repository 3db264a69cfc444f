/*
 * Maps one row of the StorSpec table onto an object, and reads, inserts, updates and deletes that
 * row through parameterized SQL Server commands. Each column is held twice: a public property that
 * callers edit, and a private cached field holding the value last loaded from the database. The
 * constructors and Init fill both copies, while Merge and callers change only the properties. Save
 * compares the two copies to build an UPDATE that lists only the changed columns, or inserts every
 * editable column when SeqNum is 0. After a successful write, Refresh re-reads the row through
 * Init so both copies match the database again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Zenlavo.Utility;
using Zenlavo.Database;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /*  Model for  table STORSPEC.
     */

    /// <summary>
    /// StorSpec Data Model.
    /// </summary>
    public class StorSpec : AbstractModel
    {
        /// <summary>
        /// Shared logger for the class. Save, Refresh, both Get overloads and Delete each log any
        /// exception they catch here and then turn it into a return value instead of rethrowing it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(StorSpec).FullName);

        #region Database Table and Column Names.

        /// <summary>
        /// STORSPEC table name.
        /// </summary>
        public static readonly string TABLE = "StorSpec";

        /// <summary>
        /// SEQNUM column name.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// PRODTYPE column name.
        /// </summary>
        public static readonly string CN_ProdType = "ProdType";

        /// <summary>
        /// PRICELISTSEQNUM column name.
        /// </summary>
        public static readonly string CN_PriceListSeqnum = "PriceListSeqnum";

        /// <summary>
        /// PRICE1 column name.
        /// </summary>
        public static readonly string CN_Price1 = "Price1";

        /// <summary>
        /// PRICE2 column name.
        /// </summary>
        public static readonly string CN_Price2 = "Price2";

        /// <summary>
        /// PRICE3 column name.
        /// </summary>
        public static readonly string CN_Price3 = "Price3";

        /// <summary>
        /// PRICE4 column name.
        /// </summary>
        public static readonly string CN_Price4 = "Price4";

        /// <summary>
        /// PRICE5 column name.
        /// </summary>
        public static readonly string CN_Price5 = "Price5";

        /// <summary>
        /// PRICE6 column name.
        /// </summary>
        public static readonly string CN_Price6 = "Price6";

        /// <summary>
        /// COMM1 column name.
        /// </summary>
        public static readonly string CN_Comm1 = "Comm1";

        /// <summary>
        /// COMM2 column name.
        /// </summary>
        public static readonly string CN_Comm2 = "Comm2";

        /// <summary>
        /// COMM3 column name.
        /// </summary>
        public static readonly string CN_Comm3 = "Comm3";

        /// <summary>
        /// COMM4 column name.
        /// </summary>
        public static readonly string CN_Comm4 = "Comm4";

        /// <summary>
        /// COMM5 column name.
        /// </summary>
        public static readonly string CN_Comm5 = "Comm5";

        /// <summary>
        /// COMM6 column name.
        /// </summary>
        public static readonly string CN_Comm6 = "Comm6";

        /// <summary>
        /// ROUNDCENT column name.
        /// </summary>
        public static readonly string CN_RoundCent = "RoundCent";

        /// <summary>
        /// ROUNDDOLLAR column name.
        /// </summary>
        public static readonly string CN_RoundDollar = "RoundDollar";

        /// <summary>
        /// ROUNDDOLLARSHIGH column name.
        /// </summary>
        public static readonly string CN_RoundDollarsHigh = "RoundDollarsHigh";

        /// <summary>
        /// ROUNDDOLLARSLOW column name.
        /// </summary>
        public static readonly string CN_RoundDollarsLow = "RoundDollarsLow";

        /// <summary>
        /// ROUNDCENTSHIGH column name.
        /// </summary>
        public static readonly string CN_RoundCentsHigh = "RoundCentsHigh";

        /// <summary>
        /// ROUNDCENTSLOW column name.
        /// </summary>
        public static readonly string CN_RoundCentsLow = "RoundCentsLow";

        /// <summary>
        /// ROUNDTODOLLARREG column name.
        /// </summary>
        public static readonly string CN_RoundToDollarReg = "RoundToDollarReg";

        /// <summary>
        /// ROUNDTOCENTREG column name.
        /// </summary>
        public static readonly string CN_RoundToCentReg = "RoundToCentReg";

        /// <summary>
        /// FORMULA1 column size.
        /// </summary>
        public static readonly int FORMULA1_SIZE = 50;
        /// <summary>
        /// FORMULA1 column name.
        /// </summary>
        public static readonly string CN_Formula1 = "Formula1";

        /// <summary>
        /// FORMULA2 column size.
        /// </summary>
        public static readonly int FORMULA2_SIZE = 50;
        /// <summary>
        /// FORMULA2 column name.
        /// </summary>
        public static readonly string CN_Formula2 = "Formula2";

        /// <summary>
        /// FORMULA3 column size.
        /// </summary>
        public static readonly int FORMULA3_SIZE = 50;
        /// <summary>
        /// FORMULA3 column name.
        /// </summary>
        public static readonly string CN_Formula3 = "Formula3";

        /// <summary>
        /// FORMULA4 column size.
        /// </summary>
        public static readonly int FORMULA4_SIZE = 50;
        /// <summary>
        /// FORMULA4 column name.
        /// </summary>
        public static readonly string CN_Formula4 = "Formula4";

        /// <summary>
        /// FORMULA5 column size.
        /// </summary>
        public static readonly int FORMULA5_SIZE = 50;
        /// <summary>
        /// FORMULA5 column name.
        /// </summary>
        public static readonly string CN_Formula5 = "Formula5";

        /// <summary>
        /// FORMULA6 column size.
        /// </summary>
        public static readonly int FORMULA6_SIZE = 50;
        /// <summary>
        /// FORMULA6 column name.
        /// </summary>
        public static readonly string CN_Formula6 = "Formula6";

        /// <summary>
        /// BLANK1 column size.
        /// </summary>
        public static readonly int BLANK1_SIZE = 25;
        /// <summary>
        /// BLANK1 column name.
        /// </summary>
        public static readonly string CN_Blank1 = "Blank1";

        /// <summary>
        /// BLANK2 column name.
        /// </summary>
        public static readonly string CN_Blank2 = "Blank2";

        /// <summary>
        /// BLANK3 column name.
        /// </summary>
        public static readonly string CN_Blank3 = "Blank3";

        /// <summary>
        /// BLANK4 column size.
        /// </summary>
        public static readonly int BLANK4_SIZE = 29;
        /// <summary>
        /// BLANK4 column name.
        /// </summary>
        public static readonly string CN_Blank4 = "Blank4";

        /// <summary>
        /// ROUND column name.
        /// </summary>
        public static readonly string CN_Round = "Round";

        /// <summary>
        /// PRIVATE_STYLE column size.
        /// </summary>
        public static readonly int PRIVATE_STYLE_SIZE = 80;
        /// <summary>
        /// PRIVATE_STYLE column name.
        /// </summary>
        public static readonly string CN_Private_Style = "Private_Style";

        /// <summary>
        /// REORDERLEVEL column name.
        /// </summary>
        public static readonly string CN_ReOrderLevel = "ReOrderLevel";

        /// <summary>
        /// REORDERQTY column name.
        /// </summary>
        public static readonly string CN_ReorderQty = "ReorderQty";

        /// <summary>
        /// STORE_CODE column name.
        /// </summary>
        public static readonly string CN_Store_Code = "Store_Code";

        /// <summary>
        /// PRICE7 column name.
        /// </summary>
        public static readonly string CN_Price7 = "Price7";

        /// <summary>
        /// PRICE8 column name.
        /// </summary>
        public static readonly string CN_Price8 = "Price8";

        /// <summary>
        /// PRICE9 column name.
        /// </summary>
        public static readonly string CN_Price9 = "Price9";

        /// <summary>
        /// PRICE10 column name.
        /// </summary>
        public static readonly string CN_Price10 = "Price10";

        /// <summary>
        /// PRICE11 column name.
        /// </summary>
        public static readonly string CN_Price11 = "Price11";

        /// <summary>
        /// PRICE12 column name.
        /// </summary>
        public static readonly string CN_Price12 = "Price12";

        /// <summary>
        /// FORMULA7 column size.
        /// </summary>
        public static readonly int FORMULA7_SIZE = 50;
        /// <summary>
        /// FORMULA7 column name.
        /// </summary>
        public static readonly string CN_Formula7 = "Formula7";

        /// <summary>
        /// FORMULA8 column size.
        /// </summary>
        public static readonly int FORMULA8_SIZE = 50;
        /// <summary>
        /// FORMULA8 column name.
        /// </summary>
        public static readonly string CN_Formula8 = "Formula8";

        /// <summary>
        /// FORMULA9 column size.
        /// </summary>
        public static readonly int FORMULA9_SIZE = 50;
        /// <summary>
        /// FORMULA9 column name.
        /// </summary>
        public static readonly string CN_Formula9 = "Formula9";

        /// <summary>
        /// FORMULA10 column size.
        /// </summary>
        public static readonly int FORMULA10_SIZE = 50;
        /// <summary>
        /// FORMULA10 column name.
        /// </summary>
        public static readonly string CN_Formula10 = "Formula10";

        /// <summary>
        /// FORMULA11 column size.
        /// </summary>
        public static readonly int FORMULA11_SIZE = 50;
        /// <summary>
        /// FORMULA11 column name.
        /// </summary>
        public static readonly string CN_Formula11 = "Formula11";

        /// <summary>
        /// FORMULA12 column size.
        /// </summary>
        public static readonly int FORMULA12_SIZE = 50;
        /// <summary>
        /// FORMULA12 column name.
        /// </summary>
        public static readonly string CN_Formula12 = "Formula12";

        /// <summary>
        /// COMM7 column name.
        /// </summary>
        public static readonly string CN_Comm7 = "Comm7";

        /// <summary>
        /// COMM8 column name.
        /// </summary>
        public static readonly string CN_Comm8 = "Comm8";

        /// <summary>
        /// COMM9 column name.
        /// </summary>
        public static readonly string CN_Comm9 = "Comm9";

        /// <summary>
        /// COMM10 column name.
        /// </summary>
        public static readonly string CN_Comm10 = "Comm10";

        /// <summary>
        /// COMM11 column name.
        /// </summary>
        public static readonly string CN_Comm11 = "Comm11";

        /// <summary>
        /// COMM12 column name.
        /// </summary>
        public static readonly string CN_Comm12 = "Comm12";

        /// <summary>
        /// InsertedBy column size.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// InsertedBy column name.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// InsertedDateTime column name.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// LastChangedBy column size.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// LastChangedBy column name.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// LastChangedDateTime column name.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        #endregion Database Table and Column Names.

        #region Base Query

        /// <summary>
        /// Selects all sixty columns in a fixed order, and Init reads them by ordinal from 0
        /// (SeqNum) to 59 (LastChangedDateTime). Adding, removing or reordering a column here needs
        /// the same change in Init. The text ends with a space so callers can append WHERE
        /// directly, as Refresh and both Get overloads do. The NOLOCK table hint makes SQL Server
        /// read without taking shared locks, so a read can see uncommitted changes from other
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
            "[StorSpec].[SeqNum]," +
            "[StorSpec].[ProdType]," +
            "[StorSpec].[PriceListSeqnum]," +
            "[StorSpec].[Price1]," +
            "[StorSpec].[Price2]," +
            "[StorSpec].[Price3]," +
            "[StorSpec].[Price4]," +
            "[StorSpec].[Price5]," +
            "[StorSpec].[Price6]," +
            "[StorSpec].[Comm1]," +
            "[StorSpec].[Comm2]," +
            "[StorSpec].[Comm3]," +
            "[StorSpec].[Comm4]," +
            "[StorSpec].[Comm5]," +
            "[StorSpec].[Comm6]," +
            "[StorSpec].[RoundCent]," +
            "[StorSpec].[RoundDollar]," +
            "[StorSpec].[RoundDollarsHigh]," +
            "[StorSpec].[RoundDollarsLow]," +
            "[StorSpec].[RoundCentsHigh]," +
            "[StorSpec].[RoundCentsLow]," +
            "[StorSpec].[RoundToDollarReg]," +
            "[StorSpec].[RoundToCentReg]," +
            "[StorSpec].[Formula1]," +
            "[StorSpec].[Formula2]," +
            "[StorSpec].[Formula3]," +
            "[StorSpec].[Formula4]," +
            "[StorSpec].[Formula5]," +
            "[StorSpec].[Formula6]," +
            "[StorSpec].[Blank1]," +
            "[StorSpec].[Blank2]," +
            "[StorSpec].[Blank3]," +
            "[StorSpec].[Blank4]," +
            "[StorSpec].[Round]," +
            "[StorSpec].[Private_Style]," +
            "[StorSpec].[ReOrderLevel]," +
            "[StorSpec].[ReorderQty]," +
            "[StorSpec].[Store_Code]," +
            "[StorSpec].[Price7]," +
            "[StorSpec].[Price8]," +
            "[StorSpec].[Price9]," +
            "[StorSpec].[Price10]," +
            "[StorSpec].[Price11]," +
            "[StorSpec].[Price12]," +
            "[StorSpec].[Formula7]," +
            "[StorSpec].[Formula8]," +
            "[StorSpec].[Formula9]," +
            "[StorSpec].[Formula10]," +
            "[StorSpec].[Formula11]," +
            "[StorSpec].[Formula12]," +
            "[StorSpec].[Comm7]," +
            "[StorSpec].[Comm8]," +
            "[StorSpec].[Comm9]," +
            "[StorSpec].[Comm10]," +
            "[StorSpec].[Comm11]," +
            "[StorSpec].[Comm12]," +
            "[StorSpec].[InsertedBy]," +
            "[StorSpec].[InsertedDateTime]," +
            "[StorSpec].[LastChangedBy]," +
            "[StorSpec].[LastChangedDateTime] " +
            "FROM [dbo].[StorSpec] WITH(NOLOCK) ";

        #endregion Base Query.

        #region Cached Database Values

        /// <summary>
        /// _seqNum through _lastChangedDateTime hold one value per column. Save's update path
        /// compares each property with its field here to decide which columns to send. For that
        /// reason these fields are set only by the constructors, Init and Delete, and never by
        /// Merge or by the property setters. ResetFromCached copies them back into the properties.
        /// </summary>
        private int _seqNum;
        private string _prodType;
        private int _priceListSeqnum;
        /// <summary>
        /// Price1 to Price12 and Comm1 to Comm12 are doubles read with GetDouble, which converts
        /// nothing. Their columns must therefore be of SQL float type, or the read throws an
        /// InvalidCastException.
        /// </summary>
        private double _price1;
        private double _price2;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private double _comm1;
        private double _comm2;
        private double _comm3;
        private double _comm4;
        private double _comm5;
        private double _comm6;
        /// <summary>
        /// The four rounding flags, Blank2 and Blank3 are bool here, but Init reads them from byte
        /// columns and converts them with Utilities.ConvertType. Save passes the bool value itself
        /// back as the parameter.
        /// </summary>
        private bool _roundCent;
        private bool _roundDollar;
        private bool _roundDollarsHigh;
        private bool _roundDollarsLow;
        private double _roundCentsHigh;
        private double _roundCentsLow;
        /// <summary>
        /// RoundToDollarReg and RoundToCentReg are 16-bit and read with GetInt16, which converts
        /// nothing. Their columns must hold a smallint-sized type.
        /// </summary>
        private Int16 _roundToDollarReg;
        private Int16 _roundToCentReg;
        private string _formula1;
        private string _formula2;
        private string _formula3;
        private string _formula4;
        private string _formula5;
        private string _formula6;
        private string _blank1;
        private bool _blank2;
        private bool _blank3;
        private string _blank4;
        /// <summary>
        /// Round is held as a string, but Save sends it as Char of length 1, the same way it sends
        /// ProdType.
        /// </summary>
        private string _round;
        private string _private_Style;
        /// <summary>
        /// _reOrderLevel, _reorderQty and _store_Code are plain ints read with GetInt32. Each one
        /// is compared and written independently of the others.
        /// </summary>
        private int _reOrderLevel;
        private int _reorderQty;
        private int _store_Code;
        private double _price7;
        private double _price8;
        private double _price9;
        private double _price10;
        private double _price11;
        private double _price12;
        private string _formula7;
        private string _formula8;
        private string _formula9;
        private string _formula10;
        private string _formula11;
        private string _formula12;
        private double _comm7;
        private double _comm8;
        private double _comm9;
        private double _comm10;
        private double _comm11;
        private double _comm12;
        /// <summary>
        /// Save never writes the four audit values: neither the UPDATE nor the INSERT names their
        /// columns. Their values come from the database through Init, from the copy constructor or
        /// Merge, and from Delete, which clears them.
        /// </summary>
        private string _insertedBy;
        /// <summary>
        /// Both dates are nullable. Init reads them with SqlHelper.GetNullableDate, and null is
        /// also the value held by a new model and by a just-deleted one.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// The update's concurrency condition reads the LastChangedDateTime property, not this
        /// field. Merge and ResetFromCached, which change that property, therefore also change
        /// which row version an update will match.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        #endregion Cached Database Values

        #region StorSpec instance created (or copied from) database

        /// <summary>
        /// Constructor for a new model that doesn't exist in the database.
        /// </summary>
        public StorSpec()
        {
            // Each line sets the property and its cached field to the same default, so a new model
            // starts with no pending differences. SeqNum starts at 0, which ExistsInDatabase reads
            // as not yet inserted. Strings start empty rather than null, so the string comparisons
            // in Save and the EvalSqlString calls receive a non-null value.
            SeqNum = _seqNum = 0;
            ProdType = _prodType = "";
            PriceListSeqnum = _priceListSeqnum = 0;
            Price1 = _price1 = 0D;
            Price2 = _price2 = 0D;
            Price3 = _price3 = 0D;
            Price4 = _price4 = 0D;
            Price5 = _price5 = 0D;
            Price6 = _price6 = 0D;
            Comm1 = _comm1 = 0D;
            Comm2 = _comm2 = 0D;
            Comm3 = _comm3 = 0D;
            Comm4 = _comm4 = 0D;
            Comm5 = _comm5 = 0D;
            Comm6 = _comm6 = 0D;
            RoundCent = _roundCent = false;
            RoundDollar = _roundDollar = false;
            RoundDollarsHigh = _roundDollarsHigh = false;
            RoundDollarsLow = _roundDollarsLow = false;
            RoundCentsHigh = _roundCentsHigh = 0D;
            RoundCentsLow = _roundCentsLow = 0D;
            RoundToDollarReg = _roundToDollarReg = 0;
            RoundToCentReg = _roundToCentReg = 0;
            // The formula, blank, Round and Private_Style strings also start empty. An insert of
            // an untouched model sends these empty strings, after EvalSqlString, for every string
            // column.
            Formula1 = _formula1 = "";
            Formula2 = _formula2 = "";
            Formula3 = _formula3 = "";
            Formula4 = _formula4 = "";
            Formula5 = _formula5 = "";
            Formula6 = _formula6 = "";
            Blank1 = _blank1 = "";
            Blank2 = _blank2 = false;
            Blank3 = _blank3 = false;
            Blank4 = _blank4 = "";
            Round = _round = "";
            Private_Style = _private_Style = "";
            ReOrderLevel = _reOrderLevel = 0;
            ReorderQty = _reorderQty = 0;
            Store_Code = _store_Code = 0;
            Price7 = _price7 = 0D;
            Price8 = _price8 = 0D;
            Price9 = _price9 = 0D;
            Price10 = _price10 = 0D;
            Price11 = _price11 = 0D;
            Price12 = _price12 = 0D;
            Formula7 = _formula7 = "";
            Formula8 = _formula8 = "";
            Formula9 = _formula9 = "";
            Formula10 = _formula10 = "";
            Formula11 = _formula11 = "";
            Formula12 = _formula12 = "";
            Comm7 = _comm7 = 0D;
            Comm8 = _comm8 = 0D;
            Comm9 = _comm9 = 0D;
            Comm10 = _comm10 = 0D;
            Comm11 = _comm11 = 0D;
            Comm12 = _comm12 = 0D;
            InsertedBy = _insertedBy = "";
            // Dates start null, because an unsaved model has no insert or change time yet. If such
            // a model were updated, the WHERE clause would take its IS NULL branch.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            // AddOnInit receives true only here, for the blank default state; the other
            // constructors and Merge pass false after loading values. The reader constructor
            // chains to this one, and so does the copy constructor. AddOnInit therefore runs first
            // with true and then again with false for them, except that the copy constructor skips
            // the second call when its source is null.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor for StorSpec.
        /// </summary>
        /// <param name="storspec">StorSpec.</param>
        /// <param name="clearPrimaryKey">If true, primary key will not be copied.</param>
        public StorSpec(StorSpec storspec, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from the chained constructor in place, so the
            // result is a blank unsaved model with SeqNum 0.
            if (storspec != null)
            {
                // With clearPrimaryKey true, the default, SeqNum stays 0 and Save on the copy
                // inserts a new row. With false, the copy keeps the source key, and Save updates
                // that same row.
                if (!clearPrimaryKey) SeqNum = _seqNum = storspec.SeqNum;
                // Both copies take the source's current properties, not the source's cached
                // fields. Any unsaved edits on the source therefore become the copy's baseline. If
                // the key was kept, those edits compare as unchanged, and Save on the copy does
                // not send them.
                ProdType = _prodType = storspec.ProdType;
                PriceListSeqnum = _priceListSeqnum = storspec.PriceListSeqnum;
                Price1 = _price1 = storspec.Price1;
                Price2 = _price2 = storspec.Price2;
                Price3 = _price3 = storspec.Price3;
                Price4 = _price4 = storspec.Price4;
                Price5 = _price5 = storspec.Price5;
                Price6 = _price6 = storspec.Price6;
                Comm1 = _comm1 = storspec.Comm1;
                Comm2 = _comm2 = storspec.Comm2;
                Comm3 = _comm3 = storspec.Comm3;
                Comm4 = _comm4 = storspec.Comm4;
                Comm5 = _comm5 = storspec.Comm5;
                Comm6 = _comm6 = storspec.Comm6;
                RoundCent = _roundCent = storspec.RoundCent;
                RoundDollar = _roundDollar = storspec.RoundDollar;
                RoundDollarsHigh = _roundDollarsHigh = storspec.RoundDollarsHigh;
                RoundDollarsLow = _roundDollarsLow = storspec.RoundDollarsLow;
                RoundCentsHigh = _roundCentsHigh = storspec.RoundCentsHigh;
                RoundCentsLow = _roundCentsLow = storspec.RoundCentsLow;
                RoundToDollarReg = _roundToDollarReg = storspec.RoundToDollarReg;
                RoundToCentReg = _roundToCentReg = storspec.RoundToCentReg;
                Formula1 = _formula1 = storspec.Formula1;
                Formula2 = _formula2 = storspec.Formula2;
                Formula3 = _formula3 = storspec.Formula3;
                Formula4 = _formula4 = storspec.Formula4;
                Formula5 = _formula5 = storspec.Formula5;
                Formula6 = _formula6 = storspec.Formula6;
                Blank1 = _blank1 = storspec.Blank1;
                Blank2 = _blank2 = storspec.Blank2;
                Blank3 = _blank3 = storspec.Blank3;
                Blank4 = _blank4 = storspec.Blank4;
                Round = _round = storspec.Round;
                Private_Style = _private_Style = storspec.Private_Style;
                ReOrderLevel = _reOrderLevel = storspec.ReOrderLevel;
                ReorderQty = _reorderQty = storspec.ReorderQty;
                Store_Code = _store_Code = storspec.Store_Code;
                Price7 = _price7 = storspec.Price7;
                Price8 = _price8 = storspec.Price8;
                Price9 = _price9 = storspec.Price9;
                Price10 = _price10 = storspec.Price10;
                Price11 = _price11 = storspec.Price11;
                Price12 = _price12 = storspec.Price12;
                Formula7 = _formula7 = storspec.Formula7;
                Formula8 = _formula8 = storspec.Formula8;
                Formula9 = _formula9 = storspec.Formula9;
                Formula10 = _formula10 = storspec.Formula10;
                Formula11 = _formula11 = storspec.Formula11;
                Formula12 = _formula12 = storspec.Formula12;
                Comm7 = _comm7 = storspec.Comm7;
                Comm8 = _comm8 = storspec.Comm8;
                Comm9 = _comm9 = storspec.Comm9;
                Comm10 = _comm10 = storspec.Comm10;
                Comm11 = _comm11 = storspec.Comm11;
                Comm12 = _comm12 = storspec.Comm12;
                // Audit values are copied even when the key is cleared. The insert never writes
                // them, and a successful insert's Refresh replaces them with what the row holds.
                InsertedBy = _insertedBy = storspec.InsertedBy;
                InsertedDateTime = _insertedDateTime = storspec.InsertedDateTime;
                LastChangedBy = _lastChangedBy = storspec.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = storspec.LastChangedDateTime;

                // Runs only when a source was given, after every field has been set from it.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Constructor from DB.
        /// </summary>
        /// <param name="rs">SqlDataReader.</param>
        internal StorSpec(SqlDataReader rs)
            : this()
        {
            // Init loads both copies from the reader's current row. The caller must already have
            // called Read, as both Get overloads do, and the reader must come from BASE_QUERY so
            // the ordinals line up.
            Init(rs);
            AddOnInit(false);
        }

        #endregion StorSpec instance created (or copied) from database

        #region StorSpec instance created (or copied from) database

        /// <summary>
        /// Common initialization code that sets the primitives and object references to new
        /// objects based on the SqlDataReader for the database query.
        /// </summary>
        /// <param name="rs">SqlDataReader.</param>
        private void Init(SqlDataReader rs)
        {
            // Each column is read by its position in BASE_QUERY. Setting the property and the
            // cached field together makes the model look unchanged afterwards, which is why Save
            // calls Refresh, and through it this method, after a write. GetInt32, GetDouble,
            // GetInt16, GetByte and GetString throw on a database NULL, so every column except the
            // two dates is read as if it can never be NULL.
            SeqNum = _seqNum = rs.GetInt32(0);
            // ProdType and every later string column pass through Utilities.EvalStringIgnoreTab.
            // Its result, not the raw column text, becomes both the property and the cached value,
            // so Save compares edits against that result.
            ProdType = _prodType = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            PriceListSeqnum = _priceListSeqnum = rs.GetInt32(2);
            Price1 = _price1 = rs.GetDouble(3);
            Price2 = _price2 = rs.GetDouble(4);
            Price3 = _price3 = rs.GetDouble(5);
            Price4 = _price4 = rs.GetDouble(6);
            Price5 = _price5 = rs.GetDouble(7);
            Price6 = _price6 = rs.GetDouble(8);
            Comm1 = _comm1 = rs.GetDouble(9);
            Comm2 = _comm2 = rs.GetDouble(10);
            Comm3 = _comm3 = rs.GetDouble(11);
            Comm4 = _comm4 = rs.GetDouble(12);
            Comm5 = _comm5 = rs.GetDouble(13);
            Comm6 = _comm6 = rs.GetDouble(14);
            // The bool columns are read as bytes and converted with Utilities.ConvertType<bool>,
            // with false passed as its second argument. The same pattern repeats for RoundDollar,
            // RoundDollarsHigh, RoundDollarsLow, Blank2 and Blank3.
            RoundCent = _roundCent = Utilities.ConvertType<bool>(rs.GetByte(15), false);
            RoundDollar = _roundDollar = Utilities.ConvertType<bool>(rs.GetByte(16), false);
            RoundDollarsHigh = _roundDollarsHigh = Utilities.ConvertType<bool>(rs.GetByte(17), false);
            RoundDollarsLow = _roundDollarsLow = Utilities.ConvertType<bool>(rs.GetByte(18), false);
            RoundCentsHigh = _roundCentsHigh = rs.GetDouble(19);
            RoundCentsLow = _roundCentsLow = rs.GetDouble(20);
            // GetInt16 converts nothing, so ordinals 21 and 22 must hold a 16-bit integer type;
            // reading any other SQL type throws.
            RoundToDollarReg = _roundToDollarReg = rs.GetInt16(21);
            RoundToCentReg = _roundToCentReg = rs.GetInt16(22);
            Formula1 = _formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Formula2 = _formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            Formula3 = _formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            Formula4 = _formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            Formula5 = _formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            Formula6 = _formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            Blank1 = _blank1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
            Blank2 = _blank2 = Utilities.ConvertType<bool>(rs.GetByte(30), false);
            Blank3 = _blank3 = Utilities.ConvertType<bool>(rs.GetByte(31), false);
            Blank4 = _blank4 = Utilities.EvalStringIgnoreTab(rs.GetString(32));
            Round = _round = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            Private_Style = _private_Style = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            // Ordinals 35 to 37 are the three int columns that sit between Private_Style and
            // Price7 in BASE_QUERY.
            ReOrderLevel = _reOrderLevel = rs.GetInt32(35);
            ReorderQty = _reorderQty = rs.GetInt32(36);
            Store_Code = _store_Code = rs.GetInt32(37);
            // BASE_QUERY lists the second set of prices, formulas and commissions after Store_Code
            // rather than next to the first set. Ordinals 38 to 43 are therefore Price7 to
            // Price12, 44 to 49 are Formula7 to Formula12, and 50 to 55 are Comm7 to Comm12.
            Price7 = _price7 = rs.GetDouble(38);
            Price8 = _price8 = rs.GetDouble(39);
            Price9 = _price9 = rs.GetDouble(40);
            Price10 = _price10 = rs.GetDouble(41);
            Price11 = _price11 = rs.GetDouble(42);
            Price12 = _price12 = rs.GetDouble(43);
            Formula7 = _formula7 = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            Formula8 = _formula8 = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            Formula9 = _formula9 = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            Formula10 = _formula10 = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            Formula11 = _formula11 = Utilities.EvalStringIgnoreTab(rs.GetString(48));
            Formula12 = _formula12 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
            Comm7 = _comm7 = rs.GetDouble(50);
            Comm8 = _comm8 = rs.GetDouble(51);
            Comm9 = _comm9 = rs.GetDouble(52);
            Comm10 = _comm10 = rs.GetDouble(53);
            Comm11 = _comm11 = rs.GetDouble(54);
            Comm12 = _comm12 = rs.GetDouble(55);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(56));
            // Only the two date columns go through SqlHelper.GetNullableDate, which takes the
            // reader and the ordinal rather than being a typed getter. Ordinal 58, LastChangedBy,
            // is still read with GetString.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 57);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(58));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 59);
        }

        /// <summary>
        /// Copies the property values (not the primary key or cached values) from another StorSpec.
        /// </summary>
        /// <param name="storspec">StorSpec.</param>
        public void Merge(StorSpec storspec)
        {
            // A null argument skips the copy but still reaches AddOnInit(false) at the end.
            if (storspec != null)
            {
                // Only properties change here: SeqNum and every cached field keep their values. On
                // an existing model, the next Save sends exactly the columns whose merged value
                // differs from what was last loaded. For example, merging a model whose Price1 is
                // 9.5 into one loaded with Price1 9.0 makes Save write [Price1]=@Price1 and
                // nothing else, if every other value matches.
                ProdType = storspec.ProdType;
                PriceListSeqnum = storspec.PriceListSeqnum;
                Price1 = storspec.Price1;
                Price2 = storspec.Price2;
                Price3 = storspec.Price3;
                Price4 = storspec.Price4;
                Price5 = storspec.Price5;
                Price6 = storspec.Price6;
                Comm1 = storspec.Comm1;
                Comm2 = storspec.Comm2;
                Comm3 = storspec.Comm3;
                Comm4 = storspec.Comm4;
                Comm5 = storspec.Comm5;
                Comm6 = storspec.Comm6;
                RoundCent = storspec.RoundCent;
                RoundDollar = storspec.RoundDollar;
                RoundDollarsHigh = storspec.RoundDollarsHigh;
                RoundDollarsLow = storspec.RoundDollarsLow;
                RoundCentsHigh = storspec.RoundCentsHigh;
                RoundCentsLow = storspec.RoundCentsLow;
                RoundToDollarReg = storspec.RoundToDollarReg;
                RoundToCentReg = storspec.RoundToCentReg;
                Formula1 = storspec.Formula1;
                Formula2 = storspec.Formula2;
                Formula3 = storspec.Formula3;
                Formula4 = storspec.Formula4;
                Formula5 = storspec.Formula5;
                Formula6 = storspec.Formula6;
                Blank1 = storspec.Blank1;
                Blank2 = storspec.Blank2;
                Blank3 = storspec.Blank3;
                Blank4 = storspec.Blank4;
                Round = storspec.Round;
                Private_Style = storspec.Private_Style;
                ReOrderLevel = storspec.ReOrderLevel;
                ReorderQty = storspec.ReorderQty;
                Store_Code = storspec.Store_Code;
                Price7 = storspec.Price7;
                Price8 = storspec.Price8;
                Price9 = storspec.Price9;
                Price10 = storspec.Price10;
                Price11 = storspec.Price11;
                Price12 = storspec.Price12;
                Formula7 = storspec.Formula7;
                Formula8 = storspec.Formula8;
                Formula9 = storspec.Formula9;
                Formula10 = storspec.Formula10;
                Formula11 = storspec.Formula11;
                Formula12 = storspec.Formula12;
                Comm7 = storspec.Comm7;
                Comm8 = storspec.Comm8;
                Comm9 = storspec.Comm9;
                Comm10 = storspec.Comm10;
                Comm11 = storspec.Comm11;
                Comm12 = storspec.Comm12;
                // The audit properties are taken from the argument as well. Save never writes
                // them, but the update's WHERE clause reads LastChangedDateTime. After a merge,
                // the update therefore matches only a row whose LastChangedDateTime equals the
                // argument's value, or is NULL when the argument's value is null.
                InsertedBy = storspec.InsertedBy;
                InsertedDateTime = storspec.InsertedDateTime;
                LastChangedBy = storspec.LastChangedBy;
                LastChangedDateTime = storspec.LastChangedDateTime;
            }

            // Runs whether or not an argument was given.
            AddOnInit(false);
        }

        #region Model Properties

        /// <summary>
        /// SeqNum
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// ProdType
        /// </summary>
        public string ProdType { get; set; }

        /// <summary>
        /// PriceListSeqnum
        /// </summary>
        public int PriceListSeqnum { get; set; }

        /// <summary>
        /// Price1
        /// </summary>
        public double Price1 { get; set; }

        /// <summary>
        /// Price2
        /// </summary>
        public double Price2 { get; set; }

        /// <summary>
        /// Price3
        /// </summary>
        public double Price3 { get; set; }

        /// <summary>
        /// Price4
        /// </summary>
        public double Price4 { get; set; }

        /// <summary>
        /// Price5
        /// </summary>
        public double Price5 { get; set; }

        /// <summary>
        /// Price6
        /// </summary>
        public double Price6 { get; set; }

        /// <summary>
        /// Comm1
        /// </summary>
        public double Comm1 { get; set; }

        /// <summary>
        /// Comm2
        /// </summary>
        public double Comm2 { get; set; }

        /// <summary>
        /// Comm3
        /// </summary>
        public double Comm3 { get; set; }

        /// <summary>
        /// Comm4
        /// </summary>
        public double Comm4 { get; set; }

        /// <summary>
        /// Comm5
        /// </summary>
        public double Comm5 { get; set; }

        /// <summary>
        /// Comm6
        /// </summary>
        public double Comm6 { get; set; }

        /// <summary>
        /// RoundCent
        /// </summary>
        public bool RoundCent { get; set; }

        /// <summary>
        /// RoundDollar
        /// </summary>
        public bool RoundDollar { get; set; }

        /// <summary>
        /// RoundDollarsHigh
        /// </summary>
        public bool RoundDollarsHigh { get; set; }

        /// <summary>
        /// RoundDollarsLow
        /// </summary>
        public bool RoundDollarsLow { get; set; }

        /// <summary>
        /// RoundCentsHigh
        /// </summary>
        public double RoundCentsHigh { get; set; }

        /// <summary>
        /// RoundCentsLow
        /// </summary>
        public double RoundCentsLow { get; set; }

        /// <summary>
        /// RoundToDollarReg
        /// </summary>
        public Int16 RoundToDollarReg { get; set; }

        /// <summary>
        /// RoundToCentReg
        /// </summary>
        public Int16 RoundToCentReg { get; set; }

        /// <summary>
        /// Formula1
        /// </summary>
        public string Formula1 { get; set; }

        /// <summary>
        /// Formula2
        /// </summary>
        public string Formula2 { get; set; }

        /// <summary>
        /// Formula3
        /// </summary>
        public string Formula3 { get; set; }

        /// <summary>
        /// Formula4
        /// </summary>
        public string Formula4 { get; set; }

        /// <summary>
        /// Formula5
        /// </summary>
        public string Formula5 { get; set; }

        /// <summary>
        /// Formula6
        /// </summary>
        public string Formula6 { get; set; }

        /// <summary>
        /// Blank1
        /// </summary>
        public string Blank1 { get; set; }

        /// <summary>
        /// Blank2
        /// </summary>
        public bool Blank2 { get; set; }

        /// <summary>
        /// Blank3
        /// </summary>
        public bool Blank3 { get; set; }

        /// <summary>
        /// Blank4
        /// </summary>
        public string Blank4 { get; set; }

        /// <summary>
        /// Round
        /// </summary>
        public string Round { get; set; }

        /// <summary>
        /// Private_Style
        /// </summary>
        public string Private_Style { get; set; }

        /// <summary>
        /// ReOrderLevel
        /// </summary>
        public int ReOrderLevel { get; set; }

        /// <summary>
        /// ReorderQty
        /// </summary>
        public int ReorderQty { get; set; }

        /// <summary>
        /// Store_Code
        /// </summary>
        public int Store_Code { get; set; }

        /// <summary>
        /// Price7
        /// </summary>
        public double Price7 { get; set; }

        /// <summary>
        /// Price8
        /// </summary>
        public double Price8 { get; set; }

        /// <summary>
        /// Price9
        /// </summary>
        public double Price9 { get; set; }

        /// <summary>
        /// Price10
        /// </summary>
        public double Price10 { get; set; }

        /// <summary>
        /// Price11
        /// </summary>
        public double Price11 { get; set; }

        /// <summary>
        /// Price12
        /// </summary>
        public double Price12 { get; set; }

        /// <summary>
        /// Formula7
        /// </summary>
        public string Formula7 { get; set; }

        /// <summary>
        /// Formula8
        /// </summary>
        public string Formula8 { get; set; }

        /// <summary>
        /// Formula9
        /// </summary>
        public string Formula9 { get; set; }

        /// <summary>
        /// Formula10
        /// </summary>
        public string Formula10 { get; set; }

        /// <summary>
        /// Formula11
        /// </summary>
        public string Formula11 { get; set; }

        /// <summary>
        /// Formula12
        /// </summary>
        public string Formula12 { get; set; }

        /// <summary>
        /// Comm7
        /// </summary>
        public double Comm7 { get; set; }

        /// <summary>
        /// Comm8
        /// </summary>
        public double Comm8 { get; set; }

        /// <summary>
        /// Comm9
        /// </summary>
        public double Comm9 { get; set; }

        /// <summary>
        /// Comm10
        /// </summary>
        public double Comm10 { get; set; }

        /// <summary>
        /// Comm11
        /// </summary>
        public double Comm11 { get; set; }

        /// <summary>
        /// Comm12
        /// </summary>
        public double Comm12 { get; set; }

        /// <summary>
        /// InsertedBy column.
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// InsertedDateTime column.
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// LastChangedBy column.
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// LastChangedDateTime column.
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        #endregion Model Properties

        #region Convient Identity Properties

        /// <summary>
        /// Determines if the model exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // Existence is judged from the key alone, with no query. Any nonzero SeqNum counts as
            // present, whether it came from Get, from Save's insert, or from the copy constructor
            // keeping the key. Delete sets SeqNum back to 0 after a successful delete.
            get
            {
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Determines if the model is to be inserted (true) or updated (false).
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // Always the opposite of ExistsInDatabase. It therefore agrees with the branch
                // Save takes: true for SeqNum 0, which is inserted, and false for any other key,
                // which is updated.
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// Default friendly indentity for the model.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Gives "0" for a model not yet inserted, because SeqNum stays 0 until Save stores
                // the new identity.
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Default friendly name for the model.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Returns the table name constant, "StorSpec", for every instance.
                return TABLE;
            }
        }

        #endregion Convient Identity Properties

        #region Database Operations - Save, Refresh, Delete.

        /// <summary>
        /// Saves the model to the database.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ret stays null until one of the two branches creates it. This lets the catch block
            // tell whether the failure happened before any response list existed.
            OperationResponseList ret = null;
            IDataValidator validator = null;

            try
            {
                // DbLogon.SqlCommand supplies the command, and the using block disposes it on
                // every path. That includes the paths where validation stops the save and no SQL
                // is sent.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen from SeqNum alone: nonzero means update the row with
                    // that key, and zero means insert. For example, a model from Get with SeqNum
                    // 42 takes the update path. A new StorSpec(), or a copy made with
                    // clearPrimaryKey true, takes the insert path.
                    if (ExistsInDatabase)
                    {
                        #region Update Existing Model

                        // check that model is populated correctly...
                        ret = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave receives the response list before validation runs.
                        // skipValidation skips only the validator call, not PreSave. The SQL below
                        // is built and run only if ret.IsError is false after both.
                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            // run validation
                            validator = GetDataValidator();
                            // The validator is asked about an Update. Its result is kept on
                            // ret.Validation and returned with ret whether or not the update runs.
                            ret.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // set model modified information and check versioning
                        if (!ret.IsError)
                        {
                            // first controls comma placement, and changed records whether any
                            // column differed. They are kept apart because the WHERE clause is
                            // appended whether or not anything changed, while execution depends on
                            // changed alone.
                            bool first = true;
                            bool changed = false;
                            // The SET list is rebuilt on each call by comparing every editable
                            // property with its cached field. SeqNum and the four audit columns
                            // are never compared or written here.
                            cmd.CommandText = "UPDATE [dbo].[StorSpec] SET ";

                            // Strings compare by value with !=, so an edit that sets the same text
                            // back counts as unchanged. A null property differs from a cached
                            // empty string and is sent.
                            if (ProdType != _prodType)
                            {
                                // first is true only until the first changed column is appended,
                                // so the first assignment gets no leading comma and every later
                                // one does. For example, a change to Price1 and Comm3 gives "SET
                                // [Price1]=@Price1,[Comm3]=@Comm3".
                                cmd.CommandText += (first ? "" : ",") + "[ProdType]=@ProdType";
                                // ProdType is sent as Char of length 1 after EvalSqlString(false,
                                // true, ...). Every string column uses this same call shape in
                                // both the update and the insert, so both paths prepare strings
                                // identically.
                                SqlHelper.AddWithValue(cmd, "@ProdType",
                                    SqlDbType.Char, 1, EvalSqlString(false, true, ProdType));
                                // Every changed column sets changed, which decides further down
                                // whether the command is executed at all.
                                changed = true;
                                first = false;
                            }
                            if (PriceListSeqnum != _priceListSeqnum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PriceListSeqnum]=@PriceListSeqnum";
                                SqlHelper.AddWithValue(cmd, "@PriceListSeqnum",
                                    PriceListSeqnum);
                                changed = true;
                                first = false;
                            }
                            // Doubles compare with exact !=. Any difference in the stored double
                            // counts as a change, while a value recomputed to the identical double
                            // is not sent. For example, 0.1 + 0.2 gives 0.30000000000000004, which
                            // differs from a cached 0.3 and would be written.
                            if (Price1 != _price1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price1]=@Price1";
                                // Numeric and bool values go to SqlHelper.AddWithValue without an
                                // explicit SQL type or size, unlike the string columns, which pass
                                // both.
                                SqlHelper.AddWithValue(cmd, "@Price1",
                                    Price1);
                                changed = true;
                                first = false;
                            }
                            if (Price2 != _price2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price2]=@Price2";
                                SqlHelper.AddWithValue(cmd, "@Price2",
                                    Price2);
                                changed = true;
                                first = false;
                            }
                            if (Price3 != _price3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price3]=@Price3";
                                SqlHelper.AddWithValue(cmd, "@Price3",
                                    Price3);
                                changed = true;
                                first = false;
                            }
                            if (Price4 != _price4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price4]=@Price4";
                                SqlHelper.AddWithValue(cmd, "@Price4",
                                    Price4);
                                changed = true;
                                first = false;
                            }
                            if (Price5 != _price5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price5]=@Price5";
                                SqlHelper.AddWithValue(cmd, "@Price5",
                                    Price5);
                                changed = true;
                                first = false;
                            }
                            if (Price6 != _price6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price6]=@Price6";
                                SqlHelper.AddWithValue(cmd, "@Price6",
                                    Price6);
                                changed = true;
                                first = false;
                            }
                            if (Comm1 != _comm1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm1]=@Comm1";
                                SqlHelper.AddWithValue(cmd, "@Comm1",
                                    Comm1);
                                changed = true;
                                first = false;
                            }
                            if (Comm2 != _comm2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm2]=@Comm2";
                                SqlHelper.AddWithValue(cmd, "@Comm2",
                                    Comm2);
                                changed = true;
                                first = false;
                            }
                            if (Comm3 != _comm3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm3]=@Comm3";
                                SqlHelper.AddWithValue(cmd, "@Comm3",
                                    Comm3);
                                changed = true;
                                first = false;
                            }
                            if (Comm4 != _comm4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm4]=@Comm4";
                                SqlHelper.AddWithValue(cmd, "@Comm4",
                                    Comm4);
                                changed = true;
                                first = false;
                            }
                            if (Comm5 != _comm5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm5]=@Comm5";
                                SqlHelper.AddWithValue(cmd, "@Comm5",
                                    Comm5);
                                changed = true;
                                first = false;
                            }
                            if (Comm6 != _comm6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm6]=@Comm6";
                                SqlHelper.AddWithValue(cmd, "@Comm6",
                                    Comm6);
                                changed = true;
                                first = false;
                            }
                            // Bool flags are compared after Init's byte-to-bool conversion, so
                            // only a change in the converted value is written.
                            if (RoundCent != _roundCent)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundCent]=@RoundCent";
                                SqlHelper.AddWithValue(cmd, "@RoundCent",
                                    RoundCent);
                                changed = true;
                                first = false;
                            }
                            if (RoundDollar != _roundDollar)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundDollar]=@RoundDollar";
                                SqlHelper.AddWithValue(cmd, "@RoundDollar",
                                    RoundDollar);
                                changed = true;
                                first = false;
                            }
                            if (RoundDollarsHigh != _roundDollarsHigh)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundDollarsHigh]=@RoundDollarsHigh";
                                SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh",
                                    RoundDollarsHigh);
                                changed = true;
                                first = false;
                            }
                            if (RoundDollarsLow != _roundDollarsLow)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundDollarsLow]=@RoundDollarsLow";
                                SqlHelper.AddWithValue(cmd, "@RoundDollarsLow",
                                    RoundDollarsLow);
                                changed = true;
                                first = false;
                            }
                            if (RoundCentsHigh != _roundCentsHigh)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundCentsHigh]=@RoundCentsHigh";
                                SqlHelper.AddWithValue(cmd, "@RoundCentsHigh",
                                    RoundCentsHigh);
                                changed = true;
                                first = false;
                            }
                            if (RoundCentsLow != _roundCentsLow)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundCentsLow]=@RoundCentsLow";
                                SqlHelper.AddWithValue(cmd, "@RoundCentsLow",
                                    RoundCentsLow);
                                changed = true;
                                first = false;
                            }
                            // The two Int16 rounding values compare and are passed as Int16.
                            if (RoundToDollarReg != _roundToDollarReg)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundToDollarReg]=@RoundToDollarReg";
                                SqlHelper.AddWithValue(cmd, "@RoundToDollarReg",
                                    RoundToDollarReg);
                                changed = true;
                                first = false;
                            }
                            if (RoundToCentReg != _roundToCentReg)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[RoundToCentReg]=@RoundToCentReg";
                                SqlHelper.AddWithValue(cmd, "@RoundToCentReg",
                                    RoundToCentReg);
                                changed = true;
                                first = false;
                            }
                            // Formula columns are passed as VarChar with the matching
                            // FORMULAn_SIZE constant, which is 50 for each of the twelve.
                            if (Formula1 != _formula1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula1]=@Formula1";
                                SqlHelper.AddWithValue(cmd, "@Formula1",
                                    SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1));
                                changed = true;
                                first = false;
                            }
                            if (Formula2 != _formula2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula2]=@Formula2";
                                SqlHelper.AddWithValue(cmd, "@Formula2",
                                    SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2));
                                changed = true;
                                first = false;
                            }
                            if (Formula3 != _formula3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula3]=@Formula3";
                                SqlHelper.AddWithValue(cmd, "@Formula3",
                                    SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3));
                                changed = true;
                                first = false;
                            }
                            if (Formula4 != _formula4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula4]=@Formula4";
                                SqlHelper.AddWithValue(cmd, "@Formula4",
                                    SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4));
                                changed = true;
                                first = false;
                            }
                            if (Formula5 != _formula5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula5]=@Formula5";
                                SqlHelper.AddWithValue(cmd, "@Formula5",
                                    SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5));
                                changed = true;
                                first = false;
                            }
                            if (Formula6 != _formula6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula6]=@Formula6";
                                SqlHelper.AddWithValue(cmd, "@Formula6",
                                    SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6));
                                changed = true;
                                first = false;
                            }
                            // Blank1 uses BLANK1_SIZE (25) and Blank4 uses BLANK4_SIZE (29).
                            // Blank2 and Blank3 in between are bool and pass no size.
                            if (Blank1 != _blank1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Blank1]=@Blank1";
                                SqlHelper.AddWithValue(cmd, "@Blank1",
                                    SqlDbType.VarChar, BLANK1_SIZE, EvalSqlString(false, true, Blank1));
                                changed = true;
                                first = false;
                            }
                            if (Blank2 != _blank2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Blank2]=@Blank2";
                                SqlHelper.AddWithValue(cmd, "@Blank2",
                                    Blank2);
                                changed = true;
                                first = false;
                            }
                            if (Blank3 != _blank3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Blank3]=@Blank3";
                                SqlHelper.AddWithValue(cmd, "@Blank3",
                                    Blank3);
                                changed = true;
                                first = false;
                            }
                            if (Blank4 != _blank4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Blank4]=@Blank4";
                                SqlHelper.AddWithValue(cmd, "@Blank4",
                                    SqlDbType.VarChar, BLANK4_SIZE, EvalSqlString(false, true, Blank4));
                                changed = true;
                                first = false;
                            }
                            // Round is a string property, but it is sent as Char of length 1, like
                            // ProdType.
                            if (Round != _round)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Round]=@Round";
                                SqlHelper.AddWithValue(cmd, "@Round",
                                    SqlDbType.Char, 1, EvalSqlString(false, true, Round));
                                changed = true;
                                first = false;
                            }
                            // Private_Style is passed as VarChar with PRIVATE_STYLE_SIZE, which is
                            // 80.
                            if (Private_Style != _private_Style)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Private_Style]=@Private_Style";
                                SqlHelper.AddWithValue(cmd, "@Private_Style",
                                    SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, Private_Style));
                                changed = true;
                                first = false;
                            }
                            if (ReOrderLevel != _reOrderLevel)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReOrderLevel]=@ReOrderLevel";
                                SqlHelper.AddWithValue(cmd, "@ReOrderLevel",
                                    ReOrderLevel);
                                changed = true;
                                first = false;
                            }
                            if (ReorderQty != _reorderQty)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ReorderQty]=@ReorderQty";
                                SqlHelper.AddWithValue(cmd, "@ReorderQty",
                                    ReorderQty);
                                changed = true;
                                first = false;
                            }
                            // Store_Code is compared and written like any other column. Changing
                            // it on a loaded model therefore alters that row in place rather than
                            // creating a new one.
                            if (Store_Code != _store_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Store_Code]=@Store_Code";
                                SqlHelper.AddWithValue(cmd, "@Store_Code",
                                    Store_Code);
                                changed = true;
                                first = false;
                            }
                            // The second set of twelve prices, formulas and commissions is
                            // compared in the order BASE_QUERY lists it. The order in which
                            // parameters are added does not affect the SQL, because each one is
                            // referenced by name.
                            if (Price7 != _price7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price7]=@Price7";
                                SqlHelper.AddWithValue(cmd, "@Price7",
                                    Price7);
                                changed = true;
                                first = false;
                            }
                            if (Price8 != _price8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price8]=@Price8";
                                SqlHelper.AddWithValue(cmd, "@Price8",
                                    Price8);
                                changed = true;
                                first = false;
                            }
                            if (Price9 != _price9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price9]=@Price9";
                                SqlHelper.AddWithValue(cmd, "@Price9",
                                    Price9);
                                changed = true;
                                first = false;
                            }
                            if (Price10 != _price10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price10]=@Price10";
                                SqlHelper.AddWithValue(cmd, "@Price10",
                                    Price10);
                                changed = true;
                                first = false;
                            }
                            if (Price11 != _price11)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price11]=@Price11";
                                SqlHelper.AddWithValue(cmd, "@Price11",
                                    Price11);
                                changed = true;
                                first = false;
                            }
                            if (Price12 != _price12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price12]=@Price12";
                                SqlHelper.AddWithValue(cmd, "@Price12",
                                    Price12);
                                changed = true;
                                first = false;
                            }
                            if (Formula7 != _formula7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula7]=@Formula7";
                                SqlHelper.AddWithValue(cmd, "@Formula7",
                                    SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, Formula7));
                                changed = true;
                                first = false;
                            }
                            if (Formula8 != _formula8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula8]=@Formula8";
                                SqlHelper.AddWithValue(cmd, "@Formula8",
                                    SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, Formula8));
                                changed = true;
                                first = false;
                            }
                            if (Formula9 != _formula9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula9]=@Formula9";
                                SqlHelper.AddWithValue(cmd, "@Formula9",
                                    SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, Formula9));
                                changed = true;
                                first = false;
                            }
                            if (Formula10 != _formula10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula10]=@Formula10";
                                SqlHelper.AddWithValue(cmd, "@Formula10",
                                    SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, Formula10));
                                changed = true;
                                first = false;
                            }
                            if (Formula11 != _formula11)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula11]=@Formula11";
                                SqlHelper.AddWithValue(cmd, "@Formula11",
                                    SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, Formula11));
                                changed = true;
                                first = false;
                            }
                            if (Formula12 != _formula12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula12]=@Formula12";
                                SqlHelper.AddWithValue(cmd, "@Formula12",
                                    SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, Formula12));
                                changed = true;
                                first = false;
                            }
                            if (Comm7 != _comm7)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm7]=@Comm7";
                                SqlHelper.AddWithValue(cmd, "@Comm7",
                                    Comm7);
                                changed = true;
                                first = false;
                            }
                            if (Comm8 != _comm8)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm8]=@Comm8";
                                SqlHelper.AddWithValue(cmd, "@Comm8",
                                    Comm8);
                                changed = true;
                                first = false;
                            }
                            if (Comm9 != _comm9)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm9]=@Comm9";
                                SqlHelper.AddWithValue(cmd, "@Comm9",
                                    Comm9);
                                changed = true;
                                first = false;
                            }
                            if (Comm10 != _comm10)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm10]=@Comm10";
                                SqlHelper.AddWithValue(cmd, "@Comm10",
                                    Comm10);
                                changed = true;
                                first = false;
                            }
                            if (Comm11 != _comm11)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm11]=@Comm11";
                                SqlHelper.AddWithValue(cmd, "@Comm11",
                                    Comm11);
                                changed = true;
                                first = false;
                            }
                            if (Comm12 != _comm12)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comm12]=@Comm12";
                                SqlHelper.AddWithValue(cmd, "@Comm12",
                                    Comm12);
                                changed = true;
                                first = false;
                            }

                            // The key condition is appended whether or not any column changed;
                            // when none did, the text is simply never executed. For a model where
                            // only Price1 changed and LastChangedDateTime is set, the final text
                            // is UPDATE [dbo].[StorSpec] SET [Price1]=@Price1 WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                            // The row must still hold the LastChangedDateTime this model carries:
                            // IS NULL when the property is null, and an equality match otherwise.
                            // If the column in the database no longer equals the property, the
                            // UPDATE matches no row.
                            if (!LastChangedDateTime.HasValue)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The value compared is the property, which Merge and
                                // ResetFromCached can change, and not the cached field.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime",
                                    LastChangedDateTime.Value);
                            }

                            // only run query if we changed something.
                            if (changed)
                            {
                                // SqlHelper.ExecuteUpdateWithErrorReporting receives the command
                                // and 1. Its response is recorded on ret under "Save" whether or
                                // not it reports an error.
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ret.AddResult("Save", resp);
                                // Refresh follows only a response without error. It reloads the
                                // row through Init so the properties, the cached fields and the
                                // audit values all match the database again. A later Save then
                                // sends nothing until something is edited.
                                if (!resp.IsError)
                                {
                                    // Refresh's bool result is not checked. If the reload fails,
                                    // the cached fields keep their old values, and the columns
                                    // just written will compare as changed again on the next Save.
                                    Refresh();
                                }
                            }

                            // PostSave runs whenever the validation gate passed. That includes the
                            // case where nothing changed and no SQL was sent, and the case where
                            // the update reported an error.
                            PostSave(ret, skipValidation);
                        }

                        #endregion Update Existing Model
                    }
                    else
                    {
                        #region Insert New Model

                        // check that model is populated correctly...
                        ret = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Same PreSave-then-validate sequence as the update path, with
                        // ModelOperation.Insert passed to both the response list and the
                        // validator.
                        PreSave(ret, skipValidation);

                        if (!skipValidation)
                        {
                            // run validation
                            validator = GetDataValidator();
                            ret.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        // insert model into database
                        if (!ret.IsError)
                        {
                            // Every editable column is written, changed or not, which makes 55
                            // columns and 55 matching VALUES entries in the same order. SeqNum is
                            // left out, and so are the four audit columns, so the table decides
                            // what they hold after insert. Refresh then reads those values back.
                            cmd.CommandText =
                                "INSERT INTO [dbo].[StorSpec] (" +
                                    "[ProdType]," +
                                    "[PriceListSeqnum]," +
                                    "[Price1]," +
                                    "[Price2]," +
                                    "[Price3]," +
                                    "[Price4]," +
                                    "[Price5]," +
                                    "[Price6]," +
                                    "[Comm1]," +
                                    "[Comm2]," +
                                    "[Comm3]," +
                                    "[Comm4]," +
                                    "[Comm5]," +
                                    "[Comm6]," +
                                    "[RoundCent]," +
                                    "[RoundDollar]," +
                                    "[RoundDollarsHigh]," +
                                    "[RoundDollarsLow]," +
                                    "[RoundCentsHigh]," +
                                    "[RoundCentsLow]," +
                                    "[RoundToDollarReg]," +
                                    "[RoundToCentReg]," +
                                    "[Formula1]," +
                                    "[Formula2]," +
                                    "[Formula3]," +
                                    "[Formula4]," +
                                    "[Formula5]," +
                                    "[Formula6]," +
                                    "[Blank1]," +
                                    "[Blank2]," +
                                    "[Blank3]," +
                                    "[Blank4]," +
                                    "[Round]," +
                                    "[Private_Style]," +
                                    "[ReOrderLevel]," +
                                    "[ReorderQty]," +
                                    "[Store_Code]," +
                                    "[Price7]," +
                                    "[Price8]," +
                                    "[Price9]," +
                                    "[Price10]," +
                                    "[Price11]," +
                                    "[Price12]," +
                                    "[Formula7]," +
                                    "[Formula8]," +
                                    "[Formula9]," +
                                    "[Formula10]," +
                                    "[Formula11]," +
                                    "[Formula12]," +
                                    "[Comm7]," +
                                    "[Comm8]," +
                                    "[Comm9]," +
                                    "[Comm10]," +
                                    "[Comm11]," +
                                    "[Comm12]) " +
                                    "VALUES (" +
                                    "@ProdType," +
                                    "@PriceListSeqnum," +
                                    "@Price1," +
                                    "@Price2," +
                                    "@Price3," +
                                    "@Price4," +
                                    "@Price5," +
                                    "@Price6," +
                                    "@Comm1," +
                                    "@Comm2," +
                                    "@Comm3," +
                                    "@Comm4," +
                                    "@Comm5," +
                                    "@Comm6," +
                                    "@RoundCent," +
                                    "@RoundDollar," +
                                    "@RoundDollarsHigh," +
                                    "@RoundDollarsLow," +
                                    "@RoundCentsHigh," +
                                    "@RoundCentsLow," +
                                    "@RoundToDollarReg," +
                                    "@RoundToCentReg," +
                                    "@Formula1," +
                                    "@Formula2," +
                                    "@Formula3," +
                                    "@Formula4," +
                                    "@Formula5," +
                                    "@Formula6," +
                                    "@Blank1," +
                                    "@Blank2," +
                                    "@Blank3," +
                                    "@Blank4," +
                                    "@Round," +
                                    "@Private_Style," +
                                    "@ReOrderLevel," +
                                    "@ReorderQty," +
                                    "@Store_Code," +
                                    "@Price7," +
                                    "@Price8," +
                                    "@Price9," +
                                    "@Price10," +
                                    "@Price11," +
                                    "@Price12," +
                                    "@Formula7," +
                                    "@Formula8," +
                                    "@Formula9," +
                                    "@Formula10," +
                                    "@Formula11," +
                                    "@Formula12," +
                                    "@Comm7," +
                                    "@Comm8," +
                                    "@Comm9," +
                                    "@Comm10," +
                                    "@Comm11," +
                                    "@Comm12)";
                            // Parameters are added for all 55 names in the VALUES list. Each uses
                            // the same type and size the update path uses for that column.
                            SqlHelper.AddWithValue(cmd, "@ProdType",
                                SqlDbType.Char, 1, EvalSqlString(false, true, ProdType));
                            SqlHelper.AddWithValue(cmd, "@PriceListSeqnum",
                                PriceListSeqnum);
                            SqlHelper.AddWithValue(cmd, "@Price1",
                                Price1);
                            SqlHelper.AddWithValue(cmd, "@Price2",
                                Price2);
                            SqlHelper.AddWithValue(cmd, "@Price3",
                                Price3);
                            SqlHelper.AddWithValue(cmd, "@Price4",
                                Price4);
                            SqlHelper.AddWithValue(cmd, "@Price5",
                                Price5);
                            SqlHelper.AddWithValue(cmd, "@Price6",
                                Price6);
                            SqlHelper.AddWithValue(cmd, "@Comm1",
                                Comm1);
                            SqlHelper.AddWithValue(cmd, "@Comm2",
                                Comm2);
                            SqlHelper.AddWithValue(cmd, "@Comm3",
                                Comm3);
                            SqlHelper.AddWithValue(cmd, "@Comm4",
                                Comm4);
                            SqlHelper.AddWithValue(cmd, "@Comm5",
                                Comm5);
                            SqlHelper.AddWithValue(cmd, "@Comm6",
                                Comm6);
                            SqlHelper.AddWithValue(cmd, "@RoundCent",
                                RoundCent);
                            SqlHelper.AddWithValue(cmd, "@RoundDollar",
                                RoundDollar);
                            SqlHelper.AddWithValue(cmd, "@RoundDollarsHigh",
                                RoundDollarsHigh);
                            SqlHelper.AddWithValue(cmd, "@RoundDollarsLow",
                                RoundDollarsLow);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsHigh",
                                RoundCentsHigh);
                            SqlHelper.AddWithValue(cmd, "@RoundCentsLow",
                                RoundCentsLow);
                            SqlHelper.AddWithValue(cmd, "@RoundToDollarReg",
                                RoundToDollarReg);
                            SqlHelper.AddWithValue(cmd, "@RoundToCentReg",
                                RoundToCentReg);
                            SqlHelper.AddWithValue(cmd, "@Formula1",
                                SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1));
                            SqlHelper.AddWithValue(cmd, "@Formula2",
                                SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2));
                            SqlHelper.AddWithValue(cmd, "@Formula3",
                                SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3));
                            SqlHelper.AddWithValue(cmd, "@Formula4",
                                SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4));
                            SqlHelper.AddWithValue(cmd, "@Formula5",
                                SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5));
                            SqlHelper.AddWithValue(cmd, "@Formula6",
                                SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6));
                            SqlHelper.AddWithValue(cmd, "@Blank1",
                                SqlDbType.VarChar, BLANK1_SIZE, EvalSqlString(false, true, Blank1));
                            SqlHelper.AddWithValue(cmd, "@Blank2",
                                Blank2);
                            SqlHelper.AddWithValue(cmd, "@Blank3",
                                Blank3);
                            SqlHelper.AddWithValue(cmd, "@Blank4",
                                SqlDbType.VarChar, BLANK4_SIZE, EvalSqlString(false, true, Blank4));
                            SqlHelper.AddWithValue(cmd, "@Round",
                                SqlDbType.Char, 1, EvalSqlString(false, true, Round));
                            SqlHelper.AddWithValue(cmd, "@Private_Style",
                                SqlDbType.VarChar, PRIVATE_STYLE_SIZE, EvalSqlString(false, true, Private_Style));
                            SqlHelper.AddWithValue(cmd, "@ReOrderLevel",
                                ReOrderLevel);
                            SqlHelper.AddWithValue(cmd, "@ReorderQty",
                                ReorderQty);
                            SqlHelper.AddWithValue(cmd, "@Store_Code",
                                Store_Code);
                            SqlHelper.AddWithValue(cmd, "@Price7",
                                Price7);
                            SqlHelper.AddWithValue(cmd, "@Price8",
                                Price8);
                            SqlHelper.AddWithValue(cmd, "@Price9",
                                Price9);
                            SqlHelper.AddWithValue(cmd, "@Price10",
                                Price10);
                            SqlHelper.AddWithValue(cmd, "@Price11",
                                Price11);
                            SqlHelper.AddWithValue(cmd, "@Price12",
                                Price12);
                            SqlHelper.AddWithValue(cmd, "@Formula7",
                                SqlDbType.VarChar, FORMULA7_SIZE, EvalSqlString(false, true, Formula7));
                            SqlHelper.AddWithValue(cmd, "@Formula8",
                                SqlDbType.VarChar, FORMULA8_SIZE, EvalSqlString(false, true, Formula8));
                            SqlHelper.AddWithValue(cmd, "@Formula9",
                                SqlDbType.VarChar, FORMULA9_SIZE, EvalSqlString(false, true, Formula9));
                            SqlHelper.AddWithValue(cmd, "@Formula10",
                                SqlDbType.VarChar, FORMULA10_SIZE, EvalSqlString(false, true, Formula10));
                            SqlHelper.AddWithValue(cmd, "@Formula11",
                                SqlDbType.VarChar, FORMULA11_SIZE, EvalSqlString(false, true, Formula11));
                            SqlHelper.AddWithValue(cmd, "@Formula12",
                                SqlDbType.VarChar, FORMULA12_SIZE, EvalSqlString(false, true, Formula12));
                            SqlHelper.AddWithValue(cmd, "@Comm7",
                                Comm7);
                            SqlHelper.AddWithValue(cmd, "@Comm8",
                                Comm8);
                            SqlHelper.AddWithValue(cmd, "@Comm9",
                                Comm9);
                            SqlHelper.AddWithValue(cmd, "@Comm10",
                                Comm10);
                            SqlHelper.AddWithValue(cmd, "@Comm11",
                                Comm11);
                            SqlHelper.AddWithValue(cmd, "@Comm12",
                                Comm12);

                            // SqlHelper.ExecuteInsertWithIdentityWithErrorReporting returns a
                            // response whose Identity is read further down as the new key. The
                            // response is recorded under "Save" like the update's.
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ret.AddResult("Save", resp);

                            // As in the update path, the reload happens only when the insert
                            // reported no error. A failed insert leaves SeqNum at 0, so calling
                            // Save again attempts another insert.
                            if (!resp.IsError)
                            {
                                // Only the SeqNum property takes the new identity here. Setting it
                                // first is what lets Refresh find the new row, since Refresh
                                // filters on the property; Init then sets _seqNum and every other
                                // cached field. From this point ExistsInDatabase is true, even if
                                // the Refresh fails.
                                SeqNum = resp.Identity;
                                Refresh();
                            }

                            // PostSave runs after the insert whether or not it reported an error,
                            // as long as the validation gate passed.
                            PostSave(ret, skipValidation);
                        }

                        #endregion Insert New Model
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and added to the response rather than thrown, whether it
                // came from getting the command, adding parameters, executing or refreshing.
                // Callers see failures only through the returned list.
                LOG.Error(ex);
                // ret is null here only when the exception came before either branch created it.
                // The operation is then chosen from SeqNum the same way the branch would have
                // been, so Save always returns a non-null list.
                if (ret == null) ret = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ret.AddResult("Save", ex);
            }

            return ret;
        }

        /// <summary>
        /// Refreshes the model from the database.
        /// </summary>
        public override bool Refresh()
        {
            // Returns true only when a row with the current SeqNum was read. false covers both a
            // missing row and any exception.
            bool ret = false;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Filters on the SeqNum property, not the cached _seqNum. This is what lets
                    // Save refresh right after storing a new identity in the property alone.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is used. If none is found, nothing changes, and the
                        // model keeps both its edited properties and its old cached values.
                        if (rs.Read())
                        {
                            // Init overwrites every property and cached field, so a successful
                            // refresh discards any unsaved edits.
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Gets a StorSpec by its primary key from the database.
        /// If model doesn't exist, null is returned.
        /// </summary>
        public static StorSpec Get(int SeqNum)
        {
            // Returns null both when no row has the key and when the query throws. The two cases
            // look the same to callers and differ only in the log.
            StorSpec ret = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Same query as Refresh, but the row goes into a new instance rather than into
                    // an existing one.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // The reader constructor runs Init on this row, so the returned model has
                        // matching properties and cached fields. Save on it takes the update path
                        // whenever the key is nonzero.
                        if (rs.Read())
                            ret = new StorSpec(rs);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Gets a list of StorSpec filtered by their primary keys from the database.
        /// </summary>
        public static List<StorSpec> Get(List<int> SeqNum)
        {
            // Starts empty, so keys that match no rows give an empty list rather than null.
            List<StorSpec> ret = new List<StorSpec>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // SqlHelper.AddSqlInClause completes the WHERE left open above, building the
                    // condition on [SeqNum] from the key list with parameter names based on
                    // "@Param". The two false arguments are passed through as they stand.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // BASE_QUERY has no ORDER BY, so rows arrive in whatever order the server
                        // returns them, not in the order of the input keys. Keys with no matching
                        // row are simply absent from the result.
                        while (rs.Read())
                            ret.Add(new StorSpec(rs));
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // On any exception, the models read so far are dropped and an empty list is
                // returned, so a failure looks the same to callers as having no matches.
                ret = new List<StorSpec>();
            }

            return ret;
        }

        /// <summary>
        /// Resets the model's property fields from the cached values (i.e. if you change any
        /// fields and want to reset, just call this.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, undoing edits and merges made
            // since the last load. Afterwards an update Save finds no changed column and sends
            // nothing. SeqNum is restored too, which returns it to 0 if an insert stored a new
            // identity but the following Refresh did not load the row.
            SeqNum = _seqNum;
            ProdType = _prodType;
            PriceListSeqnum = _priceListSeqnum;
            Price1 = _price1;
            Price2 = _price2;
            Price3 = _price3;
            Price4 = _price4;
            Price5 = _price5;
            Price6 = _price6;
            Comm1 = _comm1;
            Comm2 = _comm2;
            Comm3 = _comm3;
            Comm4 = _comm4;
            Comm5 = _comm5;
            Comm6 = _comm6;
            RoundCent = _roundCent;
            RoundDollar = _roundDollar;
            RoundDollarsHigh = _roundDollarsHigh;
            RoundDollarsLow = _roundDollarsLow;
            RoundCentsHigh = _roundCentsHigh;
            RoundCentsLow = _roundCentsLow;
            RoundToDollarReg = _roundToDollarReg;
            RoundToCentReg = _roundToCentReg;
            Formula1 = _formula1;
            Formula2 = _formula2;
            Formula3 = _formula3;
            Formula4 = _formula4;
            Formula5 = _formula5;
            Formula6 = _formula6;
            Blank1 = _blank1;
            Blank2 = _blank2;
            Blank3 = _blank3;
            Blank4 = _blank4;
            Round = _round;
            Private_Style = _private_Style;
            ReOrderLevel = _reOrderLevel;
            ReorderQty = _reorderQty;
            Store_Code = _store_Code;
            Price7 = _price7;
            Price8 = _price8;
            Price9 = _price9;
            Price10 = _price10;
            Price11 = _price11;
            Price12 = _price12;
            Formula7 = _formula7;
            Formula8 = _formula8;
            Formula9 = _formula9;
            Formula10 = _formula10;
            Formula11 = _formula11;
            Formula12 = _formula12;
            Comm7 = _comm7;
            Comm8 = _comm8;
            Comm9 = _comm9;
            Comm10 = _comm10;
            Comm11 = _comm11;
            Comm12 = _comm12;
            // The audit properties also return to their cached values. This resets the
            // LastChangedDateTime that the next update will match on.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the StorSpec from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, the response list exists from the start, so the catch block can always
            // add to it. There is no PreSave step here; validation alone gates the DELETE.
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validation runs with ModelOperation.Delete unless it is skipped. The DELETE
                    // runs only if ret.IsError is false afterwards.
                    if (!skipValidation)
                    {
                        // run validation
                        validator = GetDataValidator();
                        ret.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ret.IsError)
                    {
                        // The delete matches on SeqNum alone. Unlike the update, it has no
                        // LastChangedDateTime condition.
                        cmd.CommandText =
                            "DELETE FROM [dbo].[StorSpec] " +
                            "WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum",
                            SeqNum);

                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ret.AddResult("Delete", resp);
                        // PostDelete runs once the result has been recorded, whether the delete
                        // succeeded or reported an error.
                        PostDelete(ret);

                        // On success, the key and the audit values are reset in both copies, so
                        // ExistsInDatabase becomes false. A later Save then inserts the remaining
                        // values as a new row with a new SeqNum. The other properties and cached
                        // fields keep the deleted row's values.
                        if (!resp.IsError)
                        {
                            SeqNum = _seqNum = 0;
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
                // Exceptions are logged and recorded under "Delete". The key and audit values are
                // not cleared in that case, so the model still reports that it exists.
                LOG.Error(ex);
                ret.AddResult("Delete", ex);
            }

            return ret;
        }

        #endregion Database Operations - Save, Refresh, Delete.

        /// <summary>
        /// Gets string version of this model.
        /// </summary>
        /// <returns>String version of this model.</returns>
        public override string ToString()
        {
            // Returns the same text for every instance; the key is available from
            // DefaultFriendlyIdentity instead.
            return "StorSpec";
        }

        /// <summary>
        /// Tests for equality.
        /// </summary>
        /// <param name="obj">Object to test for equality.</param>
        /// <returns>True if this == to obj; else false.</returns>
        public override bool Equals(object obj)
        {
            // Equality is by SeqNum only, and the is check also accepts subclasses. Two unsaved
            // models, both with SeqNum 0, are equal whatever their other values. A loaded model
            // equals any other instance loaded from the same row.
            return obj != null && obj is StorSpec && ((StorSpec)obj).SeqNum == this.SeqNum;
        }

        /// <summary>
        /// Creates a hash code for the model.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Matches Equals by hashing only SeqNum. Save's insert and a successful Delete both
            // change SeqNum, so an instance's hash code changes with them, which affects any
            // hash-based collection that holds the instance.
            return this.SeqNum.GetHashCode();
        }

        #endregion StorSpec instance created (or copied from) database
    }
}
