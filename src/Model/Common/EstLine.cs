/*
 * Maps one row of the EstLine table to an object and does its reads, inserts, updates and deletes
 * through SqlCommand. Each column has a public property and a private snapshot field. Constructors
 * and Init fill both, while callers change only the properties. Save compares each property with
 * its snapshot so an UPDATE sets only changed columns and matches the row by SeqNum and the
 * LastChangedDateTime it was loaded with; when SeqNum is zero it runs an INSERT instead. After a
 * successful write, Refresh re-reads the row through Init, which brings properties and snapshot
 * back into step; ResetFromCached goes the other way and discards unsaved edits.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Besides persistence, the class exposes derived views of a line: labor, use tax, zero
    /// revenue, roll length and status flag. Through its two interfaces it also gives identifiers
    /// to attachment and comment code. Attachments are keyed by invoice number and line number, and
    /// comments by SeqNum.
    /// </summary>
    public class EstLine : AbstractModel, Zenlavo.Model.Common.Attachments.IAttachmentParameterProvider, ICommentRecSeqnumProvider
    {
        /// <summary>
        /// Shared by every query method. Each catch block logs the exception here and then returns
        /// an empty list, null, false or an error result; none of them rethrows.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EstLine).FullName);

        // table name
        public static readonly string TABLE = "EstLine";

        // column names
        public static readonly string CN_Status = "Status";
        /// <summary>
        /// Column names are public constants, but the SQL text in this class spells every column
        /// name out literally instead of using them. Renaming a column therefore means editing
        /// BASE_QUERY, the INSERT and UPDATE text and this list together.
        /// </summary>
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Units = "Units";
        public static readonly string CN_Inv_Type = "Inv_Type";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Roll_Item_Num = "Roll_Item_Num";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_Qty = "Qty";
        public static readonly string CN_Net_Cost = "Net_Cost";
        public static readonly string CN_Grs_Cost = "Grs_Cost";
        public static readonly string CN_Freight = "Freight";
        public static readonly string CN_Price = "Price";
        public static readonly string CN_Line_Tot = "Line_Tot";
        public static readonly string CN_Width = "Width";
        public static readonly string CN_Prof_Perc = "Prof_Perc";
        public static readonly string CN_Commission_Perc = "Commission_Perc";
        public static readonly string CN_PBSeqNum = "PBSeqNum";
        public static readonly string CN_ItemSeqNum = "ItemSeqNum";
        public static readonly string CN_JobCostDate = "JobCostDate";
        public static readonly string CN_CutDate = "CutDate";
        public static readonly string CN_Supplier = "Supplier";
        public static readonly string CN_SerialNo = "SerialNo";
        public static readonly string CN_UseTaxLine = "UseTaxLine";
        public static readonly string CN_Change = "Change";
        public static readonly string CN_InstallDate
            = "InstallDate";
        public static readonly string CN_Load = "Load";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_POCost = "POCost";
        public static readonly string CN_GST = "GST";
        public static readonly string CN_DelTktDate
            = "DelTktDate";
        public static readonly string CN_LineGroup
            = "LineGroup";
        public static readonly string CN_Overhead
            = "Overhead";
        public static readonly string CN_UserReal1
            = "UserReal1";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_OverheadMarginPercent = "OverheadMarginPercent";
        public static readonly string CN_PriceLevel = "PriceLevel";
        public static readonly string CN_Notified = "Notified";
        public static readonly string CN_InTransit = "InTransit";
        public static readonly string CN_SkillSeqNum = "SkillSeqNum";
        public static readonly string CN_ProvRateDiff = "ProvRateDiff";
        public static readonly string CN_TBD_Color = "TBD_Color";
        public static readonly string CN_Special_POCost = "Special_POCost";
        public static readonly string CN_Special_POCost_Ref = "Special_POCost_Ref";
        public static readonly string CN_Inv_SysRefNum_Quote = "Inv_SysRefNum_Quote";
        public static readonly string CN_ReadyToProcessPT = "ReadyToProcessPT";
        public static readonly string CN_PickedBy = "PickedBy";
        public static readonly string CN_PickedDateTimeUTC = "PickedDateTimeUTC";

        // length constants
        public static readonly int PR_CODE_SIZE = 3;
        /// <summary>
        /// Maximum lengths that Save passes as the parameter size for VarChar columns, for example
        /// Inv_Num as VarChar 9 and Supplier as VarChar 80. Status and Inv_Type have no constant
        /// here and are sent as Char 1.
        /// </summary>
        public static readonly int UNITS_SIZE = 7;
        public static readonly int INV_NUM_SIZE = 9;
        public static readonly int ROLL_ITEM_NUM_SIZE = 48;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        public static readonly int JOBCOSTDATE_SIZE = 9;
        public static readonly int CUTDATE_SIZE = 9;
        public static readonly int SUPPLIER_SIZE = 80;
        public static readonly int SERIALNO_SIZE = 41;
        public static readonly int INSTALLDATE_SIZE = 9;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int SPECIAL_POCOST_REF_SIZE = 20;
        public static readonly int PICKEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as it was last loaded or copied. Save compares each property
        /// against these to pick the UPDATE columns, and ResetFromCached copies them back. Only the
        /// constructors, Init and Delete assign them, so a Merge, an AddOnInit replacement or a
        /// plain property set leaves the snapshot as it was and shows up as a change.
        /// </summary>
        private string _status;
        private string _pr_Code;
        private string _units;
        private string _inv_Type;
        private string _inv_Num;
        private string _roll_Item_Num;
        private string _style;
        private string _color;
        private short _line_Num;
        private double _qty;
        private double _net_Cost;
        private double _grs_Cost;
        private double _freight;
        private double _price;
        private double _line_Tot;
        private double _width;
        private double _prof_Perc;
        private double _commission_Perc;
        private int _pBSeqNum;
        private int _itemSeqNum;
        /// <summary>
        /// Date columns hold the Date wrapper type. They are null by default, and Init builds them
        /// from the stored string with Date.DateFromString.
        /// </summary>
        private Zenlavo.Model.Types.Date _jobCostDate;
        private Zenlavo.Model.Types.Date _cutDate;
        private string _supplier;
        private string _serialNo;
        private bool _useTaxLine;
        private double _change;
        private Zenlavo.Model.Types.Date _installDate;
        private double _load;
        private int _seqNum;
        private double _pOCost;
        private double _gST;
        private Zenlavo.Model.Types.Date _delTktDate;
        private int _lineGroup;
        private double _overhead;
        private double _userReal1;
        private string _insertedBy;
        /// <summary>
        /// These are nullable because Init reads them with GetNullableDate. A null
        /// LastChangedDateTime makes Save match the row with IS NULL instead of a parameter.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private double _overheadMarginPercent;
        private byte _priceLevel;
        private bool _notified;
        private byte _inTransit;
        private int _skillSeqNum;
        private double _provRateDiff;
        private Boolean _tBD_Color;
        private double _special_POCost;
        private string _special_POCost_Ref;
        private int _inv_SysRefNum_Quote;
        private bool _readyToProcessPT;
        private string _pickedBy;
        private DateTime? _pickedDateTimeUTC;

        /// <summary>
        /// Selects all 52 columns in a fixed order that Init reads by ordinal, from 0 for Status to
        /// 51 for PickedDateTimeUTC, so adding or moving a column here must be matched there.
        /// Callers append their own WHERE clause, which is why the text ends with a space.
        /// WITH(NOLOCK) reads without taking shared locks, so results can include changes that are
        /// not yet committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [EstLine].[Status],[EstLine].[Pr_Code],[EstLine].[Units],[EstLine].[Inv_Type],[EstLine].[Inv_Num],[EstLine].[Roll_Item_Num],[EstLine].[Style],[EstLine].[Color],[EstLine].[Line_Num],[EstLine].[Qty],[EstLine].[Net_Cost],[EstLine].[Grs_Cost],[EstLine].[Freight],[EstLine].[Price],[EstLine].[Line_Tot],[EstLine].[Width],[EstLine].[Prof_Perc],[EstLine].[Commission_Perc],[EstLine].[PBSeqNum],[EstLine].[ItemSeqNum],[EstLine].[JobCostDate],[EstLine].[CutDate],[EstLine].[Supplier],[EstLine].[SerialNo],[EstLine].[UseTaxLine],[EstLine].[Change],[EstLine].[InstallDate],[EstLine].[Load],[EstLine].[SeqNum],[EstLine].[POCost],[EstLine].[GST],[EstLine].[DelTktDate],[EstLine].[LineGroup],[EstLine].[Overhead],[EstLine].[UserReal1],[EstLine].[InsertedBy],[EstLine].[InsertedDateTime],[EstLine].[LastChangedBy],[EstLine].[LastChangedDateTime],[EstLine].[OverheadMarginPercent],[EstLine].[PriceLevel],[EstLine].[Notified],[EstLine].[InTransit],[EstLine].[SkillSeqNum],[EstLine].[ProvRateDiff],[EstLine].[TBD_Color],[EstLine].[Special_POCost],[EstLine].[Special_POCost_Ref],[EstLine].[Inv_SysRefNum_Quote],[EstLine].[ReadyToProcessPT],[EstLine].[PickedBy],[EstLine].[PickedDateTimeUTC] FROM [dbo].[EstLine] WITH(NOLOCK) ";

        /// <summary>
        /// Returns a new validator bound to this instance. Save and Delete call it only when
        /// skipValidation is false and store its result in the response list, whose IsError is
        /// checked before any SQL runs.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            return new EstLineValidator(this);
        }

        /// <summary>
        /// Replaces an empty Status or Inv_Type with a single space, which the Char 1 parameters in
        /// Save then send. Only the properties change, not the snapshot. Whenever the snapshot
        /// holds an empty string, for example after the default constructor or after reading an
        /// empty column, Status then differs from _status and a later UPDATE includes that column.
        /// </summary>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            base.AddOnInit(isDefaultConstructor);
            // The test is for the empty string only; a null Status or Inv_Type is left as null.
            if (Inv_Type == "")
            {
                Inv_Type = " ";
            }

            if (Status == "")
            {
                Status = " ";
            }
        }


        /// <summary>
        /// Comment records are keyed by the database identity, so for a line that has not been
        /// saved this returns 0.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                return SeqNum;
            }
        }

        /// <summary>
        /// Every estimate line uses the same picture group; the parameter properties below pick out
        /// which line an attachment belongs to.
        /// </summary>
        public PictureGroups AttachmentPictureGroup
        {
            get
            {
                return PictureGroups.EstLinePictures;
            }
        }

        /// <summary>
        /// Attachments can be addressed only when there is an invoice number and a positive line
        /// number. Inv_Num "12345" with Line_Num 3 gives true, while an Inv_Num of spaces or a
        /// Line_Num of 0 gives false. A line built from a CustLine keeps the empty Inv_Num from the
        /// default constructor, so it reports false until Inv_Num is set.
        /// </summary>
        public bool HasValidParams
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(Inv_Num) && Line_Num > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The first two parameters are the invoice number and the line number as text. For Inv_Num
        /// "12345" and Line_Num 3 they are "12345" and "3".
        /// </summary>
        public string AttachmentParam1
        {
            get
            {
                return Inv_Num;
            }
        }

        public string AttachmentParam2
        {
            get
            {
                return Line_Num.ToString();
            }
        }

        /// <summary>
        /// No third key is used, so this is the same constant for every line.
        /// </summary>
        public string AttachmentParam3
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// The label and identity shown instead of the defaults further down. The identity is the
        /// line number, not SeqNum, so lines on different invoices can show the same identity.
        /// </summary>
        public override string FriendlyNameOverride
        {
            get
            {
                return "Quote Line";
            }
        }

        public override string FriendlyIdentityOverride
        {
            get
            {
                return Line_Num.ToString();
            }
        }

        /// <summary>
        /// The stored UseTaxLine flag counts only when ProdCode.IsService does not report Pr_Code
        /// as a service. A labor line with UseTaxLine true still returns false, so for the same
        /// Pr_Code this and IsLaborLine are never both true.
        /// </summary>
        public bool IsUseTaxLine
        {
            get
            {
                return (UseTaxLine && !ProdCode.IsService(Pr_Code));
            }
        }

        /// <summary>
        /// A line counts as labor when its product code is a service code; IsUseTaxLine relies on
        /// the same test.
        /// </summary>
        public bool IsLaborLine
        {
            get
            {
                return ProdCode.IsService(Pr_Code);
            }
        }

        /// <summary>
        /// Exact double comparison of the line's revenue. Price 12.50 with Qty 0 gives 0 and true,
        /// while Price -5 with Qty 2 gives -10 and false, so negative lines count as revenue.
        /// Line_Tot is not looked at.
        /// </summary>
        public bool IsZeroRevenueLine
        {
            get
            {
                return Price * Qty == 0;
            }
        }

        /// <summary>
        /// Worked out from Pr_Code through ProdCode each time; the stored Inv_Type column is not
        /// read.
        /// </summary>
        public InventoryType InventoryTypeFlag
        {
            get
            {
                return ProdCode.InvType(Pr_Code);
            }
        }

        /// <summary>
        /// Parses the Units text on every read and caches nothing, so the result follows later
        /// changes to Units.
        /// </summary>
        public RollGoodUnits UnitsFlag
        {
            get
            {
                return Units.FromZenlavoString();
            }
        }

        /// <summary>
        /// Status is stored as text, and this converts it in both directions. Setting StatusFlag
        /// rewrites Status, so Save sees Status as a changed column.
        /// </summary>
        public OrderLineStatus StatusFlag
        {
            get
            {
                return Zenlavo.Model.Flags.OrderLineStatusMethods.StringToOrderLineStatus(Status);
            }
            set
            {
                Status = Zenlavo.Model.Flags.OrderLineStatusMethods.OrderLineStatusToString(value);
            }
        }

        /// <summary>
        /// A length view of a roll good, worked out from Qty and Width with square yards as the
        /// unit. The setter turns a length back into Qty using the current Width, so Width must be
        /// set first. Setting RollLength and then Width leaves Qty based on the old Width.
        /// </summary>
        public double RollLength
        {
            get {
                double length = Zenlavo.Utility.UnitQuantityConversionHelper.GetLength(
                    RollGoodUnits.SquareYard, Pr_Code, Qty, Width);
                return length;
            }
            set {
                Qty = Zenlavo.Utility.UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(
                    RollGoodUnits.SquareYard, Pr_Code, value, Width);
            }
        }

        /// <summary>
        /// Loads every line of one invoice in whatever order the server returns, since the query
        /// has no ORDER BY. A null, empty or whitespace number returns an empty list without a
        /// query. Any exception is logged and also yields an empty list, and rows already read are
        /// discarded, so callers cannot tell a failure from an invoice with no lines.
        /// </summary>
        public static List<Zenlavo.Model.Common.EstLine> Get(String invoiceNumber)
        {
            List<Zenlavo.Model.Common.EstLine> lst = new List<Zenlavo.Model.Common.EstLine>();
            try
            {
                if (!String.IsNullOrWhiteSpace(invoiceNumber))
                {
                    using (SqlCommand comm = DbLogon.SqlCommand)
                    {
                        // The invoice number goes in as a parameter; only the fixed WHERE text is
                        // concatenated.
                        comm.CommandText = BASE_QUERY + " WHERE [Inv_Num]=@InvNum";
                        SqlHelper.AddWithValue(comm, "@InvNum", invoiceNumber);
                        using (SqlDataReader rs = comm.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // Each row goes through the reader constructor, which fills
                                // properties and snapshot together. New lines therefore start with
                                // no pending changes apart from the AddOnInit space replacements.
                                lst.Add(new EstLine(rs));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                lst = new List<EstLine>();
            }
            return lst;
        }

        /// <summary>
        /// Sets every property and its snapshot to an empty string, zero, false or null, then runs
        /// AddOnInit with true. SeqNum 0 makes ExistsInDatabase false, so Save on a new instance
        /// inserts. The other constructors chain here first, so every field starts from these
        /// values before they overwrite it.
        /// </summary>
        public EstLine()
        {
            Status = _status = "";

            Pr_Code = _pr_Code = "";

            Units = _units = "";

            Inv_Type = _inv_Type = "";

            Inv_Num = _inv_Num = "";

            Roll_Item_Num = _roll_Item_Num = "";

            Style = _style = "";

            Color = _color = "";

            _line_Num = Line_Num = 0;

            Qty = _qty = 0;

            Net_Cost = _net_Cost = 0;

            Grs_Cost = _grs_Cost = 0;

            Freight = _freight = 0;

            Price = _price = 0;

            Line_Tot = _line_Tot = 0;

            Width = _width = 0;

            Prof_Perc = _prof_Perc = 0;

            Commission_Perc = _commission_Perc = 0;

            PBSeqNum = _pBSeqNum = 0;

            ItemSeqNum = _itemSeqNum = 0;

            // Date and nullable DateTime columns start as null rather than as a default date, and
            // Save hands them to SqlHelper as null unless they have been set.
            _jobCostDate = JobCostDate = null;
            _cutDate = CutDate = null;

            this.Supplier = _supplier = "";

            SerialNo = _serialNo = "";

            UseTaxLine = _useTaxLine = false;

            Change = _change = 0;

            _installDate = InstallDate = null;
            Load = _load = 0;

            _seqNum = SeqNum = 0;
            POCost = _pOCost = 0;

            GST = _gST = 0;

            _delTktDate = DelTktDate = null;

            this.LineGroup = _lineGroup = 0;

            Overhead = _overhead = 0;

            UserReal1 = _userReal1 = 0;

            InsertedBy = _insertedBy = "";

            _insertedDateTime = InsertedDateTime = null;

            LastChangedBy = _lastChangedBy = "";

            _lastChangedDateTime = LastChangedDateTime = null;

            OverheadMarginPercent = _overheadMarginPercent = 0;

            _priceLevel = PriceLevel = 0;
            Notified = _notified = false;

            _inTransit = InTransit = 0;
            SkillSeqNum = _skillSeqNum = 0;

            ProvRateDiff = _provRateDiff = 0;

            TBD_Color = _tBD_Color = false;

            Special_POCost = _special_POCost = 0;

            Special_POCost_Ref = _special_POCost_Ref = "";

            Inv_SysRefNum_Quote = _inv_SysRefNum_Quote = 0;

            ReadyToProcessPT = _readyToProcessPT = false;

            PickedBy = _pickedBy = "";

            _pickedDateTimeUTC = PickedDateTimeUTC = null;

            // True marks the default-constructor path. The copying constructors call AddOnInit
            // again with false after their own assignments, so it runs twice for them, and only
            // once when a null source is passed to the copy or CustLine constructor.
            AddOnInit(true);
        }

        /// <summary>
        /// <para>Copy constructor.</para>
        /// </summary>
        /// <param name="estline">
        /// <para>The estline to copy from.</para>
        /// </param>
        public EstLine(EstLine estline, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults in place. Both property and snapshot take the
            // source's property values, not its snapshot, so unsaved edits in the source become
            // the copy's baseline and do not count as changes in the copy.
            if (estline != null)
            {
                Status = _status = estline.Status;
                Pr_Code = _pr_Code = estline.Pr_Code;
                Units = _units = estline.Units;
                Inv_Type = _inv_Type = estline.Inv_Type;
                Inv_Num = _inv_Num = estline.Inv_Num;
                Roll_Item_Num = _roll_Item_Num = estline.Roll_Item_Num;
                Style = _style = estline.Style;
                Color = _color = estline.Color;
                Line_Num = _line_Num = estline.Line_Num;
                Qty = _qty = estline.Qty;
                Net_Cost = _net_Cost = estline.Net_Cost;
                Grs_Cost = _grs_Cost = estline.Grs_Cost;
                Freight = _freight = estline.Freight;
                Price = _price = estline.Price;
                Line_Tot = _line_Tot = estline.Line_Tot;
                Width = _width = estline.Width;
                Prof_Perc = _prof_Perc = estline.Prof_Perc;
                Commission_Perc = _commission_Perc = estline.Commission_Perc;
                PBSeqNum = _pBSeqNum = estline.PBSeqNum;
                ItemSeqNum = _itemSeqNum = estline.ItemSeqNum;
                JobCostDate = _jobCostDate = estline.JobCostDate;
                CutDate = _cutDate = estline.CutDate;
                this.Supplier = _supplier = estline.Supplier;
                SerialNo = _serialNo = estline.SerialNo;
                UseTaxLine = _useTaxLine = estline.UseTaxLine;
                Change = _change = estline.Change;
                InstallDate = _installDate = estline.InstallDate;
                Load = _load = estline.Load;

                // With the default clearPrimaryKey of true, SeqNum stays 0 and Save inserts the
                // copy as a new row. Passing false keeps the source's SeqNum, which makes the copy
                // Equal to the source and lets Save update the same row. The audit fields below
                // are copied in both cases.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum = estline.SeqNum;
                }

                POCost = _pOCost = estline.POCost;
                GST = _gST = estline.GST;
                DelTktDate = _delTktDate = estline.DelTktDate;
                this.LineGroup = _lineGroup = estline.LineGroup;
                Overhead = _overhead = estline.Overhead;
                UserReal1 = _userReal1 = estline.UserReal1;
                InsertedBy = _insertedBy = estline.InsertedBy;
                InsertedDateTime = _insertedDateTime = estline.InsertedDateTime;
                LastChangedBy = _lastChangedBy = estline.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = estline.LastChangedDateTime;
                OverheadMarginPercent = _overheadMarginPercent = estline.OverheadMarginPercent;
                PriceLevel = _priceLevel = estline.PriceLevel;
                Notified = _notified = estline.Notified;
                InTransit = _inTransit = estline.InTransit;
                SkillSeqNum = _skillSeqNum = estline.SkillSeqNum;
                ProvRateDiff = _provRateDiff = estline.ProvRateDiff;
                TBD_Color = _tBD_Color = estline.TBD_Color;
                Special_POCost = _special_POCost = estline.Special_POCost;
                Special_POCost_Ref = _special_POCost_Ref = estline.Special_POCost_Ref;
                Inv_SysRefNum_Quote = _inv_SysRefNum_Quote = estline.Inv_SysRefNum_Quote;
                ReadyToProcessPT = _readyToProcessPT = estline.ReadyToProcessPT;
                PickedBy = _pickedBy = estline.PickedBy;
                PickedDateTimeUTC = _pickedDateTimeUTC = estline.PickedDateTimeUTC;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// <para>Constructor to initialize from a <see cref="SqlDataReader"/></para>
        /// </summary>
        /// <param name="rs">
        /// <para><see cref="SqlDataReader"/> to initialize from.</para>
        /// </param>
        internal EstLine(SqlDataReader rs)
            : this()
        {
            // Init fills properties and snapshot from the current row, so the reader must already
            // have been moved onto a row by Read.
            Init(rs);

            AddOnInit(false);
        }

        /// <summary>
        /// <para>Constructor to initialize from a <see cref="CustLine"/></para>
        /// </summary>
        public EstLine(CustLine custLine)
            : this()
        {
            // Copies the shared columns from an order line. Inv_Num, SeqNum, InsertedBy,
            // InsertedDateTime, LastChangedBy and LastChangedDateTime are not copied, so the
            // result is an unsaved line with SeqNum 0 and an empty invoice number, which stays
            // empty until the caller sets it.
            if (custLine != null)
            {
                Status = _status = custLine.Status;
                Pr_Code = _pr_Code = custLine.Pr_Code;
                Units = _units = custLine.Units;
                Inv_Type = _inv_Type = custLine.Inv_Type;
                Roll_Item_Num = _roll_Item_Num = custLine.Roll_Item_Num;
                Style = _style = custLine.Style;
                Color = _color = custLine.Color;
                Line_Num = _line_Num = custLine.Line_Num;
                Qty = _qty = custLine.Qty;
                Net_Cost = _net_Cost = custLine.Net_Cost;
                Grs_Cost = _grs_Cost = custLine.Grs_Cost;
                Freight = _freight = custLine.Freight;
                Price = _price = custLine.Price;
                Line_Tot = _line_Tot = custLine.Line_Tot;
                Width = _width = custLine.Width;
                Prof_Perc = _prof_Perc = custLine.Prof_Perc;
                Commission_Perc = _commission_Perc = custLine.Commission_Perc;
                PBSeqNum = _pBSeqNum = custLine.PBSeqNum;
                ItemSeqNum = _itemSeqNum = custLine.ItemSeqNum;
                JobCostDate = _jobCostDate = custLine.JobCostDate;
                CutDate = _cutDate = custLine.CutDate;
                this.Supplier = _supplier = custLine.Supplier;
                SerialNo = _serialNo = custLine.SerialNo;
                UseTaxLine = _useTaxLine = custLine.UseTaxLine;
                Change = _change = custLine.Change;
                InstallDate = _installDate = custLine.InstallDate;
                Load = _load = custLine.Load;
                POCost = _pOCost = custLine.POCost;
                GST = _gST = custLine.GST;
                DelTktDate = _delTktDate = custLine.DelTktDate;
                this.LineGroup = _lineGroup = custLine.LineGroup;
                Overhead = _overhead = custLine.Overhead;
                UserReal1 = _userReal1 = custLine.UserReal1;
                OverheadMarginPercent = _overheadMarginPercent = custLine.OverheadMarginPercent;
                PriceLevel = _priceLevel = custLine.PriceLevel;
                Notified = _notified = custLine.Notified;
                InTransit = _inTransit = custLine.InTransit;
                SkillSeqNum = _skillSeqNum = custLine.SkillSeqNum;
                ProvRateDiff = _provRateDiff = custLine.ProvRateDiff;
                TBD_Color = _tBD_Color = custLine.TBD_Color;
                Special_POCost = _special_POCost = custLine.Special_POCost;
                Special_POCost_Ref = _special_POCost_Ref = custLine.Special_POCost_Ref;
                Inv_SysRefNum_Quote = _inv_SysRefNum_Quote = custLine.Inv_SysRefNum_Quote;
                ReadyToProcessPT = _readyToProcessPT = custLine.ReadyToProcessPT;
                PickedBy = _pickedBy = custLine.PickedBy;
                PickedDateTimeUTC = _pickedDateTimeUTC = custLine.PickedDateTimeUTC;

                AddOnInit(false);
            }
        }

        /// <summary>
        /// <para>Common logic to initialize from a query result.</para>
        /// </summary>
        /// <param name="rs">
        /// <para><see cref="SqlDataReader"/> to initialize from.</para>
        /// </param>
        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal in the column order of BASE_QUERY and assigns each value to both
            // property and snapshot, which is why a freshly read line compares as unchanged in
            // Save. Init does not call AddOnInit, so after Refresh an empty Status stays empty.
            Status = _status = rs.GetString(0).EvalStringIgnoreTab();
            Pr_Code = _pr_Code = rs.GetString(1).EvalStringIgnoreTab();
            Units = _units = rs.GetString(2).EvalStringIgnoreTab();
            Inv_Type = _inv_Type = rs.GetString(3).EvalStringIgnoreTab();
            Inv_Num = _inv_Num = rs.GetString(4).EvalStringIgnoreTab();
            Roll_Item_Num = _roll_Item_Num = rs.GetString(5).EvalStringIgnoreTab();
            Style = _style = rs.GetString(6).EvalStringIgnoreTab();
            Color = _color = rs.GetString(7).EvalStringIgnoreTab();
            // The typed SqlDataReader getters throw when the column type does not match, so each
            // getter here has to follow the column's type; Line_Num is read as 16 bits to fit its
            // short property.
            Line_Num = _line_Num = rs.GetInt16(8);
            Qty = _qty = rs.GetDouble(9);
            Net_Cost = _net_Cost = rs.GetDouble(10);
            Grs_Cost = _grs_Cost = rs.GetDouble(11);
            Freight = _freight = rs.GetDouble(12);
            Price = _price = rs.GetDouble(13);
            Line_Tot = _line_Tot = rs.GetDouble(14);
            Width = _width = rs.GetDouble(15);
            Prof_Perc = _prof_Perc = rs.GetDouble(16);
            Commission_Perc = _commission_Perc = rs.GetDouble(17);
            PBSeqNum = _pBSeqNum = rs.GetInt32(18);
            ItemSeqNum = _itemSeqNum = rs.GetInt32(19);
            // Date columns are read with GetString and parsed by Date.DateFromString. GetString
            // throws on a database NULL, and such a throw ends in the catch block of the Get or
            // Refresh caller.
            JobCostDate = _jobCostDate = Date.DateFromString(rs.GetString(20));
            CutDate = _cutDate = Date.DateFromString(rs.GetString(21));
            this.Supplier = _supplier = rs.GetString(22).EvalStringIgnoreTab();
            SerialNo = _serialNo = rs.GetString(23).EvalStringIgnoreTab();
            // Flag columns are read as bytes and converted with ConvertType<Boolean>. PriceLevel
            // and InTransit, at ordinals 40 and 42, stay raw bytes.
            UseTaxLine = _useTaxLine = rs.GetByte(24).ConvertType<Boolean>();
            Change = _change = rs.GetDouble(25);
            InstallDate = _installDate = Date.DateFromString(rs.GetString(26));
            Load = _load = rs.GetDouble(27);
            SeqNum = _seqNum = rs.GetInt32(28);
            POCost = _pOCost = rs.GetDouble(29);
            GST = _gST = rs.GetDouble(30);
            DelTktDate = _delTktDate = Date.DateFromString(rs.GetString(31));
            this.LineGroup = _lineGroup = rs.GetInt32(32);
            Overhead = _overhead = rs.GetDouble(33);
            UserReal1 = _userReal1 = rs.GetDouble(34);
            InsertedBy = _insertedBy = rs.GetString(35).EvalStringIgnoreTab();
            // The audit and picked timestamps are the only columns read with GetNullableDate, so
            // only these three can come back null.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(36);
            LastChangedBy = _lastChangedBy = rs.GetString(37).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(38);
            OverheadMarginPercent = _overheadMarginPercent = rs.GetDouble(39);
            PriceLevel = _priceLevel = rs.GetByte(40);
            Notified = _notified = rs.GetByte(41).ConvertType<Boolean>();
            InTransit = _inTransit = rs.GetByte(42);
            SkillSeqNum = _skillSeqNum = rs.GetInt32(43);
            ProvRateDiff = _provRateDiff = rs.GetDouble(44);
            TBD_Color = _tBD_Color = rs.GetByte(45).ConvertType<Boolean>();
            Special_POCost = _special_POCost = rs.GetDouble(46);
            Special_POCost_Ref = _special_POCost_Ref = rs.GetString(47).EvalStringIgnoreTab();
            Inv_SysRefNum_Quote = _inv_SysRefNum_Quote = rs.GetInt32(48);
            ReadyToProcessPT = _readyToProcessPT = rs.GetByte(49).ConvertType<Boolean>();
            PickedBy = _pickedBy = rs.GetString(50).EvalStringIgnoreTab();
            PickedDateTimeUTC = _pickedDateTimeUTC = rs.GetNullableDate(51);
        }

        /// <summary>
        /// Copies the other line's property values onto this instance's properties only. The
        /// snapshot still holds this line's loaded values, so Save then updates every column that
        /// differs. SeqNum is not copied, so the row keeps its identity. AddOnInit runs even when
        /// the argument is null.
        /// </summary>
        public void Merge(EstLine estline)
        {
            if (estline != null)
            {
                Status = estline.Status;
                Pr_Code = estline.Pr_Code;
                Units = estline.Units;
                Inv_Type = estline.Inv_Type;
                Inv_Num = estline.Inv_Num;
                Roll_Item_Num = estline.Roll_Item_Num;
                Style = estline.Style;
                Color = estline.Color;
                Line_Num = estline.Line_Num;
                Qty = estline.Qty;
                Net_Cost = estline.Net_Cost;
                Grs_Cost = estline.Grs_Cost;
                Freight = estline.Freight;
                Price = estline.Price;
                Line_Tot = estline.Line_Tot;
                Width = estline.Width;
                Prof_Perc = estline.Prof_Perc;
                Commission_Perc = estline.Commission_Perc;
                PBSeqNum = estline.PBSeqNum;
                ItemSeqNum = estline.ItemSeqNum;
                JobCostDate = estline.JobCostDate;
                CutDate = estline.CutDate;
                this.Supplier = estline.Supplier;
                SerialNo = estline.SerialNo;
                UseTaxLine = estline.UseTaxLine;
                Change = estline.Change;
                InstallDate = estline.InstallDate;
                Load = estline.Load;
                POCost = estline.POCost;
                GST = estline.GST;
                DelTktDate = estline.DelTktDate;
                this.LineGroup = estline.LineGroup;
                Overhead = estline.Overhead;
                UserReal1 = estline.UserReal1;
                InsertedBy = estline.InsertedBy;
                InsertedDateTime = estline.InsertedDateTime;
                LastChangedBy = estline.LastChangedBy;
                // Save matches the row on LastChangedDateTime, so after taking the source's value
                // the next UPDATE matches only a stored row with that same value.
                LastChangedDateTime = estline.LastChangedDateTime;
                OverheadMarginPercent = estline.OverheadMarginPercent;
                PriceLevel = estline.PriceLevel;
                Notified = estline.Notified;
                InTransit = estline.InTransit;
                SkillSeqNum = estline.SkillSeqNum;
                ProvRateDiff = estline.ProvRateDiff;
                TBD_Color = estline.TBD_Color;
                Special_POCost = estline.Special_POCost;
                Special_POCost_Ref = estline.Special_POCost_Ref;
                Inv_SysRefNum_Quote = estline.Inv_SysRefNum_Quote;
                ReadyToProcessPT = estline.ReadyToProcessPT;
                PickedBy = estline.PickedBy;
                PickedDateTimeUTC = estline.PickedDateTimeUTC;
            }

            AddOnInit(false);
        }

        /// <summary>
        /// Plain auto-properties hold the current values; change tracking lives in the private
        /// snapshot fields, not in these setters.
        /// </summary>
        public string Status { get; set; }
    
        public string Pr_Code { get; set; }
    
        public string Units { get; set; }
    
        public string Inv_Type { get; set; }
    
        public string Inv_Num { get; set; }
    
        public string Roll_Item_Num { get; set; }
    
        public string Style { get; set; }
    
        public string Color { get; set; }
    
        /// <summary>
        /// Declared short to match the GetInt16 read in Init.
        /// </summary>
        public short Line_Num { get; set; }
    
        public double Qty { get; set; }

        public double Net_Cost { get; set; }

        public double Grs_Cost { get; set; }

        public double Freight { get; set; }

        public double Price { get; set; }

        public double Line_Tot { get; set; }

        public double Width { get; set; }

        public double Prof_Perc { get; set; }

        public double Commission_Perc { get; set; }

        public int PBSeqNum { get; set; }

        public int ItemSeqNum { get; set; }

        public Date JobCostDate { get; set; }

        public Date CutDate { get; set; }

        public string Supplier { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// The raw stored flag; IsUseTaxLine also takes Pr_Code into account.
        /// </summary>
        public bool UseTaxLine { get; set; }

        public double Change { get; set; }

        public Date InstallDate { get; set; }

        public double Load { get; set; }

        /// <summary>
        /// Row identity, settable outside the class only by internal code; 0 means the line is not
        /// stored. Save assigns it from the INSERT identity, Delete resets it to 0, and Equals and
        /// GetHashCode are based on it.
        /// </summary>
        public int SeqNum { get; internal set; }

        public double POCost { get; set; }

        public double GST { get; set; }

        public Date DelTktDate { get; set; }

        public int LineGroup { get; set; }

        public double Overhead { get; set; }

        public double UserReal1 { get; set; }

        /// <summary>
        /// Audit values with internal setters. Save never writes these four columns; it only reads
        /// them back through Refresh.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public double OverheadMarginPercent { get; set; }

        public byte PriceLevel { get; set; }

        public bool Notified { get; set; }

        public byte InTransit { get; set; }

        public int SkillSeqNum { get; set; }

        public double ProvRateDiff { get; set; }

        public bool TBD_Color { get; set; }

        public double Special_POCost { get; set; }

        public string Special_POCost_Ref { get; set; }

        public int Inv_SysRefNum_Quote { get; set; }
        
        public bool ReadyToProcessPT { get; set; }

        public string PickedBy { get; set; }

        public DateTime? PickedDateTimeUTC { get; set; }

        /// <summary>
        /// Decided by SeqNum alone. A line copied with clearPrimaryKey false reports true before it
        /// is ever saved, and a deleted line reports false.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                return SeqNum != 0;
            }
        }

        /// <summary>
        /// Save branches on ExistsInDatabase directly; this exposes the same choice the other way
        /// round.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// SeqNum as text, so "0" for a line that has not been saved.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }

        /// <summary>
        /// Chooses UPDATE when SeqNum is non-zero and INSERT otherwise, then runs PreSave, optional
        /// validation, the SQL and PostSave in that order. An error in the list before the SQL
        /// stops both the SQL and PostSave. Any exception is logged and added to the returned list;
        /// if the failure came before the list existed, the catch block creates it.
        /// </summary>
        public override OperationResponseList Save(Boolean skipValidation = false)
        {
            OperationResponseList list = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                // A single command serves either branch. Its text and parameters are built up
                // below, and it is disposed when the using block ends.
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        // UPDATE
                        list = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before the validator and before the SET list is built, so
                        // any property changes it makes are compared with the snapshot below.
                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If the list already reports an error, neither the UPDATE nor PostSave
                        // runs.
                        if (!list.IsError)
                        {
                            // isFirstSet decides whether a comma goes before the next SET item,
                            // and hasFieldToUpdate records whether any column changed. With only
                            // Qty and Price changed, the text becomes UPDATE [dbo].[EstLine] SET
                            // [Qty]=@Qty,[Price]=@Price followed by the WHERE clause.
                            Boolean isFirstSet = true;
                            Boolean hasFieldToUpdate = false;
                            comm.CommandText = "UPDATE [dbo].[EstLine] SET ";
                            // Each block below repeats one pattern: compare property to snapshot,
                            // append the SET item, add the parameter. String parameters use the
                            // column sizes, for example Status and Inv_Type as Char 1 and Pr_Code
                            // as VarChar 3.
                            if (Status != _status) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(comm, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, this.Status));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Pr_Code != _pr_Code) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(comm, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Units != _units) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Units]=@Units";
                                SqlHelper.AddWithValue(comm, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Inv_Type != _inv_Type) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Inv_Type]=@Inv_Type";
                                SqlHelper.AddWithValue(comm, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Inv_Type));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Inv_Num != _inv_Num) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                SqlHelper.AddWithValue(comm, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Roll_Item_Num != _roll_Item_Num) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Roll_Item_Num]=@Roll_Item_Num";
                                SqlHelper.AddWithValue(comm, "@Roll_Item_Num", SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(false, true, this.Roll_Item_Num));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Style != _style) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(comm, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, this.Style));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Color != _color) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(comm, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, this.Color));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            // Numeric, flag and date columns use the AddWithValue overload without
                            // a type or size.
                            if (Line_Num != _line_Num) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Line_Num]=@Line_Num";
                                SqlHelper.AddWithValue(comm, "@Line_Num", this.Line_Num);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            // Doubles are compared with !=, so any difference at all, even in the
                            // last bit after arithmetic, puts the column in the SET list.
                            if (Qty != _qty) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Qty]=@Qty";
                                SqlHelper.AddWithValue(comm, "@Qty", this.Qty);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Net_Cost != _net_Cost) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Net_Cost]=@Net_Cost";
                                SqlHelper.AddWithValue(comm, "@Net_Cost", this.Net_Cost);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Grs_Cost != _grs_Cost) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Grs_Cost]=@Grs_Cost";
                                SqlHelper.AddWithValue(comm, "@Grs_Cost", this.Grs_Cost);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Freight != _freight) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Freight]=@Freight";
                                SqlHelper.AddWithValue(comm, "@Freight", this.Freight);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Price != _price) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Price]=@Price";
                                SqlHelper.AddWithValue(comm, "@Price", this.Price);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Line_Tot != _line_Tot) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Line_Tot]=@Line_Tot";
                                SqlHelper.AddWithValue(comm, "@Line_Tot", this.Line_Tot);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Width != _width) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Width]=@Width";
                                SqlHelper.AddWithValue(comm, "@Width", this.Width);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Prof_Perc != _prof_Perc) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Prof_Perc]=@Prof_Perc";
                                SqlHelper.AddWithValue(comm, "@Prof_Perc", this.Prof_Perc);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Commission_Perc != _commission_Perc) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Commission_Perc]=@Commission_Perc";
                                SqlHelper.AddWithValue(comm, "@Commission_Perc", this.Commission_Perc);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (PBSeqNum != _pBSeqNum) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[PBSeqNum]=@PBSeqNum";
                                SqlHelper.AddWithValue(comm, "@PBSeqNum", this.PBSeqNum);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (ItemSeqNum != _itemSeqNum) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
                                SqlHelper.AddWithValue(comm, "@ItemSeqNum", this.ItemSeqNum);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (JobCostDate != _jobCostDate) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[JobCostDate]=@JobCostDate";
                                SqlHelper.AddWithValue(comm, "@JobCostDate", this.JobCostDate);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (CutDate != _cutDate) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[CutDate]=@CutDate";
                                SqlHelper.AddWithValue(comm, "@CutDate", this.CutDate);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Supplier != _supplier) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Supplier]=@Supplier";
                                SqlHelper.AddWithValue(comm, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (SerialNo != _serialNo) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[SerialNo]=@SerialNo";
                                SqlHelper.AddWithValue(comm, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (UseTaxLine != _useTaxLine) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[UseTaxLine]=@UseTaxLine";
                                SqlHelper.AddWithValue(comm, "@UseTaxLine", this.UseTaxLine);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Change != _change) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Change]=@Change";
                                SqlHelper.AddWithValue(comm, "@Change", this.Change);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (InstallDate != _installDate) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[InstallDate]=@InstallDate";
                                SqlHelper.AddWithValue(comm, "@InstallDate", this.InstallDate);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Load != _load) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Load]=@Load";
                                SqlHelper.AddWithValue(comm, "@Load", this.Load);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            // SeqNum, InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime have no block in this list, so Save never writes
                            // edits to them.
                            if (POCost != _pOCost) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[POCost]=@POCost";
                                SqlHelper.AddWithValue(comm, "@POCost", this.POCost);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (GST != _gST) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[GST]=@GST";
                                SqlHelper.AddWithValue(comm, "@GST", this.GST);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (DelTktDate != _delTktDate) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[DelTktDate]=@DelTktDate";
                                SqlHelper.AddWithValue(comm, "@DelTktDate", this.DelTktDate);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (LineGroup != _lineGroup) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[LineGroup]=@LineGroup";
                                SqlHelper.AddWithValue(comm, "@LineGroup", this.LineGroup);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Overhead != _overhead) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Overhead]=@Overhead";
                                SqlHelper.AddWithValue(comm, "@Overhead", this.Overhead);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (UserReal1 != _userReal1) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[UserReal1]=@UserReal1";
                                SqlHelper.AddWithValue(comm, "@UserReal1", this.UserReal1);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (OverheadMarginPercent != _overheadMarginPercent) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[OverheadMarginPercent]=@OverheadMarginPercent";
                                SqlHelper.AddWithValue(comm, "@OverheadMarginPercent", this.OverheadMarginPercent);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (PriceLevel != _priceLevel) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[PriceLevel]=@PriceLevel";
                                SqlHelper.AddWithValue(comm, "@PriceLevel", this.PriceLevel);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Notified != _notified) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Notified]=@Notified";
                                SqlHelper.AddWithValue(comm, "@Notified", this.Notified);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (InTransit != _inTransit) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[InTransit]=@InTransit";
                                SqlHelper.AddWithValue(comm, "@InTransit", this.InTransit);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (SkillSeqNum != _skillSeqNum) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[SkillSeqNum]=@SkillSeqNum";
                                SqlHelper.AddWithValue(comm, "@SkillSeqNum", this.SkillSeqNum);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (ProvRateDiff != _provRateDiff) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[ProvRateDiff]=@ProvRateDiff";
                                SqlHelper.AddWithValue(comm, "@ProvRateDiff", this.ProvRateDiff);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (TBD_Color != _tBD_Color) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[TBD_Color]=@TBD_Color";
                                SqlHelper.AddWithValue(comm, "@TBD_Color", this.TBD_Color);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Special_POCost != _special_POCost) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Special_POCost]=@Special_POCost";
                                SqlHelper.AddWithValue(comm, "@Special_POCost", this.Special_POCost);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Special_POCost_Ref != _special_POCost_Ref) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Special_POCost_Ref]=@Special_POCost_Ref";
                                SqlHelper.AddWithValue(comm, "@Special_POCost_Ref", SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, EvalSqlString(false, true, this.Special_POCost_Ref));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (Inv_SysRefNum_Quote != _inv_SysRefNum_Quote) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[Inv_SysRefNum_Quote]=@Inv_SysRefNum_Quote";
                                SqlHelper.AddWithValue(comm, "@Inv_SysRefNum_Quote", this.Inv_SysRefNum_Quote);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (ReadyToProcessPT != _readyToProcessPT) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[ReadyToProcessPT]=@ReadyToProcessPT";
                                SqlHelper.AddWithValue(comm, "@ReadyToProcessPT", this.ReadyToProcessPT);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (PickedBy != _pickedBy) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[PickedBy]=@PickedBy";
                                SqlHelper.AddWithValue(comm, "@PickedBy", SqlDbType.VarChar, PICKEDBY_SIZE, EvalSqlString(false, true, this.PickedBy));
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            if (PickedDateTimeUTC != _pickedDateTimeUTC) // Flag the field if it's not equal.
                            {
                                comm.CommandText += (isFirstSet ? "" : ",") + "[PickedDateTimeUTC]=@PickedDateTimeUTC";
                                SqlHelper.AddWithValue(comm, "@PickedDateTimeUTC", this.PickedDateTimeUTC);
                                hasFieldToUpdate = true;
                                isFirstSet = false;
                            }

                            // The row is found by SeqNum and by the LastChangedDateTime this
                            // instance was loaded with. If the stored row's LastChangedDateTime
                            // has changed since then, the UPDATE matches no row.
                            comm.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(comm, "@SeqNum", this.SeqNum);
                            // In SQL, comparing with = NULL is never true, so a null timestamp
                            // needs IS NULL to match a row whose LastChangedDateTime is NULL.
                            if (LastChangedDateTime == null)
                            {
                                comm.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                comm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(comm, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // When no column changed, no SQL runs, no Save result is added and
                            // Refresh is skipped, but PostSave still runs.
                            if (hasFieldToUpdate)
                            {
                                // Only on success does Refresh reload the row. That resets the
                                // snapshot, so a second Save with no further edits sends nothing.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(comm, 1);
                                list.AddResult("Save", response);
                                if (!response.IsError)
                                {
                                    Refresh();
                                }
                            }
                            // Runs after the UPDATE whether it succeeded or not, as long as the
                            // list had no error before it.
                            PostSave(list, skipValidation);
                        } // if (!list.IsError)
                    } // if (ExistsInDatabase)
                    else
                    {
                        // INSERT
                        list = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        // Same order of PreSave and validation as the update branch, with Insert
                        // passed to the validator.
                        PreSave(list, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            list.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!list.IsError)
                        {
                            // Lists every column except SeqNum and the four audit columns, so
                            // SeqNum comes from the database as the identity. The VALUES names
                            // must stay in the same order as this column list.
                            comm.CommandText = "INSERT INTO [dbo].[EstLine] ([Status],[Pr_Code],[Units],[Inv_Type],[Inv_Num],[Roll_Item_Num],[Style],[Color],[Line_Num],[Qty],[Net_Cost],[Grs_Cost],[Freight],[Price],[Line_Tot],[Width],[Prof_Perc],[Commission_Perc],[PBSeqNum],[ItemSeqNum],[JobCostDate],[CutDate],[Supplier],[SerialNo],[UseTaxLine],[Change],[InstallDate],[Load],[POCost],[GST],[DelTktDate],[LineGroup],[Overhead],[UserReal1],[OverheadMarginPercent],[PriceLevel],[Notified],[InTransit],[SkillSeqNum],[ProvRateDiff],[TBD_Color],[Special_POCost],[Special_POCost_Ref],[Inv_SysRefNum_Quote],[ReadyToProcessPT],[PickedBy],[PickedDateTimeUTC]) VALUES (" +
                                "@Status" +
                                ",@Pr_Code" +
                                ",@Units" +
                                ",@Inv_Type" +
                                ",@Inv_Num" +
                                ",@Roll_Item_Num" +
                                ",@Style" +
                                ",@Color" +
                                ",@Line_Num" +
                                ",@Qty" +
                                ",@Net_Cost" +
                                ",@Grs_Cost" +
                                ",@Freight" +
                                ",@Price" +
                                ",@Line_Tot" +
                                ",@Width" +
                                ",@Prof_Perc" +
                                ",@Commission_Perc" +
                                ",@PBSeqNum" +
                                ",@ItemSeqNum" +
                                ",@JobCostDate" +
                                ",@CutDate" +
                                ",@Supplier" +
                                ",@SerialNo" +
                                ",@UseTaxLine" +
                                ",@Change" +
                                "," + "@InstallDate" +
                                ",@Load" +
                                ",@POCost" +
                                ",@GST" +
                                ",@DelTktDate" +
                                ",@LineGroup" +
                                ",@Overhead" +
                                ",@UserReal1" +
                                ",@OverheadMarginPercent" +
                                ",@PriceLevel" +
                                ",@Notified" +
                                ",@InTransit" +
                                ",@SkillSeqNum" +
                                ",@ProvRateDiff" +
                                ",@TBD_Color" +
                                ",@Special_POCost" +
                                ",@Special_POCost_Ref" +
                                ",@Inv_SysRefNum_Quote" +
                                ",@ReadyToProcessPT" +
                                ",@PickedBy" +
                                ",@PickedDateTimeUTC" +
                                ")";
                            // Parameters are matched by name, so their order here need not follow
                            // the VALUES list, but each name used there needs exactly one.
                            SqlHelper.AddWithValue(comm, "@Status", SqlDbType.Char, 1, EvalSqlString(false, true, this.Status));
                            SqlHelper.AddWithValue(comm, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
                            SqlHelper.AddWithValue(comm, "@Units", SqlDbType.VarChar, UNITS_SIZE, EvalSqlString(false, true, this.Units));
                            SqlHelper.AddWithValue(comm, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, this.Inv_Type));
                            SqlHelper.AddWithValue(comm, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, this.Inv_Num));
                            SqlHelper.AddWithValue(comm, "@Roll_Item_Num", SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, EvalSqlString(false, true, this.Roll_Item_Num));
                            SqlHelper.AddWithValue(comm, "@Style", SqlDbType.VarChar, STYLE_SIZE, EvalSqlString(false, true, this.Style));
                            SqlHelper.AddWithValue(comm, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, this.Color));
                            SqlHelper.AddWithValue(comm, "@Line_Num", this.Line_Num);
                            SqlHelper.AddWithValue(comm, "@Qty", this.Qty);
                            SqlHelper.AddWithValue(comm, "@Net_Cost", this.Net_Cost);
                            SqlHelper.AddWithValue(comm, "@Grs_Cost", this.Grs_Cost);
                            SqlHelper.AddWithValue(comm, "@Freight", this.Freight);
                            SqlHelper.AddWithValue(comm, "@Price", this.Price);
                            SqlHelper.AddWithValue(comm, "@Line_Tot", this.Line_Tot);
                            SqlHelper.AddWithValue(comm, "@Width", this.Width);
                            SqlHelper.AddWithValue(comm, "@Prof_Perc", this.Prof_Perc);
                            SqlHelper.AddWithValue(comm, "@Commission_Perc", this.Commission_Perc);
                            SqlHelper.AddWithValue(comm, "@PBSeqNum", this.PBSeqNum);
                            SqlHelper.AddWithValue(comm, "@ItemSeqNum", this.ItemSeqNum);
                            SqlHelper.AddWithValue(comm, "@JobCostDate", this.JobCostDate);
                            SqlHelper.AddWithValue(comm, "@CutDate", this.CutDate);
                            SqlHelper.AddWithValue(comm, "@Supplier", SqlDbType.VarChar, SUPPLIER_SIZE, EvalSqlString(false, true, this.Supplier));
                            SqlHelper.AddWithValue(comm, "@SerialNo", SqlDbType.VarChar, SERIALNO_SIZE, EvalSqlString(false, true, this.SerialNo));
                            SqlHelper.AddWithValue(comm, "@UseTaxLine", this.UseTaxLine);
                            SqlHelper.AddWithValue(comm, "@Change", this.Change);
                            SqlHelper.AddWithValue(comm, "@InstallDate", this.InstallDate);
                            SqlHelper.AddWithValue(comm, "@Load", this.Load);
                            SqlHelper.AddWithValue(comm, "@POCost", this.POCost);
                            SqlHelper.AddWithValue(comm, "@GST", this.GST);
                            SqlHelper.AddWithValue(comm, "@DelTktDate", this.DelTktDate);
                            SqlHelper.AddWithValue(comm, "@LineGroup", this.LineGroup);
                            SqlHelper.AddWithValue(comm, "@Overhead", this.Overhead);
                            SqlHelper.AddWithValue(comm, "@UserReal1", this.UserReal1);
                            SqlHelper.AddWithValue(comm, "@OverheadMarginPercent", this.OverheadMarginPercent);
                            SqlHelper.AddWithValue(comm, "@PriceLevel", this.PriceLevel);
                            SqlHelper.AddWithValue(comm, "@Notified", this.Notified);
                            SqlHelper.AddWithValue(comm, "@InTransit", this.InTransit);
                            SqlHelper.AddWithValue(comm, "@SkillSeqNum", this.SkillSeqNum);
                            SqlHelper.AddWithValue(comm, "@ProvRateDiff", this.ProvRateDiff);
                            SqlHelper.AddWithValue(comm, "@TBD_Color", this.TBD_Color);
                            SqlHelper.AddWithValue(comm, "@Special_POCost", this.Special_POCost);
                            SqlHelper.AddWithValue(comm, "@Special_POCost_Ref", SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, EvalSqlString(false, true, this.Special_POCost_Ref));
                            SqlHelper.AddWithValue(comm, "@Inv_SysRefNum_Quote", this.Inv_SysRefNum_Quote);
                            SqlHelper.AddWithValue(comm, "@ReadyToProcessPT", this.ReadyToProcessPT);
                            SqlHelper.AddWithValue(comm, "@PickedBy", SqlDbType.VarChar, PICKEDBY_SIZE, EvalSqlString(false, true, this.PickedBy));
                            SqlHelper.AddWithValue(comm, "@PickedDateTimeUTC", this.PickedDateTimeUTC);
                            SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(comm);
                            list.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // The new identity must become SeqNum before Refresh, because
                                // Refresh looks the row up by SeqNum; in the other order it would
                                // query SeqNum 0 and find nothing. Refresh then loads the audit
                                // columns and resets the snapshot.
                                SeqNum = response.Identity;
                                Refresh();
                            }
                            PostSave(list, skipValidation);
                        } // if (!list.IsError)
                    } // END else
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // Reached with no list only when the exception came before a branch created one.
                // The operation is then picked from ExistsInDatabase, the same way the try block
                // would have picked it.
                if (list == null) list = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                list.AddResult("Save", ex);
            }
            return list;
        }

        /// <summary>
        /// Re-reads the row by SeqNum and, through Init, overwrites every property and snapshot
        /// with stored values, dropping unsaved edits. Returns false and changes nothing when no
        /// row matches, for example when SeqNum is 0. Also returns false, after logging, when the
        /// query throws.
        /// </summary>
        public override bool Refresh()
        {
            Boolean success = false;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + " WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(comm, "@SeqNum", this.SeqNum);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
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
        /// Returns null both when no row has this SeqNum and when the query fails; the failure is
        /// only logged. The parameter named SeqNum is the argument, since the method is static and
        /// has no instance property to refer to.
        /// </summary>
        public static EstLine Get(int SeqNum)
        {
            EstLine result = null;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + " WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(comm, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new EstLine(rs);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = null;
            }
            return result;
        }

        public static List<EstLine> Get(List<int> SeqNum)
        {
            List<EstLine> lst = new List<EstLine>();
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY + " WHERE ";
                    SqlHelper.AddSqlInClause(comm, "@Param", "[SeqNum]", SeqNum, false);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            lst.Add(new EstLine(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                lst = new List<EstLine>();
            }
            return lst;
        }

        /// <summary>
        /// Discards unsaved edits by copying each snapshot back into its property, without touching
        /// the database. It also restores SeqNum and the audit fields, and it undoes the AddOnInit
        /// space replacement wherever the snapshot held an empty string.
        /// </summary>
        public void ResetFromCached()
        {
            Status = _status;
            Pr_Code = _pr_Code;
            Units = _units;
            Inv_Type = _inv_Type;
            Inv_Num = _inv_Num;
            Roll_Item_Num = _roll_Item_Num;
            Style = _style;
            Color = _color;
            Line_Num = _line_Num;
            Qty = _qty;
            Net_Cost = _net_Cost;
            Grs_Cost = _grs_Cost;
            Freight = _freight;
            Price = _price;
            Line_Tot = _line_Tot;
            Width = _width;
            Prof_Perc = _prof_Perc;
            Commission_Perc = _commission_Perc;
            PBSeqNum = _pBSeqNum;
            ItemSeqNum = _itemSeqNum;
            JobCostDate = _jobCostDate;
            CutDate = _cutDate;
            this.Supplier = _supplier;
            SerialNo = _serialNo;
            UseTaxLine = _useTaxLine;
            Change = _change;
            InstallDate = _installDate;
            Load = _load;
            SeqNum = _seqNum;
            POCost = _pOCost;
            GST = _gST;
            DelTktDate = _delTktDate;
            this.LineGroup = _lineGroup;
            Overhead = _overhead;
            UserReal1 = _userReal1;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            OverheadMarginPercent = _overheadMarginPercent;
            PriceLevel = _priceLevel;
            Notified = _notified;
            InTransit = _inTransit;
            SkillSeqNum = _skillSeqNum;
            ProvRateDiff = _provRateDiff;
            TBD_Color = _tBD_Color;
            Special_POCost = _special_POCost;
            Special_POCost_Ref = _special_POCost_Ref;
            Inv_SysRefNum_Quote = _inv_SysRefNum_Quote;
            ReadyToProcessPT = _readyToProcessPT;
            PickedBy = _pickedBy;
            PickedDateTimeUTC = _pickedDateTimeUTC;
        }

        /// <summary>
        /// Validates unless told to skip, then deletes by SeqNum alone; unlike Save's UPDATE, the
        /// WHERE clause has no LastChangedDateTime condition. On success SeqNum and the audit
        /// values go back to their defaults in both property and snapshot, so ExistsInDatabase
        /// becomes false and a later Save would insert the remaining values as a new row.
        /// </summary>
        public override OperationResponseList Delete(Boolean skipValidation = false)
        {
            OperationResponseList list = new OperationResponseList(
                    ModelOperation.Delete, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator validator = null;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        list.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!list.IsError)
                    {
                        comm.CommandText = "DELETE FROM [dbo].[EstLine] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(comm, "@SeqNum", this.SeqNum);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(comm);
                        list.AddResult("Delete", response);
                        // Called with the response whether the delete succeeded or failed, and
                        // before the instance is cleared below.
                        PostDelete(list);
                        if (!response.IsError)
                        {
                            // Clear values so the user can see they were deleted in this instance.
                            SeqNum = _seqNum = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                list.AddResult("Delete", ex);
            }
            return list;
        }

        /// <summary>
        /// Returns the table name for every instance, with nothing specific to the line.
        /// </summary>
        public override string ToString()
        {
            return TABLE;
        }

        /// <summary>
        /// Equality by SeqNum only. Two different unsaved lines both have SeqNum 0 and compare
        /// equal, and a copy made with clearPrimaryKey false equals its source.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is Zenlavo.Model.Common.EstLine && ((Zenlavo.Model.Common.EstLine)obj).SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Matches Equals. The value changes whenever an insert or delete changes SeqNum, while a
        /// dictionary or hash set still looks a line up by the hash it had when it was added.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }
    } // End public class EstLine : AbstractModel{...
} // End namespace Zenlavo.Model.Common{...
