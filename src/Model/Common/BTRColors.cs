/*
 * Loads, saves and deletes rows of the BTRColors table, each holding colour names and numbers, a
 * colour type, SKU, UPC, manufacturer SKU and Xtra text under a ProdSeqNum. Each data property is
 * paired with a private shadow field; the constructor and Init set the pair together, and Save
 * writes only the columns whose property no longer equals its shadow. Every read goes through
 * BASE_QUERY, whose column order Init reads by position, whether from Refresh for this object or
 * from Query behind the static Get. After a successful insert or update, Refresh reloads the row
 * so the shadows and the audit columns match the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Model for one colour row of a product (ProdSeqNum is the owning product).
    /// </summary>
    public class BTRColors : AbstractModel
    {
        /// <summary>
        /// Every exception caught in this class is written to this logger before it becomes a
        /// result entry, a false or an empty list.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(BTRColors).FullName);

        /// <summary>
        /// TABLE is also what DefaultFriendlyName returns. The CN_ names that follow give each of
        /// the fifteen columns selected by BASE_QUERY as a plain string.
        /// </summary>
        public static readonly string TABLE = "BTRColors";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_ProdSeqNum = "ProdSeqNum";
        public static readonly string CN_Color = "Color";
        public static readonly string CN_PrivateColor = "PrivateColor";
        public static readonly string CN_ColorNum = "ColorNum";
        public static readonly string CN_PrivColorNum = "PrivColorNum";
        public static readonly string CN_ColorType = "ColorType";
        public static readonly string CN_SKU = "SKU";
        public static readonly string CN_UPC = "UPC";
        public static readonly string CN_Manf_SKU = "Manf_SKU";
        public static readonly string CN_Xtra = "Xtra";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Each of the nine data string columns is sent as a VarChar parameter of size 50, in both
        /// the INSERT and the UPDATE.
        /// </summary>
        public static readonly int COLOR_SIZE = 50;
        public static readonly int PRIVATECOLOR_SIZE = 50;
        public static readonly int COLORNUM_SIZE = 50;
        public static readonly int PRIVCOLORNUM_SIZE = 50;
        public static readonly int COLORTYPE_SIZE = 50;
        public static readonly int SKU_SIZE = 50;
        public static readonly int UPC_SIZE = 50;
        public static readonly int MANF_SKU_SIZE = 50;
        public static readonly int XTRA_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Shadow values as last loaded or defaulted. Loading Color "Red" sets both Color and
        /// _color to "Red"; assigning Color = "Blue" leaves _color at "Red", and that difference is
        /// what puts [Color] into the next update.
        /// </summary>
        private int _seqNum;
        private int _prodSeqNum;
        private string _color;
        private string _privateColor;
        private string _colorNum;
        private string _privColorNum;
        private string _colorType;
        private string _sKU;
        private string _uPC;
        private string _manf_SKU;
        private string _xtra;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Property and shadow start equal, so nothing counts as changed. SeqNum 0 keeps
        /// ExistsInDatabase false, so the first Save takes the insert branch.
        /// </summary>
        public BTRColors()
        {
            SeqNum = _seqNum = 0;
            ProdSeqNum = _prodSeqNum = 0;
            Color = _color = "";
            PrivateColor = _privateColor = "";
            ColorNum = _colorNum = "";
            PrivColorNum = _privColorNum = "";
            ColorType = _colorType = "";
            SKU = _sKU = "";
            UPC = _uPC = "";
            Manf_SKU = _manf_SKU = "";
            Xtra = _xtra = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// Chains to the default constructor, so AddOnInit runs with true first and then with false
        /// after the row's values are set. The reader must be positioned on a row shaped like
        /// BASE_QUERY.
        /// </summary>
        internal BTRColors(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Ordinals 0 to 14 follow BASE_QUERY; ordinals 2 to 11 and 13 are strings read with
        /// GetString, which throws on a NULL column. In Refresh or Query that throw is caught and
        /// logged.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            SeqNum = _seqNum = rs.GetInt32(0);
            ProdSeqNum = _prodSeqNum = rs.GetInt32(1);
            Color = _color = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            PrivateColor = _privateColor = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            ColorNum = _colorNum = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            PrivColorNum = _privColorNum = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            ColorType = _colorType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            SKU = _sKU = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            UPC = _uPC = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Manf_SKU = _manf_SKU = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Xtra = _xtra = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
        }

        /// <summary>
        /// SeqNum and the audit properties are never part of Save's column lists, so they change
        /// only here in Init, in Delete's reset, or, for SeqNum, through the identity of an insert.
        /// </summary>
        public int SeqNum { get; internal set; }
        public int ProdSeqNum { get; set; }
        public string Color { get; set; }
        public string PrivateColor { get; set; }
        public string ColorNum { get; set; }
        public string PrivColorNum { get; set; }
        public string ColorType { get; set; }
        public string SKU { get; set; }
        public string UPC { get; set; }
        public string Manf_SKU { get; set; }
        public string Xtra { get; set; }
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text, so an unsaved object shows "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

        /// <summary>
        /// An update writes only the columns changed since the row was loaded, and matches the row on
        /// the LastChangedDateTime read with it, so a row someone else saved meanwhile is not
        /// overwritten: the update then reports an error. After a write the row is reloaded.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Insert or update is decided here from SeqNum, before PreSave runs.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs ahead of validation and of the change checks, so whatever it
                    // sets is both validated and, if it differs from the shadow, written.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    // A failed validation skips the write and PostSave alike and leaves its errors
                    // in ores.
                    if (!ores.IsError)
                    {
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column adds ",[Col]=@Col" and its parameter, and
                            // Substring(1) removes the first comma. If only SKU and UPC changed,
                            // set is ",[SKU]=@SKU,[UPC]=@UPC" and the statement reads UPDATE
                            // [dbo].[BTRColors] SET [SKU]=@SKU,[UPC]=@UPC WHERE [SeqNum]=@SeqNum
                            // AND followed by the date match.
                            string set = "";
                            // Moving the row to another product is an ordinary change of
                            // ProdSeqNum; being an int, it is added without a type or size.
                            if (ProdSeqNum != _prodSeqNum) { set += ",[ProdSeqNum]=@ProdSeqNum"; SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum); }
                            // Comparison is by exact string value, so "red" versus "Red", or a
                            // trailing space, counts as a change.
                            if (Color != _color) { set += ",[Color]=@Color"; SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color)); }
                            if (PrivateColor != _privateColor) { set += ",[PrivateColor]=@PrivateColor"; SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor)); }
                            if (ColorNum != _colorNum) { set += ",[ColorNum]=@ColorNum"; SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, ColorNum)); }
                            if (PrivColorNum != _privColorNum) { set += ",[PrivColorNum]=@PrivColorNum"; SqlHelper.AddWithValue(cmd, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum)); }
                            if (ColorType != _colorType) { set += ",[ColorType]=@ColorType"; SqlHelper.AddWithValue(cmd, "@ColorType", SqlDbType.VarChar, COLORTYPE_SIZE, EvalSqlString(false, true, ColorType)); }
                            if (SKU != _sKU) { set += ",[SKU]=@SKU"; SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU)); }
                            if (UPC != _uPC) { set += ",[UPC]=@UPC"; SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC)); }
                            if (Manf_SKU != _manf_SKU) { set += ",[Manf_SKU]=@Manf_SKU"; SqlHelper.AddWithValue(cmd, "@Manf_SKU", SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(false, true, Manf_SKU)); }
                            if (Xtra != _xtra) { set += ",[Xtra]=@Xtra"; SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra)); }
                            // When no column differs, nothing is executed and res stays null: no
                            // Save result is added and no Refresh runs, but PostSave still does.
                            if (set.Length > 0)
                            {
                                // The row must still carry the LastChangedDateTime that was
                                // loaded. A null loaded value needs IS NULL, since = NULL matches
                                // nothing in SQL, and only the non-null case adds
                                // @LastChangedDateTime.
                                cmd.CommandText = "UPDATE [dbo].[BTRColors] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // All ten data columns are sent whether set or not, with an unset
                            // string starting from its "" default; SeqNum and the four audit
                            // columns are left to the database.
                            cmd.CommandText = "INSERT INTO [dbo].[BTRColors] ([ProdSeqNum],[Color],[PrivateColor],[ColorNum],[PrivColorNum],[ColorType],[SKU],[UPC],[Manf_SKU],[Xtra]) VALUES (@ProdSeqNum,@Color,@PrivateColor,@ColorNum,@PrivColorNum,@ColorType,@SKU,@UPC,@Manf_SKU,@Xtra)";
                            SqlHelper.AddWithValue(cmd, "@ProdSeqNum", ProdSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Color", SqlDbType.VarChar, COLOR_SIZE, EvalSqlString(false, true, Color));
                            SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, EvalSqlString(false, true, PrivateColor));
                            SqlHelper.AddWithValue(cmd, "@ColorNum", SqlDbType.VarChar, COLORNUM_SIZE, EvalSqlString(false, true, ColorNum));
                            SqlHelper.AddWithValue(cmd, "@PrivColorNum", SqlDbType.VarChar, PRIVCOLORNUM_SIZE, EvalSqlString(false, true, PrivColorNum));
                            SqlHelper.AddWithValue(cmd, "@ColorType", SqlDbType.VarChar, COLORTYPE_SIZE, EvalSqlString(false, true, ColorType));
                            SqlHelper.AddWithValue(cmd, "@SKU", SqlDbType.VarChar, SKU_SIZE, EvalSqlString(false, true, SKU));
                            SqlHelper.AddWithValue(cmd, "@UPC", SqlDbType.VarChar, UPC_SIZE, EvalSqlString(false, true, UPC));
                            SqlHelper.AddWithValue(cmd, "@Manf_SKU", SqlDbType.VarChar, MANF_SKU_SIZE, EvalSqlString(false, true, Manf_SKU));
                            SqlHelper.AddWithValue(cmd, "@Xtra", SqlDbType.VarChar, XTRA_SIZE, EvalSqlString(false, true, Xtra));
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // The identity becomes the key only on success; _seqNum is left at
                                // 0 until the Refresh below reloads the row and sets both.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update with no changed columns; otherwise its
                        // outcome goes into ores under "Save".
                        if (res != null)
                        {
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // The reload makes the shadows equal the stored values and brings
                                // in the new audit values, including the LastChangedDateTime that
                                // the next update will match on.
                                Refresh();
                            }
                        }
                        // PostSave runs after any write attempt, successful or not, once
                        // validation has passed.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the helpers, the reader or the hooks end here and are reported
                // through ores, not thrown.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// True only when a row with this SeqNum was read. With no row, nothing on the object
        /// changes and false is returned; an exception is logged and also gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can follow directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            Init(rs);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Null when no row has this key or the query fails.
        /// </summary>
        public static BTRColors Get(int seqNum)
        {
            // For example, Get(15) runs BASE_QUERY + "WHERE [SeqNum]=@P0" with 15 bound to @P0 and
            // takes the first row read.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<BTRColors> Query(string sql, params object[] values)
        {
            // Each value binds by position, the first to @P0 and the next to @P1. If a read fails
            // midway, the rows built before the failure are still returned.
            List<BTRColors> list = new List<BTRColors>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            list.Add(new BTRColors(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return list;
        }

        /// <summary>
        /// Validation for Delete runs unless skipped, and PostDelete is called after the DELETE
        /// whatever its outcome.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[BTRColors] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // The colour, SKU, UPC and Xtra values and their shadows are kept, so
                            // the insert that a later Save makes writes the same data again.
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
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        /// <summary>
        /// Gives the table name only, the same for every row.
        /// </summary>
        public override string ToString()
        {
            return "BTRColors";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is BTRColors && Equals(((BTRColors)obj).SeqNum, SeqNum);
        }

        /// <summary>
        /// Uses SeqNum alone, as Equals does; the hash therefore changes when an insert assigns the
        /// key or a delete resets it to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[BTRColors].[SeqNum]," + //0
            "[BTRColors].[ProdSeqNum]," + //1
            "[BTRColors].[Color]," + //2
            "[BTRColors].[PrivateColor]," + //3
            "[BTRColors].[ColorNum]," + //4
            "[BTRColors].[PrivColorNum]," + //5
            "[BTRColors].[ColorType]," + //6
            "[BTRColors].[SKU]," + //7
            "[BTRColors].[UPC]," + //8
            "[BTRColors].[Manf_SKU]," + //9
            "[BTRColors].[Xtra]," + //10
            "[BTRColors].[InsertedBy]," + //11
            "[BTRColors].[InsertedDateTime]," + //12
            "[BTRColors].[LastChangedBy]," + //13
            "[BTRColors].[LastChangedDateTime] " + //14
            "FROM [dbo].[BTRColors] WITH(NOLOCK) ";
    }
}
