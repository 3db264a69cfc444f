/*
 * Maps one row of the Comm table to an object and writes it back. Every column has a name
 * constant, a private snapshot field and a public property: loading fills the field and the
 * property with the same value, and Save compares the two to decide what to send. Get and Query
 * build objects from BASE_QUERY through the reader constructor, which calls Init with fixed column
 * ordinals. Save inserts when SeqNum is 0 and otherwise sends an UPDATE of only the changed
 * columns, guarded by LastChangedDateTime, and each successful write ends in Refresh, which
 * reloads both sets of values. Delete removes the row by key and clears the key and audit values
 * so the object counts as unsaved again.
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
    /// Model for one commission schedule: sixteen price-percentage bands with their commission
    /// percents, kept as fractions.
    /// </summary>
    public class Comm : AbstractModel
    {
        /// <summary>
        /// Shared logger for this class. Save, Refresh, Query and Delete write caught exceptions
        /// here instead of letting them reach the caller.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(Comm).FullName);

        /// <summary>
        /// Table name, also returned by DefaultFriendlyName. The SQL strings in this class spell
        /// the table name out rather than building it from this constant.
        /// </summary>
        public static readonly string TABLE = "Comm";
        /// <summary>
        /// Column-name constants, one per column and in the same order as BASE_QUERY selects them.
        /// Each value matches the bracketed column name used in the SQL text of this class.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Active = "Active";
        public static readonly string CN_New_Resid = "New_Resid";
        public static readonly string CN_Retail = "Retail";
        public static readonly string CN_Commercial = "Commercial";
        public static readonly string CN_Description = "Description";
        public static readonly string CN_Splits = "Splits";
        public static readonly string CN_Percentage1 = "Percentage1";
        public static readonly string CN_Percentage2 = "Percentage2";
        public static readonly string CN_Percentage3 = "Percentage3";
        public static readonly string CN_Percentage4 = "Percentage4";
        public static readonly string CN_Percentage5 = "Percentage5";
        public static readonly string CN_Percentage6 = "Percentage6";
        public static readonly string CN_Percentage7 = "Percentage7";
        public static readonly string CN_Percentage8 = "Percentage8";
        public static readonly string CN_Percentage9 = "Percentage9";
        public static readonly string CN_Percentage10 = "Percentage10";
        public static readonly string CN_Percentage11 = "Percentage11";
        public static readonly string CN_Percentage12 = "Percentage12";
        public static readonly string CN_Percentage13 = "Percentage13";
        public static readonly string CN_Percentage14 = "Percentage14";
        public static readonly string CN_Percentage15 = "Percentage15";
        public static readonly string CN_Percentage16 = "Percentage16";
        public static readonly string CN_Comm_Perc1 = "Comm_Perc1";
        public static readonly string CN_Comm_Perc2 = "Comm_Perc2";
        public static readonly string CN_Comm_Perc3 = "Comm_Perc3";
        public static readonly string CN_Comm_Perc4 = "Comm_Perc4";
        public static readonly string CN_Comm_Perc5 = "Comm_Perc5";
        public static readonly string CN_Comm_Perc6 = "Comm_Perc6";
        public static readonly string CN_Comm_Perc7 = "Comm_Perc7";
        public static readonly string CN_Comm_Perc8 = "Comm_Perc8";
        public static readonly string CN_Comm_Perc9 = "Comm_Perc9";
        public static readonly string CN_Comm_Perc10 = "Comm_Perc10";
        public static readonly string CN_Comm_Perc11 = "Comm_Perc11";
        public static readonly string CN_Comm_Perc12 = "Comm_Perc12";
        public static readonly string CN_Comm_Perc13 = "Comm_Perc13";
        public static readonly string CN_Comm_Perc14 = "Comm_Perc14";
        public static readonly string CN_Comm_Perc15 = "Comm_Perc15";
        public static readonly string CN_Comm_Perc16 = "Comm_Perc16";
        public static readonly string CN_Comm_Base_Type = "Comm_Base_Type";
        public static readonly string CN_CB_Perc_Type = "CB_Perc_Type";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Lengths for typed VarChar parameters. Save passes DESCRIPTION_SIZE with Description and
        /// the two size-1 constants with the one-character type codes.
        /// </summary>
        public static readonly int DESCRIPTION_SIZE = 100;
        public static readonly int COMM_BASE_TYPE_SIZE = 1;
        public static readonly int CB_PERC_TYPE_SIZE = 1;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Snapshot of each column as last loaded or reset. Save compares every editable property
        /// with its field here to find changed columns. Within this class only the constructor,
        /// Init and Delete write these fields.
        /// </summary>
        private int _seqNum;
        private bool _active;
        private bool _new_Resid;
        private bool _retail;
        private bool _commercial;
        private string _description;
        private int _splits;
        private double _percentage1;
        private double _percentage2;
        private double _percentage3;
        private double _percentage4;
        private double _percentage5;
        private double _percentage6;
        private double _percentage7;
        private double _percentage8;
        private double _percentage9;
        private double _percentage10;
        private double _percentage11;
        private double _percentage12;
        private double _percentage13;
        private double _percentage14;
        private double _percentage15;
        private double _percentage16;
        private double _comm_Perc1;
        private double _comm_Perc2;
        private double _comm_Perc3;
        private double _comm_Perc4;
        private double _comm_Perc5;
        private double _comm_Perc6;
        private double _comm_Perc7;
        private double _comm_Perc8;
        private double _comm_Perc9;
        private double _comm_Perc10;
        private double _comm_Perc11;
        private double _comm_Perc12;
        private double _comm_Perc13;
        private double _comm_Perc14;
        private double _comm_Perc15;
        private double _comm_Perc16;
        /// <summary>
        /// The two type codes are one-character strings, in line with their size constants. They
        /// are empty on a new object.
        /// </summary>
        private string _comm_Base_Type;
        private string _cB_Perc_Type;
        private string _insertedBy;
        /// <summary>
        /// Audit timestamps are nullable. They are null on a new object and after a successful
        /// Delete, and hold whatever GetNullableDate returned on the last load.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Builds a blank unsaved object: key 0, flags false, strings empty, numbers 0 and
        /// timestamps null. Each property starts equal to its snapshot field.
        /// </summary>
        public Comm()
        {
            // Assigning the field and the property in one statement keeps them equal, so no column
            // counts as changed until a caller sets a property.
            SeqNum = _seqNum = 0;
            Active = _active = false;
            New_Resid = _new_Resid = false;
            Retail = _retail = false;
            Commercial = _commercial = false;
            Description = _description = "";
            Splits = _splits = 0;
            Percentage1 = _percentage1 = 0;
            Percentage2 = _percentage2 = 0;
            Percentage3 = _percentage3 = 0;
            Percentage4 = _percentage4 = 0;
            Percentage5 = _percentage5 = 0;
            Percentage6 = _percentage6 = 0;
            Percentage7 = _percentage7 = 0;
            Percentage8 = _percentage8 = 0;
            Percentage9 = _percentage9 = 0;
            Percentage10 = _percentage10 = 0;
            Percentage11 = _percentage11 = 0;
            Percentage12 = _percentage12 = 0;
            Percentage13 = _percentage13 = 0;
            Percentage14 = _percentage14 = 0;
            Percentage15 = _percentage15 = 0;
            Percentage16 = _percentage16 = 0;
            Comm_Perc1 = _comm_Perc1 = 0;
            Comm_Perc2 = _comm_Perc2 = 0;
            Comm_Perc3 = _comm_Perc3 = 0;
            Comm_Perc4 = _comm_Perc4 = 0;
            Comm_Perc5 = _comm_Perc5 = 0;
            Comm_Perc6 = _comm_Perc6 = 0;
            Comm_Perc7 = _comm_Perc7 = 0;
            Comm_Perc8 = _comm_Perc8 = 0;
            Comm_Perc9 = _comm_Perc9 = 0;
            Comm_Perc10 = _comm_Perc10 = 0;
            Comm_Perc11 = _comm_Perc11 = 0;
            Comm_Perc12 = _comm_Perc12 = 0;
            Comm_Perc13 = _comm_Perc13 = 0;
            Comm_Perc14 = _comm_Perc14 = 0;
            Comm_Perc15 = _comm_Perc15 = 0;
            Comm_Perc16 = _comm_Perc16 = 0;
            Comm_Base_Type = _comm_Base_Type = "";
            CB_Perc_Type = _cB_Perc_Type = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Passes true here. The reader constructor runs this constructor first and then calls
            // AddOnInit again with false after loading, so a row-built object sees both calls.
            AddOnInit(true);
        }

        /// <summary>
        /// Used by Query for each row read. The reader must be positioned on a row whose columns
        /// follow BASE_QUERY's order, because Init reads by ordinal.
        /// </summary>
        internal Comm(SqlDataReader rs) : this()
        {
            // Init replaces the blank defaults set by this() with the row's values before
            // AddOnInit(false) runs.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Copies the current reader row into both the snapshot fields and the properties, so right
        /// after a load or Refresh no column reads as changed. Adding or reordering a column in
        /// BASE_QUERY needs the same change to the ordinals here.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 on ordinal 0 gives the identity key. A nonzero value makes ExistsInDatabase
            // true.
            SeqNum = _seqNum = rs.GetInt32(0);
            // Flag columns are read as bytes and passed to Utilities.ConvertType with false as its
            // second argument.
            Active = _active = Utilities.ConvertType<bool>(rs.GetByte(1), false);
            New_Resid = _new_Resid = Utilities.ConvertType<bool>(rs.GetByte(2), false);
            Retail = _retail = Utilities.ConvertType<bool>(rs.GetByte(3), false);
            Commercial = _commercial = Utilities.ConvertType<bool>(rs.GetByte(4), false);
            // SqlDataReader.GetString throws on a database NULL, so each text read here expects
            // the column to hold a value. The string then goes through
            // Utilities.EvalStringIgnoreTab before it is stored.
            Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Splits = _splits = rs.GetInt32(6);
            // Percentage1 to Percentage16 come from ordinals 7 to 22, with band n at ordinal 6 +
            // n. For example, Percentage10 is read from ordinal 16.
            Percentage1 = _percentage1 = rs.GetDouble(7);
            Percentage2 = _percentage2 = rs.GetDouble(8);
            Percentage3 = _percentage3 = rs.GetDouble(9);
            Percentage4 = _percentage4 = rs.GetDouble(10);
            Percentage5 = _percentage5 = rs.GetDouble(11);
            Percentage6 = _percentage6 = rs.GetDouble(12);
            Percentage7 = _percentage7 = rs.GetDouble(13);
            Percentage8 = _percentage8 = rs.GetDouble(14);
            Percentage9 = _percentage9 = rs.GetDouble(15);
            Percentage10 = _percentage10 = rs.GetDouble(16);
            Percentage11 = _percentage11 = rs.GetDouble(17);
            Percentage12 = _percentage12 = rs.GetDouble(18);
            Percentage13 = _percentage13 = rs.GetDouble(19);
            Percentage14 = _percentage14 = rs.GetDouble(20);
            Percentage15 = _percentage15 = rs.GetDouble(21);
            Percentage16 = _percentage16 = rs.GetDouble(22);
            // Comm_Perc1 to Comm_Perc16 follow at ordinals 23 to 38, with band n at ordinal 22 +
            // n. For example, Comm_Perc16 is read from ordinal 38.
            Comm_Perc1 = _comm_Perc1 = rs.GetDouble(23);
            Comm_Perc2 = _comm_Perc2 = rs.GetDouble(24);
            Comm_Perc3 = _comm_Perc3 = rs.GetDouble(25);
            Comm_Perc4 = _comm_Perc4 = rs.GetDouble(26);
            Comm_Perc5 = _comm_Perc5 = rs.GetDouble(27);
            Comm_Perc6 = _comm_Perc6 = rs.GetDouble(28);
            Comm_Perc7 = _comm_Perc7 = rs.GetDouble(29);
            Comm_Perc8 = _comm_Perc8 = rs.GetDouble(30);
            Comm_Perc9 = _comm_Perc9 = rs.GetDouble(31);
            Comm_Perc10 = _comm_Perc10 = rs.GetDouble(32);
            Comm_Perc11 = _comm_Perc11 = rs.GetDouble(33);
            Comm_Perc12 = _comm_Perc12 = rs.GetDouble(34);
            Comm_Perc13 = _comm_Perc13 = rs.GetDouble(35);
            Comm_Perc14 = _comm_Perc14 = rs.GetDouble(36);
            Comm_Perc15 = _comm_Perc15 = rs.GetDouble(37);
            Comm_Perc16 = _comm_Perc16 = rs.GetDouble(38);
            Comm_Base_Type = _comm_Base_Type = Utilities.EvalStringIgnoreTab(rs.GetString(39));
            CB_Perc_Type = _cB_Perc_Type = Utilities.EvalStringIgnoreTab(rs.GetString(40));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(41));
            // The timestamps are read through SqlHelper.GetNullableDate with the reader and the
            // ordinal, matching their nullable DateTime fields.
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 42);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(43));
            // The value loaded here is what Save's UPDATE later matches against. The object keeps
            // this timestamp until Init runs again.
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 44);
        }

        /// <summary>
        /// The key has an internal setter. Save assigns it from the insert identity, and Delete
        /// sets it back to 0.
        /// </summary>
        public int SeqNum { get; internal set; }
        /// <summary>
        /// The properties from here through CB_Perc_Type are the editable values. They may drift
        /// from their snapshot fields, and an update sends only the ones that differ.
        /// </summary>
        public bool Active { get; set; }
        public bool New_Resid { get; set; }
        public bool Retail { get; set; }
        public bool Commercial { get; set; }
        public string Description { get; set; }
        public int Splits { get; set; }
        public double Percentage1 { get; set; }
        public double Percentage2 { get; set; }
        public double Percentage3 { get; set; }
        public double Percentage4 { get; set; }
        public double Percentage5 { get; set; }
        public double Percentage6 { get; set; }
        public double Percentage7 { get; set; }
        public double Percentage8 { get; set; }
        public double Percentage9 { get; set; }
        public double Percentage10 { get; set; }
        public double Percentage11 { get; set; }
        public double Percentage12 { get; set; }
        public double Percentage13 { get; set; }
        public double Percentage14 { get; set; }
        public double Percentage15 { get; set; }
        public double Percentage16 { get; set; }
        public double Comm_Perc1 { get; set; }
        public double Comm_Perc2 { get; set; }
        public double Comm_Perc3 { get; set; }
        public double Comm_Perc4 { get; set; }
        public double Comm_Perc5 { get; set; }
        public double Comm_Perc6 { get; set; }
        public double Comm_Perc7 { get; set; }
        public double Comm_Perc8 { get; set; }
        public double Comm_Perc9 { get; set; }
        public double Comm_Perc10 { get; set; }
        public double Comm_Perc11 { get; set; }
        public double Comm_Perc12 { get; set; }
        public double Comm_Perc13 { get; set; }
        public double Comm_Perc14 { get; set; }
        public double Comm_Perc15 { get; set; }
        public double Comm_Perc16 { get; set; }
        public string Comm_Base_Type { get; set; }
        public string CB_Perc_Type { get; set; }
        /// <summary>
        /// Audit values have internal setters. Within this class only the constructor, Init and
        /// Delete set them, and neither INSERT nor UPDATE includes them.
        /// </summary>
        public string InsertedBy { get; internal set; }
        public DateTime? InsertedDateTime { get; internal set; }
        public string LastChangedBy { get; internal set; }
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// A key of 0 means unsaved; any nonzero SeqNum counts as a stored row. Save chooses
        /// between UPDATE and INSERT from this.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return SeqNum != 0; }
        }

        /// <summary>
        /// Always the negation of ExistsInDatabase.
        /// </summary>
        public override bool IsInsert
        {
            get { return !ExistsInDatabase; }
        }

        /// <summary>
        /// The key as text. An unsaved object gives "0".
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get { return SeqNum + ""; }
        }

        /// <summary>
        /// The same string as TABLE.
        /// </summary>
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
            // The operation is fixed from ExistsInDatabase before anything runs. The response
            // therefore reports Insert even though the insert path sets SeqNum partway through.
            OperationResponseList ores = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            try
            {
                // One command collects the parameters for whichever statement gets built. The
                // using block disposes it when Save leaves, including when an exception jumps to
                // the catch.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // PreSave runs first, then the validator unless skipValidation is true. The
                    // database write happens only if the response holds no error after both.
                    PreSave(ores, skipValidation);
                    if (!skipValidation)
                    {
                        // Validation is given the operation chosen above, so the validator can
                        // tell an insert from an update.
                        ores.Validation = GetDataValidator().Validate(ores.Operation);
                    }
                    if (!ores.IsError)
                    {
                        // Stays null when an update finds no changed column. That case skips the
                        // result entry and the reload further down.
                        SqlResponse res = null;
                        if (ExistsInDatabase)
                        {
                            // Each changed column appends ",[Column]=@Column" with a leading comma
                            // and adds its parameter. Comparisons are against the snapshot fields,
                            // so setting a property back to its loaded value drops it from the
                            // update. Doubles compare exactly, so any difference in value counts
                            // as a change.
                            string set = "";
                            if (Active != _active) { set += ",[Active]=@Active"; SqlHelper.AddWithValue(cmd, "@Active", Active); }
                            if (New_Resid != _new_Resid) { set += ",[New_Resid]=@New_Resid"; SqlHelper.AddWithValue(cmd, "@New_Resid", New_Resid); }
                            if (Retail != _retail) { set += ",[Retail]=@Retail"; SqlHelper.AddWithValue(cmd, "@Retail", Retail); }
                            if (Commercial != _commercial) { set += ",[Commercial]=@Commercial"; SqlHelper.AddWithValue(cmd, "@Commercial", Commercial); }
                            // Text columns are sent as VarChar parameters of their declared size,
                            // with the value passed through EvalSqlString(false, true, ...). The
                            // other columns are added with their CLR value only.
                            if (Description != _description) { set += ",[Description]=@Description"; SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description)); }
                            if (Splits != _splits) { set += ",[Splits]=@Splits"; SqlHelper.AddWithValue(cmd, "@Splits", Splits); }
                            if (Percentage1 != _percentage1) { set += ",[Percentage1]=@Percentage1"; SqlHelper.AddWithValue(cmd, "@Percentage1", Percentage1); }
                            if (Percentage2 != _percentage2) { set += ",[Percentage2]=@Percentage2"; SqlHelper.AddWithValue(cmd, "@Percentage2", Percentage2); }
                            if (Percentage3 != _percentage3) { set += ",[Percentage3]=@Percentage3"; SqlHelper.AddWithValue(cmd, "@Percentage3", Percentage3); }
                            if (Percentage4 != _percentage4) { set += ",[Percentage4]=@Percentage4"; SqlHelper.AddWithValue(cmd, "@Percentage4", Percentage4); }
                            if (Percentage5 != _percentage5) { set += ",[Percentage5]=@Percentage5"; SqlHelper.AddWithValue(cmd, "@Percentage5", Percentage5); }
                            if (Percentage6 != _percentage6) { set += ",[Percentage6]=@Percentage6"; SqlHelper.AddWithValue(cmd, "@Percentage6", Percentage6); }
                            if (Percentage7 != _percentage7) { set += ",[Percentage7]=@Percentage7"; SqlHelper.AddWithValue(cmd, "@Percentage7", Percentage7); }
                            if (Percentage8 != _percentage8) { set += ",[Percentage8]=@Percentage8"; SqlHelper.AddWithValue(cmd, "@Percentage8", Percentage8); }
                            if (Percentage9 != _percentage9) { set += ",[Percentage9]=@Percentage9"; SqlHelper.AddWithValue(cmd, "@Percentage9", Percentage9); }
                            if (Percentage10 != _percentage10) { set += ",[Percentage10]=@Percentage10"; SqlHelper.AddWithValue(cmd, "@Percentage10", Percentage10); }
                            if (Percentage11 != _percentage11) { set += ",[Percentage11]=@Percentage11"; SqlHelper.AddWithValue(cmd, "@Percentage11", Percentage11); }
                            if (Percentage12 != _percentage12) { set += ",[Percentage12]=@Percentage12"; SqlHelper.AddWithValue(cmd, "@Percentage12", Percentage12); }
                            if (Percentage13 != _percentage13) { set += ",[Percentage13]=@Percentage13"; SqlHelper.AddWithValue(cmd, "@Percentage13", Percentage13); }
                            if (Percentage14 != _percentage14) { set += ",[Percentage14]=@Percentage14"; SqlHelper.AddWithValue(cmd, "@Percentage14", Percentage14); }
                            if (Percentage15 != _percentage15) { set += ",[Percentage15]=@Percentage15"; SqlHelper.AddWithValue(cmd, "@Percentage15", Percentage15); }
                            if (Percentage16 != _percentage16) { set += ",[Percentage16]=@Percentage16"; SqlHelper.AddWithValue(cmd, "@Percentage16", Percentage16); }
                            if (Comm_Perc1 != _comm_Perc1) { set += ",[Comm_Perc1]=@Comm_Perc1"; SqlHelper.AddWithValue(cmd, "@Comm_Perc1", Comm_Perc1); }
                            if (Comm_Perc2 != _comm_Perc2) { set += ",[Comm_Perc2]=@Comm_Perc2"; SqlHelper.AddWithValue(cmd, "@Comm_Perc2", Comm_Perc2); }
                            if (Comm_Perc3 != _comm_Perc3) { set += ",[Comm_Perc3]=@Comm_Perc3"; SqlHelper.AddWithValue(cmd, "@Comm_Perc3", Comm_Perc3); }
                            if (Comm_Perc4 != _comm_Perc4) { set += ",[Comm_Perc4]=@Comm_Perc4"; SqlHelper.AddWithValue(cmd, "@Comm_Perc4", Comm_Perc4); }
                            if (Comm_Perc5 != _comm_Perc5) { set += ",[Comm_Perc5]=@Comm_Perc5"; SqlHelper.AddWithValue(cmd, "@Comm_Perc5", Comm_Perc5); }
                            if (Comm_Perc6 != _comm_Perc6) { set += ",[Comm_Perc6]=@Comm_Perc6"; SqlHelper.AddWithValue(cmd, "@Comm_Perc6", Comm_Perc6); }
                            if (Comm_Perc7 != _comm_Perc7) { set += ",[Comm_Perc7]=@Comm_Perc7"; SqlHelper.AddWithValue(cmd, "@Comm_Perc7", Comm_Perc7); }
                            if (Comm_Perc8 != _comm_Perc8) { set += ",[Comm_Perc8]=@Comm_Perc8"; SqlHelper.AddWithValue(cmd, "@Comm_Perc8", Comm_Perc8); }
                            if (Comm_Perc9 != _comm_Perc9) { set += ",[Comm_Perc9]=@Comm_Perc9"; SqlHelper.AddWithValue(cmd, "@Comm_Perc9", Comm_Perc9); }
                            if (Comm_Perc10 != _comm_Perc10) { set += ",[Comm_Perc10]=@Comm_Perc10"; SqlHelper.AddWithValue(cmd, "@Comm_Perc10", Comm_Perc10); }
                            if (Comm_Perc11 != _comm_Perc11) { set += ",[Comm_Perc11]=@Comm_Perc11"; SqlHelper.AddWithValue(cmd, "@Comm_Perc11", Comm_Perc11); }
                            if (Comm_Perc12 != _comm_Perc12) { set += ",[Comm_Perc12]=@Comm_Perc12"; SqlHelper.AddWithValue(cmd, "@Comm_Perc12", Comm_Perc12); }
                            if (Comm_Perc13 != _comm_Perc13) { set += ",[Comm_Perc13]=@Comm_Perc13"; SqlHelper.AddWithValue(cmd, "@Comm_Perc13", Comm_Perc13); }
                            if (Comm_Perc14 != _comm_Perc14) { set += ",[Comm_Perc14]=@Comm_Perc14"; SqlHelper.AddWithValue(cmd, "@Comm_Perc14", Comm_Perc14); }
                            if (Comm_Perc15 != _comm_Perc15) { set += ",[Comm_Perc15]=@Comm_Perc15"; SqlHelper.AddWithValue(cmd, "@Comm_Perc15", Comm_Perc15); }
                            if (Comm_Perc16 != _comm_Perc16) { set += ",[Comm_Perc16]=@Comm_Perc16"; SqlHelper.AddWithValue(cmd, "@Comm_Perc16", Comm_Perc16); }
                            if (Comm_Base_Type != _comm_Base_Type) { set += ",[Comm_Base_Type]=@Comm_Base_Type"; SqlHelper.AddWithValue(cmd, "@Comm_Base_Type", SqlDbType.VarChar, COMM_BASE_TYPE_SIZE, EvalSqlString(false, true, Comm_Base_Type)); }
                            if (CB_Perc_Type != _cB_Perc_Type) { set += ",[CB_Perc_Type]=@CB_Perc_Type"; SqlHelper.AddWithValue(cmd, "@CB_Perc_Type", SqlDbType.VarChar, CB_PERC_TYPE_SIZE, EvalSqlString(false, true, CB_Perc_Type)); }
                            // Worked example: with only Active and Splits changed, set is
                            // ",[Active]=@Active,[Splits]=@Splits", and Substring(1) drops the
                            // leading comma. With nothing changed, no SQL is sent.
                            if (set.Length > 0)
                            {
                                // The WHERE clause uses the LastChangedDateTime property. A null
                                // timestamp needs IS NULL, because "= NULL" never matches in SQL.
                                cmd.CommandText = "UPDATE [dbo].[Comm] SET " + set.Substring(1) + " WHERE [SeqNum]=@SeqNum AND " +
                                    (LastChangedDateTime.HasValue ? "[LastChangedDateTime]=@LastChangedDateTime" : "[LastChangedDateTime] IS NULL");
                                // The key and timestamp parameters are added only here, after the
                                // SET parameters, and only when an update is actually sent.
                                SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                                // The timestamp parameter exists only in the non-null case,
                                // matching the clause chosen above.
                                if (LastChangedDateTime.HasValue)
                                {
                                    SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                                }
                                res = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                            }
                        }
                        else
                        {
                            // An insert lists every editable column and leaves out SeqNum and the
                            // four audit columns. Their stored values reach the object only
                            // through the Refresh that follows a successful insert.
                            cmd.CommandText = "INSERT INTO [dbo].[Comm] ([Active],[New_Resid],[Retail],[Commercial],[Description],[Splits],[Percentage1],[Percentage2],[Percentage3],[Percentage4],[Percentage5],[Percentage6],[Percentage7],[Percentage8],[Percentage9],[Percentage10],[Percentage11],[Percentage12],[Percentage13],[Percentage14],[Percentage15],[Percentage16],[Comm_Perc1],[Comm_Perc2],[Comm_Perc3],[Comm_Perc4],[Comm_Perc5],[Comm_Perc6],[Comm_Perc7],[Comm_Perc8],[Comm_Perc9],[Comm_Perc10],[Comm_Perc11],[Comm_Perc12],[Comm_Perc13],[Comm_Perc14],[Comm_Perc15],[Comm_Perc16],[Comm_Base_Type],[CB_Perc_Type]) VALUES (@Active,@New_Resid,@Retail,@Commercial,@Description,@Splits,@Percentage1,@Percentage2,@Percentage3,@Percentage4,@Percentage5,@Percentage6,@Percentage7,@Percentage8,@Percentage9,@Percentage10,@Percentage11,@Percentage12,@Percentage13,@Percentage14,@Percentage15,@Percentage16,@Comm_Perc1,@Comm_Perc2,@Comm_Perc3,@Comm_Perc4,@Comm_Perc5,@Comm_Perc6,@Comm_Perc7,@Comm_Perc8,@Comm_Perc9,@Comm_Perc10,@Comm_Perc11,@Comm_Perc12,@Comm_Perc13,@Comm_Perc14,@Comm_Perc15,@Comm_Perc16,@Comm_Base_Type,@CB_Perc_Type)";
                            // Parameters use the same names and the same typing as in the update
                            // branch, one per name in the VALUES list.
                            SqlHelper.AddWithValue(cmd, "@Active", Active);
                            SqlHelper.AddWithValue(cmd, "@New_Resid", New_Resid);
                            SqlHelper.AddWithValue(cmd, "@Retail", Retail);
                            SqlHelper.AddWithValue(cmd, "@Commercial", Commercial);
                            SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
                            SqlHelper.AddWithValue(cmd, "@Splits", Splits);
                            SqlHelper.AddWithValue(cmd, "@Percentage1", Percentage1);
                            SqlHelper.AddWithValue(cmd, "@Percentage2", Percentage2);
                            SqlHelper.AddWithValue(cmd, "@Percentage3", Percentage3);
                            SqlHelper.AddWithValue(cmd, "@Percentage4", Percentage4);
                            SqlHelper.AddWithValue(cmd, "@Percentage5", Percentage5);
                            SqlHelper.AddWithValue(cmd, "@Percentage6", Percentage6);
                            SqlHelper.AddWithValue(cmd, "@Percentage7", Percentage7);
                            SqlHelper.AddWithValue(cmd, "@Percentage8", Percentage8);
                            SqlHelper.AddWithValue(cmd, "@Percentage9", Percentage9);
                            SqlHelper.AddWithValue(cmd, "@Percentage10", Percentage10);
                            SqlHelper.AddWithValue(cmd, "@Percentage11", Percentage11);
                            SqlHelper.AddWithValue(cmd, "@Percentage12", Percentage12);
                            SqlHelper.AddWithValue(cmd, "@Percentage13", Percentage13);
                            SqlHelper.AddWithValue(cmd, "@Percentage14", Percentage14);
                            SqlHelper.AddWithValue(cmd, "@Percentage15", Percentage15);
                            SqlHelper.AddWithValue(cmd, "@Percentage16", Percentage16);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc1", Comm_Perc1);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc2", Comm_Perc2);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc3", Comm_Perc3);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc4", Comm_Perc4);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc5", Comm_Perc5);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc6", Comm_Perc6);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc7", Comm_Perc7);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc8", Comm_Perc8);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc9", Comm_Perc9);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc10", Comm_Perc10);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc11", Comm_Perc11);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc12", Comm_Perc12);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc13", Comm_Perc13);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc14", Comm_Perc14);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc15", Comm_Perc15);
                            SqlHelper.AddWithValue(cmd, "@Comm_Perc16", Comm_Perc16);
                            SqlHelper.AddWithValue(cmd, "@Comm_Base_Type", SqlDbType.VarChar, COMM_BASE_TYPE_SIZE, EvalSqlString(false, true, Comm_Base_Type));
                            SqlHelper.AddWithValue(cmd, "@CB_Perc_Type", SqlDbType.VarChar, CB_PERC_TYPE_SIZE, EvalSqlString(false, true, CB_Perc_Type));
                            // When no error is reported, the helper's reply carries the new row's
                            // identity, which is cast to int below.
                            res = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            if (!res.IsError)
                            {
                                // SeqNum must be set before Refresh, because Refresh selects by
                                // SeqNum and would find no row with 0. The snapshot _seqNum is
                                // then filled by Init during the reload.
                                SeqNum = (int)res.Identity;
                            }
                        }
                        // res is null only for an update with nothing to change. In that case no
                        // result is added and no reload happens, but PostSave still runs.
                        if (res != null)
                        {
                            // The SQL reply is recorded under "Save" whether or not it reports an
                            // error.
                            ores.AddResult("Save", res);
                            if (!res.IsError)
                            {
                                // Reloading resets every snapshot field from the stored row. That
                                // makes the next Save send only later edits and compare against
                                // the new LastChangedDateTime. It also picks up the audit columns
                                // that this class never writes.
                                Refresh();
                            }
                        }
                        // PostSave runs only on the non-error path, after any reload, so it sees
                        // the values as stored.
                        PostSave(ores, skipValidation);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from PreSave, validation, SQL or the reload, is logged
                // and recorded in the response instead of being thrown. PostSave is skipped in
                // that case.
                LOG.Error(ex);
                ores.AddResult("Save", ex);
            }
            return ores;
        }

        /// <summary>
        /// Reloads by SeqNum through BASE_QUERY and Init, overwriting both properties and snapshot
        /// fields, so unsaved edits are discarded. Returns true only when a row was read. With no
        /// row nothing changes, and an exception is logged and gives false.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row the reader returns is used. For an unsaved object
                        // with key 0, the query is still sent with @SeqNum = 0.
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
        public static Comm Get(int seqNum)
        {
            // Example: Get(5) runs BASE_QUERY + "WHERE [SeqNum]=@P0" with @P0 = 5. FirstOrDefault
            // turns an empty list into null.
            return Query(BASE_QUERY + "WHERE [SeqNum]=@P0", seqNum).FirstOrDefault();
        }

        /// <summary>
        /// Runs a query built on BASE_QUERY with the values as parameters @P0, @P1 ...; a failed query
        /// is logged and gives an empty list.
        /// </summary>
        private static List<Comm> Query(string sql, params object[] values)
        {
            // The list is created before the try, so rows added before an exception during reading
            // stay in the returned list.
            List<Comm> list = new List<Comm>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = sql;
                    // Parameter names follow positions in values: the first is @P0, the second
                    // @P1, and so on. The SQL text must use those names to match.
                    for (int i = 0; i < values.Length; i++)
                    {
                        SqlHelper.AddWithValue(cmd, "@P" + i, values[i]);
                    }
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row becomes a new object through the reader constructor, so
                            // every result starts with its snapshot equal to its properties.
                            list.Add(new Comm(rs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown. The caller sees it only as a short or
                // empty list.
                LOG.Error(ex);
            }
            return list;
        }

        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is built before the try, so a thrown exception is still reported
            // through it.
            OperationResponseList ores = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            try
            {
                if (!skipValidation)
                {
                    // Unless validation is skipped, a validation error stops the delete before any
                    // SQL is sent.
                    ores.Validation = GetDataValidator().Validate(ModelOperation.Delete);
                }
                if (!ores.IsError)
                {
                    using (SqlCommand cmd = DbLogon.SqlCommand)
                    {
                        // The row is matched on the key alone, with no timestamp check as in
                        // Save's update.
                        cmd.CommandText = "DELETE FROM [dbo].[Comm] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse res = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ores.AddResult("Delete", res);
                        // PostDelete runs before the reset below, so it still sees the old SeqNum.
                        // It runs whether or not the delete reported an error.
                        PostDelete(ores);
                        if (!res.IsError)
                        {
                            // The object becomes unsaved again, so a later Save inserts a new row.
                            SeqNum = _seqNum = 0;
                            // Only the key and audit values are cleared, in both fields and
                            // properties. The editable values and their snapshots stay, and
                            // because an insert sends every editable column, a later Save writes
                            // this content under a new key.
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
                // An exception is logged and recorded in the response. The key is kept, because
                // the reset runs only after a successful delete.
                LOG.Error(ex);
                ores.AddResult("Delete", ex);
            }
            return ores;
        }



        public override string ToString()
        {
            // Returns the fixed type name, not the key or description.
            return "Comm";
        }

        /// <summary>
        /// Identity is the key alone, so two unsaved objects compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // object.Equals on the two boxed ints compares values, so objects loaded separately
            // for the same row are equal.
            return obj is Comm && Equals(((Comm)obj).SeqNum, SeqNum);
        }

        public override int GetHashCode()
        {
            // Follows SeqNum, as Equals does. The hash changes when an insert assigns a key or
            // Delete resets it, so an object held in a hash-based collection across those calls
            // will not be found under its old hash.
            return SeqNum.GetHashCode();
        }

        /// <summary>
        /// Column order here is tied to the ordinals used in Init.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[Comm].[SeqNum]," + //0
            "[Comm].[Active]," + //1
            "[Comm].[New_Resid]," + //2
            "[Comm].[Retail]," + //3
            "[Comm].[Commercial]," + //4
            "[Comm].[Description]," + //5
            "[Comm].[Splits]," + //6
            "[Comm].[Percentage1]," + //7
            "[Comm].[Percentage2]," + //8
            "[Comm].[Percentage3]," + //9
            "[Comm].[Percentage4]," + //10
            "[Comm].[Percentage5]," + //11
            "[Comm].[Percentage6]," + //12
            "[Comm].[Percentage7]," + //13
            "[Comm].[Percentage8]," + //14
            "[Comm].[Percentage9]," + //15
            "[Comm].[Percentage10]," + //16
            "[Comm].[Percentage11]," + //17
            "[Comm].[Percentage12]," + //18
            "[Comm].[Percentage13]," + //19
            "[Comm].[Percentage14]," + //20
            "[Comm].[Percentage15]," + //21
            "[Comm].[Percentage16]," + //22
            "[Comm].[Comm_Perc1]," + //23
            "[Comm].[Comm_Perc2]," + //24
            "[Comm].[Comm_Perc3]," + //25
            "[Comm].[Comm_Perc4]," + //26
            "[Comm].[Comm_Perc5]," + //27
            "[Comm].[Comm_Perc6]," + //28
            "[Comm].[Comm_Perc7]," + //29
            "[Comm].[Comm_Perc8]," + //30
            "[Comm].[Comm_Perc9]," + //31
            "[Comm].[Comm_Perc10]," + //32
            "[Comm].[Comm_Perc11]," + //33
            "[Comm].[Comm_Perc12]," + //34
            "[Comm].[Comm_Perc13]," + //35
            "[Comm].[Comm_Perc14]," + //36
            "[Comm].[Comm_Perc15]," + //37
            "[Comm].[Comm_Perc16]," + //38
            "[Comm].[Comm_Base_Type]," + //39
            "[Comm].[CB_Perc_Type]," + //40
            "[Comm].[InsertedBy]," + //41
            "[Comm].[InsertedDateTime]," + //42
            "[Comm].[LastChangedBy]," + //43
            "[Comm].[LastChangedDateTime] " + //44
            "FROM [dbo].[Comm] WITH(NOLOCK) ";
    }
}
