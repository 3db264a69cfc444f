/*
 * Maps one row of the XCRWCAP table (crew name, material type, skill level, daily limit, daily
 * jobs and audit columns) to an object, and reads, inserts, updates and deletes that row with
 * ADO.NET commands. Each instance keeps two copies of its values: the public properties hold
 * edits, and the private fields hold a snapshot taken when the object was built, loaded or
 * refreshed. Save compares the two copies to build an UPDATE that sets only the changed columns,
 * then calls Refresh, which reloads both copies from the row. A non-zero CrewCapID decides whether
 * Save updates or inserts. The static Get overloads load rows by key, key list, crew, or crew and
 * material, and CreateCrewCapacities inserts a row for each material type a crew does not yet
 * have.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Row model whose key, CrewCapID, comes from the database identity on insert; a key of zero
	/// means the row has not been stored yet.
	/// </summary>
	public class XCRWCAP : AbstractModel
	{
		#region Fields
		/// <summary>
		/// Every catch block in the class logs the exception here and reports the failure through
		/// its return value instead of rethrowing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(XCRWCAP).FullName);
		
		/// <summary>
		/// Also serves as DefaultFriendlyName and as the target named in the result lists created
		/// by CreateCrewCapacities.
		/// </summary>
		public static readonly string TABLE = "XCRWCAP";
		public static readonly string CN_CrewCapID = "CrewCapID";
		public static readonly string CN_CrewName = "CrewName";
		public static readonly string CN_MaterialType = "MaterialType";
		public static readonly string CN_SkillLevel = "SkillLevel";
		public static readonly string CN_DailyLimit = "DailyLimit";
		public static readonly string CN_DailyJobs = "DailyJobs";
		public static readonly string CN_Unused = "Unused";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		public static readonly int UNUSED_SIZE = 19;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// The column order fixes the ordinals Init reads (0 is CrewCapID, 10 is
		/// LastChangedDateTime), so reordering columns here means changing Init too. The trailing
		/// space lets callers append "WHERE ..." directly. WITH(NOLOCK) reads without shared locks,
		/// so a read can see uncommitted changes.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [XCRWCAP].[CrewCapID],[XCRWCAP].[CrewName],[XCRWCAP].[MaterialType],[XCRWCAP].[SkillLevel],[XCRWCAP].[DailyLimit],[XCRWCAP].[DailyJobs],[XCRWCAP].[Unused],[XCRWCAP].[InsertedBy],[XCRWCAP].[InsertedDateTime],[XCRWCAP].[LastChangedBy],[XCRWCAP].[LastChangedDateTime] FROM [dbo].[XCRWCAP] WITH(NOLOCK) ";

		#region - Backing Fields -
		/// <summary>
		/// These fields are a snapshot, not property storage: the properties are auto-properties,
		/// Save compares each property with its field, and ResetFromCached copies the fields back.
		/// </summary>
		private int _crewCapID;
		private string _crewName;
		private string _materialType;
		private string _skillLevel;
		private double _dailyLimit;
		private double _dailyJobs;
		private string _unused;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion
		#endregion

		#region Constructors

		/// <summary>
		/// Sets both the property and the snapshot for each column, so a new object starts with no
		/// pending differences.
		/// </summary>
		public XCRWCAP()
		{
			_crewCapID = this.CrewCapID = 0;
			_crewName = this.CrewName = "";
			_materialType = this.MaterialType = "";
			_skillLevel = this.SkillLevel = "";
			_dailyLimit = this.DailyLimit = 0D;
			_dailyJobs = this.DailyJobs = 0D;
			_unused = this.Unused = "";
			_insertedBy = this.InsertedBy = "";
			_insertedDateTime = this.InsertedDateTime = null;
			_lastChangedBy = this.LastChangedBy = "";
			_lastChangedDateTime = this.LastChangedDateTime = null;
			AddOnInit(true);
		}

		// Copy Constructor
		public XCRWCAP(XCRWCAP xcrwcap, bool clearPrimaryKey = true)
		  : this()
		{
			// With a null source, the object keeps the defaults from this() and AddOnInit(false)
			// is not called.
			if (xcrwcap != null)
			{
				// With the default clearPrimaryKey of true, the copy keeps CrewCapID 0, so saving
				// it inserts a new row instead of updating the source row; the audit values are
				// still copied.
				if (!clearPrimaryKey)
					_crewCapID = this.CrewCapID = xcrwcap.CrewCapID;
				_crewName = this.CrewName = xcrwcap.CrewName;
				_materialType = this.MaterialType = xcrwcap.MaterialType;
				_skillLevel = this.SkillLevel = xcrwcap.SkillLevel;
				_dailyLimit = this.DailyLimit = xcrwcap.DailyLimit;
				_dailyJobs = this.DailyJobs = xcrwcap.DailyJobs;
				_unused = this.Unused = xcrwcap.Unused;
				_insertedBy = this.InsertedBy = xcrwcap.InsertedBy;
				_insertedDateTime = this.InsertedDateTime = xcrwcap.InsertedDateTime;
				_lastChangedBy = this.LastChangedBy = xcrwcap.LastChangedBy;
				_lastChangedDateTime = this.LastChangedDateTime = xcrwcap.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		// SqlDataReader Constructor
		internal XCRWCAP(SqlDataReader rs)
		  : this()
		{
			// The reader must already be positioned on a row by Read(); Init only reads its
			// columns.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads by ordinal in BASE_QUERY order and writes both the snapshot and the properties, so
		/// right after a load no column counts as changed. GetString throws on a database NULL, so
		/// the string columns must hold values.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			_crewCapID = this.CrewCapID = rs.GetInt32(0);
			_crewName = this.CrewName = rs.GetString(1).EvalStringIgnoreTab();
			_materialType = this.MaterialType = rs.GetString(2).EvalStringIgnoreTab();
			_skillLevel = this.SkillLevel = rs.GetString(3).EvalStringIgnoreTab();
			_dailyLimit = this.DailyLimit = rs.GetDouble(4);
			_dailyJobs = this.DailyJobs = rs.GetDouble(5);
			_unused = this.Unused = rs.GetString(6).EvalStringIgnoreTab();
			_insertedBy = this.InsertedBy = rs.GetString(7).EvalStringIgnoreTab();
			_insertedDateTime = this.InsertedDateTime = rs.GetNullableDate(8);
			_lastChangedBy = this.LastChangedBy = rs.GetString(9).EvalStringIgnoreTab();
			_lastChangedDateTime = this.LastChangedDateTime = rs.GetNullableDate(10);
		}

		/// <summary>
		/// Copies only the properties, not the snapshot or the key. Saving a stored row afterwards
		/// writes every column that differs from this object's snapshot. The copied
		/// LastChangedDateTime also becomes the value the UPDATE's concurrency check matches
		/// against.
		/// </summary>
		public void Merge(XCRWCAP xcrwcap)
		{
			if (xcrwcap != null)
			{
				CrewName = xcrwcap.CrewName;
				MaterialType = xcrwcap.MaterialType;
				SkillLevel = xcrwcap.SkillLevel;
				DailyLimit = xcrwcap.DailyLimit;
				DailyJobs = xcrwcap.DailyJobs;
				Unused = xcrwcap.Unused;
				InsertedBy = xcrwcap.InsertedBy;
				InsertedDateTime = xcrwcap.InsertedDateTime;
				LastChangedBy = xcrwcap.LastChangedBy;
				LastChangedDateTime = xcrwcap.LastChangedDateTime;
			}
			AddOnInit(false);
		}
		#endregion

		#region Properties

		/// <summary>
		/// Set by Save from the inserted identity and reset to 0 by a successful Delete.
		/// </summary>
		public int CrewCapID { get; internal set; }

		public string CrewName { get; set; }

		public string MaterialType { get; set; }

		public string SkillLevel { get; set; }

		public double DailyLimit { get; set; }

		public double DailyJobs { get; set; }

		public string Unused { get; set; }

		/// <summary>
		/// The audit columns are never written by Save's INSERT or UPDATE; they change only when
		/// Refresh or Init reloads the row.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }


		/// <summary>
		/// Checks only for a non-zero key; the database is not queried.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return CrewCapID != 0; }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// Gives "0" for a row that has not been saved.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return CrewCapID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return XCRWCAP.TABLE;
			}
		}

		#endregion

		#region Base Method Implementations

		/// <summary>
		/// Picks UPDATE or INSERT through ExistsInDatabase. Runs PreSave, then validation unless
		/// skipped, and runs the SQL and PostSave only when no error has been recorded so far.
		/// Exceptions are logged and added to the returned list; they are never thrown to the
		/// caller.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList resultList = null;
			IDataValidator validator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{
						resultList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(operationResponseList: resultList, skipValidation: skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!resultList.IsError)
						{
							// first decides whether a comma goes before the next assignment;
							// hasChanges decides whether the command runs at all.
							bool first = true;
							bool hasChanges = false;

							cmd.CommandText = @"UPDATE [dbo].[XCRWCAP] SET ";
							// The comparison is against the snapshot, so a value that was edited
							// and then changed back counts as unchanged.
							if (CrewName != _crewName)
							{
								cmd.CommandText += (first ? "" : ",") + @"[CrewName]=@CrewName";
								// Strings are sent as fixed-length Char(30) and forced to upper
								// case, so the stored text can differ from the property until
								// Refresh reloads it.
								SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: CrewName));
								hasChanges = true;
								first = false;
							}
							if (MaterialType != _materialType)
							{
								cmd.CommandText += (first ? "" : ",") + @"[MaterialType]=@MaterialType";
								SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: MaterialType));
								hasChanges = true;
								first = false;
							}
							if (SkillLevel != _skillLevel)
							{
								cmd.CommandText += (first ? "" : ",") + @"[SkillLevel]=@SkillLevel";
								SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: SkillLevel));
								hasChanges = true;
								first = false;
							}
							// Doubles are compared exactly with !=, so any bit-level difference
							// counts as a change.
							if (DailyLimit != _dailyLimit)
							{
								cmd.CommandText += (first ? "" : ",") + @"[DailyLimit]=@DailyLimit";
								SqlHelper.AddWithValue(cmd, "@DailyLimit", DailyLimit);
								hasChanges = true;
								first = false;
							}
							if (DailyJobs != _dailyJobs)
							{
								cmd.CommandText += (first ? "" : ",") + @"[DailyJobs]=@DailyJobs";
								SqlHelper.AddWithValue(cmd, "@DailyJobs", DailyJobs);
								hasChanges = true;
								first = false;
							}
							if (Unused != _unused)
							{
								cmd.CommandText += (first ? "" : ",") + @"[Unused]=@Unused";
								SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: Unused));
								hasChanges = true;
								first = false;
							}
							// Added even when no column changed; in that case hasChanges stays
							// false and the command is never executed. Example with only
							// DailyLimit changed: "UPDATE [dbo].[XCRWCAP] SET
							// [DailyLimit]=@DailyLimit WHERE [CrewCapID]=@CrewCapID AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							cmd.CommandText += @" WHERE [CrewCapID]=@CrewCapID ";
							SqlHelper.AddWithValue(cmd, "@CrewCapID", CrewCapID);

							// Add concurrency control
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += @"AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += @"AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, no "Save" result is added, but PostSave still
							// runs below.
							if (hasChanges)
							{
								var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								resultList.AddResult("Save", response);
								if (!response.IsError)
								{
									// Reloads the properties and the snapshot, picking up the
									// upper-cased strings and any new audit values; the boolean
									// result is not checked.
									Refresh();
								}
							}
							PostSave(operationResponseList: resultList, skipValidation: skipValidation);
						}
					}
					else
					{
						resultList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(operationResponseList: resultList, skipValidation: skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							resultList.Validation = validator.Validate(ModelOperation.Insert);
						}
						if (!resultList.IsError)
						{
							// The key and the audit columns are left out, so the database supplies
							// them.
							cmd.CommandText = @"INSERT INTO [dbo].[XCRWCAP] ([CrewName],[MaterialType],[SkillLevel],[DailyLimit],[DailyJobs],[Unused]) VALUES (@CrewName,@MaterialType,@SkillLevel,@DailyLimit,@DailyJobs,@Unused)";
							SqlHelper.AddWithValue(cmd, "@CrewName", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: CrewName));
							SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: MaterialType));
							SqlHelper.AddWithValue(cmd, "@SkillLevel", SqlDbType.Char, 30, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: SkillLevel));
							SqlHelper.AddWithValue(cmd, "@DailyLimit", DailyLimit);
							SqlHelper.AddWithValue(cmd, "@DailyJobs", DailyJobs);
							SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, AbstractBaseModel.EvalSqlString(allowNull: false, forceUpperCase: true, value: Unused));

							var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							resultList.AddResult("Save", response);
							if (!response.IsError)
							{
								// The key must be set before Refresh, because Refresh looks the
								// row up by CrewCapID.
								CrewCapID = response.Identity;
								Refresh();
							}
							PostSave(operationResponseList: resultList, skipValidation: skipValidation);
						}
					}
				}
			}
			catch (Exception e) { LOG.Error(e); if (resultList == null) resultList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this); resultList.AddResult("Save", e); }
			// Never null here: the catch block creates a list when the failure came before one
			// existed.
			return resultList;
		}

		/// <summary>
		/// Looks the row up by the current CrewCapID. When no row is found the object keeps its
		/// values and the method returns false; an exception also returns false after being logged.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [CrewCapID]=@CrewCapID";
					SqlHelper.AddWithValue(cmd, "@CrewCapID", CrewCapID);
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
			catch (Exception e) { LOG.Error(e); found = false; }
			return found;
		}

		/// <summary>
		/// Returns null both when no row has the key and when the query fails.
		/// </summary>
		public static XCRWCAP Get(int CrewCapID)
		{
			XCRWCAP XCRWCAP = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [CrewCapID]=@CrewCapID";
					SqlHelper.AddWithValue(cmd, "@CrewCapID", CrewCapID);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							XCRWCAP = new XCRWCAP(rs);
						}
					}
				}
			}
			catch (Exception e) { LOG.Error(e); XCRWCAP = null; }
			return XCRWCAP;
		}

		/// <summary>
		/// AddSqlInClause supplies the IN condition and its parameters after "WHERE ". There is no
		/// ORDER BY, so rows come in database order, and any failure returns an empty list.
		/// </summary>
		public static List<XCRWCAP> Get(List<int> CrewCapID)
		{
			List<XCRWCAP> capacities = new List<XCRWCAP>();
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[CrewCapID]", CrewCapID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							capacities.Add(new XCRWCAP(rs));
						}
					}
				}
			}
			catch (Exception e) { LOG.Error(e); capacities = new List<XCRWCAP>(); }
			return capacities;
		}

		/// <summary>
		/// Rows are ordered by MaterialType. On an exception the list is not cleared, so rows
		/// already read are still returned.
		/// </summary>
		public static List<XCRWCAP> Get(string inCrewName)
		{
			List<XCRWCAP> capacities = new List<XCRWCAP>();

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [CrewName]=@CrewName ORDER BY [MaterialType]";
					SqlHelper.AddWithValue(cmd, "@CrewName", inCrewName);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							capacities.Add(new XCRWCAP(rs));
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return capacities;
		}

		/// <summary>
		/// If several rows match, each one read overwrites the last, so the last row read is
		/// returned; null when none match or the query fails.
		/// </summary>
		public static XCRWCAP Get(string inCrewName, string inMaterialType)
		{
			XCRWCAP capacity = null;

			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [CrewName]=@CrewName AND [MaterialType] = @MaterialType";
					SqlHelper.AddWithValue(cmd, "@CrewName", inCrewName);
					SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
							capacity = new XCRWCAP(rs);
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return capacity;
		}

		/// <summary>
		/// For each material type from XMATTYPE.List, builds a capacity for the crew and saves it
		/// only if the crew has no row for that type. Example: types A, B and C with an existing
		/// row for A saves B and C and returns both. New rows keep the constructor defaults (empty
		/// SkillLevel, zero limits). A row is added to the returned list even if its Save reported
		/// errors, and an exception makes the method return null.
		/// </summary>
		public static Tuple<OperationResponseList, List<XCRWCAP>> CreateCrewCapacities(string inCrewName)
		{
			Tuple<OperationResponseList, List<XCRWCAP>> tuple = null;

			OperationResponseList results = new OperationResponseList(ModelOperation.Insert, false, TABLE);
			List<XCRWCAP> capacities = new List<XCRWCAP>();

			try
			{
				List<XMATTYPE> materialTypes = XMATTYPE.List();
				List<XCRWCAP> existing = Get(inCrewName);
				bool found;

				foreach (XMATTYPE materialType in materialTypes)
				{
					found = false;
					XCRWCAP capacity = new XCRWCAP();
					capacity.CrewName = inCrewName;
					capacity.MaterialType = materialType.MaterialType;
					foreach (XCRWCAP cap in existing)
					{
						// Exact, case-sensitive string comparison against the rows loaded before
						// the loop.
						if (capacity.MaterialType == cap.MaterialType)
						{
							found = true;
							break;
						}
					}

					if (!found)
					{
						results.AddResults(capacity.Save());
						capacities.Add(capacity);
					}
				}

				tuple = new Tuple<OperationResponseList, List<XCRWCAP>>(results, capacities);
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return tuple;
		}

		/// <summary>
		/// Null arguments default to all material types and XCREW.List(true). Existing rows are
		/// loaded once per crew, then each material type is checked as in the single-crew overload.
		/// An exception returns null, so the results of saves already done are not returned.
		/// </summary>
		public static Tuple<OperationResponseList, List<XCRWCAP>> CreateCrewCapacities(List<XCREW> inCrews = null, List<XMATTYPE> inMaterialTypes = null)
		{
			Tuple<OperationResponseList, List<XCRWCAP>> tuple = null;

			OperationResponseList results = new OperationResponseList(ModelOperation.Insert, false, TABLE);
			List<XCRWCAP> capacities = new List<XCRWCAP>();

			try
			{
				if (inMaterialTypes == null)
					inMaterialTypes = XMATTYPE.List();
				if (inCrews == null)
					inCrews = XCREW.List(true);

				foreach (XCREW crew in inCrews)
				{
					List<XCRWCAP> existing = Get(crew.CrewName);
					bool found;
					foreach (XMATTYPE materialType in inMaterialTypes)
					{
						found = false;
						XCRWCAP capacity = new XCRWCAP();
						capacity.CrewName = crew.CrewName;
						capacity.MaterialType = materialType.MaterialType;
						foreach (XCRWCAP cap in existing)
						{
							if (capacity.MaterialType == cap.MaterialType)
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							results.AddResults(capacity.Save());
							capacities.Add(capacity);
						}
					}
				}
				
				tuple = new Tuple<OperationResponseList, List<XCRWCAP>>(results, capacities);
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return tuple;
		}

		/// <summary>
		/// Resets this model from the cached values taken when the object was created.
		/// </summary>
		public void ResetFromCached()
		{
			this.CrewCapID = _crewCapID;
			this.CrewName = _crewName;
			this.MaterialType = _materialType;
			this.SkillLevel = _skillLevel;
			this.DailyLimit = _dailyLimit;
			this.DailyJobs = _dailyJobs;
			this.Unused = _unused;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}
		#endregion

		/// <summary>
		/// Deletes in XCRWCAP from the database
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// PostDelete runs whenever validation passes, whether or not the DELETE succeeded.
			OperationResponseList resultList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (var cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						validator = GetDataValidator();
						resultList.Validation = validator.Validate(ModelOperation.Delete);
					}
					if (!resultList.IsError)
					{
						cmd.CommandText = @"DELETE FROM [dbo].[XCRWCAP] WHERE [CrewCapID]=@CrewCapID";
						SqlHelper.AddWithValue(cmd, "@CrewCapID", CrewCapID);

						var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						resultList.AddResult("Delete", response);
						PostDelete(resultList);
						if (!response.IsError)
						{
							// After a successful delete the key and audit values are cleared in
							// both the snapshot and the properties, while the data columns are
							// kept; a later Save therefore inserts a new row with a new key.
							CrewCapID = _crewCapID = 0;
							_insertedBy = this.InsertedBy = "";
							_insertedDateTime = this.InsertedDateTime = null;
							_lastChangedBy = this.LastChangedBy = "";
							_lastChangedDateTime = this.LastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception e) { LOG.Error(e); resultList.AddResult("Delete", e); }
			return resultList;
		}
		#region Object Override Methods

		public override string ToString()
		{
			// Returns the table name only, with none of the row's values.
			return "XCRWCAP";
		}

		public override bool Equals(object obj)
		{
			// Equality uses only the key, so any two unsaved objects (key 0) compare equal.
			return (obj != null) && (obj is XCRWCAP) && ((XCRWCAP)obj).CrewCapID == CrewCapID;
		}

		public override int GetHashCode()
		{
			// Matches Equals; the hash changes when Save assigns a key or Delete clears it, so
			// objects should not stay in hash-based collections across those calls.
			return (CrewCapID).GetHashCode();
		}
		#endregion
	}
}
