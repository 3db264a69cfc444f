/*
 * Maps one row of the UWindowTypeCost table: its WindowTypeCostID key, a WindowTypeID, a Length,
 * twenty-five double costs W1Cost to W25Cost, a one-character Unused value and four audit columns.
 * Every mapped column has both a public property and a private cached field. The constructors,
 * Init and Delete set both, while callers and Merge change only the property. Save compares each
 * property to its cached field so an UPDATE writes only changed columns, guarded by
 * LastChangedDateTime; when the ID is 0 it INSERTs instead, then calls Refresh to reload the row
 * and reset the cache. Get, Refresh and the reader constructor all depend on BASE_QUERY's column
 * order matching the ordinals read in Init.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Database;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
  /// <summary>
  /// One instance mirrors one table row; equality and hashing look only at WindowTypeCostID, and
  /// the overrides below replace the AbstractModel members for existence, friendly names, Save,
  /// Refresh and Delete.
  /// </summary>
  public class UWindowTypeCost : AbstractModel
  {
    /// <summary>
    /// Receives every exception caught in Save, Refresh, both Get overloads and Delete; those
    /// methods log and return a failure value instead of rethrowing.
    /// </summary>
    private static readonly Logger LOG = LogManager.GetLogger(typeof(UWindowTypeCost).FullName);
	/// <summary>
	/// Table name, also returned as DefaultFriendlyName; the SQL strings below spell the table out
	/// literally rather than reading this field.
	/// </summary>
	public static readonly string TABLE = "UWindowTypeCost";
	/// <summary>
	/// Column-name constants in the same order as BASE_QUERY; the SQL in this class writes the
	/// names literally, so renaming a column means changing both places.
	/// </summary>
	public static readonly string CN_WindowTypeCostID = "WindowTypeCostID";
	public static readonly string CN_WindowTypeID = "WindowTypeID";
	public static readonly string CN_Length = "Length";
	public static readonly string CN_W1Cost = "W1Cost";
	public static readonly string CN_W2Cost = "W2Cost";
	public static readonly string CN_W3Cost = "W3Cost";
	public static readonly string CN_W4Cost = "W4Cost";
	public static readonly string CN_W5Cost = "W5Cost";
	public static readonly string CN_W6Cost = "W6Cost";
	public static readonly string CN_W7Cost = "W7Cost";
	public static readonly string CN_W8Cost = "W8Cost";
	public static readonly string CN_W9Cost = "W9Cost";
	public static readonly string CN_W10Cost = "W10Cost";
	public static readonly string CN_W11Cost = "W11Cost";
	public static readonly string CN_W12Cost = "W12Cost";
	public static readonly string CN_W13Cost = "W13Cost";
	public static readonly string CN_W14Cost = "W14Cost";
	public static readonly string CN_W15Cost = "W15Cost";
	public static readonly string CN_W16Cost = "W16Cost";
	public static readonly string CN_W17Cost = "W17Cost";
	public static readonly string CN_W18Cost = "W18Cost";
	public static readonly string CN_W19Cost = "W19Cost";
	public static readonly string CN_W20Cost = "W20Cost";
	public static readonly string CN_W21Cost = "W21Cost";
	public static readonly string CN_W22Cost = "W22Cost";
	public static readonly string CN_W23Cost = "W23Cost";
	public static readonly string CN_W24Cost = "W24Cost";
	public static readonly string CN_W25Cost = "W25Cost";
	public static readonly string CN_Unused = "Unused";
	public static readonly string CN_InsertedBy = "InsertedBy";
	public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	public static readonly string CN_LastChangedBy = "LastChangedBy";
	public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

	public static readonly int INSERTEDBY_SIZE = 100;
	public static readonly int LASTCHANGEDBY_SIZE = 100;

    #region Constructor

    /// <summary>
    /// Starts an unsaved row. ID 0 makes ExistsInDatabase false, so Save inserts. Each property and
    /// its cached field get the same value, so no column counts as changed yet.
    /// </summary>
    public UWindowTypeCost()
    {
      WindowTypeCostID = _windowTypeCostID = 0;
      WindowTypeID = _windowTypeID = 0;
      Length = _length = 0;
      W1Cost = _w1Cost = 0.0d;
      W2Cost = _w2Cost = 0.0d;
      W3Cost = _w3Cost = 0.0d;
      W4Cost = _w4Cost = 0.0d;
      W5Cost = _w5Cost = 0.0d;
      W6Cost = _w6Cost = 0.0d;
      W7Cost = _w7Cost = 0.0d;
      W8Cost = _w8Cost = 0.0d;
      W9Cost = _w9Cost = 0.0d;
      W10Cost = _w10Cost = 0.0d;
      W11Cost = _w11Cost = 0.0d;
      W12Cost = _w12Cost = 0.0d;
      W13Cost = _w13Cost = 0.0d;
      W14Cost = _w14Cost = 0.0d;
      W15Cost = _w15Cost = 0.0d;
      W16Cost = _w16Cost = 0.0d;
      W17Cost = _w17Cost = 0.0d;
      W18Cost = _w18Cost = 0.0d;
      W19Cost = _w19Cost = 0.0d;
      W20Cost = _w20Cost = 0.0d;
      W21Cost = _w21Cost = 0.0d;
      W22Cost = _w22Cost = 0.0d;
      W23Cost = _w23Cost = 0.0d;
      W24Cost = _w24Cost = 0.0d;
      W25Cost = _w25Cost = 0.0d;
      Unused = _unused = "";
      InsertedBy = _insertedBy = "";
      // Audit dates start as null; an update on a row whose LastChangedDateTime is still null
      // matches with IS NULL instead of a parameter.
      InsertedDateTime = ((_insertedDateTime = null));
      LastChangedBy = _lastChangedBy = "";
      LastChangedDateTime = ((_lastChangedDateTime = null));
      // True is passed only here. The reader constructor, and a copy from a non-null source, chain
      // through this constructor and then call AddOnInit again with false, so those paths run it
      // twice.
      AddOnInit(true);
    }

    /// <summary>
    /// If clearPrimaryKey stays true, the copy keeps ID 0 and saves as a new row. If it is false,
    /// the copy shares the source's ID, so Save updates that same row. A null source leaves the
    /// defaults from this().
    /// </summary>
    public UWindowTypeCost(UWindowTypeCost uwindowtypecost, bool clearPrimaryKey = true)
      : this()
    {
      if (uwindowtypecost != null)
      {
        // Only the key is optional; the audit fields are copied either way, though an insert sends
        // none of them.
        if (!clearPrimaryKey)
        {
          WindowTypeCostID = _windowTypeCostID = uwindowtypecost.WindowTypeCostID;
        }
        WindowTypeID = _windowTypeID = uwindowtypecost.WindowTypeID;
        Length = _length = uwindowtypecost.Length;
        W1Cost = _w1Cost = uwindowtypecost.W1Cost;
        W2Cost = _w2Cost = uwindowtypecost.W2Cost;
        W3Cost = _w3Cost = uwindowtypecost.W3Cost;
        W4Cost = _w4Cost = uwindowtypecost.W4Cost;
        W5Cost = _w5Cost = uwindowtypecost.W5Cost;
        W6Cost = _w6Cost = uwindowtypecost.W6Cost;
        W7Cost = _w7Cost = uwindowtypecost.W7Cost;
        W8Cost = _w8Cost = uwindowtypecost.W8Cost;
        W9Cost = _w9Cost = uwindowtypecost.W9Cost;
        W10Cost = _w10Cost = uwindowtypecost.W10Cost;
        W11Cost = _w11Cost = uwindowtypecost.W11Cost;
        W12Cost = _w12Cost = uwindowtypecost.W12Cost;
        W13Cost = _w13Cost = uwindowtypecost.W13Cost;
        W14Cost = _w14Cost = uwindowtypecost.W14Cost;
        W15Cost = _w15Cost = uwindowtypecost.W15Cost;
        W16Cost = _w16Cost = uwindowtypecost.W16Cost;
        W17Cost = _w17Cost = uwindowtypecost.W17Cost;
        W18Cost = _w18Cost = uwindowtypecost.W18Cost;
        W19Cost = _w19Cost = uwindowtypecost.W19Cost;
        W20Cost = _w20Cost = uwindowtypecost.W20Cost;
        W21Cost = _w21Cost = uwindowtypecost.W21Cost;
        W22Cost = _w22Cost = uwindowtypecost.W22Cost;
        W23Cost = _w23Cost = uwindowtypecost.W23Cost;
        W24Cost = _w24Cost = uwindowtypecost.W24Cost;
        W25Cost = _w25Cost = uwindowtypecost.W25Cost;
        Unused = _unused = uwindowtypecost.Unused;
        InsertedBy = _insertedBy = uwindowtypecost.InsertedBy;
        // The cached fields take the source's current property values, so any unsaved edits on the
        // source become the copy's baseline and do not show up as changes.
        InsertedDateTime = ((_insertedDateTime = uwindowtypecost.InsertedDateTime));
        LastChangedBy = _lastChangedBy = uwindowtypecost.LastChangedBy;
        LastChangedDateTime = ((_lastChangedDateTime = uwindowtypecost.LastChangedDateTime));
        AddOnInit(false);
      }
    }


    #endregion

    #region Private Constructor (for reading from DB)

    /// <summary>
    /// Builds a model from the reader's current row; the caller must already have called Read, and
    /// the row must follow BASE_QUERY's column order.
    /// </summary>
    internal UWindowTypeCost(SqlDataReader rs)
      : this()
    {
      Init(rs);
      AddOnInit(false);
    }

    /// <summary>
    /// Reads by ordinal, not by name: ordinal 0 is WindowTypeCostID, 3 to 27 are W1Cost to W25Cost,
    /// 28 is Unused and 32 is LastChangedDateTime. Adding or reordering a column in BASE_QUERY
    /// shifts every later index here.
    /// </summary>
    private void Init(SqlDataReader rs)
    {
      WindowTypeCostID = _windowTypeCostID = rs.GetInt32(0);
      WindowTypeID = _windowTypeID = rs.GetInt32(1);
      Length = _length = rs.GetInt32(2);
      W1Cost = _w1Cost = rs.GetDouble(3);
      W2Cost = _w2Cost = rs.GetDouble(4);
      W3Cost = _w3Cost = rs.GetDouble(5);
      W4Cost = _w4Cost = rs.GetDouble(6);
      W5Cost = _w5Cost = rs.GetDouble(7);
      W6Cost = _w6Cost = rs.GetDouble(8);
      W7Cost = _w7Cost = rs.GetDouble(9);
      W8Cost = _w8Cost = rs.GetDouble(10);
      W9Cost = _w9Cost = rs.GetDouble(11);
      W10Cost = _w10Cost = rs.GetDouble(12);
      W11Cost = _w11Cost = rs.GetDouble(13);
      W12Cost = _w12Cost = rs.GetDouble(14);
      W13Cost = _w13Cost = rs.GetDouble(15);
      W14Cost = _w14Cost = rs.GetDouble(16);
      W15Cost = _w15Cost = rs.GetDouble(17);
      W16Cost = _w16Cost = rs.GetDouble(18);
      W17Cost = _w17Cost = rs.GetDouble(19);
      W18Cost = _w18Cost = rs.GetDouble(20);
      W19Cost = _w19Cost = rs.GetDouble(21);
      W20Cost = _w20Cost = rs.GetDouble(22);
      W21Cost = _w21Cost = rs.GetDouble(23);
      W22Cost = _w22Cost = rs.GetDouble(24);
      W23Cost = _w23Cost = rs.GetDouble(25);
      W24Cost = _w24Cost = rs.GetDouble(26);
      W25Cost = _w25Cost = rs.GetDouble(27);
      // GetString cannot read a SQL NULL, so Unused, InsertedBy and LastChangedBy must hold
      // values; the two date columns go through SqlHelper.GetNullableDate instead.
      Unused = _unused = rs.GetString(28).EvalStringIgnoreTab();
      InsertedBy = _insertedBy = rs.GetString(29).EvalStringIgnoreTab();
      InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 30);
      LastChangedBy = _lastChangedBy = rs.GetString(31).EvalStringIgnoreTab();
      LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 32);
    }

    #endregion

    #region Merge

    /// <summary>
    /// Copies every value except WindowTypeCostID into the properties only and leaves the cached
    /// fields alone. On an existing row, the next Save therefore writes each column whose merged
    /// value differs from what was loaded, and this object keeps its own row identity.
    /// </summary>
    public void Merge(UWindowTypeCost uwindowtypecost)
    {
      if (uwindowtypecost != null)
      {
        WindowTypeID = uwindowtypecost.WindowTypeID;
        Length = uwindowtypecost.Length;
        W1Cost = uwindowtypecost.W1Cost;
        W2Cost = uwindowtypecost.W2Cost;
        W3Cost = uwindowtypecost.W3Cost;
        W4Cost = uwindowtypecost.W4Cost;
        W5Cost = uwindowtypecost.W5Cost;
        W6Cost = uwindowtypecost.W6Cost;
        W7Cost = uwindowtypecost.W7Cost;
        W8Cost = uwindowtypecost.W8Cost;
        W9Cost = uwindowtypecost.W9Cost;
        W10Cost = uwindowtypecost.W10Cost;
        W11Cost = uwindowtypecost.W11Cost;
        W12Cost = uwindowtypecost.W12Cost;
        W13Cost = uwindowtypecost.W13Cost;
        W14Cost = uwindowtypecost.W14Cost;
        W15Cost = uwindowtypecost.W15Cost;
        W16Cost = uwindowtypecost.W16Cost;
        W17Cost = uwindowtypecost.W17Cost;
        W18Cost = uwindowtypecost.W18Cost;
        W19Cost = uwindowtypecost.W19Cost;
        W20Cost = uwindowtypecost.W20Cost;
        W21Cost = uwindowtypecost.W21Cost;
        W22Cost = uwindowtypecost.W22Cost;
        W23Cost = uwindowtypecost.W23Cost;
        W24Cost = uwindowtypecost.W24Cost;
        W25Cost = uwindowtypecost.W25Cost;
        Unused = uwindowtypecost.Unused;
        InsertedBy = uwindowtypecost.InsertedBy;
        // Audit values are taken too. Save never writes them, but LastChangedDateTime feeds the
        // UPDATE's WHERE clause, so merging a different value changes which row version the update
        // must match.
        InsertedDateTime = uwindowtypecost.InsertedDateTime;
        LastChangedBy = uwindowtypecost.LastChangedBy;
        LastChangedDateTime = uwindowtypecost.LastChangedDateTime;
      }
      // Runs even when the argument is null and nothing was merged.
      AddOnInit(false);
    }

    #endregion

    #region Public Properties and Functions

    /// <summary>
    /// Internal setter, so outside the assembly the ID changes only through Save, Refresh,
    /// ResetFromCached or Delete.
    /// </summary>
    public int WindowTypeCostID { get; internal set; }
    public int WindowTypeID { get; set; }
    public int Length { get; set; }
    public double W1Cost { get; set; }
    public double W2Cost { get; set; }
    public double W3Cost { get; set; }
    public double W4Cost { get; set; }
    public double W5Cost { get; set; }
    public double W6Cost { get; set; }
    public double W7Cost { get; set; }
    public double W8Cost { get; set; }
    public double W9Cost { get; set; }
    public double W10Cost { get; set; }
    public double W11Cost { get; set; }
    public double W12Cost { get; set; }
    public double W13Cost { get; set; }
    public double W14Cost { get; set; }
    public double W15Cost { get; set; }
    public double W16Cost { get; set; }
    public double W17Cost { get; set; }
    public double W18Cost { get; set; }
    public double W19Cost { get; set; }
    public double W20Cost { get; set; }
    public double W21Cost { get; set; }
    public double W22Cost { get; set; }
    public double W23Cost { get; set; }
    public double W24Cost { get; set; }
    public double W25Cost { get; set; }
    public string Unused { get; set; }
    /// <summary>
    /// Audit properties are never sent by Save; they reach the object from the database, a copy,
    /// Merge, ResetFromCached or Delete's reset.
    /// </summary>
    public string InsertedBy { get; internal set; }
    public DateTime? InsertedDateTime { get; internal set; }
    public string LastChangedBy { get; internal set; }
    public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// A row counts as stored once it has a nonzero ID; Save uses this to choose between UPDATE and
    /// INSERT, and Delete clears the ID back to 0.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get { return WindowTypeCostID != 0; }
    }

    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Gives the ID as text, so an unsaved row shows "0".
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        return WindowTypeCostID.ToString();
      }
    }

    /// <summary>
    /// The same table name for every row, regardless of its values.
    /// </summary>
    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }

    #region Save

    /// <summary>
    /// Returns an OperationResponseList and does not throw, because exceptions are logged and added
    /// to the response. Each path runs PreSave, then optional validation, then the write only if
    /// the response holds no error, then Refresh on success, then PostSave. PostSave is skipped
    /// when PreSave or validation left an error.
    /// </summary>
    public override OperationResponseList Save(bool skipValidation = false)
    {
      OperationResponseList opResponse = null;
      IDataValidator validator = null;

      try
      {
        // One command serves whichever branch runs and is disposed when the block ends, including
        // on exceptions.
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (ExistsInDatabase)
          {
            opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(opResponse, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              opResponse.Validation = validator.Validate(ModelOperation.Update);
            }

            if (!opResponse.IsError)
            {
              // first decides whether a comma goes before the next assignment. needsUpdate stays
              // false when no property differs from its cached field, and in that case no SQL is
              // executed.
              bool first = true;
              bool needsUpdate = false;

              cmd.CommandText = ("UPDATE [dbo].[UWindowTypeCost] SET ");

              // Each block adds its column only when the property differs from the cached value.
              // With only Length and W3Cost changed, the text becomes SET
              // [Length]=@Length,[W3Cost]=@W3Cost, followed by the WHERE clause. A NaN cost never
              // equals itself, so it is written on every update.
              if (this.WindowTypeID != _windowTypeID)
              {
                cmd.CommandText += (first ? "" : ",") + "[WindowTypeID]=@WindowTypeID";
                // A parameter is added only inside the matching block, so the parameter set always
                // mirrors the SET list.
                SqlHelper.AddWithValue(cmd, "@WindowTypeID", WindowTypeID);
                needsUpdate = true;
                first = false;
              }
              if (this.Length != _length)
              {
                cmd.CommandText += (first ? "" : ",") + "[Length]=@Length";
                SqlHelper.AddWithValue(cmd, "@Length", Length);
                needsUpdate = true;
                first = false;
              }
              if (this.W1Cost != _w1Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W1Cost]=@W1Cost";
                SqlHelper.AddWithValue(cmd, "@W1Cost", W1Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W2Cost != _w2Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W2Cost]=@W2Cost";
                SqlHelper.AddWithValue(cmd, "@W2Cost", W2Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W3Cost != _w3Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W3Cost]=@W3Cost";
                SqlHelper.AddWithValue(cmd, "@W3Cost", W3Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W4Cost != _w4Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W4Cost]=@W4Cost";
                SqlHelper.AddWithValue(cmd, "@W4Cost", W4Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W5Cost != _w5Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W5Cost]=@W5Cost";
                SqlHelper.AddWithValue(cmd, "@W5Cost", W5Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W6Cost != _w6Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W6Cost]=@W6Cost";
                SqlHelper.AddWithValue(cmd, "@W6Cost", W6Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W7Cost != _w7Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W7Cost]=@W7Cost";
                SqlHelper.AddWithValue(cmd, "@W7Cost", W7Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W8Cost != _w8Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W8Cost]=@W8Cost";
                SqlHelper.AddWithValue(cmd, "@W8Cost", W8Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W9Cost != _w9Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W9Cost]=@W9Cost";
                SqlHelper.AddWithValue(cmd, "@W9Cost", W9Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W10Cost != _w10Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W10Cost]=@W10Cost";
                SqlHelper.AddWithValue(cmd, "@W10Cost", W10Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W11Cost != _w11Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W11Cost]=@W11Cost";
                SqlHelper.AddWithValue(cmd, "@W11Cost", W11Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W12Cost != _w12Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W12Cost]=@W12Cost";
                SqlHelper.AddWithValue(cmd, "@W12Cost", W12Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W13Cost != _w13Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W13Cost]=@W13Cost";
                SqlHelper.AddWithValue(cmd, "@W13Cost", W13Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W14Cost != _w14Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W14Cost]=@W14Cost";
                SqlHelper.AddWithValue(cmd, "@W14Cost", W14Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W15Cost != _w15Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W15Cost]=@W15Cost";
                SqlHelper.AddWithValue(cmd, "@W15Cost", W15Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W16Cost != _w16Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W16Cost]=@W16Cost";
                SqlHelper.AddWithValue(cmd, "@W16Cost", W16Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W17Cost != _w17Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W17Cost]=@W17Cost";
                SqlHelper.AddWithValue(cmd, "@W17Cost", W17Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W18Cost != _w18Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W18Cost]=@W18Cost";
                SqlHelper.AddWithValue(cmd, "@W18Cost", W18Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W19Cost != _w19Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W19Cost]=@W19Cost";
                SqlHelper.AddWithValue(cmd, "@W19Cost", W19Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W20Cost != _w20Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W20Cost]=@W20Cost";
                SqlHelper.AddWithValue(cmd, "@W20Cost", W20Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W21Cost != _w21Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W21Cost]=@W21Cost";
                SqlHelper.AddWithValue(cmd, "@W21Cost", W21Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W22Cost != _w22Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W22Cost]=@W22Cost";
                SqlHelper.AddWithValue(cmd, "@W22Cost", W22Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W23Cost != _w23Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W23Cost]=@W23Cost";
                SqlHelper.AddWithValue(cmd, "@W23Cost", W23Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W24Cost != _w24Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W24Cost]=@W24Cost";
                SqlHelper.AddWithValue(cmd, "@W24Cost", W24Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.W25Cost != _w25Cost)
              {
                cmd.CommandText += (first ? "" : ",") + "[W25Cost]=@W25Cost";
                SqlHelper.AddWithValue(cmd, "@W25Cost", W25Cost);
                needsUpdate = true;
                first = false;
              }
              if (this.Unused != _unused)
              {
                cmd.CommandText += (first ? "" : ",") + "[Unused]=@Unused";
                // Unused is bound as a one-character Char parameter through EvalSqlString, the
                // same way as on insert.
                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));
                needsUpdate = true;
                first = false;
              }

              // The key condition is appended even when needsUpdate is false; it only takes effect
              // if the command actually runs.
              cmd.CommandText += " WHERE [WindowTypeCostID]=@WindowTypeCostID ";
              SqlHelper.AddWithValue(cmd, "@WindowTypeCostID", WindowTypeCostID);

              // Optimistic concurrency: the update matches only while the stored
              // LastChangedDateTime equals this object's value, normally the one last loaded. If
              // the row has changed since, no row matches. A null needs IS NULL because = NULL
              // never matches in SQL.
              if (LastChangedDateTime == null)
              {
                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
              }
              else
              {
                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", (DateTime)LastChangedDateTime);
              }

              if (needsUpdate)
              {
                // On success, Refresh reloads the row, including whatever LastChangedDateTime the
                // database now holds, and resets every cached field so the next Save compares
                // against the saved state.
                SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                opResponse.AddResult("Save", result);

                if (!result.IsError)
                {
                  Refresh();
                }
              }
              // Runs even when no column changed and no SQL was sent.
              PostSave(opResponse, skipValidation);
            }
          }
          else
          {
            // The insert writes WindowTypeID, Length, all twenty-five costs and Unused.
            // WindowTypeCostID and the audit columns are not sent, so their stored values are
            // whatever the row holds after the insert, which Refresh reads back.
            opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(opResponse, skipValidation);
            if (!skipValidation)
            {
              validator = GetDataValidator();
              opResponse.Validation = validator.Validate(ModelOperation.Insert);
            }

            if (!opResponse.IsError)
            {
              cmd.CommandText = "INSERT INTO [dbo].[UWindowTypeCost] ([WindowTypeID],[Length],[W1Cost],[W2Cost],[W3Cost],[W4Cost],[W5Cost],[W6Cost],[W7Cost],[W8Cost],[W9Cost],[W10Cost],[W11Cost],[W12Cost],[W13Cost],[W14Cost],[W15Cost],[W16Cost],[W17Cost],[W18Cost],[W19Cost],[W20Cost],[W21Cost],[W22Cost],[W23Cost],[W24Cost],[W25Cost],[Unused]) VALUES (@WindowTypeID,@Length,@W1Cost,@W2Cost,@W3Cost,@W4Cost,@W5Cost,@W6Cost,@W7Cost,@W8Cost,@W9Cost,@W10Cost,@W11Cost,@W12Cost,@W13Cost,@W14Cost,@W15Cost,@W16Cost,@W17Cost,@W18Cost,@W19Cost,@W20Cost,@W21Cost,@W22Cost,@W23Cost,@W24Cost,@W25Cost,@Unused)";
              SqlHelper.AddWithValue(cmd, "@WindowTypeID", WindowTypeID);
              SqlHelper.AddWithValue(cmd, "@Length", Length);
              SqlHelper.AddWithValue(cmd, "@W1Cost", W1Cost);
              SqlHelper.AddWithValue(cmd, "@W2Cost", W2Cost);
              SqlHelper.AddWithValue(cmd, "@W3Cost", W3Cost);
              SqlHelper.AddWithValue(cmd, "@W4Cost", W4Cost);
              SqlHelper.AddWithValue(cmd, "@W5Cost", W5Cost);
              SqlHelper.AddWithValue(cmd, "@W6Cost", W6Cost);
              SqlHelper.AddWithValue(cmd, "@W7Cost", W7Cost);
              SqlHelper.AddWithValue(cmd, "@W8Cost", W8Cost);
              SqlHelper.AddWithValue(cmd, "@W9Cost", W9Cost);
              SqlHelper.AddWithValue(cmd, "@W10Cost", W10Cost);
              SqlHelper.AddWithValue(cmd, "@W11Cost", W11Cost);
              SqlHelper.AddWithValue(cmd, "@W12Cost", W12Cost);
              SqlHelper.AddWithValue(cmd, "@W13Cost", W13Cost);
              SqlHelper.AddWithValue(cmd, "@W14Cost", W14Cost);
              SqlHelper.AddWithValue(cmd, "@W15Cost", W15Cost);
              SqlHelper.AddWithValue(cmd, "@W16Cost", W16Cost);
              SqlHelper.AddWithValue(cmd, "@W17Cost", W17Cost);
              SqlHelper.AddWithValue(cmd, "@W18Cost", W18Cost);
              SqlHelper.AddWithValue(cmd, "@W19Cost", W19Cost);
              SqlHelper.AddWithValue(cmd, "@W20Cost", W20Cost);
              SqlHelper.AddWithValue(cmd, "@W21Cost", W21Cost);
              SqlHelper.AddWithValue(cmd, "@W22Cost", W22Cost);
              SqlHelper.AddWithValue(cmd, "@W23Cost", W23Cost);
              SqlHelper.AddWithValue(cmd, "@W24Cost", W24Cost);
              SqlHelper.AddWithValue(cmd, "@W25Cost", W25Cost);
              SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.Char, 1, EvalSqlString(false, true, Unused));
              // The returned response carries the identity value that the insert produced, used
              // just below.
              SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
              opResponse.AddResult("Save", result);

              if (!result.IsError)
              {
                // The ID must be set before Refresh, which selects by WindowTypeCostID. Once set,
                // ExistsInDatabase is true and later Saves take the UPDATE path.
                WindowTypeCostID = result.Identity;
                Refresh();
              }

              PostSave(opResponse, skipValidation);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        // opResponse is still null if the failure came before either branch built it, for example
        // while obtaining the command; the operation type is then inferred from ExistsInDatabase.
        if (opResponse == null) opResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        opResponse.AddResult("Save", ex);
      }
      return opResponse;
    }

    #endregion Save

    #region Refresh

    /// <summary>
    /// Reloads this object's row by ID into both properties and cached fields, discarding unsaved
    /// edits. Returns false when no row matches, such as ID 0 or a deleted row, leaving the values
    /// untouched; an exception is logged and also yields false.
    /// </summary>
    public override bool Refresh()
    {
      bool found = false;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY
                          + "WHERE [WindowTypeCostID]=@WindowTypeCostID";
          SqlHelper.AddWithValue(cmd, "@WindowTypeCostID", WindowTypeCostID);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              Init(rs);
              found = true;
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        found = false;
      }
      return found;
    }

    #endregion Refresh

    #region Get

    /// <summary>
    /// Returns null both when no row has this ID and when the query throws, so callers cannot tell
    /// the two apart from the result alone.
    /// </summary>
    public static UWindowTypeCost Get(int WindowTypeCostID)
    {
      UWindowTypeCost model = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY
                          + "WHERE [WindowTypeCostID]=@WindowTypeCostID";
          SqlHelper.AddWithValue(cmd, "@WindowTypeCostID", WindowTypeCostID);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            if (rs.Read())
            {
              model = new UWindowTypeCost(rs);
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        model = null;
      }
      return model;
    }

    #endregion Get

    #region GetList

    /// <summary>
    /// SqlHelper.AddSqlInClause appends the IN condition on WindowTypeCostID to the open WHERE. IDs
    /// with no matching row are simply absent, and rows come back in database order because there
    /// is no ORDER BY. On an exception, any partly filled list is replaced by an empty one.
    /// </summary>
    public static List<UWindowTypeCost> Get(List<int> WindowTypeCostID)
    {
      List<UWindowTypeCost> models = new List<UWindowTypeCost>();
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          cmd.CommandText = BASE_QUERY
                          + "WHERE ";
          SqlHelper.AddSqlInClause(cmd, "@Param", "[WindowTypeCostID]", WindowTypeCostID);

          using (SqlDataReader rs = cmd.ExecuteReader())
          {
            while (rs.Read())
            {
              models.Add(new UWindowTypeCost(rs));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        models = new List<UWindowTypeCost>();
      }
      return models;
    }

    #endregion GetList

    #region ResetFromCached

    /// <summary>
    /// Undoes unsaved edits by copying every cached field back over its property, including the ID
    /// and audit values, without touching the database. Afterwards an update Save finds no changed
    /// column to write.
    /// </summary>
    public void ResetFromCached()
    {
      WindowTypeCostID = _windowTypeCostID;
      WindowTypeID = _windowTypeID;
      Length = _length;
      W1Cost = _w1Cost;
      W2Cost = _w2Cost;
      W3Cost = _w3Cost;
      W4Cost = _w4Cost;
      W5Cost = _w5Cost;
      W6Cost = _w6Cost;
      W7Cost = _w7Cost;
      W8Cost = _w8Cost;
      W9Cost = _w9Cost;
      W10Cost = _w10Cost;
      W11Cost = _w11Cost;
      W12Cost = _w12Cost;
      W13Cost = _w13Cost;
      W14Cost = _w14Cost;
      W15Cost = _w15Cost;
      W16Cost = _w16Cost;
      W17Cost = _w17Cost;
      W18Cost = _w18Cost;
      W19Cost = _w19Cost;
      W20Cost = _w20Cost;
      W21Cost = _w21Cost;
      W22Cost = _w22Cost;
      W23Cost = _w23Cost;
      W24Cost = _w24Cost;
      W25Cost = _w25Cost;
      Unused = _unused;
      InsertedBy = _insertedBy;
      InsertedDateTime = _insertedDateTime;
      LastChangedBy = _lastChangedBy;
      LastChangedDateTime = _lastChangedDateTime;
    }

    #endregion ResetFromCached

    #region Delete

    /// <summary>
    /// Deletes by ID alone, with no LastChangedDateTime condition, so changes made elsewhere since
    /// loading do not block it. Validation runs before the command; PostDelete runs after the
    /// attempt whether or not it failed.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator validator = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            validator = GetDataValidator();
            opResponse.Validation = validator.Validate(ModelOperation.Delete);
          }

          if (!opResponse.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[UWindowTypeCost] WHERE [WindowTypeCostID]=@WindowTypeCostID";
            SqlHelper.AddWithValue(cmd, "@WindowTypeCostID", WindowTypeCostID);
            SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            opResponse.AddResult("Delete", result);
            PostDelete(opResponse);

            if (!result.IsError)
            {
              // After a successful delete, the ID and audit fields are cleared in both property
              // and cache, so ExistsInDatabase turns false and a later Save inserts the remaining
              // values as a new row. The other columns keep their values.
              WindowTypeCostID = _windowTypeCostID = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = ((_insertedDateTime = null));
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = ((_lastChangedDateTime = null));
            }
          }
        }
      }
      catch (Exception ex)
      {
        LOG.Error(ex);
        opResponse.AddResult("Delete", ex);
      }
      return opResponse;
    }

    #endregion Delete

    #region ToString

    /// <summary>
    /// Returns the class name for every row rather than its ID or values.
    /// </summary>
    public override string ToString()
    {
      return "UWindowTypeCost";
    }

    #endregion ToString

    #region Equals

    /// <summary>
    /// Compares only WindowTypeCostID, so two separate unsaved rows, both with ID 0, are equal, and
    /// two instances loaded from the same row are equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      bool isEqual = obj != null
                    && obj is UWindowTypeCost
                    && ((UWindowTypeCost)obj).WindowTypeCostID == this.WindowTypeCostID;
      return isEqual;
    }

    #endregion Equals

    #region GetHashCode

    /// <summary>
    /// Follows the ID, which changes on insert and on delete, so an instance used as a hash key
    /// before Save hashes differently afterward.
    /// </summary>
    public override int GetHashCode()
    {
      return WindowTypeCostID.GetHashCode();
    }

    #endregion GetHashCode

    #endregion Public Properties and Functions

    #region Private Fields

    /// <summary>
    /// Snapshot of the values last loaded, copied or saved. Save's UPDATE compares the properties
    /// against these; only the constructors, Init and Delete assign them.
    /// </summary>
    private int _windowTypeCostID;
    private int _windowTypeID;
    private int _length;
    private double _w1Cost;
    private double _w2Cost;
    private double _w3Cost;
    private double _w4Cost;
    private double _w5Cost;
    private double _w6Cost;
    private double _w7Cost;
    private double _w8Cost;
    private double _w9Cost;
    private double _w10Cost;
    private double _w11Cost;
    private double _w12Cost;
    private double _w13Cost;
    private double _w14Cost;
    private double _w15Cost;
    private double _w16Cost;
    private double _w17Cost;
    private double _w18Cost;
    private double _w19Cost;
    private double _w20Cost;
    private double _w21Cost;
    private double _w22Cost;
    private double _w23Cost;
    private double _w24Cost;
    private double _w25Cost;
    private string _unused;
    private string _insertedBy;
    private DateTime? _insertedDateTime;
    private string _lastChangedBy;
    private DateTime? _lastChangedDateTime;

    #endregion Private Fields

    #region SQL Statements

    /// <summary>
    /// This column order is the contract with Init's ordinals. The trailing space lets callers
    /// append WHERE directly. WITH(NOLOCK) reads without taking shared locks, so results can
    /// include uncommitted changes from other transactions.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [UWindowTypeCost].[WindowTypeCostID],[UWindowTypeCost].[WindowTypeID],[UWindowTypeCost].[Length],[UWindowTypeCost].[W1Cost],[UWindowTypeCost].[W2Cost],[UWindowTypeCost].[W3Cost],[UWindowTypeCost].[W4Cost],[UWindowTypeCost].[W5Cost],[UWindowTypeCost].[W6Cost],[UWindowTypeCost].[W7Cost],[UWindowTypeCost].[W8Cost],[UWindowTypeCost].[W9Cost],[UWindowTypeCost].[W10Cost],[UWindowTypeCost].[W11Cost],[UWindowTypeCost].[W12Cost],[UWindowTypeCost].[W13Cost],[UWindowTypeCost].[W14Cost],[UWindowTypeCost].[W15Cost],[UWindowTypeCost].[W16Cost],[UWindowTypeCost].[W17Cost],[UWindowTypeCost].[W18Cost],[UWindowTypeCost].[W19Cost],[UWindowTypeCost].[W20Cost],[UWindowTypeCost].[W21Cost],[UWindowTypeCost].[W22Cost],[UWindowTypeCost].[W23Cost],[UWindowTypeCost].[W24Cost],[UWindowTypeCost].[W25Cost],[UWindowTypeCost].[Unused],[UWindowTypeCost].[InsertedBy],[UWindowTypeCost].[InsertedDateTime],[UWindowTypeCost].[LastChangedBy],[UWindowTypeCost].[LastChangedDateTime] FROM [dbo].[UWindowTypeCost] WITH(NOLOCK) ";

    #endregion
  }
}
