/*
 * Maps one row of the dbo CustLine table to an object that can be created, loaded, changed, saved
 * and deleted, and adds lookups by invoice, line number and purchase order. Each column has a
 * public property and a private underscore field. The fields hold the values as last loaded, and
 * Save compares each property with its field so the UPDATE names only changed columns. Every
 * reader funnels rows through Init, which reads by ordinal in BASE_QUERY order. A SeqNum of zero
 * marks a line not yet stored, so Save inserts it, takes the new identity and reloads the row.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NLog;
using System.Data.SqlClient;

using Zenlavo.Model.Types;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation.Common;

using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// One order line row, keyed by the SeqNum identity, which Equals, GetHashCode, Refresh, Delete
    /// and the UPDATE filter all use. It also acts as the comment record provider, handing out
    /// SeqNum. As the attachment parameter provider it is keyed by invoice number and line number,
    /// and it picks its picture group from the header's invoice type.
    /// </summary>
    public class CustLine : AbstractModel, ICommentRecSeqnumProvider, Zenlavo.Model.Common.Attachments.IAttachmentParameterProvider
    {
                                  
        #region Logger
        
        /// <summary>
        /// One logger shared by the class. Every catch block below writes the exception here before
        /// turning it into a return value. Failures in Get, Refresh, Save, Delete and the invoice
        /// finders therefore show up in the log rather than as thrown exceptions. GetCount(string)
        /// is the exception: it does not log.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Zenlavo.Model.Common.CustLine).FullName);
        
        #endregion
        #region Generated
        
        /// <summary>
        /// Table name, returned by DefaultFriendlyName. The SQL strings below spell out
        /// [dbo].[CustLine] themselves and never read this value, so changing it alters only the
        /// friendly name.
        /// </summary>
        public static readonly string TABLE = "CustLine";
        
        
        // Member variables
        
        private string _status;
        
        /// <summary>
        /// The underscore fields are the snapshot of the row as last read or copied in, and the
        /// public properties carry the current edits. Save writes a column only when its property
        /// differs from its field, and ResetFromCached copies the fields back onto the properties.
        /// Only the constructors, Init and Delete assign these fields. Setting a property never
        /// touches them, so every property assignment after loading counts as a pending change
        /// until the next reload.
        /// </summary>
        private string _pr_Code;
        
        private string _units;
        
        private string _inv_Type;
        
        private string _inv_Num;
        
        private string _roll_Item_Num;
        
        private string _style;
        
        private string _color;
        
        /// <summary>
        /// A short, matching the SmallInt column. Init must read it with GetInt16, because
        /// SqlDataReader does not widen a smallint for GetInt32. The attachment parameters and the
        /// friendly identity turn it into text.
        /// </summary>
        private short _line_Num;
        
        /// <summary>
        /// Quantity as a double. For roll goods, RollLength derives a length from it together with
        /// Width, and setting RollLength rewrites it.
        /// </summary>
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
        /// The four date fields use the model Date type, although the table stores them as
        /// character columns. Init builds them with Date.DateFromString, and the constructors start
        /// them as null.
        /// </summary>
        private Zenlavo.Model.Types.Date _jobCostDate;
        
        private Zenlavo.Model.Types.Date _cutDate;
        
        private string _supplier;
        
        private string _serialNo;
        
        /// <summary>
        /// Held as bool, but the column is a TinyInt noted as bit. Init reads a byte and converts
        /// it, and Notified, TBD_Color and ReadyToProcessPT follow the same pattern.
        /// </summary>
        private bool _useTaxLine;
        
        private double _change;
        
        private Zenlavo.Model.Types.Date _installDate;
        
        private double _load;
        
        /// <summary>
        /// Snapshot of the identity key. Delete sets it to 0 together with the property, and
        /// ResetFromCached copies it back onto SeqNum.
        /// </summary>
        private int _seqNum;
        
        private double _pOCost;
        
        private double _gST;
        
        private Zenlavo.Model.Types.Date _delTktDate;
        
        private int _lineGroup;
        
        private double _overhead;
        
        /// <summary>
        /// The four audit fields are loaded from the table but never written by Save. They are
        /// absent from both the INSERT column list and the UPDATE comparisons. After a save, their
        /// current values arrive only through the Refresh that follows.
        /// </summary>
        private string _insertedBy;
        
        /// <summary>
        /// Nullable, because Init reads the DateTime column through SqlHelper.GetNullableDate
        /// rather than a GetDateTime call that would throw on NULL.
        /// </summary>
        private System.Nullable<System.DateTime> _insertedDateTime;
        
        private string _lastChangedBy;
        
        private System.Nullable<System.DateTime> _lastChangedDateTime;
        
        private double _userReal1;
        
        private double _overheadMarginPercent;
        
        private byte _priceLevel;
        
        private bool _notified;
        
        /// <summary>
        /// Kept as a plain byte rather than a bool, because its column is a TinyInt without the bit
        /// note that Notified and TBD_Color carry. Init copies the byte without conversion.
        /// </summary>
        private byte _inTransit;
        
        private int _skillSeqNum;
        
        private double _provRateDiff;
        
        private bool _tBD_Color;
        
        private double _special_POCost;
        
        private string _special_POCost_Ref;
        
        private int _inv_SysRefNum_Quote;
        
        private bool _readyToProcessPT;
        
        private string _pickedBy;
        
        /// <summary>
        /// Nullable, read the same way as the other two DateTime columns, and written by Save as a
        /// nullable DateTime.
        /// </summary>
        private System.Nullable<System.DateTime> _pickedDateTimeUTC;
        
        /// <summary>
        /// Column names, each followed by its SQL type and size. They match the bracketed names in
        /// BASE_QUERY and Save, but those strings are typed out and do not use these constants. A
        /// renamed column must therefore be changed in each string as well as here.
        /// </summary>
        public static readonly string CN_Status = "Status"; //  Char (1) 
        
        public static readonly string CN_Pr_Code = "Pr_Code"; //  VarChar (2) 
        
        public static readonly string CN_Units = "Units"; //  VarChar (6) 
        
        public static readonly string CN_Inv_Type = "Inv_Type"; //  Char (1) 
        
        public static readonly string CN_Inv_Num = "Inv_Num"; //  VarChar (8) 
        
        public static readonly string CN_Roll_Item_Num = "Roll_Item_Num"; //  VarChar (48) 
        
        public static readonly string CN_Style = "Style"; //  VarChar (80) 
        
        public static readonly string CN_Color = "Color"; //  VarChar (80) 
        
        public static readonly string CN_Line_Num = "Line_Num"; //  SmallInt (..) 
        
        public static readonly string CN_Qty = "Qty"; //  Float (..) 
        
        public static readonly string CN_Net_Cost = "Net_Cost"; //  Float (..) 
        
        public static readonly string CN_Grs_Cost = "Grs_Cost"; //  Float (..) 
        
        public static readonly string CN_Freight = "Freight"; //  Float (..) 
        
        public static readonly string CN_Price = "Price"; //  Float (..) 
        
        public static readonly string CN_Line_Tot = "Line_Tot"; //  Float (..) 
        
        public static readonly string CN_Width = "Width"; //  Float (..) 
        
        public static readonly string CN_Prof_Perc = "Prof_Perc"; //  Float (..) 
        
        public static readonly string CN_Commission_Perc = "Commission_Perc"; //  Float (..) 
        
        public static readonly string CN_PBSeqNum = "PBSeqNum"; //  Int (..) 
        
        public static readonly string CN_ItemSeqNum = "ItemSeqNum"; //  Int (..) 
        
        /// <summary>
        /// Declared size 9 for a column noted as Char(8), and JOBCOSTDATE_SIZE below carries the 9.
        /// CutDate and DelTktDate have the same note, and InstallDate lists its actual type as only
        /// a dot.
        /// </summary>
        public static readonly string CN_JobCostDate = "JobCostDate"; //  Char (9) -- Actual Type: Char(8)
        
        public static readonly string CN_CutDate = "CutDate"; //  Char (9) -- Actual Type: Char(8)
        
        public static readonly string CN_Supplier = "Supplier"; //  VarChar (80) 
        
        public static readonly string CN_SerialNo = "SerialNo"; //  VarChar (80) 
        
        /// <summary>
        /// Noted as a TinyInt holding a bit. Save binds the bool value, and Init reads it back with
        /// GetByte before converting it to bool.
        /// </summary>
        public static readonly string CN_UseTaxLine = "UseTaxLine"; //  TinyInt (2) -- Actual Type: bit
        
        public static readonly string CN_Change = "Change"; //  Float (..) 
        
        public static readonly string CN_InstallDate = "InstallDate"; //  Char (9) -- Actual Type: .
        
        public static readonly string CN_Load = "Load"; //  Float (..) 
        
        /// <summary>
        /// Identity column, so the database assigns its value on INSERT. Save leaves it out of the
        /// INSERT list and takes the new key from the returned identity.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum"; //  Identity (4) 
        
        public static readonly string CN_POCost = "POCost"; //  Float (..) 
        
        public static readonly string CN_GST = "GST"; //  Float (..) 
        
        public static readonly string CN_DelTktDate = "DelTktDate"; //  Char (9) -- Actual Type: Char(8)
        
        public static readonly string CN_LineGroup = "LineGroup"; //  Int (..) 
        
        public static readonly string CN_Overhead = "Overhead"; //  Float (..) 
        
        public static readonly string CN_InsertedBy = "InsertedBy"; //  VarChar (100) 
        
        public static readonly string CN_InsertedDateTime = "InsertedDateTime"; //  DateTime (..) 
        
        public static readonly string CN_LastChangedBy = "LastChangedBy"; //  VarChar (100) 
        
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime"; //  DateTime (..) 
        
        public static readonly string CN_UserReal1 = "UserReal1"; //  Float (..) 
        
        public static readonly string CN_OverheadMarginPercent = "OverheadMarginPercent"; //  Float (..) 
        
        public static readonly string CN_PriceLevel = "PriceLevel"; //  TinyInt (1) 
        
        public static readonly string CN_Notified = "Notified"; //  TinyInt (1) -- Actual Type: bit
        
        public static readonly string CN_InTransit = "InTransit"; //  TinyInt (1) 
        
        public static readonly string CN_SkillSeqNum = "SkillSeqNum"; //  Int (..) 
        
        public static readonly string CN_ProvRateDiff = "ProvRateDiff"; //  Float (..) 
        
        public static readonly string CN_TBD_Color = "TBD_Color"; //  TinyInt (1) -- Actual Type: bit
        
        public static readonly string CN_Special_POCost = "Special_POCost"; //  Float (..) 
        
        public static readonly string CN_Special_POCost_Ref = "Special_POCost_Ref"; //  VarChar (20) 
        
        public static readonly string CN_Inv_SysRefNum_Quote = "Inv_SysRefNum_Quote"; //  Int (..) 
        
        public static readonly string CN_ReadyToProcessPT = "ReadyToProcessPT"; //  TinyInt (1) -- Actual Type: bit
        
        public static readonly string CN_PickedBy = "PickedBy"; //  VarChar (100) 
        
        public static readonly string CN_PickedDateTimeUTC = "PickedDateTimeUTC"; //  DateTime (..) 
        
        
        /// <summary>
        /// Parameter sizes for the VarChar columns, matching the sizes noted above. Save passes
        /// them to SqlHelper.AddWithValue when it binds string values. Status and Inv_Type are
        /// Char(1) and are bound with a literal size of 1 instead of a constant. Widening a column
        /// in the table calls for the matching constant to change here.
        /// </summary>
        public static readonly int PR_CODE_SIZE = 2;
        
        public static readonly int UNITS_SIZE = 6;
        
        public static readonly int INV_NUM_SIZE = 8;
        
        public static readonly int ROLL_ITEM_NUM_SIZE = 48;
        
        public static readonly int STYLE_SIZE = 80;
        
        public static readonly int COLOR_SIZE = 80;
        
        public static readonly int JOBCOSTDATE_SIZE = 9;
        
        public static readonly int CUTDATE_SIZE = 9;
        
        public static readonly int SUPPLIER_SIZE = 80;
        
        public static readonly int SERIALNO_SIZE = 80;
        
        public static readonly int INSTALLDATE_SIZE = 9;
        
        public static readonly int INSERTEDBY_SIZE = 100;
        
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        
        public static readonly int SPECIAL_POCOST_REF_SIZE = 20;
        
        public static readonly int PICKEDBY_SIZE = 100;
        
        
        /// <summary>
        /// SELECT shared by every reader in the class except InvoiceType and GetCount. Each caller
        /// appends its own WHERE, and the trailing space lets that follow directly. The column
        /// order is a contract with Init, which reads ordinals 0 (Status) through 51
        /// (PickedDateTimeUTC). Adding or moving a column here needs the same change there.
        /// WITH(NOLOCK) lets the read see rows that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [CustLine].[Status],[CustLine].[Pr_Code],[CustLine].[Units],[CustLine].[Inv_Type],[CustLine].[Inv_Num],[CustLine].[Roll_Item_Num],[CustLine].[Style],[CustLine].[Color],[CustLine].[Line_Num],[CustLine].[Qty],[CustLine].[Net_Cost],[CustLine].[Grs_Cost],[CustLine].[Freight],[CustLine].[Price],[CustLine].[Line_Tot],[CustLine].[Width],[CustLine].[Prof_Perc],[CustLine].[Commission_Perc],[CustLine].[PBSeqNum],[CustLine].[ItemSeqNum],[CustLine].[JobCostDate],[CustLine].[CutDate],[CustLine].[Supplier],[CustLine].[SerialNo],[CustLine].[UseTaxLine],[CustLine].[Change],[CustLine].[InstallDate],[CustLine].[Load],[CustLine].[SeqNum],[CustLine].[POCost],[CustLine].[GST],[CustLine].[DelTktDate],[CustLine].[LineGroup],[CustLine].[Overhead],[CustLine].[InsertedBy],[CustLine].[InsertedDateTime],[CustLine].[LastChangedBy],[CustLine].[LastChangedDateTime],[CustLine].[UserReal1],[CustLine].[OverheadMarginPercent],[CustLine].[PriceLevel],[CustLine].[Notified],[CustLine].[InTransit],[CustLine].[SkillSeqNum],[CustLine].[ProvRateDiff],[CustLine].[TBD_Color],[CustLine].[Special_POCost],[CustLine].[Special_POCost_Ref],[CustLine].[Inv_SysRefNum_Quote],[CustLine].[ReadyToProcessPT],[CustLine].[PickedBy],[CustLine].[PickedDateTimeUTC] FROM [dbo].[CustLine] WITH(NOLOCK) ";
        
        /// <summary>
        /// Gives every string an empty value, except SerialNo, which starts as null. Every number
        /// and flag starts at zero or false, and every date starts as null. Each field and its
        /// property get the same value, so a fresh line has no pending changes. It still has SeqNum
        /// 0, so its first Save inserts every listed column. AddOnInit(true) runs last.
        /// </summary>
        public CustLine()
        {
              
            _status = string.Empty;
            Status = string.Empty;  
            _pr_Code = string.Empty;
            Pr_Code = string.Empty;  
            _units = string.Empty;
            Units = string.Empty;  
            _inv_Type = string.Empty;
            Inv_Type = string.Empty;  
            _inv_Num = string.Empty;
            Inv_Num = string.Empty;  
            _roll_Item_Num = string.Empty;
            Roll_Item_Num = string.Empty;  
            _style = string.Empty;
            Style = string.Empty;  
            _color = string.Empty;
            Color = string.Empty;  
            _line_Num = 0;
            Line_Num = 0;  
            _qty = 0;
            Qty = 0;  
            _net_Cost = 0;
            Net_Cost = 0;  
            _grs_Cost = 0;
            Grs_Cost = 0;  
            _freight = 0;
            Freight = 0;  
            _price = 0;
            Price = 0;  
            _line_Tot = 0;
            Line_Tot = 0;  
            _width = 0;
            Width = 0;  
            _prof_Perc = 0;
            Prof_Perc = 0;  
            _commission_Perc = 0;
            Commission_Perc = 0;  
            _pBSeqNum = 0;
            PBSeqNum = 0;  
            _itemSeqNum = 0;
            ItemSeqNum = 0;  
            _jobCostDate = null;
            JobCostDate = null;  
            _cutDate = null;
            CutDate = null;  
            _supplier = string.Empty;
            Supplier = string.Empty;  
            // SerialNo is the only string that defaults to null rather than empty. It is also the
            // only string column Init reads through a nullable helper, and the only string Save
            // binds with true as the first EvalSqlString argument.
            _serialNo = null;
            SerialNo = null;  
            _useTaxLine = false;
            UseTaxLine = false;  
            _change = 0;
            Change = 0;  
            _installDate = null;
            InstallDate = null;  
            _load = 0;
            Load = 0;  
            _seqNum = 0;
            SeqNum = 0;  
            _pOCost = 0;
            POCost = 0;  
            _gST = 0;
            GST = 0;  
            _delTktDate = null;
            DelTktDate = null;  
            _lineGroup = 0;
            LineGroup = 0;  
            _overhead = 0;
            Overhead = 0;  
            _insertedBy = string.Empty;
            InsertedBy = string.Empty;  
            // default(Nullable<DateTime>) is the same null that the property receives on the next
            // statement.
            _insertedDateTime = default(System.Nullable<System.DateTime>);
            InsertedDateTime = null;  
            _lastChangedBy = string.Empty;
            LastChangedBy = string.Empty;  
            _lastChangedDateTime = default(System.Nullable<System.DateTime>);
            LastChangedDateTime = null;  
            _userReal1 = 0;
            UserReal1 = 0;  
            _overheadMarginPercent = 0;
            OverheadMarginPercent = 0;  
            _priceLevel = 0;
            PriceLevel = 0;  
            _notified = false;
            Notified = false;  
            _inTransit = 0;
            InTransit = 0;  
            _skillSeqNum = 0;
            SkillSeqNum = 0;  
            _provRateDiff = 0;
            ProvRateDiff = 0;  
            _tBD_Color = false;
            TBD_Color = false;  
            _special_POCost = 0;
            Special_POCost = 0;  
            _special_POCost_Ref = string.Empty;
            Special_POCost_Ref = string.Empty;  
            _inv_SysRefNum_Quote = 0;
            Inv_SysRefNum_Quote = 0;  
            _readyToProcessPT = false;
            ReadyToProcessPT = false;  
            _pickedBy = string.Empty;
            PickedBy = string.Empty;  
            _pickedDateTimeUTC = default(System.Nullable<System.DateTime>);
            PickedDateTimeUTC = null;  
              
          // Runs after the defaults above, so it sees empty Status and Inv_Type. It sets both
          // properties to a single space, while their snapshot fields stay empty.
          AddOnInit(true);
            
        }
        
        /// <summary>
        ///   Copy Constructor
        /// </summary>
        /// <param name="custline"></param>
        /// <param name="clearPrimaryKey">
        ///   Clear SeqNum? Default: true; Set to false if you are bringing in something that is already existing and that should be tied back to the database, in some way
        /// </param>
        public CustLine(CustLine custline, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the default-constructed line, which has already been through
            // AddOnInit(true). Otherwise each value is read from the source's properties and
            // stored in both property and field. Unsaved edits on the source therefore become the
            // copy's baseline, and a Save on an existing copy would not write them as changes.
            if (custline != null)
            {
                Status = _status =  custline.Status;
                Pr_Code = _pr_Code =  custline.Pr_Code;
                Units = _units =  custline.Units;
                Inv_Type = _inv_Type =  custline.Inv_Type;
                Inv_Num = _inv_Num =  custline.Inv_Num;
                Roll_Item_Num = _roll_Item_Num =  custline.Roll_Item_Num;
                Style = _style =  custline.Style;
                Color = _color =  custline.Color;
                Line_Num = _line_Num =  custline.Line_Num;
                Qty = _qty =  custline.Qty;
                Net_Cost = _net_Cost =  custline.Net_Cost;
                Grs_Cost = _grs_Cost =  custline.Grs_Cost;
                Freight = _freight =  custline.Freight;
                Price = _price =  custline.Price;
                Line_Tot = _line_Tot =  custline.Line_Tot;
                Width = _width =  custline.Width;
                Prof_Perc = _prof_Perc =  custline.Prof_Perc;
                Commission_Perc = _commission_Perc =  custline.Commission_Perc;
                PBSeqNum = _pBSeqNum =  custline.PBSeqNum;
                ItemSeqNum = _itemSeqNum =  custline.ItemSeqNum;
                JobCostDate = _jobCostDate =  custline.JobCostDate;
                CutDate = _cutDate =  custline.CutDate;
                Supplier = _supplier =  custline.Supplier;
                SerialNo = _serialNo =  custline.SerialNo;
                UseTaxLine = _useTaxLine =  custline.UseTaxLine;
                Change = _change =  custline.Change;
                InstallDate = _installDate =  custline.InstallDate;
                Load = _load =  custline.Load;
                // By default SeqNum stays 0, so the copy is treated as new and Save inserts it as
                // a separate row. With clearPrimaryKey false, the copy keeps the source's key and
                // Save updates that same row.
                if (!clearPrimaryKey)
                {
                    SeqNum = _seqNum =  custline.SeqNum;;
                }
                POCost = _pOCost =  custline.POCost;
                GST = _gST =  custline.GST;
                DelTktDate = _delTktDate =  custline.DelTktDate;
                LineGroup = _lineGroup =  custline.LineGroup;
                Overhead = _overhead =  custline.Overhead;
                // The audit values are copied even when the key is cleared. Save never writes
                // them, and the Refresh after an insert replaces them with whatever the table
                // holds.
                InsertedBy = _insertedBy =  custline.InsertedBy;
                InsertedDateTime = _insertedDateTime =  custline.InsertedDateTime;
                LastChangedBy = _lastChangedBy =  custline.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime =  custline.LastChangedDateTime;
                UserReal1 = _userReal1 =  custline.UserReal1;
                OverheadMarginPercent = _overheadMarginPercent =  custline.OverheadMarginPercent;
                PriceLevel = _priceLevel =  custline.PriceLevel;
                Notified = _notified =  custline.Notified;
                InTransit = _inTransit =  custline.InTransit;
                SkillSeqNum = _skillSeqNum =  custline.SkillSeqNum;
                ProvRateDiff = _provRateDiff =  custline.ProvRateDiff;
                TBD_Color = _tBD_Color =  custline.TBD_Color;
                Special_POCost = _special_POCost =  custline.Special_POCost;
                Special_POCost_Ref = _special_POCost_Ref =  custline.Special_POCost_Ref;
                Inv_SysRefNum_Quote = _inv_SysRefNum_Quote =  custline.Inv_SysRefNum_Quote;
                ReadyToProcessPT = _readyToProcessPT =  custline.ReadyToProcessPT;
                PickedBy = _pickedBy =  custline.PickedBy;
                PickedDateTimeUTC = _pickedDateTimeUTC =  custline.PickedDateTimeUTC;
                 
                // Second call, after the copy. The constructor chained through this() already ran
                // it with true, so the base hook runs twice for a copy.
                this.AddOnInit(false);
                
            }
        }
        /// <summary>
        ///   Internal constructor
        /// </summary>
        /// <param name="rs">SqlDataReader with open connection + data</param>
        internal CustLine(System.Data.SqlClient.SqlDataReader rs) : this()
        {
            // Reads the reader's current row. Callers call Read first and construct a line only
            // when it returns true. Any pending edits from the defaults are replaced by the row's
            // values.
            this.Init(rs);
            
            this.AddOnInit(false);
            
        }
        /// <summary>
        ///   Builds an order line from an estimate line.
        ///    The invoice number, identity and audit columns are not copied.
        /// </summary>
        /// <param name="estLine"></param>
        public CustLine(EstLine estLine) : this()
        {
            // A null estimate leaves the default line. Because Inv_Num keeps its empty default,
            // HasValidParams is false until an invoice number is set. InvoiceType would also look
            // up an empty invoice number if read before then. SeqNum stays 0, so the first Save
            // inserts the line.
            if (estLine != null)
            {
                Status = _status =  estLine.Status;
                Pr_Code = _pr_Code =  estLine.Pr_Code;
                Units = _units =  estLine.Units;
                Inv_Type = _inv_Type =  estLine.Inv_Type;
                Roll_Item_Num = _roll_Item_Num =  estLine.Roll_Item_Num;
                Style = _style =  estLine.Style;
                Color = _color =  estLine.Color;
                Line_Num = _line_Num =  estLine.Line_Num;
                Qty = _qty =  estLine.Qty;
                Net_Cost = _net_Cost =  estLine.Net_Cost;
                Grs_Cost = _grs_Cost =  estLine.Grs_Cost;
                Freight = _freight =  estLine.Freight;
                Price = _price =  estLine.Price;
                Line_Tot = _line_Tot =  estLine.Line_Tot;
                Width = _width =  estLine.Width;
                Prof_Perc = _prof_Perc =  estLine.Prof_Perc;
                Commission_Perc = _commission_Perc =  estLine.Commission_Perc;
                PBSeqNum = _pBSeqNum =  estLine.PBSeqNum;
                ItemSeqNum = _itemSeqNum =  estLine.ItemSeqNum;
                JobCostDate = _jobCostDate =  estLine.JobCostDate;
                CutDate = _cutDate =  estLine.CutDate;
                Supplier = _supplier =  estLine.Supplier;
                SerialNo = _serialNo =  estLine.SerialNo;
                UseTaxLine = _useTaxLine =  estLine.UseTaxLine;
                Change = _change =  estLine.Change;
                InstallDate = _installDate =  estLine.InstallDate;
                Load = _load =  estLine.Load;
                POCost = _pOCost =  estLine.POCost;
                GST = _gST =  estLine.GST;
                DelTktDate = _delTktDate =  estLine.DelTktDate;
                LineGroup = _lineGroup =  estLine.LineGroup;
                Overhead = _overhead =  estLine.Overhead;
                UserReal1 = _userReal1 =  estLine.UserReal1;
                OverheadMarginPercent = _overheadMarginPercent =  estLine.OverheadMarginPercent;
                PriceLevel = _priceLevel =  estLine.PriceLevel;
                Notified = _notified =  estLine.Notified;
                InTransit = _inTransit =  estLine.InTransit;
                SkillSeqNum = _skillSeqNum =  estLine.SkillSeqNum;
                ProvRateDiff = _provRateDiff =  estLine.ProvRateDiff;
                TBD_Color = _tBD_Color =  estLine.TBD_Color;
                Special_POCost = _special_POCost =  estLine.Special_POCost;
                Special_POCost_Ref = _special_POCost_Ref =  estLine.Special_POCost_Ref;
                Inv_SysRefNum_Quote = _inv_SysRefNum_Quote =  estLine.Inv_SysRefNum_Quote;
                ReadyToProcessPT = _readyToProcessPT =  estLine.ReadyToProcessPT;
                PickedBy = _pickedBy =  estLine.PickedBy;
                PickedDateTimeUTC = _pickedDateTimeUTC =  estLine.PickedDateTimeUTC;

                // Called with false after the copy. An empty Status or Inv_Type from the estimate
                // still becomes a single space on the property.
                this.AddOnInit(false);

            }
        }
        /// <summary>
        ///   Initializes the member variables from the rs reader object
        /// </summary>
        /// <param name="rs">SqlDataReader with open connection + data</param>
        private void Init(System.Data.SqlClient.SqlDataReader rs)
        {
            // Every column is read by ordinal, so ordinal n must be the nth column of BASE_QUERY.
            // Each value goes to both property and field, which discards pending edits.
            // SqlDataReader's GetString, GetDouble, GetInt32 and GetByte throw on a database NULL.
            // Only SerialNo and the three DateTime columns, read through the SqlHelper nullable
            // helpers, may be NULL. A NULL anywhere else throws out of Init to its caller.
            Status = _status = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            Pr_Code = _pr_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Units = _units = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Inv_Type = _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Roll_Item_Num = _roll_Item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Style = _style = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(7));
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
            // The date columns are character fields, read as strings and parsed by
            // Date.DateFromString. CutDate, InstallDate and DelTktDate follow the same path.
            JobCostDate = _jobCostDate = Date.DateFromString(rs.GetString(20));
            CutDate = _cutDate = Date.DateFromString(rs.GetString(21));
            Supplier = _supplier = Utilities.EvalStringIgnoreTab(rs.GetString(22));
            SerialNo = _serialNo = SqlHelper.GetNullableString(rs, 23);
            // The TinyInt is read as a byte and converted with ConvertType<bool>. Notified,
            // TBD_Color and ReadyToProcessPT are converted the same way, while PriceLevel and
            // InTransit stay bytes.
            UseTaxLine = _useTaxLine = rs.GetByte(24).ConvertType<bool>(false);
            Change = _change = rs.GetDouble(25);
            InstallDate = _installDate = Date.DateFromString(rs.GetString(26));
            Load = _load = rs.GetDouble(27);
            // The key is overwritten from the row, so after a Refresh SeqNum always matches the
            // row that was selected.
            SeqNum = _seqNum = rs.GetInt32(28);
            POCost = _pOCost = rs.GetDouble(29);
            GST = _gST = rs.GetDouble(30);
            DelTktDate = _delTktDate = Date.DateFromString(rs.GetString(31));
            LineGroup = _lineGroup = rs.GetInt32(32);
            Overhead = _overhead = rs.GetDouble(33);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(34));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 35);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 37);
            UserReal1 = _userReal1 = rs.GetDouble(38);
            OverheadMarginPercent = _overheadMarginPercent = rs.GetDouble(39);
            PriceLevel = _priceLevel = rs.GetByte(40);
            Notified = _notified = rs.GetByte(41).ConvertType<bool>(false);
            InTransit = _inTransit = rs.GetByte(42);
            SkillSeqNum = _skillSeqNum = rs.GetInt32(43);
            ProvRateDiff = _provRateDiff = rs.GetDouble(44);
            TBD_Color = _tBD_Color = rs.GetByte(45).ConvertType<bool>(false);
            Special_POCost = _special_POCost = rs.GetDouble(46);
            Special_POCost_Ref = _special_POCost_Ref = Utilities.EvalStringIgnoreTab(rs.GetString(47));
            Inv_SysRefNum_Quote = _inv_SysRefNum_Quote = rs.GetInt32(48);
            ReadyToProcessPT = _readyToProcessPT = rs.GetByte(49).ConvertType<bool>(false);
            PickedBy = _pickedBy = Utilities.EvalStringIgnoreTab(rs.GetString(50));
            PickedDateTimeUTC = _pickedDateTimeUTC = SqlHelper.GetNullableDate(rs, 51);
        }


        /// <summary>
        /// Copies property values from the parameter custline into the current one.
        ///    This copies everything but the identity column.
        /// </summary>
        /// <param name="custline"></param>
        public void Merge(CustLine custline)
        {

            // Only the properties are set, not the snapshot fields. Every merged value that
            // differs from this line's last loaded value therefore becomes a pending change for
            // the next Save. The identity is left alone, so that Save updates this line's own row.
            // The audit values are copied too, through their internal setters, but Save never
            // writes them.
            if (custline != null)
            {
                Status = custline.Status;
                Pr_Code = custline.Pr_Code;
                Units = custline.Units;
                Inv_Type = custline.Inv_Type;
                Inv_Num = custline.Inv_Num;
                Roll_Item_Num = custline.Roll_Item_Num;
                Style = custline.Style;
                Color = custline.Color;
                Line_Num = custline.Line_Num;
                Qty = custline.Qty;
                Net_Cost = custline.Net_Cost;
                Grs_Cost = custline.Grs_Cost;
                Freight = custline.Freight;
                Price = custline.Price;
                Line_Tot = custline.Line_Tot;
                Width = custline.Width;
                Prof_Perc = custline.Prof_Perc;
                Commission_Perc = custline.Commission_Perc;
                PBSeqNum = custline.PBSeqNum;
                ItemSeqNum = custline.ItemSeqNum;
                JobCostDate = custline.JobCostDate;
                CutDate = custline.CutDate;
                Supplier = custline.Supplier;
                SerialNo = custline.SerialNo;
                UseTaxLine = custline.UseTaxLine;
                Change = custline.Change;
                InstallDate = custline.InstallDate;
                Load = custline.Load;
                POCost = custline.POCost;
                GST = custline.GST;
                DelTktDate = custline.DelTktDate;
                LineGroup = custline.LineGroup;
                Overhead = custline.Overhead;
                InsertedBy = custline.InsertedBy;
                InsertedDateTime = custline.InsertedDateTime;
                LastChangedBy = custline.LastChangedBy;
                LastChangedDateTime = custline.LastChangedDateTime;
                UserReal1 = custline.UserReal1;
                OverheadMarginPercent = custline.OverheadMarginPercent;
                PriceLevel = custline.PriceLevel;
                Notified = custline.Notified;
                InTransit = custline.InTransit;
                SkillSeqNum = custline.SkillSeqNum;
                ProvRateDiff = custline.ProvRateDiff;
                TBD_Color = custline.TBD_Color;
                Special_POCost = custline.Special_POCost;
                Special_POCost_Ref = custline.Special_POCost_Ref;
                Inv_SysRefNum_Quote = custline.Inv_SysRefNum_Quote;
                ReadyToProcessPT = custline.ReadyToProcessPT;
                PickedBy = custline.PickedBy;
                PickedDateTimeUTC = custline.PickedDateTimeUTC;
            }

            // Runs whether or not a source was given. Even a null merge turns an empty Status or
            // Inv_Type into a single space.
            AddOnInit(false); 

        }

        // Member properties

         public string Status
        {
            // Char(1) column that AddOnInit turns into a single space when empty. StatusFlag reads
            // and writes this same value through OrderLineStatusMethods.
            get; set;
        }

        public string Pr_Code
        {
            get; set;
        }

        public string Units
        {
            get; set;
        }

        public string Inv_Type
        {
            // Char(1) column, padded to a single space by AddOnInit when empty. This is the line's
            // own type code, separate from the header type that InvoiceType looks up.
            get; set;
        }

        public string Inv_Num
        {
            // Links the line to its header row. InvoiceType queries Header by it, the attachment
            // parameters use it, and Get(string) and GetCount select lines by it.
            get; set;
        }

        public string Roll_Item_Num
        {
            get; set;
        }

        public string Style
        {
            get; set;
        }

        public string Color
        {
            get; set;
        }

        public short Line_Num
        {
            get; set;
        }

        public double Qty
        {
            get; set;
        }

        public double Net_Cost
        {
            get; set;
        }

        public double Grs_Cost
        {
            get; set;
        }

        public double Freight
        {
            get; set;
        }

        public double Price
        {
            get; set;
        }

        public double Line_Tot
        {
            get; set;
        }

        public double Width
        {
            get; set;
        }

        public double Prof_Perc
        {
            get; set;
        }

        public double Commission_Perc
        {
            get; set;
        }

        public int PBSeqNum
        {
            get; set;
        }

        public int ItemSeqNum
        {
            get; set;
        }

        public Zenlavo.Model.Types.Date JobCostDate
        {
            get; set;
        }

        public Zenlavo.Model.Types.Date CutDate
        {
            get; set;
        }

        public string Supplier
        {
            get; set;
        }

        public string SerialNo
        {
            get; set;
        }

        public bool UseTaxLine
        {
            get; set;
        }

        public double Change
        {
            get; set;
        }

        public Zenlavo.Model.Types.Date InstallDate
        {
            get; set;
        }

        public double Load
        {
            get; set;
        }

        public int SeqNum
        {
            // The setter is internal, so only code in this assembly, such as Save after an insert,
            // can change the key.
            get; internal set;
        }

        public double POCost
        {
            get; set;
        }

        public double GST
        {
            get; set;
        }

        public Zenlavo.Model.Types.Date DelTktDate
        {
            get; set;
        }

        public int LineGroup
        {
            get; set;
        }

        public double Overhead
        {
            get; set;
        }

        public string InsertedBy
        {
            // Internal setter. Values arrive only through Init, the copy constructor, Merge,
            // ResetFromCached and Delete.
            get; internal set;
        }

        public System.Nullable<System.DateTime> InsertedDateTime
        {
            get; internal set;
        }

        public string LastChangedBy
        {
            get; internal set;
        }

        public System.Nullable<System.DateTime> LastChangedDateTime
        {
            // Also serves as Save's concurrency token. The UPDATE matches only a row whose
            // LastChangedDateTime equals this value, or is NULL when this is null.
            get; internal set;
        }

        public double UserReal1
        {
            get; set;
        }

        public double OverheadMarginPercent
        {
            get; set;
        }

        public byte PriceLevel
        {
            get; set;
        }

        public bool Notified
        {
            get; set;
        }

        public byte InTransit
        {
            get; set;
        }

        public int SkillSeqNum
        {
            get; set;
        }

        public double ProvRateDiff
        {
            get; set;
        }

        public bool TBD_Color
        {
            get; set;
        }

        public double Special_POCost
        {
            get; set;
        }

        public string Special_POCost_Ref
        {
            get; set;
        }

        public int Inv_SysRefNum_Quote
        {
            get; set;
        }

        public bool ReadyToProcessPT
        {
            get; set;
        }

        public string PickedBy
        {
            get; set;
        }

        public System.Nullable<System.DateTime> PickedDateTimeUTC
        {
            get; set;
        }
        
         public override bool ExistsInDatabase
        {
            get
            {
                // A line counts as stored once its SeqNum is nonzero, with no query against the
                // table. A row deleted elsewhere still reports true here, and only Delete, or
                // ResetFromCached on an unsaved line, brings the key back to 0.
                return SeqNum != 0;
            }
        }
        
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }
        
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // For example, SeqNum 1234 gives "1234", and an unsaved line gives "0".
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
        ///   Saves the current state of the CustLine to the database.
        /// </summary>
        /// <param name="skipValidation">
        ///   Skip the validation engine? Default: false
        /// </param>
        public override OperationResponseList Save(bool skipValidation = false)
        {

            // Declared outside the try, so the catch can add the exception to whichever list
            // already exists.
            OperationResponseList responseList = null;
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                // The command is disposed when the using block ends. An exception while obtaining
                // it lands in the catch before responseList has been created.
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {


                    // The choice between UPDATE and INSERT rests only on SeqNum being nonzero.
                    if (ExistsInDatabase)
                    {
                        responseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave receives responseList before validation runs. The IsError check
                        // below sees whatever either of them added.
                        PreSave(responseList, skipValidation);
                     
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // If PreSave or validation left an error, nothing is written, PostSave is
                        // not called, and the list holding the errors is returned.
                        if (!responseList.IsError)
                        {
                            bool first = true; // No comma before the first changed column
                            bool someChanges = false; // Assume no changes, if there were changes mark it for save

                            // The SET list grows one column at a time. With only Qty and Price
                            // changed on a row whose token is set, the finished text is UPDATE
                            // [dbo].[CustLine] SET [Qty]=@Qty,[Price]=@Price WHERE
                            // [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime.
                            command.CommandText = "UPDATE [dbo].[CustLine] SET ";

                            // Each block compares a property with its snapshot field. On a
                            // difference it appends the column and binds its parameter. Strings go
                            // through EvalSqlString and are bound with an explicit SqlDbType and
                            // size, while numbers, flags and dates use the plain AddWithValue
                            // overload. SeqNum and the four audit columns have no block here.
                            if (Status != _status)
                            {
                                command.CommandText += (first ? "" : ",") + "[Status]=@Status" ;
                                SqlHelper.AddWithValue(command, "@Status", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Status));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Pr_Code != _pr_Code)
                            {
                                command.CommandText += (first ? "" : ",") + "[Pr_Code]=@Pr_Code" ;
                                SqlHelper.AddWithValue(command, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Units != _units)
                            {
                                command.CommandText += (first ? "" : ",") + "[Units]=@Units" ;
                                SqlHelper.AddWithValue(command, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Inv_Type != _inv_Type)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Type]=@Inv_Type" ;
                                SqlHelper.AddWithValue(command, "@Inv_Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Inv_Type));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Inv_Num != _inv_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num" ;
                                SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Roll_Item_Num != _roll_Item_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Roll_Item_Num]=@Roll_Item_Num" ;
                                SqlHelper.AddWithValue(command, "@Roll_Item_Num", System.Data.SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Item_Num));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Style != _style)
                            {
                                command.CommandText += (first ? "" : ",") + "[Style]=@Style" ;
                                SqlHelper.AddWithValue(command, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Color != _color)
                            {
                                command.CommandText += (first ? "" : ",") + "[Color]=@Color" ;
                                SqlHelper.AddWithValue(command, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Line_Num != _line_Num)
                            {
                                command.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num" ;
                                // Non-string values go through the overload without type or size,
                                // so the parameter type follows the value's own .NET type.
                                SqlHelper.AddWithValue(command, "@Line_Num", Line_Num);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            // Doubles are compared exactly, so any difference counts. For example,
                            // 0.1 + 0.2 differs from 0.3 and would be written.
                            if (Qty != _qty)
                            {
                                command.CommandText += (first ? "" : ",") + "[Qty]=@Qty" ;
                                SqlHelper.AddWithValue(command, "@Qty", Qty);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Net_Cost != _net_Cost)
                            {
                                command.CommandText += (first ? "" : ",") + "[Net_Cost]=@Net_Cost" ;
                                SqlHelper.AddWithValue(command, "@Net_Cost", Net_Cost);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Grs_Cost != _grs_Cost)
                            {
                                command.CommandText += (first ? "" : ",") + "[Grs_Cost]=@Grs_Cost" ;
                                SqlHelper.AddWithValue(command, "@Grs_Cost", Grs_Cost);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Freight != _freight)
                            {
                                command.CommandText += (first ? "" : ",") + "[Freight]=@Freight" ;
                                SqlHelper.AddWithValue(command, "@Freight", Freight);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Price != _price)
                            {
                                command.CommandText += (first ? "" : ",") + "[Price]=@Price" ;
                                SqlHelper.AddWithValue(command, "@Price", Price);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Line_Tot != _line_Tot)
                            {
                                command.CommandText += (first ? "" : ",") + "[Line_Tot]=@Line_Tot" ;
                                SqlHelper.AddWithValue(command, "@Line_Tot", Line_Tot);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Width != _width)
                            {
                                command.CommandText += (first ? "" : ",") + "[Width]=@Width" ;
                                SqlHelper.AddWithValue(command, "@Width", Width);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Prof_Perc != _prof_Perc)
                            {
                                command.CommandText += (first ? "" : ",") + "[Prof_Perc]=@Prof_Perc" ;
                                SqlHelper.AddWithValue(command, "@Prof_Perc", Prof_Perc);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Commission_Perc != _commission_Perc)
                            {
                                command.CommandText += (first ? "" : ",") + "[Commission_Perc]=@Commission_Perc" ;
                                SqlHelper.AddWithValue(command, "@Commission_Perc", Commission_Perc);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (PBSeqNum != _pBSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[PBSeqNum]=@PBSeqNum" ;
                                SqlHelper.AddWithValue(command, "@PBSeqNum", PBSeqNum);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (ItemSeqNum != _itemSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum" ;
                                SqlHelper.AddWithValue(command, "@ItemSeqNum", ItemSeqNum);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            // For the four Date columns, whether an unchanged date is rewritten
                            // depends on how the model Date type defines the != operator.
                            if (JobCostDate != _jobCostDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[JobCostDate]=@JobCostDate" ;
                                SqlHelper.AddWithValue(command, "@JobCostDate", JobCostDate);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (CutDate != _cutDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[CutDate]=@CutDate" ;
                                SqlHelper.AddWithValue(command, "@CutDate", CutDate);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Supplier != _supplier)
                            {
                                command.CommandText += (first ? "" : ",") + "[Supplier]=@Supplier" ;
                                SqlHelper.AddWithValue(command, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (SerialNo != _serialNo)
                            {
                                command.CommandText += (first ? "" : ",") + "[SerialNo]=@SerialNo" ;
                                // SerialNo is the only string bound with true as the first
                                // EvalSqlString argument. It is also the only string column that
                                // Init reads as nullable.
                                SqlHelper.AddWithValue(command, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(true, true, SerialNo));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (UseTaxLine != _useTaxLine)
                            {
                                command.CommandText += (first ? "" : ",") + "[UseTaxLine]=@UseTaxLine" ;
                                SqlHelper.AddWithValue(command, "@UseTaxLine", UseTaxLine);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Change != _change)
                            {
                                command.CommandText += (first ? "" : ",") + "[Change]=@Change" ;
                                SqlHelper.AddWithValue(command, "@Change", Change);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (InstallDate != _installDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[InstallDate]=@InstallDate" ;
                                SqlHelper.AddWithValue(command, "@InstallDate", InstallDate);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Load != _load)
                            {
                                command.CommandText += (first ? "" : ",") + "[Load]=@Load" ;
                                SqlHelper.AddWithValue(command, "@Load", Load);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (POCost != _pOCost)
                            {
                                command.CommandText += (first ? "" : ",") + "[POCost]=@POCost" ;
                                SqlHelper.AddWithValue(command, "@POCost", POCost);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (GST != _gST)
                            {
                                command.CommandText += (first ? "" : ",") + "[GST]=@GST" ;
                                SqlHelper.AddWithValue(command, "@GST", GST);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (DelTktDate != _delTktDate)
                            {
                                command.CommandText += (first ? "" : ",") + "[DelTktDate]=@DelTktDate" ;
                                SqlHelper.AddWithValue(command, "@DelTktDate", DelTktDate);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (LineGroup != _lineGroup)
                            {
                                command.CommandText += (first ? "" : ",") + "[LineGroup]=@LineGroup" ;
                                SqlHelper.AddWithValue(command, "@LineGroup", LineGroup);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Overhead != _overhead)
                            {
                                command.CommandText += (first ? "" : ",") + "[Overhead]=@Overhead" ;
                                SqlHelper.AddWithValue(command, "@Overhead", Overhead);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (UserReal1 != _userReal1)
                            {
                                command.CommandText += (first ? "" : ",") + "[UserReal1]=@UserReal1" ;
                                SqlHelper.AddWithValue(command, "@UserReal1", UserReal1);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (OverheadMarginPercent != _overheadMarginPercent)
                            {
                                command.CommandText += (first ? "" : ",") + "[OverheadMarginPercent]=@OverheadMarginPercent" ;
                                SqlHelper.AddWithValue(command, "@OverheadMarginPercent", OverheadMarginPercent);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (PriceLevel != _priceLevel)
                            {
                                command.CommandText += (first ? "" : ",") + "[PriceLevel]=@PriceLevel" ;
                                SqlHelper.AddWithValue(command, "@PriceLevel", PriceLevel);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Notified != _notified)
                            {
                                command.CommandText += (first ? "" : ",") + "[Notified]=@Notified" ;
                                SqlHelper.AddWithValue(command, "@Notified", Notified);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (InTransit != _inTransit)
                            {
                                command.CommandText += (first ? "" : ",") + "[InTransit]=@InTransit" ;
                                SqlHelper.AddWithValue(command, "@InTransit", InTransit);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (SkillSeqNum != _skillSeqNum)
                            {
                                command.CommandText += (first ? "" : ",") + "[SkillSeqNum]=@SkillSeqNum" ;
                                SqlHelper.AddWithValue(command, "@SkillSeqNum", SkillSeqNum);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (ProvRateDiff != _provRateDiff)
                            {
                                command.CommandText += (first ? "" : ",") + "[ProvRateDiff]=@ProvRateDiff" ;
                                SqlHelper.AddWithValue(command, "@ProvRateDiff", ProvRateDiff);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (TBD_Color != _tBD_Color)
                            {
                                command.CommandText += (first ? "" : ",") + "[TBD_Color]=@TBD_Color" ;
                                SqlHelper.AddWithValue(command, "@TBD_Color", TBD_Color);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Special_POCost != _special_POCost)
                            {
                                command.CommandText += (first ? "" : ",") + "[Special_POCost]=@Special_POCost" ;
                                SqlHelper.AddWithValue(command, "@Special_POCost", Special_POCost);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Special_POCost_Ref != _special_POCost_Ref)
                            {
                                command.CommandText += (first ? "" : ",") + "[Special_POCost_Ref]=@Special_POCost_Ref" ;
                                SqlHelper.AddWithValue(command, "@Special_POCost_Ref", System.Data.SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, AbstractBaseModel.EvalSqlString(false, true, Special_POCost_Ref));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (Inv_SysRefNum_Quote != _inv_SysRefNum_Quote)
                            {
                                command.CommandText += (first ? "" : ",") + "[Inv_SysRefNum_Quote]=@Inv_SysRefNum_Quote" ;
                                SqlHelper.AddWithValue(command, "@Inv_SysRefNum_Quote", Inv_SysRefNum_Quote);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (ReadyToProcessPT != _readyToProcessPT)
                            {
                                command.CommandText += (first ? "" : ",") + "[ReadyToProcessPT]=@ReadyToProcessPT" ;
                                SqlHelper.AddWithValue(command, "@ReadyToProcessPT", ReadyToProcessPT);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (PickedBy != _pickedBy)
                            {
                                command.CommandText += (first ? "" : ",") + "[PickedBy]=@PickedBy" ;
                                SqlHelper.AddWithValue(command, "@PickedBy", System.Data.SqlDbType.VarChar, PICKEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PickedBy));
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            if (PickedDateTimeUTC != _pickedDateTimeUTC)
                            {
                                command.CommandText += (first ? "" : ",") + "[PickedDateTimeUTC]=@PickedDateTimeUTC" ;
                                SqlHelper.AddWithValue(command, "@PickedDateTimeUTC", PickedDateTimeUTC);
                                someChanges = true;
                                first = false; // We have to consider writing a comma the next time around
                            }
                            

                            // Addresses the row by its key. The leading space keeps WHERE apart
                            // from the last SET entry, and the trailing space keeps it apart from
                            // the AND that follows.
                            command.CommandText += " WHERE [SeqNum]=@SeqNum " ;
                            SqlHelper.AddWithValue(command, "@SeqNum",SeqNum);

                            // Concurrency
                            if (LastChangedDateTime == null)
                            {
                                // A null token needs IS NULL, because = NULL never matches in SQL.
                                // Either way, the UPDATE touches the row only while its
                                // LastChangedDateTime still equals this line's value. A row
                                // changed elsewhere since it was loaded is therefore left
                                // unchanged.
                                command.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // Bound as .Value, the DateTime itself, since the null case was
                                // handled in the other branch.
                                Zenlavo.Utility.SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }


                            // With no changed column the text reads SET followed directly by
                            // WHERE, which is not valid SQL, so it runs only when someChanges is
                            // true. With no changes, no result is added and Refresh is skipped,
                            // but PostSave still runs.
                            if (someChanges)
                            {
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(command, commandVerbosity: Utilities.VerbosityLevel.COMMANDS);

                                // The SQL outcome is recorded under the name Save, next to any
                                // validation results already in the list.
                                responseList.AddResult("Save", sr);

                                if (!sr.IsError)
                                {
                                    // Reloads the row into properties and fields, picking up the
                                    // new LastChangedDateTime and any values the database set. The
                                    // next Save then compares against the stored state. The return
                                    // value of Refresh is ignored.
                                    Refresh();
                                }
                            }
                            // Runs after a successful or failed UPDATE alike, as long as PreSave
                            // and validation reported no error.
                            PostSave(responseList, skipValidation);

                        }
                    }
                    else
                    {
                        
                        // Insert path, taken while SeqNum is 0.
                        responseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(responseList, skipValidation);
                     
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            responseList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        
                        if (!responseList.IsError)
                        {

                            // Lists every column except SeqNum and the four audit columns, each
                            // with a parameter of the same name bound below. The column list, the
                            // VALUES list and the bindings must stay in step. Every listed column
                            // is written, not only changed ones.
                            command.CommandText =
                                "INSERT INTO [dbo].[CustLine] ([Status],[Pr_Code],[Units],[Inv_Type],[Inv_Num],[Roll_Item_Num],[Style],[Color],[Line_Num],[Qty],[Net_Cost],[Grs_Cost],[Freight],[Price],[Line_Tot],[Width],[Prof_Perc],[Commission_Perc],[PBSeqNum],[ItemSeqNum],[JobCostDate],[CutDate],[Supplier],[SerialNo],[UseTaxLine],[Change],[InstallDate],[Load],[POCost],[GST],[DelTktDate],[LineGroup],[Overhead],[UserReal1],[OverheadMarginPercent],[PriceLevel],[Notified],[InTransit],[SkillSeqNum],[ProvRateDiff],[TBD_Color],[Special_POCost],[Special_POCost_Ref],[Inv_SysRefNum_Quote],[ReadyToProcessPT],[PickedBy],[PickedDateTimeUTC]) VALUES (@Status,@Pr_Code,@Units,@Inv_Type,@Inv_Num,@Roll_Item_Num,@Style,@Color,@Line_Num,@Qty,@Net_Cost,@Grs_Cost,@Freight,@Price,@Line_Tot,@Width,@Prof_Perc,@Commission_Perc,@PBSeqNum,@ItemSeqNum,@JobCostDate,@CutDate,@Supplier,@SerialNo,@UseTaxLine,@Change,@InstallDate,@Load,@POCost,@GST,@DelTktDate,@LineGroup,@Overhead,@UserReal1,@OverheadMarginPercent,@PriceLevel,@Notified,@InTransit,@SkillSeqNum,@ProvRateDiff,@TBD_Color,@Special_POCost,@Special_POCost_Ref,@Inv_SysRefNum_Quote,@ReadyToProcessPT,@PickedBy,@PickedDateTimeUTC)";

                            
                            SqlHelper.AddWithValue(command, "@Status", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Status));
                            SqlHelper.AddWithValue(command, "@Pr_Code", System.Data.SqlDbType.VarChar, PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Pr_Code));
                            SqlHelper.AddWithValue(command, "@Units", System.Data.SqlDbType.VarChar, UNITS_SIZE, AbstractBaseModel.EvalSqlString(false, true, Units));
                            SqlHelper.AddWithValue(command, "@Inv_Type", System.Data.SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(false, true, Inv_Type));
                            SqlHelper.AddWithValue(command, "@Inv_Num", System.Data.SqlDbType.VarChar, INV_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Inv_Num));
                            SqlHelper.AddWithValue(command, "@Roll_Item_Num", System.Data.SqlDbType.VarChar, ROLL_ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, Roll_Item_Num));
                            SqlHelper.AddWithValue(command, "@Style", System.Data.SqlDbType.VarChar, STYLE_SIZE, AbstractBaseModel.EvalSqlString(false, true, Style));
                            SqlHelper.AddWithValue(command, "@Color", System.Data.SqlDbType.VarChar, COLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(command, "@Line_Num", Line_Num);
                            SqlHelper.AddWithValue(command, "@Qty", Qty);
                            SqlHelper.AddWithValue(command, "@Net_Cost", Net_Cost);
                            SqlHelper.AddWithValue(command, "@Grs_Cost", Grs_Cost);
                            SqlHelper.AddWithValue(command, "@Freight", Freight);
                            SqlHelper.AddWithValue(command, "@Price", Price);
                            SqlHelper.AddWithValue(command, "@Line_Tot", Line_Tot);
                            SqlHelper.AddWithValue(command, "@Width", Width);
                            SqlHelper.AddWithValue(command, "@Prof_Perc", Prof_Perc);
                            SqlHelper.AddWithValue(command, "@Commission_Perc", Commission_Perc);
                            SqlHelper.AddWithValue(command, "@PBSeqNum", PBSeqNum);
                            SqlHelper.AddWithValue(command, "@ItemSeqNum", ItemSeqNum);
                            SqlHelper.AddWithValue(command, "@JobCostDate", JobCostDate);
                            SqlHelper.AddWithValue(command, "@CutDate", CutDate);
                            SqlHelper.AddWithValue(command, "@Supplier", System.Data.SqlDbType.VarChar, SUPPLIER_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supplier));
                            SqlHelper.AddWithValue(command, "@SerialNo", System.Data.SqlDbType.VarChar, SERIALNO_SIZE, AbstractBaseModel.EvalSqlString(true, true, SerialNo));
                            SqlHelper.AddWithValue(command, "@UseTaxLine", UseTaxLine);
                            SqlHelper.AddWithValue(command, "@Change", Change);
                            SqlHelper.AddWithValue(command, "@InstallDate", InstallDate);
                            SqlHelper.AddWithValue(command, "@Load", Load);
                            SqlHelper.AddWithValue(command, "@POCost", POCost);
                            SqlHelper.AddWithValue(command, "@GST", GST);
                            SqlHelper.AddWithValue(command, "@DelTktDate", DelTktDate);
                            SqlHelper.AddWithValue(command, "@LineGroup", LineGroup);
                            SqlHelper.AddWithValue(command, "@Overhead", Overhead);
                            SqlHelper.AddWithValue(command, "@UserReal1", UserReal1);
                            SqlHelper.AddWithValue(command, "@OverheadMarginPercent", OverheadMarginPercent);
                            SqlHelper.AddWithValue(command, "@PriceLevel", PriceLevel);
                            SqlHelper.AddWithValue(command, "@Notified", Notified);
                            SqlHelper.AddWithValue(command, "@InTransit", InTransit);
                            SqlHelper.AddWithValue(command, "@SkillSeqNum", SkillSeqNum);
                            SqlHelper.AddWithValue(command, "@ProvRateDiff", ProvRateDiff);
                            SqlHelper.AddWithValue(command, "@TBD_Color", TBD_Color);
                            SqlHelper.AddWithValue(command, "@Special_POCost", Special_POCost);
                            SqlHelper.AddWithValue(command, "@Special_POCost_Ref", System.Data.SqlDbType.VarChar, SPECIAL_POCOST_REF_SIZE, AbstractBaseModel.EvalSqlString(false, true, Special_POCost_Ref));
                            SqlHelper.AddWithValue(command, "@Inv_SysRefNum_Quote", Inv_SysRefNum_Quote);
                            SqlHelper.AddWithValue(command, "@ReadyToProcessPT", ReadyToProcessPT);
                            SqlHelper.AddWithValue(command, "@PickedBy", System.Data.SqlDbType.VarChar, PICKEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, PickedBy));
                            SqlHelper.AddWithValue(command, "@PickedDateTimeUTC", PickedDateTimeUTC);

                            // Returns the outcome together with the identity the database
                            // assigned, read below through sr.Identity.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);

                            responseList.AddResult("Save", sr);

                            if (!sr.IsError)
                            {
                                // The key is set before Refresh, because Refresh selects by
                                // SeqNum. From here on ExistsInDatabase is true and the next Save
                                // updates. If the INSERT failed, SeqNum stays 0 and a retry
                                // inserts again.
                                SeqNum = sr.Identity;

                                Refresh();
                            }
                            // Called after the insert attempt whether or not it succeeded. sr
                            // inside the list carries the outcome.
                            PostSave(responseList, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from the command, PreSave, validation, the SQL call,
                // Refresh or PostSave, is logged and added to the list instead of being thrown.
                LOG.Error(e);
                if (responseList == null)
                {
                    // Built here only when the exception came before either branch created the
                    // list. The operation is chosen from SeqNum at this moment.
                    responseList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                responseList.AddResult("Save", e);
            }

            return responseList;
        }
        /// <summary>
        ///   Refreshes the current CustLine by re-selecting from the table using its primary key(s).
        ///
        ///  <para>
        ///   Returns false if the record could not be read.
        ///  </para>
        /// </summary> 
        public override bool Refresh()
        {
            // Selects the row with this line's SeqNum. When it is found, Init overwrites every
            // property and field, discarding unsaved edits. AddOnInit is not called, so an empty
            // Status or Inv_Type read from the table stays empty. When no row matches, as for a
            // line with SeqNum 0 or a deleted row, all values are left as they were.
            bool result = false;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";

                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);
                    
                    // The reader is closed when the block ends. Only the first row is used, and
                    // SeqNum is the identity, so there is at most one.
                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a NULL in a column that Init reads with GetString, is
                // logged and reported as false.
                LOG.Error(e);
                result = false;
            }
            return result;
        }

        /// <summary>
        ///   Generated static <c>Get</c> method - obtains an instance of a the CustLine class. 
        ///
        ///   (The connection to the database is implicit).
        /// </summary>
        /// <param name="SeqNum"> SeqNum</param>
        public static CustLine Get(int SeqNum)
        {
            // Returns null both when no row has this SeqNum and when the read throws. A returned
            // line has run AddOnInit(false) after Init.
            CustLine result = null;
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {

                    command.CommandText =  BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    
                    SqlHelper.AddWithValue(command, "@SeqNum", SeqNum);

                    // Read is called once, and the identity key matches at most one row.
                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new CustLine(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }
            return result; 
        }
        
        /// <summary>
        ///   Generated static <c>Get</c> method - obtains an instance of a the CustLine class. 
        ///
        ///   (The connection to the database is implicit).
        /// </summary>
        /// <param name="SeqNum"> SeqNum</param>
        public static List<CustLine> Get(List<int> SeqNum)
        {
            // Builds one line per row returned. Rows come back in whatever order the database
            // returns, not the order of the list. A key with no row is simply absent, and a key
            // listed twice still matches its row once. On any error, the rows already read are
            // dropped and an empty list comes back.
            List<CustLine> result = new List<CustLine>();
            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {

                    command.CommandText =  BASE_QUERY + "WHERE ";
                    
                    // SqlHelper.AddSqlInClause appends the condition on [SeqNum] after the WHERE
                    // and binds the keys as parameters named from @Param.
                    SqlHelper.AddSqlInClause(command, "@Param", "[SeqNum]", SeqNum);

                    using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            result.Add(new CustLine(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = new List<CustLine>();
            }
            return result; 
        }

        
        /// <summary>
        ///   Clears all values (since last commit/get/save/etc.) of the CustLine and sets them to the original (commit) state.
        /// </summary>
        public void ResetFromCached()
        {   
            // Copies every snapshot field back onto its property, including SeqNum and the audit
            // columns, so Save then finds no changes. The cached InvoiceType is not cleared and
            // AddOnInit is not rerun. On a new line, Status and Inv_Type therefore go back to
            // empty rather than a single space.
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
            Supplier = _supplier;
            SerialNo = _serialNo;
            UseTaxLine = _useTaxLine;
            Change = _change;
            InstallDate = _installDate;
            Load = _load;
            SeqNum = _seqNum;
            POCost = _pOCost;
            GST = _gST;
            DelTktDate = _delTktDate;
            LineGroup = _lineGroup;
            Overhead = _overhead;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            UserReal1 = _userReal1;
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
        ///  Deletes from the database.
        /// </summary>
        /// <param name="skipValidation">
        ///   Skip the validation engine? Default: false
        /// </param>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The list records the operation as a delete from the start, so the catch can always
            // add to it.
            OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            
            Zenlavo.Model.Validation.IDataValidator validator = null;

            try
            {
                using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {

                    if (!skipValidation)
                    {
                        // If validation reports an error, no DELETE is sent and PostDelete is not
                        // called.
                        validator = GetDataValidator();
                        responseList.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!responseList.IsError)
                    {

                        // Removes the single row with this key. On an unsaved line the key is 0.
                        command.CommandText = @"DELETE FROM [dbo].[CustLine] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(command, "@SeqNum",SeqNum);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(command);

                        // The SQL outcome is stored under the name Delete, and callers check the
                        // list for errors.
                        responseList.AddResult("Delete", sr);

                        // Runs with the response list whether or not the DELETE succeeded.
                        PostDelete(responseList);

                        if (!sr.IsError)
                        {
                            // On success, the key and audit columns are cleared in both property
                            // and field, so ExistsInDatabase turns false. The other columns keep
                            // their values, so a later Save inserts them as a new row with a new
                            // SeqNum.
                            SeqNum = _seqNum = 0;
                            _insertedBy = string.Empty;
                            InsertedBy = string.Empty;
                            _insertedDateTime = null;
                            InsertedDateTime = null;
                            _lastChangedBy = string.Empty;
                            LastChangedBy = string.Empty;
                            _lastChangedDateTime = null;
                            LastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception sqle)
            {
                // Exceptions are logged and returned in the list rather than thrown. The key is
                // not cleared in that case.
                LOG.Error(sqle);
                responseList.AddResult("Delete", sqle);
            }
            return responseList;
        }
        
        #endregion
             
        /// <summary>
        ///   String implementation.
        /// </summary>
        public override string ToString()
        {
            // Returns only the table name, with no key, so every line prints the same text.
            return "CustLine";
        }
        
        /// <summary>
        ///   Determines whether two instances of CustLine are equal.  They are considered equal 
        ///   if they are of the same type (or subtype) and have the same SeqNum.
        ///
        ///   This will be true if the same record in the database is referenced.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // Equality rests on SeqNum alone, so any CustLine or subclass with the same key is
            // equal whatever its other values. Two unsaved lines both have SeqNum 0 and compare
            // equal. A line's hash changes when Save assigns its key, which matters while it sits
            // in a hash set or serves as a dictionary key.
            return (obj != null && obj is CustLine && ((CustLine)obj).SeqNum == SeqNum);
        }
        
        /// <summary>
        ///   Generates a hashcode for this and subclass instances.
        ///
        ///   This implementation uses the SeqNum column as a unique identifier.
        /// </summary>
        public override int GetHashCode()
        {
            // Matches Equals: equal keys give equal hashes.
            return SeqNum.GetHashCode();
        }
        
        /// <summary>
        ///   Obtains the CustLineValidator that will be used by the OperationResponseList.
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            // A new validator is made on each call, bound to this line. Save and Delete call it
            // only when validation is not skipped.
            return new Zenlavo.Model.Validation.Common.CustLineValidator(this);
        }


        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // The base hook runs before the padding below.
            base.AddOnInit(isDefaultConstructor);

            // Status and Inv_Type are Char(1) columns, so an empty value becomes a single space.
            // Only the properties change. If Init gave an existing row an empty Status, the field
            // stays empty and the next Save writes [Status] as a space.
            if (this.Inv_Type == string.Empty)
            {
                this.Inv_Type = " ";
            }

            if (this.Status == string.Empty)
            {
                this.Status = " ";
            }
        }


        #region  ICommentRecSeqnumProvider Implementation

        public int CommentRecordSeqNum
        {
            // Comments are keyed by this line's SeqNum, so an unsaved line offers 0.
            get { return SeqNum; }
        }

        #endregion


        #region IAttachmentParameterProvider Implementation
        public Attachments.PictureGroups AttachmentPictureGroup
        {
            get
            {
                // Reading InvoiceType may query Header the first time. Claim invoices get the
                // claim picture group, and all other types get the ordinary line group.
                if (InvoiceType == Zenlavo.Model.Flags.InvoiceType.Claim)
                {
                    return Zenlavo.Model.Common.Attachments.PictureGroups.ClaimLinePictures;
                }
                return Zenlavo.Model.Common.Attachments.PictureGroups.LinePictures;
            }
        }

        public bool HasValidParams
        {
            get
            {
                // Attachments need a non-blank invoice number and a positive line number. For
                // example, an Inv_Num of spaces or a Line_Num of 0 gives false.
                if (!string.IsNullOrWhiteSpace(Inv_Num) && Line_Num > 0)
                {
                    return true;
                }
                return false;
            }
        }
               
        public string AttachmentParam1
        {
            // With the next parameter, keys attachments by invoice number and line number.
            get { return Inv_Num; }
        }

        public string AttachmentParam2
        {
            // For example, Line_Num 3 gives "3".
            get { return Line_Num.ToString(); }
        }

        public string AttachmentParam3
        {
            // The third key is always empty.
            get { return string.Empty; }
        }

        public override string FriendlyNameOverride
        {
            get
            {
                // Display name used in place of the table name.
                return "Order Line";
            }
        }

        public override string FriendlyIdentityOverride
        {
            get
            {
                // Identifies the line by its line number rather than by SeqNum. For example,
                // Line_Num 4 gives "4".
                return this.Line_Num.ToString();
            }
        }

        #endregion

        public bool IsUseTaxLine
        {
            get
            {
                // True only when the flag is set and the product code is not a service code. A
                // labor line never counts, whatever the flag says.
                return this.UseTaxLine && !ProdCode.IsService(this.Pr_Code);
            }
        }
        public bool IsLaborLine
        {
            get
            {
                // Decided by the product code alone, through ProdCode.IsService.
                return ProdCode.IsService(this.Pr_Code);
            }
        }
        public bool IsZeroRevenueLine
        {
            get
            {
                // Exact comparison with zero, so 0.0 and -0.0 count while a tiny remainder such as
                // 0.0001 does not.
                return this.Line_Tot == 0.0;
            }
        }

        public InventoryType InventoryTypeFlag
        {
            get
            {
                // Derived from the product code on every read. Nothing is cached.
                return ProdCode.InvType(this.Pr_Code);
            }
        }

        public RollGoodUnits UnitsFlag
        {
            get
            {
                // Parses the Units text through RollGoodUnitsExtensions.FromZenlavoString on every
                // read.
                return RollGoodUnitsExtensions.FromZenlavoString(this.Units);
            }
        }

        public OrderLineStatus StatusFlag
        {
            get
            {
                // Converts the Char(1) Status code in both directions through
                // OrderLineStatusMethods. Setting it changes Status, which Save then writes.
                return OrderLineStatusMethods.StringToOrderLineStatus(this.Status);
            }
            set
            {
                this.Status = OrderLineStatusMethods.OrderLineStatusToString(value);
            }
        }
        public double RollLength
        {
            get
            {
                // Only roll-goods product codes have a length, and all others report 0.0. The
                // length is derived from Qty and Width, treated as square yards, by the conversion
                // helper.
                if (UnitQuantityConversionHelper.IsRollGoods(this.Pr_Code))
                {
                    return UnitQuantityConversionHelper.GetLength(RollGoodUnits.SquareYard,
                                                      Pr_Code, Qty, Width);
                }
                return 0.0;
            }
            set
            {
                // Rewrites Qty from the new length and the current Width, so Width must be set
                // first. The setter does not check for roll goods.
                Qty = UnitQuantityConversionHelper.GetDatabaseQuanityFromLengthWidth(RollGoodUnits.SquareYard, Pr_Code, value, Width);
            }
        }


        /// <summary>
        /// Cache for InvoiceType. It stays null until the first read or set.
        /// </summary>
        private InvoiceType? _invoiceType;
        public InvoiceType InvoiceType
        {
            get
            {
               
                // Queries Header only while nothing is cached. After that, the stored value is
                // returned even if Inv_Num changes. There is no exception handling here, so a
                // database failure reaches whoever reads the property, including
                // AttachmentPictureGroup.
                if (!_invoiceType.HasValue)
                {
                    using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        command.CommandText = 
                            @"SELECT [Inv_Type] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";

                        // Looks up the header by this line's current Inv_Num at the moment of the
                        // first read.
                        SqlHelper.AddWithValue(command, "@InvNum", Inv_Num);

                        var temp = SqlHelper.ExecuteScalar<string>(command, string.Empty);
                        // The GetInvoiceType extension turns the header's type string into the
                        // flag.
                        _invoiceType = temp.GetInvoiceType();  
                    }
                }
                return _invoiceType.Value;
            }
            set
            {
                // Fills the cache, so later reads make no query.
                _invoiceType = value;
            }
        }


        /// <summary>
        /// Returns every line on one invoice. A blank number returns an empty list without
        /// querying, and any error also returns an empty list.
        /// </summary>
        public static List<CustLine> Get(string invoiceNumber)
        {
            List<CustLine> retList = new List<CustLine>();
            try
            {
                if (!string.IsNullOrWhiteSpace(invoiceNumber))
                {
                    using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        command.CommandText =
                            BASE_QUERY + " WHERE [Inv_Num]=@InvNum";

                        // The invoice number is bound as a parameter rather than joined into the
                        // text.
                        SqlHelper.AddWithValue(command, "@InvNum", invoiceNumber);

                        using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                retList.Add(new CustLine(rs));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                retList = new List<CustLine>();
            }
            return retList;
        }

        public static CustLine Get(string inInvoiceNumber, int inLineNumber)
        {
            CustLine custLine = null;
            try
            {
                // Returns null for a blank invoice, a line number of 0 or less, no match, or an
                // error. If several rows share the invoice and line number, the loop keeps the
                // last one read.
                if (!string.IsNullOrWhiteSpace(inInvoiceNumber) && inLineNumber > 0)
                {
                    using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                    {
                        command.CommandText =
                            BASE_QUERY + " WHERE [Inv_Num]=@InvNum AND Line_Num = @LineNum";

                        SqlHelper.AddWithValue(command, "@InvNum", inInvoiceNumber);
                        SqlHelper.AddWithValue(command, "@LineNum", inLineNumber);


                        using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                        {
                            while(rs.Read())
                            {
                                custLine = new CustLine(rs);
                            }
                            
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                custLine = null;
            }
            return custLine;
        }

        /// <summary>
        /// Returns true when the invoice has at least one line, not the count itself. It reuses the
        /// caller's command and replaces that command's text and parameters, so any earlier setup
        /// on it is lost. There is no catch here, so errors reach the caller.
        /// </summary>
        public static bool GetCount(SqlCommand command, string invNum)
        {
            bool result = false;
            // Parameters from the command's previous use would otherwise stay attached alongside
            // @inv_num.
            command.Parameters.Clear();
            command.CommandText = $" SELECT COUNT(*) FROM [CustLIne] WHERE [Inv_Num] = @inv_num ";
            SqlHelper.AddWithValue(command, "@inv_num", invNum);
            using (SqlDataReader rs = SqlHelper.ExecuteReader(command))
            {
                while (rs.Read())
                {
                    // COUNT(*) returns exactly one row, so the loop reads once. For example, 3
                    // lines give true and 0 lines give false.
                    if (rs.GetInt32(0) > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        public static bool GetCount(string invNum)
        {
            bool result = false;
            try
            {
                using (SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Opens its own command. Any exception is swallowed and reported as false, the
                    // same answer as an invoice with no lines.
                    result = GetCount(command, invNum);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Finds order lines tied to a purchase order through stock history rows. There is no catch
        /// here, unlike the other finders, so database errors reach the caller. The command is
        /// still disposed.
        /// </summary>
        public static List<CustLine> GetByPONumber(string poNumber, bool isRoll = false)
        {
            List<CustLine> retList = new List<CustLine>();
            using (System.Data.SqlClient.SqlCommand command = Zenlavo.Database.DbLogon.SqlCommand)
            {
                if (isRoll)
                {
                    // Roll path: selects lines named by RollHst entries whose Status is O, R, S, C
                    // or J and whose Roll_Num belongs to a RollInventory row carrying this
                    // PONumber.
                    command.CommandText = BASE_QUERY + " WHERE [SeqNum] IN" +
                        "(Select [CustLineSeqNum] FROM RollHst with (NOLOCK) WHERE [Status]IN('O','R','S','C','J')" +
                        " AND [Roll_Num]IN(Select [Roll_Num] FROM RollInventory with (NOLOCK) Where [PONumber]=@PONumber))";
                }
                else
                {
                    // Item path: selects lines named by ItemHst entries of Trans_Type C or J whose
                    // item key matches an ItemInventory row with this PONumber. The key joins
                    // Item_Num to SeqNum padded to four digits. For example, Item_Num 'AB12' with
                    // SeqNum 7 gives 'AB120007', and RTrim drops trailing spaces from the joined
                    // text.
                    command.CommandText = BASE_QUERY + " WHERE [SeqNum] IN" +
                        "(Select [CustLineSeqNum] FROM ItemHst with (NOLOCK)" +
                        " WHERE Trans_Type IN('C','J')" +
                        " AND RTrim([Item_Num] + Right('0000' + cast([SeqNum] as varchar (4)), 4))" +
                        " IN(Select RTrim([Item_Num] + Right('0000' + cast([SeqNum] as varchar (4)), 4)) FROM ItemInventory with(NOLOCK)" +
                        " Where [PONumber]=@PONumber))";
                }
                // One parameter serves both paths, since each query names @PONumber once.
                SqlHelper.AddWithValue(command, "@PONumber", poNumber);
                using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // Each row becomes a CustLine through the reader constructor, so each has
                        // run AddOnInit(false).
                        retList.Add(new CustLine(rs));
                    }
                }
            }
            return retList;
        }

    }
    
}
