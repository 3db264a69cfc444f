/*
 * Maps one row of the dbo.AccuCut table to an object and back, using ADO.NET commands built
 * through SqlHelper. Each column has a public property plus a private snapshot field holding the
 * value last loaded into the object. Constructors, Init and Refresh set both the property and the
 * snapshot, while callers edit only the properties. Save compares every property with its snapshot
 * and sends an UPDATE of just the changed columns, or an INSERT while SeqNum is still 0, then
 * reloads the row so properties and snapshots agree again. All reads share BASE_QUERY, whose
 * column order Init depends on, and every database method logs and absorbs its exceptions instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Row model keyed by the database-assigned SeqNum; identity, equality and the insert-or-update
    /// choice in Save all rest on that one integer.
    /// </summary>
    public class AccuCut : AbstractModel
    {
        #region static members

        /// <summary>
        /// Shared logger named after the full type name; each catch block below writes the
        /// exception here before turning it into a return value.
        /// </summary>
        static NLog.Logger LOG =
            NLog.LogManager.GetLogger(typeof( AccuCut ).FullName );

        /// <summary>
        /// Table name, also returned as DefaultFriendlyName; the SQL text in this class spells the
        /// table out as [dbo].[AccuCut] rather than reading this field.
        /// </summary>
        public static readonly string TABLE = "AccuCut";
        /// <summary>
        /// The CN_ constants give column names as plain strings for other code; the SQL in this
        /// class writes the names out directly, so renaming a column means editing both places.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_OrderNumber = "OrderNumber";
        public static readonly string CN_OrderLine = "OrderLine";
        public static readonly string CN_WOLine = "WOLine";
        public static readonly string CN_ItemCode = "ItemCode";
        public static readonly string CN_ItemStyle = "ItemStyle";
        public static readonly string CN_ItemColor = "ItemColor";
        public static readonly string CN_RollNumber = "RollNumber";
        public static readonly string CN_CutDyeLot = "CutDyeLot";
        public static readonly string CN_CutUOM = "CutUOM";
        public static readonly string CN_CutLength = "CutLength";
        public static readonly string CN_ActualLengthCut = "ActualLengthCut";
        public static readonly string CN_RollWidth = "RollWidth";
        public static readonly string CN_RollAssignedAcCut = "RollAssignedAcCut";
        public static readonly string CN_CustomerName = "CustomerName";
        public static readonly string CN_CustomerAddress = "CustomerAddress";
        public static readonly string CN_CutStatus = "CutStatus";
        public static readonly string CN_Export = "Export";
        public static readonly string CN_Cancel = "Cancel";
        public static readonly string CN_Manual = "Manual";
        public static readonly string CN_CutDate = "CutDate";
        public static readonly string CN_DeleteMsg = "DeleteMsg";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Parameter lengths for variable-length text columns, passed to SqlHelper.AddWithValue in
        /// Save. ItemStyle and ItemColor (80), CutDyeLot (48) and CutStatus (1) have no constant
        /// here; Save binds them as fixed-length Char parameters with literal sizes instead.
        /// </summary>
        public static readonly int ORDERNUMBER_SIZE = 8;
        public static readonly int ITEMCODE_SIZE = 40;
        public static readonly int ROLLNUMBER_SIZE = 12;
        public static readonly int CUTUOM_SIZE = 1;
        public static readonly int ROLLASSIGNEDACCUT_SIZE = 12;
        public static readonly int CUSTOMERNAME_SIZE = 80;
        public static readonly int CUSTOMERADDRESS_SIZE = 128;
        public static readonly int EXPORT_SIZE = 5;
        public static readonly int CANCEL_SIZE = 5;
        public static readonly int MANUAL_SIZE = 5;
        public static readonly int DELETEMSG_SIZE = 128;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shared SELECT for every read, ending in a space so callers can append a WHERE clause
        /// directly. The 27 columns are listed in the exact order Init reads them by ordinal, so
        /// adding, removing or reordering a column here needs the same change in Init. The
        /// WITH(NOLOCK) hint makes SQL Server read without taking shared locks, so a read can see
        /// rows from transactions that have not yet committed.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT [AccuCut].[SeqNum],[AccuCut].[OrderNumber],[AccuCut].[OrderLine],[AccuCut].[WOLine],[AccuCut].[ItemCode],[AccuCut].[ItemStyle],[AccuCut].[ItemColor],[AccuCut].[RollNumber],[AccuCut].[CutDyeLot],[AccuCut].[CutUOM],[AccuCut].[CutLength],[AccuCut].[ActualLengthCut],[AccuCut].[RollWidth],[AccuCut].[RollAssignedAcCut],[AccuCut].[CustomerName],[AccuCut].[CustomerAddress],[AccuCut].[CutStatus],[AccuCut].[Export],[AccuCut].[Cancel],[AccuCut].[Manual],[AccuCut].[CutDate],[AccuCut].[DeleteMsg],[AccuCut].[Store],[AccuCut].[InsertedBy],[AccuCut].[InsertedDateTime],[AccuCut].[LastChangedBy],[AccuCut].[LastChangedDateTime] FROM [dbo].[AccuCut] WITH(NOLOCK) ";
        #endregion

        #region constructors

        /// <summary>
        /// Builds an unsaved object. Every property and its snapshot start at the same empty value
        /// (empty strings, zeros, null timestamps), so SeqNum is 0 and ExistsInDatabase is false.
        /// AddOnInit is then called with true; every other call in this class passes false.
        /// </summary>
        public AccuCut( )
        {
            SeqNum = _seqNum = 0;
            OrderNumber = _orderNumber = "";
            OrderLine = _orderLine = 0;
            WOLine = _wOLine = 0;
            ItemCode = _itemCode = "";
            ItemStyle = _itemStyle = "";
            ItemColor = _itemColor = "";
            RollNumber = _rollNumber = "";
            CutDyeLot = _cutDyeLot = "";
            CutUOM = _cutUOM = "";
            CutLength = _cutLength = 0;
            ActualLengthCut = _actualLengthCut = 0;
            RollWidth = _rollWidth = 0;
            RollAssignedAcCut = _rollAssignedAcCut = "";
            CustomerName = _customerName = "";
            CustomerAddress = _customerAddress = "";
            CutStatus = _cutStatus = "";
            Export = _export = "";
            Cancel = _cancel = "";
            Manual = _manual = "";
            CutDate = _cutDate = 0;
            DeleteMsg = _deleteMsg = "";
            Store = _store = 0;
            InsertedBy = _insertedBy = "";
            // The timestamps start as null rather than a default DateTime, meaning no stored value
            // yet.
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit( true );
        }

        /// <summary>
        /// Copies another instance's current values into both the properties and the snapshots.
        /// With the default clearPrimaryKey of true, SeqNum stays 0 from the chained constructor,
        /// so the copy counts as new and its first Save inserts a separate row. Because the
        /// snapshots are taken from the source's current properties, edits the source had not saved
        /// count as already stored in the copy. A null source leaves the defaults in place and
        /// skips the second AddOnInit call.
        /// </summary>
        public AccuCut( AccuCut accucut, bool clearPrimaryKey = true ) : this( )
        {
            if ( accucut != null )
            {
                if ( !clearPrimaryKey )
                {
                    // Only in this branch is the identity copied, together with its snapshot, so a
                    // Save on the copy updates the source's row and sends only columns edited
                    // after the copy.
                    SeqNum = _seqNum = accucut.SeqNum;
                }
                OrderNumber = _orderNumber = accucut.OrderNumber;
                OrderLine = _orderLine = accucut.OrderLine;
                WOLine = _wOLine = accucut.WOLine;
                ItemCode = _itemCode = accucut.ItemCode;
                ItemStyle = _itemStyle = accucut.ItemStyle;
                ItemColor = _itemColor = accucut.ItemColor;
                RollNumber = _rollNumber = accucut.RollNumber;
                CutDyeLot = _cutDyeLot = accucut.CutDyeLot;
                CutUOM = _cutUOM = accucut.CutUOM;
                CutLength = _cutLength = accucut.CutLength;
                ActualLengthCut = _actualLengthCut = accucut.ActualLengthCut;
                RollWidth = _rollWidth = accucut.RollWidth;
                RollAssignedAcCut = _rollAssignedAcCut = accucut.RollAssignedAcCut;
                CustomerName = _customerName = accucut.CustomerName;
                CustomerAddress = _customerAddress = accucut.CustomerAddress;
                CutStatus = _cutStatus = accucut.CutStatus;
                Export = _export = accucut.Export;
                Cancel = _cancel = accucut.Cancel;
                Manual = _manual = accucut.Manual;
                CutDate = _cutDate = accucut.CutDate;
                DeleteMsg = _deleteMsg = accucut.DeleteMsg;
                Store = _store = accucut.Store;
                InsertedBy = _insertedBy = accucut.InsertedBy;
                InsertedDateTime = _insertedDateTime = accucut.InsertedDateTime;
                LastChangedBy = _lastChangedBy = accucut.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = accucut.LastChangedDateTime;

                AddOnInit( false );
            }
        }

        /// <summary>
        /// Builds an object from the reader's current row. The caller must already have called
        /// Read, and the row must follow BASE_QUERY's column order. Both Get overloads use it.
        /// </summary>
        internal AccuCut( SqlDataReader rs ) : this( )
        {
            // Init fills properties and snapshots before AddOnInit runs, so AddOnInit sees the
            // loaded values.
            Init( rs );

            AddOnInit( false );
        }

        /// <summary>
        /// Loads every property and its snapshot from the reader by ordinal. For example, ordinal
        /// 10 is CutLength because it is the eleventh column in BASE_QUERY. GetString, GetInt32 and
        /// GetDouble throw on a database NULL, so only the two timestamp columns may be null in a
        /// row read here. Setting the snapshots here is what makes a just-loaded or just-refreshed
        /// object report no pending changes to Save.
        /// </summary>
        void Init( SqlDataReader rs )
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            OrderNumber = _orderNumber = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
            OrderLine = _orderLine = rs.GetInt32(2);
            WOLine = _wOLine = rs.GetInt32(3);
            ItemCode = _itemCode = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
            ItemStyle = _itemStyle = Utilities.EvalStringIgnoreTab( rs.GetString( 5 ) );
            ItemColor = _itemColor = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
            RollNumber = _rollNumber = Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );
            CutDyeLot = _cutDyeLot = Utilities.EvalStringIgnoreTab( rs.GetString( 8 ) );
            CutUOM = _cutUOM = Utilities.EvalStringIgnoreTab( rs.GetString( 9 ) );
            CutLength = _cutLength = rs.GetDouble(10);
            ActualLengthCut = _actualLengthCut = rs.GetDouble(11);
            RollWidth = _rollWidth = rs.GetDouble(12);
            RollAssignedAcCut = _rollAssignedAcCut = Utilities.EvalStringIgnoreTab( rs.GetString( 13 ) );
            CustomerName = _customerName = Utilities.EvalStringIgnoreTab( rs.GetString( 14 ) );
            CustomerAddress = _customerAddress = Utilities.EvalStringIgnoreTab( rs.GetString( 15 ) );
            CutStatus = _cutStatus = Utilities.EvalStringIgnoreTab( rs.GetString( 16 ) );
            Export = _export = Utilities.EvalStringIgnoreTab( rs.GetString( 17 ) );
            Cancel = _cancel = Utilities.EvalStringIgnoreTab( rs.GetString( 18 ) );
            Manual = _manual = Utilities.EvalStringIgnoreTab( rs.GetString( 19 ) );
            CutDate = _cutDate = rs.GetInt32(20);
            DeleteMsg = _deleteMsg = Utilities.EvalStringIgnoreTab( rs.GetString( 21 ) );
            Store = _store = rs.GetInt32(22);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 23 ) );
            // These two columns go through a nullable helper, matching the DateTime? properties
            // that hold null until the database supplies a value.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 24 );
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 25 ) );
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 26 );
        }
        #endregion

        #region public members

        /// <summary>
        /// Copies the other object's values into the properties only, leaving SeqNum and every
        /// snapshot untouched. Each copied value that differs from this object's snapshot becomes a
        /// pending change, so the next Save writes it to this object's own row. The four audit
        /// properties are copied too, but Save never writes them. AddOnInit(false) runs whether or
        /// not the argument is null.
        /// </summary>
        public void Merge( AccuCut accucut )
        {
            if ( accucut != null )
            {
                OrderNumber = accucut.OrderNumber;
                OrderLine = accucut.OrderLine;
                WOLine = accucut.WOLine;
                ItemCode = accucut.ItemCode;
                ItemStyle = accucut.ItemStyle;
                ItemColor = accucut.ItemColor;
                RollNumber = accucut.RollNumber;
                CutDyeLot = accucut.CutDyeLot;
                CutUOM = accucut.CutUOM;
                CutLength = accucut.CutLength;
                ActualLengthCut = accucut.ActualLengthCut;
                RollWidth = accucut.RollWidth;
                RollAssignedAcCut = accucut.RollAssignedAcCut;
                CustomerName = accucut.CustomerName;
                CustomerAddress = accucut.CustomerAddress;
                CutStatus = accucut.CutStatus;
                Export = accucut.Export;
                Cancel = accucut.Cancel;
                Manual = accucut.Manual;
                CutDate = accucut.CutDate;
                DeleteMsg = accucut.DeleteMsg;
                Store = accucut.Store;
                InsertedBy = accucut.InsertedBy;
                InsertedDateTime = accucut.InsertedDateTime;
                LastChangedBy = accucut.LastChangedBy;
                LastChangedDateTime = accucut.LastChangedDateTime;
            }

            AddOnInit( false );
        }

        /// <summary>
        /// Database identity of the row; 0 means not stored yet. Only code in this assembly can set
        /// it, as Save does from the insert's identity and Delete does when it resets it to 0.
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Snapshot fields like this one hold the last value loaded into the object. Save compares
        /// each property with its snapshot to find changed columns, and ResetFromCached copies the
        /// snapshots back.
        /// </summary>
        private int _seqNum = 0;

        public string OrderNumber { get; set; }

        private string _orderNumber = "";

        public int OrderLine { get; set; }

        private int _orderLine = 0;

        public int WOLine { get; set; }

        private int _wOLine = 0;

        public string ItemCode { get; set; }

        private string _itemCode = "";

        public string ItemStyle { get; set; }

        private string _itemStyle = "";

        public string ItemColor { get; set; }

        private string _itemColor = "";

        public string RollNumber { get; set; }

        private string _rollNumber = "";

        public string CutDyeLot { get; set; }

        private string _cutDyeLot = "";

        /// <summary>
        /// Bound as VarChar of length CUTUOM_SIZE, which is 1.
        /// </summary>
        public string CutUOM { get; set; }

        private string _cutUOM = "";

        /// <summary>
        /// Stored as a double; Save compares it with its snapshot using !=, so any difference in
        /// the value, however small, marks the column as changed.
        /// </summary>
        public double CutLength { get; set; }

        private double _cutLength = 0;

        public double ActualLengthCut { get; set; }

        private double _actualLengthCut = 0;

        public double RollWidth { get; set; }

        private double _rollWidth = 0;

        public string RollAssignedAcCut { get; set; }

        private string _rollAssignedAcCut = "";

        public string CustomerName { get; set; }

        private string _customerName = "";

        public string CustomerAddress { get; set; }

        private string _customerAddress = "";

        /// <summary>
        /// Sent to the database as a Char of length 1 in both the INSERT and the UPDATE.
        /// </summary>
        public string CutStatus { get; set; }

        private string _cutStatus = "";

        public string Export { get; set; }

        private string _export = "";

        public string Cancel { get; set; }

        private string _cancel = "";

        public string Manual { get; set; }

        private string _manual = "";

        /// <summary>
        /// An integer rather than a DateTime, read with GetInt32 and written as a plain int
        /// parameter.
        /// </summary>
        public int CutDate { get; set; }

        private int _cutDate = 0;

        public string DeleteMsg { get; set; }

        private string _deleteMsg = "";

        public int Store { get; set; }

        private int _store = 0;

        /// <summary>
        /// Neither the INSERT nor the UPDATE sets this or the three audit properties below. Init
        /// fills them from the row only, so after Save they hold whatever the database returns when
        /// Refresh runs.
        /// </summary>
        public string InsertedBy { get; internal set; }

        private string _insertedBy = "";

        public DateTime? InsertedDateTime { get; internal set; }

        private DateTime? _insertedDateTime = null;

        public string LastChangedBy { get; internal set; }

        private string _lastChangedBy = "";

        public DateTime? LastChangedDateTime { get; internal set; }

        private DateTime? _lastChangedDateTime = null;

        /// <summary>
        /// True once the row has an identity; Save uses it to choose between UPDATE and INSERT.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The identity is the number as text, for example "42".
                return SeqNum.ToString( );
            }
        }

        /// <summary>
        /// Names the kind of record rather than the row, so every instance returns the same TABLE
        /// text.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// Writes the object and returns the collected responses instead of throwing. In both
        /// branches the order is PreSave, then validation unless skipValidation is true, then the
        /// SQL only if orl still reports no error, then PostSave. When orl reports an error,
        /// neither the SQL nor PostSave runs. A successful write is followed by Refresh, so the
        /// properties, snapshots and audit columns match the stored row.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation = false )
        {
            OperationResponseList orl = null;
            IDataValidator dv = null;

            try
            {
                // Each call takes a new command from DbLogon and disposes it when done; parameters
                // are added to this command as the SQL text is built.
                using ( SqlCommand sc = DbLogon.SqlCommand )
                {
                    if ( ExistsInDatabase )
                    {
                        orl = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        PreSave( orl, skipValidation );
                        if ( !skipValidation )
                        {
                            dv = GetDataValidator( );
                            orl.Validation = dv.Validate( ModelOperation.Update );
                        }
                        if ( !orl.IsError )
                        {
                            // first decides whether a comma goes before the next assignment, and
                            // haschanges records whether any column differs. For example, if only
                            // CutLength and Store changed, the text becomes UPDATE [dbo].[AccuCut]
                            // SET [CutLength]=@CutLength,[Store]=@Store WHERE [SeqNum]=@SeqNum AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            bool first = true;
                            bool haschanges = false;

                            sc.CommandText = "UPDATE [dbo].[AccuCut] SET ";
                            // Each block below compares a property with its snapshot; for strings
                            // != is an ordinal value comparison. Only differing columns join the
                            // SET list, and SeqNum and the audit columns never do.
                            if ( OrderNumber != _orderNumber )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[OrderNumber]=@OrderNumber";
                                // Every text parameter in this method passes through EvalSqlString
                                // with the same flags before it is bound, with its declared type
                                // and length.
                                SqlHelper.AddWithValue( sc, "@OrderNumber", SqlDbType.VarChar, ORDERNUMBER_SIZE, EvalSqlString( false, true, OrderNumber ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( OrderLine != _orderLine )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[OrderLine]=@OrderLine";
                                SqlHelper.AddWithValue( sc, "@OrderLine", OrderLine );
                                haschanges = true;
                                first = false;
                            }
                            if ( WOLine != _wOLine )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[WOLine]=@WOLine";
                                SqlHelper.AddWithValue( sc, "@WOLine", WOLine );
                                haschanges = true;
                                first = false;
                            }
                            if ( ItemCode != _itemCode )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[ItemCode]=@ItemCode";
                                SqlHelper.AddWithValue( sc, "@ItemCode", SqlDbType.VarChar, ITEMCODE_SIZE, EvalSqlString( false, true, ItemCode ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( ItemStyle != _itemStyle )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[ItemStyle]=@ItemStyle";
                                // This column, like ItemColor, CutDyeLot and CutStatus, is bound
                                // as fixed-length Char with a literal size instead of a SIZE
                                // constant.
                                SqlHelper.AddWithValue( sc, "@ItemStyle", SqlDbType.Char, 80, EvalSqlString( false, true, ItemStyle ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( ItemColor != _itemColor )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[ItemColor]=@ItemColor";
                                SqlHelper.AddWithValue( sc, "@ItemColor", SqlDbType.Char, 80, EvalSqlString( false, true, ItemColor ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( RollNumber != _rollNumber )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[RollNumber]=@RollNumber";
                                SqlHelper.AddWithValue( sc, "@RollNumber", SqlDbType.VarChar, ROLLNUMBER_SIZE, EvalSqlString( false, true, RollNumber ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CutDyeLot != _cutDyeLot )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CutDyeLot]=@CutDyeLot";
                                SqlHelper.AddWithValue( sc, "@CutDyeLot", SqlDbType.Char, 48, EvalSqlString( false, true, CutDyeLot ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CutUOM != _cutUOM )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CutUOM]=@CutUOM";
                                SqlHelper.AddWithValue( sc, "@CutUOM", SqlDbType.VarChar, CUTUOM_SIZE, EvalSqlString( false, true, CutUOM ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CutLength != _cutLength )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CutLength]=@CutLength";
                                SqlHelper.AddWithValue( sc, "@CutLength", CutLength );
                                haschanges = true;
                                first = false;
                            }
                            if ( ActualLengthCut != _actualLengthCut )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[ActualLengthCut]=@ActualLengthCut";
                                SqlHelper.AddWithValue( sc, "@ActualLengthCut", ActualLengthCut );
                                haschanges = true;
                                first = false;
                            }
                            if ( RollWidth != _rollWidth )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[RollWidth]=@RollWidth";
                                SqlHelper.AddWithValue( sc, "@RollWidth", RollWidth );
                                haschanges = true;
                                first = false;
                            }
                            if ( RollAssignedAcCut != _rollAssignedAcCut )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[RollAssignedAcCut]=@RollAssignedAcCut";
                                SqlHelper.AddWithValue( sc, "@RollAssignedAcCut", SqlDbType.VarChar, ROLLASSIGNEDACCUT_SIZE, EvalSqlString( false, true, RollAssignedAcCut ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CustomerName != _customerName )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CustomerName]=@CustomerName";
                                SqlHelper.AddWithValue( sc, "@CustomerName", SqlDbType.VarChar, CUSTOMERNAME_SIZE, EvalSqlString( false, true, CustomerName ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CustomerAddress != _customerAddress )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CustomerAddress]=@CustomerAddress";
                                SqlHelper.AddWithValue( sc, "@CustomerAddress", SqlDbType.VarChar, CUSTOMERADDRESS_SIZE, EvalSqlString( false, true, CustomerAddress ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CutStatus != _cutStatus )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CutStatus]=@CutStatus";
                                SqlHelper.AddWithValue( sc, "@CutStatus", SqlDbType.Char, 1, EvalSqlString( false, true, CutStatus ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( Export != _export )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[Export]=@Export";
                                SqlHelper.AddWithValue( sc, "@Export", SqlDbType.VarChar, EXPORT_SIZE, EvalSqlString( false, true, Export ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( Cancel != _cancel )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[Cancel]=@Cancel";
                                SqlHelper.AddWithValue( sc, "@Cancel", SqlDbType.VarChar, CANCEL_SIZE, EvalSqlString( false, true, Cancel ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( Manual != _manual )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[Manual]=@Manual";
                                SqlHelper.AddWithValue( sc, "@Manual", SqlDbType.VarChar, MANUAL_SIZE, EvalSqlString( false, true, Manual ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( CutDate != _cutDate )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[CutDate]=@CutDate";
                                SqlHelper.AddWithValue( sc, "@CutDate", CutDate );
                                haschanges = true;
                                first = false;
                            }
                            if ( DeleteMsg != _deleteMsg )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[DeleteMsg]=@DeleteMsg";
                                SqlHelper.AddWithValue( sc, "@DeleteMsg", SqlDbType.VarChar, DELETEMSG_SIZE, EvalSqlString( false, true, DeleteMsg ) );
                                haschanges = true;
                                first = false;
                            }
                            if ( Store != _store )
                            {
                                sc.CommandText += ( !first ? "," : "" ) + "[Store]=@Store";
                                SqlHelper.AddWithValue( sc, "@Store", Store );
                                haschanges = true;
                                first = false;
                            }

                            // The row is matched by SeqNum and also by this object's
                            // LastChangedDateTime. If the stored timestamp differs, the UPDATE
                            // matches no row and leaves the stored data as it is. A null timestamp
                            // needs IS NULL, because = never matches NULL in SQL.
                            sc.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue( sc, "@SeqNum", SeqNum );
                            if ( !LastChangedDateTime.HasValue )
                            {
                                sc.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                sc.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue( sc, "@LastChangedDateTime", LastChangedDateTime.Value );
                            }
                            // With no changed columns nothing is sent, Refresh is not called, and
                            // the command text built so far goes unused; PostSave still runs.
                            if ( haschanges )
                            {
                                // The outcome is added to orl under the key Save. Only a result
                                // without error triggers Refresh, which reloads
                                // LastChangedDateTime so the next update compares against the
                                // stored value.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting( sc, 1 );
                                orl.AddResult( "Save", sr );
                                if ( !sr.IsError )
                                {
                                    Refresh( );
                                }
                            }
                            PostSave( orl, skipValidation );
                        }
                    }
                    else
                    {
                        orl = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        PreSave( orl, skipValidation );
                        if ( !skipValidation )
                        {
                            dv = GetDataValidator( );
                            orl.Validation = dv.Validate( ModelOperation.Insert );
                        }
                        if ( !orl.IsError )
                        {
                            // Lists the 22 writable columns. SeqNum is left for the database to
                            // assign, and this statement supplies none of the four audit columns.
                            sc.CommandText =
                                "INSERT INTO [dbo].[AccuCut] ([OrderNumber],[OrderLine],[WOLine],[ItemCode],[ItemStyle],[ItemColor],[RollNumber],[CutDyeLot],[CutUOM],[CutLength],[ActualLengthCut],[RollWidth],[RollAssignedAcCut],[CustomerName],[CustomerAddress],[CutStatus],[Export],[Cancel],[Manual],[CutDate],[DeleteMsg],[Store]) VALUES (@OrderNumber,@OrderLine,@WOLine,@ItemCode,@ItemStyle,@ItemColor,@RollNumber,@CutDyeLot,@CutUOM,@CutLength,@ActualLengthCut,@RollWidth,@RollAssignedAcCut,@CustomerName,@CustomerAddress,@CutStatus,@Export,@Cancel,@Manual,@CutDate,@DeleteMsg,@Store)";
                            SqlHelper.AddWithValue( sc, "@OrderNumber", SqlDbType.VarChar, ORDERNUMBER_SIZE, EvalSqlString( false, true, OrderNumber ) );
                            SqlHelper.AddWithValue( sc, "@OrderLine", OrderLine );
                            SqlHelper.AddWithValue( sc, "@WOLine", WOLine );
                            SqlHelper.AddWithValue( sc, "@ItemCode", SqlDbType.VarChar, ITEMCODE_SIZE, EvalSqlString( false, true, ItemCode ) );
                            SqlHelper.AddWithValue( sc, "@ItemStyle", SqlDbType.Char, 80, EvalSqlString( false, true, ItemStyle ) );
                            SqlHelper.AddWithValue( sc, "@ItemColor", SqlDbType.Char, 80, EvalSqlString( false, true, ItemColor ) );
                            SqlHelper.AddWithValue( sc, "@RollNumber", SqlDbType.VarChar, ROLLNUMBER_SIZE, EvalSqlString( false, true, RollNumber ) );
                            SqlHelper.AddWithValue( sc, "@CutDyeLot", SqlDbType.Char, 48, EvalSqlString( false, true, CutDyeLot ) );
                            SqlHelper.AddWithValue( sc, "@CutUOM", SqlDbType.VarChar, CUTUOM_SIZE, EvalSqlString( false, true, CutUOM ) );
                            SqlHelper.AddWithValue( sc, "@CutLength", CutLength );
                            SqlHelper.AddWithValue( sc, "@ActualLengthCut", ActualLengthCut );
                            SqlHelper.AddWithValue( sc, "@RollWidth", RollWidth );
                            SqlHelper.AddWithValue( sc, "@RollAssignedAcCut", SqlDbType.VarChar, ROLLASSIGNEDACCUT_SIZE, EvalSqlString( false, true, RollAssignedAcCut ) );
                            SqlHelper.AddWithValue( sc, "@CustomerName", SqlDbType.VarChar, CUSTOMERNAME_SIZE, EvalSqlString( false, true, CustomerName ) );
                            SqlHelper.AddWithValue( sc, "@CustomerAddress", SqlDbType.VarChar, CUSTOMERADDRESS_SIZE, EvalSqlString( false, true, CustomerAddress ) );
                            SqlHelper.AddWithValue( sc, "@CutStatus", SqlDbType.Char, 1, EvalSqlString( false, true, CutStatus ) );
                            SqlHelper.AddWithValue( sc, "@Export", SqlDbType.VarChar, EXPORT_SIZE, EvalSqlString( false, true, Export ) );
                            SqlHelper.AddWithValue( sc, "@Cancel", SqlDbType.VarChar, CANCEL_SIZE, EvalSqlString( false, true, Cancel ) );
                            SqlHelper.AddWithValue( sc, "@Manual", SqlDbType.VarChar, MANUAL_SIZE, EvalSqlString( false, true, Manual ) );
                            SqlHelper.AddWithValue( sc, "@CutDate", CutDate );
                            SqlHelper.AddWithValue( sc, "@DeleteMsg", SqlDbType.VarChar, DELETEMSG_SIZE, EvalSqlString( false, true, DeleteMsg ) );
                            SqlHelper.AddWithValue( sc, "@Store", Store );
                            // On success the new identity becomes SeqNum before Refresh runs;
                            // Refresh looks the row up by SeqNum, so the identity must be set
                            // first.
                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( sc );
                            orl.AddResult( "Save", sr );
                            if ( !sr.IsError )
                            {
                                SeqNum = sr.Identity;
                                Refresh( );
                            }
                            PostSave( orl, skipValidation );
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                LOG.Error( e );
                // If the failure happens before orl is assigned, a response list is created here
                // so the error can still be reported.
                orl = orl ?? new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                orl.AddResult( "Save", e );
            }

            return orl;
        }

        /// <summary>
        /// Reloads properties and snapshots from the row with the current SeqNum, discarding
        /// unsaved edits. Returns false when no row matches, leaving the object as it was, and also
        /// when an exception occurs, which is logged rather than thrown.
        /// </summary>
        public override bool Refresh( )
        {
            bool exists = false;

            try
            {
                using ( SqlCommand sc = DbLogon.SqlCommand )
                {
                    // BASE_QUERY's trailing space lets the WHERE clause follow directly.
                    sc.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( sc, "@SeqNum", SeqNum );
                    using ( SqlDataReader rs = sc.ExecuteReader( ) )
                    {
                        if ( rs.Read( ) )
                        {
                            Init( rs );
                            exists = true;
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                LOG.Error( e );
                exists = false;
            }

            return exists;
        }

        /// <summary>
        /// Loads one row by identity into a new object. Returns null both when no row has that
        /// SeqNum and when the query fails, so the result alone cannot tell the two cases apart.
        /// </summary>
        public static AccuCut Get( int SeqNum )
        {
            AccuCut ret = null;

            try
            {
                using ( SqlCommand sc = DbLogon.SqlCommand )
                {
                    sc.CommandText = BASE_QUERY +
                        "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue( sc, "@SeqNum", SeqNum );
                    using ( SqlDataReader rs = sc.ExecuteReader( ) )
                    {
                        if ( rs.Read( ) )
                        {
                            ret = new AccuCut( rs );
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                LOG.Error( e );
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Loads every row whose SeqNum is in the list; ids with no row are simply absent, and with
        /// no ORDER BY the row order is not fixed. SqlHelper.AddSqlInClause receives the command,
        /// the parameter prefix, the column and the values, and completes the condition after the
        /// open WHERE.
        /// </summary>
        public static List<AccuCut> Get( List<int> SeqNum )
        {
            List<AccuCut> ret = new List<AccuCut>( );

            try
            {
                using ( SqlCommand sc = DbLogon.SqlCommand )
                {
                    sc.CommandText = BASE_QUERY +
                        "WHERE ";
                    SqlHelper.AddSqlInClause<int>( sc, "@Param", "[SeqNum]", SeqNum );
                    using ( SqlDataReader rs = sc.ExecuteReader( ) )
                    {
                        while ( rs.Read( ) )
                        {
                            ret.Add( new AccuCut( rs ) );
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                LOG.Error( e );
                // Failure yields an empty list rather than null, and any rows read before the
                // exception are dropped with the replaced list.
                ret = new List<AccuCut>( );
            }

            return ret;
        }

        /// <summary>
        /// Discards unsaved edits by copying every snapshot back into its property, SeqNum and
        /// audit fields included. No database call is made, so the object returns to the values
        /// last set by a constructor or Init, not to the current stored row.
        /// </summary>
        public void ResetFromCached( )
        {
            SeqNum = _seqNum;
            OrderNumber = _orderNumber;
            OrderLine = _orderLine;
            WOLine = _wOLine;
            ItemCode = _itemCode;
            ItemStyle = _itemStyle;
            ItemColor = _itemColor;
            RollNumber = _rollNumber;
            CutDyeLot = _cutDyeLot;
            CutUOM = _cutUOM;
            CutLength = _cutLength;
            ActualLengthCut = _actualLengthCut;
            RollWidth = _rollWidth;
            RollAssignedAcCut = _rollAssignedAcCut;
            CustomerName = _customerName;
            CustomerAddress = _customerAddress;
            CutStatus = _cutStatus;
            Export = _export;
            Cancel = _cancel;
            Manual = _manual;
            CutDate = _cutDate;
            DeleteMsg = _deleteMsg;
            Store = _store;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes the row with the current SeqNum after optional validation, reporting failures
        /// through the returned list instead of throwing. PostDelete receives the responses whether
        /// or not the delete itself succeeded.
        /// </summary>
        public override OperationResponseList Delete( bool skipValidation = false )
        {
            OperationResponseList orl =
                new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            IDataValidator dv = null;

            try
            {
                using ( SqlCommand sc = DbLogon.SqlCommand )
                {
                    if ( !skipValidation )
                    {
                        dv = GetDataValidator( );
                        orl.Validation = dv.Validate( ModelOperation.Delete );
                    }
                    if ( !orl.IsError )
                    {
                        sc.CommandText = "DELETE FROM [dbo].[AccuCut] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue( sc, "@SeqNum", SeqNum );
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting( sc );
                        orl.AddResult( "Delete", sr );
                        PostDelete( orl );
                        // After a successful delete, SeqNum and the audit values go back to their
                        // defaults, so the object reports IsInsert and a later Save would insert
                        // the remaining values as a new row. The other snapshots keep their old
                        // values.
                        if ( !sr.IsError )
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
            catch ( Exception e )
            {
                LOG.Error( e );
                orl.AddResult( "Delete", e );
            }

            return orl;
        }

        /// <summary>
        /// Returns the same fixed text for every instance, without identifying the row;
        /// DefaultFriendlyIdentity gives the SeqNum.
        /// </summary>
        public override string ToString( )
        {
            return "AccuCut";
        }

        /// <summary>
        /// Two instances are equal when their SeqNum values match, whatever their other fields
        /// hold. Any two unsaved objects, both with SeqNum 0, therefore compare equal.
        /// </summary>
        public override bool Equals( object obj )
        {
            return
                obj != null &&
                obj is AccuCut &&
                ( ( AccuCut )obj ).SeqNum == SeqNum;
        }

        /// <summary>
        /// Hashes the same SeqNum that Equals compares, so equal objects share a hash. The value
        /// changes when Save assigns an identity or Delete resets SeqNum to 0.
        /// </summary>
        public override int GetHashCode( )
        {
            return SeqNum.GetHashCode( );
        }

        #endregion
    }
}
