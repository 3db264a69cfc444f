/*
 * Maps one row of the EC_EDIDownloads table to an object that loads, inserts, updates and deletes
 * itself through SqlCommand objects obtained from DbLogon. Each column is held twice: a public
 * property that callers edit, and a private field caching the value last loaded or copied in. Save
 * compares the two so that an UPDATE writes only the columns that changed. Both write paths call
 * Refresh afterwards, which resets the cached fields to match the row. Database failures in these
 * methods are logged and handed back as an OperationResponseList, a null result or an empty list
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Database;
using System.Data.SqlClient;
using System.Data;
using Zenlavo.Utility;
using System.Text;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Seqnum is the identity key: zero means the record has not been inserted, and it alone
	/// decides insert versus update, equality and the hash code.
	/// </summary>
	public class EC_EDIDownloads : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EC_EDIDownloads).FullName);
		public static readonly string TABLE = "EC_EDIDownloads";
		public static readonly string CN_Seqnum = "Seqnum";
		public static readonly string CN_Supp_Name = "Supp_Name";
		public static readonly string CN_DLFileName = "DLFileName";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    /// <summary>
    /// SUPP_NAME_SIZE and DLFILENAME_SIZE are passed as the VarChar parameter lengths when
    /// Supp_Name and DLFileName are written.
    /// </summary>
    public static readonly int SUPP_NAME_SIZE = 80;
    public static readonly int DLFILENAME_SIZE = 259;
    public static readonly int INSERTEDBY_SIZE = 100;
    public static readonly int LASTCHANGEDBY_SIZE = 100;
    /// <summary>
    /// Column order here fixes the ordinals Init reads, 0 for Seqnum through 6 for
    /// LastChangedDateTime, so adding or moving a column here means changing Init to match. Callers
    /// append a WHERE clause after the trailing space. WITH(NOLOCK) lets reads run without shared
    /// locks, so they can see uncommitted rows.
    /// </summary>
    internal static string BASE_QUERY = "SELECT [EC_EDIDownloads].[Seqnum],[EC_EDIDownloads].[Supp_Name],[EC_EDIDownloads].[DLFileName],[EC_EDIDownloads].[InsertedBy],[EC_EDIDownloads].[InsertedDateTime],[EC_EDIDownloads].[LastChangedBy],[EC_EDIDownloads].[LastChangedDateTime] FROM [dbo].[EC_EDIDownloads] WITH(NOLOCK) ";

		/// <summary>
		/// Each private field below caches the last loaded or copied value of its property; Save
		/// compares property against field to find changed columns, and ResetFromCached copies the
		/// fields back.
		/// </summary>
		private int _seqnum;
		public int Seqnum { get; internal set; }

		private string _supp_Name;
		public string Supp_Name { get; set; }

		private string _dLFileName;
		public string DLFileName { get; set; }

		private string _insertedBy;
		public string InsertedBy { get; internal set; }

		private DateTime? _insertedDateTime;
		public DateTime? InsertedDateTime { get; internal set; }

		private string _lastChangedBy;
		public string LastChangedBy { get; internal set; }

		private DateTime? _lastChangedDateTime;
		public DateTime? LastChangedDateTime { get; internal set; }

    /// <summary>
    /// The key of 0 makes ExistsInDatabase false, so the first Save of a new object inserts.
    /// </summary>
    public EC_EDIDownloads()
    {
			Seqnum = _seqnum = 0;
			Supp_Name = _supp_Name = "";
			DLFileName = _dLFileName = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
      AddOnInit(true);
    }

		/// <summary>
		/// Copies another record into both properties and cached fields, so the copy starts with no
		/// pending changes. With the default clearPrimaryKey the key stays 0 and saving the copy
		/// inserts a new row; passing false keeps the key, so the copy updates the same row. A null
		/// source leaves the defaults set by this().
		/// </summary>
		public EC_EDIDownloads(EC_EDIDownloads ec_edidownloads, bool clearPrimaryKey = true)
			: this()
		{
			if (ec_edidownloads != null)
			{
				if (!clearPrimaryKey)
				{
					Seqnum = _seqnum = ec_edidownloads.Seqnum;
				}
				Supp_Name = _supp_Name = ec_edidownloads.Supp_Name;
				DLFileName = _dLFileName = ec_edidownloads.DLFileName;
				InsertedBy = _insertedBy = ec_edidownloads.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_edidownloads.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_edidownloads.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_edidownloads.LastChangedDateTime;
        AddOnInit(false);
			}
		}

		/// <summary>
		/// Used by the Get methods; the reader must already be positioned on a row selected with
		/// BASE_QUERY's column order.
		/// </summary>
		internal EC_EDIDownloads(SqlDataReader rs)
			: this()
		{
			Init(rs);
      AddOnInit(false);
		}

		/// <summary>
		/// Sets each property and its cached field together, so right after a load no column counts
		/// as changed. rs.GetString throws if a string column is NULL.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Seqnum = _seqnum = rs.GetInt32(0);
			Supp_Name = _supp_Name = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			DLFileName = _dLFileName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}
    
		/// <summary>
		/// Copies values into the properties only, leaving the key and cached fields alone, so on
		/// an existing record the next Save sees Supp_Name and DLFileName as changed wherever they
		/// differ. The audit values copied here are never written by Save. AddOnInit(false) runs
		/// even when the argument is null.
		/// </summary>
		public void Merge(EC_EDIDownloads ec_edidownloads)
		{
			if (ec_edidownloads != null)
			{
				Supp_Name = ec_edidownloads.Supp_Name;
				DLFileName = ec_edidownloads.DLFileName;
				InsertedBy = ec_edidownloads.InsertedBy;
				InsertedDateTime = ec_edidownloads.InsertedDateTime;
				LastChangedBy = ec_edidownloads.LastChangedBy;
				LastChangedDateTime = ec_edidownloads.LastChangedDateTime;
			}
      AddOnInit(false);
		}

    /// <summary>
    /// A nonzero Seqnum comes only from the insert identity, a load or a copy with the key kept.
    /// </summary>
    public override bool ExistsInDatabase
    {
      get { return (Seqnum != 0); }
    }

    public override bool IsInsert
    {
      get { return !ExistsInDatabase; }
    }

    /// <summary>
    /// Seqnum is a plain int, so tmpVal always has a value and this returns the key as text: 42
    /// gives "42", and an unsaved record gives "0".
    /// </summary>
    public override string DefaultFriendlyIdentity
    {
      get
      {
        string friendlyId = "";
        
        {int? tmpVal = Seqnum;
        if (tmpVal.HasValue) friendlyId = tmpVal.ToString(); }
        return friendlyId;
      }
    }
    public override string DefaultFriendlyName
    {
      get { return TABLE; }
    }

		/// <summary>
		/// Picks update or insert by ExistsInDatabase, runs PreSave, then validation unless
		/// skipValidation is set, and touches the database only if the response holds no error by
		/// then. PostSave runs only on that no-error path.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
      OperationResponseList resp = null;
      IDataValidator val = null;
      try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
            resp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            PreSave(resp, skipValidation);
            if (!skipValidation)
            {
              val = GetDataValidator();
              resp.Validation = val.Validate(ModelOperation.Update);
            }
            if (!resp.IsError)
						{
              // first decides whether a comma goes before the next SET item; needsRecord records
              // that at least one column changed. With no change, no statement is sent, but
              // PostSave still runs.
              bool first = true;
							bool needsRecord = false;
							cmd.CommandText = "UPDATE [dbo].[EC_EDIDownloads] SET ";
							// For example, a name loaded as "A" and set to "B" adds
							// [Supp_Name]=@Supp_Name, while setting it back to "A" before saving
							// leaves it out.
							if (Supp_Name != _supp_Name)
							{
								cmd.CommandText += (!first ? "," : "") + "[Supp_Name]=@Supp_Name";
								SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.VarChar, SUPP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supp_Name));
								needsRecord = true;
								first = false;
							}
							if (DLFileName != _dLFileName)
							{
								cmd.CommandText += (!first ? "," : "") + "[DLFileName]=@DLFileName";
								SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, DLFileName));
								needsRecord = true;
								first = false;
							}
							// not updating InsertedBy
							// not updating InsertedDateTime
							// not updating LastChangedBy
							// not updating LastChangedDateTime

							cmd.CommandText += (" WHERE [Seqnum]=@Seqnum ");
							SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
							
							// The WHERE also requires the row's LastChangedDateTime to equal the
							// value this object holds, or to be NULL when it holds none. If
							// another write changed that timestamp since the load, no row matches
							// and this update does not apply.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
							cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (needsRecord)
							{
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resp.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the row so the cached fields take the saved values,
									// along with anything the database set.
									Refresh();
								}
							}
              PostSave(resp, skipValidation);
            }
          }
					else
					{
            resp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            PreSave(resp, skipValidation);
            if (!skipValidation)
            {
              val = GetDataValidator();
              resp.Validation = val.Validate(ModelOperation.Insert);
            }
            if (!resp.IsError)
						{
							// Only the two editable columns are inserted; Seqnum and the audit
							// columns are left for the database to fill.
							cmd.CommandText = "INSERT INTO [dbo].[EC_EDIDownloads] ([Supp_Name],[DLFileName]) VALUES (@Supp_Name,@DLFileName)";
							SqlHelper.AddWithValue(cmd, "@Supp_Name", SqlDbType.VarChar, SUPP_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Supp_Name));
							SqlHelper.AddWithValue(cmd, "@DLFileName", SqlDbType.VarChar, DLFILENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, DLFileName));
							SqlResponse response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resp.AddResult("Save", response);
							if (!response.IsError)
							{
								// With the identity assigned, the record now counts as existing,
								// and Refresh reads back the full row, including the audit values.
								Seqnum = response.Identity;
								Refresh();
							}
              PostSave(resp, skipValidation);
            }
          }
				}
			}
      catch (Exception e)
			{
        LOG.Error(e);
        // An exception can come before any response exists, for example from DbLogon.SqlCommand,
        // so one is built here and the caller always receives a non-null response.
        if (resp == null)
        {
          resp = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
        }
        resp.AddResult("Save", e);
      }
			return resp;
		}
		
		/// <summary>
		/// Reloads by the current Seqnum without checking it first, so an unsaved record queries
		/// key 0. Returns true only when a row was found and loaded; when no row matches, the
		/// properties are left as they were.
		/// </summary>
		public override bool Refresh() 
		{
			bool isFound = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							isFound = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				isFound = false;
			}
			return isFound;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query throws; the exception is
		/// only logged.
		/// </summary>
		public static EC_EDIDownloads Get(int Seqnum)
		{
			EC_EDIDownloads ec_edidownloads = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ec_edidownloads = new EC_EDIDownloads(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ec_edidownloads = null;
			}
			return ec_edidownloads;
		}

		/// <summary>
		/// SqlHelper.AddSqlInClause completes the WHERE from the key list. Any exception yields an
		/// empty list, which the caller cannot tell apart from finding no matches.
		/// </summary>
		public static List<EC_EDIDownloads> Get(List<int> Seqnum)
		{
			var list = new List<EC_EDIDownloads>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seqnum]", Seqnum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EC_EDIDownloads(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EC_EDIDownloads>();
			}
			return list;
		}
    
    /// <summary>
    /// Discards unsaved edits by copying every cached value, the key included, back into its
    /// property.
    /// </summary>
    public void ResetFromCached()
    {
			Seqnum = _seqnum;
			Supp_Name = _supp_Name;
			DLFileName = _dLFileName;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
    }

    /// <summary>
    /// Validation runs unless skipped, then the row is deleted by Seqnum; this runs even when
    /// Seqnum is 0. PostDelete is called after the delete result is added, whether or not that
    /// result is an error.
    /// </summary>
    public override OperationResponseList Delete(bool skipValidation = false)
    {
      OperationResponseList resp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
      IDataValidator val = null;
      try
      {
        using (SqlCommand cmd = DbLogon.SqlCommand)
        {
          if (!skipValidation)
          {
            val = GetDataValidator();
            resp.Validation = val.Validate(ModelOperation.Delete);
          }
          if (!resp.IsError)
          {
            cmd.CommandText = "DELETE FROM [dbo].[EC_EDIDownloads] WHERE [Seqnum]=@Seqnum";
            SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
            SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
            resp.AddResult("Delete", response);
            PostDelete(resp);
            // On success this clears the key and audit values but keeps Supp_Name and DLFileName,
            // so a later Save inserts them as a new row.
            if (!response.IsError)
            {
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
        resp.AddResult("Delete", e);
      }
      return resp;
    }

    public override string ToString()
    {
			return "EC_EDIDownloads";
    }

		/// <summary>
		/// Because only Seqnum is compared, any two unsaved records (both 0) are equal, and a
		/// record's hash code changes when an insert assigns its key.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is EC_EDIDownloads && ((EC_EDIDownloads)obj).Seqnum == Seqnum;
		}

		public override int GetHashCode()
		{
			return Seqnum.GetHashCode();
		}

	}
}
