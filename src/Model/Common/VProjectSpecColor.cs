/*
 * Maps one row of the VProjectSpecColor table to an object and back. Rows are read through
 * BASE_QUERY into Init. Init sets each public property and its private cached field to the same
 * value, so a freshly loaded object has no pending changes. Callers edit only the properties. Save
 * compares them with the cached fields to build an UPDATE of just the changed columns, guarded by
 * LastChangedDateTime, or an INSERT when the key is 0. After either write it calls Refresh, which
 * runs Init again and resets the caches. Delete zeroes the key, so a later Save inserts again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Utility;
using System.Linq;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Database;
using NLog;

namespace Zenlavo.Model.Common
{

	/// <summary>
	/// Each column is held twice: the public property that callers change, and a private field with
	/// the value last read from or written to the database. Save, ResetFromCached and the copy
	/// constructor all rely on that split. A ProjectSpecColorID of 0 means the row is not stored
	/// yet.
	/// </summary>
	public class VProjectSpecColor : AbstractModel
	{
		/// <summary>
		/// Save, Refresh, Get and Delete log exceptions here and turn them into return values
		/// instead of rethrowing.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(VProjectSpecColor).FullName);

			/// <summary>
			/// Used by DefaultFriendlyName. The SQL text in this class repeats the table name
			/// literally rather than reading this field.
			/// </summary>
			public static readonly string TABLE = "VProjectSpecColor";

			/// <summary>
			/// Column-name constants. The SQL strings in this class spell the column names inline
			/// and do not use these.
			/// </summary>
			public static readonly string CN_ProjectSpecColorID = "ProjectSpecColorID";
			public static readonly string CN_ProjectID = "ProjectID";
			public static readonly string CN_ProductCategoryID = "ProductCategoryID";
			public static readonly string CN_ProjectSpecID = "ProjectSpecID";
			public static readonly string CN_ZENLAVOProductID = "ZENLAVOProductID";
			public static readonly string CN_ZENLAVOColorID = "ZENLAVOColorID";
			public static readonly string CN_MillColor = "MillColor";
			public static readonly string CN_MillNumber = "MillNumber";
			public static readonly string CN_PrivateColor = "PrivateColor";
			public static readonly string CN_PrivateNumber = "PrivateNumber";
			public static readonly string CN_Use = "Use";
			public static readonly string CN_InsertedBy = "InsertedBy";
			public static readonly string CN_InsertedDateTime = "InsertedDateTime";
			public static readonly string CN_LastChangedBy = "LastChangedBy";
			public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

			/// <summary>
			/// Cached column values as last loaded, saved or set by a constructor. Save emits a
			/// column only when its property differs from the field here, and ResetFromCached
			/// copies these back. Only the constructors, Init and Delete assign them.
			/// </summary>
			private int _projectSpecColorID;
			private int _projectID;
			private int _productCategoryID;
			private int _projectSpecID;
			private int _zenlaVoProductID;
			private int _zenlaVoColorID;
			private string _millColor;
			private string _millNumber;
			private string _privateColor;
			private string _privateNumber;
			private bool _use;
			private string _insertedBy;
			private DateTime? _insertedDateTime;
			private string _lastChangedBy;
			private DateTime? _lastChangedDateTime;

			/// <summary>
			/// Declared varchar lengths, passed as the parameter size for the four text columns in
			/// both the UPDATE and the INSERT.
			/// </summary>
			public static readonly int MILLCOLOR_SIZE = 80;
			public static readonly int MILLNUMBER_SIZE = 80;
			public static readonly int PRIVATECOLOR_SIZE = 80;
			public static readonly int PRIVATENUMBER_SIZE = 80;
			public static readonly int INSERTEDBY_SIZE = 100;
			public static readonly int LASTCHANGEDBY_SIZE = 100;

			#region Constructors

		/// <summary>
		/// Sets every property and cache to 0, "", false or null, so a new object has key 0,
		/// reports IsInsert and saves with an INSERT.
		/// </summary>
		public VProjectSpecColor() : base()
		{
			ProjectSpecColorID = _projectSpecColorID = 0;
			ProjectID = _projectID = 0;
			ProductCategoryID = _productCategoryID = 0;
			ProjectSpecID = _projectSpecID = 0;
			ZENLAVOProductID = _zenlaVoProductID = 0;
			ZENLAVOColorID = _zenlaVoColorID = 0;
					MillColor = _millColor = "";
					MillNumber = _millNumber = "";
					PrivateColor = _privateColor = "";
					PrivateNumber = _privateNumber = "";
					Use = _use = false;
					InsertedBy = _insertedBy = "";
					InsertedDateTime = _insertedDateTime = null;
					LastChangedBy = _lastChangedBy = "";
					LastChangedDateTime = _lastChangedDateTime = null;
				AddOnInit(true); // after generated constructors finished
		}

		/// <summary>
		/// With the default clearPrimaryKey of true the key stays 0, so saving the copy inserts a
		/// new row. With false the copy keeps the key and saves to the same row. When the source is
		/// not null, AddOnInit runs twice: once with true from this() and once with false below.
		/// </summary>
		public VProjectSpecColor(VProjectSpecColor vprojectspeccolor, bool clearPrimaryKey = true) : this()
		{
			if (vprojectspeccolor != null) {
			if (!clearPrimaryKey) {
				// The caches take the source's current property values, not its caches, so the
				// copy starts with no pending changes. With the key kept, Save issues no UPDATE
				// until a property is changed.
				ProjectSpecColorID = _projectSpecColorID = vprojectspeccolor.ProjectSpecColorID;
			}
				ProjectID = _projectID = vprojectspeccolor.ProjectID;
				ProductCategoryID = _productCategoryID = vprojectspeccolor.ProductCategoryID;
				ProjectSpecID = _projectSpecID = vprojectspeccolor.ProjectSpecID;
				ZENLAVOProductID = _zenlaVoProductID = vprojectspeccolor.ZENLAVOProductID;
				ZENLAVOColorID = _zenlaVoColorID = vprojectspeccolor.ZENLAVOColorID;
					MillColor = _millColor = vprojectspeccolor.MillColor;
					MillNumber = _millNumber = vprojectspeccolor.MillNumber;
					PrivateColor = _privateColor = vprojectspeccolor.PrivateColor;
					PrivateNumber = _privateNumber = vprojectspeccolor.PrivateNumber;
					Use = _use = vprojectspeccolor.Use;
					InsertedBy = _insertedBy = vprojectspeccolor.InsertedBy;
					InsertedDateTime = _insertedDateTime = vprojectspeccolor.InsertedDateTime;
					LastChangedBy = _lastChangedBy = vprojectspeccolor.LastChangedBy;
					LastChangedDateTime = _lastChangedDateTime = vprojectspeccolor.LastChangedDateTime;
				AddOnInit(false); // after generated constructors finished
			}
		}

		#endregion

		#region Si-Data Constructors

		/// <summary>
		/// Used by Get. The reader must already be positioned on a row whose columns are in
		/// BASE_QUERY order.
		/// </summary>
		internal VProjectSpecColor(SqlDataReader rs) : this()
		{
			Init(rs);
				AddOnInit(false); // after generated constructors finished
		}

		/// <summary>
		/// Reads by ordinal, so the order must match BASE_QUERY: 0 is the key, 1 to 5 are the other
		/// ids, 6 to 9 are text, 10 is Use, and 11 to 14 are audit values. GetString throws on a
		/// database null, so the text columns must hold values. Only the two dates go through
		/// GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			ProjectSpecColorID = _projectSpecColorID = rs.GetInt32(0);
			ProjectID = _projectID = rs.GetInt32(1);
			ProductCategoryID = _productCategoryID = rs.GetInt32(2);
			ProjectSpecID = _projectSpecID = rs.GetInt32(3);
			ZENLAVOProductID = _zenlaVoProductID = rs.GetInt32(4);
			ZENLAVOColorID = _zenlaVoColorID = rs.GetInt32(5);
					MillColor = _millColor = Utilities.EvalStringIgnoreTab(rs.GetString(6));
					MillNumber = _millNumber = Utilities.EvalStringIgnoreTab(rs.GetString(7));
					PrivateColor = _privateColor = Utilities.EvalStringIgnoreTab(rs.GetString(8));
					PrivateNumber = _privateNumber = Utilities.EvalStringIgnoreTab(rs.GetString(9));
					// Use is read as a byte and converted to bool, with false as the second
					// argument.
					Use = _use = Utilities.ConvertType<bool>(rs.GetByte(10), false);
					InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(11));
					InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 12);
					LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));
					LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 14);
		}

		#endregion

		#region Copy Methods

		/// <summary>
		/// Copies every property except the key onto this object but leaves the caches alone. The
		/// merged values therefore count as changes on the next Save. The audit properties are
		/// copied, but Save never writes them. AddOnInit(false) runs even when the source is null.
		/// </summary>
		public void Merge(VProjectSpecColor vprojectspeccolor)
		{
			if (vprojectspeccolor != null) {
				ProjectID = vprojectspeccolor.ProjectID;
				ProductCategoryID = vprojectspeccolor.ProductCategoryID;
				ProjectSpecID = vprojectspeccolor.ProjectSpecID;
				ZENLAVOProductID = vprojectspeccolor.ZENLAVOProductID;
				ZENLAVOColorID = vprojectspeccolor.ZENLAVOColorID;
					MillColor = vprojectspeccolor.MillColor;
					MillNumber = vprojectspeccolor.MillNumber;
					PrivateColor = vprojectspeccolor.PrivateColor;
					PrivateNumber = vprojectspeccolor.PrivateNumber;
					Use = vprojectspeccolor.Use;
					InsertedBy = vprojectspeccolor.InsertedBy;
					InsertedDateTime = vprojectspeccolor.InsertedDateTime;
					LastChangedBy = vprojectspeccolor.LastChangedBy;
					LastChangedDateTime = vprojectspeccolor.LastChangedDateTime;
			}
				AddOnInit(false); // after generated constructors finished
		}

		#endregion

		#region Properties

		/// <summary>
		/// The key and the four audit properties have internal setters, so they are filled only by
		/// loading, saving or deleting inside this assembly.
		/// </summary>
		public int ProjectSpecColorID { get; internal set; }
		public int ProjectID { get; set; }
		public int ProductCategoryID { get; set; }
		public int ProjectSpecID { get; set; }
		public int ZENLAVOProductID { get; set; }
		public int ZENLAVOColorID { get; set; }
		public string MillColor { get; set; }
		public string MillNumber { get; set; }
		public string PrivateColor { get; set; }
		public string PrivateNumber { get; set; }
		public bool Use { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion

		#region Service Methods

		public override bool ExistsInDatabase 
		{
			// Save picks UPDATE or INSERT from this test, and Delete resets the key to 0 so that
			// it flips back.
			get { return (ProjectSpecColorID != 0); }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		public override string DefaultFriendlyIdentity
		{
			get { 
					// Before an insert this is "0".
					return ProjectSpecColorID.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		/// <summary>
		/// In both branches the order is PreSave, then validation unless skipped, then SQL only if
		/// no error has been recorded, then PostSave. Validation errors stop the SQL. Exceptions
		/// are logged and added to the returned list rather than thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList oprl = null;
			IDataValidator validator = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase) {
						oprl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(oprl, skipValidation);
						if (!skipValidation) { validator = GetDataValidator(); oprl.Validation = validator.Validate(ModelOperation.Update); }
						if (!oprl.IsError) {
							// firstClause decides whether a comma goes before the next assignment.
							// fieldsChanged decides whether the statement runs at all.
							bool firstClause = true;
							bool fieldsChanged = false;
							cmd.CommandText = "UPDATE [dbo].[VProjectSpecColor] SET ";
							// Each property that differs from its cache appends one assignment. If
							// only MillColor and Use changed, the text becomes "UPDATE
							// [dbo].[VProjectSpecColor] SET [MillColor]=@MillColor,[Use]=@Use".
							// String != compares by value. The audit columns are never set here.
							if (ProjectID != _projectID) { cmd.CommandText += (firstClause ? "" : ",") + "[ProjectID]=@ProjectID"; SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID); fieldsChanged = true; firstClause = false; } if (ProductCategoryID != _productCategoryID) { cmd.CommandText += (firstClause ? "" : ",") + "[ProductCategoryID]=@ProductCategoryID"; SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID); fieldsChanged = true; firstClause = false; } if (ProjectSpecID != _projectSpecID) { cmd.CommandText += (firstClause ? "" : ",") + "[ProjectSpecID]=@ProjectSpecID"; SqlHelper.AddWithValue(cmd, "@ProjectSpecID", ProjectSpecID); fieldsChanged = true; firstClause = false; } if (ZENLAVOProductID != _zenlaVoProductID) { cmd.CommandText += (firstClause ? "" : ",") + "[ZENLAVOProductID]=@ZENLAVOProductID"; SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID); fieldsChanged = true; firstClause = false; } if (ZENLAVOColorID != _zenlaVoColorID) { cmd.CommandText += (firstClause ? "" : ",") + "[ZENLAVOColorID]=@ZENLAVOColorID"; SqlHelper.AddWithValue(cmd, "@ZENLAVOColorID", ZENLAVOColorID); fieldsChanged = true; firstClause = false; } if (MillColor != _millColor) { cmd.CommandText += (firstClause ? "" : ",") + "[MillColor]=@MillColor"; SqlHelper.AddWithValue(cmd, "@MillColor", SqlDbType.VarChar, MILLCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, MillColor)); fieldsChanged = true; firstClause = false; } if (MillNumber != _millNumber) { cmd.CommandText += (firstClause ? "" : ",") + "[MillNumber]=@MillNumber"; SqlHelper.AddWithValue(cmd, "@MillNumber", SqlDbType.VarChar, MILLNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, MillNumber)); fieldsChanged = true; firstClause = false; } if (PrivateColor != _privateColor) { cmd.CommandText += (firstClause ? "" : ",") + "[PrivateColor]=@PrivateColor"; SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateColor)); fieldsChanged = true; firstClause = false; } if (PrivateNumber != _privateNumber) { cmd.CommandText += (firstClause ? "" : ",") + "[PrivateNumber]=@PrivateNumber"; SqlHelper.AddWithValue(cmd, "@PrivateNumber", SqlDbType.VarChar, PRIVATENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateNumber)); fieldsChanged = true; firstClause = false; } if (Use != _use) { cmd.CommandText += (firstClause ? "" : ",") + "[Use]=@Use"; SqlHelper.AddWithValue(cmd, "@Use", Use); fieldsChanged = true; firstClause = false; } 
							// Appended even when nothing changed. The statement is then built but
							// never executed.
							cmd.CommandText += " WHERE [ProjectSpecColorID]=@ProjectSpecColorID ";
							SqlHelper.AddWithValue(cmd, "@ProjectSpecColorID", ProjectSpecColorID);
							// The row matches only if LastChangedDateTime still holds the value
							// this object loaded. If another write changed it in between, zero
							// rows are affected, which fails the expected count of 1 and reports
							// an error. A loaded null is matched with IS NULL, because = never
							// matches null.
							if (!LastChangedDateTime.HasValue) { 
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							if (fieldsChanged) {
								// Passes 1 as the expected row count. On success Refresh reloads
								// every column, including the audit values, and resets the caches
								// so the object is clean again.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								oprl.AddResult("Save", sr);
								if (!sr.IsError) { Refresh(); }
							}
							// Runs even when no column changed and no SQL was sent.
							PostSave(oprl, skipValidation);
						}
					} else {
						oprl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(oprl, skipValidation);
						if (!skipValidation) { validator = GetDataValidator(); oprl.Validation = validator.Validate(ModelOperation.Insert); }
						if (!oprl.IsError) {
							// The key and audit columns are left out, so their values come from
							// the database. Refresh reads them back after the insert.
							cmd.CommandText = "INSERT INTO [dbo].[VProjectSpecColor] ([ProjectID],[ProductCategoryID],[ProjectSpecID],[ZENLAVOProductID],[ZENLAVOColorID],[MillColor],[MillNumber],[PrivateColor],[PrivateNumber],[Use]) VALUES (@ProjectID,@ProductCategoryID,@ProjectSpecID,@ZENLAVOProductID,@ZENLAVOColorID,@MillColor,@MillNumber,@PrivateColor,@PrivateNumber,@Use)";
							SqlHelper.AddWithValue(cmd, "@ProjectID", ProjectID);
							SqlHelper.AddWithValue(cmd, "@ProductCategoryID", ProductCategoryID);
							SqlHelper.AddWithValue(cmd, "@ProjectSpecID", ProjectSpecID);
							SqlHelper.AddWithValue(cmd, "@ZENLAVOProductID", ZENLAVOProductID);
							SqlHelper.AddWithValue(cmd, "@ZENLAVOColorID", ZENLAVOColorID);
							SqlHelper.AddWithValue(cmd, "@MillColor", SqlDbType.VarChar, MILLCOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, MillColor));
							SqlHelper.AddWithValue(cmd, "@MillNumber", SqlDbType.VarChar, MILLNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, MillNumber));
							SqlHelper.AddWithValue(cmd, "@PrivateColor", SqlDbType.VarChar, PRIVATECOLOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateColor));
							SqlHelper.AddWithValue(cmd, "@PrivateNumber", SqlDbType.VarChar, PRIVATENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, PrivateNumber));
							SqlHelper.AddWithValue(cmd, "@Use", Use);
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							oprl.AddResult("Save", sr);
							// The identity must be stored before Refresh, because Refresh queries
							// by key. Without it Refresh would look up key 0.
							if (!sr.IsError) {ProjectSpecColorID = sr.Identity; Refresh(); }
							PostSave(oprl, skipValidation);
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				// oprl is set at the start of each branch, so if the command itself fails to open
				// before that, a list is created here to carry the error.
				if (oprl == null) oprl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				oprl.AddResult("Save", e);
			}
			return oprl;
		}

		/// <summary>Updates a VProjectSpecColor from the database.</summary>
		public override bool Refresh()
		{
			// Returns true only when a row with the current key is found. If none is found, the
			// object is left unchanged. Errors are logged and return false.
			bool ret = false;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [ProjectSpecColorID]=@ProjectSpecColorID";
					SqlHelper.AddWithValue(cmd, "@ProjectSpecColorID", ProjectSpecColorID);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) { Init(rs); ret = true; } else { ret = false; }
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret = false;
			}
			return ret;
		}

		#endregion

		#region Get Methods

		/// <summary>
		/// Returns null both when no row matches and when an error is logged, so a caller cannot
		/// tell the two apart.
		/// </summary>
		public static VProjectSpecColor Get(int ProjectSpecColorID)
		{
			VProjectSpecColor ret  = null;
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [ProjectSpecColorID]=@ProjectSpecColorID";
					SqlHelper.AddWithValue(cmd, "@ProjectSpecColorID", ProjectSpecColorID);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						if (rs.Read()) { ret = new VProjectSpecColor(rs); } else { ret = null; }
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret = null;
			}
			return ret;
		}

		/// <summary>
		/// Matches the ids through an IN clause built by SqlHelper. Rows come back in database
		/// order, not list order, and an id listed twice still yields one row. Returns an empty
		/// list after a logged error.
		/// </summary>
		public static List<VProjectSpecColor> Get(List<int> ProjectSpecColorID)
		{
			List<VProjectSpecColor> ret = new List<VProjectSpecColor>();
			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[ProjectSpecColorID]", ProjectSpecColorID, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader()) {
						while (rs.Read()) {
							ret.Add(new VProjectSpecColor(rs));
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				ret = new List<VProjectSpecColor>();
			}
			return ret;
		}

		#endregion

		/// <summary>
		/// Discards unsaved edits by copying the cached values back, including the key and the
		/// audit values.
		/// </summary>
		public void ResetFromCached()
		{			ProjectSpecColorID = _projectSpecColorID;
			ProjectID = _projectID;
			ProductCategoryID = _productCategoryID;
			ProjectSpecID = _projectSpecID;
			ZENLAVOProductID = _zenlaVoProductID;
			ZENLAVOColorID = _zenlaVoColorID;
					MillColor = _millColor;
					MillNumber = _millNumber;
					PrivateColor = _privateColor;
					PrivateNumber = _privateNumber;
					Use = _use;
					InsertedBy = _insertedBy;
					InsertedDateTime = _insertedDateTime;
					LastChangedBy = _lastChangedBy;
					LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>Deletes a VProjectSpecColor from the database.</summary>
		public override OperationResponseList Delete(bool skipValidation=false)
		{
			// The list is created first so that the catch block always has one to add the
			// exception to. Delete has no PreDelete step.
			OperationResponseList oprl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try {
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation) { validator = GetDataValidator(); oprl.Validation = validator.Validate(ModelOperation.Delete); }
					if (!oprl.IsError) {
						cmd.CommandText = "DELETE FROM [dbo].[VProjectSpecColor] WHERE [ProjectSpecColorID]=@ProjectSpecColorID";
						SqlHelper.AddWithValue(cmd, "@ProjectSpecColorID", ProjectSpecColorID);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						oprl.AddResult("Delete", sr);
						// Runs whether or not the delete succeeded, and before the fields are
						// reset.
						PostDelete(oprl);
						if (!sr.IsError) {
							// Only the key and audit values are cleared. The other properties and
							// caches stay, so a later Save inserts a new row with the same values.
							ProjectSpecColorID = _projectSpecColorID = 0;
									InsertedBy = _insertedBy = "";
									InsertedDateTime = _insertedDateTime = null;
									LastChangedBy = _lastChangedBy = "";
									LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			} catch (Exception e) {
				LOG.Error(e);
				oprl.AddResult("Delete", e);
			}
			return oprl;
		}

		#region Alternate Key

		#endregion

		public override string ToString()
		{
			// Returns only the table name, not the key.
			return "VProjectSpecColor";
		}

		/// <summary>
		/// The SELECT order sets the ordinals that Init reads. The NOLOCK hint takes no shared
		/// locks, so rows from uncommitted transactions can be returned.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [VProjectSpecColor].[ProjectSpecColorID],[VProjectSpecColor].[ProjectID],[VProjectSpecColor].[ProductCategoryID],[VProjectSpecColor].[ProjectSpecID],[VProjectSpecColor].[ZENLAVOProductID],[VProjectSpecColor].[ZENLAVOColorID],[VProjectSpecColor].[MillColor],[VProjectSpecColor].[MillNumber],[VProjectSpecColor].[PrivateColor],[VProjectSpecColor].[PrivateNumber],[VProjectSpecColor].[Use],[VProjectSpecColor].[InsertedBy],[VProjectSpecColor].[InsertedDateTime],[VProjectSpecColor].[LastChangedBy],[VProjectSpecColor].[LastChangedDateTime] " +
			"FROM [dbo].[VProjectSpecColor] WITH(NOLOCK) ";

		#region Validators

		#endregion

		#region Equals and HashCode Methods

		/// <summary>
		/// Equality is by key only. Two unsaved objects with key 0 are equal, and a subclass
		/// instance passes the is check.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if (obj == null || !(obj is VProjectSpecColor)) { return false; }
			return ((VProjectSpecColor)obj).ProjectSpecColorID == ProjectSpecColorID;
		}

		public override int GetHashCode()
		{
			// The hash follows the key. An insert changes the key from 0 to the new identity,
			// which changes the hash, so an object should not sit in a hash-based collection
			// across its first Save.
			return ProjectSpecColorID.GetHashCode();
		}

		#endregion

	}
}
