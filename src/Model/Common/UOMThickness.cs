/*
 * Maps one row of the dbo.UOMThickness table, a unit code with a description and audit columns, to
 * an object that can be loaded, saved, deleted and looked up by Seqnum or by unit code. Each
 * stored value is held twice: once in a public property that callers edit, and once in a private
 * underscore field holding the value last loaded, copied or saved. Save compares the two to build
 * an UPDATE of only the changed Unit and Description columns, or inserts a new row when Seqnum is
 * 0. After a successful write, Refresh rereads the row through Init, which resets both copies. All
 * reads share BASE_QUERY, and Init depends on its column order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NLog;
using System.Data;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Seqnum is the identity key, and a value of 0 marks an object that has no row yet; that value
    /// drives ExistsInDatabase, IsInsert and the insert branch of Save.
    /// </summary>
    public class UOMThickness : AbstractModel
    {
        /// <summary>
        /// Logger named after the class's full name; the catch blocks in this class log their
        /// exception here before returning their fallback value.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(UOMThickness).FullName);
        /// <summary>
        /// Table name, also returned by DefaultFriendlyName; the SQL strings below spell the table
        /// out rather than use this constant.
        /// </summary>
        public static readonly String TABLE = "UOMThickness";
        /** SQL column name for the Seqnum value of this model */
        public static readonly String CN_Seqnum = "Seqnum";
        /** SQL column name for the Unit value of this model */
        public static readonly String CN_Unit = "Unit";
        /** SQL column name for the Description value of this model */
        public static readonly String CN_Description = "Description";
        /** SQL column name for the InsertedBy value of this model */
        public static readonly String CN_InsertedBy = "InsertedBy";
        /** SQL column name for the InsertedDateTime value of this model */
        public static readonly String CN_InsertedDateTime = "InsertedDateTime";
        /** SQL column name for the LastChangedBy value of this model */
        public static readonly String CN_LastChangedBy = "LastChangedBy";
        /** SQL column name for the LastChangedDateTime value of this model */
        public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int UNIT_SIZE = 5;
        public static readonly int DESCRIPTION_SIZE = 50;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of the values as last loaded, copied or saved. Save writes a column only when
        /// its property differs from this snapshot, and ResetFromCached restores the properties
        /// from it, so code that sets these fields also sets the matching property, as the
        /// constructors, Init and Delete do.
        /// </summary>
        private int _seqnum;
        private String _unit;
        private String _description;
        private String _insertedBy;
        private Nullable<DateTime> _insertedDateTime;
        private String _lastChangedBy;
        private Nullable<DateTime> _lastChangedDateTime;

        public string UOMThicknessCaption
        {
            get
            {
                // Builds "[unit] description"; for Unit "mm" and Description "Millimetre" the
                // caption is "[mm] Millimetre".
                return string.Format("[{0}] {1}", Unit, Description);
            }
        }

        /**
        * <summary>Returns the caption of the UOMThickness with the specified unit, or an empty string if not found.</summary> 
        *
        * <param name="uom">Unit to look up.</param>
        */
        public static string GetUOMThicknessCaption(string uom)
        {
            UOMThickness uomthickness = Get(uom);
            string caption = "";
            // Get returns null both when no row matches and when the query throws, so either case,
            // like a row whose Unit is empty, yields the empty string.
            if (uomthickness != null && uomthickness.Unit != "")
            {
                caption = uomthickness.UOMThicknessCaption;
            }
            return caption;
        }


        /**
        * <summary>Default constructor.</summary> 
        */
        public UOMThickness() : base()
        {
            // The property and its snapshot start at the same default, so a new object shows no
            // pending changes, and Seqnum 0 marks it as not yet stored.
            Seqnum = _seqnum = 0;
            Unit = _unit = "";
            Description = _description = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // The default constructor is the only caller in this class that passes true; the copy,
            // data and merge paths pass false.
            this.AddOnInit(true);
        }

        /**
        * <summary>Copy constructor.</summary> 
        *
        * <param name="uomthickness">UOMThickness to copy.</param>
        * <param name="clearPrimaryKey">[optional; default = true] When TRUE, the primary key is not copied.</param>
        */
        public UOMThickness(UOMThickness uomthickness, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults from this() in place and skips the
            // AddOnInit(false) call below.
            if (uomthickness != null)
            {
                if (clearPrimaryKey == false)
                {
                    // Seqnum is copied only when the caller asks to keep the key; by default it
                    // stays 0, so the copy reports ExistsInDatabase false and its Save inserts a
                    // new row rather than updating the source's row.
                    Seqnum = _seqnum = uomthickness.Seqnum;
                }
                // Values are taken from the source's current properties, not from its snapshot,
                // and are written to both copies here, so edits the source had not yet saved
                // become this object's unchanged baseline.
                Unit = _unit = uomthickness.Unit;
                Description = _description = uomthickness.Description;
                InsertedBy = _insertedBy = uomthickness.InsertedBy;
                InsertedDateTime = _insertedDateTime = uomthickness.InsertedDateTime;
                LastChangedBy = _lastChangedBy = uomthickness.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = uomthickness.LastChangedDateTime;
                this.AddOnInit(false);
            }
        }

        /**
        * <summary>Data constructor.</summary> 
        *
        * <param name="rs">SqlDataReader containing UOMThickness information.</param>
        */
        internal UOMThickness(SqlDataReader rs) : this()
        {
            // The reader must already be positioned on a row whose columns follow BASE_QUERY's
            // order; this() sets defaults first, and Init then overwrites them.
            this.Init(rs);
            this.AddOnInit(false);
        }

        private void Init(SqlDataReader rs)
        {
            // Reads by ordinal, so columns 0 to 6 must stay in the order BASE_QUERY selects them.
            // GetString raises an exception on a database NULL, so the string columns are expected
            // to be non-null; the two dates go through SqlHelper.GetNullableDate. Each value is
            // stored in both the property and the snapshot, which is why a Refresh clears pending
            // edits.
            Seqnum = _seqnum = rs.GetInt32(0);
            Unit = _unit = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
        }

        /**
        * <summary>Merges the specified uomthickness into this UOMThickness Object.</summary> 
        *
        * <param name="uomthickness">UOMThickness to merge.</param>
        */
        public void Merge(UOMThickness uomthickness)
        {
            // Copies only the property side and leaves Seqnum and the snapshot untouched, so after
            // a merge Save sees the merged Unit and Description as changes and writes them to this
            // object's own row.
            if (uomthickness != null)
            {
                Unit = uomthickness.Unit;
                Description = uomthickness.Description;
                InsertedBy = uomthickness.InsertedBy;
                InsertedDateTime = uomthickness.InsertedDateTime;
                LastChangedBy = uomthickness.LastChangedBy;
                LastChangedDateTime = uomthickness.LastChangedDateTime;
            }
            // Runs even when the argument is null.
            this.AddOnInit(false);

        }


        /**
        * <summary>Seqnum getter/setter.</summary> 
        *
        * <value>A System.Int.</value>
        */
        public int Seqnum { get; internal set; }

        /**
        * <summary>Unit getter/setter.</summary> 
        *
        * <value>A System.String.</value>
        */
        public String Unit { get; set; }

        /**
        * <summary>Description getter/setter.</summary> 
        *
        * <value>A System.String.</value>
        */
        public String Description { get; set; }

        /**
        * <summary>InsertedBy getter/setter.</summary> 
        *
        * <value>A System.String.</value>
        */
        public String InsertedBy { get; internal set; }

        /**
        * <summary>Date/Time when Inserteded. May be null.</summary> 
        *
        * <value>A System.Nullable&lt;DateTime&gt;</value>
        */
        public Nullable<DateTime> InsertedDateTime { get; internal set; }

        /**
        * <summary>LastChangedBy getter/setter.</summary> 
        *
        * <value>A System.String.</value>
        */
        public String LastChangedBy { get; internal set; }

        /**
        * <summary>Date/Time when LastChanged. May be null.</summary> 
        *
        * <value>A System.Nullable&lt;DateTime&gt;</value>
        */
        public Nullable<DateTime> LastChangedDateTime { get; internal set; }

        /*
        * Returns a string that represents the current object.
        *
        * <returns>A string that represents the current object.</returns>
        */
        public override string ToString()
        {
            // Returns the same text for every instance, whatever its values.
            return "UOMThickness";
        }

        /*
        * Returns true if the object is equal to this.
        *
        * <returns>True if obj is equal this</returns>
        */
        public override bool Equals(object obj)
        {
            // Identity is the key alone: two objects with the same Seqnum are equal even when
            // their other values differ, and any two unsaved objects, both with Seqnum 0, compare
            // equal.
            return (obj != null &&
               obj is UOMThickness &&
               ((UOMThickness)obj).Seqnum == Seqnum);
        }

        /*
        * Returns the hash code.
        *
        * <returns>A hash code for the current object.</returns>
        */
        public override int GetHashCode()
        {
            // Hashes the same Seqnum that Equals compares, so equal objects share a hash; because
            // Save and Delete change Seqnum, the hash of a given object changes with them.
            return Seqnum.GetHashCode();
        }

        public override bool ExistsInDatabase
        {
            get
            {
                // Seqnum 0 means the object was never inserted or has been deleted: Save assigns
                // the identity on insert, and Delete sets it back to 0.
                return (Seqnum != 0);
            }
        }

        public override bool IsInsert
        {
            get
            {
                // The inverse of ExistsInDatabase, so exactly one of the two is true at any time.
                return (!(this.ExistsInDatabase));
            }
        }

        /**
        * <summary>Returns default friendly identity label. For Example "Shipment: 1234"</summary> 
        *
        * <value>A System.String.</value>
        */
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, which is "0" for an object not yet saved.
                return Seqnum.ToString();
            }
        }

        /**
        * <summary>Returns default friendly object/table name.</summary> 
        *
        * <value>A System.String.</value>
        */
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }



        /** 
        * <summary>Saves the model to the data store if validation is skipped or passes.</summary>
        *
        * <param name="skipValidation">[optional; default = false] When TRUE, data validation is skipped.</param>
        *
        * <returns>Returns OperationResponseList with Validation information and Error and SQL information.</returns>
        */
        public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList results = null;
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Chooses between update and insert by ExistsInDatabase. Both branches run
                    // PreSave and then validation unless it is skipped, and they write only when
                    // results reports no error, so a rejected save leaves the row untouched and
                    // does not call PostSave.
                    if (ExistsInDatabase == true)
                    {
                        results = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        base.PreSave(results, skipValidation);
                        if (skipValidation == false)
                        {
                            validation = GetDataValidator();
                            results.Validation = validation.Validate(ModelOperation.Update);
                        }
                        if (results.IsError == false)
                        {
                            // first stays true until the first column is appended, so the
                            // comma is written only before the second and later assignments.
                            Boolean first = true;
                            // dbWrite records whether any column was appended; when neither Unit
                            // nor Description changed, the statement is built but never executed,
                            // and Refresh is not called.
                            Boolean dbWrite = false;
                            cmd.CommandText = "UPDATE [dbo].[UOMThickness] SET ";
                            // A change is a difference from the snapshot. For example, a Unit
                            // loaded as "mm" and set to "cm", with Description unchanged, gives
                            // "UPDATE [dbo].[UOMThickness] SET [Unit]=@Unit WHERE ...".
                            if (Unit != _unit)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Unit]=@Unit";
                                SqlHelper.AddWithValue(cmd, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
                                dbWrite = true;
                                first = false;
                            }
                            if (Description != _description)
                            {
                                cmd.CommandText += (first == false ? "," : "") + "[Description]=@Description";
                                SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                                dbWrite = true;
                                first = false;
                            }
                            // The row is matched by key and by the LastChangedDateTime this object
                            // holds, so if the stored value differs from it, the UPDATE affects no
                            // row instead of overwriting that other change.
                            cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
                            SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                            // SQL equality never matches NULL, so a row with no change stamp needs
                            // IS NULL rather than a parameter comparison.
                            if (LastChangedDateTime.HasValue == false)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }


                            if (dbWrite == true)
                            {
                                // On success Refresh reloads the row, which replaces the snapshot
                                // and the audit values with what the database now holds.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                results.AddResult("Save", sr);
                                if (sr.IsError == false)
                                {
                                    Refresh();
                                }
                            }
                            // PostSave runs whenever this stage is reached, whether nothing
                            // changed or the statement reported an error.
                            base.PostSave(results, skipValidation);
                        }
                    }
                    else
                    {
                        results = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        base.PreSave(results, skipValidation);
                        if (skipValidation == false)
                        {
                            validation = GetDataValidator();
                            results.Validation = validation.Validate(ModelOperation.Insert);
                        }
                        if (results.IsError == false)
                        {
                            // Only Unit and Description are supplied; Seqnum comes back as the
                            // identity, and Refresh reads back whatever the audit columns hold.
                            cmd.CommandText = "INSERT INTO [dbo].[UOMThickness] ([Unit],[Description]) " +
                                "VALUES (@Unit,@Description)";
                            SqlHelper.AddWithValue(cmd, "@Unit", SqlDbType.VarChar, UNIT_SIZE, EvalSqlString(false, true, Unit));
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            results.AddResult("Save", sr);
                            if (sr.IsError == false)
                            {
                                // Seqnum must be set before Refresh, which selects by it; Refresh
                                // then fills the snapshot, so an immediate second Save finds no
                                // changes.
                                Seqnum = sr.Identity;
                                Refresh();
                            }
                            base.PostSave(results, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // An exception thrown before results exists, such as one from obtaining the
                // command, still returns a list. The operation is chosen from ExistsInDatabase,
                // which is already true if an insert set Seqnum before a later step threw.
                if (results == null) results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                results.AddResult("Save", e);
            }
            return results;
        }

        /** 
        * <summary>Refreshes the data in this model from the data store.</summary>
        *
        * <returns>False when model record does not exist.</returns>
        */
        public override Boolean Refresh()
        {
            Boolean found = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Rereads by the current Seqnum, so for an unsaved object it looks for key 0.
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // When no row matches, the object's values are left unchanged and false is
                        // returned; errors are logged and also return false.
                        if (rs.Read() == true)
                        {
                            this.Init(rs);
                            found = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                found = false;
            }
            return found;
        }

        /** 
        * <summary>Get UOMThickness based on primary-key data. If not found, returns null.</summary> 
        *
        * <param name="Seqnum">SQL Int containing Seqnum.</param>
        *
        * <returns>UOMThickness from primary-key data.</returns>
        */
        public static UOMThickness Get(int Seqnum)
        {
            UOMThickness uomthickness = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Returns null both when no row has the key and when the query fails, so
                    // callers can't tell the two apart.
                    cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
                    SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read() == true)
                        {
                            uomthickness = new UOMThickness(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                uomthickness = null;
            }
            return uomthickness;
        }

        /** 
        * <summary>List all UOMThickness records.</summary> 
        *
        * <returns>List of UOMThickness.</returns>
        */
        public static List<UOMThickness> List()
        {
            List<UOMThickness> list = new List<UOMThickness>();
            // There is no try/catch here, unlike in the Get methods, so a database error reaches
            // the caller instead of producing an empty list; rows come back in ascending Seqnum
            // order.
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = BASE_QUERY + " ORDER BY [Seqnum] ASC";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read() == true)
                    {
                        list.Add(new UOMThickness(rs));
                    }
                }
            }
            return list;
        }

        /** 
        * <summary>Get UOMThickness based on primary-key data. If not found, returns null.</summary> 
        *
        * <param name="Seqnum">List of SQL Int containing Seqnum.</param>
        *
        * <returns>UOMThickness list from primary-key data.</returns>
        */
        public static List<UOMThickness> Get(List<int> Seqnum)
        {
            List<UOMThickness> list = new List<UOMThickness>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    // AddSqlInClause completes the WHERE with a condition on [Seqnum] built from
                    // the list, using parameters named from "@Param". Rows come back in whatever
                    // order the query yields, not in the order of the input keys, and keys with no
                    // row are simply absent.
                    SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[Seqnum]", Seqnum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read() == true)
                        {
                            list.Add(new UOMThickness(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On error the list is replaced by an empty one, which discards any rows read
                // before the failure.
                list = new List<UOMThickness>();
            }
            return list;
        }
        /// <summary>
        /// Looks up by unit code. With no ORDER BY, if several rows share a unit, the row the
        /// server returns first is the one used; a failure is logged and gives null.
        /// </summary>
        public static UOMThickness Get(String unit)
        {
            UOMThickness uomthickness = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Unit]=@Unit";
                    SqlHelper.AddWithValue(cmd, "@Unit", unit);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read() == true)
                        {
                            uomthickness = new UOMThickness(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                uomthickness = null;
            }
            return uomthickness;
        }

        // <summary>
        // Rolls back to original values.
        // </summary>
        public void ResetFromCached()
        {
            // Restores every property, including Seqnum and the audit values, from the snapshot,
            // which discards edits and Merge results made since the last load, copy or save.
            Seqnum = _seqnum;
            Unit = _unit;
            Description = _description;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /** 
        * <summary>Deletes this model from the data store.</summary>
        *
        * <param name="skipValidation">[optional; default = false] When TRUE, data validation is skipped.</param>
        *
        * <returns>Returns OperationResponseList with Validation information and Error and SQL information.</returns>
        */
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validation = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Unlike Save, Delete has no PreSave step; validation runs first unless it is
                    // skipped.
                    if (skipValidation == false)
                    {
                        validation = GetDataValidator();
                        results.Validation = validation.Validate(ModelOperation.Delete);
                    }
                    if (results.IsError == false)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[UOMThickness] WHERE [Seqnum]=@Seqnum";
                        SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        results.AddResult("Delete", sr);
                        // PostDelete runs after the statement whether or not it reported an error.
                        PostDelete(results);
                        if (sr.IsError == false)
                        {
                            // On success the key and audit values are cleared in both copies, so
                            // the object reads as unsaved, while Unit and Description are kept; a
                            // later Save would insert them as a new row.
                            Seqnum = _seqnum = 0;
                            InsertedBy = _insertedBy = "";
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = "";
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                results.AddResult("Delete", e);
            }
            return results;
        }

        public override IDataValidator GetDataValidator()
        {
            // A new validator is created on each call, bound to this instance.
            return new UOMThicknessValidator(this);
        }


        /// <summary>
        /// Shared SELECT for Refresh, every Get and List; it ends with a space so callers can
        /// append WHERE or ORDER BY directly, and its column order must match the ordinals in Init.
        /// WITH(NOLOCK) reads without taking shared locks, so it can return uncommitted data.
        /// </summary>
        internal static String BASE_QUERY = "SELECT " +
            "[UOMThickness].[Seqnum]," +
            "[UOMThickness].[Unit]," +
            "[UOMThickness].[Description]," +
            "[UOMThickness].[InsertedBy]," +
            "[UOMThickness].[InsertedDateTime]," +
            "[UOMThickness].[LastChangedBy]," +
            "[UOMThickness].[LastChangedDateTime] " +
            "FROM [dbo].[UOMThickness] WITH(NOLOCK) ";
    }
}
