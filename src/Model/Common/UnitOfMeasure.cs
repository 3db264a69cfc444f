/*
 * Maps one row of the dbo.UnitOfMeasure table to an object and back through plain ADO.NET
 * commands. Each column is held twice: a public property the caller edits, and a private field
 * holding the value as last read from or written to the database. The constructors and Init fill
 * both copies together. Save inserts when SeqNum is 0; otherwise it sends an UPDATE of only the
 * properties that differ from their fields, guarded by the loaded LastChangedDateTime. A
 * successful write is followed by Refresh, which re-reads the row and resets both copies, while
 * the static Get and List methods build instances from BASE_QUERY rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;

using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// This object represents the properties and methods of a UnitOfMeasure.
	/// </summary>
	public class UnitOfMeasure : AbstractModel
	{
	    private static readonly Logger LOG = LogManager.GetLogger(typeof(UnitOfMeasure).FullName);

		/// <summary>
		/// Table name, also returned as DefaultFriendlyName.
		/// </summary>
		public static readonly string TABLE = "UnitOfMeasure";

		/// <summary>
		/// Column names as they appear in BASE_QUERY and in the SQL that Save builds.
		/// </summary>
		public static readonly string CN_Code = "Code";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		public static readonly string CN_SeqNum = "SeqNum";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#region Fields

		/// <summary>
		/// Cached values as last loaded or saved. Save compares each property against its field to
		/// decide which columns to update, and ResetFromCached copies these back over the
		/// properties.
		/// </summary>
		private string _code;
		private string _description;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		private int _seqNum;

		#endregion Fields

		#region Construction and Destruction

		/// <summary>
		/// Starts every instance as unsaved, with empty strings, null dates and SeqNum 0, which
		/// ExistsInDatabase reads as not yet stored.
		/// </summary>
		public UnitOfMeasure()
		{
			Code = _code = "";
			Description = _description = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			SeqNum = _seqNum = 0;

			AddOnInit(true);
		}

		/// <summary>
		/// Copies all column values from another instance into both copies. With clearPrimaryKey
		/// left true, SeqNum stays 0 from this(), so saving the copy inserts a new row instead of
		/// updating the source's row. A null source leaves the defaults in place.
		/// </summary>
		public UnitOfMeasure(UnitOfMeasure unitofmeasure, bool clearPrimaryKey = true)
			: this()
		{
			if (unitofmeasure != null)
			{
				Code = _code = unitofmeasure.Code;
				Description = _description = unitofmeasure.Description;
				InsertedBy = _insertedBy = unitofmeasure.InsertedBy;
				InsertedDateTime = _insertedDateTime = unitofmeasure.InsertedDateTime;
				LastChangedBy = _lastChangedBy = unitofmeasure.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = unitofmeasure.LastChangedDateTime;
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = unitofmeasure.SeqNum;
				}
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an instance from the reader's current row, so the caller must already have called
		/// Read and got true.
		/// </summary>
		internal UnitOfMeasure(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal, so the order must match BASE_QUERY: Code 0, Description 1, InsertedBy
		/// 2, InsertedDateTime 3, LastChangedBy 4, LastChangedDateTime 5, SeqNum 6. Both the
		/// property and its cached field are set, so after Init the object holds no pending
		/// changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Code = _code = Utilities.EvalStringIgnoreTab(rs.GetString(0));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
			SeqNum = _seqNum = rs.GetInt32(6);
		}

		/// <summary>
		/// Copies every value except SeqNum onto this instance's properties but leaves the cached
		/// fields alone. A following Save therefore writes Code and Description wherever they
		/// differ from what was loaded. The audit values copied here are never part of the SQL that
		/// Save builds.
		/// </summary>
		public void Merge(UnitOfMeasure unitofmeasure)
		{
			if (unitofmeasure != null)
			{
				Code = unitofmeasure.Code;
				Description = unitofmeasure.Description;
				InsertedBy = unitofmeasure.InsertedBy;
				InsertedDateTime = unitofmeasure.InsertedDateTime;
				LastChangedBy = unitofmeasure.LastChangedBy;
				LastChangedDateTime = unitofmeasure.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		#endregion Construction and Destruction

		#region Properties

		public string Code { get; set; }

		public string Description { get; set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }

		public int SeqNum { get; internal set; }

		#endregion Properties

		#region AbstractModel

		/// <summary>
		/// SeqNum 0 means the row has not been stored yet; on insert the number comes back from the
		/// database.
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
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// A validation error stops the write, and PostSave is skipped as well, because it sits
		/// inside the same IsError check as the SQL.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList responses = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)  // Update ***************
					{
						responses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!responses.IsError)
						{
							// firstField decides whether a comma is needed before the next column,
							// and updateRequired records whether any column changed. For example,
							// editing only Description gives UPDATE [dbo].[UnitOfMeasure] SET
							// [Description]=@Description WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime.
							bool firstField = true;
							bool updateRequired = false;
							cmd.CommandText = "UPDATE [dbo].[UnitOfMeasure] SET ";
							if (Code != _code)
							{
								cmd.CommandText += (!firstField ? "," : "") + "[Code]=@Code";
								// Code is sent as a fixed-length Char of 2 and Description below
								// as Char of 35.
								cmd.AddWithValue("@Code", SqlDbType.Char, 2, EvalSqlString(false, true, Code));
								updateRequired = true;
								firstField = false;
							}
							if (Description != _description)
							{
								cmd.CommandText += (!firstField ? "," : "") + "[Description]=@Description";
								cmd.AddWithValue("@Description", SqlDbType.Char, 35, EvalSqlString(false, true, Description));
								updateRequired = true;
								firstField = false;
							}
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							cmd.AddWithValue("@SeqNum", SeqNum);
							// Requiring the loaded LastChangedDateTime makes the update match no
							// row if the row was changed after this object read it. A null value
							// needs IS NULL, because = never matches NULL in SQL.
							if (LastChangedDateTime == null) cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed column, the command, whose SET list is empty, is
							// never executed, and the save still goes on to PostSave.
							if (updateRequired)
							{
								SqlResponse response = cmd.ExecuteUpdateWithErrorReporting(1);
								responses.AddResult("Save", response);
								if (!response.IsError)
								{
									// Re-reading resets the cached fields to the stored values, so
									// a second Save without edits sends nothing. It also takes
									// whatever LastChangedDateTime the row now holds for the next
									// concurrency check.
									this.Refresh();
								}
							}
							PostSave(responses, skipValidation);
						}
					}
					else // Insert *********************
					{
						responses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(responses, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							responses.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!responses.IsError)
						{
							// Only Code and Description are inserted; SeqNum and the audit columns
							// are left to the table.
							cmd.CommandText = "INSERT INTO [dbo].[UnitOfMeasure] ([Code],[Description]) VALUES (@Code,@Description)";
							cmd.AddWithValue("@Code", SqlDbType.Char, 2, EvalSqlString(false, true, Code));
							cmd.AddWithValue("@Description", SqlDbType.Char, 35, EvalSqlString(false, true, Description));
							SqlResponse response = cmd.ExecuteInsertWithIdentityWithErrorReporting();
							responses.AddResult("Save", response);
							if (!response.IsError)
							{
								// SeqNum must be assigned before Refresh, which finds the row by
								// it. Afterwards ExistsInDatabase is true, so later saves take the
								// update branch.
								SeqNum = response.Identity;
								this.Refresh();
							}
							PostSave(responses, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                // responses is still null only when the exception came before either branch
                // created it, such as while getting the command. A list is then made for the
                // operation the current state implies, so the caller gets a result in this case
                // too.
                if (responses == null) responses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                responses.AddResult("Save", e);
			}

			return responses;
		}

		/// <summary>
		/// Returns false when no row has this SeqNum (for example SeqNum 0 or a deleted row) or on
		/// any error, and the object then keeps its current values.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshedOk = false;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							refreshedOk = true;
						}
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                refreshedOk = false;
			}

			return refreshedOk;
		}

		#endregion AbstractModel

		#region Subclass Methods

		/// <summary>
		/// Returns null both when no row matches and when the query fails; the failure is only
		/// logged.
		/// </summary>
		public static UnitOfMeasure Get(int SeqNum)
		{
			UnitOfMeasure model = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					cmd.AddWithValue("@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) model = new UnitOfMeasure(rs);
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                model = null;
			}

			return model;
		}

		/// <summary>
		/// The values are handed to AddSqlInClause against [SeqNum] after the trailing WHERE. Any
		/// failure returns an empty list, which looks the same as no matches.
		/// </summary>
		public static List<UnitOfMeasure> Get(List<int> SeqNum)
		{
			List<UnitOfMeasure> list = new List<UnitOfMeasure>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) list.Add(new UnitOfMeasure(rs));
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                list = new List<UnitOfMeasure>();
			}
			return list;
		}
		/// <summary>
		/// Discards unsaved edits by copying the cached fields back, SeqNum included.
		/// </summary>
		public void ResetFromCached()
		{
			Code = _code;
			Description = _description;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
			SeqNum = _seqNum;
		}
		/// <summary>
		/// On success the key and audit values are cleared in both copies. ExistsInDatabase then
		/// turns false, so a later Save inserts a fresh row with the kept Code and Description.
		/// PostDelete runs whether or not the delete reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList responses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						responses.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!responses.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[UnitOfMeasure] WHERE [SeqNum]=@SeqNum";
						cmd.AddWithValue("@SeqNum", SeqNum);
						SqlResponse response = cmd.ExecuteDeleteWithErrorReporting();
						responses.AddResult("Delete", response);
						PostDelete(responses);
						if (!response.IsError)
						{
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							_insertedDateTime = InsertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							_lastChangedDateTime = LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                responses.AddResult("Delete", e);
			}

			return responses;
		}

		public override string ToString()
		{
			return "UnitOfMeasure";
		}

		/// <summary>
		/// Identity is SeqNum alone, so two instances of the same row are equal whatever their
		/// other values, and two unsaved instances (both 0) are equal too. GetHashCode uses the
		/// same value to stay consistent with this.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && obj is UnitOfMeasure && ((UnitOfMeasure)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

        /// <summary>
        /// Puts the code in brackets before the description; for example, Code KG and Description
        /// Kilogram give [KG] Kilogram.
        /// </summary>
        public string UnitOfMeasureCaption
        {
            get
            {
                return string.Format("[{0}] {1}", Code, Description);
            }
        }

        #endregion Subclass Methods

		#region Base Query

		/// <summary>
		/// The column order here fixes the ordinals that Init reads. The trailing space lets
		/// callers append WHERE or ORDER BY directly. NOLOCK reads without waiting on locks, so
		/// rows that another transaction has not yet committed can be returned.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [UnitOfMeasure].[Code],[UnitOfMeasure].[Description],[UnitOfMeasure].[InsertedBy],[UnitOfMeasure].[InsertedDateTime],[UnitOfMeasure].[LastChangedBy],[UnitOfMeasure].[LastChangedDateTime],[UnitOfMeasure].[SeqNum] FROM [dbo].[UnitOfMeasure] WITH(NOLOCK) ";
		#endregion Base Query

		/// <summary>
		/// Interface method for an object describing the rules for validating a UnitOfMeasure.
		/// Use this as the base for all validation related to this object.
		/// </summary>
		/// <returns>IDataValidator</returns>
		public override IDataValidator GetDataValidator()
		{
			return new Validation.Common.UnitOfMeasureValidator(this);
		}

		#region Static List Method

		/// <summary>
		/// All rows, sorted by Code. Any error yields an empty list.
		/// </summary>
		public static List<UnitOfMeasure> List()
		{
			List<UnitOfMeasure> l = new List<UnitOfMeasure>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " ORDER BY [Code] ASC";
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read()) l.Add(new UnitOfMeasure(rs));
					}
				}
			}
			catch (Exception)
			{
				l = new List<UnitOfMeasure>();
			}
			return l;
		}

		#endregion Static List Method

		#region Static Get

		/// <summary>
		/// Looks up by Code instead of SeqNum and keeps only the first row if several match.
		/// Returns null when none match or on error.
		/// </summary>
		public static UnitOfMeasure Get(string code)
		{
			UnitOfMeasure unitofmeasure = null;
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Code]=@Code";
					cmd.AddWithValue("@Code", code);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read()) unitofmeasure = new UnitOfMeasure(rs);
					}
				}
			}
			catch (Exception e)
			{
                LOG.Error(e);
                unitofmeasure = null;
			}

			return unitofmeasure;
		}

		/// <summary>
		/// Returns an empty string when no unit has that code or the found unit's Code is empty;
		/// otherwise returns the bracketed caption.
		/// </summary>
		public static string GetUnitOfMeasureCaption(string uom)
		{
			UnitOfMeasure unitofmeasure = UnitOfMeasure.Get(uom);
            string result = "";
			if (unitofmeasure != null && unitofmeasure.Code != "")
			{
				result = unitofmeasure.UnitOfMeasureCaption;
			}
			return result;
		}

		#endregion Static Get
	}
}
