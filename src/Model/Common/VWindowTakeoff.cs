using Zenlavo.Model.Validation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;


namespace Zenlavo.Model.Common
{
	#region VWindowTakeoff

	/// <summary>
	/// <para>Defines VWindowTakeoff model class.</para>
	/// <para> Table: VWindowTakeoff</para>
	/// </summary>
	public class VWindowTakeoff : AbstractModel
	{
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(VWindowTakeoff).FullName);

		/// <summary>
		/// These underscore fields hold the values from the last load or save. Save compares
		/// properties against them to pick changed columns, and ResetFromCached restores from them.
		/// They must only be set where the object and the database agree.
		/// </summary>
		private int _windowID;
		private int _projectID;
		private int _planID;
		private string _area;
		private int _window;
		private int _width;
		private int _length;
		private double _addtlCostPerWin;
		private string _elevation;
		private string _unusedString;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region Table and Column names
		/// <summary>
		/// The name of the Model table, "VWindowTakeoff".
		/// </summary>
		public static readonly string TABLE = "VWindowTakeoff";
///<summary>"WindowID"</summary>
public static readonly string CN_WindowID = "WindowID";
///<summary>"ProjectID"</summary>
public static readonly string CN_ProjectID = "ProjectID";
///<summary>"PlanID"</summary>
public static readonly string CN_PlanID = "PlanID";
///<summary>"Area"</summary>
public static readonly string CN_Area = "Area";
///<summary>"Window"</summary>
public static readonly string CN_Window = "Window";
///<summary>"Width"</summary>
public static readonly string CN_Width = "Width";
///<summary>"Length"</summary>
public static readonly string CN_Length = "Length";
///<summary>"AddtlCostPerWin"</summary>
public static readonly string CN_AddtlCostPerWin = "AddtlCostPerWin";
///<summary>"Elevation"</summary>
public static readonly string CN_Elevation = "Elevation";
///<summary>"UnusedString"</summary>
public static readonly string CN_UnusedString = "UnusedString";
///<summary>"InsertedBy"</summary>
public static readonly string CN_InsertedBy = "InsertedBy";
///<summary>"InsertedDateTime"</summary>
public static readonly string CN_InsertedDateTime = "InsertedDateTime";
///<summary>"LastChangedBy"</summary>
public static readonly string CN_LastChangedBy = "LastChangedBy";
///<summary>"LastChangedDateTime"</summary>
public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion

		#region Column info
		
		/// <summary>Use in [Area nvarchar(50)]</summary>
		public static readonly int AREA_SIZE = 50;

		/// <summary>Use in [Elevation nvarchar(10)]</summary>
		public static readonly int ELEVATION_SIZE = 10;
      
		/// <summary>Use in: [InsertedBy nvarchar(100)]</summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>Use in: [LastChangedBy nvarchar(100)]</summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		/// <summary>
		/// The column order here fixes the ordinals Init reads, 0 through 13. Adding or moving a
		/// column means changing Init to match. NOLOCK reads without shared locks, so a read can
		/// see uncommitted changes.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [VWindowTakeoff].[WindowID],[VWindowTakeoff].[ProjectID],[VWindowTakeoff].[PlanID],[VWindowTakeoff].[Area],[VWindowTakeoff].[Window],[VWindowTakeoff].[Width],[VWindowTakeoff].[Length],[VWindowTakeoff].[AddtlCostPerWin],[VWindowTakeoff].[Elevation],[VWindowTakeoff].[UnusedString],[VWindowTakeoff].[InsertedBy],[VWindowTakeoff].[InsertedDateTime],[VWindowTakeoff].[LastChangedBy],[VWindowTakeoff].[LastChangedDateTime] FROM [dbo].[VWindowTakeoff] WITH(NOLOCK) ";
		
		/// <summary>
		/// Initializes a new instance of the VWindowTakeoff class.
		/// </summary>
		public VWindowTakeoff() {
			// Each property and snapshot field start equal, so a new object reports no changes.
			// WindowID 0 marks it as not yet in the database.
			WindowID = _windowID = 0;
			ProjectID = _projectID = 0;
			PlanID = _planID = 0;
			Area = _area = "";
			Window = _window = 0;
			Width = _width = 0;
			Length = _length = 0;
			AddtlCostPerWin = _addtlCostPerWin = 0;
			Elevation = _elevation = "";
			UnusedString = _unusedString = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
		AddOnInit(true);
		}
		
