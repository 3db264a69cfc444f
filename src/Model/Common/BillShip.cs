/*
 * Maps one row of the BillShip table, keyed by the identity column SeqNum and carrying Inv_Num,
 * Line_Num, Roll_Item_Num, ItemSeqNum and three flags, plus audit columns read back after each
 * write. Each property has a private cached twin holding the value last loaded or written. Save
 * compares each pair and updates only the columns that differ, while Init, used by the reader
 * constructor and Refresh, resets both sides at once. SeqNum 0 means no row yet and selects insert
 * over update. Errors are logged through NLog and returned inside an OperationResponseList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// AUTO GENERATED - DO NOT MODIFY
    /// </summary>
    public class BillShip : AbstractModel
    {
        /// <summary>
        /// Logger named after the full type name; each catch block writes the caught exception here
        /// before adding it to the returned result.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BillShip).FullName);

        #region Constants

        /// <summary>
        /// Table and column names, matching the bracketed names used in BASE_QUERY and in the SQL
        /// built by Save, Refresh and Delete.
        /// </summary>
        public static readonly string TABLE = "BillShip";
        public static readonly string CN_Inv_Num = "Inv_Num";
        public static readonly string CN_Line_Num = "Line_Num";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Roll_Item_Num = "Roll_Item_Num";
        public static readonly string CN_ItemSeqNum = "ItemSeqNum";
        public static readonly string CN_PickTicketPrinted = "PickTicketPrinted";
        public static readonly string CN_AIABilled = "AIABilled";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// INV_NUM_SIZE and ROLL_ITEM_NUM_SIZE are the VarChar lengths given to the Inv_Num and
        /// Roll_Item_Num parameters in both the insert and the update.
        /// </summary>
        public static readonly int INV_NUM_SIZE = 8;
        public static readonly int ROLL_ITEM_NUM_SIZE = 48;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Ordinal order matters: Init reads Inv_Num at 0 through LastChangedDateTime at 11 by
        /// index, so this column list and Init must change together. WITH(NOLOCK) reads without
        /// shared locks, so results can include uncommitted changes from other sessions; the
        /// trailing space lets a WHERE clause follow directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [BillShip].[Inv_Num],[BillShip].[Line_Num],[BillShip].[Pr_Code],[BillShip].[Roll_Item_Num],[BillShip].[ItemSeqNum],[BillShip].[PickTicketPrinted],[BillShip].[AIABilled],[BillShip].[SeqNum],[BillShip].[InsertedBy],[BillShip].[InsertedDateTime],[BillShip].[LastChangedBy],[BillShip].[LastChangedDateTime] FROM [dbo].[BillShip] WITH(NOLOCK) ";

        #endregion Constants


        #region Cached Member Variables

        /// <summary>
        /// Cached values from the last load, copy or write. Save compares each data property with
        /// its field here to decide the SET list, ResetFromCached copies them back, and they change
        /// only alongside their property.
        /// </summary>
        private string _inv_Num;
        private short _line_Num;
        private bool _pr_Code;
        private string _roll_Item_Num;
        private int _itemSeqNum;
        private bool _pickTicketPrinted;
        private bool _aIABilled;
        private int _seqNum;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives every property and its cached field the same empty value: empty strings, zero
        /// numbers, false flags and null dates. With no differences and SeqNum 0, the object's
        /// first Save inserts all seven data columns.
        /// </summary>
        public BillShip()
        {
            this.Inv_Num = _inv_Num = "";
            this.Line_Num = _line_Num = 0;
            this.Pr_Code = _pr_Code = false;
            this.Roll_Item_Num = _roll_Item_Num = "";
            this.ItemSeqNum = _itemSeqNum = 0;
            this.PickTicketPrinted = _pickTicketPrinted = false;
            this.AIABilled = _aIABilled = false;
            this.SeqNum = _seqNum = 0;
            this.InsertedBy = _insertedBy = "";
            this.InsertedDateTime = _insertedDateTime = null;
            this.LastChangedBy = _lastChangedBy = "";
            this.LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true); // new
        }

        /// <summary>
        /// Copies all seven data columns and the audit values from another instance into both
        /// properties and cached fields. By default SeqNum stays 0, so saving the copy inserts a
        /// new row; clearPrimaryKey false keeps the source key, making the copy update the same row
        /// and compare Equal to the source. A null source yields the default object; a non-null one
        /// runs AddOnInit twice, true via the chained constructor and then false.
        /// </summary>
        public BillShip(BillShip billship, bool clearPrimaryKey = true) : this()
        {
            if ( billship != null )
            {
                this.Inv_Num = _inv_Num = billship.Inv_Num;
                this.Line_Num = _line_Num = billship.Line_Num;
                this.Pr_Code = _pr_Code = billship.Pr_Code;
                this.Roll_Item_Num = _roll_Item_Num = billship.Roll_Item_Num;
                this.ItemSeqNum = _itemSeqNum = billship.ItemSeqNum;
                this.PickTicketPrinted = _pickTicketPrinted = billship.PickTicketPrinted;
                this.AIABilled = _aIABilled = billship.AIABilled;
                if (!clearPrimaryKey)
                {
                    this.SeqNum = _seqNum = billship.SeqNum;
                }
                this.InsertedBy = _insertedBy = billship.InsertedBy;
                this.InsertedDateTime = _insertedDateTime = billship.InsertedDateTime;
                this.LastChangedBy = _lastChangedBy = billship.LastChangedBy;
                this.LastChangedDateTime = _lastChangedDateTime = billship.LastChangedDateTime;
                AddOnInit(false); // copy
            }
        }
        
        /// <summary>
        /// Builds an object from the reader's current row; Read must already have returned true,
        /// and the columns must come in BASE_QUERY order.
        /// </summary>
        internal BillShip(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false); // loaded
        }

        /// <summary>
        /// Each column goes to both the property and its cached field, so a freshly loaded or
        /// refreshed object has no pending changes. Pr_Code, PickTicketPrinted and AIABilled are
        /// read as bytes and converted to bool through ConvertType with false as its fallback. The
        /// string columns, InsertedBy and LastChangedBy included, are read with GetString, which
        /// throws on NULL, so they are expected non-null; only the two dates may be null, through
        /// GetNullableDate.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            this.Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));
            this.Line_Num = _line_Num = rs.GetInt16(1);
            this.Pr_Code = _pr_Code = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            this.Roll_Item_Num = _roll_Item_Num = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            this.ItemSeqNum = _itemSeqNum = rs.GetInt32(4);
            this.PickTicketPrinted = _pickTicketPrinted = Utilities.ConvertType<bool>(rs.GetByte(5), false);
            this.AIABilled = _aIABilled = Utilities.ConvertType<bool>(rs.GetByte(6), false);
            this.SeqNum = _seqNum = rs.GetInt32(7);
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 9 );
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 11 );
        }
		#endregion Constructors
        
        #region public methods

        /// <summary>
        /// Copies every data column and the audit values from another instance into the properties
        /// only. The cached fields keep their old values, so each column whose value now differs
        /// from the cache is written by the next Save. SeqNum is never copied, and the merged
        /// LastChangedDateTime becomes the timestamp Save's WHERE clause checks. AddOnInit runs
        /// even when the argument is null.
        /// </summary>
        public void Merge(BillShip billship)
		{
			if(billship != null)
			{					this.Inv_Num = billship.Inv_Num;
					this.Line_Num = billship.Line_Num;
					this.Pr_Code = billship.Pr_Code;
					this.Roll_Item_Num = billship.Roll_Item_Num;
					this.ItemSeqNum = billship.ItemSeqNum;
					this.PickTicketPrinted = billship.PickTicketPrinted;
					this.AIABilled = billship.AIABilled;
					this.InsertedBy = billship.InsertedBy;
					this.InsertedDateTime = billship.InsertedDateTime;
					this.LastChangedBy = billship.LastChangedBy;
					this.LastChangedDateTime = billship.LastChangedDateTime;
			}
			AddOnInit(false); // loaded
		}

        #endregion public methods

        #region Properties

        /// <summary>
        /// The seven data columns have public setters and are the only columns Save writes; SeqNum
        /// and the audit values can be set only inside the assembly.
        /// </summary>
        public string Inv_Num { get; set; }
        public short Line_Num { get; set; }
        public bool Pr_Code { get; set; }
        public string Roll_Item_Num { get; set; }
        public int ItemSeqNum { get; set; }
        public bool PickTicketPrinted { get; set; }
        public bool AIABilled { get; set; }
        public int SeqNum { get; internal set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Zero marks an object with no row: the constructors leave it there unless a key is
        /// copied, the insert branch of Save replaces it with the new identity, and a successful
        /// Delete sets it back.
        /// </summary>
        public override bool ExistsInDatabase
        { 
			get 
			{ 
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
        /// <summary>
        /// The key as text for display, for example "1057"; an unsaved object gives "0".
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
        #endregion Properties

        #region Save

        /// <summary>
        /// Chooses insert when SeqNum is 0 and update otherwise, and reports validation and SQL
        /// outcomes in the returned list instead of throwing. PreSave runs first with the same
        /// list, then validation unless skipValidation is true; any error at that point stops the
        /// method before SQL and before PostSave.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false )
        {         
            OperationResponseList operationList = null;
            IDataValidator validator = null;
            
            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (ExistsInDatabase)
                    {
                        // Validate
                        operationList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        PreSave(operationList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationList.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!operationList.IsError)
                        {
                            // firstColumn puts a comma before every SET entry but the first, and
                            // needToSave records whether any column differs from its cached value.
                            bool firstColumn = true;
                            bool needToSave = false;

                            cmd.CommandText = "UPDATE [dbo].[BillShip] SET ";
                            
                            // Each block adds one column to SET only when its property differs
                            // from the cached value. If only Line_Num and AIABilled changed, the
                            // text becomes SET [Line_Num]=@Line_Num,[AIABilled]=@AIABilled, with
                            // one parameter each. String comparison is ordinary value equality, so
                            // a change in case or trailing spaces counts as a change.
                            if( Inv_Num != _inv_Num ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[Inv_Num]=@Inv_Num";
                                // String columns go in as VarChar with the size constant and pass
                                // through EvalSqlString first, in both the update and the insert.
                                SqlHelper.AddWithValue(cmd,"@Inv_Num",SqlDbType.VarChar,INV_NUM_SIZE,EvalSqlString(false,true,Inv_Num));
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( Line_Num != _line_Num ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[Line_Num]=@Line_Num";
                                // Number and flag columns are added with plain AddWithValue,
                                // without an explicit type or size.
                                SqlHelper.AddWithValue(cmd,"@Line_Num",Line_Num);
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( Pr_Code != _pr_Code ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd,"@Pr_Code",Pr_Code);
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( Roll_Item_Num != _roll_Item_Num ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[Roll_Item_Num]=@Roll_Item_Num";
                                SqlHelper.AddWithValue(cmd,"@Roll_Item_Num",SqlDbType.VarChar,ROLL_ITEM_NUM_SIZE,EvalSqlString(false,true,Roll_Item_Num));
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( ItemSeqNum != _itemSeqNum ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[ItemSeqNum]=@ItemSeqNum";
                                SqlHelper.AddWithValue(cmd,"@ItemSeqNum",ItemSeqNum);
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( PickTicketPrinted != _pickTicketPrinted ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[PickTicketPrinted]=@PickTicketPrinted";
                                SqlHelper.AddWithValue(cmd,"@PickTicketPrinted",PickTicketPrinted);
                                needToSave = true;
                                firstColumn = false;
                            }
                            
                            if( AIABilled != _aIABilled ) 
                            {
                                cmd.CommandText = cmd.CommandText + (firstColumn ? "" : ",") + "[AIABilled]=@AIABilled";
                                SqlHelper.AddWithValue(cmd,"@AIABilled",AIABilled);
                                needToSave = true;
                                firstColumn = false;
                            }

                            // Where for update
                            cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
                            SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                            // The WHERE clause needs both the key and the LastChangedDateTime this
                            // object last saw, so a row changed by another writer since the load
                            // matches nothing and the update fails rather than overwriting it. A
                            // null timestamp uses IS NULL because = never matches NULL. The spaces
                            // around the WHERE text keep it apart from the last SET entry and from
                            // the AND.
                            if ( LastChangedDateTime == null )
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd,"@LastChangedDateTime",LastChangedDateTime.Value);
                            }

                            // With no column changed, nothing is sent and no Save result is
                            // recorded, but PostSave still runs.
                            if (needToSave)
                            {
                                SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                operationList.AddResult("Save", resp);
                                // A successful update is followed by Refresh, which reads back the
                                // database's audit values and resets every cached field, so saving
                                // again without edits sends nothing.
                                if (!resp.IsError)
                                {
                                    Refresh();
                                }
                            }
                            PostSave(operationList, skipValidation);
                        }
                    }
                    else
                    {
                        // Validate
                        operationList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationList, skipValidation);
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationList.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationList.IsError)
                        {
                            // The insert lists only the seven data columns; SeqNum comes back as
                            // the identity and the audit columns become visible only through the
                            // Refresh that follows. SeqNum must be set before Refresh because
                            // Refresh selects by it.
                            cmd.CommandText = "INSERT INTO [dbo].[BillShip] ([Inv_Num],[Line_Num],[Pr_Code],[Roll_Item_Num],[ItemSeqNum],[PickTicketPrinted],[AIABilled]) VALUES (@Inv_Num,@Line_Num,@Pr_Code,@Roll_Item_Num,@ItemSeqNum,@PickTicketPrinted,@AIABilled)";
                            SqlHelper.AddWithValue(cmd,"@Inv_Num",SqlDbType.VarChar,INV_NUM_SIZE,EvalSqlString(false,true,Inv_Num));
                            SqlHelper.AddWithValue(cmd,"@Line_Num",Line_Num);
                            SqlHelper.AddWithValue(cmd,"@Pr_Code",Pr_Code);
                            SqlHelper.AddWithValue(cmd,"@Roll_Item_Num",SqlDbType.VarChar,ROLL_ITEM_NUM_SIZE,EvalSqlString(false,true,Roll_Item_Num));
                            SqlHelper.AddWithValue(cmd,"@ItemSeqNum",ItemSeqNum);
                            SqlHelper.AddWithValue(cmd,"@PickTicketPrinted",PickTicketPrinted);
                            SqlHelper.AddWithValue(cmd,"@AIABilled",AIABilled);
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            operationList.AddResult("Save", resp);
                            if( !resp.IsError )
                            {
                                SeqNum = resp.Identity;
                                Refresh();
                            }
                            PostSave(operationList,skipValidation);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                // An exception can arrive before the list was created, for example from
                // DbLogon.SqlCommand, so one is made here with Update or Insert chosen from the
                // current SeqNum.
                if (operationList == null)
                {
                    operationList = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                operationList.AddResult("Save", e);
            }
            return operationList;
        }
        #endregion Save

        #region Refresh
        /// <summary>
        /// Reloads the row with this object's SeqNum through Init, discarding unsaved edits.
        /// Returns false and leaves every field as it was when no row has that key or the query
        /// throws; Save does not check the result.
        /// </summary>
        public override bool Refresh()
        {
           bool refreshed = false;
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if( rs.Read() )
                        {
                            Init( rs );
                            refreshed = true;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                refreshed = false;
            }
            return refreshed;
        }
        #endregion Refresh

        #region Search Methods
        /// <summary>
        /// Returns the row with this key, or null both when no row exists and when the query fails;
        /// only the log tells the two apart.
        /// </summary>
        public static BillShip Get(int SeqNum )  
        { 
            // return item or Null
            BillShip item = null; 
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if( rs.Read() )
                        {
                            item = new BillShip(rs);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                item = null;
            }
            return item;
        }

        public static List<BillShip> Get(List<int> SeqNum)
        {
            // return [] of items
            List<BillShip> list = new List<BillShip>();
            try
            {
                 using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using(SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while( rs.Read() )
                        {
                            list.Add( new BillShip( rs ) );
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                list = new List<BillShip>();
            }
            return list;
        }
        #endregion Search Methods Constructors

        #region Overrides
        /// <summary>
        /// Returns only the type name; DefaultFriendlyIdentity carries the key.
        /// </summary>
        public override string ToString()
        {
            return "BillShip";
        }
        /// <summary>
        /// Equality and the hash use SeqNum alone, so two unsaved objects with SeqNum 0 are Equal
        /// even with different Inv_Num or Line_Num, and the hash code changes when Save assigns a
        /// key or Delete clears it, which matters for objects held in hash-based collections.
        /// </summary>
        public override bool Equals( object obj )
        {
            return obj != null 
                && obj is BillShip 
                && ((BillShip)obj).SeqNum == SeqNum;
        }
        public override int GetHashCode( )
        {
            return SeqNum.GetHashCode();
        }
        #endregion Overrides

        #region Utility Methods

        /// <summary>
        /// Undoes unsaved edits by copying every cached field back into its property, SeqNum
        /// included, without touching the database.
        /// </summary>
        public void ResetFromCached()
        {
            this.Inv_Num = _inv_Num;
            this.Line_Num = _line_Num;
            this.Pr_Code = _pr_Code;
            this.Roll_Item_Num = _roll_Item_Num;
            this.ItemSeqNum = _itemSeqNum;
            this.PickTicketPrinted = _pickTicketPrinted;
            this.AIABilled = _aIABilled;
            this.SeqNum = _seqNum;
            this.InsertedBy = _insertedBy;
            this.InsertedDateTime = _insertedDateTime;
            this.LastChangedBy = _lastChangedBy;
            this.LastChangedDateTime = _lastChangedDateTime;

        } 

        #endregion
        
        #region Delete
        /// <summary>
        /// Deletes by SeqNum after optional validation; unlike Save it does not call PreSave.
        /// PostDelete runs once the result is added, whether the delete succeeded or failed, but
        /// not after a validation error or an exception.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList operationList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using(SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Validate
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationList.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationList.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BillShip] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        operationList.AddResult("Delete", resp);
                       	PostDelete(operationList);
                        
                        // On success only SeqNum and the audit values are cleared; the seven data
                        // columns and their cached fields remain, so the object reads as unsaved
                        // and a later Save would insert a new row with the same data.
                        if(!resp.IsError)
                        {
                            this.SeqNum = _seqNum = 0;
                            this.InsertedBy = _insertedBy = "";
                            this.InsertedDateTime = _insertedDateTime = null;
                            this.LastChangedBy = _lastChangedBy = "";
                            this.LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LOG.Error(e);
                operationList.AddResult("Delete", e);
            }
            return operationList;
        }
        #endregion Delete
    }
}
