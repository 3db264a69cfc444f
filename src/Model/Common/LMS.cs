/*
 * Maps one row of the LMS table in SQL Server to an object and moves it between memory and the
 * database. Each column has a public property and a matching private field: the field holds the
 * value as last loaded or saved, and the property holds the caller's current value. Save inserts
 * every writable column when SeqNum is 0. Otherwise it sends an UPDATE that lists only the
 * properties that differ from their fields, guarded by SeqNum and LastChangedDateTime. After a
 * successful write, Refresh reloads the row through Init, which sets each property and its field
 * together. The static Get methods build objects the same way from BASE_QUERY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Extends AbstractModel, whose hooks AddOnInit, PreSave, PostSave, PostDelete and
	/// GetDataValidator are called from the methods below at fixed points around the SQL, so moving
	/// a hook call changes what that hook can see.
	/// </summary>
	public class LMS : AbstractModel
	{
		/// <summary>
		/// Every catch block in this class logs through this logger before turning the exception
		/// into a return value, so failures reach callers only as a null, false, an empty list or
		/// an error entry in a response list.
		/// </summary>
		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(LMS).FullName);
	
		/// <summary>
		/// The SQL text in this class spells table and column names out literally instead of using
		/// these constants, so renaming a column means editing the constant, BASE_QUERY, the UPDATE
		/// pieces and the INSERT text.
		/// </summary>
		public static readonly string TABLE				 = "LMS";
		public static readonly string CN_SeqNum			 = "SeqNum";
		public static readonly string CN_LMSID			 = "LMSID";
		public static readonly string CN_CreatedDateTime	 = "CreatedDateTime";
		public static readonly string CN_Cust_Name		 = "Cust_Name";
		public static readonly string CN_Street			 = "Street";
		public static readonly string CN_City				 = "City";
		public static readonly string CN_State			 = "State";
		public static readonly string CN_ZipCode			 = "ZipCode";
		public static readonly string CN_HomePhone		 = "HomePhone";
		public static readonly string CN_EMail			 = "EMail";
		public static readonly string CN_InterestedCarpet		 = "InterestedCarpet";
		public static readonly string CN_InterestedHardwood		 = "InterestedHardwood";
		public static readonly string CN_InterestedInstall		 = "InterestedInstall";
		public static readonly string CN_InterestedTile		 = "InterestedTile";
		public static readonly string CN_InterestedVinyl		 = "InterestedVinyl";
		public static readonly string CN_InterestedAreaRugs		 = "InterestedAreaRugs";
		public static readonly string CN_InterestedCleaning		 = "InterestedCleaning";
		public static readonly string CN_InterestedLaminate		 = "InterestedLaminate";
		public static readonly string CN_OtherInterest		 = "OtherInterest";
		public static readonly string CN_LeadSource		 = "LeadSource";
		public static readonly string CN_OtherSource		 = "OtherSource";
		public static readonly string CN_Level			 = "Level";
		public static readonly string CN_LocationNumber		 = "LocationNumber";
		public static readonly string CN_Marketing		 = "Marketing";
		public static readonly string CN_RequestType		 = "RequestType";
		public static readonly string CN_LeadStatus		 = "LeadStatus";
		public static readonly string CN_RecordStatus		 = "RecordStatus";
		public static readonly string CN_RecordStatusDetails		 = "RecordStatusDetails";
		public static readonly string CN_EditedDateTime	 = "EditedDateTime";
		public static readonly string CN_EditedBy			 = "EditedBy";
		public static readonly string CN_RelatedTable		 = "RelatedTable";
		public static readonly string CN_RelatedTableID		 = "RelatedTableID";
		public static readonly string CN_RelatedCusSeqNum		 = "RelatedCusSeqNum";
		public static readonly string CN_MobilePhone		 = "MobilePhone";
		public static readonly string CN_WorkPhone		 = "WorkPhone";
		public static readonly string CN_InsertedBy		 = "InsertedBy";
		public static readonly string CN_InsertedDateTime	 = "InsertedDateTime";
		public static readonly string CN_LastChangedBy	 = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime	 = "LastChangedDateTime";

		/// <summary>
		/// Maximum column lengths, passed as the parameter lengths in Save. They must stay equal to
		/// the table definition.
		/// </summary>
		public static readonly int LMSID_SIZE			 = 18;
		public static readonly int CUST_NAME_SIZE		 = 200;
		public static readonly int STREET_SIZE		 = 200;
		public static readonly int CITY_SIZE			 = 200;
		public static readonly int STATE_SIZE			 = 200;
		public static readonly int ZIPCODE_SIZE		 = 200;
		public static readonly int HOMEPHONE_SIZE		 = 200;
		public static readonly int EMAIL_SIZE			 = 200;
		public static readonly int OTHERINTEREST_SIZE		 = 200;
		public static readonly int LEADSOURCE_SIZE		 = 200;
		public static readonly int OTHERSOURCE_SIZE		 = 200;
		public static readonly int LEVEL_SIZE			 = 200;
		public static readonly int LOCATIONNUMBER_SIZE		 = 200;
		public static readonly int MARKETING_SIZE		 = 200;
		public static readonly int REQUESTTYPE_SIZE		 = 200;
		public static readonly int LEADSTATUS_SIZE		 = 200;
		public static readonly int RECORDSTATUS_SIZE		 = 200;
		/// <summary>
		/// RecordStatusDetails is the only column given 500 characters here, and the three
		/// audit-style user columns get 100; each size is passed as the VarChar parameter length
		/// for that column in both the UPDATE and the INSERT.
		/// </summary>
		public static readonly int RECORDSTATUSDETAILS_SIZE		 = 500;
		public static readonly int EDITEDBY_SIZE		 = 100;
		public static readonly int MOBILEPHONE_SIZE		 = 200;
		public static readonly int WORKPHONE_SIZE		 = 200;
		public static readonly int INSERTEDBY_SIZE		 = 100;
		public static readonly int LASTCHANGEDBY_SIZE		 = 100;


		/// <summary>
		/// These fields are the cached copy of the row. Save compares each property against its
		/// field to decide which columns go into the UPDATE, and ResetFromCached copies them back
		/// into the properties. Only constructors, Init and Delete assign them.
		/// </summary>
		private int			_seqNum		 = 0;
		private string			_lMSID		 = "";
		private DateTime?			_createdDateTime		 = null;
		private string			_cust_Name		 = "";
		private string			_street		 = "";
		private string			_city		 = "";
		private string			_state		 = "";
		private string			_zipCode		 = "";
		private string			_homePhone		 = "";
		private string			_eMail		 = "";
		private bool			_interestedCarpet		 = false;
		private bool			_interestedHardwood		 = false;
		private bool			_interestedInstall		 = false;
		private bool			_interestedTile		 = false;
		private bool			_interestedVinyl		 = false;
		private bool			_interestedAreaRugs		 = false;
		private bool			_interestedCleaning		 = false;
		private bool			_interestedLaminate		 = false;
		private string			_otherInterest		 = "";
		private string			_leadSource		 = "";
		private string			_otherSource		 = "";
		private string			_level		 = "";
		private string			_locationNumber		 = "";
		private string			_marketing		 = "";
		private string			_requestType		 = "";
		private string			_leadStatus		 = "";
		private string			_recordStatus		 = "";
		private string			_recordStatusDetails		 = "";
		private DateTime?			_editedDateTime		 = null;
		private string			_editedBy		 = "";
		private bool			_relatedTable		 = false;
		private int			_relatedTableID		 = 0;
		private int			_relatedCusSeqNum		 = 0;
		private string			_mobilePhone		 = "";
		private string			_workPhone		 = "";
		private string			_insertedBy		 = "";
		private DateTime?			_insertedDateTime		 = null;
		private string			_lastChangedBy		 = "";
		private DateTime?			_lastChangedDateTime		 = null;

		/// <summary>
		/// Gives each property and its field the same default so a new object has no pending
		/// differences. SeqNum 0 makes ExistsInDatabase false, so the first Save on it inserts.
		/// AddOnInit(true) runs last, after the defaults are in place.
		/// </summary>
		public LMS() : base()
		{
			SeqNum				 = _seqNum				 = 0;
			LMSID				 = _lMSID				 = "";
			CreatedDateTime				 = _createdDateTime				 = null;
			Cust_Name				 = _cust_Name				 = "";
			Street				 = _street				 = "";
			City				 = _city				 = "";
			State				 = _state				 = "";
			ZipCode				 = _zipCode				 = "";
			HomePhone				 = _homePhone				 = "";
			EMail				 = _eMail				 = "";
			InterestedCarpet				 = _interestedCarpet				 = false;
			InterestedHardwood				 = _interestedHardwood				 = false;
			InterestedInstall				 = _interestedInstall				 = false;
			InterestedTile				 = _interestedTile				 = false;
			InterestedVinyl				 = _interestedVinyl				 = false;
			InterestedAreaRugs				 = _interestedAreaRugs				 = false;
			InterestedCleaning				 = _interestedCleaning				 = false;
			InterestedLaminate				 = _interestedLaminate				 = false;
			OtherInterest				 = _otherInterest				 = "";
			LeadSource				 = _leadSource				 = "";
			OtherSource				 = _otherSource				 = "";
			Level				 = _level				 = "";
			LocationNumber				 = _locationNumber				 = "";
			Marketing				 = _marketing				 = "";
			RequestType				 = _requestType				 = "";
			LeadStatus				 = _leadStatus				 = "";
			RecordStatus				 = _recordStatus				 = "";
			RecordStatusDetails				 = _recordStatusDetails				 = "";
			EditedDateTime				 = _editedDateTime				 = null;
			EditedBy				 = _editedBy				 = "";
			RelatedTable				 = _relatedTable				 = false;
			RelatedTableID				 = _relatedTableID				 = 0;
			RelatedCusSeqNum				 = _relatedCusSeqNum				 = 0;
			MobilePhone				 = _mobilePhone				 = "";
			WorkPhone				 = _workPhone				 = "";
			InsertedBy				 = _insertedBy				 = "";
			InsertedDateTime				 = _insertedDateTime				 = null;
			LastChangedBy				 = _lastChangedBy				 = "";
			LastChangedDateTime				 = _lastChangedDateTime				 = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another LMS into both the properties and the cached fields, so the copy starts
		/// with no pending differences against its source's values. The chained this() call has
		/// already run AddOnInit(true), so AddOnInit runs a second time, with false, when lms is
		/// not null. When lms is null the result is the same as the default constructor.
		/// </summary>
		public LMS(LMS lms, bool clearPrimaryKey = true) : this()
		{
			if (lms != null)
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0, so the copy counts as
				// new and a Save on it inserts a fresh row with every copied column. Passing false
				// keeps the key, so a Save updates the source's row instead.
				if (!clearPrimaryKey){
					SeqNum = _seqNum = lms.SeqNum;
				}
				LMSID = _lMSID = lms.LMSID;
				CreatedDateTime = _createdDateTime = lms.CreatedDateTime;
				Cust_Name = _cust_Name = lms.Cust_Name;
				Street = _street = lms.Street;
				City = _city = lms.City;
				State = _state = lms.State;
				ZipCode = _zipCode = lms.ZipCode;
				HomePhone = _homePhone = lms.HomePhone;
				EMail = _eMail = lms.EMail;
				InterestedCarpet = _interestedCarpet = lms.InterestedCarpet;
				InterestedHardwood = _interestedHardwood = lms.InterestedHardwood;
				InterestedInstall = _interestedInstall = lms.InterestedInstall;
				InterestedTile = _interestedTile = lms.InterestedTile;
				InterestedVinyl = _interestedVinyl = lms.InterestedVinyl;
				InterestedAreaRugs = _interestedAreaRugs = lms.InterestedAreaRugs;
				InterestedCleaning = _interestedCleaning = lms.InterestedCleaning;
				InterestedLaminate = _interestedLaminate = lms.InterestedLaminate;
				OtherInterest = _otherInterest = lms.OtherInterest;
				LeadSource = _leadSource = lms.LeadSource;
				OtherSource = _otherSource = lms.OtherSource;
				Level = _level = lms.Level;
				LocationNumber = _locationNumber = lms.LocationNumber;
				Marketing = _marketing = lms.Marketing;
				RequestType = _requestType = lms.RequestType;
				LeadStatus = _leadStatus = lms.LeadStatus;
				RecordStatus = _recordStatus = lms.RecordStatus;
				RecordStatusDetails = _recordStatusDetails = lms.RecordStatusDetails;
				EditedDateTime = _editedDateTime = lms.EditedDateTime;
				EditedBy = _editedBy = lms.EditedBy;
				RelatedTable = _relatedTable = lms.RelatedTable;
				RelatedTableID = _relatedTableID = lms.RelatedTableID;
				RelatedCusSeqNum = _relatedCusSeqNum = lms.RelatedCusSeqNum;
				MobilePhone = _mobilePhone = lms.MobilePhone;
				WorkPhone = _workPhone = lms.WorkPhone;
				InsertedBy = _insertedBy = lms.InsertedBy;
				InsertedDateTime = _insertedDateTime = lms.InsertedDateTime;
				LastChangedBy = _lastChangedBy = lms.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = lms.LastChangedDateTime;
				AddOnInit(false);
			}
		}

		/// <summary>
		/// Builds an object from the current row of an open reader whose columns follow
		/// BASE_QUERY's order. The reader must already be positioned on a row by Read, as Get does.
		/// AddOnInit runs twice: with true from this() and then with false.
		/// </summary>
		internal LMS(SqlDataReader rs) : this()
		{
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads columns by ordinal, 0 through 38, in the exact order of BASE_QUERY's select list,
		/// so inserting or reordering a column there shifts every later ordinal here. Both the
		/// property and the field get the value, which clears all pending differences. Refresh
		/// relies on that after each save.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum						 = _seqNum						 = rs.GetInt32(0);
			// SqlDataReader.GetString throws on a database NULL, so every string column read this
			// way must be non-null in the table; the date columns go through
			// SqlHelper.GetNullableDate instead and may be NULL.
			LMSID = _lMSID				 = Utilities.EvalStringIgnoreTab(rs.GetString(1));
			// GetNullableDate is used for all four date columns, matching their DateTime?
			// properties; a null here also drives the IS NULL branch of Save's concurrency check
			// for LastChangedDateTime.
			CreatedDateTime = _createdDateTime				 = SqlHelper.GetNullableDate(rs, 2);
			Cust_Name = _cust_Name				 = Utilities.EvalStringIgnoreTab(rs.GetString(3));
			Street = _street				 = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			City = _city				 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			State = _state				 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			ZipCode = _zipCode				 = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			HomePhone = _homePhone				 = Utilities.EvalStringIgnoreTab(rs.GetString(8));
			EMail = _eMail				 = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			// SqlDataReader.GetByte requires a tinyint column, so the flag columns are read as
			// bytes and turned into bool by Utilities.ConvertType, with false passed as its second
			// argument.
			InterestedCarpet = _interestedCarpet				 = Utilities.ConvertType<bool>(rs.GetByte(10), false);
			InterestedHardwood = _interestedHardwood				 = Utilities.ConvertType<bool>(rs.GetByte(11), false);
			InterestedInstall = _interestedInstall				 = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			InterestedTile = _interestedTile				 = Utilities.ConvertType<bool>(rs.GetByte(13), false);
			InterestedVinyl = _interestedVinyl				 = Utilities.ConvertType<bool>(rs.GetByte(14), false);
			InterestedAreaRugs = _interestedAreaRugs				 = Utilities.ConvertType<bool>(rs.GetByte(15), false);
			InterestedCleaning = _interestedCleaning				 = Utilities.ConvertType<bool>(rs.GetByte(16), false);
			InterestedLaminate = _interestedLaminate				 = Utilities.ConvertType<bool>(rs.GetByte(17), false);
			OtherInterest = _otherInterest				 = Utilities.EvalStringIgnoreTab(rs.GetString(18));
			LeadSource = _leadSource				 = Utilities.EvalStringIgnoreTab(rs.GetString(19));
			OtherSource = _otherSource				 = Utilities.EvalStringIgnoreTab(rs.GetString(20));
			Level = _level				 = Utilities.EvalStringIgnoreTab(rs.GetString(21));
			LocationNumber = _locationNumber				 = Utilities.EvalStringIgnoreTab(rs.GetString(22));
			Marketing = _marketing				 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			RequestType = _requestType				 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			LeadStatus = _leadStatus				 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			RecordStatus = _recordStatus				 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			RecordStatusDetails = _recordStatusDetails				 = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			EditedDateTime = _editedDateTime				 = SqlHelper.GetNullableDate(rs, 28);
			EditedBy = _editedBy				 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			RelatedTable = _relatedTable				 = Utilities.ConvertType<bool>(rs.GetByte(30), false);
			// RelatedTableID and RelatedCusSeqNum are read with GetInt32, which throws on NULL, so
			// these two columns must hold integers in every row.
			RelatedTableID = _relatedTableID				 = rs.GetInt32(31);
			RelatedCusSeqNum = _relatedCusSeqNum				 = rs.GetInt32(32);
			MobilePhone = _mobilePhone				 = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			WorkPhone = _workPhone				 = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			InsertedBy = _insertedBy				 = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			InsertedDateTime = _insertedDateTime				 = SqlHelper.GetNullableDate(rs, 36);
			LastChangedBy = _lastChangedBy				 = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			LastChangedDateTime = _lastChangedDateTime				 = SqlHelper.GetNullableDate(rs, 38);
		}

		/// <summary>
		/// Copies another object's values into the properties only and leaves the cached fields
		/// alone, so every merged value that differs from this object's cache becomes a pending
		/// change for the next Save. SeqNum is not copied, so the row being updated stays this one.
		/// </summary>
		public void Merge(LMS lms)
		{
			if (lms != null)
			{
				LMSID = lms.LMSID;
				CreatedDateTime = lms.CreatedDateTime;
				Cust_Name = lms.Cust_Name;
				Street = lms.Street;
				City = lms.City;
				State = lms.State;
				ZipCode = lms.ZipCode;
				HomePhone = lms.HomePhone;
				EMail = lms.EMail;
				InterestedCarpet = lms.InterestedCarpet;
				InterestedHardwood = lms.InterestedHardwood;
				InterestedInstall = lms.InterestedInstall;
				InterestedTile = lms.InterestedTile;
				InterestedVinyl = lms.InterestedVinyl;
				InterestedAreaRugs = lms.InterestedAreaRugs;
				InterestedCleaning = lms.InterestedCleaning;
				InterestedLaminate = lms.InterestedLaminate;
				OtherInterest = lms.OtherInterest;
				LeadSource = lms.LeadSource;
				OtherSource = lms.OtherSource;
				Level = lms.Level;
				LocationNumber = lms.LocationNumber;
				Marketing = lms.Marketing;
				RequestType = lms.RequestType;
				LeadStatus = lms.LeadStatus;
				RecordStatus = lms.RecordStatus;
				RecordStatusDetails = lms.RecordStatusDetails;
				// LastChangedDateTime is also merged, and Save uses that property in its WHERE
				// clause, so merging from an object with a different timestamp changes which row
				// version the next update will match.
				EditedDateTime = lms.EditedDateTime;
				EditedBy = lms.EditedBy;
				RelatedTable = lms.RelatedTable;
				RelatedTableID = lms.RelatedTableID;
				RelatedCusSeqNum = lms.RelatedCusSeqNum;
				MobilePhone = lms.MobilePhone;
				WorkPhone = lms.WorkPhone;
				InsertedBy = lms.InsertedBy;
				InsertedDateTime = lms.InsertedDateTime;
				LastChangedBy = lms.LastChangedBy;
				LastChangedDateTime = lms.LastChangedDateTime;
			}
			// Runs even when lms is null, so callers get the AddOnInit(false) hook on every Merge
			// call.
			AddOnInit(false);
		}

		/// <summary>
		/// Only code in this assembly can set SeqNum. Save sets it from the new identity after an
		/// insert, and Delete sets it back to 0.
		/// </summary>
		public int			SeqNum {get; internal set;}
		public string			LMSID {get; set;}
		public DateTime?			CreatedDateTime {get; set;}
		public string			Cust_Name {get; set;}
		public string			Street {get; set;}
		public string			City {get; set;}
		public string			State {get; set;}
		public string			ZipCode {get; set;}
		public string			HomePhone {get; set;}
		public string			EMail {get; set;}
		public bool			InterestedCarpet {get; set;}
		public bool			InterestedHardwood {get; set;}
		public bool			InterestedInstall {get; set;}
		public bool			InterestedTile {get; set;}
		public bool			InterestedVinyl {get; set;}
		public bool			InterestedAreaRugs {get; set;}
		public bool			InterestedCleaning {get; set;}
		public bool			InterestedLaminate {get; set;}
		public string			OtherInterest {get; set;}
		public string			LeadSource {get; set;}
		public string			OtherSource {get; set;}
		public string			Level {get; set;}
		public string			LocationNumber {get; set;}
		public string			Marketing {get; set;}
		public string			RequestType {get; set;}
		public string			LeadStatus {get; set;}
		public string			RecordStatus {get; set;}
		public string			RecordStatusDetails {get; set;}
		public DateTime?			EditedDateTime {get; set;}
		public string			EditedBy {get; set;}
		public bool			RelatedTable {get; set;}
		public int			RelatedTableID {get; set;}
		public int			RelatedCusSeqNum {get; set;}
		public string			MobilePhone {get; set;}
		public string			WorkPhone {get; set;}
		/// <summary>
		/// These four audit values are never written by Save, neither in the INSERT nor in the
		/// UPDATE; they only get values through Init when a row is read back, and Delete clears
		/// them.
		/// </summary>
		public string			InsertedBy {get; internal set;}
		public DateTime?			InsertedDateTime {get; internal set;}
		public string			LastChangedBy {get; internal set;}
		public DateTime?			LastChangedDateTime {get; internal set;}

		/// <summary>
		/// SeqNum 0 means the row has never been inserted or has been deleted, and this test alone
		/// chooses between the insert and update branches of Save.
		/// </summary>
		public override  bool ExistsInDatabase {
			get {
				return SeqNum != 0;
			}
		}	

		public override  bool IsInsert 
		{
			get {
				return !ExistsInDatabase;
			}
		}	

		/// <summary>
		/// Returns the key as text, for example "0" for an object that has not been saved yet.
		/// </summary>
		public override string DefaultFriendlyIdentity {
			get {
				return "" + SeqNum;
			}
		}

		public override string DefaultFriendlyName {
			get {
				return TABLE;
			}
		}	
		
		/// <summary>
		/// Returns a response list holding the PreSave, validation, SQL and PostSave results, or an
		/// exception entry; it does not throw. On an update that changes no columns no SQL runs,
		/// yet PreSave, validation and PostSave still do. After a successful write Refresh reloads
		/// the row, so database-side values such as the audit columns appear on this object.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList returnResponses = null;
			IDataValidator validator = null;
			try
			{
				// The command is disposed at the end of the using block. The update and insert
				// branches each put their own text and parameters on it.
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						returnResponses = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave runs before validation, so anything it changes on the object is
						// what gets validated and written.
						PreSave(returnResponses, skipValidation);

						// With skipValidation true the validator is never created or called, but
						// PreSave and PostSave still receive the flag.
						if (!skipValidation){
							validator = GetDataValidator();
							returnResponses.Validation = validator.Validate(ModelOperation.Update);
						}

						// Nothing is written when the list already reports an error after PreSave
						// and validation; in that case PostSave is skipped as well.
						if(!returnResponses.IsError){
							// firstValue decides whether a comma goes before the next assignment,
							// and saveYN records whether any column differed at all.
							bool firstValue = true;
							bool saveYN = false;
						
							cmd.CommandText = @"UPDATE [dbo].[LMS] SET ";

							// String != compares by value, so assigning the same text again is not
							// a change. Example: if only City and EMail differ, the text becomes
							// "UPDATE [dbo].[LMS] SET [City]=@City,[EMail]=@EMail WHERE
							// [SeqNum]=@SeqNum AND [LastChangedDateTime]=@LastChangedDateTime".
							if (LMSID != _lMSID) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[LMSID]=@LMSID";
								SqlHelper.AddWithValue(cmd,"@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, LMSID)); 
								saveYN = true;
								firstValue = false;
							}	
							// Comparison of two DateTime? values counts null against null as equal
							// and null against a date as different, so clearing a date is written
							// as a change.
							if (CreatedDateTime != _createdDateTime) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[CreatedDateTime]=@CreatedDateTime";
								SqlHelper.AddWithValue(cmd,"@CreatedDateTime", CreatedDateTime); 
								saveYN = true;
								firstValue = false;
							}	
							if (Cust_Name != _cust_Name) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[Cust_Name]=@Cust_Name";
								SqlHelper.AddWithValue(cmd,"@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name)); 
								saveYN = true;
								firstValue = false;
							}	
							if (Street != _street) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[Street]=@Street";
								SqlHelper.AddWithValue(cmd,"@Street", SqlDbType.VarChar, STREET_SIZE, AbstractBaseModel.EvalSqlString(false, true, Street)); 
								saveYN = true;
								firstValue = false;
							}	
							if (City != _city) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[City]=@City";
								SqlHelper.AddWithValue(cmd,"@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City)); 
								saveYN = true;
								firstValue = false;
							}	
							if (State != _state) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[State]=@State";
								SqlHelper.AddWithValue(cmd,"@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State)); 
								saveYN = true;
								firstValue = false;
							}	
							if (ZipCode != _zipCode) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[ZipCode]=@ZipCode";
								SqlHelper.AddWithValue(cmd,"@ZipCode", SqlDbType.VarChar, ZIPCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ZipCode)); 
								saveYN = true;
								firstValue = false;
							}	
							if (HomePhone != _homePhone) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[HomePhone]=@HomePhone";
								SqlHelper.AddWithValue(cmd,"@HomePhone", SqlDbType.VarChar, HOMEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, HomePhone)); 
								saveYN = true;
								firstValue = false;
							}	
							if (EMail != _eMail) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[EMail]=@EMail";
								SqlHelper.AddWithValue(cmd,"@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail)); 
								saveYN = true;
								firstValue = false;
							}	
							// Flag and integer parameters go through the size-less AddWithValue
							// overload; only the VarChar columns pass a length from the size
							// constants.
							if (InterestedCarpet != _interestedCarpet) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedCarpet]=@InterestedCarpet";
								SqlHelper.AddWithValue(cmd,"@InterestedCarpet", InterestedCarpet); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedHardwood != _interestedHardwood) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedHardwood]=@InterestedHardwood";
								SqlHelper.AddWithValue(cmd,"@InterestedHardwood", InterestedHardwood); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedInstall != _interestedInstall) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedInstall]=@InterestedInstall";
								SqlHelper.AddWithValue(cmd,"@InterestedInstall", InterestedInstall); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedTile != _interestedTile) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedTile]=@InterestedTile";
								SqlHelper.AddWithValue(cmd,"@InterestedTile", InterestedTile); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedVinyl != _interestedVinyl) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedVinyl]=@InterestedVinyl";
								SqlHelper.AddWithValue(cmd,"@InterestedVinyl", InterestedVinyl); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedAreaRugs != _interestedAreaRugs) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedAreaRugs]=@InterestedAreaRugs";
								SqlHelper.AddWithValue(cmd,"@InterestedAreaRugs", InterestedAreaRugs); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedCleaning != _interestedCleaning) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedCleaning]=@InterestedCleaning";
								SqlHelper.AddWithValue(cmd,"@InterestedCleaning", InterestedCleaning); 
								saveYN = true;
								firstValue = false;
							}	
							if (InterestedLaminate != _interestedLaminate) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[InterestedLaminate]=@InterestedLaminate";
								SqlHelper.AddWithValue(cmd,"@InterestedLaminate", InterestedLaminate); 
								saveYN = true;
								firstValue = false;
							}	
							if (OtherInterest != _otherInterest) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[OtherInterest]=@OtherInterest";
								SqlHelper.AddWithValue(cmd,"@OtherInterest", SqlDbType.VarChar, OTHERINTEREST_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherInterest)); 
								saveYN = true;
								firstValue = false;
							}	
							if (LeadSource != _leadSource) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[LeadSource]=@LeadSource";
								SqlHelper.AddWithValue(cmd,"@LeadSource", SqlDbType.VarChar, LEADSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, LeadSource)); 
								saveYN = true;
								firstValue = false;
							}	
							if (OtherSource != _otherSource) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[OtherSource]=@OtherSource";
								SqlHelper.AddWithValue(cmd,"@OtherSource", SqlDbType.VarChar, OTHERSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherSource)); 
								saveYN = true;
								firstValue = false;
							}	
							if (Level != _level) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[Level]=@Level";
								SqlHelper.AddWithValue(cmd,"@Level", SqlDbType.VarChar, LEVEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Level)); 
								saveYN = true;
								firstValue = false;
							}	
							if (LocationNumber != _locationNumber) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[LocationNumber]=@LocationNumber";
								SqlHelper.AddWithValue(cmd,"@LocationNumber", SqlDbType.VarChar, LOCATIONNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, LocationNumber)); 
								saveYN = true;
								firstValue = false;
							}	
							if (Marketing != _marketing) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[Marketing]=@Marketing";
								SqlHelper.AddWithValue(cmd,"@Marketing", SqlDbType.VarChar, MARKETING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Marketing)); 
								saveYN = true;
								firstValue = false;
							}	
							if (RequestType != _requestType) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RequestType]=@RequestType";
								SqlHelper.AddWithValue(cmd,"@RequestType", SqlDbType.VarChar, REQUESTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, RequestType)); 
								saveYN = true;
								firstValue = false;
							}	
							if (LeadStatus != _leadStatus) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[LeadStatus]=@LeadStatus";
								SqlHelper.AddWithValue(cmd,"@LeadStatus", SqlDbType.VarChar, LEADSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, LeadStatus)); 
								saveYN = true;
								firstValue = false;
							}	
							if (RecordStatus != _recordStatus) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RecordStatus]=@RecordStatus";
								SqlHelper.AddWithValue(cmd,"@RecordStatus", SqlDbType.VarChar, RECORDSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecordStatus)); 
								saveYN = true;
								firstValue = false;
							}	
							if (RecordStatusDetails != _recordStatusDetails) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RecordStatusDetails]=@RecordStatusDetails";
								SqlHelper.AddWithValue(cmd,"@RecordStatusDetails", SqlDbType.VarChar, RECORDSTATUSDETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecordStatusDetails)); 
								saveYN = true;
								firstValue = false;
							}	
							if (EditedDateTime != _editedDateTime) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[EditedDateTime]=@EditedDateTime";
								SqlHelper.AddWithValue(cmd,"@EditedDateTime", EditedDateTime); 
								saveYN = true;
								firstValue = false;
							}	
							if (EditedBy != _editedBy) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(cmd,"@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy)); 
								saveYN = true;
								firstValue = false;
							}	
							if (RelatedTable != _relatedTable) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RelatedTable]=@RelatedTable";
								SqlHelper.AddWithValue(cmd,"@RelatedTable", RelatedTable); 
								saveYN = true;
								firstValue = false;
							}	
							if (RelatedTableID != _relatedTableID) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RelatedTableID]=@RelatedTableID";
								SqlHelper.AddWithValue(cmd,"@RelatedTableID", RelatedTableID); 
								saveYN = true;
								firstValue = false;
							}	
							if (RelatedCusSeqNum != _relatedCusSeqNum) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[RelatedCusSeqNum]=@RelatedCusSeqNum";
								SqlHelper.AddWithValue(cmd,"@RelatedCusSeqNum", RelatedCusSeqNum); 
								saveYN = true;
								firstValue = false;
							}	
							if (MobilePhone != _mobilePhone) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[MobilePhone]=@MobilePhone";
								SqlHelper.AddWithValue(cmd,"@MobilePhone", SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MobilePhone)); 
								saveYN = true;
								firstValue = false;
							}	
							if (WorkPhone != _workPhone) { 
								cmd.CommandText += (!firstValue ? "," : "") + @"[WorkPhone]=@WorkPhone";
								SqlHelper.AddWithValue(cmd,"@WorkPhone", SqlDbType.VarChar, WORKPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkPhone)); 
								saveYN = true;
								firstValue = false;
							}	
							// The trailing space is needed because the concurrency condition below
							// is appended directly after @SeqNum.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);
							
							// In SQL, "= NULL" never matches, so a null timestamp needs IS NULL.
							// In either branch the update only reaches a row whose
							// LastChangedDateTime still equals this object's value, which keeps
							// this object from overwriting a row version it did not load.
							if (LastChangedDateTime == null) { 
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}			
							else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								// The null case is handled above, so .Value is only read when a
								// timestamp is present.
								SqlHelper.AddWithValue(cmd,"@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When no column differed the built command is discarded without
							// running, and Refresh is skipped, so the object keeps whatever it
							// held.
							if (saveYN){
								// The command is run through
								// SqlHelper.ExecuteUpdateWithErrorReporting with 1 as its second
								// argument, and the resulting SqlResponse is recorded under
								// "Save".
								SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
								returnResponses.AddResult("Save", response);
			
								if (!response.IsError){
									// Reloading through Init copies the saved values into the
									// cached fields, so a second Save right after sends no UPDATE.
									Refresh();
								}
							}
							// PostSave runs after the write attempt whether or not the SQL
							// reported an error, and also when nothing was written.
							PostSave(returnResponses, skipValidation);
						}
					}
					else
					{
						returnResponses = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(returnResponses, skipValidation);

						if (!skipValidation){
							validator = GetDataValidator();
							returnResponses.Validation = validator.Validate(ModelOperation.Insert);
						}

						if(!returnResponses.IsError){
							// Every writable column is inserted, including columns still at their
							// defaults. SeqNum and the four audit columns are left out, so the
							// database supplies their values.
							cmd.CommandText = 
@"INSERT INTO [dbo].[LMS]
([LMSID]
,[CreatedDateTime]
,[Cust_Name]
,[Street]
,[City]
,[State]
,[ZipCode]
,[HomePhone]
,[EMail]
,[InterestedCarpet]
,[InterestedHardwood]
,[InterestedInstall]
,[InterestedTile]
,[InterestedVinyl]
,[InterestedAreaRugs]
,[InterestedCleaning]
,[InterestedLaminate]
,[OtherInterest]
,[LeadSource]
,[OtherSource]
,[Level]
,[LocationNumber]
,[Marketing]
,[RequestType]
,[LeadStatus]
,[RecordStatus]
,[RecordStatusDetails]
,[EditedDateTime]
,[EditedBy]
,[RelatedTable]
,[RelatedTableID]
,[RelatedCusSeqNum]
,[MobilePhone]
,[WorkPhone])
VALUES
(@LMSID
,@CreatedDateTime
,@Cust_Name
,@Street
,@City
,@State
,@ZipCode
,@HomePhone
,@EMail
,@InterestedCarpet
,@InterestedHardwood
,@InterestedInstall
,@InterestedTile
,@InterestedVinyl
,@InterestedAreaRugs
,@InterestedCleaning
,@InterestedLaminate
,@OtherInterest
,@LeadSource
,@OtherSource
,@Level
,@LocationNumber
,@Marketing
,@RequestType
,@LeadStatus
,@RecordStatus
,@RecordStatusDetails
,@EditedDateTime
,@EditedBy
,@RelatedTable
,@RelatedTableID
,@RelatedCusSeqNum
,@MobilePhone
,@WorkPhone)";

							// The parameters are matched to the INSERT text by name, so their
							// order here does not matter, but each @name in the text needs exactly
							// one parameter here.
							SqlHelper.AddWithValue(cmd,"@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, LMSID)); 
							SqlHelper.AddWithValue(cmd,"@CreatedDateTime", CreatedDateTime); 
							SqlHelper.AddWithValue(cmd,"@Cust_Name", SqlDbType.VarChar, CUST_NAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, Cust_Name)); 
							SqlHelper.AddWithValue(cmd,"@Street", SqlDbType.VarChar, STREET_SIZE, AbstractBaseModel.EvalSqlString(false, true, Street)); 
							SqlHelper.AddWithValue(cmd,"@City", SqlDbType.VarChar, CITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, City)); 
							SqlHelper.AddWithValue(cmd,"@State", SqlDbType.VarChar, STATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, State)); 
							SqlHelper.AddWithValue(cmd,"@ZipCode", SqlDbType.VarChar, ZIPCODE_SIZE, AbstractBaseModel.EvalSqlString(false, true, ZipCode)); 
							SqlHelper.AddWithValue(cmd,"@HomePhone", SqlDbType.VarChar, HOMEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, HomePhone)); 
							SqlHelper.AddWithValue(cmd,"@EMail", SqlDbType.VarChar, EMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, EMail)); 
							SqlHelper.AddWithValue(cmd,"@InterestedCarpet", InterestedCarpet); 
							SqlHelper.AddWithValue(cmd,"@InterestedHardwood", InterestedHardwood); 
							SqlHelper.AddWithValue(cmd,"@InterestedInstall", InterestedInstall); 
							SqlHelper.AddWithValue(cmd,"@InterestedTile", InterestedTile); 
							SqlHelper.AddWithValue(cmd,"@InterestedVinyl", InterestedVinyl); 
							SqlHelper.AddWithValue(cmd,"@InterestedAreaRugs", InterestedAreaRugs); 
							SqlHelper.AddWithValue(cmd,"@InterestedCleaning", InterestedCleaning); 
							SqlHelper.AddWithValue(cmd,"@InterestedLaminate", InterestedLaminate); 
							SqlHelper.AddWithValue(cmd,"@OtherInterest", SqlDbType.VarChar, OTHERINTEREST_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherInterest)); 
							SqlHelper.AddWithValue(cmd,"@LeadSource", SqlDbType.VarChar, LEADSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, LeadSource)); 
							SqlHelper.AddWithValue(cmd,"@OtherSource", SqlDbType.VarChar, OTHERSOURCE_SIZE, AbstractBaseModel.EvalSqlString(false, true, OtherSource)); 
							SqlHelper.AddWithValue(cmd,"@Level", SqlDbType.VarChar, LEVEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, Level)); 
							SqlHelper.AddWithValue(cmd,"@LocationNumber", SqlDbType.VarChar, LOCATIONNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, LocationNumber)); 
							SqlHelper.AddWithValue(cmd,"@Marketing", SqlDbType.VarChar, MARKETING_SIZE, AbstractBaseModel.EvalSqlString(false, true, Marketing)); 
							SqlHelper.AddWithValue(cmd,"@RequestType", SqlDbType.VarChar, REQUESTTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, RequestType)); 
							SqlHelper.AddWithValue(cmd,"@LeadStatus", SqlDbType.VarChar, LEADSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, LeadStatus)); 
							SqlHelper.AddWithValue(cmd,"@RecordStatus", SqlDbType.VarChar, RECORDSTATUS_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecordStatus)); 
							SqlHelper.AddWithValue(cmd,"@RecordStatusDetails", SqlDbType.VarChar, RECORDSTATUSDETAILS_SIZE, AbstractBaseModel.EvalSqlString(false, true, RecordStatusDetails)); 
							SqlHelper.AddWithValue(cmd,"@EditedDateTime", EditedDateTime); 
							SqlHelper.AddWithValue(cmd,"@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, EditedBy)); 
							SqlHelper.AddWithValue(cmd,"@RelatedTable", RelatedTable); 
							SqlHelper.AddWithValue(cmd,"@RelatedTableID", RelatedTableID); 
							SqlHelper.AddWithValue(cmd,"@RelatedCusSeqNum", RelatedCusSeqNum); 
							SqlHelper.AddWithValue(cmd,"@MobilePhone", SqlDbType.VarChar, MOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, MobilePhone)); 
							SqlHelper.AddWithValue(cmd,"@WorkPhone", SqlDbType.VarChar, WORKPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, WorkPhone)); 

							// The response carries the identity generated for the new row in its
							// Identity property.
							SqlResponse insertSqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							returnResponses.AddResult("Save", insertSqlResponse);
		
							if (!insertSqlResponse.IsError){
								// SeqNum must be set before Refresh, because Refresh finds the row
								// by SeqNum; with 0 it would find nothing and the cached fields
								// would stay at their pre-insert values.
								SeqNum = insertSqlResponse.Identity;
								Refresh();
							}
							PostSave(returnResponses, skipValidation);
						}
					}
				}
			}
			catch(Exception e)
			{
				// The error is logged, then recorded in the response list instead of being
				// rethrown.
				LOG.Error(e);
				// If an exception is thrown before returnResponses is assigned, for example
				// when DbLogon.SqlCommand itself throws, a list is created here to carry it.
				if (returnResponses == null) returnResponses = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				returnResponses.AddResult("Save", e);
			}
			return returnResponses;
		}

		/// <summary>
		/// Reloads this object's row by SeqNum and returns true only when a row was found. With no
		/// matching row, for example SeqNum 0 or a deleted row, or on any exception, it returns
		/// false and leaves every property and field as it was.
		/// </summary>
		public override bool Refresh()
		{
			bool returnVal = false;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							returnVal = true;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				returnVal = false;
			}
			return returnVal;			
		}

		/// <summary>
		/// Returns the row with the given key, or null when there is none; a database error is
		/// logged and also gives null, so a caller cannot tell the two apart from the result.
		/// </summary>
		public static LMS Get(int SeqNum)
		{
			LMS returnVal = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							returnVal = new LMS(rs);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				returnVal = null;
			}
			return returnVal;
		}

		/// <summary>
		/// Loads the rows whose SeqNum is in the list, with one object per returned row. BASE_QUERY
		/// has no ORDER BY, so the result is not arranged to follow the input list.
		/// </summary>
		public static List<LMS> Get(List<int> SeqNum)
		{
			List<LMS> returnVal = new List<LMS>();
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";
					
					// SqlHelper.AddSqlInClause writes the [SeqNum] condition after the "WHERE "
					// already in the text and adds parameters named from the "@Param" prefix.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							returnVal.Add(new LMS(rs));
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				// On any exception the partly filled list is replaced with an empty one, so the
				// caller gets either every matching row or none.
				returnVal = new List<LMS>();
			}
			return returnVal;
		}
		
		/// <summary>
		/// Discards unsaved edits by copying every cached field back into its property, SeqNum and
		/// the audit values included. The result is the object as it was after construction or the
		/// last Init.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			LMSID = _lMSID;
			CreatedDateTime = _createdDateTime;
			Cust_Name = _cust_Name;
			Street = _street;
			City = _city;
			State = _state;
			ZipCode = _zipCode;
			HomePhone = _homePhone;
			EMail = _eMail;
			InterestedCarpet = _interestedCarpet;
			InterestedHardwood = _interestedHardwood;
			InterestedInstall = _interestedInstall;
			InterestedTile = _interestedTile;
			InterestedVinyl = _interestedVinyl;
			InterestedAreaRugs = _interestedAreaRugs;
			InterestedCleaning = _interestedCleaning;
			InterestedLaminate = _interestedLaminate;
			OtherInterest = _otherInterest;
			LeadSource = _leadSource;
			OtherSource = _otherSource;
			Level = _level;
			LocationNumber = _locationNumber;
			Marketing = _marketing;
			RequestType = _requestType;
			LeadStatus = _leadStatus;
			RecordStatus = _recordStatus;
			RecordStatusDetails = _recordStatusDetails;
			EditedDateTime = _editedDateTime;
			EditedBy = _editedBy;
			RelatedTable = _relatedTable;
			RelatedTableID = _relatedTableID;
			RelatedCusSeqNum = _relatedCusSeqNum;
			MobilePhone = _mobilePhone;
			WorkPhone = _workPhone;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Deletes the row by SeqNum and returns a response list that holds the validation result,
		/// the SQL result or an exception entry. Unlike Save there is no pre-hook, and validation
		/// runs before any SQL.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList returnResponses = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator validator = null;
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation){
						validator = GetDataValidator();
						returnResponses.Validation = validator.Validate(ModelOperation.Delete);
					}

					// The DELETE only runs when the list holds no error after validation.
					if(!returnResponses.IsError){					
						cmd.CommandText = @"DELETE FROM [dbo].[LMS] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd,"@SeqNum", SeqNum);
					
						SqlResponse deleteSqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						returnResponses.AddResult("Delete", deleteSqlResponse);

						// PostDelete runs after the delete attempt whether or not it failed, and
						// before the key is cleared, so it still sees the old SeqNum.
						PostDelete(returnResponses);

						if (!deleteSqlResponse.IsError){
							// After a successful delete the key and audit values are cleared in
							// both property and cache, so ExistsInDatabase turns false and a later
							// Save would insert the data columns again as a new row.
							this.SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				returnResponses.AddResult("Delete", e);
			}
			return returnResponses;
		}

		/// <summary>
		/// Returns the constant "LMS" whatever the row holds.
		/// </summary>
		public override string ToString()
		{
			return "LMS";
		}

		/// <summary>
		/// Equality looks only at SeqNum, so two unsaved objects, both with key 0, count as equal
		/// even when every other column differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is LMS)){
				return false;
			}
			return(((LMS)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// Matches Equals by hashing SeqNum alone, so the hash changes when Save assigns a new key
		/// or Delete clears it.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}
		/// <summary>
		/// Column order here sets the ordinals Init reads, 0 through 38. WITH(NOLOCK) reads without
		/// shared locks, so a read can return uncommitted data. The trailing space lets callers
		/// append a WHERE clause directly.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [LMS].[SeqNum],[LMS].[LMSID],[LMS].[CreatedDateTime],[LMS].[Cust_Name],[LMS].[Street],[LMS].[City],[LMS].[State],[LMS].[ZipCode],[LMS].[HomePhone],[LMS].[EMail],[LMS].[InterestedCarpet],[LMS].[InterestedHardwood],[LMS].[InterestedInstall],[LMS].[InterestedTile],[LMS].[InterestedVinyl],[LMS].[InterestedAreaRugs],[LMS].[InterestedCleaning],[LMS].[InterestedLaminate],[LMS].[OtherInterest],[LMS].[LeadSource],[LMS].[OtherSource],[LMS].[Level],[LMS].[LocationNumber],[LMS].[Marketing],[LMS].[RequestType],[LMS].[LeadStatus],[LMS].[RecordStatus],[LMS].[RecordStatusDetails],[LMS].[EditedDateTime],[LMS].[EditedBy],[LMS].[RelatedTable],[LMS].[RelatedTableID],[LMS].[RelatedCusSeqNum],[LMS].[MobilePhone],[LMS].[WorkPhone],[LMS].[InsertedBy],[LMS].[InsertedDateTime],[LMS].[LastChangedBy],[LMS].[LastChangedDateTime] FROM [dbo].[LMS] WITH(NOLOCK) ";
	}
} 
