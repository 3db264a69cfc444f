/*
 * Maps one row of the [dbo].[CustPricing] table to an object that can be loaded, inserted,
 * updated, deleted and reloaded through ADO.NET commands. Each column has a public property
 * holding the working value and a private underscore field holding the value last read from or
 * written to the database. Reads through Init set both sides, while callers normally change only
 * the properties. Save compares the two sides to build an UPDATE that names just the changed
 * columns, guarded by CupSeqNum and LastChangedDateTime, or it issues an INSERT when CupSeqNum is
 * still 0 and then reloads the new row by its identity. The column order in BASE_QUERY fixes the
 * reader ordinals that Init uses, so the two must always change together.
 */
using System;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// This class represents the object for table [dbo].[CustPricing]
    /// </summary>
    public class CustPricing : AbstractModel
    {
        /// <summary>
        /// Shared logger named after the class's full type name. Save, Refresh, Delete and both Get
        /// overloads write caught exceptions here, then turn them into a failed result, false, null
        /// or an empty list. GetForCustomer has no handler of its own, so its exceptions go
        /// straight to the caller and are not logged here.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CustPricing).FullName);

        /// <summary>
        /// This is the name of the database table
        /// </summary>
        public readonly static string TABLE = "CustPricing";

        /// <summary>
        /// This is the name of the database column CupSeqNum
        /// </summary>
        public static readonly string CN_CupSeqNum = "CupSeqNum";

        /// <summary>
        /// This is the name of the database column CusSeqNum
        /// </summary>
        public static readonly string CN_CusSeqNum = "CusSeqNum";

        /// <summary>
        /// This is the name of the database column StyleName
        /// </summary>
        public static readonly string CN_StyleName = "StyleName";

        /// <summary>
        /// This is the name of the database column StyleItemNo
        /// </summary>
        public static readonly string CN_StyleItemNo = "StyleItemNo";

        /// <summary>
        /// This is the name of the database column Price1
        /// </summary>
        public static readonly string CN_Price1 = "Price1";

        /// <summary>
        /// This is the name of the database column Formula1
        /// </summary>
        public static readonly string CN_Formula1 = "Formula1";

        /// <summary>
        /// This is the name of the database column Price2
        /// </summary>
        public static readonly string CN_Price2 = "Price2";

        /// <summary>
        /// This is the name of the database column Formula2
        /// </summary>
        public static readonly string CN_Formula2 = "Formula2";

        /// <summary>
        /// This is the name of the database column ItemPrice
        /// </summary>
        public static readonly string CN_ItemPrice = "ItemPrice";

        /// <summary>
        /// This is the name of the database column Formula3
        /// </summary>
        public static readonly string CN_Formula3 = "Formula3";

        /// <summary>
        /// This is the name of the database column SpecialItemPrice
        /// </summary>
        public static readonly string CN_SpecialItemPrice = "SpecialItemPrice";

        /// <summary>
        /// This is the name of the database column Formula4
        /// </summary>
        public static readonly string CN_Formula4 = "Formula4";

        /// <summary>
        /// This is the name of the database column Formula5
        /// </summary>
        public static readonly string CN_Formula5 = "Formula5";

        /// <summary>
        /// This is the name of the database column Formula6
        /// </summary>
        public static readonly string CN_Formula6 = "Formula6";

        /// <summary>
        /// This is the name of the database column Price3
        /// </summary>
        public static readonly string CN_Price3 = "Price3";

        /// <summary>
        /// This is the name of the database column Price4
        /// </summary>
        public static readonly string CN_Price4 = "Price4";

        /// <summary>
        /// This is the name of the database column Price5
        /// </summary>
        public static readonly string CN_Price5 = "Price5";

        /// <summary>
        /// This is the name of the database column Price6
        /// </summary>
        public static readonly string CN_Price6 = "Price6";

        /// <summary>
        /// This is the name of the database column Pr_Code
        /// </summary>
        public static readonly string CN_Pr_Code = "Pr_Code";

        /// <summary>
        /// This is the name of the database column PRISeqNum
        /// </summary>
        public static readonly string CN_PRISeqNum = "PRISeqNum";

        /// <summary>
        /// This is the name of the database column Level
        /// </summary>
        public static readonly string CN_Level = "Level";

        /// <summary>
        /// This is the name of the database column BeginDate
        /// </summary>
        public static readonly string CN_BeginDate = "BeginDate";

        /// <summary>
        /// This is the name of the database column EndDate
        /// </summary>
        public static readonly string CN_EndDate = "EndDate";

        /// <summary>
        /// This is the name of the database column Spare1
        /// </summary>
        public static readonly string CN_Spare1 = "Spare1";

        /// <summary>
        /// This is the name of the database column Spare2
        /// </summary>
        public static readonly string CN_Spare2 = "Spare2";

        /// <summary>
        /// This is the name of the database column DescColor
        /// </summary>
        public static readonly string CN_DescColor = "DescColor";

        /// <summary>
        /// This is the name of the database column ColorSeqNum
        /// </summary>
        public static readonly string CN_ColorSeqNum = "ColorSeqNum";

        /// <summary>
        /// This is the name of the database column PrjSeqNum
        /// </summary>
        public static readonly string CN_PrjSeqNum = "PrjSeqNum";

        /// <summary>
        /// This is the name of the database column DateEntered
        /// </summary>
        public static readonly string CN_DateEntered = "DateEntered";

        /// <summary>
        /// This is the name of the database column DateModified
        /// </summary>
        public static readonly string CN_DateModified = "DateModified";

        /// <summary>
        /// This is the name of the database column EnteredBy
        /// </summary>
        public static readonly string CN_EnteredBy = "EnteredBy";

        /// <summary>
        /// This is the name of the database column Flags
        /// </summary>
        public static readonly string CN_Flags = "Flags";

        /// <summary>
        /// This is the name of the database column ProdType
        /// </summary>
        public static readonly string CN_ProdType = "ProdType";

        /// <summary>
        /// This is the name of the database column Completed
        /// </summary>
        public static readonly string CN_Completed = "Completed";

        /// <summary>
        /// This is the name of the database column Units
        /// </summary>
        public static readonly string CN_Units = "Units";

        /// <summary>
        /// This is the name of the database column Commission1
        /// </summary>
        public static readonly string CN_Commission1 = "Commission1";

        /// <summary>
        /// This is the name of the database column Commission2
        /// </summary>
        public static readonly string CN_Commission2 = "Commission2";

        /// <summary>
        /// This is the name of the database column Commission3
        /// </summary>
        public static readonly string CN_Commission3 = "Commission3";

        /// <summary>
        /// This is the name of the database column Commission4
        /// </summary>
        public static readonly string CN_Commission4 = "Commission4";

        /// <summary>
        /// This is the name of the database column Commission5
        /// </summary>
        public static readonly string CN_Commission5 = "Commission5";

        /// <summary>
        /// This is the name of the database column Commission6
        /// </summary>
        public static readonly string CN_Commission6 = "Commission6";

        /// <summary>
        /// This is the name of the database column LineTotal
        /// </summary>
        public static readonly string CN_LineTotal = "LineTotal";

        /// <summary>
        /// This is the name of the database column Width
        /// </summary>
        public static readonly string CN_Width = "Width";

        /// <summary>
        /// This is the name of the database column Length
        /// </summary>
        public static readonly string CN_Length = "Length";

        /// <summary>
        /// This is the name of the database column Quantity
        /// </summary>
        public static readonly string CN_Quantity = "Quantity";

        /// <summary>
        /// This is the name of the database column PadStyleName
        /// </summary>
        public static readonly string CN_PadStyleName = "PadStyleName";

        /// <summary>
        /// This is the name of the database column PadDescColor
        /// </summary>
        public static readonly string CN_PadDescColor = "PadDescColor";

        /// <summary>
        /// This is the name of the database column PadSeqNum
        /// </summary>
        public static readonly string CN_PadSeqNum = "PadSeqNum";

        /// <summary>
        /// This is the name of the database column PadPrice
        /// </summary>
        public static readonly string CN_PadPrice = "PadPrice";

        /// <summary>
        /// This is the name of the database column UnitPrice
        /// </summary>
        public static readonly string CN_UnitPrice = "UnitPrice";

        /// <summary>
        /// This is the name of the database column Comments
        /// </summary>
        public static readonly string CN_Comments = "Comments";

        /// <summary>
        /// This is the name of the database column InsertedBy
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// This is the name of the database column InsertedDateTime
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// This is the name of the database column LastChangedBy
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// This is the name of the database column LastChangedDateTime
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// This is the column size for Formula1 defined in the database
        /// </summary>
		public readonly static int FORMULA1_SIZE = 25;

        /// <summary>
        /// This is the column size for Formula2 defined in the database
        /// </summary>
		public readonly static int FORMULA2_SIZE = 25;

        /// <summary>
        /// This is the column size for Formula3 defined in the database
        /// </summary>
		public readonly static int FORMULA3_SIZE = 25;

        /// <summary>
        /// This is the column size for Formula4 defined in the database
        /// </summary>
		public readonly static int FORMULA4_SIZE = 25;

        /// <summary>
        /// This is the column size for Formula5 defined in the database
        /// </summary>
		public readonly static int FORMULA5_SIZE = 25;

        /// <summary>
        /// This is the column size for Formula6 defined in the database
        /// </summary>
		public readonly static int FORMULA6_SIZE = 25;

        /// <summary>
        /// This is the column size for Units defined in the database
        /// </summary>
		public readonly static int UNITS_SIZE = 5;

        /// <summary>
        /// This is the column size for Comments defined in the database
        /// </summary>
		public readonly static int COMMENTS_SIZE = 2047;

        /// <summary>
        /// This is the column size for InsertedBy defined in the database
        /// </summary>
		public readonly static int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// This is the column size for LastChangedBy defined in the database
        /// </summary>
		public readonly static int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Select list shared by Refresh, both Get overloads and GetForCustomer. The position of
        /// each column is the ordinal that Init reads: CupSeqNum is 0, CusSeqNum is 1, and so on up
        /// to LastChangedDateTime at 54. Inserting, removing or reordering a column here shifts
        /// every later ordinal in Init. The text ends with a space after the table name, which is
        /// why callers can append "WHERE ..." with no leading space. The NOLOCK table hint reads
        /// the table without taking shared locks.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[CustPricing].[" + CN_CupSeqNum + "]," +
            "[CustPricing].[" + CN_CusSeqNum + "]," +
            "[CustPricing].[" + CN_StyleName + "]," +
            "[CustPricing].[" + CN_StyleItemNo + "]," +
            "[CustPricing].[" + CN_Price1 + "]," +
            "[CustPricing].[" + CN_Formula1 + "]," +
            "[CustPricing].[" + CN_Price2 + "]," +
            "[CustPricing].[" + CN_Formula2 + "]," +
            "[CustPricing].[" + CN_ItemPrice + "]," +
            "[CustPricing].[" + CN_Formula3 + "]," +
            "[CustPricing].[" + CN_SpecialItemPrice + "]," +
            "[CustPricing].[" + CN_Formula4 + "]," +
            "[CustPricing].[" + CN_Formula5 + "]," +
            "[CustPricing].[" + CN_Formula6 + "]," +
            "[CustPricing].[" + CN_Price3 + "]," +
            "[CustPricing].[" + CN_Price4 + "]," +
            "[CustPricing].[" + CN_Price5 + "]," +
            "[CustPricing].[" + CN_Price6 + "]," +
            "[CustPricing].[" + CN_Pr_Code + "]," +
            "[CustPricing].[" + CN_PRISeqNum + "]," +
            "[CustPricing].[" + CN_Level + "]," +
            "[CustPricing].[" + CN_BeginDate + "]," +
            "[CustPricing].[" + CN_EndDate + "]," +
            "[CustPricing].[" + CN_Spare1 + "]," +
            "[CustPricing].[" + CN_Spare2 + "]," +
            "[CustPricing].[" + CN_DescColor + "]," +
            "[CustPricing].[" + CN_ColorSeqNum + "]," +
            "[CustPricing].[" + CN_PrjSeqNum + "]," +
            "[CustPricing].[" + CN_DateEntered + "]," +
            "[CustPricing].[" + CN_DateModified + "]," +
            "[CustPricing].[" + CN_EnteredBy + "]," +
            "[CustPricing].[" + CN_Flags + "]," +
            "[CustPricing].[" + CN_ProdType + "]," +
            "[CustPricing].[" + CN_Completed + "]," +
            "[CustPricing].[" + CN_Units + "]," +
            "[CustPricing].[" + CN_Commission1 + "]," +
            "[CustPricing].[" + CN_Commission2 + "]," +
            "[CustPricing].[" + CN_Commission3 + "]," +
            "[CustPricing].[" + CN_Commission4 + "]," +
            "[CustPricing].[" + CN_Commission5 + "]," +
            "[CustPricing].[" + CN_Commission6 + "]," +
            "[CustPricing].[" + CN_LineTotal + "]," +
            "[CustPricing].[" + CN_Width + "]," +
            "[CustPricing].[" + CN_Length + "]," +
            "[CustPricing].[" + CN_Quantity + "]," +
            "[CustPricing].[" + CN_PadStyleName + "]," +
            "[CustPricing].[" + CN_PadDescColor + "]," +
            "[CustPricing].[" + CN_PadSeqNum + "]," +
            "[CustPricing].[" + CN_PadPrice + "]," +
            "[CustPricing].[" + CN_UnitPrice + "]," +
            "[CustPricing].[" + CN_Comments + "]," +
            "[CustPricing].[" + CN_InsertedBy + "]," +
            "[CustPricing].[" + CN_InsertedDateTime + "]," +
            "[CustPricing].[" + CN_LastChangedBy + "]," +
            "[CustPricing].[" + CN_LastChangedDateTime + "]" +
            " FROM [dbo].[CustPricing] WITH(NOLOCK) ";

        /// <summary>
        /// The underscore fields are the snapshot of the row as last loaded or saved. Save compares
        /// each property against its field to decide which columns go into an UPDATE, and
        /// ResetFromCached copies these fields back into the properties. Only the constructors,
        /// Init and Delete assign them. Merge and ordinary property setters leave them alone, which
        /// is how a pending change is recorded.
        /// </summary>
        private int _cupSeqNum;
        private int _cusSeqNum;
        private string _styleName;
        private string _styleItemNo;
        private double _price1;
        private string _formula1;
        private double _price2;
        private string _formula2;
        private double _itemPrice;
        private string _formula3;
        private double _specialItemPrice;
        private string _formula4;
        private string _formula5;
        private string _formula6;
        private double _price3;
        private double _price4;
        private double _price5;
        private double _price6;
        private string _pr_Code;
        private int _pRISeqNum;
        private string _level;
        /// <summary>
        /// The four Date-typed columns are read from integer columns through Date.DateFromInt. They
        /// start as null in the default constructor, whereas the text columns start as empty
        /// strings.
        /// </summary>
        private Date _beginDate;
        private Date _endDate;
        private string _spare1;
        private string _spare2;
        private string _descColor;
        private int _colorSeqNum;
        private int _prjSeqNum;
        private Date _dateEntered;
        private Date _dateModified;
        private string _enteredBy;
        private int _flags;
        private byte _prodType;
        private string _completed;
        private string _units;
        private double _commission1;
        private double _commission2;
        private double _commission3;
        private double _commission4;
        private double _commission5;
        private double _commission6;
        private double _lineTotal;
        private string _width;
        private string _length;
        private string _quantity;
        private string _padStyleName;
        private string _padDescColor;
        private int _padSeqNum;
        private double _padPrice;
        private double _unitPrice;
        private string _comments;
        private string _insertedBy;
        /// <summary>
        /// The two audit timestamps are the only columns that Init reads through a nullable helper.
        /// Every other column is read with a typed reader getter that does not accept a NULL value.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        
        /// <summary>
        /// This is the default constructor
        /// </summary>
		public CustPricing() : base()
        {
            // Each property and its snapshot field get the same default, so a new instance has no
            // pending differences. CupSeqNum at 0 makes ExistsInDatabase false, which sends the
            // first Save down the INSERT branch. Text columns start as "" rather than null, so the
            // string comparisons in Save and the EvalSqlString calls always receive a string.
            CupSeqNum = _cupSeqNum = 0;
            CusSeqNum = _cusSeqNum = 0;
            StyleName = _styleName = "";
            StyleItemNo = _styleItemNo = "";
            Price1 = _price1 = 0;
            Formula1 = _formula1 = "";
            Price2 = _price2 = 0;
            Formula2 = _formula2 = "";
            ItemPrice = _itemPrice = 0;
            Formula3 = _formula3 = "";
            SpecialItemPrice = _specialItemPrice = 0;
            Formula4 = _formula4 = "";
            Formula5 = _formula5 = "";
            Formula6 = _formula6 = "";
            Price3 = _price3 = 0;
            Price4 = _price4 = 0;
            Price5 = _price5 = 0;
            Price6 = _price6 = 0;
            Pr_Code = _pr_Code = "";
            PRISeqNum = _pRISeqNum = 0;
            Level = _level = "";
            // The date columns default to null, not to a Date value. An unsaved default object
            // therefore passes null Date values to the BeginDate, EndDate, DateEntered and
            // DateModified parameters of the INSERT.
            BeginDate = _beginDate = null;
            EndDate = _endDate = null;
            Spare1 = _spare1 = "";
            Spare2 = _spare2 = "";
            DescColor = _descColor = "";
            ColorSeqNum = _colorSeqNum = 0;
            PrjSeqNum = _prjSeqNum = 0;
            DateEntered = _dateEntered = null;
            DateModified = _dateModified = null;
            EnteredBy = _enteredBy = "";
            Flags = _flags = 0;
            ProdType = _prodType = 0;
            Completed = _completed = "";
            Units = _units = "";
            Commission1 = _commission1 = 0;
            Commission2 = _commission2 = 0;
            Commission3 = _commission3 = 0;
            Commission4 = _commission4 = 0;
            Commission5 = _commission5 = 0;
            Commission6 = _commission6 = 0;
            LineTotal = _lineTotal = 0;
            Width = _width = "";
            Length = _length = "";
            Quantity = _quantity = "";
            PadStyleName = _padStyleName = "";
            PadDescColor = _padDescColor = "";
            PadSeqNum = _padSeqNum = 0;
            PadPrice = _padPrice = 0;
            UnitPrice = _unitPrice = 0;
            Comments = _comments = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // This is the only place AddOnInit receives true. The copy and reader constructors
            // chain to this constructor and then call AddOnInit again with false, so a copied or
            // loaded instance sees two calls: first with true, then with false.
            AddOnInit(true);
        }

        /// <summary>
        /// This constructor creates a new instance of the object and populates it
        /// using the passed in object as a source of data.  By default the primary key 
        /// column is not copied, but you can turn this off.
        /// </summary>
		public CustPricing(CustPricing custpricing, bool clearPrimaryKey = true) : this()
        {
            // When the source is null, nothing past the defaults is applied. In that case
            // AddOnInit has run only once, with true, through the chained default constructor.
            if (custpricing != null)
            {
                // With the default clearPrimaryKey of true, CupSeqNum stays 0, so saving the copy
                // inserts a new row. With false, the copy carries the source's key, and Save
                // updates the source's row instead. For example, copying a row whose key is 42
                // with clearPrimaryKey set to false gives a copy whose Save targets WHERE
                // [CupSeqNum]=42.
                if (!clearPrimaryKey)
                    CupSeqNum = _cupSeqNum = custpricing.CupSeqNum;
                // Both the property and the snapshot field take the source's current property
                // value, which includes any edits the source has not saved. The copy therefore has
                // no pending differences. If a copy keeps its key and is saved right away, no
                // column is marked changed, and no UPDATE runs.
                CusSeqNum = _cusSeqNum = custpricing.CusSeqNum;
                StyleName = _styleName = custpricing.StyleName;
                StyleItemNo = _styleItemNo = custpricing.StyleItemNo;
                Price1 = _price1 = custpricing.Price1;
                Formula1 = _formula1 = custpricing.Formula1;
                Price2 = _price2 = custpricing.Price2;
                Formula2 = _formula2 = custpricing.Formula2;
                ItemPrice = _itemPrice = custpricing.ItemPrice;
                Formula3 = _formula3 = custpricing.Formula3;
                SpecialItemPrice = _specialItemPrice = custpricing.SpecialItemPrice;
                Formula4 = _formula4 = custpricing.Formula4;
                Formula5 = _formula5 = custpricing.Formula5;
                Formula6 = _formula6 = custpricing.Formula6;
                Price3 = _price3 = custpricing.Price3;
                Price4 = _price4 = custpricing.Price4;
                Price5 = _price5 = custpricing.Price5;
                Price6 = _price6 = custpricing.Price6;
                Pr_Code = _pr_Code = custpricing.Pr_Code;
                PRISeqNum = _pRISeqNum = custpricing.PRISeqNum;
                Level = _level = custpricing.Level;
                BeginDate = _beginDate = custpricing.BeginDate;
                EndDate = _endDate = custpricing.EndDate;
                Spare1 = _spare1 = custpricing.Spare1;
                Spare2 = _spare2 = custpricing.Spare2;
                DescColor = _descColor = custpricing.DescColor;
                ColorSeqNum = _colorSeqNum = custpricing.ColorSeqNum;
                PrjSeqNum = _prjSeqNum = custpricing.PrjSeqNum;
                DateEntered = _dateEntered = custpricing.DateEntered;
                DateModified = _dateModified = custpricing.DateModified;
                EnteredBy = _enteredBy = custpricing.EnteredBy;
                Flags = _flags = custpricing.Flags;
                ProdType = _prodType = custpricing.ProdType;
                Completed = _completed = custpricing.Completed;
                Units = _units = custpricing.Units;
                Commission1 = _commission1 = custpricing.Commission1;
                Commission2 = _commission2 = custpricing.Commission2;
                Commission3 = _commission3 = custpricing.Commission3;
                Commission4 = _commission4 = custpricing.Commission4;
                Commission5 = _commission5 = custpricing.Commission5;
                Commission6 = _commission6 = custpricing.Commission6;
                LineTotal = _lineTotal = custpricing.LineTotal;
                Width = _width = custpricing.Width;
                Length = _length = custpricing.Length;
                Quantity = _quantity = custpricing.Quantity;
                PadStyleName = _padStyleName = custpricing.PadStyleName;
                PadDescColor = _padDescColor = custpricing.PadDescColor;
                PadSeqNum = _padSeqNum = custpricing.PadSeqNum;
                PadPrice = _padPrice = custpricing.PadPrice;
                UnitPrice = _unitPrice = custpricing.UnitPrice;
                Comments = _comments = custpricing.Comments;
                InsertedBy = _insertedBy = custpricing.InsertedBy;
                // The audit values are copied as well. A key-preserving copy therefore carries the
                // source's LastChangedDateTime into the concurrency check of its UPDATE.
                InsertedDateTime = _insertedDateTime = custpricing.InsertedDateTime;
                LastChangedBy = _lastChangedBy = custpricing.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = custpricing.LastChangedDateTime;
                // This second AddOnInit call happens only when a source was supplied.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Builds an instance from the current row of a reader that must already be positioned on a
        /// row whose columns follow BASE_QUERY's order. The chained default constructor runs first,
        /// including AddOnInit(true). Init then overwrites every value, and AddOnInit(false)
        /// follows.
        /// </summary>
        internal CustPricing(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the reader's current row into both the properties and the snapshot fields by
        /// ordinal. Any unsaved edits on the instance are therefore discarded. Refresh calls it for
        /// an existing instance, and the reader constructor calls it for a new one. Text columns
        /// pass through Utilities.EvalStringIgnoreTab before they are stored. The typed getters
        /// used for every column except the two audit timestamps throw if the value is NULL.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // Ordinal 0 is the key. Refresh and the INSERT path depend on it, because after Init
            // it decides whether ExistsInDatabase is true.
            CupSeqNum = _cupSeqNum = rs.GetInt32(0);
            CusSeqNum = _cusSeqNum = rs.GetInt32(1);
            StyleName = _styleName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            StyleItemNo = _styleItemNo = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Price1 = _price1 = rs.GetDouble(4);
            Formula1 = _formula1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Price2 = _price2 = rs.GetDouble(6);
            Formula2 = _formula2 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            ItemPrice = _itemPrice = rs.GetDouble(8);
            Formula3 = _formula3 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            SpecialItemPrice = _specialItemPrice = rs.GetDouble(10);
            Formula4 = _formula4 = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            Formula5 = _formula5 = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            Formula6 = _formula6 = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            Price3 = _price3 = rs.GetDouble(14);
            Price4 = _price4 = rs.GetDouble(15);
            Price5 = _price5 = rs.GetDouble(16);
            Price6 = _price6 = rs.GetDouble(17);
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(18));
            PRISeqNum = _pRISeqNum = rs.GetInt32(19);
            Level = _level = Utilities.EvalStringIgnoreTab(rs.GetString(20));
            // BeginDate, EndDate, DateEntered and DateModified are read with GetInt32, so the
            // database columns must be integer typed. The integer is converted through
            // Date.DateFromInt with false as its second argument.
            BeginDate = _beginDate = Date.DateFromInt(rs.GetInt32(21), false);
            EndDate = _endDate = Date.DateFromInt(rs.GetInt32(22), false);
            Spare1 = _spare1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
            Spare2 = _spare2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
            DescColor = _descColor = Utilities.EvalStringIgnoreTab(rs.GetString(25));
            ColorSeqNum = _colorSeqNum = rs.GetInt32(26);
            PrjSeqNum = _prjSeqNum = rs.GetInt32(27);
            DateEntered = _dateEntered = Date.DateFromInt(rs.GetInt32(28), false);
            DateModified = _dateModified = Date.DateFromInt(rs.GetInt32(29), false);
            EnteredBy = _enteredBy = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            Flags = _flags = rs.GetInt32(31);
            // GetByte requires the ProdType column to be a single-byte integer column. A wider
            // integer type would make this read throw.
            ProdType = _prodType = rs.GetByte(32);
            Completed = _completed = Utilities.EvalStringIgnoreTab(rs.GetString(33));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            Commission1 = _commission1 = rs.GetDouble(35);
            Commission2 = _commission2 = rs.GetDouble(36);
            Commission3 = _commission3 = rs.GetDouble(37);
            Commission4 = _commission4 = rs.GetDouble(38);
            Commission5 = _commission5 = rs.GetDouble(39);
            Commission6 = _commission6 = rs.GetDouble(40);
            LineTotal = _lineTotal = rs.GetDouble(41);
            Width = _width = Utilities.EvalStringIgnoreTab(rs.GetString(42));
            Length = _length = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            Quantity = _quantity = Utilities.EvalStringIgnoreTab(rs.GetString(44));
            PadStyleName = _padStyleName = Utilities.EvalStringIgnoreTab(rs.GetString(45));
            PadDescColor = _padDescColor = Utilities.EvalStringIgnoreTab(rs.GetString(46));
            PadSeqNum = _padSeqNum = rs.GetInt32(47);
            PadPrice = _padPrice = rs.GetDouble(48);
            UnitPrice = _unitPrice = rs.GetDouble(49);
            Comments = _comments = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(51));
            // Ordinals 52 and 54 go through SqlHelper.GetNullableDate, so these two timestamps can
            // be null after a load. A null LastChangedDateTime later switches the UPDATE's
            // concurrency test to IS NULL.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 52);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(53));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 54);
        }

        /// <summary>
        /// Merge the values from the passed in instance into this object
        /// </summary>
		public void Merge(CustPricing custpricing)
        {
            // A null argument skips all assignments, but AddOnInit(false) below still runs.
            if (custpricing != null)
            {
                // Only the properties are assigned; the snapshot fields keep the values last
                // loaded. Every merged value that differs from the snapshot therefore becomes a
                // pending change for the next Save. For example, if this instance loaded Price1 as
                // 10 and the argument has 12, Price1 goes into the next UPDATE's SET list.
                // CupSeqNum is not merged, so Save still targets this instance's own row.
                CusSeqNum = custpricing.CusSeqNum;
                StyleName = custpricing.StyleName;
                StyleItemNo = custpricing.StyleItemNo;
                Price1 = custpricing.Price1;
                Formula1 = custpricing.Formula1;
                Price2 = custpricing.Price2;
                Formula2 = custpricing.Formula2;
                ItemPrice = custpricing.ItemPrice;
                Formula3 = custpricing.Formula3;
                SpecialItemPrice = custpricing.SpecialItemPrice;
                Formula4 = custpricing.Formula4;
                Formula5 = custpricing.Formula5;
                Formula6 = custpricing.Formula6;
                Price3 = custpricing.Price3;
                Price4 = custpricing.Price4;
                Price5 = custpricing.Price5;
                Price6 = custpricing.Price6;
                Pr_Code = custpricing.Pr_Code;
                PRISeqNum = custpricing.PRISeqNum;
                Level = custpricing.Level;
                BeginDate = custpricing.BeginDate;
                EndDate = custpricing.EndDate;
                Spare1 = custpricing.Spare1;
                Spare2 = custpricing.Spare2;
                DescColor = custpricing.DescColor;
                ColorSeqNum = custpricing.ColorSeqNum;
                PrjSeqNum = custpricing.PrjSeqNum;
                DateEntered = custpricing.DateEntered;
                DateModified = custpricing.DateModified;
                EnteredBy = custpricing.EnteredBy;
                Flags = custpricing.Flags;
                ProdType = custpricing.ProdType;
                Completed = custpricing.Completed;
                Units = custpricing.Units;
                Commission1 = custpricing.Commission1;
                Commission2 = custpricing.Commission2;
                Commission3 = custpricing.Commission3;
                Commission4 = custpricing.Commission4;
                Commission5 = custpricing.Commission5;
                Commission6 = custpricing.Commission6;
                LineTotal = custpricing.LineTotal;
                Width = custpricing.Width;
                Length = custpricing.Length;
                Quantity = custpricing.Quantity;
                PadStyleName = custpricing.PadStyleName;
                PadDescColor = custpricing.PadDescColor;
                PadSeqNum = custpricing.PadSeqNum;
                PadPrice = custpricing.PadPrice;
                UnitPrice = custpricing.UnitPrice;
                Comments = custpricing.Comments;
                // The audit properties are merged, but Save never writes them. The merged
                // LastChangedDateTime does, however, become the value that the UPDATE's WHERE
                // clause compares against the stored row.
                InsertedBy = custpricing.InsertedBy;
                InsertedDateTime = custpricing.InsertedDateTime;
                LastChangedBy = custpricing.LastChangedBy;
                LastChangedDateTime = custpricing.LastChangedDateTime;
            }
            // This call sits outside the null check, so it runs on every Merge call.
            AddOnInit(false);
        }


        /// <summary>
        /// Properties.
        /// </summary>
		public int CupSeqNum
        {
            // The setter is internal, so code outside the assembly cannot change the key. Inside
            // this class, the key is assigned by the constructors, Init, the INSERT path from the
            // returned identity, Delete (back to 0) and ResetFromCached. Its value drives
            // ExistsInDatabase, Equals and GetHashCode.
            get; internal set;
        }

		/// <summary>
		/// Like the other plain columns, this auto-property holds the working value. Save compares
		/// it against the matching underscore field to decide whether the column belongs in an
		/// UPDATE.
		/// </summary>
		public int CusSeqNum
        {
            get; set;
        }

		public string StyleName
        {
            get; set;
        }

		public string StyleItemNo
        {
            get; set;
        }

		public double Price1
        {
            get; set;
        }

		public string Formula1
        {
            get; set;
        }

		public double Price2
        {
            get; set;
        }

		public string Formula2
        {
            get; set;
        }

		public double ItemPrice
        {
            get; set;
        }

		public string Formula3
        {
            get; set;
        }

		public double SpecialItemPrice
        {
            get; set;
        }

		public string Formula4
        {
            get; set;
        }

		public string Formula5
        {
            get; set;
        }

		public string Formula6
        {
            get; set;
        }

		public double Price3
        {
            get; set;
        }

		public double Price4
        {
            get; set;
        }

		public double Price5
        {
            get; set;
        }

		public double Price6
        {
            get; set;
        }

		public string Pr_Code
        {
            get; set;
        }

		public int PRISeqNum
        {
            get; set;
        }

		public string Level
        {
            get; set;
        }

		/// <summary>
		/// BeginDate is a Date rather than a DateTime. Save's change check uses the != operator
		/// that the Date type defines for two Date references.
		/// </summary>
		public Date BeginDate
        {
            get; set;
        }

		public Date EndDate
        {
            get; set;
        }

		public string Spare1
        {
            get; set;
        }

		public string Spare2
        {
            get; set;
        }

		public string DescColor
        {
            get; set;
        }

		public int ColorSeqNum
        {
            get; set;
        }

		public int PrjSeqNum
        {
            get; set;
        }

		public Date DateEntered
        {
            get; set;
        }

		public Date DateModified
        {
            get; set;
        }

		public string EnteredBy
        {
            get; set;
        }

		public int Flags
        {
            get; set;
        }

		/// <summary>
		/// ProdType is a byte, so it holds values from 0 through 255. It is passed to the database
		/// without an explicit SqlDbType or size.
		/// </summary>
		public byte ProdType
        {
            get; set;
        }

		public string Completed
        {
            get; set;
        }

		public string Units
        {
            get; set;
        }

		public double Commission1
        {
            get; set;
        }

		public double Commission2
        {
            get; set;
        }

		public double Commission3
        {
            get; set;
        }

		public double Commission4
        {
            get; set;
        }

		public double Commission5
        {
            get; set;
        }

		public double Commission6
        {
            get; set;
        }

		public double LineTotal
        {
            get; set;
        }

		/// <summary>
		/// Width, Length and Quantity are strings, not numbers. Save sends them as fixed-length
		/// Char parameters of 8, 20 and 8 characters respectively.
		/// </summary>
		public string Width
        {
            get; set;
        }

		public string Length
        {
            get; set;
        }

		public string Quantity
        {
            get; set;
        }

		public string PadStyleName
        {
            get; set;
        }

		public string PadDescColor
        {
            get; set;
        }

		public int PadSeqNum
        {
            get; set;
        }

		public double PadPrice
        {
            get; set;
        }

		public double UnitPrice
        {
            get; set;
        }

		public string Comments
        {
            get; set;
        }

		/// <summary>
		/// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have internal
		/// setters, and neither the INSERT nor the UPDATE writes them. Their values come only from
		/// reads of the row, or from Merge and the copy constructor inside this class.
		/// </summary>
		public string InsertedBy
        {
            get; internal set;
        }

		public DateTime? InsertedDateTime
        {
            get; internal set;
        }

		public string LastChangedBy
        {
            get; internal set;
        }

		public DateTime? LastChangedDateTime
        {
            get; internal set;
        }


        /// <summary>
        /// This is a standard property found in all model objects
        /// </summary>
		public override bool ExistsInDatabase
        {
            get
            {
                // A key of 0 means the instance has no row yet. Save uses this to choose INSERT
                // over UPDATE, and a successful Delete sets the key back to 0 so this becomes
                // false again.
                return CupSeqNum != 0;
            }
        }

        
        /// <summary>
        /// This is a standard property found in all model objects
        /// </summary>
		public override bool IsInsert
        {
            get
            {
                // This is the inverse of ExistsInDatabase, so it is true exactly while CupSeqNum
                // is 0.
                return !ExistsInDatabase;
            }
        }

        
        /// <summary>
        /// This is a standard property found in all model objects
        /// </summary>
		public override string DefaultFriendlyIdentity
        {
            get
            {
                // For an unsaved instance this returns "0", because the identity is the key
                // formatted as text.
                return CupSeqNum.ToString();
            }
        }

        
        /// <summary>
        /// This is a standard property found in all model objects
        /// </summary>
		public override string DefaultFriendlyName
        {
            get
            {
                // This returns the bare table name "CustPricing", not a schema-qualified name.
                return TABLE;
            }
        }


        /// <summary>
        /// This is a standard method found in all model objects
        /// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
        {
            // ops stays null until one of the branches creates it. The catch block below checks
            // for that, so an exception thrown before creation still produces a response list.
            OperationResponseList ops = null;
            IDataValidator validator = null;
            try
            {
                // Each call takes a new command from DbLogon.SqlCommand, and the using block
                // disposes of it when Save finishes, even on failure.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The branch is chosen once, from the key. Which branch produced ops also
                    // decides which ModelOperation value the validator and the response list see.
                    if (ExistsInDatabase)
                    {
                        ops = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation on both branches and is called even when
                        // skipValidation is true. Anything it changes on the instance is therefore
                        // already in place when the validator and the change checks read the
                        // properties.
                        PreSave(ops, skipValidation);
                        if (!skipValidation)
                        {
                            // The validator is created only when validation is requested. Its
                            // result is stored on ops, and the IsError check below reads that
                            // stored result.
                            validator = GetDataValidator();
                            ops.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When validation has failed, no SQL is built or run and PostSave is not
                        // called; the caller gets ops with only the validation result.
                        if (!ops.IsError)
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // changed records whether any column made it into the SET list. If
                            // changed stays false, the command is never executed.
                            Boolean first = true;
                            Boolean changed = false;
                            // The SET list is built column by column from here. For example, if
                            // only Price1 and Comments differ from their snapshots, the final text
                            // is "UPDATE [dbo].[CustPricing] SET
                            // [Price1]=@Price1,[Comments]=@Comments WHERE [CupSeqNum]=@CupSeqNum
                            // AND [LastChangedDateTime]=@LastChangedDateTime".
                            cmd.CommandText = "UPDATE [dbo].[CustPricing] SET ";
                            // Each of the following blocks follows the same pattern. It compares
                            // the property with its snapshot field, appends "[Column]=@Column"
                            // (with a leading comma after the first), adds the matching parameter,
                            // and sets both flags. Unchanged columns add neither text nor a
                            // parameter.
                            if (CusSeqNum != _cusSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[CusSeqNum]=@CusSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CusSeqNum", CusSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (StyleName != _styleName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StyleName]=@StyleName";
                                // Text columns are sent with an explicit SqlDbType and size after
                                // passing through EvalSqlString(false, true, ...). Fixed-width
                                // columns use Char with a literal size (80 here), while the
                                // formula, units and comment columns use VarChar with the size
                                // constants declared above.
                                SqlHelper.AddWithValue(cmd, "@StyleName", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, StyleName));
                                changed = true;
                                first = false;
                            }
                            if (StyleItemNo != _styleItemNo)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[StyleItemNo]=@StyleItemNo";
                                SqlHelper.AddWithValue(cmd, "@StyleItemNo", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, StyleItemNo));
                                changed = true;
                                first = false;
                            }
                            // Doubles are compared with exact !=, so any difference in the value,
                            // however small, puts the column into the UPDATE.
                            if (Price1 != _price1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price1]=@Price1";
                                SqlHelper.AddWithValue(cmd, "@Price1", Price1);
                                changed = true;
                                first = false;
                            }
                            if (Formula1 != _formula1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula1]=@Formula1";
                                // FORMULA1_SIZE (25) sets the declared length of the VarChar
                                // parameter. Formula2 through Formula6 use their own constants,
                                // and all of them are also 25.
                                SqlHelper.AddWithValue(cmd, "@Formula1", System.Data.SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1));
                                changed = true;
                                first = false;
                            }
                            if (Price2 != _price2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price2]=@Price2";
                                SqlHelper.AddWithValue(cmd, "@Price2", Price2);
                                changed = true;
                                first = false;
                            }
                            if (Formula2 != _formula2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula2]=@Formula2";
                                SqlHelper.AddWithValue(cmd, "@Formula2", System.Data.SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2));
                                changed = true;
                                first = false;
                            }
                            if (ItemPrice != _itemPrice)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ItemPrice]=@ItemPrice";
                                SqlHelper.AddWithValue(cmd, "@ItemPrice", ItemPrice);
                                changed = true;
                                first = false;
                            }
                            if (Formula3 != _formula3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula3]=@Formula3";
                                SqlHelper.AddWithValue(cmd, "@Formula3", System.Data.SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3));
                                changed = true;
                                first = false;
                            }
                            if (SpecialItemPrice != _specialItemPrice)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[SpecialItemPrice]=@SpecialItemPrice";
                                SqlHelper.AddWithValue(cmd, "@SpecialItemPrice", SpecialItemPrice);
                                changed = true;
                                first = false;
                            }
                            if (Formula4 != _formula4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula4]=@Formula4";
                                SqlHelper.AddWithValue(cmd, "@Formula4", System.Data.SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4));
                                changed = true;
                                first = false;
                            }
                            if (Formula5 != _formula5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula5]=@Formula5";
                                SqlHelper.AddWithValue(cmd, "@Formula5", System.Data.SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5));
                                changed = true;
                                first = false;
                            }
                            if (Formula6 != _formula6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Formula6]=@Formula6";
                                SqlHelper.AddWithValue(cmd, "@Formula6", System.Data.SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6));
                                changed = true;
                                first = false;
                            }
                            if (Price3 != _price3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price3]=@Price3";
                                SqlHelper.AddWithValue(cmd, "@Price3", Price3);
                                changed = true;
                                first = false;
                            }
                            if (Price4 != _price4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price4]=@Price4";
                                SqlHelper.AddWithValue(cmd, "@Price4", Price4);
                                changed = true;
                                first = false;
                            }
                            if (Price5 != _price5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price5]=@Price5";
                                SqlHelper.AddWithValue(cmd, "@Price5", Price5);
                                changed = true;
                                first = false;
                            }
                            if (Price6 != _price6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Price6]=@Price6";
                                SqlHelper.AddWithValue(cmd, "@Price6", Price6);
                                changed = true;
                                first = false;
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Pr_Code));
                                changed = true;
                                first = false;
                            }
                            if (PRISeqNum != _pRISeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PRISeqNum]=@PRISeqNum";
                                SqlHelper.AddWithValue(cmd, "@PRISeqNum", PRISeqNum);
                                changed = true;
                                first = false;
                            }
                            if (Level != _level)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Level]=@Level";
                                SqlHelper.AddWithValue(cmd, "@Level", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Level));
                                changed = true;
                                first = false;
                            }
                            // Date columns are compared with the Date type's != operator and
                            // passed to AddWithValue without an explicit SqlDbType.
                            if (BeginDate != _beginDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[BeginDate]=@BeginDate";
                                SqlHelper.AddWithValue(cmd, "@BeginDate", BeginDate);
                                changed = true;
                                first = false;
                            }
                            if (EndDate != _endDate)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EndDate]=@EndDate";
                                SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                                changed = true;
                                first = false;
                            }
                            if (Spare1 != _spare1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Spare1]=@Spare1";
                                SqlHelper.AddWithValue(cmd, "@Spare1", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Spare1));
                                changed = true;
                                first = false;
                            }
                            if (Spare2 != _spare2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Spare2]=@Spare2";
                                SqlHelper.AddWithValue(cmd, "@Spare2", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Spare2));
                                changed = true;
                                first = false;
                            }
                            if (DescColor != _descColor)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DescColor]=@DescColor";
                                SqlHelper.AddWithValue(cmd, "@DescColor", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, DescColor));
                                changed = true;
                                first = false;
                            }
                            if (ColorSeqNum != _colorSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ColorSeqNum]=@ColorSeqNum";
                                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (PrjSeqNum != _prjSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PrjSeqNum]=@PrjSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PrjSeqNum", PrjSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (DateEntered != _dateEntered)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateEntered]=@DateEntered";
                                SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
                                changed = true;
                                first = false;
                            }
                            if (DateModified != _dateModified)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[DateModified]=@DateModified";
                                SqlHelper.AddWithValue(cmd, "@DateModified", DateModified);
                                changed = true;
                                first = false;
                            }
                            if (EnteredBy != _enteredBy)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[EnteredBy]=@EnteredBy";
                                SqlHelper.AddWithValue(cmd, "@EnteredBy", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, EnteredBy));
                                changed = true;
                                first = false;
                            }
                            if (Flags != _flags)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Flags]=@Flags";
                                SqlHelper.AddWithValue(cmd, "@Flags", Flags);
                                changed = true;
                                first = false;
                            }
                            // A changed ProdType goes through the same untyped AddWithValue
                            // overload as the numeric columns.
                            if (ProdType != _prodType)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[ProdType]=@ProdType";
                                SqlHelper.AddWithValue(cmd, "@ProdType", ProdType);
                                changed = true;
                                first = false;
                            }
                            if (Completed != _completed)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(cmd, "@Completed", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Completed));
                                changed = true;
                                first = false;
                            }
                            if (Units != _units)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                                changed = true;
                                first = false;
                            }
                            if (Commission1 != _commission1)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission1]=@Commission1";
                                SqlHelper.AddWithValue(cmd, "@Commission1", Commission1);
                                changed = true;
                                first = false;
                            }
                            if (Commission2 != _commission2)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission2]=@Commission2";
                                SqlHelper.AddWithValue(cmd, "@Commission2", Commission2);
                                changed = true;
                                first = false;
                            }
                            if (Commission3 != _commission3)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission3]=@Commission3";
                                SqlHelper.AddWithValue(cmd, "@Commission3", Commission3);
                                changed = true;
                                first = false;
                            }
                            if (Commission4 != _commission4)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission4]=@Commission4";
                                SqlHelper.AddWithValue(cmd, "@Commission4", Commission4);
                                changed = true;
                                first = false;
                            }
                            if (Commission5 != _commission5)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission5]=@Commission5";
                                SqlHelper.AddWithValue(cmd, "@Commission5", Commission5);
                                changed = true;
                                first = false;
                            }
                            if (Commission6 != _commission6)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Commission6]=@Commission6";
                                SqlHelper.AddWithValue(cmd, "@Commission6", Commission6);
                                changed = true;
                                first = false;
                            }
                            if (LineTotal != _lineTotal)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[LineTotal]=@LineTotal";
                                SqlHelper.AddWithValue(cmd, "@LineTotal", LineTotal);
                                changed = true;
                                first = false;
                            }
                            if (Width != _width)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(cmd, "@Width", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Width));
                                changed = true;
                                first = false;
                            }
                            if (Length != _length)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Length]=@Length";
                                SqlHelper.AddWithValue(cmd, "@Length", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Length));
                                changed = true;
                                first = false;
                            }
                            if (Quantity != _quantity)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Quantity]=@Quantity";
                                SqlHelper.AddWithValue(cmd, "@Quantity", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Quantity));
                                changed = true;
                                first = false;
                            }
                            if (PadStyleName != _padStyleName)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PadStyleName]=@PadStyleName";
                                SqlHelper.AddWithValue(cmd, "@PadStyleName", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, PadStyleName));
                                changed = true;
                                first = false;
                            }
                            if (PadDescColor != _padDescColor)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PadDescColor]=@PadDescColor";
                                SqlHelper.AddWithValue(cmd, "@PadDescColor", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, PadDescColor));
                                changed = true;
                                first = false;
                            }
                            if (PadSeqNum != _padSeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PadSeqNum]=@PadSeqNum";
                                SqlHelper.AddWithValue(cmd, "@PadSeqNum", PadSeqNum);
                                changed = true;
                                first = false;
                            }
                            if (PadPrice != _padPrice)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PadPrice]=@PadPrice";
                                SqlHelper.AddWithValue(cmd, "@PadPrice", PadPrice);
                                changed = true;
                                first = false;
                            }
                            if (UnitPrice != _unitPrice)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[UnitPrice]=@UnitPrice";
                                SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
                                changed = true;
                                first = false;
                            }
                            // Comments is the last candidate column. CupSeqNum and the four audit
                            // columns are never part of the SET list, so Save cannot change them.
                            if (Comments != _comments)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Comments]=@Comments";
                                SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));
                                changed = true;
                                first = false;
                            }
                            // The WHERE clause is appended even when no column changed. In that
                            // case the text reads "SET  WHERE ...", but the changed check below
                            // keeps it from running.
                            cmd.CommandText += " WHERE [CupSeqNum]=@CupSeqNum ";
                            SqlHelper.AddWithValue(cmd, "@CupSeqNum", CupSeqNum);
                            // This condition adds optimistic concurrency: the row is updated only
                            // if its stored LastChangedDateTime still equals the value this
                            // instance last loaded. A null value must be matched with IS NULL,
                            // because an equality test against NULL never matches a row.
                            if (LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When nothing changed, no command runs, no "Save" result is added to
                            // ops, and Refresh is skipped. PostSave below still runs.
                            if (changed)
                            {
                                // The command is run through
                                // SqlHelper.ExecuteUpdateWithErrorReporting with 1 as its second
                                // argument. The response it returns is added to ops under "Save".
                                SqlResponse query = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ops.AddResult("Save", query);
                                if (!query.IsError)
                                {
                                    // A successful update reloads the row through Init, so the
                                    // snapshot fields match the properties again and any values
                                    // the database itself assigned are picked up. Refresh's
                                    // boolean result is not checked here.
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever validation passed, whether the update ran,
                            // succeeded or failed.
                            PostSave(ops, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch mirrors the update branch: PreSave first, optional
                        // validation, and then SQL only if ops carries no error.
                        ops = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(ops, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ops.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!ops.IsError)
                        {
                            // All 50 writable columns are inserted, regardless of which properties
                            // were edited. CupSeqNum is left out because the database returns it
                            // as the identity, and the four audit columns are left out as well.
                            cmd.CommandText = "INSERT INTO [dbo].[CustPricing] (" +
                                "[CusSeqNum]," +
                                "[StyleName]," +
                                "[StyleItemNo]," +
                                "[Price1]," +
                                "[Formula1]," +
                                "[Price2]," +
                                "[Formula2]," +
                                "[ItemPrice]," +
                                "[Formula3]," +
                                "[SpecialItemPrice]," +
                                "[Formula4]," +
                                "[Formula5]," +
                                "[Formula6]," +
                                "[Price3]," +
                                "[Price4]," +
                                "[Price5]," +
                                "[Price6]," +
                                "[Pr_Code]," +
                                "[PRISeqNum]," +
                                "[Level]," +
                                "[BeginDate]," +
                                "[EndDate]," +
                                "[Spare1]," +
                                "[Spare2]," +
                                "[DescColor]," +
                                "[ColorSeqNum]," +
                                "[PrjSeqNum]," +
                                "[DateEntered]," +
                                "[DateModified]," +
                                "[EnteredBy]," +
                                "[Flags]," +
                                "[ProdType]," +
                                "[Completed]," +
                                "[Units]," +
                                "[Commission1]," +
                                "[Commission2]," +
                                "[Commission3]," +
                                "[Commission4]," +
                                "[Commission5]," +
                                "[Commission6]," +
                                "[LineTotal]," +
                                "[Width]," +
                                "[Length]," +
                                "[Quantity]," +
                                "[PadStyleName]," +
                                "[PadDescColor]," +
                                "[PadSeqNum]," +
                                "[PadPrice]," +
                                "[UnitPrice]," +
                                "[Comments]" +
                                ") VALUES (" +
                                "@CusSeqNum," +
                                "@StyleName," +
                                "@StyleItemNo," +
                                "@Price1," +
                                "@Formula1," +
                                "@Price2," +
                                "@Formula2," +
                                "@ItemPrice," +
                                "@Formula3," +
                                "@SpecialItemPrice," +
                                "@Formula4," +
                                "@Formula5," +
                                "@Formula6," +
                                "@Price3," +
                                "@Price4," +
                                "@Price5," +
                                "@Price6," +
                                "@Pr_Code," +
                                "@PRISeqNum," +
                                "@Level," +
                                "@BeginDate," +
                                "@EndDate," +
                                "@Spare1," +
                                "@Spare2," +
                                "@DescColor," +
                                "@ColorSeqNum," +
                                "@PrjSeqNum," +
                                "@DateEntered," +
                                "@DateModified," +
                                "@EnteredBy," +
                                "@Flags," +
                                "@ProdType," +
                                "@Completed," +
                                "@Units," +
                                "@Commission1," +
                                "@Commission2," +
                                "@Commission3," +
                                "@Commission4," +
                                "@Commission5," +
                                "@Commission6," +
                                "@LineTotal," +
                                "@Width," +
                                "@Length," +
                                "@Quantity," +
                                "@PadStyleName," +
                                "@PadDescColor," +
                                "@PadSeqNum," +
                                "@PadPrice," +
                                "@UnitPrice," +
                                "@Comments)";
                            // Every placeholder in the VALUES list needs a parameter with exactly
                            // the same name. Types and sizes match those in the update branch, so
                            // a column changed in one branch must be changed in the other too.
                            SqlHelper.AddWithValue(cmd, "@CusSeqNum", CusSeqNum);
                            SqlHelper.AddWithValue(cmd, "@StyleName", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, StyleName));
                            SqlHelper.AddWithValue(cmd, "@StyleItemNo", System.Data.SqlDbType.Char, 48, EvalSqlString(false, true, StyleItemNo));
                            SqlHelper.AddWithValue(cmd, "@Price1", Price1);
                            SqlHelper.AddWithValue(cmd, "@Formula1", System.Data.SqlDbType.VarChar, FORMULA1_SIZE, EvalSqlString(false, true, Formula1));
                            SqlHelper.AddWithValue(cmd, "@Price2", Price2);
                            SqlHelper.AddWithValue(cmd, "@Formula2", System.Data.SqlDbType.VarChar, FORMULA2_SIZE, EvalSqlString(false, true, Formula2));
                            SqlHelper.AddWithValue(cmd, "@ItemPrice", ItemPrice);
                            SqlHelper.AddWithValue(cmd, "@Formula3", System.Data.SqlDbType.VarChar, FORMULA3_SIZE, EvalSqlString(false, true, Formula3));
                            SqlHelper.AddWithValue(cmd, "@SpecialItemPrice", SpecialItemPrice);
                            SqlHelper.AddWithValue(cmd, "@Formula4", System.Data.SqlDbType.VarChar, FORMULA4_SIZE, EvalSqlString(false, true, Formula4));
                            SqlHelper.AddWithValue(cmd, "@Formula5", System.Data.SqlDbType.VarChar, FORMULA5_SIZE, EvalSqlString(false, true, Formula5));
                            SqlHelper.AddWithValue(cmd, "@Formula6", System.Data.SqlDbType.VarChar, FORMULA6_SIZE, EvalSqlString(false, true, Formula6));
                            SqlHelper.AddWithValue(cmd, "@Price3", Price3);
                            SqlHelper.AddWithValue(cmd, "@Price4", Price4);
                            SqlHelper.AddWithValue(cmd, "@Price5", Price5);
                            SqlHelper.AddWithValue(cmd, "@Price6", Price6);
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@PRISeqNum", PRISeqNum);
                            SqlHelper.AddWithValue(cmd, "@Level", System.Data.SqlDbType.Char, 3, EvalSqlString(false, true, Level));
                            SqlHelper.AddWithValue(cmd, "@BeginDate", BeginDate);
                            SqlHelper.AddWithValue(cmd, "@EndDate", EndDate);
                            SqlHelper.AddWithValue(cmd, "@Spare1", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Spare1));
                            SqlHelper.AddWithValue(cmd, "@Spare2", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Spare2));
                            SqlHelper.AddWithValue(cmd, "@DescColor", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, DescColor));
                            SqlHelper.AddWithValue(cmd, "@ColorSeqNum", ColorSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PrjSeqNum", PrjSeqNum);
                            SqlHelper.AddWithValue(cmd, "@DateEntered", DateEntered);
                            SqlHelper.AddWithValue(cmd, "@DateModified", DateModified);
                            SqlHelper.AddWithValue(cmd, "@EnteredBy", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, EnteredBy));
                            SqlHelper.AddWithValue(cmd, "@Flags", Flags);
                            SqlHelper.AddWithValue(cmd, "@ProdType", ProdType);
                            SqlHelper.AddWithValue(cmd, "@Completed", System.Data.SqlDbType.Char, 1, EvalSqlString(false, true, Completed));
                            SqlHelper.AddWithValue(cmd, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(cmd, "@Commission1", Commission1);
                            SqlHelper.AddWithValue(cmd, "@Commission2", Commission2);
                            SqlHelper.AddWithValue(cmd, "@Commission3", Commission3);
                            SqlHelper.AddWithValue(cmd, "@Commission4", Commission4);
                            SqlHelper.AddWithValue(cmd, "@Commission5", Commission5);
                            SqlHelper.AddWithValue(cmd, "@Commission6", Commission6);
                            SqlHelper.AddWithValue(cmd, "@LineTotal", LineTotal);
                            SqlHelper.AddWithValue(cmd, "@Width", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Width));
                            SqlHelper.AddWithValue(cmd, "@Length", System.Data.SqlDbType.Char, 20, EvalSqlString(false, true, Length));
                            SqlHelper.AddWithValue(cmd, "@Quantity", System.Data.SqlDbType.Char, 8, EvalSqlString(false, true, Quantity));
                            SqlHelper.AddWithValue(cmd, "@PadStyleName", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, PadStyleName));
                            SqlHelper.AddWithValue(cmd, "@PadDescColor", System.Data.SqlDbType.Char, 80, EvalSqlString(false, true, PadDescColor));
                            SqlHelper.AddWithValue(cmd, "@PadSeqNum", PadSeqNum);
                            SqlHelper.AddWithValue(cmd, "@PadPrice", PadPrice);
                            SqlHelper.AddWithValue(cmd, "@UnitPrice", UnitPrice);
                            SqlHelper.AddWithValue(cmd, "@Comments", System.Data.SqlDbType.VarChar, COMMENTS_SIZE, EvalSqlString(false, true, Comments));

                            // This helper runs the insert and returns a response whose Identity
                            // property holds the new key.
                            SqlResponse query = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ops.AddResult("Save", query);
                            if (!query.IsError)
                            {
                                // The key must be assigned before Refresh, because Refresh selects
                                // by CupSeqNum. Without this step it would look up key 0 and leave
                                // the instance unloaded. After the refresh, the snapshot fields
                                // and the audit values come from the stored row.
                                CupSeqNum = query.Identity;
                                Refresh();
                            }
                            // As in the update branch, PostSave runs after a passed validation
                            // whether or not the insert succeeded.
                            PostSave(ops, skipValidation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building or running the commands, or from PreSave, PostSave
                // or validation, is logged and recorded in ops rather than rethrown.
                LOG.Error(ex);
                // ops is null only if the exception came before either branch created it. The
                // operation kind is then taken from the key at this point; it still reads Insert
                // after a failed insert, because the key is assigned only on success.
                if (ops == null)
                    ops = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ops.AddResult("Save", ex);
            }
            // The caller inspects the returned list for errors, because Save never throws for
            // failures caught above.
            return ops;
        }

       
        /// <summary>
        /// This is a standard method found in all model objects
        /// </summary>
		public override bool Refresh()
        {
            // Returns true only when a row with the current key was found and loaded. A missing
            // row or an exception leaves result false.
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The lookup uses whatever value CupSeqNum holds now. For an unsaved instance
                    // it searches for key 0.
                    cmd.CommandText = BASE_QUERY + "WHERE [CupSeqNum]=@CupSeqNum";
                    SqlHelper.AddWithValue(cmd, "@CupSeqNum", CupSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, Init is not called, so the instance keeps its
                        // current properties and snapshot unchanged.
                        if (rs.Read())
                        {
                            // Loading overwrites both the properties and the snapshot. Any edits
                            // made since the last load or save are lost, and the instance has no
                            // pending changes afterwards.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and false is returned. Init may already have assigned some
                // columns if the exception came from a column read partway through the row.
                LOG.Error(ex);
                result = false;
            }
            return result;
        }

        
        /// <summary>
        /// Retrieves an instance of CustPricing based on its ID
        /// </summary>
		public static CustPricing Get(int CupSeqNum)
        {
            // Returns null both when no row has the given key and when the query fails. Callers
            // cannot tell the two cases apart from the return value alone.
            CustPricing ret = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [CupSeqNum]=@CupSeqNum";
                    SqlHelper.AddWithValue(cmd, "@CupSeqNum", CupSeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor builds the instance from the first matching
                            // row; any further rows are not read.
                            ret = new CustPricing(rs);
                        }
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
        /// Loads every row whose key is in the list. The order of the result follows the order the
        /// database returns, not the order of the input keys, and keys with no row are simply
        /// absent.
        /// </summary>
        public static List<CustPricing> Get(List<int> CupSeqNum)
        {
            List<CustPricing> ret = new List<CustPricing>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The statement ends with "WHERE " here, and AddSqlInClause appends the key
                    // test on [CupSeqNum] and adds the parameters whose names start with @Param.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[CupSeqNum]", CupSeqNum, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes an instance through the reader constructor, so each
                            // one goes through both AddOnInit calls.
                            ret.Add(new CustPricing(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Any failure discards rows already read and returns a new empty list, so a
                // partial result is never returned.
                ret = new List<CustPricing>();
            }
            return ret;
        }

       
        /// <summary>
        /// This method will reset values on this instance to what is in the database
        /// </summary>
		public void ResetFromCached()
        {
            // Copies every snapshot field back into its property, including the key and the audit
            // values, discarding all edits made since the last load or save. Afterwards no column
            // differs, so an immediate Save on an existing row runs no UPDATE.
            CupSeqNum = _cupSeqNum;
            CusSeqNum = _cusSeqNum;
            StyleName = _styleName;
            StyleItemNo = _styleItemNo;
            Price1 = _price1;
            Formula1 = _formula1;
            Price2 = _price2;
            Formula2 = _formula2;
            ItemPrice = _itemPrice;
            Formula3 = _formula3;
            SpecialItemPrice = _specialItemPrice;
            Formula4 = _formula4;
            Formula5 = _formula5;
            Formula6 = _formula6;
            Price3 = _price3;
            Price4 = _price4;
            Price5 = _price5;
            Price6 = _price6;
            Pr_Code = _pr_Code;
            PRISeqNum = _pRISeqNum;
            Level = _level;
            BeginDate = _beginDate;
            EndDate = _endDate;
            Spare1 = _spare1;
            Spare2 = _spare2;
            DescColor = _descColor;
            ColorSeqNum = _colorSeqNum;
            PrjSeqNum = _prjSeqNum;
            DateEntered = _dateEntered;
            DateModified = _dateModified;
            EnteredBy = _enteredBy;
            Flags = _flags;
            ProdType = _prodType;
            Completed = _completed;
            Units = _units;
            Commission1 = _commission1;
            Commission2 = _commission2;
            Commission3 = _commission3;
            Commission4 = _commission4;
            Commission5 = _commission5;
            Commission6 = _commission6;
            LineTotal = _lineTotal;
            Width = _width;
            Length = _length;
            Quantity = _quantity;
            PadStyleName = _padStyleName;
            PadDescColor = _padDescColor;
            PadSeqNum = _padSeqNum;
            PadPrice = _padPrice;
            UnitPrice = _unitPrice;
            Comments = _comments;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        
        
        /// <summary>
        /// This is a standard method found in all model objects
        /// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
        {
            // ops is created before anything can throw, so the catch block can always add to it.
            OperationResponseList ops = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike Save, Delete has no PreSave step. Validation is the only check before
                    // the DELETE, and it runs only when skipValidation is false.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ops.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!ops.IsError)
                    {
                        // The row is removed by key alone, with no LastChangedDateTime check. For
                        // an instance whose key is 0, the statement targets key 0.
                        cmd.CommandText = "DELETE FROM [dbo].[CustPricing] WHERE [CupSeqNum]=@CupSeqNum";
                        SqlHelper.AddWithValue(cmd, "@CupSeqNum", CupSeqNum);
                        SqlResponse query = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ops.AddResult("Delete", query);
                        // PostDelete runs as soon as the result is recorded, before the success
                        // check, so it runs whether the delete failed or succeeded.
                        PostDelete(ops);
                        // On success, only the key and the audit values are cleared, on both
                        // sides. Every other column keeps its value, and ExistsInDatabase turns
                        // false. A later Save on the same instance therefore inserts a new row
                        // with those values.
                        if (!query.IsError)
                        {
                            CupSeqNum = _cupSeqNum = 0;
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
                // Exceptions are logged and recorded under "Delete" in ops instead of being
                // thrown. The instance keeps its key in that case.
                LOG.Error(ex);
                ops.AddResult("Delete", ex);
            }
            return ops;
        }

        
        /// <summary>
        /// This is a standard method found in all model objects
        /// </summary>
		public override String ToString()
        {
            // This returns the same fixed text for every instance and does not include the key.
            return "CustPricing";
        }


        /// <summary>
        /// This method determines if two model instances are equal
        /// </summary>
		public override bool Equals(Object obj)
        {
            // Two instances are equal when they are both CustPricing and share a key; their other
            // values are ignored. Two unsaved instances both have a key of 0 and so compare equal.
            return (obj != null && obj is CustPricing && ((CustPricing)obj).CupSeqNum == CupSeqNum);
        }


        /// <summary>
        /// This is a standard method found in all of the model classes 
        /// used to assist in hash tables and equality comparisons
        /// </summary>
		public override int GetHashCode()
        {
            // The hash follows Equals, so every unsaved instance (key 0) hashes alike. An
            // instance's hash changes after an insert assigns its key and after a delete resets
            // the key to 0.
            return CupSeqNum.GetHashCode();
        }




        /*************************************************************************************
         * 
         *                          SPECIAL CODE
         *              
         ************************************************************************************/
        public static Dictionary<int, CustPricing> GetForCustomer(int inCustSeqNum)
        {
            // Results are keyed by PRISeqNum, not by the row key. A customer with no rows yields
            // an empty dictionary.
            Dictionary<int, CustPricing> dic = new Dictionary<int, CustPricing>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Unlike the other readers, this method has no try/catch, so connection, query or
                // read failures propagate to the caller.
                cmd.CommandText = BASE_QUERY + " Where CusSeqNum = @P1";
                SqlHelper.AddWithValue(cmd, "@P1", inCustSeqNum);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CustPricing pr = new CustPricing(reader);
                        // Dictionary.Add throws ArgumentException when a PRISeqNum is already
                        // present. If two rows for the same customer share a PRISeqNum, the method
                        // stops at the second row and the exception reaches the caller.
                        dic.Add(pr.PRISeqNum, pr);
                    }
                }
            }
            // Each value is a fully loaded instance built through the reader constructor, with its
            // snapshot equal to its properties.
            return dic;
        }
        




    }
}
