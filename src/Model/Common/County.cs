/*
 * Maps a row of the dbo.County table (city, state, county name, zip and tax settings) to an object
 * that reads, inserts, updates and deletes itself through ADO.NET commands. Each loaded value is
 * held twice: once in a public property and once in a private snapshot field. Init fills both,
 * callers edit only the properties, and Save compares the two so it writes just the changed
 * columns before Refresh reloads both from the row. A lock-guarded static dictionary keyed by
 * SeqNum caches every row for List and Get. Static helpers resolve a county from city, state and
 * zip, either with database queries (Find) or against a key dictionary built once by GetCountyDct
 * and read by GetCountyName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Database;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Besides the row mapping, the class supplies SeqNum as the comment record key and
	/// Job_City/SeqNum as attachment name parameters through the two interfaces it implements.
	/// </summary>
	public class County : AbstractModel, ICommentRecSeqnumProvider, IAttachmentParameterProvider
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(County).FullName);

		#region STATIC MEMBERS
		/// <summary>
		/// Table and column names as they appear in the SQL text below; the CN_ constants give
		/// callers the same names without hard-coding them.
		/// </summary>
		public static readonly string TABLE="County";
		public static readonly string CN_SeqNum="SeqNum";
		public static readonly string CN_City_Code="City_Code";
		public static readonly string CN_Job_City="Job_City";
		public static readonly string CN_Job_State="Job_State";
		public static readonly string CN_Job_County="Job_County";
		public static readonly string CN_UseTaxPerc="UseTaxPerc";
		public static readonly string CN_SalesTaxPerc="SalesTaxPerc";
		public static readonly string CN_MiscTaxPerc="MiscTaxPerc";
		public static readonly string CN_TaxMethod="TaxMethod";
		public static readonly string CN_SalesTaxBase="SalesTaxBase";
		public static readonly string CN_MiscTaxBase="MiscTaxBase";
		public static readonly string CN_ZipCode="ZipCode";
		public static readonly string CN_PayTaxWhen="PayTaxWhen";
		public static readonly string CN_TaxCode="TaxCode";
		public static readonly string CN_LicenseExpDate="LicenseExpDate";
		public static readonly string CN_InsertedBy="InsertedBy";
		public static readonly string CN_InsertedDateTime="InsertedDateTime";
		public static readonly string CN_LastChangedBy="LastChangedBy";
		public static readonly string CN_LastChangedDateTime="LastChangedDateTime";

		/// <summary>
		/// Widths passed as parameter sizes for the VarChar columns in Save and in the lookup
		/// queries, so they should match the table definition.
		/// </summary>
		public static readonly int JOB_CITY_SIZE=30;
		public static readonly int JOB_STATE_SIZE=5;
		public static readonly int JOB_COUNTY_SIZE=30;
		public static readonly int ZIPCODE_SIZE=10;
		public static readonly int LICENSEEXPDATE_SIZE=8;
		public static readonly int INSERTEDBY_SIZE=100;
		public static readonly int LASTCHANGEDBY_SIZE=100;

		/// <summary>
		/// The column order here fixes the ordinals Init reads (SeqNum at 0 through
		/// LastChangedDateTime at 18), so adding or moving a column means changing Init too. The
		/// trailing space lets callers append "WHERE ..." directly, as Refresh does, and NOLOCK
		/// reads may see rows that are not yet committed.
		/// </summary>
		internal static string BASE_QUERY="SELECT [County].[SeqNum],[County].[City_Code],[County].[Job_City],[County].[Job_State],[County].[Job_County],[County].[UseTaxPerc],[County].[SalesTaxPerc],[County].[MiscTaxPerc],[County].[TaxMethod],[County].[SalesTaxBase],[County].[MiscTaxBase],[County].[ZipCode],[County].[PayTaxWhen],[County].[TaxCode],[County].[LicenseExpDate],[County].[InsertedBy],[County].[InsertedDateTime],[County].[LastChangedBy],[County].[LastChangedDateTime] FROM [dbo].[County] WITH(NOLOCK) ";
		#endregion

		#region CACHED DATA
		/// <summary>
		/// LOCK guards every read and write of CACHE_TABLE. A null CACHE_TABLE means "not loaded",
		/// and the next List call then reloads it from the database.
		/// </summary>
		private static object LOCK=new object();
		private static Dictionary<int,County> CACHE_TABLE=null;
		/// <summary>
		/// Separate lock taken only by GetCountyName around its dictionary lookups, so those
		/// lookups do not contend with the cache lock.
		/// </summary>
		private static object _countyNameLock=new object();

		/// <summary>
		/// Drops the cached rows so the next List, Get or GetCountyDct call queries the table
		/// again.
		/// </summary>
		public static void ClearCachedData()
		{
			lock(LOCK)
			{
				CACHE_TABLE=null;
			}
		}
		#endregion

		#region PRIVATE MEMBERS
		/// <summary>
		/// These fields are the snapshot of the values last read from or written to the database.
		/// Save treats a property that differs from its field as changed, and ResetFromCached
		/// copies them back into the properties.
		/// </summary>
		private int _seqNum;
		private string _city_Code;
		private string _job_City;
		private string _job_State;
		private string _job_County;
		private double _useTaxPerc;
		private double _salesTaxPerc;
		private double _miscTaxPerc;
		private string _taxMethod;
		private string _salesTaxBase;
		private string _miscTaxBase;
		private string _zipCode;
		private string _payTaxWhen;
		private string _taxCode;
		private Date _licenseExpDate;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		/// <summary>
		/// Both are loaded lazily by the Attachments and Note getters and reset to null only by the
		/// default constructor.
		/// </summary>
		private List<Attachment> _attachments;
		private CommentsBuffer _note;
		#endregion

		#region FACTORIES/CONSTRUCTORS
		/// <summary>
		/// Starts an unsaved record: SeqNum 0 makes ExistsInDatabase false, so the first Save
		/// inserts. Snapshot and properties begin equal, with empty strings, zero rates and null
		/// dates.
		/// </summary>
		public County() : base()
		{
			_seqNum = 0;
			_city_Code = "";
			_job_City = "";
			_job_State = "";
			_job_County = "";
			_useTaxPerc = 0;
			_salesTaxPerc = 0;
			_miscTaxPerc = 0;
			_taxMethod = "";
			_salesTaxBase = "";
			_miscTaxBase = "";
			_zipCode = "";
			_payTaxWhen = "";
			_taxCode = "";
			_licenseExpDate = null;
			_insertedBy = "";
			_insertedDateTime = null;
			_lastChangedBy = "";
			_lastChangedDateTime = null;

			SeqNum=(_seqNum);
			City_Code=(_city_Code);
			Job_City=(_job_City);
			Job_State=(_job_State);
			Job_County=(_job_County);
			UseTaxPerc=(_useTaxPerc);
			SalesTaxPerc=(_salesTaxPerc);
			MiscTaxPerc=(_miscTaxPerc);
			TaxMethod=(_taxMethod);
			SalesTaxBase=(_salesTaxBase);
			MiscTaxBase=(_miscTaxBase);
			ZipCode=(_zipCode);
			PayTaxWhen=(_payTaxWhen);
			TaxCode=(_taxCode);
			LicenseExpDate=(_licenseExpDate);
			InsertedBy=(_insertedBy);
			InsertedDateTime=(_insertedDateTime);
			LastChangedBy=(_lastChangedBy);
			LastChangedDateTime=(_lastChangedDateTime);

			AddOnInit(true);
		}
		/// <summary>
		/// With the default clearPrimaryKey=true the copy keeps SeqNum 0, so saving it inserts a
		/// new row. The snapshot fields take the source's current property values, not its
		/// snapshot, so edits still pending on the source count as unchanged on the copy. A null
		/// source leaves the default empty record.
		/// </summary>
		public County(County county, bool clearPrimaryKey=true) : this()
		{
			if(county != null)
			{
				if(!clearPrimaryKey)
				{
					_seqNum = county.SeqNum;
				}
				_city_Code = county.City_Code;
				_job_City = county.Job_City;
				_job_State = county.Job_State;
				_job_County = county.Job_County;
				_useTaxPerc = county.UseTaxPerc;
				_salesTaxPerc = county.SalesTaxPerc;
				_miscTaxPerc = county.MiscTaxPerc;
				_taxMethod = county.TaxMethod;
				_salesTaxBase = county.SalesTaxBase;
				_miscTaxBase = county.MiscTaxBase;
				_zipCode = county.ZipCode;
				_payTaxWhen = county.PayTaxWhen;
				_taxCode = county.TaxCode;
				_licenseExpDate = county.LicenseExpDate;
				_insertedBy = county.InsertedBy;
				_insertedDateTime = county.InsertedDateTime;
				_lastChangedBy = county.LastChangedBy;
				_lastChangedDateTime = county.LastChangedDateTime;

				SeqNum=(_seqNum);
				City_Code=(_city_Code);
				Job_City=(_job_City);
				Job_State=(_job_State);
				Job_County=(_job_County);
				UseTaxPerc=(_useTaxPerc);
				SalesTaxPerc=(_salesTaxPerc);
				MiscTaxPerc=(_miscTaxPerc);
				TaxMethod=(_taxMethod);
				SalesTaxBase=(_salesTaxBase);
				MiscTaxBase=(_miscTaxBase);
				ZipCode=(_zipCode);
				PayTaxWhen=(_payTaxWhen);
				TaxCode=(_taxCode);
				LicenseExpDate=(_licenseExpDate);
				InsertedBy=(_insertedBy);
				InsertedDateTime=(_insertedDateTime);
				LastChangedBy=(_lastChangedBy);
				LastChangedDateTime=(_lastChangedDateTime);

				AddOnInit(false);
			}
		}
		/// <summary>
		/// Used by List, Find and Query to build an instance from the current reader row; the
		/// reader must already be positioned with Read().
		/// </summary>
		internal County(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}
		/// <summary>
		/// Every field is assigned to both the property and its snapshot, which is what makes a
		/// freshly loaded or refreshed object look clean to Save. GetString calls assume those
		/// columns are never NULL, while the two DateTime columns go through GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			City_Code = _city_Code = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			Job_City = _job_City = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			Job_State = _job_State = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Job_County = _job_County = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			UseTaxPerc = _useTaxPerc = rs.GetDouble(5);
			SalesTaxPerc = _salesTaxPerc = rs.GetDouble(6);
			MiscTaxPerc = _miscTaxPerc = rs.GetDouble(7);
			TaxMethod = _taxMethod = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			SalesTaxBase = _salesTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			MiscTaxBase = _miscTaxBase = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			ZipCode = _zipCode = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			PayTaxWhen = _payTaxWhen = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			TaxCode = _taxCode = Utilities.EvalStringIgnoreTab(rs.GetString(13));
			LicenseExpDate = _licenseExpDate = Date.DateFromString(rs.GetString(14));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs,16);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(17));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs,18);
		}
		#endregion

		#region MERGE
		/// <summary>
		/// Copies every property except SeqNum from another county but leaves the snapshot fields
		/// alone. Any values that differ become dirty columns on the next Save, and ResetFromCached
		/// undoes the merge. The copied LastChangedDateTime is the value the UPDATE's concurrency
		/// check then compares against. A null argument changes nothing.
		/// </summary>
		public void Merge(County county)
		{
			if(county != null)
			{
				City_Code = (county.City_Code);
				Job_City = (county.Job_City);
				Job_State = (county.Job_State);
				Job_County = (county.Job_County);
				UseTaxPerc = (county.UseTaxPerc);
				SalesTaxPerc = (county.SalesTaxPerc);
				MiscTaxPerc = (county.MiscTaxPerc);
				TaxMethod = (county.TaxMethod);
				SalesTaxBase = (county.SalesTaxBase);
				MiscTaxBase = (county.MiscTaxBase);
				ZipCode = (county.ZipCode);
				PayTaxWhen = (county.PayTaxWhen);
				TaxCode = (county.TaxCode);
				LicenseExpDate = (county.LicenseExpDate);
				InsertedBy = (county.InsertedBy);
				InsertedDateTime = (county.InsertedDateTime);
				LastChangedBy = (county.LastChangedBy);
				LastChangedDateTime = (county.LastChangedDateTime);
			}
			AddOnInit(false);
		}
		#endregion

		#region GETTERS/SETTERS
/// <summary>
/// SeqNum and the audit fields have internal setters because they come from the database (identity
/// and row values), not from callers.
/// </summary>
public int SeqNum { get; internal set; }
public string City_Code { get; set; }
public string Job_City { get; set; }
public string Job_State { get; set; }
public string Job_County { get; set; }
public double UseTaxPerc { get; set; }
public double SalesTaxPerc { get; set; }
public double MiscTaxPerc { get; set; }
public string TaxMethod { get; set; }
public string SalesTaxBase { get; set; }
public string MiscTaxBase { get; set; }
public string ZipCode { get; set; }
public string PayTaxWhen { get; set; }
public string TaxCode { get; set; }
public Date LicenseExpDate { get; set; }
public string InsertedBy { get; internal set; }
public DateTime? InsertedDateTime { get; internal set; }
public string LastChangedBy { get; internal set; }
public DateTime? LastChangedDateTime { get; internal set; }

		/// <summary>
		/// SeqNum 0 is the "not saved" marker: Save inserts when it is 0 and updates otherwise, and
		/// Delete sets it back to 0.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return (SeqNum != 0);

			}
		}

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
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}
		#endregion

		#region SAVE
		/// <summary>
		/// Returns a response list rather than throwing. Validation errors, SQL errors and
		/// exceptions are all recorded in it, and an exception is also logged. PreSave runs before
		/// validation, and PostSave, which saves the Note, runs only when validation passed.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false)
		{
			OperationResponseList ls=null;
			IDataValidator val=null;
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						ls=new OperationResponseList(ModelOperation.Update,skipValidation,this);

						PreSave(ls,skipValidation);

						if(!skipValidation)
						{
							val=GetDataValidator();
							ls.Validation=val.Validate(ModelOperation.Update);
						}

						if(!ls.IsError)
						{
							// isFirst controls the comma before each SET item; isDirty records
							// whether any column differs from its snapshot.
							bool isFirst=true;
							bool isDirty=false;
							cmd.CommandText="UPDATE [dbo].[County] SET ";
							// Each block below adds a column only when its property differs from
							// the snapshot. For example, if only ZipCode changed from "19901" to
							// "19904", the text becomes "UPDATE [dbo].[County] SET
							// [ZipCode]=@ZipCode WHERE ...".
							if(City_Code!=_city_Code)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[City_Code]=@City_Code";
								// City_Code, TaxMethod, SalesTaxBase, MiscTaxBase, PayTaxWhen and
								// TaxCode are sent as one-character Char parameters.
								SqlHelper.AddWithValue(cmd,"@City_Code",SqlDbType.Char,1,EvalSqlString(false,true,City_Code));
								isDirty=true;
								isFirst=false;
							}
							if(Job_City!=_job_City)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[Job_City]=@Job_City";
								SqlHelper.AddWithValue(cmd,"@Job_City",SqlDbType.VarChar,JOB_CITY_SIZE,EvalSqlString(false,true,Job_City));
								isDirty=true;
								isFirst=false;
							}
							if(Job_State!=_job_State)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[Job_State]=@Job_State";
								SqlHelper.AddWithValue(cmd,"@Job_State",SqlDbType.VarChar,JOB_STATE_SIZE,EvalSqlString(false,true,Job_State));
								isDirty=true;
								isFirst=false;
							}
							if(Job_County!=_job_County)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[Job_County]=@Job_County";
								SqlHelper.AddWithValue(cmd,"@Job_County",SqlDbType.VarChar,JOB_COUNTY_SIZE,EvalSqlString(false,true,Job_County));
								isDirty=true;
								isFirst=false;
							}
							if(UseTaxPerc!=_useTaxPerc)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[UseTaxPerc]=@UseTaxPerc";
								SqlHelper.AddWithValue(cmd,"@UseTaxPerc",UseTaxPerc);
								isDirty=true;
								isFirst=false;
							}
							if(SalesTaxPerc!=_salesTaxPerc)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[SalesTaxPerc]=@SalesTaxPerc";
								SqlHelper.AddWithValue(cmd,"@SalesTaxPerc",SalesTaxPerc);
								isDirty=true;
								isFirst=false;
							}
							if(MiscTaxPerc!=_miscTaxPerc)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[MiscTaxPerc]=@MiscTaxPerc";
								SqlHelper.AddWithValue(cmd,"@MiscTaxPerc",MiscTaxPerc);
								isDirty=true;
								isFirst=false;
							}
							if(TaxMethod!=_taxMethod)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[TaxMethod]=@TaxMethod";
								SqlHelper.AddWithValue(cmd,"@TaxMethod",SqlDbType.Char,1,EvalSqlString(false,true,TaxMethod));
								isDirty=true;
								isFirst=false;
							}
							if(SalesTaxBase!=_salesTaxBase)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[SalesTaxBase]=@SalesTaxBase";
								SqlHelper.AddWithValue(cmd,"@SalesTaxBase",SqlDbType.Char,1,EvalSqlString(false,true,SalesTaxBase));
								isDirty=true;
								isFirst=false;
							}
							if(MiscTaxBase!=_miscTaxBase)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[MiscTaxBase]=@MiscTaxBase";
								SqlHelper.AddWithValue(cmd,"@MiscTaxBase",SqlDbType.Char,1,EvalSqlString(false,true,MiscTaxBase));
								isDirty=true;
								isFirst=false;
							}
							if(ZipCode!=_zipCode)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[ZipCode]=@ZipCode";
								SqlHelper.AddWithValue(cmd,"@ZipCode",SqlDbType.VarChar,ZIPCODE_SIZE,EvalSqlString(false,true,ZipCode));
								isDirty=true;
								isFirst=false;
							}
							if(PayTaxWhen!=_payTaxWhen)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[PayTaxWhen]=@PayTaxWhen";
								SqlHelper.AddWithValue(cmd,"@PayTaxWhen",SqlDbType.Char,1,EvalSqlString(false,true,PayTaxWhen));
								isDirty=true;
								isFirst=false;
							}
							if(TaxCode!=_taxCode)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[TaxCode]=@TaxCode";
								SqlHelper.AddWithValue(cmd,"@TaxCode",SqlDbType.Char,1,EvalSqlString(false,true,TaxCode));
								isDirty=true;
								isFirst=false;
							}
							if(LicenseExpDate!=_licenseExpDate)
							{
								cmd.CommandText+=(!isFirst ? "," : "")+"[LicenseExpDate]=@LicenseExpDate";
								SqlHelper.AddWithValue(cmd,"@LicenseExpDate",LicenseExpDate);
								isDirty=true;
								isFirst=false;
							}

							// The WHERE clause is always appended, even when nothing changed, but
							// the command only runs when isDirty is set.
							cmd.CommandText+=" WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);

							// Optimistic concurrency: the row must still carry the
							// LastChangedDateTime this object holds. If another writer has changed
							// it since this object loaded it, no row matches and the UPDATE
							// affects nothing.
							if(!LastChangedDateTime.HasValue)
							{
								cmd.CommandText+="AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText+="AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd,"@LastChangedDateTime",LastChangedDateTime.Value);
							}

							// With no changed columns no SQL is sent, yet PostSave below still
							// runs, so a Note edit alone is still saved.
							if(isDirty)
							{
								SqlResponse sr=SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
								ls.AddResult("Save",sr);
								if(!sr.IsError)
								{
									// Reloading after a successful update re-syncs the snapshot
									// with the properties and picks up the row's current
									// LastChangedDateTime and LastChangedBy for the next
									// concurrency check.
									Refresh();
								}
							}

							// Save does not touch CACHE_TABLE. Only Delete and ClearCachedData
							// null it, and otherwise whether List reloads depends on
							// NeedToRefreshStaticList.
							PostSave(ls,skipValidation);
						}
					}
					else
					{
						ls=new OperationResponseList(ModelOperation.Insert,skipValidation,this);

						PreSave(ls,skipValidation);

						if(!skipValidation)
						{
							val=GetDataValidator();
							ls.Validation=val.Validate(ModelOperation.Insert);
						}

						if(!ls.IsError)
						{
							// SeqNum and the four audit columns are left out of the INSERT; the
							// identity value comes back through the helper, and Refresh reads the
							// audit values from the new row.
							cmd.CommandText="INSERT INTO [dbo].[County] ([City_Code],[Job_City],[Job_State],[Job_County],[UseTaxPerc],[SalesTaxPerc],[MiscTaxPerc],[TaxMethod],[SalesTaxBase],[MiscTaxBase],[ZipCode],[PayTaxWhen],[TaxCode],[LicenseExpDate]) VALUES (@City_Code,@Job_City,@Job_State,@Job_County,@UseTaxPerc,@SalesTaxPerc,@MiscTaxPerc,@TaxMethod,@SalesTaxBase,@MiscTaxBase,@ZipCode,@PayTaxWhen,@TaxCode,@LicenseExpDate)";
							SqlHelper.AddWithValue(cmd,"@City_Code",SqlDbType.Char,1,EvalSqlString(false,true,City_Code));
							SqlHelper.AddWithValue(cmd,"@Job_City",SqlDbType.VarChar,JOB_CITY_SIZE,EvalSqlString(false,true,Job_City));
							SqlHelper.AddWithValue(cmd,"@Job_State",SqlDbType.VarChar,JOB_STATE_SIZE,EvalSqlString(false,true,Job_State));
							SqlHelper.AddWithValue(cmd,"@Job_County",SqlDbType.VarChar,JOB_COUNTY_SIZE,EvalSqlString(false,true,Job_County));
							SqlHelper.AddWithValue(cmd,"@UseTaxPerc",UseTaxPerc);
							SqlHelper.AddWithValue(cmd,"@SalesTaxPerc",SalesTaxPerc);
							SqlHelper.AddWithValue(cmd,"@MiscTaxPerc",MiscTaxPerc);
							SqlHelper.AddWithValue(cmd,"@TaxMethod",SqlDbType.Char,1,EvalSqlString(false,true,TaxMethod));
							SqlHelper.AddWithValue(cmd,"@SalesTaxBase",SqlDbType.Char,1,EvalSqlString(false,true,SalesTaxBase));
							SqlHelper.AddWithValue(cmd,"@MiscTaxBase",SqlDbType.Char,1,EvalSqlString(false,true,MiscTaxBase));
							SqlHelper.AddWithValue(cmd,"@ZipCode",SqlDbType.VarChar,ZIPCODE_SIZE,EvalSqlString(false,true,ZipCode));
							SqlHelper.AddWithValue(cmd,"@PayTaxWhen",SqlDbType.Char,1,EvalSqlString(false,true,PayTaxWhen));
							SqlHelper.AddWithValue(cmd,"@TaxCode",SqlDbType.Char,1,EvalSqlString(false,true,TaxCode));
							SqlHelper.AddWithValue(cmd,"@LicenseExpDate",LicenseExpDate);

							SqlResponse sr=SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ls.AddResult("Save",sr);
							if(!sr.IsError)
							{
								// The new identity must be set before Refresh, because Refresh
								// selects by SeqNum.
								SeqNum=sr.Identity;
								Refresh();
							}

							PostSave(ls,skipValidation);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// If the exception happens before ls is created, it is created here.
				if(ls==null)
				{
					ls=new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert,skipValidation,this);
				}
				ls.AddResult("Save",e);
			}
			return ls;
		}
		#endregion

		#region REFRESH
		/// <summary>
		/// Returns false, leaving all values unchanged, when no row has this SeqNum (for example
		/// after a delete elsewhere) or when the query throws; the error is logged, not rethrown.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed=false;
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so "WHERE" can follow it directly.
					cmd.CommandText=BASE_QUERY+"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
					using(SqlDataReader rs=cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);
							refreshed=true;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				refreshed=false;
			}
			return refreshed;
		}
		#endregion

		#region LIST
		/// <summary>
		/// Returns all instances of this type found in database.
		/// </summary>
		/// <returns>List of instance.</returns>
		public static List<County> List()
		{
			// The whole load-or-reuse decision runs under LOCK, so concurrent callers never see a
			// half-built CACHE_TABLE being replaced.
			lock(LOCK)
			{
				// The timestamps of the cached rows are collected and handed to
				// NeedToRefreshStaticList together with the table name to decide whether the cache
				// is stale.
				List<DateTime?> lastChangedDateTimes=new List<DateTime?>();
				if(CACHE_TABLE!=null)
				{
					foreach(KeyValuePair<int,County> kvp in CACHE_TABLE)
					{
						lastChangedDateTimes.Add(kvp.Value.LastChangedDateTime);
					}
				}

				//Refresh Cache???
				if(CACHE_TABLE==null || NeedToRefreshStaticList(TABLE,lastChangedDateTimes))
				{
					// A new dictionary is assigned before the query runs. If the query fails the
					// error is only logged, and the cache stays non-null with whatever rows were
					// read before the failure, possibly none.
					CACHE_TABLE = new Dictionary<int, County>();
					try
					{
						using(SqlCommand cmd=DbLogon.SqlCommand)
						{
							// Rows are added in state-then-city order; the dictionary is keyed by
							// SeqNum.
							cmd.CommandText=BASE_QUERY+" ORDER BY [Job_State] ASC,[Job_City] ASC";
							using(SqlDataReader rs=cmd.ExecuteReader())
							{
								while(rs.Read())
								{
									County t=new County(rs);
									CACHE_TABLE.Add(t.SeqNum,t);
								}
							}
						}
					}
					catch(Exception e)
					{
						LOG.Error(e);
					}
				}

				//Return from cache...
				List<County> list=new List<County>();
				foreach(KeyValuePair<int,County> kvp in CACHE_TABLE)
				{
					list.Add(kvp.Value);
				}
				return list;
			}
		}
		#endregion

		#region GET
		public static County Get(int seqNum)
		{
			County t=null;
			// List() is called to load or refresh the cache before it is read, both under LOCK.
			lock(LOCK)
			{
				// The call is made only for its side effect of loading or refreshing CACHE_TABLE;
				// an unknown seqNum yields null.
				List();
				if(CACHE_TABLE.ContainsKey(seqNum))
				{
					t=CACHE_TABLE[seqNum];
				}
			}
			return t;
		}
		/// <summary>
		/// Ids missing from the cache are skipped silently, and a repeated id yields the same
		/// instance twice; the result follows the order of seqNums.
		/// </summary>
		public static List<County> Get(List<int> seqNums)
		{
			List<County> countyList=new List<County>();
			lock(LOCK)
			{
				List();
				foreach(int seqNum in seqNums)
				{
					if(CACHE_TABLE.ContainsKey(seqNum))
					{
						countyList.Add(CACHE_TABLE[seqNum]);
					}
				}
			}
			return countyList;
		}
		#endregion


		/// <summary>
		/// Reset all property values back to their last values retrieved from the database.
		/// </summary>
		public void ResetFromCached()
		{
			// Discards any unsaved property edits, including those made by Merge, by copying every
			// snapshot field back; attachments and note stay as they are.
			SeqNum=(_seqNum);
			City_Code=(_city_Code);
			Job_City=(_job_City);
			Job_State=(_job_State);
			Job_County=(_job_County);
			UseTaxPerc=(_useTaxPerc);
			SalesTaxPerc=(_salesTaxPerc);
			MiscTaxPerc=(_miscTaxPerc);
			TaxMethod=(_taxMethod);
			SalesTaxBase=(_salesTaxBase);
			MiscTaxBase=(_miscTaxBase);
			ZipCode=(_zipCode);
			PayTaxWhen=(_payTaxWhen);
			TaxCode=(_taxCode);
			LicenseExpDate=(_licenseExpDate);
			InsertedBy=(_insertedBy);
			InsertedDateTime=(_insertedDateTime);
			LastChangedBy=(_lastChangedBy);
			LastChangedDateTime=(_lastChangedDateTime);
		}
		

		/// <summary>
		/// Permanently removes this instance from the database.
		/// </summary>
		/// <param name="skipValidation">Indicates whether to skip performing validation checks before deleting.</param>
		/// <returns>OperationResult indiciating the status of the operation.</returns>
		public override OperationResponseList Delete(bool skipValidation=false)
		{
			// Validation is skipped when skipValidation is true. The DELETE is keyed only by
			// SeqNum, with no concurrency check on LastChangedDateTime.
			OperationResponseList ls=new OperationResponseList(ModelOperation.Delete,skipValidation,this);
			IDataValidator val=null;
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						val=GetDataValidator();
						ls.Validation=val.Validate(ModelOperation.Delete);
					}

					if(!ls.IsError)
					{
						cmd.CommandText="DELETE FROM [dbo].[County] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd,"@SeqNum",SeqNum);
						SqlResponse sr=SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ls.AddResult("Delete",sr);
						// PostDelete runs whether or not the delete succeeded, receiving the
						// response list with its result.
						PostDelete(ls);
						if(!sr.IsError)
						{
							// After a successful delete the key and audit values are cleared, so
							// the object counts as new again. Its other values remain, and a later
							// Save would insert them as a new row.
							SeqNum=_seqNum=0;
							InsertedBy=_insertedBy="";
							InsertedDateTime=_insertedDateTime=null;
							LastChangedBy=_lastChangedBy="";
							LastChangedDateTime=_lastChangedDateTime=null;

							lock(LOCK)
							{
								// Nulling the cache forces the next List to reload without the
								// deleted row.
								CACHE_TABLE=null;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				ls.AddResult("Delete",e);
			}
			return ls;
		}
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return "County";
		}
		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
		public override bool Equals(Object obj)
		{
			// Equality rests on SeqNum alone, so any two unsaved counties (SeqNum 0) compare equal
			// and hash alike.
			return (obj!=null)
				&& (obj is County)
				&& ((County)obj).SeqNum==SeqNum;
		}
		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>A hash code for the current Object.</returns>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		/// <summary>
		/// Gets the TaxMethod as a TaxMethod flag.
		/// </summary>
		/// <returns>TaxMethod flag that represents the string field value.</returns>
		public TaxMethod TaxMethodFlag
		{
			get
			{
				// The string column and the enum are converted by TaxMethodHelper in both
				// directions; setting the flag rewrites TaxMethod, which then becomes a dirty
				// column for Save.
				return TaxMethodHelper.GetTaxMethodFlag(TaxMethod);
			}
			set
			{
				TaxMethod=TaxMethodHelper.GetTaxMethodString(value);
			}
		}
		/// <summary>
		/// Gets the SalesTaxBase as a TaxBase flag.
		/// </summary>
		/// <returns>TaxBase flag that represents the string field value.</returns>
		public TaxBase SalesTaxBaseFlag
		{
			get
			{
				// Read-only conversions; SalesTaxBase and MiscTaxBase are changed through their
				// string properties.
				return TaxBaseHelper.GetTaxBase(SalesTaxBase);
			}
		}
		/// <summary>
		/// Gets the MiscTaxBase as a TaxBase flag.
		/// </summary>
		/// <returns>TaxBpase flag that represents the string field value.</returns>
		public TaxBase MiscTaxBaseFlag
		{
			get
			{
				return TaxBaseHelper.GetTaxBase(MiscTaxBase);
			}
		}
		/// <summary>
		/// Gets the PayTaxWhen as a TaxPayWhen flag.
		/// </summary>
		/// <returns>TaxPayWhen flag that represents the string field value.</returns>
		public TaxPayWhen PayTaxWhenFlag
		{
			get
			{
				return TaxPayWhenHelper.GetTaxPayWhenMethod(PayTaxWhen);
			}
		}

		/// <summary>
		/// Returns the IDataValidator object that performs validations on this object.
		/// </summary>
		/// <returns>IDataValidator object which handles validation for this object.</returns>
		public override IDataValidator GetDataValidator()
		{
			return new CountyValidator(this);
		}

		/// <summary>
		/// Returns the attachments for this county.
		/// </summary>
		public List<Attachment> Attachments
		{
			get
			{
				// Attachments are loaded once per instance on first access and not reloaded by
				// Refresh or Save.
				if(_attachments==null)
				{
					_attachments=Attachment.List(this);
				}
				return _attachments;
			}
		}

		/// <summary>
		/// Returns the comments buffer for this county.
		/// </summary>
		public CommentsBuffer Note
		{
			get
			{
				if(_note==null)
				{
					// The buffer is tied to this instance and uses CommentType.CityNote; PostSave
					// saves it after a successful county save.
					_note=new CommentsBuffer(CommentType.CityNote,this);
				}
				return _note;
			}
		}

		/// <summary>
		/// Code that must be implemented other than the default constructor.
		/// </summary>
		/// <param name="isDefaultConstructor">True if caller is the default constructor.</param>
		protected override void AddOnInit(bool isDefaultConstructor)
		{
			// Only the default constructor clears the lazy members. The other constructors chain
			// to it through this(), so they start with both cleared too, and Merge's call with
			// false changes nothing.
			if(isDefaultConstructor)
			{
				_attachments=null;
				_note=null;
			}
		}
		/// <summary>
		/// Performs comments modifications after performing a save.
		/// </summary>
		/// <param name="OperationResponseList">The responses for this save operation.</param>
		/// <param name="skipValidation">True to indicate that validations were skipped for this save operation.</param>
		protected override void PostSave(OperationResponseList OperationResponseList,bool skipValidation)
		{
			// The note is saved only when the county validation and save produced no error, and
			// its responses are added to the same list the caller gets back from Save.
			if(!OperationResponseList.IsError)
			{
				OperationResponseList.AddResults(Note.Save(skipValidation));
			}
		}

		/// <summary>
		/// Returns the picture group used by attachments for this county
		/// </summary>
		public PictureGroups AttachmentPictureGroup
		{
			get
			{
				return PictureGroups.County;
			}
		}

		/// <summary>
		/// Indicates whether this instance contains the necessary parameters for generating attachment filenames, i.e. CustomerInvoice attachments require three parameters.
		/// </summary>
		public bool HasValidParams
		{
			get
			{
				// Job_City is the only attachment parameter required here; AttachmentParam2 is
				// always empty.
				return !String.IsNullOrEmpty(Job_City);
			}
		}
		/// <summary>
		/// Gets the first attachment name parameter.
		/// </summary>
		public string AttachmentParam1
		{
			get
			{
				return Job_City;
			}
		}
		/// <summary>
		/// Gets the second attachment name parameter.
		/// </summary>
		public string AttachmentParam2
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// Gets the third attachment name parameter.
		/// </summary>
		public string AttachmentParam3
		{
			get
			{
				// For an unsaved county this is "0".
				return SeqNum.ToString();
			}
		}
		/// <summary>
		/// Returns the record rec seqnum to use with comments records.
		/// </summary>
		public int CommentRecordSeqNum
		{
			get
			{
				// SeqNum is the record key for comments, so comments for a county are only
				// meaningful once it has been inserted.
				return SeqNum;
			}
		}

		/// <summary>
		/// Check if a City is already being used by an existing County in the database.
		/// </summary>
		/// <param name="jobCity">City to check.</param>
		/// <returns>Whether this City already exists.</returns>
		public static bool CheckShipExists(string jobCity)
		{
			// Unlike CheckExists, this method has no try/catch, so a database error reaches the
			// caller. Zip and state are ignored; any row with the same Job_City counts.
			bool exists=false;
			using(SqlCommand cmd=DbLogon.SqlCommand)
			{
				cmd.CommandText="SELECT COUNT(*) FROM [dbo].[County] WITH(NOLOCK) WHERE [Job_City]=@JobCity";
				SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,jobCity);
                if (SqlHelper.ExecuteScalar<int>(cmd) > 0)
                {
                    exists = true;
                }
            }
			return exists;
		}

		/// <summary>
		/// Check if a City, State, Zip combo is already being used by an existing County in the database.
		/// </summary>
		/// <param name="jobCity">City to check.</param>
		/// <param name="jobState">State to check.</param>
		/// <param name="jobZip">Zip to check.</param>
		/// <returns>Whether this City, State, Zip combo already exists.</returns>
		public static bool CheckExists(string jobCity, string jobState, string jobZip)
		{
			// Any exception is swallowed and reported as false, so "does not exist" and "query
			// failed" look the same to the caller.
			bool exists=false;
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					cmd.CommandText="SELECT COUNT(*) FROM [dbo].[County] WITH(NOLOCK) WHERE [Job_City]=@JobCity AND [Job_State]=@JobState AND [ZipCode]=@JobZip";
					SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,jobCity);
					SqlHelper.AddWithValue(cmd,"@JobState",SqlDbType.VarChar,JOB_STATE_SIZE,jobState);
					SqlHelper.AddWithValue(cmd,"@JobZip",SqlDbType.VarChar,ZIPCODE_SIZE+1,jobZip);
					exists = SqlHelper.ExecuteScalar<int>(cmd) > 0;
				}
			}
			catch(Exception)
			{
				exists=false;
			}
			return exists;
		}

        /// <summary>
        /// Builds the lookup table GetCountyName reads, from the cached rows returned by List. Each
        /// county is registered under up to four keys, from most to least specific, and the first
        /// county to claim a key keeps it. For example, Job_City "Dover", Job_State "DE", ZipCode
        /// "19901" gives "Dover|DE|19901", "Dover|19901", "Dover|DE" and "Dover|"; a county with a
        /// blank city gets no keys.
        /// </summary>
        public static Dictionary<string, County> GetCountyDct()
        {
            List<County> countys = List();
            Dictionary<string, County> dct = new Dictionary<string, County>();

            string key = null;
            foreach (County county in countys)
            {
                //City + State + Zip
                if (!string.IsNullOrWhiteSpace(county.Job_City) && !string.IsNullOrWhiteSpace(county.Job_State) && !string.IsNullOrWhiteSpace(county.ZipCode))
                {
                    key = county.Job_City + "|" + county.Job_State + "|" + county.ZipCode;
                    if (!dct.ContainsKey(key))
                    {
                        dct.Add(key, county);
                    }
                }
                //City + Zip
                if (!string.IsNullOrWhiteSpace(county.Job_City) && !string.IsNullOrWhiteSpace(county.ZipCode))
                {
                    key = county.Job_City + "|" + county.ZipCode;
                    if (!dct.ContainsKey(key))
                    {
                        dct.Add(key, county);
                    }
                }
                //City + State
                if (!string.IsNullOrWhiteSpace(county.Job_City) && !string.IsNullOrWhiteSpace(county.Job_State))
                {
                    key = county.Job_City + "|" + county.Job_State;
                    if (!dct.ContainsKey(key))
                    {
                        dct.Add(key, county);
                    }
                }
                //City
                if (!string.IsNullOrWhiteSpace(county.Job_City))
                {
                    key = county.Job_City + "|";
                    if (!dct.ContainsKey(key))
                    {
                        dct.Add(key, county);
                    }
                }
            }
            return dct;
        }

        /// <summary>
        /// Tries the keys built by GetCountyDct from most to least specific and returns the first
        /// match's Job_County, or "" when none match. Trailing whitespace is trimmed from the
        /// inputs first, and a null city, state or zip throws. For example, city "Dover ", state
        /// "", zip "19901" misses "Dover||19901", then hits "Dover|19901".
        /// </summary>
        public static string GetCountyName(string city, string state, string zip,Dictionary<string,County> inDct)
        {
            city = city.TrimEnd();
            state = state.TrimEnd();
            zip = zip.TrimEnd();
            County c = null;
            // Only the lookups run under the lock; inDct is owned by the caller and is not
            // modified here.
            lock (_countyNameLock)
            {
                string key = city + "|" + state + "|" + zip;
                //CITY + STATE + ZIP
                if (inDct.ContainsKey(key))
                {
                    c = inDct[key];
                }
                //CITY + ZIP
                if (c == null)
                {
                    key = city + "|" + zip;
                    if (inDct.ContainsKey(key)) c = inDct[key];
                }
                //CITY + STATE
                if (c == null)
                {
                    key = city + "|" + state;
                    if (inDct.ContainsKey(key)) c = inDct[key];
                }
                //CITY
                if (c == null)
                {
                    key = city + "|";
                    if (inDct.ContainsKey(key)) c = inDct[key];
                }
            }
            if (c == null)
            {
                return "";
            }
            return c.Job_County;
        }

        /// <summary>
        /// Find all the counties given a city, state, and zip, or else find all the counties with just city, or else with just city and state.
        /// </summary>
        /// <param name="city">The city to query by.</param>
        /// <param name="state">The state to query by.</param>
        /// <param name="zip">The zip to query by.</param>
        /// <returns>County that has a matching city, state, and zip, or city, or city and state.</returns>
        public static County Find(string city, string state, string zip)
		{
			// Each step queries the database only if every earlier step found nothing, taking the
			// first row read. There is no ORDER BY, so with several matches the row returned is up
			// to the server. city is used in every step and is not checked for blank.
			County c=null;
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					//City, State, ZipCode
					if(!String.IsNullOrWhiteSpace(state) && !String.IsNullOrWhiteSpace(zip))
					{
						cmd.CommandText=BASE_QUERY+" WHERE [Job_City]=@JobCity AND [Job_State]=@JobState AND [ZipCode]=@JobZip";
						SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,city);
						SqlHelper.AddWithValue(cmd,"@JobState",SqlDbType.VarChar,JOB_STATE_SIZE,state);
						SqlHelper.AddWithValue(cmd,"@JobZip",SqlDbType.VarChar,ZIPCODE_SIZE+1,zip);
						using(SqlDataReader rs=cmd.ExecuteReader())
						{
							if(rs.Read())
							{
								c=new County(rs);
							}
						}
					}
					//City, ZipCode
					if(c==null && !String.IsNullOrWhiteSpace(zip))
					{
						// The same command is reused, so parameters from the earlier step must be
						// removed before their names are added again.
						cmd.Parameters.Clear();
						cmd.CommandText=BASE_QUERY+" WHERE [Job_City]=@JobCity AND [ZipCode]=@JobZip";
						SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,city);
						SqlHelper.AddWithValue(cmd,"@JobZip",SqlDbType.VarChar,ZIPCODE_SIZE+1,zip);
						using(SqlDataReader rs=cmd.ExecuteReader())
						{
							if(rs.Read())
							{
								c=new County(rs);
							}
						}
					}
					//City, State
					if(c==null && !String.IsNullOrWhiteSpace(state))
					{
						cmd.Parameters.Clear();
						cmd.CommandText=BASE_QUERY+" WHERE [Job_City]=@JobCity AND [Job_State]=@JobState";
						SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,city);
						SqlHelper.AddWithValue(cmd,"@JobState",SqlDbType.VarChar,JOB_STATE_SIZE,state);
						using(SqlDataReader rs=cmd.ExecuteReader())
						{
							if(rs.Read())
							{
								c=new County(rs);
							}
						}
					}
					//City
					if(c==null)
					{
						// The final fallback matches on city alone. Any exception in any step
						// returns null, which callers cannot tell apart from "no match".
						cmd.Parameters.Clear();
						cmd.CommandText=BASE_QUERY+" WHERE [Job_City]=@JobCity";
						SqlHelper.AddWithValue(cmd,"@JobCity",SqlDbType.VarChar,JOB_CITY_SIZE+1,city);
						using(SqlDataReader rs=cmd.ExecuteReader())
						{
							if(rs.Read())
							{
								c=new County(rs);
							}
						}
					}
				}
			}
			catch(Exception)
			{
				c=null;
			}
			return c;
		}

		/// <summary>
		/// A null filter is replaced by a default CountyFind. Errors return an empty list rather
		/// than throwing.
		/// </summary>
		public static List<County> Query(CountyFind countyFind)
		{
			List<County> countys=new List<County>();
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					if(countyFind==null)
					{
						countyFind=new CountyFind();
					}
					countyFind.SqlCommand=cmd;
					countyFind.SqlCommand.CommandText=BASE_QUERY;
					// BuildFilter appends its conditions to the command text and parameters set
					// just above, so CommandText must start as BASE_QUERY before this call.
					countyFind.BuildFilter(false);
					// Any "1=0" in the built text becomes "1=1", so that condition matches every
					// row instead of none.
					countyFind.SqlCommand.CommandText=countyFind.SqlCommand.CommandText.Replace("1=0","1=1");
					countyFind.SqlCommand.CommandText+=" ORDER BY [Job_City] ASC";
					using(SqlDataReader rs=countyFind.SqlCommand.ExecuteReader())
					{
						while(rs.Read())
						{
							countys.Add(new County(rs));
						}
					}
				}
			}
			catch(Exception)
			{
				countys=new List<County>();
			}
			return countys;
		}
		/// <summary>
		/// Spaces in name become wildcards, so "san jo" becomes "%san%jo%" and matches "San Jose"
		/// when the collation ignores case. A null name throws inside the try and yields an empty
		/// list.
		/// </summary>
		public static List<County> Query(SearchBy searchBy,string name)
		{
			List<County> countys=new List<County>();
			try
			{
				using(SqlCommand cmd=DbLogon.SqlCommand)
				{
					cmd.CommandText=BASE_QUERY+" WHERE ";
					switch(searchBy)
					{
						case SearchBy.Zip:
							cmd.CommandText+=" [ZipCode] LIKE @Param ";
							cmd.Parameters.AddWithValue("@Param","%"+name.Replace(' ','%')+"%");
							break;
						case SearchBy.County:
							cmd.CommandText+=" [Job_County] LIKE @Param ";
							cmd.Parameters.AddWithValue("@Param","%"+name.Replace(' ','%')+"%");
							break;
						case SearchBy.State:
							cmd.CommandText+=" [Job_State] LIKE @Param ";
							cmd.Parameters.AddWithValue("@Param","%"+name.Replace(' ','%')+"%");
							break;
						case SearchBy.Name:
						// SearchBy.Name and any other value not listed search Job_City.
						default:
							cmd.CommandText+=" [Job_City] LIKE @Param ";
							cmd.Parameters.AddWithValue("@Param","%"+name.Replace(' ','%')+"%");
							break;

					}
					cmd.CommandText+=" ORDER BY [Job_City] ASC";
					using(SqlDataReader rs=cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							countys.Add(new County(rs));
						}
					}
				}
			}
			catch(Exception)
			{
				countys=new List<County>();
			}
			return countys;
		}
	}
}
