using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	public class EC_MaterClassList : AbstractModel
	{
		public static readonly string TABLE = "EC_MaterClassList";

		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_GeneralClass = "GeneralClass";
		public static readonly string CN_SubClass = "SubClass";
		public static readonly string CN_GeneralDesc = "GeneralDesc";
		public static readonly string CN_SubDesc = "SubDesc";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int GENERALCLASS_SIZE = 3;
		public static readonly int SUBCLASS_SIZE = 3;
		public static readonly int GENERALDESC_SIZE = 80;
		public static readonly int SUBDESC_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		private static readonly Logger LOG = LogManager.GetCurrentClassLogger();

		internal static string BASE_QUERY = $"SELECT "
				  + $"[{TABLE}].[{CN_SeqNum}],"
				  + $"[{TABLE}].[{CN_GeneralClass}],"
				  + $"[{TABLE}].[{CN_SubClass}],"
				  + $"[{TABLE}].[{CN_GeneralDesc}],"
				  + $"[{TABLE}].[{CN_SubDesc}],"
				  + $"[{TABLE}].[{CN_InsertedBy}],"
				  + $"[{TABLE}].[{CN_InsertedDateTime}],"
				  + $"[{TABLE}].[{CN_LastChangedBy}],"
				  + $"[{TABLE}].[{CN_LastChangedDateTime}] "
				  + $"FROM [dbo].[{TABLE}] WITH(NOLOCK) ";

		#region Data

		private int _seqNum;
		private string _generalClass;
		private string _subClass;
		private string _generalDesc;
		private string _subDesc;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		// This constuctor is called when a brand new object is created.
		public EC_MaterClassList()
		{
			// Each property and its cached field are set together so a new object starts with no
			// pending changes.
			SeqNum = _seqNum = 0;
			GeneralClass = _generalClass = "";
			SubClass = _subClass = "";
			GeneralDesc = _generalDesc = "";
			SubDesc = _subDesc = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// This is the normal copy/clone constructor. If clearPrimaryKey is true, the primary key will
		/// not be copied thereby causing the object to be treated as it if was a new object when Save()
		/// is called. To avoid confliction, do not call this constructor with clearPrimaryKey = false
		/// unless you know what you're doing.
		/// </summary>
		public EC_MaterClassList(EC_MaterClassList ec_materclasslist, bool clearPrimaryKey = true)
			: this()
		{
			if (ec_materclasslist != null)
			{
				if (!clearPrimaryKey)
				{
					// Only with clearPrimaryKey false does the copy share the source key;
					// otherwise SeqNum stays 0 and Save inserts a new row.
					SeqNum = _seqNum = ec_materclasslist.SeqNum;
				}

				GeneralClass = _generalClass = ec_materclasslist.GeneralClass;
				SubClass = _subClass = ec_materclasslist.SubClass;
				GeneralDesc = _generalDesc = ec_materclasslist.GeneralDesc;
				SubDesc = _subDesc = ec_materclasslist.SubDesc;
				InsertedBy = _insertedBy = ec_materclasslist.InsertedBy;
				InsertedDateTime = _insertedDateTime = ec_materclasslist.InsertedDateTime;
				LastChangedBy = _lastChangedBy = ec_materclasslist.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = ec_materclasslist.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		// This constructor is called by the public static Get() method to create
		// a new object based on the contents of a database row.
		internal EC_MaterClassList(SqlDataReader rs)
			: this()
		{
			Init(rs);

			AddOnInit(false);
		}

		// Internal method to populate data members from database row.
		private void Init(SqlDataReader rs)
		{
			// Column ordinals follow the column order of BASE_QUERY; reordering that query
			// requires changing these indexes.
			SeqNum = _seqNum = rs.GetInt32(0);
			GeneralClass = _generalClass = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			SubClass = _subClass = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			GeneralDesc = _generalDesc = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			SubDesc = _subDesc = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		/// <summary>
		/// This method lets you bring values into this instance when you already have a loaded instance
		/// that isn't being tracked and you want to use it to update this instance.
		/// </summary>
		public void Merge(EC_MaterClassList ec_materclasslist)
		{
			if (ec_materclasslist != null)
			{
				// Only the properties change here; the cached fields keep their earlier values, so
				// merged values count as changes on the next Save. SeqNum is not merged.
				GeneralClass = ec_materclasslist.GeneralClass;
				SubClass = ec_materclasslist.SubClass;
				GeneralDesc = ec_materclasslist.GeneralDesc;
				SubDesc = ec_materclasslist.SubDesc;
				InsertedBy = ec_materclasslist.InsertedBy;
				InsertedDateTime = ec_materclasslist.InsertedDateTime;
				LastChangedBy = ec_materclasslist.LastChangedBy;
				LastChangedDateTime = ec_materclasslist.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		#endregion

		#region Properties

		public int SeqNum { get; internal set; }
		public string GeneralClass { get; set; }
		public string SubClass { get; set; }
		public string GeneralDesc { get; set; }
		public string SubDesc { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// A SeqNum of 0 is the marker for a record not yet stored, so any nonzero key is treated
		/// as an update.
		/// </summary>
		public override bool ExistsInDatabase => SeqNum != 0;
		public override bool IsInsert => !ExistsInDatabase;

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName => TABLE;

		#endregion

		#region Database I/O

		/// <summary>
		/// This method will either INSERT or UPDATE the record in the database.
		/// IMPORTANT: If skipValidation is not set to true, you MUST embed this method in a using block to dispose of the generated
		/// OperationalResponseList object that contains validation information.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator dv = null;

			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase) // update
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							orl.Validation = dv.Validate(ModelOperation.Update);
						}

						if (!orl.IsError)
						{
							// Using this flag instead of checking StringBuilder.ToString().Length greatly improves performance.
							bool first = true;
							// Stays false when no tracked field differs, so nothing is executed
							// and the timestamp is left untouched.
							bool shouldWeSaveChanges = false;

							cm.CommandText = $"UPDATE [dbo].[{TABLE}] SET ";

							// Only columns whose current value differs from the cached copy are
							// written; a field set back to its loaded value is not sent.
							if (GeneralClass != _generalClass)
							{
								cm.CommandText += (first ? "" : ",") + $"[{CN_GeneralClass}]=@{CN_GeneralClass}";
								SqlHelper.AddWithValue(cm, $"@{CN_GeneralClass}", SqlDbType.VarChar, GENERALCLASS_SIZE, EvalSqlString(false, true, GeneralClass));
								shouldWeSaveChanges = true;
								first = false;
							}
							if (SubClass != _subClass)
							{
								cm.CommandText += (first ? "" : ",") + $"[{CN_SubClass}]=@{CN_SubClass}";
								SqlHelper.AddWithValue(cm, $"@{CN_SubClass}", SqlDbType.VarChar, SUBCLASS_SIZE, EvalSqlString(false, true, SubClass));
								shouldWeSaveChanges = true;
								first = false;
							}
							if (GeneralDesc != _generalDesc)
							{
								cm.CommandText += (first ? "" : ",") + $"[{CN_GeneralDesc}]=@{CN_GeneralDesc}";
								SqlHelper.AddWithValue(cm, $"@{CN_GeneralDesc}", SqlDbType.VarChar, GENERALDESC_SIZE, EvalSqlString(false, true, GeneralDesc));
								shouldWeSaveChanges = true;
								first = false;
							}
							if (SubDesc != _subDesc)
							{
								cm.CommandText += (first ? "" : ",") + $"[{CN_SubDesc}]=@{CN_SubDesc}";
								SqlHelper.AddWithValue(cm, $"@{CN_SubDesc}", SqlDbType.VarChar, SUBDESC_SIZE, EvalSqlString(false, true, SubDesc));
								shouldWeSaveChanges = true;
								first = false;
							}

							// Every UPDATE sends this WHERE clause, even when no column changed;
							// in that case the statement is built but never executed because
							// shouldWeSaveChanges stays false.
							cm.CommandText += $" WHERE [{CN_SeqNum}]=@{CN_SeqNum} ";
							SqlHelper.AddWithValue(cm, $"@{CN_SeqNum}", SeqNum);

							// Note how this does NOT protect you 100% in some multi-user situations due to NULL time stamps.
							if (LastChangedDateTime == null)
								cm.CommandText += $"AND [{CN_LastChangedDateTime}] IS NULL";
							else
							{
								cm.CommandText += $"AND [{CN_LastChangedDateTime}]=@{CN_LastChangedDateTime}";
								SqlHelper.AddWithValue(cm, $"@{CN_LastChangedDateTime}", LastChangedDateTime.Value);
							}

							if (shouldWeSaveChanges)
							{
								// The expected row count of 1 is what turns a failed timestamp
								// match into an error result rather than a silent no-op.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cm, 1);
								orl.AddResult("Save", result);
								if (!result.IsError)
								{
									// Refresh reloads the row, which resets the cached fields to
									// the saved values and picks up the timestamp the database now
									// holds, so the next Save compares against it.
									Refresh();
								}
							}
							PostSave(orl, skipValidation);
						}
					}
					else // insert
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							dv = GetDataValidator();
							orl.Validation = dv.Validate(ModelOperation.Insert);
						}

						if (!orl.IsError)
						{
							// Only the four editable columns are inserted; SeqNum and the audit
							// columns are left to the database and are read back by Refresh.
							cm.CommandText = $"INSERT INTO [dbo].[{TABLE}] "
							   + $"([{CN_GeneralClass}],"
							   + $"[{CN_SubClass}],"
							   + $"[{CN_GeneralDesc}],"
							   + $"[{CN_SubDesc}]) "
							   + "VALUES "
							   + $"(@{CN_GeneralClass},"
							   + $"@{CN_SubClass},"
							   + $"@{CN_GeneralDesc},"
							   + $"@{CN_SubDesc})";
							SqlHelper.AddWithValue(cm, $"@{CN_GeneralClass}", SqlDbType.VarChar, GENERALCLASS_SIZE, EvalSqlString(false, true, GeneralClass));
							SqlHelper.AddWithValue(cm, $"@{CN_SubClass}", SqlDbType.VarChar, SUBCLASS_SIZE, EvalSqlString(false, true, SubClass));
							SqlHelper.AddWithValue(cm, $"@{CN_GeneralDesc}", SqlDbType.VarChar, GENERALDESC_SIZE, EvalSqlString(false, true, GeneralDesc));
							SqlHelper.AddWithValue(cm, $"@{CN_SubDesc}", SqlDbType.VarChar, SUBDESC_SIZE, EvalSqlString(false, true, SubDesc));

							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cm);
							orl.AddResult("Save", result);
							if (!result.IsError)
							{
								// The identity returned by the insert becomes the key, which makes
								// ExistsInDatabase true before Refresh reads the row back.
								SeqNum = result.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception is thrown before orl is assigned, a list is created here to
				// carry it.
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", ex);
			}

			return orl;
		}

		/// <summary>
		/// This method will refresh the data in the object from the copy in the database.
		/// This method requires the primary key to be populated with valid data.
		/// </summary>
		public override bool Refresh()
		{
			bool ret = false;

			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = BASE_QUERY + $"WHERE [{CN_SeqNum}]=@{CN_SeqNum}";
					SqlHelper.AddWithValue(cm, $"@{CN_SeqNum}", SeqNum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						// When no row has this key the object is left unchanged and false is
						// returned.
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
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// This method returns a new object from the database.
		/// </summary>
		public static EC_MaterClassList Get(int SeqNum)
		{
			EC_MaterClassList ec_materclasslist = null;

			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = BASE_QUERY + $"WHERE [{CN_SeqNum}]=@{CN_SeqNum}";
					SqlHelper.AddWithValue(cm, $"@{CN_SeqNum}", SeqNum);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						// Returns null both when no row matches and when the query throws.
						if (rs.Read()) ec_materclasslist = new EC_MaterClassList(rs);
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				ec_materclasslist = null;
			}

			return ec_materclasslist;
		}

		/// <summary>
		/// This method returns a list of new objects from the database.
		/// </summary>
		public static List<EC_MaterClassList> Get(List<int> SeqNum)
		{
			List<EC_MaterClassList> ec_materclasslist_list = new List<EC_MaterClassList>();

			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					cm.CommandText = BASE_QUERY + $"WHERE ";
					// The key list is expanded into an IN clause; rows come back in database
					// order, and keys with no row are simply absent.
					SqlHelper.AddSqlInClause(cm, "@Param", $"[{CN_SeqNum}]", SeqNum, false, false);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						while (rs.Read()) ec_materclasslist_list.Add(new EC_MaterClassList(rs));
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// On any error an empty list is returned, so a failure looks the same as no
				// matches.
				ec_materclasslist_list = new List<EC_MaterClassList>();
			}

			return ec_materclasslist_list;
		}

		/// <summary>
		/// Discards unsaved edits by restoring every property from the values last loaded or saved.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			GeneralClass = _generalClass;
			SubClass = _subClass;
			GeneralDesc = _generalDesc;
			SubDesc = _subDesc;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// This method delete the row in the database corresponding to the primary key of
		/// this instance. This method requires the primary key to be populated with valid data.
		/// IMPORTANT: If skipValidation is not set to true, you MUST embed this method in a using block to dispose of the generated
		/// OperationalResponseList object that contains validation information.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;

			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dv = GetDataValidator();
						orl.Validation = dv.Validate(ModelOperation.Delete);
					}

					if (!orl.IsError)
					{
						cm.CommandText = $"DELETE FROM [dbo].[{TABLE}] WHERE [{CN_SeqNum}]=@{CN_SeqNum}";
						SqlHelper.AddWithValue(cm, $"@{CN_SeqNum}", SeqNum);
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cm);
						orl.AddResult("Delete", result);
						// PostDelete runs whether or not the delete reported an error.
						PostDelete(orl);

						if (!result.IsError)
						{
							// After a successful delete the key is cleared so a later Save inserts
							// the record again; the class and description fields are kept for that
							// purpose.
							SeqNum = _seqNum = 0;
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
				orl.AddResult("Delete", ex);
			}

			return orl;
		}

		#endregion

		public override string ToString()
		{
			return "EC_MaterClassList";
		}

		public override bool Equals(Object obj)
		{
			// Equality rests on SeqNum alone, so all unsaved instances, whose SeqNum is 0, compare
			// equal to each other.
			return obj != null && obj is EC_MaterClassList && ((EC_MaterClassList)obj).SeqNum == SeqNum;

		}

		/// <summary>
		/// Must stay consistent with Equals, which compares SeqNum only.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
	}
}
