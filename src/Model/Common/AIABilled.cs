/*
 * Maps rows of the AIABilled table to objects and writes them back. Each instance keeps two copies
 * of its columns: public properties that callers change, and private fields holding the values as
 * they were last constructed, copied or read from the database. Save compares the two sets so that
 * an UPDATE sends only changed columns, and it matches the row on both key and
 * LastChangedDateTime. Inserts take their key from MAX+1 on the table. After a successful write,
 * Refresh reads the row back through BASE_QUERY and Init, which resets both copies.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using NLog;

namespace Zenlavo.Model.Common
{
	public class AIABilled : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(AIABilled).FullName);

		public static readonly String TABLE = "AIABilled";

		public static readonly String CN_HEADERSEQNUM = "HEADERSEQNUM";
		public static readonly String CN_AIASEQNUM = "AIASEQNUM";
		public static readonly String CN_BILLINGGROUPNUMBER = "BILLINGGROUPNUMBER";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Snapshot of the last constructed, copied or loaded values. Save builds its SET clause
		/// from differences against these fields, and ResetFromCached restores the properties from
		/// them.
		/// </summary>
		private int _hEADERSEQNUM;
		private int _aIASEQNUM;
		private int? _bILLINGGROUPNUMBER;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// A key of 0 means the row has not been stored yet, so Save inserts instead of updating.
		/// </summary>
		public override bool ExistsInDatabase { get { return HEADERSEQNUM != 0; } }

		protected override object GetNextIdentity()
		{
			using (SqlCommand command = DbLogon.SqlCommand)
			{
				// On an empty table MAX over no rows is NULL, so the SQL itself yields NULL rather
				// than 1.
				command.CommandText = "SELECT MAX([HEADERSEQNUM])+1 FROM [dbo].[AIABilled] WITH(NOLOCK)";
				return SqlHelper.ExecuteScalar<int>(command, 1);
			}
		}

		/// <summary>
		/// Runs the query on its own command and swallows any exception, so false means either that
		/// no matching row exists or that the query failed.
		/// </summary>
		public static bool GetCount(int headerSeqnum, int groupHeaderSeqnum)
		{
			bool retval = false;
			try
			{ 
				using (SqlCommand command = DbLogon.SqlCommand)
					retval = GetCount(command, headerSeqnum, groupHeaderSeqnum);
			}
			catch (Exception)
			{
			}
			return retval;
		}

		/// <summary>
		/// Clears the parameters first so a command reused from an earlier query can be passed in.
		/// Returns true when at least one row has the given BillingGroupNumber and HeaderSeqNum.
		/// Exceptions reach the caller.
		/// </summary>
		public static bool GetCount(SqlCommand command, int headerSeqnum, int groupHeaderSeqnum)
		{
			bool retval = false;
			
			command.Parameters.Clear();
			command.CommandText = " Select Count(*) From AIABilled With (NoLock) Where BillingGroupNumber = @P1 And HeaderSeqNum = @P2 ";
			SqlHelper.AddWithValue(command, "@P1", groupHeaderSeqnum);
			SqlHelper.AddWithValue(command, "@P2", headerSeqnum);
			using (SqlDataReader rs = SqlHelper.ExecuteReader(command))
				if (rs.Read())
					if(rs.GetInt32(0) > 0)
						retval = true;
			return retval;
		}
		
		/**
		 * Constructor with default values
		 */
		public AIABilled()
		{
			// Each property and its cached field get the same default, so a new object has no
			// pending differences. Its key of 0 marks it for insert.
			HEADERSEQNUM = _hEADERSEQNUM = 0;
			AIASEQNUM = _aIASEQNUM = 0;
			BILLINGGROUPNUMBER = _bILLINGGROUPNUMBER = null;
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/**
		 * Copy Constructor
		 */
		public AIABilled(AIABilled aiabilled, bool clearPrimaryKey=true)
			: this()
		{
			if (aiabilled != null)
            {
				// By default the key stays 0, so saving the copy inserts a new row; passing false
				// keeps the source's key. The cached fields take the source's current property
				// values, so edits not yet saved on the source count as already stored in the
				// copy.
				if(!clearPrimaryKey) HEADERSEQNUM = _hEADERSEQNUM = aiabilled.HEADERSEQNUM;
				AIASEQNUM = _aIASEQNUM = aiabilled.AIASEQNUM;
				BILLINGGROUPNUMBER = _bILLINGGROUPNUMBER = aiabilled.BILLINGGROUPNUMBER;
				InsertedBy = _insertedBy = aiabilled.InsertedBy;
				InsertedDateTime = _insertedDateTime = aiabilled.InsertedDateTime;
				LastChangedBy = _lastChangedBy = aiabilled.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = aiabilled.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/**
		 * SqlDataReader instantiation
		 * @param rs SqlDataReader
		 */
		internal AIABilled(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/**
		 * Initialize from SqlDataReader
		 * @param rs SqlDataReader
		 */
		void Init(SqlDataReader rs)
		{
			// Ordinals 0 to 6 follow the column order of BASE_QUERY, so changing either one
			// requires changing the other. Nullable columns 2, 4 and 6 go through the nullable
			// helpers.
			HEADERSEQNUM = _hEADERSEQNUM = rs.GetInt32(0);
			AIASEQNUM = _aIASEQNUM = rs.GetInt32(1);
			BILLINGGROUPNUMBER = _bILLINGGROUPNUMBER = SqlHelper.GetNullableInt(rs, 2);
			InsertedBy = _insertedBy = rs.GetString(3).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			LastChangedBy = _lastChangedBy = rs.GetString(5).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		}

		/**
		 * Merge with the specified AIABilled
		 * @param aiabilled
		 */
		public void Merge(AIABilled aiabilled)
		{
			// Copies every column except the key into the properties only. The cached fields keep
			// their old values, so the merged values show up as changes on the next Save.
			if (aiabilled != null)
			{
				AIASEQNUM = aiabilled.AIASEQNUM;
				BILLINGGROUPNUMBER = aiabilled.BILLINGGROUPNUMBER;
				InsertedBy = aiabilled.InsertedBy;
				InsertedDateTime = aiabilled.InsertedDateTime;
				LastChangedBy = aiabilled.LastChangedBy;
				LastChangedDateTime = aiabilled.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		
		/**
		 * Properties accessors/mutators
		 */
		public int HEADERSEQNUM { get; internal set; }
		/// <summary>
		/// Only AIASEQNUM and BILLINGGROUPNUMBER are written by Save; the audit columns are only
		/// ever read from the database.
		/// </summary>
		public int AIASEQNUM { get; set; }
		public int? BILLINGGROUPNUMBER { get; set; }
		public String InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public String LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		public override bool IsInsert 
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return HEADERSEQNUM.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		/**
		 * Insert or Update the database
		 */
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opList = null;
			IDataValidator validator = null;
			try
			{ 
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						opList = new OperationResponseList(ModelOperation.Update, skipValidation,this);
						PreSave(opList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opList.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!opList.IsError)
						{
							// first decides whether a comma goes before each assignment. For
							// example, if only BILLINGGROUPNUMBER changed from null to 5, the text
							// becomes "UPDATE [dbo].[AIABilled] SET
							// [BILLINGGROUPNUMBER]=@BILLINGGROUPNUMBER WHERE
							// [HEADERSEQNUM]=@HEADERSEQNUM AND ...".
							bool first = true;
							bool reallyNeedToUpdate = false;
							// Prepare the UPDATE statement
							command.CommandText = "UPDATE [dbo].[AIABilled] SET ";
							if (AIASEQNUM != _aIASEQNUM)
							{
								command.CommandText += (!first?",":"") + "[AIASEQNUM]=@AIASEQNUM";
								SqlHelper.AddWithValue(command, "@AIASEQNUM", AIASEQNUM);
								reallyNeedToUpdate = true;
								first = false;
							}
							if (BILLINGGROUPNUMBER != _bILLINGGROUPNUMBER)
							{
								command.CommandText += (!first?",":"") + "[BILLINGGROUPNUMBER]=@BILLINGGROUPNUMBER";
								SqlHelper.AddWithValue(command, "@BILLINGGROUPNUMBER", BILLINGGROUPNUMBER);
								reallyNeedToUpdate = true;
								first = false;
							}
							command.CommandText += " WHERE [HEADERSEQNUM]=@HEADERSEQNUM "; SqlHelper.AddWithValue(command, "@HEADERSEQNUM", HEADERSEQNUM);
							// The row must still carry the LastChangedDateTime this object last
							// read, so a row changed elsewhere since then matches nothing. A NULL
							// needs IS NULL because "= NULL" never matches in SQL.
							if (LastChangedDateTime == null) command.CommandText += "AND [LastChangedDateTime] IS NULL";
							else { command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(command, "@LastChangedDateTime", LastChangedDateTime.Value); }


							// Execute the UPDATE statement
							if (reallyNeedToUpdate)
							{
								// Reached only when some column changed. If nothing changed, no
								// statement is sent, but PostSave still runs.
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								opList.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloading sets the cached fields to the stored values, so a
									// second Save with no further edits sends nothing.
									Refresh();
								}
							}
							PostSave(opList, skipValidation);
						}
					}
					else
					{
						opList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(opList, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!opList.IsError)
						{
							// Prepare the INSERT statement
							command.CommandText = "INSERT INTO [dbo].[AIABilled] ([HEADERSEQNUM],[AIASEQNUM],[BILLINGGROUPNUMBER]) VALUES (@HEADERSEQNUM,@AIASEQNUM,@BILLINGGROUPNUMBER)";
							// The key is fetched just before the insert, not when the object is
							// built.
							HEADERSEQNUM = (int)GetNextIdentity(); SqlHelper.AddWithValue(command, "@HEADERSEQNUM", HEADERSEQNUM);
							SqlHelper.AddWithValue(command, "@AIASEQNUM", AIASEQNUM);
							SqlHelper.AddWithValue(command, "@BILLINGGROUPNUMBER", BILLINGGROUPNUMBER);

							// Execute the INSERT statement
							SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(command);
							opList.AddResult("Save", response);
							if (!response.IsError)
							{
								Refresh();
							}
							else
							{
								// On failure the key goes back to its cached value, 0 for a new
								// object, so ExistsInDatabase stays false and a retry fetches a
								// fresh key.
								HEADERSEQNUM = _hEADERSEQNUM;
							}

							PostSave(opList, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception happens before opList is assigned, a list is created here to
				// carry the error.
				if (opList == null) opList = new OperationResponseList(IsInsert ? ModelOperation.Insert : ModelOperation.Update, skipValidation, this);
				opList.AddResult("Save", e);
			}
			return opList;
		}

		/**
		 * Populate this database object from the database
		 */
		public override bool Refresh()
		{
			// Returns false when no row has the current key or when the query fails. If no row is
			// found, the object keeps its values.
			bool retval = false;
			try
			{ 
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [HEADERSEQNUM]=@HEADERSEQNUM";
					SqlHelper.AddWithValue(command, "@HEADERSEQNUM", HEADERSEQNUM);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							retval = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retval = false;
			}
			return retval;
		}

		/// <summary>
		/// Returns null both when the key is absent and when the query throws.
		/// </summary>
		public static AIABilled Get(int HEADERSEQNUM)
		{
			AIABilled retval = null;
			try
			{ 
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE [HEADERSEQNUM]=@HEADERSEQNUM";
					SqlHelper.AddWithValue(command, "@HEADERSEQNUM", HEADERSEQNUM);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							retval = new AIABilled(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retval = null;
			}
			return retval;
		}

		/// <summary>
		/// Any exception yields an empty list, never a partly filled one.
		/// </summary>
		public static List<AIABilled> Get(List<int> HEADERSEQNUM)
		{
			List<AIABilled> retval = new List<AIABilled>();
			try
			{ 
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(command, "@Param", "[HEADERSEQNUM]", HEADERSEQNUM, false, false);
					using (SqlDataReader rs = command.ExecuteReader())
					{
						while (rs.Read())
						{
							retval.Add(new AIABilled(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				retval = new List<AIABilled>();
			}
			return retval;
		}

		/**
		 * Reset any changes since construction
		 */
		public void ResetFromCached()
		{
			// Undoes every edit since the last construct, copy, load or successful save, including
			// changes to the key.
			HEADERSEQNUM = _hEADERSEQNUM;
			AIASEQNUM = _aIASEQNUM;
			BILLINGGROUPNUMBER = _bILLINGGROUPNUMBER;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
							
		/**
		 * Delete from the database
		 */
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList opList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand command = DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						opList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if(!opList.IsError)
					{
						// Prepare the DELETE statement
						command.CommandText = "DELETE FROM [dbo].[AIABilled] WHERE [HEADERSEQNUM]=@HEADERSEQNUM"; SqlHelper.AddWithValue(command, "@HEADERSEQNUM", HEADERSEQNUM);
			
						// Execute the DELETE statement
						SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						opList.AddResult("Delete", response);

						// PostDelete runs whether or not the DELETE reported an error.
						PostDelete(opList);
			
						if(!response.IsError)
						{
							// After a successful delete the key and audit columns return to their
							// defaults in both copies, so the object reads as new. AIASEQNUM and
							// BILLINGGROUPNUMBER are kept, so a later Save inserts them as a new
							// row.
							HEADERSEQNUM = _hEADERSEQNUM = 0;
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
				opList.AddResult("Delete", e);
			}
			return opList;
		}

		/**
		 * Stringify the table name
		 */
		public override String ToString()
		{
			return "AIABilled";
		}

		/**
		 * Compare on the primary key
		 */
		public override bool Equals(object obj)
		{
			// Compares only the key, so two objects that have never been saved both hold 0 and
			// count as equal.
			return obj != null && obj is AIABilled && ((AIABilled) obj).HEADERSEQNUM == HEADERSEQNUM;
		}

		/**
		 * Implement GetHashCode()
		 */
		public override int GetHashCode()
		{
			return HEADERSEQNUM.GetHashCode();
		}

		/// <summary>
		/// The trailing space lets callers append "WHERE ..." directly. The column order here fixes
		/// the ordinals used by Init.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [AIABilled].[HEADERSEQNUM],[AIABilled].[AIASEQNUM],[AIABilled].[BILLINGGROUPNUMBER],[AIABilled].[InsertedBy],[AIABilled].[InsertedDateTime],[AIABilled].[LastChangedBy],[AIABilled].[LastChangedDateTime] FROM [dbo].[AIABilled] WITH(NOLOCK) ";
	}
}
