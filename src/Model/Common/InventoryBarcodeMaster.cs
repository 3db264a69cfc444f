/*
 * Maps one row of the InventoryBarcodeMaster table to an object, and reads, inserts, updates and
 * deletes that row through commands from DbLogon. Each column is held twice: a private underscore
 * field keeps the value as last loaded or saved, and the public property keeps the current value.
 * Init fills both copies from a reader whose column order follows BASE_QUERY. Save compares each
 * property with its field to build an UPDATE of only the changed columns, guarded by the key and
 * LastChangedDateTime, or inserts a new row when the key is 0. After a successful write, Refresh
 * rereads the row so both copies match again, and ResetFromCached throws away unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Utility;
using NLog;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Identity is the integer ZENLAVOBarcode. A value of 0 marks an object with no row yet, and
    /// equality and hashing use the key alone.
    /// </summary>
    public class InventoryBarcodeMaster : AbstractModel
    {

        /// <summary>
        /// Receives the exceptions caught in Save, Refresh, both Get overloads and Delete. Those
        /// methods log the exception and return a result instead of rethrowing.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(InventoryBarcodeMaster).FullName);
        /// <summary>
        /// Table and column names of the row this class maps.
        /// </summary>
        public static readonly string TABLE = "InventoryBarcodeMaster";
        public static readonly string CN_ZENLAVOBarcode = "ZENLAVOBarcode";
        public static readonly string CN_Store = "Store";
        public static readonly string CN_Pr_Code = "Pr_Code";
        public static readonly string CN_Item_Num = "Item_Num";
        public static readonly string CN_Style = "Style";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_RunLot = "RunLot";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly string CN_UPC = "UPC";
        public static readonly int PR_CODE_SIZE = 2;
        public static readonly int ITEM_NUM_SIZE = 48;
        public static readonly int STYLE_SIZE = 80;
        public static readonly int COLOR_SIZE = 80;
        public static readonly int RUNLOT_SIZE = 48;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        public static readonly int UPC_SIZE = 100;

        /// <summary>
        /// Init reads columns by position in this order, from index 0 (ZENLAVOBarcode) to index 11
        /// (UPC), so any reordering or added column here must be matched in Init. WITH(NOLOCK)
        /// reads without shared locks and can see uncommitted rows. The trailing space lets callers
        /// append WHERE directly.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [InventoryBarcodeMaster].[ZENLAVOBarcode],[InventoryBarcodeMaster].[Store],[InventoryBarcodeMaster].[Pr_Code],[InventoryBarcodeMaster].[Item_Num],[InventoryBarcodeMaster].[Style],[InventoryBarcodeMaster].[Color],[InventoryBarcodeMaster].[RunLot],[InventoryBarcodeMaster].[InsertedBy],[InventoryBarcodeMaster].[InsertedDateTime],[InventoryBarcodeMaster].[LastChangedBy],[InventoryBarcodeMaster].[LastChangedDateTime],[InventoryBarcodeMaster].[UPC] "
                 + "FROM [dbo].[InventoryBarcodeMaster] "
                 +"WITH(NOLOCK) ";

        

        /// <summary>
        /// Cached values as last read or written. Save's update path compares each property with
        /// its field here to decide which columns changed, and ResetFromCached copies these back.
        /// </summary>
        private int _zenlaVoBarcode;
        private int? _store;
        private string _pr_Code;
        private string _item_Num;
        private string _style;
        private string _color;
        private string _runLot;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        private string _uPC;

        /// <summary>
        /// Starts with key 0, so ExistsInDatabase is false and the first Save inserts. The audit
        /// strings and UPC start as empty strings, and the other data columns start as null.
        /// </summary>
        public InventoryBarcodeMaster() : base()
        {
            this._zenlaVoBarcode = 0;
            this.ZENLAVOBarcode = _zenlaVoBarcode;
            this._store = null;
            this.Store = null;
            this._pr_Code = null;
            this.Pr_Code = null;
            this._item_Num = null;
            this.Item_Num = null;
            this._style = null;
            this.Style = null;
            this._color = null;
            this.Color = null;
            this._runLot = null;
            this.RunLot = null;
            this._insertedBy = "";
            this.InsertedBy = _insertedBy;
            this._insertedDateTime = null;
            this.InsertedDateTime = _insertedDateTime;
            this._lastChangedBy = "";
            this.LastChangedBy = _lastChangedBy;
            this._lastChangedDateTime = null;
            this.LastChangedDateTime = _lastChangedDateTime;
            this._uPC = "";
            this.UPC = _uPC;

            // The default constructor passes true. The other constructors and Merge pass false,
            // and for the two chained constructors this call has already run through this().
            this.AddOnInit(true);

        }


        /// <summary>
        /// Copies the source's current property values into both the cached fields and the
        /// properties, so the copy reports no pending changes even if the source had some. With
        /// clearPrimaryKey true, the default, the key stays 0 and saving the copy inserts a new
        /// row. With false, the copy keeps the source key and updates the same row.
        /// </summary>
        public InventoryBarcodeMaster(InventoryBarcodeMaster inventorybarcodemaster, bool clearPrimaryKey=true) : this()
        {
            // A null source leaves the defaults from this() and skips the second AddOnInit call.
            if (inventorybarcodemaster != null)
            {
                if (!clearPrimaryKey)
                {
                    this._zenlaVoBarcode = inventorybarcodemaster.ZENLAVOBarcode;
                    this.ZENLAVOBarcode = _zenlaVoBarcode;
                }
                this._store = inventorybarcodemaster.Store;
                this.Store = _store;
                this._pr_Code = inventorybarcodemaster.Pr_Code;
                this.Pr_Code = _pr_Code;
                this._item_Num = inventorybarcodemaster.Item_Num;
                this.Item_Num = _item_Num;
                this._style = inventorybarcodemaster.Style;
                this.Style = _style;
                this._color = inventorybarcodemaster.Color;
                this.Color = _color;
                this._runLot = inventorybarcodemaster.RunLot;
                this.RunLot = _runLot;
                this._insertedBy = inventorybarcodemaster.InsertedBy;
                this.InsertedBy = _insertedBy;
                this._insertedDateTime = inventorybarcodemaster.InsertedDateTime;
                this.InsertedDateTime = _insertedDateTime;
                this._lastChangedBy = inventorybarcodemaster.LastChangedBy;
                this.LastChangedBy = _lastChangedBy;
                this._lastChangedDateTime = inventorybarcodemaster.LastChangedDateTime;
                this.LastChangedDateTime = _lastChangedDateTime;
                this._uPC = inventorybarcodemaster.UPC;
                this.UPC = _uPC;


                this.AddOnInit(false);
                

            }
        }

        /// <summary>
        /// Used by both Get overloads with a reader already positioned on a row by Read.
        /// </summary>
        internal InventoryBarcodeMaster(SqlDataReader rs) : this()
        {
            Init(rs);


            this.AddOnInit(false);
            
        }

        /// <summary>
        /// Each line sets the property and the cached field together, which is how Refresh clears
        /// pending changes after a save.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 at position 0 expects a non-null key.
            this.ZENLAVOBarcode = _zenlaVoBarcode = rs.GetInt32(0);
            this.Store = _store = SqlHelper.GetNullableInt(rs, 1);
            this.Pr_Code = _pr_Code = SqlHelper.GetNullableString(rs, 2);
            this.Item_Num = _item_Num = SqlHelper.GetNullableString(rs, 3);
            this.Style = _style = SqlHelper.GetNullableString(rs, 4);
            this.Color = _color = SqlHelper.GetNullableString(rs, 5);
            this.RunLot = _runLot = SqlHelper.GetNullableString(rs, 6);
            // InsertedBy, LastChangedBy and UPC are read with GetString rather than a nullable
            // helper, so a NULL in one of these columns makes GetString throw. Refresh or Get then
            // logs the exception.
            this.InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            this.InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
            this.LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            this.LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
            this.UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(11));
        }

        /// <summary>
        /// Copies the data and audit properties but neither the key nor the cached fields. On a
        /// stored object, the next Save therefore updates whichever data columns now differ from
        /// their cached values. Merged audit values are never written, because Save's UPDATE does
        /// not set them.
        /// </summary>
        public void Merge(InventoryBarcodeMaster inventorybarcodemaster)
        {
            if (inventorybarcodemaster != null)
            {
                this.Store = inventorybarcodemaster.Store;
                this.Pr_Code = inventorybarcodemaster.Pr_Code;
                this.Item_Num = inventorybarcodemaster.Item_Num;
                this.Style = inventorybarcodemaster.Style;
                this.Color = inventorybarcodemaster.Color;
                this.RunLot = inventorybarcodemaster.RunLot;
                this.InsertedBy = inventorybarcodemaster.InsertedBy;
                this.InsertedDateTime = inventorybarcodemaster.InsertedDateTime;
                this.LastChangedBy = inventorybarcodemaster.LastChangedBy;
                this.LastChangedDateTime = inventorybarcodemaster.LastChangedDateTime;
                this.UPC = inventorybarcodemaster.UPC;
            }

            // Runs even when the argument is null.
            this.AddOnInit(false);
        }



        /// <summary>
        /// The setter is internal and is set only by Init, by Save after an insert, by Delete and
        /// by ResetFromCached.
        /// </summary>
        public int ZENLAVOBarcode { get; internal set; }

        public int? Store { get; set; }

        public string Pr_Code { get; set; }

        public string Item_Num { get; set; }

        public string Style { get; set; }

        public string Color { get; set; }

        public string RunLot { get; set; }

        /// <summary>
        /// The audit properties have internal setters and are not written by Save. Their values
        /// come back from the database through Refresh.
        /// </summary>
        public string InsertedBy { get; internal set; }

        public DateTime? InsertedDateTime { get; internal set; }

        public string LastChangedBy { get; internal set; }

        public DateTime? LastChangedDateTime { get; internal set; }

        public string UPC { get; set; }


        public override bool ExistsInDatabase
        {
            get
            {
                // A key of 0 is the only sign of an unsaved row. Delete also resets the key to 0
                // after a successful delete.
                return this.ZENLAVOBarcode != 0;
            }
        }

        public override bool IsInsert
        {
            get
            {
                return !this.ExistsInDatabase;
            }
        }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Example: a stored row with key 1234 gives "1234", and an unsaved object gives
                // "0".
                return ZENLAVOBarcode.ToString();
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
        /// Returns an OperationResponseList on every path, including exceptions. On both branches
        /// the order is PreSave, then validation unless skipped, then SQL only while the response
        /// holds no error, then PostSave. If the response already holds an error, both the SQL and
        /// PostSave are skipped.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // ore is only set once the branch is chosen. If DbLogon.SqlCommand throws before that,
            // the catch creates ore to carry the error.
            OperationResponseList ore = null;
            IDataValidator validator = null;

            try
            {
                // Every statement here runs on one command from DbLogon.SqlCommand, disposed when
                // the using block ends.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // A nonzero key takes the update path, and key 0 takes the insert path.
                    if (this.ExistsInDatabase)
                    {
                        ore = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave receives the response before validation, so anything it records
                        // is counted when IsError is checked.
                        this.PreSave(ore, skipValidation);

                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            ore.Validation = validator.Validate(ModelOperation.Update);
                        }

                        if (!ore.IsError)
                        {
                            bool first = true;
                            bool didUpdate = false;

                            // The SET list holds only the columns whose property differs from its
                            // cached field, with a comma before each one after the first. Example:
                            // if only Color and UPC changed, the text becomes UPDATE
                            // [dbo].[InventoryBarcodeMaster] SET [Color]=@Color,[UPC]=@UPC,
                            // followed by the WHERE below.
                            cmd.CommandText = "UPDATE [dbo].[InventoryBarcodeMaster] SET ";

                            // This is a lifted int? comparison: null against null counts as
                            // unchanged, and null against 5 counts as changed.
                            if (this.Store != _store)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Store]=@Store";
                                SqlHelper.AddWithValue(cmd, "@Store", this.Store);
                                didUpdate = true;
                                first = false;
                            }
                            // String != compares text by value, so assigning equal text in a new
                            // string instance is not treated as a change.
                            if (this.Pr_Code != _pr_Code)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Pr_Code]=@Pr_Code";
                                SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, InventoryBarcodeMaster.PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Pr_Code));
                                didUpdate = true;
                                first = false;
                            }
                            if (this.Item_Num != _item_Num)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Item_Num]=@Item_Num";
                                SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, InventoryBarcodeMaster.ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Item_Num));
                                didUpdate = true;
                                first = false;
                            }
                            if (this.Style != _style)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Style]=@Style";
                                SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, InventoryBarcodeMaster.STYLE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Style));
                                didUpdate = true;
                                first = false;
                            }
                            if (this.Color != _color)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[Color]=@Color";
                                SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, InventoryBarcodeMaster.COLOR_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Color));
                                didUpdate = true;
                                first = false;
                            }
                            if (this.RunLot != _runLot)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[RunLot]=@RunLot";
                                SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.VarChar, InventoryBarcodeMaster.RUNLOT_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.RunLot));
                                didUpdate = true;
                                first = false;
                            }

                            // UPC is passed with false as the first flag of EvalSqlString, unlike
                            // the other string columns.
                            if (this.UPC != _uPC)
                            {
                                cmd.CommandText = cmd.CommandText + (first ? "" : ",") + "[UPC]=@UPC";
                                SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, InventoryBarcodeMaster.UPC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UPC));
                                didUpdate = true;
                                first = false;
                            }

                            // Besides the key, the row must still carry the LastChangedDateTime
                            // this object holds. If another writer has changed it since, no row
                            // matches and the update affects zero rows.
                            cmd.CommandText += " WHERE [ZENLAVOBarcode]=@ZENLAVOBarcode ";
                            SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", this.ZENLAVOBarcode);
                            // In SQL, = never matches NULL, so a missing timestamp needs IS NULL
                            // rather than a parameter.
                            if ((object)LastChangedDateTime == null)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column changed, no statement runs and no Refresh happens,
                            // but PostSave below still runs.
                            if (didUpdate)
                            {
                                // The helper's response is recorded under the key "Save". Only a
                                // response without an error leads to Refresh, which makes the
                                // cached fields equal the stored values so the next Save starts
                                // with no pending changes.
                                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ore.AddResult("Save", result);
                                if (!result.IsError)
                                {
                                    this.Refresh();
                                }
                            }

                            this.PostSave(ore, skipValidation);
                        }
                    }
                    else
                    {
                        ore = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        this.PreSave(ore, skipValidation);
                        
                        if (!skipValidation)
                        {
                            validator = this.GetDataValidator();
                            ore.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ore.IsError)
                        {
                            // The insert names neither the key nor any audit column. Refresh
                            // afterwards reads back whatever the new row holds in those columns.
                            cmd.CommandText = "INSERT INTO [dbo].[InventoryBarcodeMaster] ([Store],[Pr_Code],[Item_Num],[Style],[Color],[RunLot],[UPC]) VALUES (@Store,@Pr_Code,@Item_Num,@Style,@Color,@RunLot,@UPC)";
                            SqlHelper.AddWithValue(cmd, "@Store", this.Store);
                            SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, InventoryBarcodeMaster.PR_CODE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Pr_Code));
                            SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.VarChar, InventoryBarcodeMaster.ITEM_NUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Item_Num));
                            SqlHelper.AddWithValue(cmd, "@Style", SqlDbType.VarChar, InventoryBarcodeMaster.STYLE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Style));
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, InventoryBarcodeMaster.COLOR_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.Color));
                            SqlHelper.AddWithValue(cmd, "@RunLot", SqlDbType.VarChar, InventoryBarcodeMaster.RUNLOT_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.RunLot));
                            SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, InventoryBarcodeMaster.UPC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.UPC));

                            // The response carries the new row's identity, used below as the key.
                            SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ore.AddResult("Save", result);
                            if (!result.IsError)
                            {
                                // The new identity must be set before Refresh, since Refresh looks
                                // the row up by ZENLAVOBarcode. With the key still at 0 it would
                                // find nothing.
                                this.ZENLAVOBarcode = result.Identity;
                                this.Refresh();
                            }

                            this.PostSave(ore, skipValidation);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // ExistsInDatabase chooses Update or Insert for the response, matching the branch
                // that was running.
                if (ore == null) ore = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ore.AddResult("Save", ex);
            }


            return ore;
        }
        
        /// <summary>
        /// Rereads the row by the current key and overwrites both the properties and the cached
        /// fields, dropping unsaved edits. Returns false when no row has the key, in which case
        /// nothing changes, or when the query throws, in which case the exception is logged.
        /// </summary>
        public override bool Refresh()
        {
            bool result = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    
                    cmd.CommandText = InventoryBarcodeMaster.BASE_QUERY + "WHERE [ZENLAVOBarcode]=@ZENLAVOBarcode";
                    SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", this.ZENLAVOBarcode);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Gets an instance of InventoryBarcodeMaster
        /// </summary>
        /// <returns>InventoryBarcodeMaster</returns>
        public static InventoryBarcodeMaster Get(int ZENLAVOBarcode)
        {
            // Returns null both when no row has the key and when the query fails, so the result
            // alone does not tell the two apart.
            InventoryBarcodeMaster inventorybarcodemaster = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [ZENLAVOBarcode]=@ZENLAVOBarcode";
                    SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", ZENLAVOBarcode);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            inventorybarcodemaster = new InventoryBarcodeMaster(rs);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                inventorybarcodemaster = null;
            }

            return inventorybarcodemaster;
        }

        /// <summary>
        /// Gets a list of InventoryBarcodeMaster by a list of  ZENLAVOBarcode
        /// </summary>
        /// <returns>List<InventoryBarcodeMaster></returns>	
        public static List<InventoryBarcodeMaster> Get(List<int> ZENLAVOBarcode)
        {
            // AddSqlInClause appends, after the WHERE, the IN condition on ZENLAVOBarcode along
            // with its parameters. One object is built per matching row, in reader order. A
            // failure is logged and returns an empty list, the same result as no matches.
            List<InventoryBarcodeMaster> objList = new List<InventoryBarcodeMaster>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[ZENLAVOBarcode]", ZENLAVOBarcode, false, false);

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            objList.Add(new InventoryBarcodeMaster(rs));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                objList = new List<InventoryBarcodeMaster>();
            }

            return objList;
        }

        /// <summary>
        /// Copies the cached fields back into the properties, undoing edits made since the last
        /// load, save or copy. The key is restored too.
        /// </summary>
        public void ResetFromCached()
        {
            ZENLAVOBarcode = _zenlaVoBarcode;
            Store = _store;
            Pr_Code = _pr_Code;
            Item_Num = _item_Num;
            Style = _style;
            Color = _color;
            RunLot = _runLot;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            UPC = _uPC;

        }
        /// <summary>
        /// Validation runs unless skipped, then the DELETE by key. PostDelete receives the response
        /// whether or not the delete succeeded, and is skipped only when validation recorded an
        /// error.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ore = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = this.GetDataValidator();
                        ore.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    
                    if (!ore.IsError)
                    {

                        cmd.CommandText = "DELETE FROM [dbo].[InventoryBarcodeMaster] WHERE [ZENLAVOBarcode]=@ZENLAVOBarcode";
                        SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", this.ZENLAVOBarcode);

                        SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ore.AddResult("Delete", result);
                        this.PostDelete(ore);

                        if (!result.IsError)
                        {
                            // After a successful delete the key returns to 0, so ExistsInDatabase
                            // is false and a later Save inserts a new row from the data properties
                            // still held. The audit fields are reset to the values the default
                            // constructor gives them.
                            this._zenlaVoBarcode = 0;
                            this.ZENLAVOBarcode = _zenlaVoBarcode;
                            this._insertedBy = "";
                            this.InsertedBy = _insertedBy;
                            this._insertedDateTime = null;
                            this.InsertedDateTime = _insertedDateTime;
                            this._lastChangedBy = "";
                            this.LastChangedBy = _lastChangedBy;
                            this._lastChangedDateTime = null;
                            this.LastChangedDateTime = _lastChangedDateTime;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
                // An exception adds an error under "Delete", and the object keeps its key and
                // audit values.
                ore.AddResult("Delete", ex);
            }

            return ore;
        }
        



        public override string ToString()
        {
            // Returns the table name only; DefaultFriendlyIdentity gives the key.
            return "InventoryBarcodeMaster";
        }

        public override bool Equals(object obj)
        {
            // Equality compares keys only, so two unsaved instances, both with key 0, are equal
            // even when their data differs.
            return obj != null && obj is InventoryBarcodeMaster && ((InventoryBarcodeMaster)obj).ZENLAVOBarcode == this.ZENLAVOBarcode;
        }

        public override int GetHashCode()
        {
            // The hash follows the key, which Save changes on insert and Delete resets to 0. An
            // instance added to a hash-based set or used as a dictionary key before either call
            // then sits under a different hash.
            return this.ZENLAVOBarcode.GetHashCode();
        }

    }
}
