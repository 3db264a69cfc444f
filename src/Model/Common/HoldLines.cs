using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{


	/// <summary>
	///		Represents row in HoldLines table of database, and allows for all basic CRUD operations
	/// </summary>
	public class HoldLines : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(HoldLines).FullName);

		/// <summary>
		///		The name of the database table that these HoldLines objects are persisted to
		/// </summary>
		public static readonly string TABLE = "HoldLines";

		/// <summary>
		///		The name of the SeqNum column
		/// </summary>
		public static readonly string CN_SeqNum = "SeqNum";

		/// <summary>
		///		The name of the HoldSeqNum column
		/// </summary>
		public static readonly string CN_HoldSeqNum = "HoldSeqNum";

		/// <summary>
		///		The name of the ActionID column
		/// </summary>
		public static readonly string CN_ActionID = "ActionID";

		/// <summary>
		///		The name of the InsertedBy column
		/// </summary>
		public static readonly string CN_InsertedBy = "InsertedBy";

		/// <summary>
		///		The name of the InsertedDateTime column
		/// </summary>
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		/// <summary>
		///		The name of the LastChangedBy column
		/// </summary>
		public static readonly string CN_LastChangedBy = "LastChangedBy";

		/// <summary>
		///		The name of the LastChangedDateTime column
		/// </summary>
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		///		Constant containing the max character size of the InsertedBy column
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;

		/// <summary>
		///		Constant containing the max character size of the LastChangedBy column
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		///		The base select query used to read rows of this table
		/// </summary>
		internal static string BASE_QUERY = "SELECT [HoldLines].[SeqNum],[HoldLines].[HoldSeqNum],[HoldLines].[ActionID],[HoldLines].[InsertedBy],[HoldLines].[InsertedDateTime],[HoldLines].[LastChangedBy],[HoldLines].[LastChangedDateTime] FROM [dbo].[HoldLines] WITH(NOLOCK) ";

		/// <summary>
		/// Snapshot of the values as last loaded or saved. Save compares the properties with these
		/// to choose the UPDATE columns, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private int _holdSeqNum;
		private int _actionID;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		///		Default constructor
		/// </summary>
		public HoldLines()
			: base()
		{
			// Property and snapshot start equal, so a new instance has no pending changes. SeqNum
			// 0 marks it as not yet inserted.
			SeqNum = _seqNum = 0;
			HoldSeqNum = _holdSeqNum = 0;
			ActionID = _actionID = 0;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);

		}

		/// <summary>
		/// Copy constructor.  Creates a new instance which we be a shallow copy of the
		/// holdlines that is passed in.
		/// </summary>
		/// <param name="holdlines">The holdlines we are copying.</param>
		/// <param name="clearPrimaryKey">True to clear the primary key when doing the copy, otherwise we will also copy the primary key</param>
		public HoldLines(HoldLines holdlines, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults set by this().
			if (holdlines != null)
			{
				// With the default clearPrimaryKey the copy keeps SeqNum 0, so saving it inserts a
				// new row rather than updating the source row.
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = holdlines.SeqNum;
				}
				HoldSeqNum = _holdSeqNum = holdlines.HoldSeqNum;
				ActionID = _actionID = holdlines.ActionID;
				InsertedBy = _insertedBy = holdlines.InsertedBy;
				InsertedDateTime = _insertedDateTime = holdlines.InsertedDateTime;
				LastChangedBy = _lastChangedBy = holdlines.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = holdlines.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		///		Generates a new instance of this class populated from the provided SqlDataReader.  The SqlDataReader is assumed to
		///		contain properly named columns of data with which to populate this instance.
		/// </summary>
		/// <param name="rs">A SqlDataReader containing one record of HoldLines data from which to populate this instance</param>
		internal HoldLines(SqlDataReader rs)
			: this()
		{
			this.Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		///		Initializes the local values from the provided SqlDataReader.  The SqlDataReader is assumed to
		///		contain properly named columns of data with which to populate this instance.
		/// </summary>
		/// <param name="rs">A SqlDataReader containing HoldLines data from which to populate this instance</param>
		private void Init(SqlDataReader rs)
		{
			// Ordinals follow the column order of BASE_QUERY, so the two must change together.
			// InsertedBy and LastChangedBy are read with GetString, so those columns must not be
			// NULL. Each value goes to both the property and the snapshot, which leaves no pending
			// changes.
			SeqNum = _seqNum = rs.GetInt32(0);
			HoldSeqNum = _holdSeqNum = rs.GetInt32(1);
			ActionID = _actionID = rs.GetInt32(2);
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		/// <summary>
		///		Assigns values from a given HoldLines instance to the current instance, while
		///		overriding all values (except for the SeqNum) on the current instance with the values on 
		///		the params instance.  This allows for partial
		///		instances to be populated, which is used during the duplicate record resovler.
		/// </summary>
		/// <param name="holdlines">HoldLines instance containing the values to be merged into the current instance</param>
		public void Merge(HoldLines holdlines)
		{
			if (holdlines != null)
			{
				// Merge sets only the properties, not the snapshot, so merged HoldSeqNum and
				// ActionID count as changes on the next Save. SeqNum is kept, and AddOnInit(false)
				// runs even when the argument is null.
				HoldSeqNum = holdlines.HoldSeqNum;
				ActionID = holdlines.ActionID;
				InsertedBy = holdlines.InsertedBy;
				InsertedDateTime = holdlines.InsertedDateTime;
				LastChangedBy = holdlines.LastChangedBy;
				LastChangedDateTime = holdlines.LastChangedDateTime;
			}
			AddOnInit(false);
		}



		/// <summary>
		///		The SeqNum is a 1 up number that increments by 1 for each HoldLines created within the database.  It is the primary key of the HoldLines table.
		/// </summary>
		public int SeqNum { get; internal set; }

		/// <summary>
		///		Holds.SeqNum
		/// </summary>
		public int HoldSeqNum { get; set; }

		/// <summary>
		///		Actions.ActionID
		/// </summary>
		public int ActionID { get; set; }

		/// <summary>
		///		The InsertedBy field is a human-readable text field that indicates which operator created the data in the 
		///		database.  This value is automatically set when the record is created, and cannot be modified.
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		///		The InsertedDateTime field contains the Date and Time that the data was added to the database.  This field
		///		is automatically populated with the current Date and Time the record is created, and cannot be modified.
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		///		The LastChangedBy field is a human-readable text field that indicates which operator last modified the data in the 
		///		database.  This value is automatically set each time the record is saved, and cannot be modified.
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		///		The LastChangedDateTime field contains the Date and Time that the data was last modified within the database.  This field
		///		is automatically populated with the current Date and Time each time the record is saved, and cannot be modified by the client.
		///		It is worthy to note that this value is checked to prevent the data from being written to the database if the value in
		///		the database has been changed since the time the object was instantiated.  In this way, the library manages
		///		concurrency violations by preventing changes from being made to data that the operator is viewing after another
		///		operator has changed the same data.
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }



		/// <summary>
		///		Returns 'true' if this object has been persisted to the database (i.e. has been inserted), false otherwise
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// SeqNum 0 is the marker for an unsaved row. Delete resets it to 0.
				return SeqNum != 0;
			}
		}

		/// <summary>
		///		Returns true if this object has not yet been persisted to the DB (i.e. if the object represents a new row that needs to be inserted someday)
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return (!ExistsInDatabase);
			}
		}





		/// <summary>
		///		Returns a user friendly text 'identity' for this instance.  Used in logging.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		/// <summary>
		///		Returns the user friendly text name for the table that this class maps to.  Used in logging.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return HoldLines.TABLE;
			}
		}


		/// <summary>
		/// 	Saves the data in this instance
		/// </summary>
		/// <param name="skipValidation">True to skip validation, false otherwise</param>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList myResults = null;
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						myResults = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, and it runs even when validation is
						// skipped.
						PreSave(myResults, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							myResults.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!myResults.IsError)
						{

							// update existing row
							bool first = true;
							bool needToUpdate = false;
							s.CommandText = "UPDATE " + "[dbo].[HoldLines]" + " SET ";
							// Each column is compared with the snapshot from the last load, and
							// only changed columns are written. The first flag starts true,
							// meaning no column has been added yet. The first column clears it so
							// that later columns get a leading comma. With both changed, the text
							// becomes "SET [HoldSeqNum]=@HoldSeqNum,[ActionID]=@ActionID".
							if (this.HoldSeqNum != _holdSeqNum) {
								s.CommandText += ((!first) ? "," : "") + "[HoldSeqNum]=@HoldSeqNum";
								SqlHelper.AddWithValue(s, "@HoldSeqNum", this.HoldSeqNum);
								needToUpdate = true;
								first = false;
							}
							if (this.ActionID != _actionID) {
								s.CommandText += ((!first) ? "," : "") + "[ActionID]=@ActionID";
								SqlHelper.AddWithValue(s, "@ActionID", this.ActionID);
								needToUpdate = true;
								first = false;
							}

							s.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
							// Optimistic concurrency: the update only matches the row if its
							// LastChangedDateTime still equals the value read last. A null
							// timestamp needs IS NULL, because under the default ANSI_NULLS
							// setting "= NULL" never matches, so the row would never be found.
							if (this.LastChangedDateTime == null) {
								s.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								s.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(s, "@LastChangedDateTime", ((DateTime)this.LastChangedDateTime));
							}

							// When nothing changed, the built statement is dropped without a round
							// trip to the database. PostSave still runs either way.
							if (needToUpdate)
							{
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting(s, 1);
								myResults.AddResult("Save", r);
								// After a successful update the row is re-read. This resets the
								// snapshot fields to the saved values and picks up the audit
								// columns, including whatever LastChangedDateTime the row now
								// carries, which the next update's WHERE clause must match.
								if (!r.IsError)
								{
									// fetch the row after the update - to make sure dates an such are all the same
									Refresh();
								}
							}
							PostSave(myResults, skipValidation);
						}
					}
					else
					{
						myResults = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(myResults, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							myResults.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!myResults.IsError)
						{
							// Insert a new row
							s.CommandText = @"INSERT INTO [dbo].[HoldLines] ([HoldSeqNum],[ActionID]) VALUES (@HoldSeqNum,@ActionID)";
							// Only the two data columns are inserted. The audit columns are left
							// to the database and come back through Refresh.
							SqlHelper.AddWithValue(s, "@HoldSeqNum", this.HoldSeqNum);
							SqlHelper.AddWithValue(s, "@ActionID", this.ActionID);

							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(s);
							myResults.AddResult("Save", r);
							if (!r.IsError)
							{
								// The identity must be stored before the re-read, because Refresh
								// looks the row up by SeqNum. It also makes ExistsInDatabase true,
								// so the next Save updates instead of inserting.
								this.SeqNum = r.Identity;
								// fetch the row after the insert - to make sure dates and such are all the same
								Refresh();
							}
							PostSave(myResults, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Failures are logged and recorded in the results instead of being thrown.
				LOG.Error(e);
				if (myResults == null) myResults = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				myResults.AddResult("Save", e);
			}
			return myResults;
		}


		/// <summary>
		///		Refreshes this instance from the database using the primary key
		/// </summary>
		/// <returns>Returns true if the refresh succeeded, false if the primary key was not found (indicating this record has been deleted)</returns>
		public override bool Refresh()
		{
			bool ok = false;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					s.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
					using (SqlDataReader rs = s.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							ok = true;
						}
					}	
				}
			}
			catch (Exception e)
			{
				// Returns false both when the row is gone and when the read fails. In either case
				// the instance keeps its current values.
				LOG.Error(e);
				ok = false;
			}
			return ok;
		}


		/// <summary>
		///		Returns the instance of HoldLines from the database matching the given unique parameters.
		///		Is not cached, and therefore will query the DB with every invocation.  Returns null if the DB read fails.
		/// </summary>
		/// <param name="SeqNum"></param>
		/// <returns>The requested HoldLines instance from the database, or null if the DB read failed</returns>
		public static HoldLines Get(int SeqNum)
		{
			HoldLines ret = null;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					s.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(s, "@SeqNum", SeqNum);
					using (SqlDataReader rs = s.ExecuteReader())
					{
						if (rs.Read())
						{
							ret = new HoldLines(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				// A read error also yields null, so null does not prove the row is missing.
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		///		Returns the instances of HoldLines from the database matching the given unique parameters.
		///		Is not cached, and therefore will query the DB with every invocation.  Any items not found in the DB
		///		are ignored, and therefore may not be found in the result.
		/// </summary>
		/// <param name="SeqNum"></param>
		/// <returns>The requested HoldLines instances from the database that matched the given parameters</returns>
		public static List<HoldLines> Get(List<int> SeqNum)
		{
			List<HoldLines> ret = new List<HoldLines>();
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					s.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(s, "@Param", "[SeqNum]", SeqNum, false,false);
					using (SqlDataReader rs = s.ExecuteReader())
					{
						while (rs.Read())
						{
							ret.Add(new HoldLines(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				// On error any rows already read are dropped and an empty list is returned, so
				// callers cannot tell a failure from no matches. With no ORDER BY, the result
				// order is not tied to the input order.
				LOG.Error(e);
				ret = new List<HoldLines>();
			}
			return ret;
		}


		/// <summary>
		///		Resets this objects values back to their original state as of the last time this object was populated from the database.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards all edits made since the last load or save.
			SeqNum = _seqNum;
			HoldSeqNum = _holdSeqNum;
			ActionID = _actionID;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}


		/// <summary>
		///		Deletes the instance of HoldLines from the table that corresponds to the values in this instance.  Returns the results
		///		of the operation.  If the delete succeeded, then any decendant data that has cascading delete relations defined in the database was deleted, and this instance
		///		has become invalid and should no longer be used.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList myResults = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;
			try
			{
				using (SqlCommand s = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						myResults.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!myResults.IsError)
					{
						s.CommandText = "DELETE FROM " + "[dbo].[HoldLines]" + " WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(s, "@SeqNum", this.SeqNum);
						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting(s);
						myResults.AddResult("Delete", r);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(myResults);
						if (!r.IsError)
						{
							// On success the key and audit values are cleared in both property and
							// snapshot, so ExistsInDatabase turns false. HoldSeqNum and ActionID
							// are kept, so a later Save would insert a new row with them.
							this.SeqNum = _seqNum = 0;
							this._insertedBy = this.InsertedBy = "";
							this._insertedDateTime = this.InsertedDateTime = null;
							this._lastChangedBy = this.LastChangedBy = "";
							this._lastChangedDateTime = this.LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				myResults.AddResult("Delete", e);
			}
			return myResults;
		}






		/// <summary>
		///		Returns a string representation of the object.  This can be overridden to provide a more 'user facing' name of the object, which
		///		can be used by controls and in other cases to display the text of this object.  Implementors should override this to provide
		///		a better 'long description' of the item in the list, as this description may be used in text boxes and other information 
		///		complete areas of the UX.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			return "HoldLines";
		}

		/// <summary>
		///		Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// Equality and the hash use SeqNum only. All unsaved instances (SeqNum 0) are
			// therefore equal, and the hash changes when an insert assigns the key. An instance
			// kept in a hash set across Save can no longer be found there.
			return (obj != null && obj is HoldLines && ((HoldLines)obj).SeqNum == this.SeqNum);
		}

		/// <summary>
		///		Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}



	}

}