		/// <summary>
		/// Initializes a new instance of the VWindowTakeoff class.
		/// <para>When clearPrimaryKey = true, the Identity / Primary Key column is not copied.</para>
		/// </summary>
		/// <param name="vwindowtakeoff">VWindowTakeoff object to copy</param>
		/// <param name="clearPrimaryKey">When true, sets Identity or Primary Key fields to empty.</param>
		public VWindowTakeoff(VWindowTakeoff vwindowtakeoff, bool clearPrimaryKey = true) : this() {
			if (vwindowtakeoff != null) {
				// With the default clearPrimaryKey = true, WindowID stays 0, so saving the copy
				// inserts a new row rather than updating the source row.
				if (!clearPrimaryKey) {
					WindowID = _windowID = vwindowtakeoff.WindowID;
				}
				// The copy also copies the snapshot fields, so it starts with no pending changes
				// relative to the source's values.
				ProjectID = _projectID = vwindowtakeoff.ProjectID;
				PlanID = _planID = vwindowtakeoff.PlanID;
				Area = _area = vwindowtakeoff.Area;
				Window = _window = vwindowtakeoff.Window;
				Width = _width = vwindowtakeoff.Width;
				Length = _length = vwindowtakeoff.Length;
				AddtlCostPerWin = _addtlCostPerWin = vwindowtakeoff.AddtlCostPerWin;
				Elevation = _elevation = vwindowtakeoff.Elevation;
				UnusedString = _unusedString = vwindowtakeoff.UnusedString;
				InsertedBy = _insertedBy = vwindowtakeoff.InsertedBy;
				InsertedDateTime = _insertedDateTime = vwindowtakeoff.InsertedDateTime;
				LastChangedBy = _lastChangedBy = vwindowtakeoff.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = vwindowtakeoff.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Internal Use Only. Initializes a new instance of the VWindowTakeoff class.
		/// </summary>
		internal VWindowTakeoff(SqlDataReader rs) : this() {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Ordinals follow BASE_QUERY. Each value is written to both the property and its snapshot
		/// field, so a freshly read object has no pending changes.
		/// </summary>
		private void Init(SqlDataReader rs) {
			WindowID = _windowID = rs.GetInt32(0);
			ProjectID = _projectID = rs.GetInt32(1);
			PlanID = _planID = rs.GetInt32(2);
			Area = _area = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Window = _window = rs.GetInt32(4);
			Width = _width = rs.GetInt32(5);
			Length = _length = rs.GetInt32(6);
			AddtlCostPerWin = _addtlCostPerWin = rs.GetDouble(7);
			Elevation = _elevation = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			UnusedString = _unusedString = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			// InsertedDateTime and LastChangedDateTime are nullable columns and are read through a
			// null-aware helper. The other columns are not null, so GetString and GetInt32 are
			// used directly.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 11);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 13);
		}

		/// <summary>
		/// Copies property values from the passed in VWindowTakeoff, with the exception of WindowID.
		/// </summary>
		/// <param name="vwindowtakeoff">VWindowTakeoff object to copy</param>
		public void Merge(VWindowTakeoff vwindowtakeoff) {
			// Only the properties are set, not the snapshot fields. The copied values therefore
			// count as changes on the next Save. WindowID is kept, so the update targets this
			// object's row.
			if (vwindowtakeoff != null) {
				ProjectID = vwindowtakeoff.ProjectID;
				PlanID = vwindowtakeoff.PlanID;
				Area = vwindowtakeoff.Area;
				Window = vwindowtakeoff.Window;
				Width = vwindowtakeoff.Width;
				Length = vwindowtakeoff.Length;
				AddtlCostPerWin = vwindowtakeoff.AddtlCostPerWin;
				Elevation = vwindowtakeoff.Elevation;
				UnusedString = vwindowtakeoff.UnusedString;
				InsertedBy = vwindowtakeoff.InsertedBy;
				InsertedDateTime = vwindowtakeoff.InsertedDateTime;
				LastChangedBy = vwindowtakeoff.LastChangedBy;
				LastChangedDateTime = vwindowtakeoff.LastChangedDateTime;
			}
			// This runs even when the argument is null.
			AddOnInit(false);
		}

		#region Properties

		/// <summary>
		/// Database column WindowID, PK, Identity, not null, int(10,0)
		/// </summary>
		public int WindowID { get; internal set; }

		/// <summary>
		/// Database column ProjectID, not null, int(10,0)
		/// </summary>
		public int ProjectID { get; set; }

		/// <summary>
		/// Database column PlanID, not null, int(10,0)
		/// </summary>
		public int PlanID { get; set; }

		/// <summary>
		/// Database column Area, not null, nvarchar(50,0), default value ('')
		/// </summary>
		public string Area { get; set; }

		/// <summary>
		/// Database column Window, not null, int(10,0), default value ((0))
		/// </summary>
		public int Window { get; set; }

		/// <summary>
		/// Database column Width, not null, int(10,0), default value ((0))
		/// </summary>
		public int Width { get; set; }

		/// <summary>
		/// Database column Length, not null, int(10,0), default value ((0))
		/// </summary>
		public int Length { get; set; }

		/// <summary>
		/// Database column AddtlCostPerWin, not null, float(53,0)
		/// </summary>
		public double AddtlCostPerWin { get; set; }

		/// <summary>
		/// Database column Elevation, not null, nvarchar(10,0), default value ('')
		/// </summary>
		public string Elevation { get; set; }

		/// <summary>
		/// Database column UnusedString, not null, char(1,0), default value ('')
		/// </summary>
		public string UnusedString { get; set; }

		/// <summary>
		/// Database column InsertedBy, not null, nvarchar(100,0), default value ('')
		/// </summary>
		public string InsertedBy { get; internal set; }

		/// <summary>
		/// Database column InsertedDateTime, null, datetime(23,3)
		/// </summary>
		public DateTime? InsertedDateTime { get; internal set; }

		/// <summary>
		/// Database column LastChangedBy, not null, nvarchar(100,0), default value ('')
		/// </summary>
		public string LastChangedBy { get; internal set; }

		/// <summary>
		/// Database column LastChangedDateTime, null, datetime(23,3)
		/// </summary>
		public DateTime? LastChangedDateTime { get; internal set; }
		#endregion

		#region Custom properties
		/// <summary>
		/// When false, this object has no corresponding record in the database. When true,
		/// this exists in the database.
		/// </summary>
		public override bool ExistsInDatabase { get { return (WindowID!= 0); } }
		
		/// <summary>
		/// When True, a call to Save(...) will perform an Insert, using all field values.
		/// When False, a call to Save(...) will perform an Update, only taking into account fields which have been changed.
		/// </summary>
		public override bool IsInsert { get { return !ExistsInDatabase; } }
		
		/// <summary>
		/// Gets the value of the object's Identity/Primary Key field.
		/// </summary>
		public override string DefaultFriendlyIdentity { get { return WindowID.ToString(); } }

		/// <summary>
		/// Gets the value of the object's Name field.
		/// If there is no name field, it returns the table name.
		/// </summary>
		public override string DefaultFriendlyName { get { return TABLE; } }
		#endregion

		#region Database methods

		/// <summary>
		/// <para>Inserts or Updates the database record, depending on the value of IsInsert.</para>
		/// <para>If IsInsert = false, The Update statement is built using only fields with changed values,
		/// to reduce field locking and network traffic.</para>
		/// <para>Example, this update statement will be generated when only AddtlCostPerWin
		/// is the only field with a value change:</para>
		/// <para>&#160;  UPDATE [VWindowTakeoff] SET [AddtlCostPerWin]=@AddtlCostPerWin WHERE [WindowID]=@WindowID AND [LastChangedDateTime]=@LastChangedDateTime</para>
		/// </summary>
		/// <param name="skipValidation">When false (the default), the validation code in IDataValidator.cs is executed before
		/// the Save is attempted; an error is returned if the object does not pass validation.
		/// When true, this validation step is skipped, saving processing time.</param>
		/// <returns>An OperationResponseList object, which includes Validation response and OperationResult response.</returns>	
		public override OperationResponseList Save(bool skipValidation = false) {
			OperationResponseList err = null;
			IDataValidator validator = null;

			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						err = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so changes made in it are validated and
						// saved.
						PreSave(err, skipValidation);
						if (!skipValidation) {
							validator = GetDataValidator();
							err.Validation = validator.Validate(ModelOperation.Update);
						}
						if (!err.IsError) {
							bool notfirst = true;
							bool hasChanges = false;
							// notfirst stays true until the first changed column is appended, so
							// no comma goes before the first SET item. Only columns whose value
							// differs from the last loaded snapshot are added. For example, if
							// only Width and Length changed, the text becomes "SET
							// [Width]=@Width,[Length]=@Length WHERE ...".
							cmd.CommandText = "UPDATE [dbo].[VWindowTakeoff] SET ";
							// ProjectID, int(10,0), 
							if(ProjectID != _projectID) {
							cmd.CommandText += (notfirst? "" : ",") + "[ProjectID]=@ProjectID";
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
							hasChanges = true;notfirst = false;
							}
							// PlanID, int(10,0), 
							if(PlanID != _planID) {
							cmd.CommandText += (notfirst? "" : ",") + "[PlanID]=@PlanID";
							SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
							hasChanges = true;notfirst = false;
							}
							// Area, nvarchar(50,0),  default ('')
							if(Area != _area) {
							cmd.CommandText += (notfirst? "" : ",") + "[Area]=@Area";
							SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.NVarChar, AREA_SIZE, EvalSqlString(false, true, Area));
							hasChanges = true;notfirst = false;
							}
							// Window, int(10,0),  default ((0))
							if(Window != _window) {
							cmd.CommandText += (notfirst? "" : ",") + "[Window]=@Window";
							SqlHelper.AddWithValue(cmd, "@Window", Window);
							hasChanges = true;notfirst = false;
							}
							// Width, int(10,0),  default ((0))
							if(Width != _width) {
							cmd.CommandText += (notfirst? "" : ",") + "[Width]=@Width";
							SqlHelper.AddWithValue(cmd, "@Width", Width);
							hasChanges = true;notfirst = false;
							}
							// Length, int(10,0),  default ((0))
							if(Length != _length) {
							cmd.CommandText += (notfirst? "" : ",") + "[Length]=@Length";
							SqlHelper.AddWithValue(cmd, "@Length", Length);
							hasChanges = true;notfirst = false;
							}
							// AddtlCostPerWin, float(53,0), 
							if(AddtlCostPerWin != _addtlCostPerWin) {
							cmd.CommandText += (notfirst? "" : ",") + "[AddtlCostPerWin]=@AddtlCostPerWin";
							SqlHelper.AddWithValue(cmd, "@AddtlCostPerWin", AddtlCostPerWin);
							hasChanges = true;notfirst = false;
							}
							// Elevation, nvarchar(10,0),  default ('')
							if(Elevation != _elevation) {
							cmd.CommandText += (notfirst? "" : ",") + "[Elevation]=@Elevation";
							SqlHelper.AddWithValue(cmd, "@Elevation", SqlDbType.NVarChar, ELEVATION_SIZE, EvalSqlString(false, true, Elevation));
							hasChanges = true;notfirst = false;
							}
							// UnusedString, char(1,0),  default ('')
							if(UnusedString != _unusedString) {
							cmd.CommandText += (notfirst? "" : ",") + "[UnusedString]=@UnusedString";
							SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
							hasChanges = true;notfirst = false;
							}
							// WHERE Primary Key
							cmd.CommandText += " WHERE [WindowID]=@WindowID ";
							SqlHelper.AddWithValue(cmd, "@WindowID", WindowID);
							// WHERE Last Changed Date
							if(LastChangedDateTime == null) { 
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// When nothing changed, no statement is sent at all, but PostSave
							// below still runs.
							if(hasChanges) {
								// The 1 is the row count the update expects. Zero rows, as after a
								// last-change-time mismatch, comes back as an error result.
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								err.AddResult("Save", result);
								if (!result.IsError) {
									// Reloads the row so the snapshot fields and the
									// LastChangedDateTime used by the next update match the
									// database.
									Refresh();
								}
							}
							PostSave(err, skipValidation);
						}
				}else {
					err = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
					PreSave(err, skipValidation);
					if (!skipValidation) {
						validator = GetDataValidator();
						err.Validation = validator.Validate(ModelOperation.Insert);
					}
					if (!err.IsError) {
						// WindowID and the audit columns are left out, so the database assigns
						// them. Refresh afterwards reads back the values it set.
						cmd.CommandText = @"INSERT INTO [dbo].[VWindowTakeoff] ([ProjectID],[PlanID],[Area],[Window],[Width],[Length],[AddtlCostPerWin],[Elevation],[UnusedString]) VALUES (@ProjectID,@PlanID,@Area,@Window,@Width,@Length,@AddtlCostPerWin,@Elevation,@UnusedString)";
				SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
				SqlHelper.AddWithValue(cmd, "@PlanID", PlanID);
				SqlHelper.AddWithValue(cmd, "@Area", SqlDbType.NVarChar, AREA_SIZE, EvalSqlString(false, true, Area));
				SqlHelper.AddWithValue(cmd, "@Window", Window);
				SqlHelper.AddWithValue(cmd, "@Width", Width);
				SqlHelper.AddWithValue(cmd, "@Length", Length);
				SqlHelper.AddWithValue(cmd, "@AddtlCostPerWin", AddtlCostPerWin);
				SqlHelper.AddWithValue(cmd, "@Elevation", SqlDbType.NVarChar, ELEVATION_SIZE, EvalSqlString(false, true, Elevation));
				SqlHelper.AddWithValue(cmd, "@UnusedString", SqlDbType.Char, 1, EvalSqlString(false, true, UnusedString));
					SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
						err.AddResult("Save", result);
						if (!result.IsError) {
							// WindowID must be set before Refresh, because Refresh looks the row
							// up by it. Once WindowID is nonzero, ExistsInDatabase turns true and
							// later saves take the update path.
							WindowID = result.Identity;
							Refresh();
						}
						PostSave(err, skipValidation);
					}
				}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				// err is still null if the exception came before either branch built it, for
				// example while getting the command. The operation is then guessed from
				// ExistsInDatabase.
				if (err == null) {
					err = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				err.AddResult("Save", ex);
			}

			return err;
		}
	
		/// <summary>
		/// Updates the object fields from the database object (using identity field to match).
		/// </summary>
		public override bool Refresh() {
			// Returns false both when no row has this WindowID and when the query throws. In
			// either case the object is left as it was.
			bool ret = false;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [WindowID]=@WindowID";
					SqlHelper.AddWithValue(cmd, "@WindowID", WindowID);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							ret = true;
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns single VWindowTakeoff object matching identity.
		/// </summary>
		public static VWindowTakeoff Get(int WindowID) {
			VWindowTakeoff ret = null;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					cmd.CommandText = BASE_QUERY + "WHERE [WindowID]=@WindowID";
					SqlHelper.AddWithValue(cmd, "@WindowID", WindowID);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) {
							ret = new VWindowTakeoff(rs);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				ret = null;
			}

			return ret;
		}

		/// <summary>
		/// Returns a List of VWindowTakeoff objects matching WindowID.
		/// </summary>
		public static List<VWindowTakeoff> Get(List<int> WindowID) {
			// Any failure yields an empty list, the same result as no matches.
			List<VWindowTakeoff> ret = new List<VWindowTakeoff>();
			try {
			using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
				cmd.CommandText = BASE_QUERY + "WHERE ";
				
				// This appends the IN condition and its parameters after "WHERE ". Without it the
				// command text would end in a bare WHERE.
				SqlHelper.AddSqlInClause(cmd, "@Param", "[WindowID]", WindowID, false, false);

				using (SqlDataReader rs = cmd.ExecuteReader()) {
					while (rs.Read()) {
						ret.Add(new VWindowTakeoff(rs));
					}
				}
			}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				ret = new List<VWindowTakeoff>();
			}

			return ret;
		}

		/// <summary>
		/// Resets all property values to the values when this object was last retrieved from the database.
		/// </summary>
		public void ResetFromCached() {
			// WindowID is restored too, so this also undoes a WindowID set since the last load.
			WindowID = _windowID;
			ProjectID = _projectID;
			PlanID = _planID;
			Area = _area;
			Window = _window;
			Width = _width;
			Length = _length;
			AddtlCostPerWin = _addtlCostPerWin;
			Elevation = _elevation;
			UnusedString = _unusedString;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the database record
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false) {
			OperationResponseList err = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try {
				using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand) {
					if (!skipValidation) {
						validator = GetDataValidator();
						err.Validation = validator.Validate(ModelOperation.Delete);
					}
					// Validation errors stop the delete before any statement is sent.
					if (!err.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[VWindowTakeoff] WHERE [WindowID]=@WindowID";
						SqlHelper.AddWithValue(cmd, "@WindowID", WindowID);
						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						err.AddResult("Delete", result);
						// PostDelete runs whether or not the delete succeeded.
						PostDelete(err);
						if (!result.IsError) {
              // Clearing the key and audit fields makes ExistsInDatabase false. The remaining
              // values stay, so a later Save inserts them as a new row.
              WindowID = _windowID = 0;
              InsertedBy = _insertedBy = "";
              InsertedDateTime = _insertedDateTime = null;
              LastChangedBy = _lastChangedBy = "";
              LastChangedDateTime = _lastChangedDateTime = null;
						}
					}				
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				err.AddResult("Delete", ex);
			}
			return err;
		}
		#endregion

		/// <summary>
		/// For debugging, returns "VWindowTakeoff".
		/// </summary>
		public override string ToString() {
			return "VWindowTakeoff";
		}

		/// <summary>
		/// Returns True if obj is VWindowTakeoff and all Identity / Primary Key values are equal.
		/// </summary>
		public override bool Equals(object obj) {
			// Equality uses WindowID only, so any two unsaved objects (both 0) compare equal.
			return (obj != null && obj is VWindowTakeoff && 
				  ((VWindowTakeoff)obj).WindowID == WindowID);
		}

		/// <summary>
		/// Returns a hash combining the WindowID identity value.
		/// </summary>
		public override int GetHashCode() {
			// This must stay consistent with Equals, so it hashes WindowID alone.
			return WindowID.GetHashCode();
		}


	}
	#endregion
}
