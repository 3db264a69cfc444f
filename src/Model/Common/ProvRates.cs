/*
 * Maps one row of the ProvRates table to an object and moves it between memory and SQL Server.
 * Each column has a public property for the current value and a private underscore field for the
 * value last loaded or saved. Save compares the two to build an UPDATE of changed columns only, or
 * an INSERT when SeqNum is zero. After a successful write it calls Refresh, which rereads the row
 * through Init so both copies match again. Static Get methods load rows by key, and three
 * unrelated static helpers read one text value each from other tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	public class ProvRates : AbstractModel
	{
	    /// <summary>
	    /// Shared logger. Save, Refresh, both Get overloads and Delete write caught exceptions to
	    /// it. The three lookup helpers at the end of the class swallow their exceptions without
	    /// logging.
	    /// </summary>
	    private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ProvRates).FullName); 

	    /// <summary>
	    /// Table name. DefaultFriendlyName returns it, while ToString and the SQL strings spell the
	    /// name out separately.
	    /// </summary>
	    public static readonly string TABLE = "ProvRates";
			
	    /// <summary>
	    /// Column-name constants, listed in the same order as the columns selected by BASE_QUERY.
	    /// </summary>
	    public static readonly string CN_SeqNum = "SeqNum";
	    public static readonly string CN_Inactive = "Inactive";
	    public static readonly string CN_Type = "Type";
	    public static readonly string CN_SkillSeqNum = "SkillSeqNum";
	    public static readonly string CN_Seniority = "Seniority";
	    public static readonly string CN_WDSeqNum = "WDSeqNum";
	    public static readonly string CN_ProvSeqNum = "ProvSeqNum";
	    public static readonly string CN_ProviderFrom = "ProviderFrom";
	    public static readonly string CN_StoreCode = "StoreCode";
	    public static readonly string CN_PrCode = "PrCode";
	    public static readonly string CN_ServiceSeqNum = "ServiceSeqNum";
	    public static readonly string CN_JobCity = "JobCity";
	    public static readonly string CN_JobZipCode = "JobZipCode";
	    public static readonly string CN_JobState = "JobState";
	    public static readonly string CN_JobType = "JobType";
	    public static readonly string CN_Base = "Base";
	    public static readonly string CN_Fringe = "Fringe";
	    public static readonly string CN_Misc = "Misc";
	    public static readonly string CN_Deduction = "Deduction";
	    public static readonly string CN_OTMult = "OTMult";
	    public static readonly string CN_DTMult = "DTMult";
	    public static readonly string CN_OTonFringe = "OTonFringe";
	    public static readonly string CN_DTonFringe = "DTonFringe";
	    public static readonly string CN_FringePayType = "FringePayType";
	    public static readonly string CN_RateUnit = "RateUnit";
	    public static readonly string CN_PostDifference = "PostDifference";
	    public static readonly string CN_Description = "Description";
	    public static readonly string CN_Cust_Name = "Cust_Name";
	    public static readonly string CN_MatrixLoad = "MatrixLoad";
	    public static readonly string CN_CMMProjectSeqNum = "CMMProjectSeqNum";
	    public static readonly string CN_BillingGroupSeqNum = "BillingGroupSeqNum";
	    public static readonly string CN_InsertedBy = "InsertedBy";
	    public static readonly string CN_InsertedDateTime = "InsertedDateTime";
	    public static readonly string CN_LastChangedBy = "LastChangedBy";
	    public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// These lengths are passed as the VarChar sizes when parameters are built in Save.
		/// </summary>
		public static readonly int SENIORITY_SIZE = 50;
		public static readonly int PRCODE_SIZE = 2;
		public static readonly int JOBCITY_SIZE = 30;
		public static readonly int JOBZIPCODE_SIZE = 10;
		public static readonly int JOBSTATE_SIZE = 10;
		public static readonly int RATEUNIT_SIZE = 10;
		public static readonly int DESCRIPTION_SIZE = 50;
		public static readonly int CUST_NAME_SIZE = 80;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Column order here fixes the ordinals that Init reads, 0 for SeqNum through 34 for
        /// LastChangedDateTime, so adding, removing or moving a column must be mirrored in Init.
        /// The text ends with a space so callers can append "WHERE ..." directly. WITH(NOLOCK) lets
        /// the read see rows that other transactions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = 
            "SELECT "
                +"[ProvRates].[SeqNum],"
                +"[ProvRates].[Inactive],"
                +"[ProvRates].[Type],"
                +"[ProvRates].[SkillSeqNum],"
                +"[ProvRates].[Seniority],"
                +"[ProvRates].[WDSeqNum],"
                +"[ProvRates].[ProvSeqNum],"
                +"[ProvRates].[ProviderFrom],"
                +"[ProvRates].[StoreCode],"
                +"[ProvRates].[PrCode],"
                +"[ProvRates].[ServiceSeqNum],"
                +"[ProvRates].[JobCity],"
                +"[ProvRates].[JobZipCode],"
                +"[ProvRates].[JobState],"
                +"[ProvRates].[JobType],"
                +"[ProvRates].[Base],"
                +"[ProvRates].[Fringe],"
                +"[ProvRates].[Misc],"
                +"[ProvRates].[Deduction],"
                +"[ProvRates].[OTMult],"
                +"[ProvRates].[DTMult],"
                +"[ProvRates].[OTonFringe],"
                +"[ProvRates].[DTonFringe],"
                +"[ProvRates].[FringePayType],"
                +"[ProvRates].[RateUnit],"
                +"[ProvRates].[PostDifference],"
                +"[ProvRates].[Description],"
                +"[ProvRates].[Cust_Name],"
                +"[ProvRates].[MatrixLoad],"
                +"[ProvRates].[CMMProjectSeqNum],"
                +"[ProvRates].[BillingGroupSeqNum],"
                +"[ProvRates].[InsertedBy],"
                +"[ProvRates].[InsertedDateTime],"
                +"[ProvRates].[LastChangedBy],"
                +"[ProvRates].[LastChangedDateTime] "
                +"FROM [dbo].[ProvRates] WITH(NOLOCK) ";

		/// <summary>
		/// Baseline copies of the properties, holding the values as last loaded or saved. Save
		/// treats a column as changed only when its property differs from this field, and
		/// ResetFromCached copies these back into the properties. Every path that puts the object
		/// in step with the database (construction, Init, Delete) must set both the property and
		/// the field.
		/// </summary>
		private int _seqNum;
		private bool _inactive;
		private byte _type;
		private int _skillSeqNum;
		private string _seniority;
		private int _wDSeqNum;
		private int _provSeqNum;
		private bool _providerFrom;
		private int _storeCode;
		private string _prCode;
		private int _serviceSeqNum;
		private string _jobCity;
		private string _jobZipCode;
		private string _jobState;
		private int _jobType;
		private double _base;
		private double _fringe;
		private double _misc;
		private double _deduction;
		private double _oTMult;
		private double _dTMult;
		private bool _oTonFringe;
		private bool _dTonFringe;
		private byte _fringePayType;
		private string _rateUnit;
		private bool _postDifference;
		private string _description;
		private string _cust_Name;
		private double _matrixLoad;
		private int _cMMProjectSeqNum;
		private int _billingGroupSeqNum;
		private string _insertedBy;
		/// <summary>
		/// Null means the database value is absent. For LastChangedDateTime a null baseline also
		/// switches the UPDATE condition to IS NULL.
		/// </summary>
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Sets every property and its baseline to an empty state: zero numbers, false flags, empty
        /// strings rather than null, and null dates. SeqNum 0 makes a new instance count as not yet
        /// in the database, so its first Save inserts. AddOnInit is called with true here and with
        /// false from the loading, copying and merging paths.
        /// </summary>
        public ProvRates()
		{
		    SeqNum = _seqNum = 0;
		    Inactive = _inactive = false;
		    Type = _type = 0;
		    SkillSeqNum = _skillSeqNum = 0;
		    Seniority = _seniority = "";
		    WDSeqNum = _wDSeqNum = 0;
		    ProvSeqNum = _provSeqNum = 0;
		    ProviderFrom = _providerFrom = false;
		    StoreCode = _storeCode = 0;
		    PrCode = _prCode = "";
		    ServiceSeqNum = _serviceSeqNum = 0;
		    JobCity = _jobCity = "";
		    JobZipCode = _jobZipCode = "";
		    JobState = _jobState = "";
		    JobType = _jobType = 0;
		    Base = _base = 0;
		    Fringe = _fringe = 0;
		    Misc = _misc = 0;
		    Deduction = _deduction = 0;
		    OTMult = _oTMult = 0;
		    DTMult = _dTMult = 0;
		    OTonFringe = _oTonFringe = false;
		    DTonFringe = _dTonFringe = false;
		    FringePayType = _fringePayType = 0;
		    RateUnit = _rateUnit = "";
		    PostDifference = _postDifference = false;
		    Description = _description = "";
		    Cust_Name = _cust_Name = "";
		    MatrixLoad = _matrixLoad = 0;
		    CMMProjectSeqNum = _cMMProjectSeqNum = 0;
		    BillingGroupSeqNum = _billingGroupSeqNum = 0;
		    InsertedBy = _insertedBy = "";
		    InsertedDateTime = _insertedDateTime = null;
		    LastChangedBy = _lastChangedBy = "";
		    LastChangedDateTime = _lastChangedDateTime = null;
		    AddOnInit(true);
		}

		// copy constructor
		public ProvRates(ProvRates provrates, bool clearPrimaryKey = true)
            :this()
		{
			// A null source leaves the fresh defaults from this() in place. Values are copied into
			// both property and baseline, so the copy starts with no pending changes. With
			// clearPrimaryKey left true, SeqNum stays 0, so Save inserts the copy as a new row
			// with every column written.
			if(provrates != null)
			{
				// Keeping the key makes the copy refer to the same row. Because its baseline
				// equals the source, Save sends an UPDATE only for properties changed afterwards.
				if(!clearPrimaryKey)
					SeqNum = _seqNum = provrates.SeqNum;
				Inactive = _inactive = provrates.Inactive;
				Type = _type = provrates.Type;
				SkillSeqNum = _skillSeqNum = provrates.SkillSeqNum;
				Seniority = _seniority = provrates.Seniority;
				WDSeqNum = _wDSeqNum = provrates.WDSeqNum;
				ProvSeqNum = _provSeqNum = provrates.ProvSeqNum;
				ProviderFrom = _providerFrom = provrates.ProviderFrom;
				StoreCode = _storeCode = provrates.StoreCode;
				PrCode = _prCode = provrates.PrCode;
				ServiceSeqNum = _serviceSeqNum = provrates.ServiceSeqNum;
				JobCity = _jobCity = provrates.JobCity;
				JobZipCode = _jobZipCode = provrates.JobZipCode;
				JobState = _jobState = provrates.JobState;
				JobType = _jobType = provrates.JobType;
				Base = _base = provrates.Base;
				Fringe = _fringe = provrates.Fringe;
				Misc = _misc = provrates.Misc;
				Deduction = _deduction = provrates.Deduction;
				OTMult = _oTMult = provrates.OTMult;
				DTMult = _dTMult = provrates.DTMult;
				OTonFringe = _oTonFringe = provrates.OTonFringe;
				DTonFringe = _dTonFringe = provrates.DTonFringe;
				FringePayType = _fringePayType = provrates.FringePayType;
				RateUnit = _rateUnit = provrates.RateUnit;
				PostDifference = _postDifference = provrates.PostDifference;
				Description = _description = provrates.Description;
				Cust_Name = _cust_Name = provrates.Cust_Name;
				MatrixLoad = _matrixLoad = provrates.MatrixLoad;
				CMMProjectSeqNum = _cMMProjectSeqNum = provrates.CMMProjectSeqNum;
				BillingGroupSeqNum = _billingGroupSeqNum = provrates.BillingGroupSeqNum;
				InsertedBy = _insertedBy = provrates.InsertedBy;
				InsertedDateTime = _insertedDateTime = provrates.InsertedDateTime;
				LastChangedBy = _lastChangedBy = provrates.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = provrates.LastChangedDateTime;
				// Runs only for a non-null source; the chained constructor has already called
				// AddOnInit(true).
				AddOnInit(false);
			}
		}

		// internal constructor for database result set
		internal ProvRates(SqlDataReader rs) :this()
		{
			// Fills property and baseline from the current row of the reader, so the new instance
			// starts with no pending changes.
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads the reader's current row by ordinal in BASE_QUERY order and overwrites both
		/// property and baseline for every column. Any edits not yet saved are lost. Refresh also
		/// calls this, so a reload leaves the object with nothing to update.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
		    SeqNum = _seqNum = rs.GetInt32(0);
		    // Flag columns are read as bytes with GetByte and converted to bool through
		    // ConvertType, which is given false as its fallback value. The same pattern applies to
		    // ProviderFrom, OTonFringe, DTonFringe and PostDifference.
		    Inactive = _inactive = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(1), false);
		    Type = _type = rs.GetByte(2);
		    SkillSeqNum = _skillSeqNum = rs.GetInt32(3);
		    // GetString, GetInt32, GetByte and GetDouble throw on a database NULL, so these
		    // columns must hold values. Text then passes through EvalStringIgnoreTab before being
		    // stored.
		    Seniority = _seniority = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
		    WDSeqNum = _wDSeqNum = rs.GetInt32(5);
		    ProvSeqNum = _provSeqNum = rs.GetInt32(6);
		    ProviderFrom = _providerFrom = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(7), false);
		    StoreCode = _storeCode = rs.GetInt32(8);
		    PrCode = _prCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(9));
		    ServiceSeqNum = _serviceSeqNum = rs.GetInt32(10);
		    JobCity = _jobCity = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
		    JobZipCode = _jobZipCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
		    JobState = _jobState = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(13));
		    JobType = _jobType = rs.GetInt32(14);
		    Base = _base = rs.GetDouble(15);
		    Fringe = _fringe = rs.GetDouble(16);
		    Misc = _misc = rs.GetDouble(17);
		    Deduction = _deduction = rs.GetDouble(18);
		    OTMult = _oTMult = rs.GetDouble(19);
		    DTMult = _dTMult = rs.GetDouble(20);
		    OTonFringe = _oTonFringe = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(21), false);
		    DTonFringe = _dTonFringe = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(22), false);
		    FringePayType = _fringePayType = rs.GetByte(23);
		    RateUnit = _rateUnit = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(24));
		    PostDifference = _postDifference = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(25), false);
		    Description = _description = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(26));
		    Cust_Name = _cust_Name = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(27));
		    MatrixLoad = _matrixLoad = rs.GetDouble(28);
		    CMMProjectSeqNum = _cMMProjectSeqNum = rs.GetInt32(29);
		    BillingGroupSeqNum = _billingGroupSeqNum = rs.GetInt32(30);
		    InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(31));
		    // The two date columns go through GetNullableDate, which takes the reader and ordinal
		    // so a NULL can become a null DateTime?.
		    InsertedDateTime = _insertedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 32);
		    LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(33));
		    LastChangedDateTime = _lastChangedDateTime = Zenlavo.Utility.SqlHelper.GetNullableDate(rs, 34);
		}

		/// <summary>
		/// Copies every column except SeqNum from the source into the properties only, leaving the
		/// baseline fields untouched. Every merged value that differs from the baseline therefore
		/// counts as a change on the next Save. Because SeqNum is kept, a loaded object merged with
		/// an unsaved one still updates its own row.
		/// </summary>
		public void Merge(ProvRates provrates)
		{
			if(provrates != null)
			{
				Inactive = provrates.Inactive;
				Type = provrates.Type;
				SkillSeqNum = provrates.SkillSeqNum;
				Seniority = provrates.Seniority;
				WDSeqNum = provrates.WDSeqNum;
				ProvSeqNum = provrates.ProvSeqNum;
				ProviderFrom = provrates.ProviderFrom;
				StoreCode = provrates.StoreCode;
				PrCode = provrates.PrCode;
				ServiceSeqNum = provrates.ServiceSeqNum;
				JobCity = provrates.JobCity;
				JobZipCode = provrates.JobZipCode;
				JobState = provrates.JobState;
				JobType = provrates.JobType;
				Base = provrates.Base;
				Fringe = provrates.Fringe;
				Misc = provrates.Misc;
				Deduction = provrates.Deduction;
				OTMult = provrates.OTMult;
				DTMult = provrates.DTMult;
				OTonFringe = provrates.OTonFringe;
				DTonFringe = provrates.DTonFringe;
				FringePayType = provrates.FringePayType;
				RateUnit = provrates.RateUnit;
				PostDifference = provrates.PostDifference;
				Description = provrates.Description;
				Cust_Name = provrates.Cust_Name;
				MatrixLoad = provrates.MatrixLoad;
				CMMProjectSeqNum = provrates.CMMProjectSeqNum;
				BillingGroupSeqNum = provrates.BillingGroupSeqNum;
				InsertedBy = provrates.InsertedBy;
				InsertedDateTime = provrates.InsertedDateTime;
				LastChangedBy = provrates.LastChangedBy;
				LastChangedDateTime = provrates.LastChangedDateTime;
			}
			// Runs even when the source is null and nothing was copied.
			AddOnInit(false);
		}

		/// <summary>
		/// Zero means the object has no row; ExistsInDatabase and the choice between insert and
		/// update depend on this. The setter is internal, and Save sets it from the new identity
		/// after an insert.
		/// </summary>
		public int SeqNum
		{
			get;
			internal set;
		}

		public bool Inactive
		{
			get;
			set;
		}

		public byte Type
		{
			get;
			set;
		}

		public int SkillSeqNum
		{
			get;
			set;
		}

		public String Seniority
		{
			get;
			set;
		}

		public int WDSeqNum
		{
			get;
			set;
		}

		public int ProvSeqNum
		{
			get;
			set;
		}

		public bool ProviderFrom
		{
			get;
			set;
		}

		public int StoreCode
		{
			get;
			set;
		}

		public String PrCode
		{
			get;
			set;
		}

		public int ServiceSeqNum
		{
			get;
			set;
		}

		public String JobCity
		{
			get;
			set;
		}

		public String JobZipCode
		{
			get;
			set;
		}

		public String JobState
		{
			get;
			set;
		}

		public int JobType
		{
			get;
			set;
		}

		public double Base
		{
			get;
			set;
		}

		public double Fringe
		{
			get;
			set;
		}

		public double Misc
		{
			get;
			set;
		}

		public double Deduction
		{
			get;
			set;
		}

		public double OTMult
		{
			get;
			set;
		}

		public double DTMult
		{
			get;
			set;
		}

		public bool OTonFringe
		{
			get;
			set;
		}

		public bool DTonFringe
		{
			get;
			set;
		}

		public byte FringePayType
		{
			get;
			set;
		}

		public String RateUnit
		{
			get;
			set;
		}

		public bool PostDifference
		{
			get;
			set;
		}

		public String Description
		{
			get;
			set;
		}

		public String Cust_Name
		{
			get;
			set;
		}

		public double MatrixLoad
		{
			get;
			set;
		}

		public int CMMProjectSeqNum
		{
			get;
			set;
		}

		public int BillingGroupSeqNum
		{
			get;
			set;
		}

		/// <summary>
		/// Neither Save path writes the four audit columns. Their values arrive only through Init,
		/// after Get or Refresh.
		/// </summary>
		public String InsertedBy
		{
			get;
			internal set;
		}

		public DateTime? InsertedDateTime
		{
			get;
			internal set;
		}

		public String LastChangedBy
		{
			get;
			internal set;
		}

		/// <summary>
		/// Used for optimistic concurrency: Save's UPDATE matches the row only while the stored
		/// value still equals this one.
		/// </summary>
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}



	    /// <summary>
	    /// True once SeqNum is nonzero, after a load or a successful insert. Delete sets SeqNum
	    /// back to zero, which makes this false again.
	    /// </summary>
	    public override bool ExistsInDatabase
	    {
	        get { return SeqNum != 0; }
	    }

	    /// <summary>
	    /// Save sends an INSERT when this is true and an UPDATE otherwise.
	    /// </summary>
	    public override bool IsInsert
	    {
	        get { return !ExistsInDatabase; }
	    }

	    /// <summary>
	    /// The key as text, which is "0" for an object not yet saved.
	    /// </summary>
	    public override string DefaultFriendlyIdentity
	    {
	        get
	        {
	            return SeqNum.ToString();
	        }
	    }

	    public override string DefaultFriendlyName
	    {
	        get { return TABLE; }
	    }

		/// <summary>
		/// Runs PreSave and then, unless skipped, the validator for the chosen operation. If the
		/// response then carries an error, no SQL runs and PostSave is not called. Otherwise it
		/// sends one UPDATE or INSERT, records the helper's result under "Save", reloads the row on
		/// success and calls PostSave. Exceptions are caught and added to the response rather than
		/// thrown.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opResponse = null;
			Zenlavo.Model.Validation.IDataValidator dataValidator = null;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						// UPDATE
						opResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// PreSave runs before validation, so anything it sets on the object is
						// what gets validated and written.
						PreSave(opResponse, skipValidation);

						if(!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponse.Validation = dataValidator.Validate(ModelOperation.Update);
						}

						// A validation error ends the save here: no command is sent and PostSave
						// is not called.
						if(!opResponse.IsError)
						{
							// first controls the comma before each assignment, and somethingToDo
							// records whether any column went into the SET list.
							var first = true;
							var somethingToDo = false;

							cmd.CommandText = "UPDATE [dbo].[ProvRates] SET ";

							// Each column block follows the same pattern: compare with the
							// baseline, append "[Col]=@Col", then add the parameter. SeqNum and
							// the four audit columns are never part of the SET list.
							if(Inactive != _inactive)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Inactive]=@Inactive";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
							   somethingToDo = true;
							   first = false;
							}

							if(Type != _type)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Type]=@Type";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Type", Type);
							   somethingToDo = true;
							   first = false;
							}

							if(SkillSeqNum != _skillSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[SkillSeqNum]=@SkillSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SkillSeqNum", SkillSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							// String != in C# compares values, so reassigning the same text is not
							// treated as a change. Text parameters are typed VarChar with the size
							// constants above, after passing through EvalSqlString.
							if(Seniority != _seniority)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Seniority]=@Seniority";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Seniority", SqlDbType.VarChar, SENIORITY_SIZE, EvalSqlString(false, true, Seniority));
							   somethingToDo = true;
							   first = false;
							}

							if(WDSeqNum != _wDSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[WDSeqNum]=@WDSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@WDSeqNum", WDSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							if(ProvSeqNum != _provSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[ProvSeqNum]=@ProvSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ProvSeqNum", ProvSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							if(ProviderFrom != _providerFrom)
							{
							   cmd.CommandText += (first ? "" : ",")+"[ProviderFrom]=@ProviderFrom";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ProviderFrom", ProviderFrom);
							   somethingToDo = true;
							   first = false;
							}

							if(StoreCode != _storeCode)
							{
							   cmd.CommandText += (first ? "" : ",")+"[StoreCode]=@StoreCode";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
							   somethingToDo = true;
							   first = false;
							}

							if(PrCode != _prCode)
							{
							   cmd.CommandText += (first ? "" : ",")+"[PrCode]=@PrCode";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode));
							   somethingToDo = true;
							   first = false;
							}

							if(ServiceSeqNum != _serviceSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[ServiceSeqNum]=@ServiceSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ServiceSeqNum", ServiceSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							if(JobCity != _jobCity)
							{
							   cmd.CommandText += (first ? "" : ",")+"[JobCity]=@JobCity";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, EvalSqlString(false, true, JobCity));
							   somethingToDo = true;
							   first = false;
							}

							if(JobZipCode != _jobZipCode)
							{
							   cmd.CommandText += (first ? "" : ",")+"[JobZipCode]=@JobZipCode";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobZipCode", SqlDbType.VarChar, JOBZIPCODE_SIZE, EvalSqlString(false, true, JobZipCode));
							   somethingToDo = true;
							   first = false;
							}

							if(JobState != _jobState)
							{
							   cmd.CommandText += (first ? "" : ",")+"[JobState]=@JobState";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobState", SqlDbType.VarChar, JOBSTATE_SIZE, EvalSqlString(false, true, JobState));
							   somethingToDo = true;
							   first = false;
							}

							if(JobType != _jobType)
							{
							   cmd.CommandText += (first ? "" : ",")+"[JobType]=@JobType";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobType", JobType);
							   somethingToDo = true;
							   first = false;
							}

							// Doubles are compared exactly, so any difference at all, however
							// small, is sent as a change.
							if(Base != _base)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Base]=@Base";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Base", Base);
							   somethingToDo = true;
							   first = false;
							}

							if(Fringe != _fringe)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Fringe]=@Fringe";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Fringe", Fringe);
							   somethingToDo = true;
							   first = false;
							}

							if(Misc != _misc)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Misc]=@Misc";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Misc", Misc);
							   somethingToDo = true;
							   first = false;
							}

							if(Deduction != _deduction)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Deduction]=@Deduction";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Deduction", Deduction);
							   somethingToDo = true;
							   first = false;
							}

							if(OTMult != _oTMult)
							{
							   cmd.CommandText += (first ? "" : ",")+"[OTMult]=@OTMult";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@OTMult", OTMult);
							   somethingToDo = true;
							   first = false;
							}

							if(DTMult != _dTMult)
							{
							   cmd.CommandText += (first ? "" : ",")+"[DTMult]=@DTMult";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DTMult", DTMult);
							   somethingToDo = true;
							   first = false;
							}

							if(OTonFringe != _oTonFringe)
							{
							   cmd.CommandText += (first ? "" : ",")+"[OTonFringe]=@OTonFringe";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@OTonFringe", OTonFringe);
							   somethingToDo = true;
							   first = false;
							}

							if(DTonFringe != _dTonFringe)
							{
							   cmd.CommandText += (first ? "" : ",")+"[DTonFringe]=@DTonFringe";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DTonFringe", DTonFringe);
							   somethingToDo = true;
							   first = false;
							}

							if(FringePayType != _fringePayType)
							{
							   cmd.CommandText += (first ? "" : ",")+"[FringePayType]=@FringePayType";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@FringePayType", FringePayType);
							   somethingToDo = true;
							   first = false;
							}

							if(RateUnit != _rateUnit)
							{
							   cmd.CommandText += (first ? "" : ",")+"[RateUnit]=@RateUnit";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RateUnit", SqlDbType.VarChar, RATEUNIT_SIZE, EvalSqlString(false, true, RateUnit));
							   somethingToDo = true;
							   first = false;
							}

							if(PostDifference != _postDifference)
							{
							   cmd.CommandText += (first ? "" : ",")+"[PostDifference]=@PostDifference";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PostDifference", PostDifference);
							   somethingToDo = true;
							   first = false;
							}

							if(Description != _description)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Description]=@Description";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
							   somethingToDo = true;
							   first = false;
							}

							if(Cust_Name != _cust_Name)
							{
							   cmd.CommandText += (first ? "" : ",")+"[Cust_Name]=@Cust_Name";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
							   somethingToDo = true;
							   first = false;
							}

							if(MatrixLoad != _matrixLoad)
							{
							   cmd.CommandText += (first ? "" : ",")+"[MatrixLoad]=@MatrixLoad";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@MatrixLoad", MatrixLoad);
							   somethingToDo = true;
							   first = false;
							}

							if(CMMProjectSeqNum != _cMMProjectSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[CMMProjectSeqNum]=@CMMProjectSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CMMProjectSeqNum", CMMProjectSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							if(BillingGroupSeqNum != _billingGroupSeqNum)
							{
							   cmd.CommandText += (first ? "" : ",")+"[BillingGroupSeqNum]=@BillingGroupSeqNum";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@BillingGroupSeqNum", BillingGroupSeqNum);
							   somethingToDo = true;
							   first = false;
							}

							// WHERE
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							// The key and the concurrency condition are appended even when no
							// column changed; they are used only if somethingToDo is true.
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							// A null LastChangedDateTime needs IS NULL, because "= @param" with a
							// NULL value does not match in SQL. If another writer has changed the
							// stored timestamp since this object was loaded, the WHERE clause
							// matches no row.
							if(LastChangedDateTime == null)
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							else
							{
							   cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							   Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", ((DateTime)LastChangedDateTime));
							}

							// Worked example: if only Base changed from 10 to 12 and
							// LastChangedDateTime is set, the text becomes "UPDATE
							// [dbo].[ProvRates] SET [Base]=@Base WHERE [SeqNum]=@SeqNum AND
							// [LastChangedDateTime]=@LastChangedDateTime". With no changes the
							// command is never sent, and no "Save" result is added.
							if(somethingToDo)
							{
								// db call
								var rslt = Zenlavo.Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opResponse.AddResult("Save", rslt);
								// Reloading replaces the baselines with the stored values, so the
								// object has no pending changes and picks up whatever the database
								// set, including the audit columns.
								if(!rslt.IsError)
									Refresh(); // get any db generated values 
							}

							// Runs after any update attempt, including an error result or one
							// where nothing was sent.
							PostSave(opResponse, skipValidation);
						}
					} // END UPDATE
					else
					{
						// INSERT
						opResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(opResponse, skipValidation);

						if(!skipValidation)
						{
							dataValidator = GetDataValidator();
							opResponse.Validation = dataValidator.Validate(ModelOperation.Insert);
						}

						if(!opResponse.IsError)
						{
							// SeqNum and the audit columns are left out, so the database supplies
							// them. Every other column is written whether or not it changed.
							cmd.CommandText = "INSERT INTO [dbo].[ProvRates] ([Inactive],[Type],[SkillSeqNum],[Seniority],[WDSeqNum],[ProvSeqNum],[ProviderFrom],[StoreCode],[PrCode],[ServiceSeqNum],[JobCity],[JobZipCode],[JobState],[JobType],[Base],[Fringe],[Misc],[Deduction],[OTMult],[DTMult],[OTonFringe],[DTonFringe],[FringePayType],[RateUnit],[PostDifference],[Description],[Cust_Name],[MatrixLoad],[CMMProjectSeqNum],[BillingGroupSeqNum]) VALUES (@Inactive,@Type,@SkillSeqNum,@Seniority,@WDSeqNum,@ProvSeqNum,@ProviderFrom,@StoreCode,@PrCode,@ServiceSeqNum,@JobCity,@JobZipCode,@JobState,@JobType,@Base,@Fringe,@Misc,@Deduction,@OTMult,@DTMult,@OTonFringe,@DTonFringe,@FringePayType,@RateUnit,@PostDifference,@Description,@Cust_Name,@MatrixLoad,@CMMProjectSeqNum,@BillingGroupSeqNum)";
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Inactive", Inactive);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Type", Type);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SkillSeqNum", SkillSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Seniority", SqlDbType.VarChar, SENIORITY_SIZE, EvalSqlString(false, true, Seniority));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@WDSeqNum", WDSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ProvSeqNum", ProvSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ProviderFrom", ProviderFrom);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@StoreCode", StoreCode);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PrCode", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(false, true, PrCode));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@ServiceSeqNum", ServiceSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobCity", SqlDbType.VarChar, JOBCITY_SIZE, EvalSqlString(false, true, JobCity));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobZipCode", SqlDbType.VarChar, JOBZIPCODE_SIZE, EvalSqlString(false, true, JobZipCode));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobState", SqlDbType.VarChar, JOBSTATE_SIZE, EvalSqlString(false, true, JobState));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@JobType", JobType);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Base", Base);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Fringe", Fringe);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Misc", Misc);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Deduction", Deduction);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@OTMult", OTMult);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DTMult", DTMult);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@OTonFringe", OTonFringe);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@DTonFringe", DTonFringe);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@FringePayType", FringePayType);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@RateUnit", SqlDbType.VarChar, RATEUNIT_SIZE, EvalSqlString(false, true, RateUnit));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@PostDifference", PostDifference);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, EvalSqlString(false, true, Cust_Name));
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@MatrixLoad", MatrixLoad);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@CMMProjectSeqNum", CMMProjectSeqNum);
							Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@BillingGroupSeqNum", BillingGroupSeqNum);

							// db call
							var rslt = Zenlavo.Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							// The helper's result, including its error state, is recorded under
							// "Save".
							opResponse.AddResult("Save", rslt);
							if(!rslt.IsError)
							{
								// The new identity must be set before Refresh, because Refresh
								// looks the row up by SeqNum.
								SeqNum = rslt.Identity;
								Refresh(); // get any db generated values 
							}

							PostSave(opResponse, skipValidation);
						}
					} // END INSERT
				}
			}
			catch(Exception ex)
			{
				// Any exception, whether from the command, the helpers or the validator, is logged
				// and added to the response, so the caller always gets a response back.
				LOG.Error(ex);
				// The response may be null if the exception came before or during its
				// construction. ExistsInDatabase is read at this point, so the operation it
				// records follows the current SeqNum.
				if(opResponse == null)
					opResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResponse.AddResult("Save", ex);
			}
			return opResponse;
		}

		/// <summary>
		/// Rereads the row for the current SeqNum and reloads property and baseline through Init.
		/// It returns false, leaving the object unchanged, when no row matches or an exception is
		/// logged.
		/// </summary>
		public override bool Refresh()
		{
			var success = false;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +"WHERE [SeqNum]=@SeqNum";
					Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (var rs = cmd.ExecuteReader())
					{
						// A deleted row or a SeqNum of 0 matches nothing, so the object is left as
						// it was.
						if(rs.Read())
						{
							Init(rs);
							success = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Returns the row with this key as a new object, or null when no row matches or an
		/// exception is logged. The two cases cannot be told apart.
		/// </summary>
		public static ProvRates Get(int SeqNum)
		{
			ProvRates obj = null;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +"WHERE [SeqNum]=@SeqNum";
					Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (var rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							obj = new ProvRates(rs);
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				obj = null;
			}
			return obj;
		}

		/// <summary>
		/// Loads every row whose key is in the list, in the order the database returns them rather
		/// than list order. Keys with no row are simply absent from the result.
		/// </summary>
		public static List<ProvRates> Get(List<int> SeqNum)
		{
			var obj = new List<ProvRates>();
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +"WHERE ";
					// AddSqlInClause completes the condition after "WHERE " and adds the
					// parameters, which are named from the "@Param" prefix. The two false
					// arguments are documented inline.
					Zenlavo.Utility.SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum,
						false,	// quote the values or not
						false	// use 'Not In'
					);
	
					using (var rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							obj.Add(new ProvRates(rs));
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				// On any exception, rows already read are discarded and an empty list is returned,
				// the same result as no matches.
				obj = new List<ProvRates>();
			}
			return obj;
		}

		/// <summary>
		/// Discards unsaved edits by copying every baseline back into its property, SeqNum
		/// included. After this, Save finds nothing to update.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Inactive = _inactive;
			Type = _type;
			SkillSeqNum = _skillSeqNum;
			Seniority = _seniority;
			WDSeqNum = _wDSeqNum;
			ProvSeqNum = _provSeqNum;
			ProviderFrom = _providerFrom;
			StoreCode = _storeCode;
			PrCode = _prCode;
			ServiceSeqNum = _serviceSeqNum;
			JobCity = _jobCity;
			JobZipCode = _jobZipCode;
			JobState = _jobState;
			JobType = _jobType;
			Base = _base;
			Fringe = _fringe;
			Misc = _misc;
			Deduction = _deduction;
			OTMult = _oTMult;
			DTMult = _dTMult;
			OTonFringe = _oTonFringe;
			DTonFringe = _dTonFringe;
			FringePayType = _fringePayType;
			RateUnit = _rateUnit;
			PostDifference = _postDifference;
			Description = _description;
			Cust_Name = _cust_Name;
			MatrixLoad = _matrixLoad;
			CMMProjectSeqNum = _cMMProjectSeqNum;
			BillingGroupSeqNum = _billingGroupSeqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validates unless told to skip, then deletes by SeqNum and records the helper's result
		/// under "Delete". Exceptions are logged and added to the response. An unsaved object sends
		/// a DELETE for SeqNum 0.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			var opResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Zenlavo.Model.Validation.IDataValidator dataValidator = null;
			try
			{
				using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						dataValidator = GetDataValidator();
						opResponse.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if(!opResponse.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[ProvRates] WHERE [SeqNum]=@SeqNum";
						Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
						var rslt = Zenlavo.Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResponse.AddResult("Delete", rslt);
						// PostDelete runs before the local reset and whether or not the delete
						// reported an error.
						PostDelete(opResponse);
						if(!rslt.IsError)
						{
							// On success the key and audit values are cleared in both copies, so
							// the object counts as new again. The other columns keep their values,
							// and a later Save would insert them as a fresh row.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception ex)
			{
				LOG.Error(ex);
				opResponse.AddResult("Delete", ex);
			}
			return opResponse;
		}

		/// <summary>
		/// Returns the fixed type name, not any column value.
		/// </summary>
		public override String ToString()
		{
			return "ProvRates";
		}

		/// <summary>
		/// Identity is the key alone, so two unsaved instances (both SeqNum 0) are equal to each
		/// other.
		/// </summary>
		public override bool Equals(Object obj)
		{
			if(obj != null && obj is ProvRates)
				return ((ProvRates)obj).SeqNum == SeqNum;
			else
				return false;
		}

		/// <summary>
		/// Matches Equals by hashing only SeqNum. The hash therefore changes when Save assigns an
		/// identity or Delete clears it, which matters while an instance is stored in a hash-based
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

        /// <summary>
        /// Reads SkillLevel from the ProvSkills row with the given key. It does not use any
        /// ProvRates instance.
        /// </summary>
        public static string GetSkillLevel(int SeqNum)
        {
            string return_value = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = "Select SkillLevel FROM ProvSkills with (NOLOCK) WHERE SeqNum = @SeqNum";
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    return_value = Zenlavo.Utility.SqlHelper.ExecuteScalar <string>(cmd);
                }
            }
            catch (Exception)
            {
                // Any failure is swallowed without logging and returns null, which is
                // indistinguishable from a missing row.
                return_value = null;
            }

            return return_value;
        }

        /// <summary>
        /// Returns one text column from the PriceList row with the given key. The two byte flags
        /// choose the column, and only the value 1 counts as set.
        /// </summary>
        public static string GetServiceName(int SeqNum, byte inPrivate, byte inStyleNum, string inPrCode)
        {
            string return_value = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    // Column choice: inStyleNum 1 with inPrivate 1 reads PrivStyleNum, and
                    // inStyleNum 1 with any other inPrivate reads StyleNum. Otherwise inPrivate 1
                    // reads Private_Style, and any other value reads Supplier_Style. For example,
                    // inStyleNum 0 and inPrivate 1 select Private_Style.
                    if(inStyleNum == 1)
                    {
                        if (inPrivate == 1)
                        {
                            cmd.CommandText = "Select PrivStyleNum FROM PriceList with (NOLOCK) WHERE SeqNum = @SeqNum";
                        }
                        else
                        {
                            cmd.CommandText = "Select StyleNum FROM PriceList with (NOLOCK) WHERE SeqNum = @SeqNum";
                        }
                    }
                    else
                    {
                        if (inPrivate == 1)
                        {
                            cmd.CommandText = "Select Private_Style FROM PriceList with (NOLOCK) WHERE SeqNum = @SeqNum";
                        }
                        else
                        {
                            cmd.CommandText = "Select Supplier_Style FROM PriceList with (NOLOCK) WHERE SeqNum = @SeqNum";
                        }
                    }
                    
                    // The key is added after the command text is chosen; all four queries use the
                    // same @SeqNum parameter.
                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    return_value = Zenlavo.Utility.SqlHelper.ExecuteScalar<string>(cmd);
                }
            }
            catch (Exception)
            {
                // Errors are swallowed without logging and return null, the same as a missing row.
                return_value = null;
            }

            return return_value;
        }

        /// <summary>
        /// Reads a display name from the Personnel row with the given key. Only inReturnType 1
        /// assigns a query here.
        /// </summary>
        public static string GetPersonnelName(int SeqNum, byte inReturnType)
        {
            string return_value = null;
            try
            {
                using (var cmd = Zenlavo.Database.DbLogon.SqlCommand)
                {
                    if (inReturnType == 1)
                    {
                        // Builds the last name, then a comma and space, then the first name, in
                        // SQL. Under SQL Server's default settings, a NULL in either part makes
                        // the whole result NULL.
                        cmd.CommandText = "Select LastName + ', ' + FirstName FROM Personnel With (NoLock) Where SeqNum = @SeqNum";
                    }

                    Zenlavo.Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    return_value = Zenlavo.Utility.SqlHelper.ExecuteScalar<string>(cmd);
                }
            }
            catch (Exception)
            {
                // Errors are swallowed without logging and return null.
                return_value = null;
            }

            return return_value;
        }
    }
}
