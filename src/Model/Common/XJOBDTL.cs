/*
 * Maps one row of the XJOBDTL table to an object and runs its reads, insert, update and delete
 * through SqlCommand objects taken from DbLogon. Each column value is held twice: in a public
 * property that callers edit, and in a private underscore field that holds the value last loaded,
 * copied or saved. Init fills both copies from a reader in BASE_QUERY column order. Save inserts
 * when JobLineID is 0; otherwise it compares each property with its field and updates only the
 * columns that differ, then calls Refresh after a successful statement so both copies match the
 * stored row again. ResetFromCached undoes edits by copying the fields back into the properties,
 * while Merge writes another object's values into the properties alone, so they count as changes
 * on the next Save.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Zenlavo.Model.Common
{
  
  /// <summary>
  /// Derives from AbstractModel and overrides its persistence members. JobLineID is the identity
  /// key, and the value 0 marks an object that has no stored row yet.
  /// </summary>
  public class XJOBDTL: AbstractModel
  {
		/// <summary>
		/// Shared logger. Save, Refresh, both Get overloads and Delete write caught exceptions here
		/// instead of letting them propagate to the caller.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(XJOBDTL).FullName);

		#region Constructors
		
    /// <summary>
    /// Default Constructor.
    /// Create a new object with default values.
    /// This object is not saved to the database upon construction.
    /// </summary>
    public XJOBDTL()
    {
      // default initialization
			
			// primary key initialization
			_jobLineID = 0;
			// Each column is set in both its cache field and its property, so the two agree from
			// the start. A JobLineID of 0 makes ExistsInDatabase false, so the first Save on a new
			// object takes the INSERT branch.
			this.JobLineID = 0;
						
			// column initialization			
			_jobID = 0;
			this.JobID = 0;
			
			_depotName = "";
			this.DepotName = "";
			
			_crewName = "";
			this.CrewName = "";
			
			_inv_Num = "";
			this.Inv_Num = "";
			
			_inv_Type = "";
			this.Inv_Type = "";
			
			_line_Num = 0;
			this.Line_Num = 0;
			
			_materialType = "";
			this.MaterialType = "";
			
			_pC = "";
			this.PC = "";
			
			_style = "";
			this.Style = "";
			
			_color = "";
			this.Color = "";
			
			_unitCode = "";
			this.UnitCode = "";
			
			_scheduledUnits = 0d;
			this.ScheduledUnits = 0d;
			
			_scheduledInstallDate = null;
			this.ScheduledInstallDate = null;
			
			_actualUnits = 0d;
			this.ActualUnits = 0d;
			
			_actualInstallDate = null;
			this.ActualInstallDate = null;
			
			_scheduledStartTime = null;
			this.ScheduledStartTime = null;
			
			_scheduledEndTime = null;
			this.ScheduledEndTime = null;
			
			_actualStartTime = null;
			this.ActualStartTime = null;
			
			_actualEndTime = null;
			this.ActualEndTime = null;
			
			_description = "";
			this.Description = "";
			
			_insRecCreated = false;
			this.InsRecCreated = false;
			
			_unused = "";
			this.Unused = "";
			
			_deductCapacity = false;
			this.DeductCapacity = false;
			
			_switch1 = false;
			this.Switch1 = false;
			
			_switch2 = false;
			this.Switch2 = false;
			
			_field1 = "";
			this.Field1 = "";
			
			_mp2LineId = 0;
			this.Mp2LineId = 0;
			
			_providerRate = 0d;
			this.ProviderRate = 0d;
			
			_percentComplete = 0d;
			this.PercentComplete = 0d;
			
			_skillSeqNum = 0;
			this.SkillSeqNum = 0;
			
			_provRateSeqNum = 0;
			this.ProvRateSeqNum = 0;
			
			_hours = 0d;
			this.Hours = 0d;
			
			_sPLineStatus = "";
			this.SPLineStatus = "";
			
			_releaseDate = null;
			this.ReleaseDate = null;
			
			_iPM_IsDeclined = false;
			this.IPM_IsDeclined = false;
			
			_insertedBy = "";
			this.InsertedBy = "";
			
			// Save never writes the audit values. They change only through Init (Refresh and the
			// reader constructor), the copy constructor, Merge, ResetFromCached and the reset
			// after a successful Delete.
			_insertedDateTime = null;
			this.InsertedDateTime = null;
			
			_lastChangedBy = "";
			this.LastChangedBy = "";
			
			_lastChangedDateTime = null;
			this.LastChangedDateTime = null;
			
			
			
			
			
			// method for post-construction custom code
			AddOnInit(true /* hasDefaultValues */);
    }
		
		/// <summary>
    /// Copy Constructor.
    /// Copy the values of another object.
    /// This object is not saved to the database upon construction.
    /// Note: This object internally initializes some values.
    /// </summary>
    /// <param name="xjobdtl">object to copy values from</param>
    public XJOBDTL(
        XJOBDTL xjobdtl
				, bool clearPrimaryKey = true // very common clone usage
    )
		: this() // important: we want the default constructor to initialize the object, we just override values as needed
		{  
			// this() has already run at this point, including AddOnInit(true). A null source
			// therefore leaves a plain default object, and AddOnInit(false) runs only when there
			// is a source to copy.
			if (xjobdtl != null) 
			{
				// clearPrimaryKey defaults to true, which leaves JobLineID at 0 so that saving the
				// copy inserts a new row. Passing false keeps the source key, and saving the copy
				// would then update the same row as the source.
				if (!clearPrimaryKey) // preserve primary key
				{
					// primary key copy (unique key)
					this.JobLineID =_jobLineID = xjobdtl.JobLineID;
				}
				
				// column copy
				this.JobID =_jobID = xjobdtl.JobID;							
				// Both the field and the property take the source's current property value, not
				// its cached field, so the copy starts with no pending changes. Any unsaved edit
				// on the source becomes this copy's baseline, and an UPDATE from the copy would
				// not send it.
				this.DepotName =_depotName = xjobdtl.DepotName;							
				this.CrewName =_crewName = xjobdtl.CrewName;							
				this.Inv_Num =_inv_Num = xjobdtl.Inv_Num;							
				this.Inv_Type =_inv_Type = xjobdtl.Inv_Type;							
				this.Line_Num =_line_Num = xjobdtl.Line_Num;							
				this.MaterialType =_materialType = xjobdtl.MaterialType;							
				this.PC =_pC = xjobdtl.PC;							
				this.Style =_style = xjobdtl.Style;							
				this.Color =_color = xjobdtl.Color;							
				this.UnitCode =_unitCode = xjobdtl.UnitCode;							
				this.ScheduledUnits =_scheduledUnits = xjobdtl.ScheduledUnits;							
				this.ScheduledInstallDate =_scheduledInstallDate = xjobdtl.ScheduledInstallDate;							
				this.ActualUnits =_actualUnits = xjobdtl.ActualUnits;							
				this.ActualInstallDate =_actualInstallDate = xjobdtl.ActualInstallDate;							
				this.ScheduledStartTime =_scheduledStartTime = xjobdtl.ScheduledStartTime;							
				this.ScheduledEndTime =_scheduledEndTime = xjobdtl.ScheduledEndTime;							
				this.ActualStartTime =_actualStartTime = xjobdtl.ActualStartTime;							
				this.ActualEndTime =_actualEndTime = xjobdtl.ActualEndTime;							
				this.Description =_description = xjobdtl.Description;							
				this.InsRecCreated =_insRecCreated = xjobdtl.InsRecCreated;							
				this.Unused =_unused = xjobdtl.Unused;							
				this.DeductCapacity =_deductCapacity = xjobdtl.DeductCapacity;							
				this.Switch1 =_switch1 = xjobdtl.Switch1;							
				this.Switch2 =_switch2 = xjobdtl.Switch2;							
				this.Field1 =_field1 = xjobdtl.Field1;							
				this.Mp2LineId =_mp2LineId = xjobdtl.Mp2LineId;							
				this.ProviderRate =_providerRate = xjobdtl.ProviderRate;							
				this.PercentComplete =_percentComplete = xjobdtl.PercentComplete;							
				this.SkillSeqNum =_skillSeqNum = xjobdtl.SkillSeqNum;							
				this.ProvRateSeqNum =_provRateSeqNum = xjobdtl.ProvRateSeqNum;							
				this.Hours =_hours = xjobdtl.Hours;							
				this.SPLineStatus =_sPLineStatus = xjobdtl.SPLineStatus;							
				this.ReleaseDate =_releaseDate = xjobdtl.ReleaseDate;							
				this.IPM_IsDeclined =_iPM_IsDeclined = xjobdtl.IPM_IsDeclined;							
				this.InsertedBy =_insertedBy = xjobdtl.InsertedBy;							
				this.InsertedDateTime =_insertedDateTime = xjobdtl.InsertedDateTime;							
				this.LastChangedBy =_lastChangedBy = xjobdtl.LastChangedBy;							
				// The audit values are copied as well. When the copy keeps the source key, this
				// LastChangedDateTime is the value the UPDATE's WHERE clause compares against the
				// stored row.
				this.LastChangedDateTime =_lastChangedDateTime = xjobdtl.LastChangedDateTime;				
				
				// method for post-construction custom code						
				this.AddOnInit(false);
			}
    }
		
		/// <summary>
		/// Construct a new instance from a SqlDataReader result
		/// </summary>
		/// <param name="rs">The result set to instantiate this instance from</param>
		internal XJOBDTL(SqlDataReader rs)
		: this() // important: we want the default constructor to initialize the object, we just override values as needed
		{
			// Init overwrites every value the default constructor set, property and field alike.
			// The object therefore mirrors the row with no pending changes before AddOnInit(false)
			// runs.
			this.Init(rs);
			
			// method for post-init code
			AddOnInit(false);
		}
		
		/// <summary>
		/// Convenience method for the constructors to init column values
		/// </summary>
		/// <param name="rs"></param>
		private void Init (SqlDataReader rs) 
		{
			// Columns are read by ordinal, so this order must match the column list of BASE_QUERY
			// exactly: ordinal 0 is JobLineID and ordinal 39 is LastChangedDateTime. Adding or
			// moving a column means changing BASE_QUERY and these indexes together. Each value
			// goes into both the property and its cache field, which is how Refresh clears pending
			// changes after a save.
			this.JobLineID =_jobLineID = rs.GetInt32(0);
				
			this.JobID =_jobID = rs.GetInt32(1);
				
			// Text columns pass through Utilities.EvalStringIgnoreTab before they are stored. Save
			// compares against this processed form, so a string property counts as changed only if
			// it differs from the processed value.
			this.DepotName =_depotName = Utilities.EvalStringIgnoreTab(rs.GetString(2));
				
			this.CrewName =_crewName = Utilities.EvalStringIgnoreTab(rs.GetString(3));
				
			this.Inv_Num =_inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(4));
				
			this.Inv_Type =_inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(5));
				
			this.Line_Num =_line_Num = rs.GetInt32(6);
				
			this.MaterialType =_materialType = Utilities.EvalStringIgnoreTab(rs.GetString(7));
				
			this.PC =_pC = Utilities.EvalStringIgnoreTab(rs.GetString(8));
				
			this.Style =_style = Utilities.EvalStringIgnoreTab(rs.GetString(9));
				
			this.Color =_color = Utilities.EvalStringIgnoreTab(rs.GetString(10));
				
			this.UnitCode =_unitCode = Utilities.EvalStringIgnoreTab(rs.GetString(11));
				
			this.ScheduledUnits =_scheduledUnits = rs.GetDouble(12);
				
			// The date columns are read with GetString and converted by Date.DateFromString.
			// ScheduledInstallDate, ActualInstallDate and ReleaseDate all take this path.
			this.ScheduledInstallDate =_scheduledInstallDate = Date.DateFromString(rs.GetString(13));
				
			this.ActualUnits =_actualUnits = rs.GetDouble(14);
				
			this.ActualInstallDate =_actualInstallDate = Date.DateFromString(rs.GetString(15));
				
			// The four time columns are also read as strings and passed to
			// Time.TimeOrNullFromDatabase, with false as the second argument on every call.
			this.ScheduledStartTime =_scheduledStartTime = Time.TimeOrNullFromDatabase(rs.GetString(16), false);
				
			this.ScheduledEndTime =_scheduledEndTime = Time.TimeOrNullFromDatabase(rs.GetString(17), false);
				
			this.ActualStartTime =_actualStartTime = Time.TimeOrNullFromDatabase(rs.GetString(18), false);
				
			this.ActualEndTime =_actualEndTime = Time.TimeOrNullFromDatabase(rs.GetString(19), false);
				
			this.Description =_description = Utilities.EvalStringIgnoreTab(rs.GetString(20));
				
			// Flag columns are read with GetByte and converted by Utilities.ConvertType<bool> with
			// false as its second argument. InsRecCreated, DeductCapacity, Switch1, Switch2 and
			// IPM_IsDeclined all use this conversion.
			this.InsRecCreated =_insRecCreated = Utilities.ConvertType<bool>(rs.GetByte(21), false);
				
			this.Unused =_unused = Utilities.EvalStringIgnoreTab(rs.GetString(22));
				
			this.DeductCapacity =_deductCapacity = Utilities.ConvertType<bool>(rs.GetByte(23), false);
				
			this.Switch1 =_switch1 = Utilities.ConvertType<bool>(rs.GetByte(24), false);
				
			this.Switch2 =_switch2 = Utilities.ConvertType<bool>(rs.GetByte(25), false);
				
			this.Field1 =_field1 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
				
			this.Mp2LineId =_mp2LineId = rs.GetInt32(27);
				
			this.ProviderRate =_providerRate = rs.GetDouble(28);
				
			this.PercentComplete =_percentComplete = rs.GetDouble(29);
				
			this.SkillSeqNum =_skillSeqNum = rs.GetInt32(30);
				
			this.ProvRateSeqNum =_provRateSeqNum = rs.GetInt32(31);
				
			this.Hours =_hours = rs.GetDouble(32);
				
			this.SPLineStatus =_sPLineStatus = Utilities.EvalStringIgnoreTab(rs.GetString(33));
				
			this.ReleaseDate =_releaseDate = Date.DateFromString(rs.GetString(34));
				
			this.IPM_IsDeclined =_iPM_IsDeclined = Utilities.ConvertType<bool>(rs.GetByte(35), false);
				
			this.InsertedBy =_insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(36));
				
			// Only the two audit timestamps go through SqlHelper.GetNullableDate, which takes the
			// reader and an ordinal instead of a value. They are held as DateTime? rather than the
			// Date type used by the other date columns.
			this.InsertedDateTime =_insertedDateTime = SqlHelper.GetNullableDate(rs, 37);
				
			this.LastChangedBy =_lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(38));
				
			this.LastChangedDateTime =_lastChangedDateTime = SqlHelper.GetNullableDate(rs, 39);
				
		}
		
		/// <summary>
		/// Utility function to copy the supplied object into this instance
		/// </summary>
		/// <param name="xjobdtl"></param>
		public void Merge(XJOBDTL xjobdtl)
		{
			// The primary key and the cache fields are left alone, so every value copied in
			// becomes a pending change measured against this object's own last loaded state.
			// Example: merging a source whose Hours is 8 into a loaded object whose _hours is 6
			// makes the next UPDATE include [Hours]=@Hours. AddOnInit(false) runs even when the
			// source is null.
			if (xjobdtl != null) 
			{
				// primary key not copied
				
				// columns copied
				this.JobID = xjobdtl.JobID;
				this.DepotName = xjobdtl.DepotName;
				this.CrewName = xjobdtl.CrewName;
				this.Inv_Num = xjobdtl.Inv_Num;
				this.Inv_Type = xjobdtl.Inv_Type;
				this.Line_Num = xjobdtl.Line_Num;
				this.MaterialType = xjobdtl.MaterialType;
				this.PC = xjobdtl.PC;
				this.Style = xjobdtl.Style;
				this.Color = xjobdtl.Color;
				this.UnitCode = xjobdtl.UnitCode;
				this.ScheduledUnits = xjobdtl.ScheduledUnits;
				this.ScheduledInstallDate = xjobdtl.ScheduledInstallDate;
				this.ActualUnits = xjobdtl.ActualUnits;
				this.ActualInstallDate = xjobdtl.ActualInstallDate;
				this.ScheduledStartTime = xjobdtl.ScheduledStartTime;
				this.ScheduledEndTime = xjobdtl.ScheduledEndTime;
				this.ActualStartTime = xjobdtl.ActualStartTime;
				this.ActualEndTime = xjobdtl.ActualEndTime;
				this.Description = xjobdtl.Description;
				this.InsRecCreated = xjobdtl.InsRecCreated;
				this.Unused = xjobdtl.Unused;
				this.DeductCapacity = xjobdtl.DeductCapacity;
				this.Switch1 = xjobdtl.Switch1;
				this.Switch2 = xjobdtl.Switch2;
				this.Field1 = xjobdtl.Field1;
				this.Mp2LineId = xjobdtl.Mp2LineId;
				this.ProviderRate = xjobdtl.ProviderRate;
				this.PercentComplete = xjobdtl.PercentComplete;
				this.SkillSeqNum = xjobdtl.SkillSeqNum;
				this.ProvRateSeqNum = xjobdtl.ProvRateSeqNum;
				this.Hours = xjobdtl.Hours;
				this.SPLineStatus = xjobdtl.SPLineStatus;
				this.ReleaseDate = xjobdtl.ReleaseDate;
				this.IPM_IsDeclined = xjobdtl.IPM_IsDeclined;
				this.InsertedBy = xjobdtl.InsertedBy;
				this.InsertedDateTime = xjobdtl.InsertedDateTime;
				this.LastChangedBy = xjobdtl.LastChangedBy;
				// LastChangedDateTime is copied too, and the UPDATE's WHERE clause uses this
				// property. After a merge, the statement therefore matches the row only if the row
				// still carries the source's timestamp.
				this.LastChangedDateTime = xjobdtl.LastChangedDateTime;
			}
			
			// method for post-merge code
			this.AddOnInit(false);
		}

		#endregion
		
		#region Properties	

		/// <summary>
		/// The setter is internal, so code outside the assembly cannot assign a key. Within this
		/// class the key changes in the constructors, Init, a successful insert, a successful
		/// Delete and ResetFromCached.
		/// </summary>
		public int JobLineID { get; internal set; }

		/// <summary>
		/// Each column property holds the editable, possibly unsaved value. Its underscore field
		/// holds the baseline that the UPDATE branch of Save compares against.
		/// </summary>
		public int JobID { get; set; }
		public string DepotName { get; set; }
		public string CrewName { get; set; }
		public string Inv_Num { get; set; }
		public string Inv_Type { get; set; }
		public int Line_Num { get; set; }
		public string MaterialType { get; set; }
		public string PC { get; set; }
		public string Style { get; set; }
		public string Color { get; set; }
		public string UnitCode { get; set; }
		public double ScheduledUnits { get; set; }
		public Zenlavo.Model.Types.Date ScheduledInstallDate { get; set; }
		public double ActualUnits { get; set; }
		public Zenlavo.Model.Types.Date ActualInstallDate { get; set; }
		public Zenlavo.Model.Types.Time ScheduledStartTime { get; set; }
		public Zenlavo.Model.Types.Time ScheduledEndTime { get; set; }
		public Zenlavo.Model.Types.Time ActualStartTime { get; set; }
		public Zenlavo.Model.Types.Time ActualEndTime { get; set; }
		public string Description { get; set; }
		public bool InsRecCreated { get; set; }
		public string Unused { get; set; }
		public bool DeductCapacity { get; set; }
		public bool Switch1 { get; set; }
		public bool Switch2 { get; set; }
		public string Field1 { get; set; }
		public int Mp2LineId { get; set; }
		public double ProviderRate { get; set; }
		public double PercentComplete { get; set; }
		public int SkillSeqNum { get; set; }
		public int ProvRateSeqNum { get; set; }
		public double Hours { get; set; }
		public string SPLineStatus { get; set; }
		public Zenlavo.Model.Types.Date ReleaseDate { get; set; }
		public bool IPM_IsDeclined { get; set; }
		/// <summary>
		/// The audit properties have internal setters and appear in neither the INSERT nor the
		/// UPDATE column list. After a save, their values come back only through Refresh.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// Indicates whether the storage of this instance's values exists 
		/// in the database.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				// Zero is the only value treated as unsaved. Save inserts when this is false and
				// updates when it is true, and a successful Delete resets the key to 0.
				return this.JobLineID != 0;
			}
		}

		/// <summary>
		/// Indicates whether this instance would be inserted 
		/// (as opposed to updated) should the Save() method be called.
		/// </summary>
		public override bool IsInsert
		{
			get
			{
				return !this.ExistsInDatabase;
			}
		}
		
		/// <summary>
		/// Indicates how this object should be identified to the user
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			// For an unsaved object this returns "0", because JobLineID is still 0 at that point.
			get
			{
				// build friendly unique id for object
				return this.JobLineID.ToString();
			}
		}

		/// <summary>
		/// Indicates the name to use when referring to this type of object
		/// </summary>
		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		#endregion
		
		#region Public Methods

		/// <summary>
		/// Saves this object to the database (if a database connection is available).
		/// Informs the user of any error inserting/updating or any validation issues.
		/// </summary>
		/// <param name="skipValidation"><c>false</c> to validate data formats and field sizes prior to saving</param>
		/// <returns>
		/// Any error inserting/updating or any validation issues.
		/// </returns>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// oprl stays null until a branch chooses Update or Insert. If an exception arrives
			// first, the catch block creates the list, so the method returns a list on both paths.
			OperationResponseList oprl = null;
			IDataValidator validator = null;
			try
			{
				// A fresh command comes from DbLogon for each call. The using block disposes it on
				// every path, including the exceptions caught below.
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase) 
					{
						// The branch is chosen once, from ExistsInDatabase. PreSave runs before
						// validation, so any value it changes is both validated and saved.
						oprl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						
						// pre-save code
						PreSave(oprl, skipValidation);
						
						// With skipValidation true no validator is created, and the IsError check
						// below then depends only on what PreSave recorded in oprl.
						if (!skipValidation)
						{
							// run validation on this object
							validator = GetDataValidator();
							oprl.Validation = validator.Validate(ModelOperation.Update);
						}
			
						// only save if nothing is broken
						if (!oprl.IsError) 
						{
							bool first = true;
							bool requiresUpdate = false;
					
							// Only columns whose property differs from its cached field are added
							// to the SET list. first starts true and becomes false after the
							// first column, so the first column gets no comma and every later one
							// is prefixed with ",". Example: if only CrewName and Hours changed,
							// the statement reads "SET [CrewName]=@CrewName,[Hours]=@Hours".
							cm.CommandText = "UPDATE [dbo].[XJOBDTL] SET ";
		
							// JobID
							if (JobID != _jobID)
							{
								cm.CommandText += (first ? "" : ",") + "[JobID]=@JobID" ;
								SqlHelper.AddWithValue(cm, "@JobID", JobID);
								requiresUpdate = true;
								first = false;
							}
					
							// DepotName
							if (DepotName != _depotName)
							{
								cm.CommandText += (first ? "" : ",") + "[DepotName]=@DepotName" ;
								// String parameters get an explicit SqlDbType and length, and each
								// value first passes through EvalSqlString(false, true, ...).
								// DepotName, CrewName, MaterialType, Style, Color, UnitCode,
								// Inv_Type and Description use Char with a fixed width. Inv_Num,
								// PC, Unused, Field1 and SPLineStatus use VarChar with their
								// *_SIZE constant.
								SqlHelper.AddWithValue(cm, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false,true, DepotName));
								requiresUpdate = true;
								first = false;
							}
					
							// CrewName
							if (CrewName != _crewName)
							{
								cm.CommandText += (first ? "" : ",") + "[CrewName]=@CrewName" ;
								SqlHelper.AddWithValue(cm, "@CrewName", SqlDbType.Char, 30, EvalSqlString(false,true, CrewName));
								requiresUpdate = true;
								first = false;
							}
					
							// Inv_Num
							if (Inv_Num != _inv_Num)
							{
								cm.CommandText += (first ? "" : ",") + "[Inv_Num]=@Inv_Num" ;
								SqlHelper.AddWithValue(cm, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false,true, Inv_Num));
								requiresUpdate = true;
								first = false;
							}
					
							// Inv_Type
							if (Inv_Type != _inv_Type)
							{
								cm.CommandText += (first ? "" : ",") + "[Inv_Type]=@Inv_Type" ;
								SqlHelper.AddWithValue(cm, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false,true, Inv_Type));
								requiresUpdate = true;
								first = false;
							}
					
							// Line_Num
							if (Line_Num != _line_Num)
							{
								cm.CommandText += (first ? "" : ",") + "[Line_Num]=@Line_Num" ;
								SqlHelper.AddWithValue(cm, "@Line_Num", Line_Num);
								requiresUpdate = true;
								first = false;
							}
					
							// MaterialType
							if (MaterialType != _materialType)
							{
								cm.CommandText += (first ? "" : ",") + "[MaterialType]=@MaterialType" ;
								SqlHelper.AddWithValue(cm, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false,true, MaterialType));
								requiresUpdate = true;
								first = false;
							}
					
							// PC
							if (PC != _pC)
							{
								cm.CommandText += (first ? "" : ",") + "[PC]=@PC" ;
								SqlHelper.AddWithValue(cm, "@PC", SqlDbType.VarChar, PC_SIZE, EvalSqlString(false,true, PC));
								requiresUpdate = true;
								first = false;
							}
					
							// Style
							if (Style != _style)
							{
								cm.CommandText += (first ? "" : ",") + "[Style]=@Style" ;
								SqlHelper.AddWithValue(cm, "@Style", SqlDbType.Char, 80, EvalSqlString(false,true, Style));
								requiresUpdate = true;
								first = false;
							}
					
							// Color
							if (Color != _color)
							{
								cm.CommandText += (first ? "" : ",") + "[Color]=@Color" ;
								SqlHelper.AddWithValue(cm, "@Color", SqlDbType.Char, 80, EvalSqlString(false,true, Color));
								requiresUpdate = true;
								first = false;
							}
					
							// UnitCode
							if (UnitCode != _unitCode)
							{
								cm.CommandText += (first ? "" : ",") + "[UnitCode]=@UnitCode" ;
								SqlHelper.AddWithValue(cm, "@UnitCode", SqlDbType.Char, 6, EvalSqlString(false,true, UnitCode));
								requiresUpdate = true;
								first = false;
							}
					
							// ScheduledUnits
							if (ScheduledUnits != _scheduledUnits)
							{
								// Doubles are compared exactly. A recomputed value that differs
								// from the cached one only in its last bits still adds this column
								// to the statement.
								cm.CommandText += (first ? "" : ",") + "[ScheduledUnits]=@ScheduledUnits" ;
								SqlHelper.AddWithValue(cm, "@ScheduledUnits", ScheduledUnits);
								requiresUpdate = true;
								first = false;
							}
					
							// ScheduledInstallDate
							if (ScheduledInstallDate != _scheduledInstallDate)
							{
								// Date properties are compared with != on the Date type itself,
								// unlike the Time properties below, which are cast to object
								// first.
								cm.CommandText += (first ? "" : ",") + "[ScheduledInstallDate]=@ScheduledInstallDate" ;
								SqlHelper.AddWithValue(cm, "@ScheduledInstallDate", ScheduledInstallDate);
								requiresUpdate = true;
								first = false;
							}
					
							// ActualUnits
							if (ActualUnits != _actualUnits)
							{
								cm.CommandText += (first ? "" : ",") + "[ActualUnits]=@ActualUnits" ;
								SqlHelper.AddWithValue(cm, "@ActualUnits", ActualUnits);
								requiresUpdate = true;
								first = false;
							}
					
							// ActualInstallDate
							if (ActualInstallDate != _actualInstallDate)
							{
								cm.CommandText += (first ? "" : ",") + "[ActualInstallDate]=@ActualInstallDate" ;
								SqlHelper.AddWithValue(cm, "@ActualInstallDate", ActualInstallDate);
								requiresUpdate = true;
								first = false;
							}
					
							// ScheduledStartTime
							if ((object)ScheduledStartTime != (object)_scheduledStartTime)
							{
								// The casts make this a reference comparison. Example: assigning
								// ScheduledStartTime a new Time instance that equals the cached
								// value still adds this column, while Init and ResetFromCached
								// share one instance between the property and the field, so they
								// add nothing.
								cm.CommandText += (first ? "" : ",") + "[ScheduledStartTime]=@ScheduledStartTime" ;
								SqlHelper.AddWithValue(cm, "@ScheduledStartTime", ScheduledStartTime);
								requiresUpdate = true;
								first = false;
							}
					
							// ScheduledEndTime
							if ((object)ScheduledEndTime != (object)_scheduledEndTime)
							{
								cm.CommandText += (first ? "" : ",") + "[ScheduledEndTime]=@ScheduledEndTime" ;
								SqlHelper.AddWithValue(cm, "@ScheduledEndTime", ScheduledEndTime);
								requiresUpdate = true;
								first = false;
							}
					
							// ActualStartTime
							if ((object)ActualStartTime != (object)_actualStartTime)
							{
								cm.CommandText += (first ? "" : ",") + "[ActualStartTime]=@ActualStartTime" ;
								SqlHelper.AddWithValue(cm, "@ActualStartTime", ActualStartTime);
								requiresUpdate = true;
								first = false;
							}
					
							// ActualEndTime
							if ((object)ActualEndTime != (object)_actualEndTime)
							{
								cm.CommandText += (first ? "" : ",") + "[ActualEndTime]=@ActualEndTime" ;
								SqlHelper.AddWithValue(cm, "@ActualEndTime", ActualEndTime);
								requiresUpdate = true;
								first = false;
							}
					
							// Description
							if (Description != _description)
							{
								cm.CommandText += (first ? "" : ",") + "[Description]=@Description" ;
								SqlHelper.AddWithValue(cm, "@Description", SqlDbType.Char, 50, EvalSqlString(false,true, Description));
								requiresUpdate = true;
								first = false;
							}
					
							// InsRecCreated
							if (InsRecCreated != _insRecCreated)
							{
								// Flag properties are sent as bool values, while Init reads the
								// same columns back with GetByte.
								cm.CommandText += (first ? "" : ",") + "[InsRecCreated]=@InsRecCreated" ;
								SqlHelper.AddWithValue(cm, "@InsRecCreated", InsRecCreated);
								requiresUpdate = true;
								first = false;
							}
					
							// Unused
							if (Unused != _unused)
							{
								cm.CommandText += (first ? "" : ",") + "[Unused]=@Unused" ;
								SqlHelper.AddWithValue(cm, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false,true, Unused));
								requiresUpdate = true;
								first = false;
							}
					
							// DeductCapacity
							if (DeductCapacity != _deductCapacity)
							{
								cm.CommandText += (first ? "" : ",") + "[DeductCapacity]=@DeductCapacity" ;
								SqlHelper.AddWithValue(cm, "@DeductCapacity", DeductCapacity);
								requiresUpdate = true;
								first = false;
							}
					
							// Switch1
							if (Switch1 != _switch1)
							{
								cm.CommandText += (first ? "" : ",") + "[Switch1]=@Switch1" ;
								SqlHelper.AddWithValue(cm, "@Switch1", Switch1);
								requiresUpdate = true;
								first = false;
							}
					
							// Switch2
							if (Switch2 != _switch2)
							{
								cm.CommandText += (first ? "" : ",") + "[Switch2]=@Switch2" ;
								SqlHelper.AddWithValue(cm, "@Switch2", Switch2);
								requiresUpdate = true;
								first = false;
							}
					
							// Field1
							if (Field1 != _field1)
							{
								cm.CommandText += (first ? "" : ",") + "[Field1]=@Field1" ;
								SqlHelper.AddWithValue(cm, "@Field1", SqlDbType.VarChar, FIELD1_SIZE, EvalSqlString(false,true, Field1));
								requiresUpdate = true;
								first = false;
							}
					
							// Mp2LineId
							if (Mp2LineId != _mp2LineId)
							{
								cm.CommandText += (first ? "" : ",") + "[Mp2LineId]=@Mp2LineId" ;
								SqlHelper.AddWithValue(cm, "@Mp2LineId", Mp2LineId);
								requiresUpdate = true;
								first = false;
							}
					
							// ProviderRate
							if (ProviderRate != _providerRate)
							{
								cm.CommandText += (first ? "" : ",") + "[ProviderRate]=@ProviderRate" ;
								SqlHelper.AddWithValue(cm, "@ProviderRate", ProviderRate);
								requiresUpdate = true;
								first = false;
							}
					
							// PercentComplete
							if (PercentComplete != _percentComplete)
							{
								cm.CommandText += (first ? "" : ",") + "[PercentComplete]=@PercentComplete" ;
								SqlHelper.AddWithValue(cm, "@PercentComplete", PercentComplete);
								requiresUpdate = true;
								first = false;
							}
					
							// SkillSeqNum
							if (SkillSeqNum != _skillSeqNum)
							{
								cm.CommandText += (first ? "" : ",") + "[SkillSeqNum]=@SkillSeqNum" ;
								SqlHelper.AddWithValue(cm, "@SkillSeqNum", SkillSeqNum);
								requiresUpdate = true;
								first = false;
							}
					
							// ProvRateSeqNum
							if (ProvRateSeqNum != _provRateSeqNum)
							{
								cm.CommandText += (first ? "" : ",") + "[ProvRateSeqNum]=@ProvRateSeqNum" ;
								SqlHelper.AddWithValue(cm, "@ProvRateSeqNum", ProvRateSeqNum);
								requiresUpdate = true;
								first = false;
							}
					
							// Hours
							if (Hours != _hours)
							{
								cm.CommandText += (first ? "" : ",") + "[Hours]=@Hours" ;
								SqlHelper.AddWithValue(cm, "@Hours", Hours);
								requiresUpdate = true;
								first = false;
							}
					
							// SPLineStatus
							if (SPLineStatus != _sPLineStatus)
							{
								cm.CommandText += (first ? "" : ",") + "[SPLineStatus]=@SPLineStatus" ;
								SqlHelper.AddWithValue(cm, "@SPLineStatus", SqlDbType.VarChar, SPLINESTATUS_SIZE, EvalSqlString(false,true, SPLineStatus));
								requiresUpdate = true;
								first = false;
							}
					
							// ReleaseDate
							if (ReleaseDate != _releaseDate)
							{
								cm.CommandText += (first ? "" : ",") + "[ReleaseDate]=@ReleaseDate" ;
								SqlHelper.AddWithValue(cm, "@ReleaseDate", ReleaseDate);
								requiresUpdate = true;
								first = false;
							}
					
							// IPM_IsDeclined
							if (IPM_IsDeclined != _iPM_IsDeclined)
							{
								cm.CommandText += (first ? "" : ",") + "[IPM_IsDeclined]=@IPM_IsDeclined" ;
								SqlHelper.AddWithValue(cm, "@IPM_IsDeclined", IPM_IsDeclined);
								requiresUpdate = true;
								first = false;
							}
					
							// The WHERE clause is appended even when no column changed, but the
							// command runs only when requiresUpdate is true.
							cm.CommandText += " WHERE [JobLineID]=@JobLineID ";
							SqlHelper.AddWithValue(cm, "@JobLineID", JobLineID);
							// LastChangedDateTime acts as a concurrency check: the row matches
							// only if its stored timestamp still equals the one this object holds.
							// IS NULL is used for a null value, because = never matches NULL in
							// SQL. If another save changed the row's timestamp after this object
							// was loaded, the statement matches no rows.
							if (!LastChangedDateTime.HasValue)
							{
								cm.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cm, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no property differs from its field, no statement runs and no
							// "Save" result is added, yet PostSave below still runs.
							if (requiresUpdate) 
							{
								// The expected affected-row count of 1 is passed to the helper,
								// and the response is added to oprl under "Save" whether or not it
								// is an error.
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cm, 1 /* expected rows affected */);
								oprl.AddResult("Save", sr);
								if (!sr.IsError) 
								{
									// Refresh reloads the row through Init, which resets the cache
									// fields to the stored values. The next Save then sees no
									// pending changes, and the object holds whatever
									// LastChangedDateTime the row now has for the next concurrency
									// check.
									this.Refresh();
								}
							}			

							
							// post-save code 
							PostSave(oprl, skipValidation);
						}	
					}
		
					else // INSERT INTO TABLE
					{				
						// The insert path follows the same order as the update path: PreSave,
						// optional validation, then the statement only when oprl has no error.
						oprl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						
						// pre-save code
						PreSave(oprl, skipValidation);
						
						if (!skipValidation)
						{
							// run validation on this object
							validator = GetDataValidator();
							// Validation here is called with ModelOperation.Insert, whereas the
							// update branch passes ModelOperation.Update.
							oprl.Validation = validator.Validate(ModelOperation.Insert);
						}
			
						// only save if nothing is broken
						if (!oprl.IsError) 
						{							
					
							// Every column except JobLineID and the four audit columns is written,
							// 35 in all, whether or not it changed. Parameters are bound by name,
							// so the order of the AddWithValue calls below does not have to match
							// this list.
							cm.CommandText = "INSERT INTO [dbo].[XJOBDTL] ([JobID],[DepotName],[CrewName],[Inv_Num],[Inv_Type],[Line_Num],[MaterialType],[PC],[Style],[Color],[UnitCode],[ScheduledUnits],[ScheduledInstallDate],[ActualUnits],[ActualInstallDate],[ScheduledStartTime],[ScheduledEndTime],[ActualStartTime],[ActualEndTime],[Description],[InsRecCreated],[Unused],[DeductCapacity],[Switch1],[Switch2],[Field1],[Mp2LineId],[ProviderRate],[PercentComplete],[SkillSeqNum],[ProvRateSeqNum],[Hours],[SPLineStatus],[ReleaseDate],[IPM_IsDeclined]) VALUES (@JobID,@DepotName,@CrewName,@Inv_Num,@Inv_Type,@Line_Num,@MaterialType,@PC,@Style,@Color,@UnitCode,@ScheduledUnits,@ScheduledInstallDate,@ActualUnits,@ActualInstallDate,@ScheduledStartTime,@ScheduledEndTime,@ActualStartTime,@ActualEndTime,@Description,@InsRecCreated,@Unused,@DeductCapacity,@Switch1,@Switch2,@Field1,@Mp2LineId,@ProviderRate,@PercentComplete,@SkillSeqNum,@ProvRateSeqNum,@Hours,@SPLineStatus,@ReleaseDate,@IPM_IsDeclined)";

							SqlHelper.AddWithValue(cm, "@JobID", JobID);
							SqlHelper.AddWithValue(cm, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false,true, DepotName));
							SqlHelper.AddWithValue(cm, "@CrewName", SqlDbType.Char, 30, EvalSqlString(false,true, CrewName));
							SqlHelper.AddWithValue(cm, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false,true, Inv_Num));
							SqlHelper.AddWithValue(cm, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false,true, Inv_Type));
							SqlHelper.AddWithValue(cm, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cm, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false,true, MaterialType));
							SqlHelper.AddWithValue(cm, "@PC", SqlDbType.VarChar, PC_SIZE, EvalSqlString(false,true, PC));
							SqlHelper.AddWithValue(cm, "@Style", SqlDbType.Char, 80, EvalSqlString(false,true, Style));
							SqlHelper.AddWithValue(cm, "@Color", SqlDbType.Char, 80, EvalSqlString(false,true, Color));
							SqlHelper.AddWithValue(cm, "@UnitCode", SqlDbType.Char, 6, EvalSqlString(false,true, UnitCode));
							SqlHelper.AddWithValue(cm, "@ScheduledUnits", ScheduledUnits);
							SqlHelper.AddWithValue(cm, "@ScheduledInstallDate", ScheduledInstallDate);
							SqlHelper.AddWithValue(cm, "@ActualUnits", ActualUnits);
							SqlHelper.AddWithValue(cm, "@ActualInstallDate", ActualInstallDate);
							SqlHelper.AddWithValue(cm, "@ScheduledStartTime", ScheduledStartTime);
							SqlHelper.AddWithValue(cm, "@ScheduledEndTime", ScheduledEndTime);
							SqlHelper.AddWithValue(cm, "@ActualStartTime", ActualStartTime);
							SqlHelper.AddWithValue(cm, "@ActualEndTime", ActualEndTime);
							SqlHelper.AddWithValue(cm, "@Description", SqlDbType.Char, 50, EvalSqlString(false,true, Description));
							SqlHelper.AddWithValue(cm, "@InsRecCreated", InsRecCreated);
							SqlHelper.AddWithValue(cm, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false,true, Unused));
							SqlHelper.AddWithValue(cm, "@DeductCapacity", DeductCapacity);
							SqlHelper.AddWithValue(cm, "@Switch1", Switch1);
							SqlHelper.AddWithValue(cm, "@Switch2", Switch2);
							SqlHelper.AddWithValue(cm, "@Field1", SqlDbType.VarChar, FIELD1_SIZE, EvalSqlString(false,true, Field1));
							SqlHelper.AddWithValue(cm, "@Mp2LineId", Mp2LineId);
							SqlHelper.AddWithValue(cm, "@ProviderRate", ProviderRate);
							SqlHelper.AddWithValue(cm, "@PercentComplete", PercentComplete);
							SqlHelper.AddWithValue(cm, "@SkillSeqNum", SkillSeqNum);
							SqlHelper.AddWithValue(cm, "@ProvRateSeqNum", ProvRateSeqNum);
							SqlHelper.AddWithValue(cm, "@Hours", Hours);
							SqlHelper.AddWithValue(cm, "@SPLineStatus", SqlDbType.VarChar, SPLINESTATUS_SIZE, EvalSqlString(false,true, SPLineStatus));
							SqlHelper.AddWithValue(cm, "@ReleaseDate", ReleaseDate);
							SqlHelper.AddWithValue(cm, "@IPM_IsDeclined", IPM_IsDeclined);

							// sr.Identity from this call becomes the new key below when the insert
							// succeeds.
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cm);
							oprl.AddResult("Save", sr);
		
							// identity returned
							if (!sr.IsError) 
							{
								// JobLineID must be set before Refresh, because Refresh selects by
								// JobLineID. From here on ExistsInDatabase is true, so the next
								// Save updates this row.
								this.JobLineID = sr.Identity;
								this.Refresh();
							}
							
							// post-save code 
							PostSave(oprl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception came before a branch created oprl, a list is created here, with
				// the operation taken from ExistsInDatabase at this moment.
				if (oprl == null) oprl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				// The exception is recorded as a "Save" result rather than rethrown, so callers
				// learn of failures only through the returned list.
				oprl.AddResult("Save", ex);
			}
			
			return oprl;
		}

		/// <summary>
		/// Retrieves the latest data from the database.
		/// </summary>
		/// <returns>``true`` if the refresh is successful</returns>
		public override bool Refresh()
		{
			// Returns false both when no row has this JobLineID and when an exception occurs. With
			// no row the values stay as they were; an exception inside Init can leave the earlier
			// ordinals already overwritten.
			bool success = false;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					// select all non-static columns
					cm.CommandText = BASE_QUERY 
						+ "WHERE [JobLineID]=@JobLineID";

					// The key parameter is the current JobLineID property, so calling Refresh on
					// an object whose key is 0 searches for a row with key 0.
					SqlHelper.AddWithValue(cm, "@JobLineID", JobLineID);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						// Only the first row is read, because the WHERE clause selects a single
						// key value.
						if (rs.Read())
						{
							this.Init(rs);
							success = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			
			return success;
		}

		/// <summary>
		/// Gets an instance of this class representing the selected record
		/// </summary>
		/// <param name="JobLineID">The unique Id of this record.</param>
		/// <returns>An instance of this class representing the index record in the underlying database, or ``null``.</returns>
		public static XJOBDTL Get(int JobLineID)
		{
			// Returns null both when no row matches and when any exception occurs. The error is
			// only logged, so callers cannot tell the two cases apart.
			XJOBDTL obj = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					// select all non-static columns
					cm.CommandText = BASE_QUERY 
						+ "WHERE [JobLineID]=@JobLineID";

					SqlHelper.AddWithValue(cm, "@JobLineID", JobLineID);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the default constructor first, then Init
							// and AddOnInit(false), so the returned object has no pending changes.
							obj = new XJOBDTL(rs);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				obj = null;
			}
			
			return obj;
		}

		/// <summary>
		/// Retrieves a list of this class' object representing the selected records
		/// </summary>
		/// <param name="JobLineID">List to use in 'WHERE or IN' list.</param>
		/// <returns>A list of this class' objects representing the selected records in the database.</returns>
		public static List<XJOBDTL> Get(List<int> JobLineID)
		{
			// The list is returned empty both when no key matches and after an exception; in the
			// second case any rows already read are discarded for a new empty list.
			List<XJOBDTL> list = new List<XJOBDTL>();
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					// select all non-static columns
					cm.CommandText = BASE_QUERY 
						+ "WHERE ";
					
					// BASE_QUERY ends in a space and "WHERE " follows it, so the IN clause that
					// SqlHelper.AddSqlInClause adds for the keys, with "@Param" as the parameter
					// name, completes the statement. No ORDER BY is added, so rows come back in
					// whatever order the server returns them, and keys with no row are simply
					// absent.
					SqlHelper.AddSqlInClause<int>(cm, "@Param", "[JobLineID]", JobLineID, false, false);
					using (SqlDataReader rs = cm.ExecuteReader())
					{
						// Each row becomes a separate object through the reader constructor, which
						// runs the default constructor, Init and AddOnInit(false) once per row.
						while (rs.Read())
						{
  					      list.Add(new XJOBDTL(rs));
						}
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				list = new List<XJOBDTL>();
			}
			
			return list;
		}
		/// <summary>
		/// Rolls back this instance of the object's current state
		/// to the previously cached state.
		/// </summary>
		public void ResetFromCached()
		{
			
			// restore primary keys
			this.JobLineID = _jobLineID;
			
			// restore columns
			this.JobID = _jobID;
			// Every cache field is copied back into its property, including the key and the audit
			// values. All edits since the last load, copy or save are lost, and Save would then
			// find no changed column.
			this.DepotName = _depotName;
			this.CrewName = _crewName;
			this.Inv_Num = _inv_Num;
			this.Inv_Type = _inv_Type;
			this.Line_Num = _line_Num;
			this.MaterialType = _materialType;
			this.PC = _pC;
			this.Style = _style;
			this.Color = _color;
			this.UnitCode = _unitCode;
			this.ScheduledUnits = _scheduledUnits;
			this.ScheduledInstallDate = _scheduledInstallDate;
			this.ActualUnits = _actualUnits;
			this.ActualInstallDate = _actualInstallDate;
			this.ScheduledStartTime = _scheduledStartTime;
			this.ScheduledEndTime = _scheduledEndTime;
			this.ActualStartTime = _actualStartTime;
			this.ActualEndTime = _actualEndTime;
			this.Description = _description;
			this.InsRecCreated = _insRecCreated;
			this.Unused = _unused;
			this.DeductCapacity = _deductCapacity;
			this.Switch1 = _switch1;
			this.Switch2 = _switch2;
			this.Field1 = _field1;
			this.Mp2LineId = _mp2LineId;
			this.ProviderRate = _providerRate;
			this.PercentComplete = _percentComplete;
			this.SkillSeqNum = _skillSeqNum;
			this.ProvRateSeqNum = _provRateSeqNum;
			this.Hours = _hours;
			this.SPLineStatus = _sPLineStatus;
			this.ReleaseDate = _releaseDate;
			this.IPM_IsDeclined = _iPM_IsDeclined;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the underlying record for this object reference
		/// from the database
		/// </summary>
		/// <param name="skipValidation"><c>false</c> to validate data formats and field sizes prior to delete</param>
		/// <returns>Any error inserting/updating or any validation issues.</returns>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// The response list is created up front with Delete as its operation, so the method
			// returns a list even when an exception occurs.
			OperationResponseList responseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;
			try
			{
				using (SqlCommand cm = DbLogon.SqlCommand)
				{
					// No ExistsInDatabase check comes before the statement; the DELETE runs with
					// whatever JobLineID holds, 0 included.
					if (!skipValidation)
					{
						// run validation on this object
						validator = GetDataValidator();
						responseList.Validation = validator.Validate(ModelOperation.Delete);
					}
					
					if (!responseList.IsError)
					{
						cm.CommandText = "DELETE FROM [dbo].[XJOBDTL] WHERE [JobLineID]=@JobLineID";
						
						SqlHelper.AddWithValue(cm, "@JobLineID", JobLineID);
						// Unlike the UPDATE, which passes an expected count of 1, this helper is
						// given no expected row count.
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cm);
						responseList.AddResult("Delete", sr);
						// PostDelete runs after the result is added and before the key is reset,
						// whether or not the delete succeeded. It therefore still sees the old
						// JobLineID and can inspect the result in responseList.
						PostDelete(responseList);

						// if delete successful...
						if (!sr.IsError)
						{
							//...reset the values (which represent the unsaved values)
							this.JobLineID =_jobLineID = 0;
							
							// Only the key and the audit values are cleared, in both property and
							// cache. The other columns keep their values, so a later Save takes
							// the INSERT branch and writes them as a new row with a new identity.
							this.InsertedBy =_insertedBy = "";
							this.InsertedDateTime =_insertedDateTime = null;
							this.LastChangedBy =_lastChangedBy = "";
							this.LastChangedDateTime =_lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is added as a "Delete" result. If it occurred before the statement
				// finished, PostDelete was not called and the key was not reset.
				LOG.Error(ex);
				responseList.AddResult("Delete", ex);
			}
			
			return responseList;
		}



		/// <summary>
		/// Returns the name of the current object itself.
		/// </summary>
		/// <returns>The name of this type of object</returns>
		public override string ToString()
		{
			// Returns the type name "XJOBDTL" rather than any column value;
			// DefaultFriendlyIdentity is the member that carries the key.
			return typeof(XJOBDTL).Name;
		}

		/// <summary>
		/// Compares this object to another object to determine if 
		/// they are the same
		/// </summary>
		/// <param name="obj">The object to determine of this object is the same</param>
		/// <returns><c>true</c> if these two objects are the same</returns>
		public override bool Equals(object obj)
		{
			// Equality depends on JobLineID alone. Two different unsaved objects, both with key 0,
			// compare equal, and two loads of the same row compare equal even when their other
			// values differ.
			return obj != null && obj is XJOBDTL && ((XJOBDTL)obj).JobLineID == this.JobLineID;
		}

		/// <summary>
		/// Returns a unique value used for indexing an object (instance)
		/// when certain collections are used.
		/// </summary>
		/// <returns>A (hopefully) unique value for this object/instance</returns>
		public override int GetHashCode()
		{
			// Hashes only the key, which keeps it consistent with Equals. Save and Delete change
			// JobLineID, so an instance's hash value changes at those points too.
			return this.JobLineID.GetHashCode();
		}

		/// <summary>
		/// Provides a handle to the validator for this object
		/// </summary>
		/// <returns>The validator object for this instance</returns>
		public override IDataValidator GetDataValidator()
		{
			// A new validator bound to this instance is created on each call. Save and Delete each
			// call this once per operation unless skipValidation is true.
			return new XJOBDTLValidator(this);
		}
		#endregion
		
		#region Constants
		
		//
    // The relevant database table name
    //
    public static readonly string TABLE = "XJOBDTL";

    //
    // All columns, primary key first
    //
    public static readonly string CN_JobLineID = "JobLineID";
    /// <summary>
    /// Column-name constants, matching the bracketed names used in BASE_QUERY and in the statements
    /// built by Save, for code that composes its own queries against this table.
    /// </summary>
    public static readonly string CN_JobID = "JobID";
    public static readonly string CN_DepotName = "DepotName";
    public static readonly string CN_CrewName = "CrewName";
    public static readonly string CN_Inv_Num = "Inv_Num";
    public static readonly string CN_Inv_Type = "Inv_Type";
    public static readonly string CN_Line_Num = "Line_Num";
    public static readonly string CN_MaterialType = "MaterialType";
    public static readonly string CN_PC = "PC";
    public static readonly string CN_Style = "Style";
    public static readonly string CN_Color = "Color";
    public static readonly string CN_UnitCode = "UnitCode";
    public static readonly string CN_ScheduledUnits = "ScheduledUnits";
    public static readonly string CN_ScheduledInstallDate = "ScheduledInstallDate";
    public static readonly string CN_ActualUnits = "ActualUnits";
    public static readonly string CN_ActualInstallDate = "ActualInstallDate";
    public static readonly string CN_ScheduledStartTime = "ScheduledStartTime";
    public static readonly string CN_ScheduledEndTime = "ScheduledEndTime";
    public static readonly string CN_ActualStartTime = "ActualStartTime";
    public static readonly string CN_ActualEndTime = "ActualEndTime";
    public static readonly string CN_Description = "Description";
    public static readonly string CN_InsRecCreated = "InsRecCreated";
    public static readonly string CN_Unused = "Unused";
    public static readonly string CN_DeductCapacity = "DeductCapacity";
    public static readonly string CN_Switch1 = "Switch1";
    public static readonly string CN_Switch2 = "Switch2";
    public static readonly string CN_Field1 = "Field1";
    public static readonly string CN_Mp2LineId = "Mp2LineId";
    public static readonly string CN_ProviderRate = "ProviderRate";
    public static readonly string CN_PercentComplete = "PercentComplete";
    public static readonly string CN_SkillSeqNum = "SkillSeqNum";
    public static readonly string CN_ProvRateSeqNum = "ProvRateSeqNum";
    public static readonly string CN_Hours = "Hours";
    public static readonly string CN_SPLineStatus = "SPLineStatus";
    public static readonly string CN_ReleaseDate = "ReleaseDate";
    public static readonly string CN_IPM_IsDeclined = "IPM_IsDeclined";
    public static readonly string CN_InsertedBy = "InsertedBy";
    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
    public static readonly string CN_LastChangedBy = "LastChangedBy";
    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
    
    //
    // While not entirely necessary, these are the max database
    // column character widths available for some columns
    //
    
    public static readonly int INV_NUM_SIZE = 8;
    /// <summary>
    /// INV_NUM_SIZE, PC_SIZE, UNUSED_SIZE, FIELD1_SIZE and SPLINESTATUS_SIZE give the lengths Save
    /// declares for the VarChar parameters of those columns. The Char columns use literal widths in
    /// Save instead.
    /// </summary>
    public static readonly int PC_SIZE = 2;
    public static readonly int UNUSED_SIZE = 149;
    public static readonly int FIELD1_SIZE = 30;
    public static readonly int SPLINESTATUS_SIZE = 1;
    public static readonly int RELEASEDATE_SIZE = 8;
    
		public static readonly int INSERTEDBY_SIZE = 100;
					
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		
		#region Variables

		// values cached
		private int _jobLineID;
		/// <summary>
		/// Each cache field holds the column value set by the last constructor, Init or Delete
		/// reset. It is the baseline that Save's UPDATE branch compares against and that
		/// ResetFromCached copies back; assigning a property never changes its field.
		/// </summary>
		private int _jobID;
		private string _depotName;
		private string _crewName;
		private string _inv_Num;
		private string _inv_Type;
		private int _line_Num;
		private string _materialType;
		private string _pC;
		private string _style;
		private string _color;
		private string _unitCode;
		private double _scheduledUnits;
		private Zenlavo.Model.Types.Date _scheduledInstallDate;
		private double _actualUnits;
		private Zenlavo.Model.Types.Date _actualInstallDate;
		private Zenlavo.Model.Types.Time _scheduledStartTime;
		private Zenlavo.Model.Types.Time _scheduledEndTime;
		private Zenlavo.Model.Types.Time _actualStartTime;
		private Zenlavo.Model.Types.Time _actualEndTime;
		private string _description;
		private bool _insRecCreated;
		private string _unused;
		private bool _deductCapacity;
		private bool _switch1;
		private bool _switch2;
		private string _field1;
		private int _mp2LineId;
		private double _providerRate;
		private double _percentComplete;
		private int _skillSeqNum;
		private int _provRateSeqNum;
		private double _hours;
		private string _sPLineStatus;
		private Zenlavo.Model.Types.Date _releaseDate;
		private bool _iPM_IsDeclined;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		#endregion
		
		#region Static

    /// <summary>
    /// A basic SELECT statement for reading object data with granular control over the WHERE clause.
    /// Reads the table WITH(NOLOCK) and uses the table name for every column to avoid conflicts.
    /// </summary>
    internal static string BASE_QUERY = @"SELECT [XJOBDTL].[JobLineID],[XJOBDTL].[JobID],[XJOBDTL].[DepotName],[XJOBDTL].[CrewName],[XJOBDTL].[Inv_Num],[XJOBDTL].[Inv_Type],[XJOBDTL].[Line_Num],[XJOBDTL].[MaterialType],[XJOBDTL].[PC],[XJOBDTL].[Style],[XJOBDTL].[Color],[XJOBDTL].[UnitCode],[XJOBDTL].[ScheduledUnits],[XJOBDTL].[ScheduledInstallDate],[XJOBDTL].[ActualUnits],[XJOBDTL].[ActualInstallDate],[XJOBDTL].[ScheduledStartTime],[XJOBDTL].[ScheduledEndTime],[XJOBDTL].[ActualStartTime],[XJOBDTL].[ActualEndTime],[XJOBDTL].[Description],[XJOBDTL].[InsRecCreated],[XJOBDTL].[Unused],[XJOBDTL].[DeductCapacity],[XJOBDTL].[Switch1],[XJOBDTL].[Switch2],[XJOBDTL].[Field1],[XJOBDTL].[Mp2LineId],[XJOBDTL].[ProviderRate],[XJOBDTL].[PercentComplete],[XJOBDTL].[SkillSeqNum],[XJOBDTL].[ProvRateSeqNum],[XJOBDTL].[Hours],[XJOBDTL].[SPLineStatus],[XJOBDTL].[ReleaseDate],[XJOBDTL].[IPM_IsDeclined],[XJOBDTL].[InsertedBy],[XJOBDTL].[InsertedDateTime],[XJOBDTL].[LastChangedBy],[XJOBDTL].[LastChangedDateTime] FROM [dbo].[XJOBDTL] WITH(NOLOCK) ";
		#endregion

	}
}
