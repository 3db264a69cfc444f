/*
 * Maps one row of the CMCOLHDR table onto an in-memory record that can be loaded, edited, saved
 * and deleted. Each column is held twice: a public auto-property holds the current value, and a
 * private underscore field holds the value as last loaded or saved. The constructors, Init,
 * Refresh and Delete set both copies, while Merge and the property setters change only the current
 * value. Save compares the two copies to build an UPDATE with just the changed columns, guarded by
 * the stored LastChangedDateTime, or sends a full INSERT when CollectionID is 0, then reloads the
 * row through Refresh. Every read goes through BASE_QUERY, whose column order Init depends on by
 * ordinal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class CMCOLHDR : AbstractModel
	{
		#region Members, Constants
		
		/// <summary>
		/// One shared NLog logger for the class. The catch blocks in Save, Refresh, both Get
		/// overloads and Delete write the caught exception here and then carry on, so failures show
		/// up in the log and in the returned value rather than as thrown exceptions.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(CMCOLHDR).FullName);
		
		/// <summary>
		/// The underscore fields are the snapshot of the row as last read from or written to the
		/// database. Save compares each property against its field to decide which columns go into
		/// an UPDATE, and ResetFromCached copies the fields back over the properties. Assigning a
		/// field without its property, or the reverse, changes what Save treats as dirty.
		/// </summary>
		private int _collectionID;
		/// <summary>
		/// Date-typed columns are stored as text in the table: Init reads them with GetString and
		/// parses them through Date.DateFromString, and the default constructor leaves them null.
		/// </summary>
		private Date _dateCreated;
		private string _createdBy;
		private Date _dateEdited;
		private string _editedBy;
		private byte _viewingRights;
		private byte _relatedTable;
		private int _relatedTableID;
		/// <summary>
		/// Status is held as bool, but Init reads the column as a byte and converts it with
		/// Utilities.ConvertType, while Save passes the bool itself as the parameter value.
		/// </summary>
		private bool _status;
		private string _collectionName;
		private string _collectionType;
		private string _completed;
		private string _jobNumber;
		private int _relatedBidProSeqNum;
		private Date _estimateDate;
		private Date _startDate;
		private Date _completeDate;
		private Date _date1;
		private Date _date2;
		private Date _date3;
		private Date _date4;
		private Date _date5;
		private Date _date6;
		private string _user1;
		private string _user2;
		private string _user3;
		private string _user4;
		private string _primaryContact;
		private string _primaryBusiness;
		private string _primaryAddress1;
		private string _primaryAddress2;
		private string _primaryCity;
		private string _primaryState;
		private string _primaryZip;
		private string _primaryWorkPhone;
		private string _primaryMobilePhone;
		private string _primaryEmail;
		private string _businessPhone;
		private string _otherPhone;
		private string _otherPhoneDescrip;
		private int _store;
		private string _contractNumber;
		private int _proposalNumber;
		private int _transmittalNumber;
		private int _requestNumber;
		private string _projectManager;
		private string _salesperson;
		private string _estimator;
		private string _architect;
		private string _architectAddress1;
		private string _architectAddress2;
		private string _architectCity;
		private string _architectState;
		private string _architectZip;
		private string _architectPhone;
		private string _siteName;
		private string _siteAddress1;
		private string _siteAddress2;
		private string _siteCity;
		private string _siteState;
		private string _siteZip;
		private string _sitePhone;
		private string _description;
		private Date _warrantyDate;
		private Date _wageReportDate;
		private int _custSeqNum;
		private string _tele1;
		private string _tele1Ext;
		private string _tele2;
		private string _workPhoneDesc;
		private string _mobilePhoneDesc;
		private string _busPhoneDesc;
		/// <summary>
		/// Save never writes the four audit fields at the end: they appear in neither the INSERT
		/// column list nor any UPDATE SET block, and their properties have internal setters. The
		/// two DateTime? fields are the only columns read through SqlHelper.GetNullableDate, and
		/// LastChangedDateTime also drives the WHERE check of the UPDATE.
		/// </summary>
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Table name, also returned as DefaultFriendlyName. The SQL text in this class spells out
		/// [dbo].[CMCOLHDR] literally instead of using this constant, so renaming the table means
		/// changing both.
		/// </summary>
		public static readonly string TABLE = "CMCOLHDR";
		
		/// <summary>
		/// Column-name constants for callers that build their own filters or mappings. As with
		/// TABLE, the queries in this class write the names inline, so these constants and the SQL
		/// strings have to be kept in step by hand.
		/// </summary>
		public static readonly string CN_CollectionID = "CollectionID";
		public static readonly string CN_DateCreated = "DateCreated";
		public static readonly string CN_CreatedBy = "CreatedBy";
		public static readonly string CN_DateEdited = "DateEdited";
		public static readonly string CN_EditedBy = "EditedBy";
		public static readonly string CN_ViewingRights = "ViewingRights";
		public static readonly string CN_RelatedTable = "RelatedTable";
		public static readonly string CN_RelatedTableID = "RelatedTableID";
		public static readonly string CN_Status = "Status";
		public static readonly string CN_CollectionName = "CollectionName";
		public static readonly string CN_CollectionType = "CollectionType";
		public static readonly string CN_Completed = "Completed";
		public static readonly string CN_JobNumber = "JobNumber";
		public static readonly string CN_RelatedBidProSeqNum = "RelatedBidProSeqNum";
		public static readonly string CN_EstimateDate = "EstimateDate";
		public static readonly string CN_StartDate = "StartDate";
		public static readonly string CN_CompleteDate = "CompleteDate";
		public static readonly string CN_Date1 = "Date1";
		public static readonly string CN_Date2 = "Date2";
		public static readonly string CN_Date3 = "Date3";
		public static readonly string CN_Date4 = "Date4";
		public static readonly string CN_Date5 = "Date5";
		public static readonly string CN_Date6 = "Date6";
		public static readonly string CN_User1 = "User1";
		public static readonly string CN_User2 = "User2";
		public static readonly string CN_User3 = "User3";
		public static readonly string CN_User4 = "User4";
		public static readonly string CN_PrimaryContact = "PrimaryContact";
		public static readonly string CN_PrimaryBusiness = "PrimaryBusiness";
		public static readonly string CN_PrimaryAddress1 = "PrimaryAddress1";
		public static readonly string CN_PrimaryAddress2 = "PrimaryAddress2";
		public static readonly string CN_PrimaryCity = "PrimaryCity";
		public static readonly string CN_PrimaryState = "PrimaryState";
		public static readonly string CN_PrimaryZip = "PrimaryZip";
		public static readonly string CN_PrimaryWorkPhone = "PrimaryWorkPhone";
		public static readonly string CN_PrimaryMobilePhone = "PrimaryMobilePhone";
		public static readonly string CN_PrimaryEmail = "PrimaryEmail";
		public static readonly string CN_BusinessPhone = "BusinessPhone";
		public static readonly string CN_OtherPhone = "OtherPhone";
		public static readonly string CN_OtherPhoneDescrip = "OtherPhoneDescrip";
		public static readonly string CN_Store = "Store";
		public static readonly string CN_ContractNumber = "ContractNumber";
		public static readonly string CN_ProposalNumber = "ProposalNumber";
		public static readonly string CN_TransmittalNumber = "TransmittalNumber";
		public static readonly string CN_RequestNumber = "RequestNumber";
		public static readonly string CN_ProjectManager = "ProjectManager";
		public static readonly string CN_Salesperson = "Salesperson";
		public static readonly string CN_Estimator = "Estimator";
		public static readonly string CN_Architect = "Architect";
		public static readonly string CN_ArchitectAddress1 = "ArchitectAddress1";
		public static readonly string CN_ArchitectAddress2 = "ArchitectAddress2";
		public static readonly string CN_ArchitectCity = "ArchitectCity";
		public static readonly string CN_ArchitectState = "ArchitectState";
		public static readonly string CN_ArchitectZip = "ArchitectZip";
		public static readonly string CN_ArchitectPhone = "ArchitectPhone";
		public static readonly string CN_SiteName = "SiteName";
		public static readonly string CN_SiteAddress1 = "SiteAddress1";
		public static readonly string CN_SiteAddress2 = "SiteAddress2";
		public static readonly string CN_SiteCity = "SiteCity";
		public static readonly string CN_SiteState = "SiteState";
		public static readonly string CN_SiteZip = "SiteZip";
		public static readonly string CN_SitePhone = "SitePhone";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_WarrantyDate = "WarrantyDate";
		public static readonly string CN_WageReportDate = "WageReportDate";
		public static readonly string CN_CustSeqNum = "CustSeqNum";
		public static readonly string CN_Tele1 = "Tele1";
		public static readonly string CN_Tele1Ext = "Tele1Ext";
		public static readonly string CN_Tele2 = "Tele2";
		public static readonly string CN_WorkPhoneDesc = "WorkPhoneDesc";
		public static readonly string CN_MobilePhoneDesc = "MobilePhoneDesc";
		public static readonly string CN_BusPhoneDesc = "BusPhoneDesc";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		
		/// <summary>
		/// These sizes match the VarChar lengths passed with the parameters in Save.
		/// </summary>
		public static readonly int DATECREATED_SIZE = 8;
		public static readonly int CREATEDBY_SIZE = 100;
		public static readonly int DATEEDITED_SIZE = 8;
		public static readonly int EDITEDBY_SIZE = 100;
		/// <summary>
		/// Example of how a size is used: CollectionName is sent as a VarChar parameter of length
		/// COLLECTIONNAME_SIZE, 30, in both the UPDATE and INSERT branches. Changing a column width
		/// in the table therefore means changing its constant here so the parameter length matches.
		/// </summary>
		public static readonly int COLLECTIONNAME_SIZE = 30;
		public static readonly int COLLECTIONTYPE_SIZE = 30;
		public static readonly int COMPLETED_SIZE = 50;
		public static readonly int JOBNUMBER_SIZE = 30;
		public static readonly int ESTIMATEDATE_SIZE = 8;
		public static readonly int STARTDATE_SIZE = 8;
		public static readonly int COMPLETEDATE_SIZE = 8;
		public static readonly int DATE1_SIZE = 8;
		public static readonly int DATE2_SIZE = 8;
		public static readonly int DATE3_SIZE = 8;
		public static readonly int DATE4_SIZE = 8;
		public static readonly int DATE5_SIZE = 8;
		public static readonly int DATE6_SIZE = 8;
		public static readonly int USER1_SIZE = 30;
		public static readonly int USER2_SIZE = 30;
		public static readonly int USER3_SIZE = 30;
		public static readonly int USER4_SIZE = 30;
		public static readonly int PRIMARYCONTACT_SIZE = 80;
		public static readonly int PRIMARYBUSINESS_SIZE = 80;
		public static readonly int PRIMARYADDRESS1_SIZE = 50;
		public static readonly int PRIMARYADDRESS2_SIZE = 50;
		public static readonly int PRIMARYCITY_SIZE = 50;
		public static readonly int PRIMARYSTATE_SIZE = 10;
		public static readonly int PRIMARYZIP_SIZE = 10;
		public static readonly int PRIMARYWORKPHONE_SIZE = 12;
		public static readonly int PRIMARYMOBILEPHONE_SIZE = 12;
		public static readonly int PRIMARYEMAIL_SIZE = 100;
		public static readonly int BUSINESSPHONE_SIZE = 12;
		public static readonly int OTHERPHONE_SIZE = 12;
		public static readonly int OTHERPHONEDESCRIP_SIZE = 20;
		public static readonly int CONTRACTNUMBER_SIZE = 30;
		public static readonly int PROJECTMANAGER_SIZE = 100;
		public static readonly int SALESPERSON_SIZE = 100;
		public static readonly int ESTIMATOR_SIZE = 100;
		public static readonly int ARCHITECT_SIZE = 100;
		public static readonly int ARCHITECTADDRESS1_SIZE = 50;
		public static readonly int ARCHITECTADDRESS2_SIZE = 50;
		public static readonly int ARCHITECTCITY_SIZE = 50;
		public static readonly int ARCHITECTSTATE_SIZE = 10;
		public static readonly int ARCHITECTZIP_SIZE = 10;
		public static readonly int ARCHITECTPHONE_SIZE = 12;
		public static readonly int SITENAME_SIZE = 50;
		public static readonly int SITEADDRESS1_SIZE = 50;
		public static readonly int SITEADDRESS2_SIZE = 50;
		public static readonly int SITECITY_SIZE = 50;
		public static readonly int SITESTATE_SIZE = 10;
		public static readonly int SITEZIP_SIZE = 10;
		public static readonly int SITEPHONE_SIZE = 12;
		/// <summary>
		/// The largest length in the set; Description is the only column sent with a 1000-character
		/// VarChar parameter.
		/// </summary>
		public static readonly int DESCRIPTION_SIZE = 1000;
		public static readonly int WARRANTYDATE_SIZE = 8;
		public static readonly int WAGEREPORTDATE_SIZE = 8;
		public static readonly int TELE1_SIZE = 12;
		public static readonly int TELE1EXT_SIZE = 4;
		public static readonly int TELE2_SIZE = 12;
		public static readonly int WORKPHONEDESC_SIZE = 20;
		public static readonly int MOBILEPHONEDESC_SIZE = 20;
		public static readonly int BUSPHONEDESC_SIZE = 20;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// Shared SELECT prefix for Refresh and both Get overloads. The columns are listed in the
		/// exact order Init reads them by ordinal, 0 for CollectionID through 75 for
		/// LastChangedDateTime, so adding, removing or reordering a column here needs the same
		/// change in Init. The string ends in a space so callers can append WHERE directly. The
		/// NOLOCK table hint lets reads skip other transactions' locks, so they may return rows
		/// those transactions have not committed.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [CMCOLHDR].[CollectionID],[CMCOLHDR].[DateCreated],[CMCOLHDR].[CreatedBy],[CMCOLHDR].[DateEdited],[CMCOLHDR].[EditedBy],[CMCOLHDR].[ViewingRights],[CMCOLHDR].[RelatedTable],[CMCOLHDR].[RelatedTableID],[CMCOLHDR].[Status],[CMCOLHDR].[CollectionName],[CMCOLHDR].[CollectionType],[CMCOLHDR].[Completed],[CMCOLHDR].[JobNumber],[CMCOLHDR].[RelatedBidProSeqNum],[CMCOLHDR].[EstimateDate],[CMCOLHDR].[StartDate],[CMCOLHDR].[CompleteDate],[CMCOLHDR].[Date1],[CMCOLHDR].[Date2],[CMCOLHDR].[Date3],[CMCOLHDR].[Date4],[CMCOLHDR].[Date5],[CMCOLHDR].[Date6],[CMCOLHDR].[User1],[CMCOLHDR].[User2],[CMCOLHDR].[User3],[CMCOLHDR].[User4],[CMCOLHDR].[PrimaryContact],[CMCOLHDR].[PrimaryBusiness],[CMCOLHDR].[PrimaryAddress1],[CMCOLHDR].[PrimaryAddress2],[CMCOLHDR].[PrimaryCity],[CMCOLHDR].[PrimaryState],[CMCOLHDR].[PrimaryZip],[CMCOLHDR].[PrimaryWorkPhone],[CMCOLHDR].[PrimaryMobilePhone],[CMCOLHDR].[PrimaryEmail],[CMCOLHDR].[BusinessPhone],[CMCOLHDR].[OtherPhone],[CMCOLHDR].[OtherPhoneDescrip],[CMCOLHDR].[Store],[CMCOLHDR].[ContractNumber],[CMCOLHDR].[ProposalNumber],[CMCOLHDR].[TransmittalNumber],[CMCOLHDR].[RequestNumber],[CMCOLHDR].[ProjectManager],[CMCOLHDR].[Salesperson],[CMCOLHDR].[Estimator],[CMCOLHDR].[Architect],[CMCOLHDR].[ArchitectAddress1],[CMCOLHDR].[ArchitectAddress2],[CMCOLHDR].[ArchitectCity],[CMCOLHDR].[ArchitectState],[CMCOLHDR].[ArchitectZip],[CMCOLHDR].[ArchitectPhone],[CMCOLHDR].[SiteName],[CMCOLHDR].[SiteAddress1],[CMCOLHDR].[SiteAddress2],[CMCOLHDR].[SiteCity],[CMCOLHDR].[SiteState],[CMCOLHDR].[SiteZip],[CMCOLHDR].[SitePhone],[CMCOLHDR].[Description],[CMCOLHDR].[WarrantyDate],[CMCOLHDR].[WageReportDate],[CMCOLHDR].[CustSeqNum],[CMCOLHDR].[Tele1],[CMCOLHDR].[Tele1Ext],[CMCOLHDR].[Tele2],[CMCOLHDR].[WorkPhoneDesc],[CMCOLHDR].[MobilePhoneDesc],[CMCOLHDR].[BusPhoneDesc],[CMCOLHDR].[InsertedBy],[CMCOLHDR].[InsertedDateTime],[CMCOLHDR].[LastChangedBy],[CMCOLHDR].[LastChangedDateTime] FROM [dbo].[CMCOLHDR] WITH(NOLOCK) ";
		
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Builds an unsaved record. CollectionID 0 makes ExistsInDatabase false; strings start
		/// empty, numbers and Status start at zero or false, and dates start null. The property and
		/// its snapshot field get the same value, so nothing counts as changed until a caller
		/// assigns a property.
		/// </summary>
		public CMCOLHDR()
		{
			CollectionID = _collectionID = 0;
			// Dates start as null rather than as any default date, and Save passes that null on to
			// SqlHelper.AddWithValue as is.
			DateCreated = _dateCreated = null;
			CreatedBy = _createdBy = "";
			DateEdited = _dateEdited = null;
			EditedBy = _editedBy = "";
			ViewingRights = _viewingRights = 0;
			RelatedTable = _relatedTable = 0;
			RelatedTableID = _relatedTableID = 0;
			Status = _status = false;
			CollectionName = _collectionName = "";
			CollectionType = _collectionType = "";
			Completed = _completed = "";
			JobNumber = _jobNumber = "";
			RelatedBidProSeqNum = _relatedBidProSeqNum = 0;
			EstimateDate = _estimateDate = null;
			StartDate = _startDate = null;
			CompleteDate = _completeDate = null;
			Date1 = _date1 = null;
			Date2 = _date2 = null;
			Date3 = _date3 = null;
			Date4 = _date4 = null;
			Date5 = _date5 = null;
			Date6 = _date6 = null;
			User1 = _user1 = "";
			User2 = _user2 = "";
			User3 = _user3 = "";
			User4 = _user4 = "";
			PrimaryContact = _primaryContact = "";
			PrimaryBusiness = _primaryBusiness = "";
			PrimaryAddress1 = _primaryAddress1 = "";
			PrimaryAddress2 = _primaryAddress2 = "";
			PrimaryCity = _primaryCity = "";
			PrimaryState = _primaryState = "";
			PrimaryZip = _primaryZip = "";
			PrimaryWorkPhone = _primaryWorkPhone = "";
			PrimaryMobilePhone = _primaryMobilePhone = "";
			PrimaryEmail = _primaryEmail = "";
			BusinessPhone = _businessPhone = "";
			OtherPhone = _otherPhone = "";
			OtherPhoneDescrip = _otherPhoneDescrip = "";
			Store = _store = 0;
			ContractNumber = _contractNumber = "";
			ProposalNumber = _proposalNumber = 0;
			TransmittalNumber = _transmittalNumber = 0;
			RequestNumber = _requestNumber = 0;
			ProjectManager = _projectManager = "";
			Salesperson = _salesperson = "";
			Estimator = _estimator = "";
			Architect = _architect = "";
			ArchitectAddress1 = _architectAddress1 = "";
			ArchitectAddress2 = _architectAddress2 = "";
			ArchitectCity = _architectCity = "";
			ArchitectState = _architectState = "";
			ArchitectZip = _architectZip = "";
			ArchitectPhone = _architectPhone = "";
			SiteName = _siteName = "";
			SiteAddress1 = _siteAddress1 = "";
			SiteAddress2 = _siteAddress2 = "";
			SiteCity = _siteCity = "";
			SiteState = _siteState = "";
			SiteZip = _siteZip = "";
			SitePhone = _sitePhone = "";
			Description = _description = "";
			WarrantyDate = _warrantyDate = null;
			WageReportDate = _wageReportDate = null;
			CustSeqNum = _custSeqNum = 0;
			Tele1 = _tele1 = "";
			Tele1Ext = _tele1Ext = "";
			Tele2 = _tele2 = "";
			WorkPhoneDesc = _workPhoneDesc = "";
			MobilePhoneDesc = _mobilePhoneDesc = "";
			BusPhoneDesc = _busPhoneDesc = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			
			// AddOnInit receives true here. The copy and reader constructors chain to this
			// constructor, so it runs with true first and then again with false once their values
			// are in place.
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copies every column from another record. With clearPrimaryKey true, the default,
		/// CollectionID stays 0, so the copy counts as new and Save inserts it as a separate row;
		/// with false the copy keeps the key and Save updates the source's row. Both property and
		/// snapshot take the source's current property values, not its snapshot, so pending edits
		/// on the source become the copy's baseline and the copy's Save will not send them.
		/// </summary>
		public CMCOLHDR(CMCOLHDR cmcolhdr, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the object exactly as the default constructor made it, and
			// AddOnInit is not called a second time.
			if (cmcolhdr != null)
			{
				if (!clearPrimaryKey)
				{
					CollectionID = _collectionID = cmcolhdr.CollectionID;
				}
				DateCreated = _dateCreated = cmcolhdr.DateCreated;
				CreatedBy = _createdBy = cmcolhdr.CreatedBy;
				DateEdited = _dateEdited = cmcolhdr.DateEdited;
				EditedBy = _editedBy = cmcolhdr.EditedBy;
				ViewingRights = _viewingRights = cmcolhdr.ViewingRights;
				RelatedTable = _relatedTable = cmcolhdr.RelatedTable;
				RelatedTableID = _relatedTableID = cmcolhdr.RelatedTableID;
				Status = _status = cmcolhdr.Status;
				CollectionName = _collectionName = cmcolhdr.CollectionName;
				CollectionType = _collectionType = cmcolhdr.CollectionType;
				Completed = _completed = cmcolhdr.Completed;
				JobNumber = _jobNumber = cmcolhdr.JobNumber;
				RelatedBidProSeqNum = _relatedBidProSeqNum = cmcolhdr.RelatedBidProSeqNum;
				EstimateDate = _estimateDate = cmcolhdr.EstimateDate;
				StartDate = _startDate = cmcolhdr.StartDate;
				CompleteDate = _completeDate = cmcolhdr.CompleteDate;
				Date1 = _date1 = cmcolhdr.Date1;
				Date2 = _date2 = cmcolhdr.Date2;
				Date3 = _date3 = cmcolhdr.Date3;
				Date4 = _date4 = cmcolhdr.Date4;
				Date5 = _date5 = cmcolhdr.Date5;
				Date6 = _date6 = cmcolhdr.Date6;
				User1 = _user1 = cmcolhdr.User1;
				User2 = _user2 = cmcolhdr.User2;
				User3 = _user3 = cmcolhdr.User3;
				User4 = _user4 = cmcolhdr.User4;
				PrimaryContact = _primaryContact = cmcolhdr.PrimaryContact;
				PrimaryBusiness = _primaryBusiness = cmcolhdr.PrimaryBusiness;
				PrimaryAddress1 = _primaryAddress1 = cmcolhdr.PrimaryAddress1;
				PrimaryAddress2 = _primaryAddress2 = cmcolhdr.PrimaryAddress2;
				PrimaryCity = _primaryCity = cmcolhdr.PrimaryCity;
				PrimaryState = _primaryState = cmcolhdr.PrimaryState;
				PrimaryZip = _primaryZip = cmcolhdr.PrimaryZip;
				PrimaryWorkPhone = _primaryWorkPhone = cmcolhdr.PrimaryWorkPhone;
				PrimaryMobilePhone = _primaryMobilePhone = cmcolhdr.PrimaryMobilePhone;
				PrimaryEmail = _primaryEmail = cmcolhdr.PrimaryEmail;
				BusinessPhone = _businessPhone = cmcolhdr.BusinessPhone;
				OtherPhone = _otherPhone = cmcolhdr.OtherPhone;
				OtherPhoneDescrip = _otherPhoneDescrip = cmcolhdr.OtherPhoneDescrip;
				Store = _store = cmcolhdr.Store;
				ContractNumber = _contractNumber = cmcolhdr.ContractNumber;
				ProposalNumber = _proposalNumber = cmcolhdr.ProposalNumber;
				TransmittalNumber = _transmittalNumber = cmcolhdr.TransmittalNumber;
				RequestNumber = _requestNumber = cmcolhdr.RequestNumber;
				ProjectManager = _projectManager = cmcolhdr.ProjectManager;
				Salesperson = _salesperson = cmcolhdr.Salesperson;
				Estimator = _estimator = cmcolhdr.Estimator;
				Architect = _architect = cmcolhdr.Architect;
				ArchitectAddress1 = _architectAddress1 = cmcolhdr.ArchitectAddress1;
				ArchitectAddress2 = _architectAddress2 = cmcolhdr.ArchitectAddress2;
				ArchitectCity = _architectCity = cmcolhdr.ArchitectCity;
				ArchitectState = _architectState = cmcolhdr.ArchitectState;
				ArchitectZip = _architectZip = cmcolhdr.ArchitectZip;
				ArchitectPhone = _architectPhone = cmcolhdr.ArchitectPhone;
				SiteName = _siteName = cmcolhdr.SiteName;
				SiteAddress1 = _siteAddress1 = cmcolhdr.SiteAddress1;
				SiteAddress2 = _siteAddress2 = cmcolhdr.SiteAddress2;
				SiteCity = _siteCity = cmcolhdr.SiteCity;
				SiteState = _siteState = cmcolhdr.SiteState;
				SiteZip = _siteZip = cmcolhdr.SiteZip;
				SitePhone = _sitePhone = cmcolhdr.SitePhone;
				Description = _description = cmcolhdr.Description;
				WarrantyDate = _warrantyDate = cmcolhdr.WarrantyDate;
				WageReportDate = _wageReportDate = cmcolhdr.WageReportDate;
				CustSeqNum = _custSeqNum = cmcolhdr.CustSeqNum;
				Tele1 = _tele1 = cmcolhdr.Tele1;
				Tele1Ext = _tele1Ext = cmcolhdr.Tele1Ext;
				Tele2 = _tele2 = cmcolhdr.Tele2;
				WorkPhoneDesc = _workPhoneDesc = cmcolhdr.WorkPhoneDesc;
				MobilePhoneDesc = _mobilePhoneDesc = cmcolhdr.MobilePhoneDesc;
				BusPhoneDesc = _busPhoneDesc = cmcolhdr.BusPhoneDesc;
				// The audit values are copied as well, but an inserted copy does not send them.
				// After its Save succeeds, a successful Refresh replaces them with what the table
				// holds for the new row.
				InsertedBy = _insertedBy = cmcolhdr.InsertedBy;
				InsertedDateTime = _insertedDateTime = cmcolhdr.InsertedDateTime;
				LastChangedBy = _lastChangedBy = cmcolhdr.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = cmcolhdr.LastChangedDateTime;
				
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used by both Get overloads to build a record from the current row of an open reader. The
		/// reader must already be positioned on a row and must come from a BASE_QUERY-shaped
		/// SELECT, because Init reads fixed ordinals.
		/// </summary>
		internal CMCOLHDR(System.Data.SqlClient.SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}
		
		#endregion
		
		#region Init
		
		/// <summary>
		/// Loads the current reader row into both the properties and the snapshot fields, so right
		/// after Init no column counts as changed. It is called by the reader constructor and by
		/// Refresh, and reads each column by ordinal to match BASE_QUERY. GetInt32, GetString and
		/// GetByte on a SqlDataReader throw on a database NULL, so every column except the two read
		/// through SqlHelper.GetNullableDate must hold a value or the load fails.
		/// </summary>
		private void Init(System.Data.SqlClient.SqlDataReader rs)
		{
			CollectionID = _collectionID = rs.GetInt32(0);
			// Date columns come back as text and become Date values through Date.DateFromString;
			// ordinals 1, 3, 14 to 22, 63 and 64 follow this pattern.
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
			// Text columns pass through Utilities.EvalStringIgnoreTab before being stored, so the
			// property and snapshot hold the processed string, and Save later compares against
			// that processed value rather than the raw column text.
			CreatedBy = _createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(3));
			EditedBy = _editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			// ViewingRights and RelatedTable are single-byte columns read with GetByte;
			// RelatedTableID, read next, is a separate 32-bit column.
			ViewingRights = _viewingRights = rs.GetByte(5);
			RelatedTable = _relatedTable = rs.GetByte(6);
			RelatedTableID = _relatedTableID = rs.GetInt32(7);
			// The stored byte is converted to bool through Utilities.ConvertType, with false
			// passed as the second argument.
			Status = _status = Utilities.ConvertType<bool>(rs.GetByte(8), false);
			CollectionName = _collectionName = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			CollectionType = _collectionType = Utilities.EvalStringIgnoreTab(rs.GetString(10));
			Completed = _completed = Utilities.EvalStringIgnoreTab(rs.GetString(11));
			JobNumber = _jobNumber = Utilities.EvalStringIgnoreTab(rs.GetString(12));
			RelatedBidProSeqNum = _relatedBidProSeqNum = rs.GetInt32(13);
			EstimateDate = _estimateDate = Date.DateFromString(rs.GetString(14));
			StartDate = _startDate = Date.DateFromString(rs.GetString(15));
			CompleteDate = _completeDate = Date.DateFromString(rs.GetString(16));
			Date1 = _date1 = Date.DateFromString(rs.GetString(17));
			Date2 = _date2 = Date.DateFromString(rs.GetString(18));
			Date3 = _date3 = Date.DateFromString(rs.GetString(19));
			Date4 = _date4 = Date.DateFromString(rs.GetString(20));
			Date5 = _date5 = Date.DateFromString(rs.GetString(21));
			Date6 = _date6 = Date.DateFromString(rs.GetString(22));
			User1 = _user1 = Utilities.EvalStringIgnoreTab(rs.GetString(23));
			User2 = _user2 = Utilities.EvalStringIgnoreTab(rs.GetString(24));
			User3 = _user3 = Utilities.EvalStringIgnoreTab(rs.GetString(25));
			User4 = _user4 = Utilities.EvalStringIgnoreTab(rs.GetString(26));
			PrimaryContact = _primaryContact = Utilities.EvalStringIgnoreTab(rs.GetString(27));
			PrimaryBusiness = _primaryBusiness = Utilities.EvalStringIgnoreTab(rs.GetString(28));
			PrimaryAddress1 = _primaryAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(29));
			PrimaryAddress2 = _primaryAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(30));
			PrimaryCity = _primaryCity = Utilities.EvalStringIgnoreTab(rs.GetString(31));
			PrimaryState = _primaryState = Utilities.EvalStringIgnoreTab(rs.GetString(32));
			PrimaryZip = _primaryZip = Utilities.EvalStringIgnoreTab(rs.GetString(33));
			PrimaryWorkPhone = _primaryWorkPhone = Utilities.EvalStringIgnoreTab(rs.GetString(34));
			PrimaryMobilePhone = _primaryMobilePhone = Utilities.EvalStringIgnoreTab(rs.GetString(35));
			PrimaryEmail = _primaryEmail = Utilities.EvalStringIgnoreTab(rs.GetString(36));
			BusinessPhone = _businessPhone = Utilities.EvalStringIgnoreTab(rs.GetString(37));
			OtherPhone = _otherPhone = Utilities.EvalStringIgnoreTab(rs.GetString(38));
			OtherPhoneDescrip = _otherPhoneDescrip = Utilities.EvalStringIgnoreTab(rs.GetString(39));
			Store = _store = rs.GetInt32(40);
			ContractNumber = _contractNumber = Utilities.EvalStringIgnoreTab(rs.GetString(41));
			ProposalNumber = _proposalNumber = rs.GetInt32(42);
			TransmittalNumber = _transmittalNumber = rs.GetInt32(43);
			RequestNumber = _requestNumber = rs.GetInt32(44);
			ProjectManager = _projectManager = Utilities.EvalStringIgnoreTab(rs.GetString(45));
			Salesperson = _salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(46));
			Estimator = _estimator = Utilities.EvalStringIgnoreTab(rs.GetString(47));
			Architect = _architect = Utilities.EvalStringIgnoreTab(rs.GetString(48));
			ArchitectAddress1 = _architectAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(49));
			ArchitectAddress2 = _architectAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(50));
			ArchitectCity = _architectCity = Utilities.EvalStringIgnoreTab(rs.GetString(51));
			ArchitectState = _architectState = Utilities.EvalStringIgnoreTab(rs.GetString(52));
			ArchitectZip = _architectZip = Utilities.EvalStringIgnoreTab(rs.GetString(53));
			ArchitectPhone = _architectPhone = Utilities.EvalStringIgnoreTab(rs.GetString(54));
			SiteName = _siteName = Utilities.EvalStringIgnoreTab(rs.GetString(55));
			SiteAddress1 = _siteAddress1 = Utilities.EvalStringIgnoreTab(rs.GetString(56));
			SiteAddress2 = _siteAddress2 = Utilities.EvalStringIgnoreTab(rs.GetString(57));
			SiteCity = _siteCity = Utilities.EvalStringIgnoreTab(rs.GetString(58));
			SiteState = _siteState = Utilities.EvalStringIgnoreTab(rs.GetString(59));
			SiteZip = _siteZip = Utilities.EvalStringIgnoreTab(rs.GetString(60));
			SitePhone = _sitePhone = Utilities.EvalStringIgnoreTab(rs.GetString(61));
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(62));
			WarrantyDate = _warrantyDate = Date.DateFromString(rs.GetString(63));
			WageReportDate = _wageReportDate = Date.DateFromString(rs.GetString(64));
			CustSeqNum = _custSeqNum = rs.GetInt32(65);
			Tele1 = _tele1 = Utilities.EvalStringIgnoreTab(rs.GetString(66));
			Tele1Ext = _tele1Ext = Utilities.EvalStringIgnoreTab(rs.GetString(67));
			Tele2 = _tele2 = Utilities.EvalStringIgnoreTab(rs.GetString(68));
			WorkPhoneDesc = _workPhoneDesc = Utilities.EvalStringIgnoreTab(rs.GetString(69));
			MobilePhoneDesc = _mobilePhoneDesc = Utilities.EvalStringIgnoreTab(rs.GetString(70));
			BusPhoneDesc = _busPhoneDesc = Utilities.EvalStringIgnoreTab(rs.GetString(71));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(72));
			// Ordinals 73 and 75 are the only ones read through SqlHelper.GetNullableDate, filling
			// the DateTime? audit properties; ordinals 72 and 74 are read with GetString like the
			// other text columns.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 73);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(74));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 75);
		}
		
		/// <summary>
		/// Copies every column except CollectionID from another record into the current properties
		/// only, leaving the snapshot fields alone. Every merged value that differs from what was
		/// last loaded therefore counts as a change and goes into the next Save's UPDATE, while the
		/// key, and so the target row, stays the same. LastChangedDateTime is merged too, so the
		/// source's timestamp decides whether the next UPDATE's WHERE clause matches.
		/// </summary>
		public void Merge(CMCOLHDR cmcolhdr)
		{
			if (cmcolhdr != null)
			{
				DateCreated = cmcolhdr.DateCreated;
				CreatedBy = cmcolhdr.CreatedBy;
				DateEdited = cmcolhdr.DateEdited;
				EditedBy = cmcolhdr.EditedBy;
				ViewingRights = cmcolhdr.ViewingRights;
				RelatedTable = cmcolhdr.RelatedTable;
				RelatedTableID = cmcolhdr.RelatedTableID;
				Status = cmcolhdr.Status;
				CollectionName = cmcolhdr.CollectionName;
				CollectionType = cmcolhdr.CollectionType;
				Completed = cmcolhdr.Completed;
				JobNumber = cmcolhdr.JobNumber;
				RelatedBidProSeqNum = cmcolhdr.RelatedBidProSeqNum;
				EstimateDate = cmcolhdr.EstimateDate;
				StartDate = cmcolhdr.StartDate;
				CompleteDate = cmcolhdr.CompleteDate;
				Date1 = cmcolhdr.Date1;
				Date2 = cmcolhdr.Date2;
				Date3 = cmcolhdr.Date3;
				Date4 = cmcolhdr.Date4;
				Date5 = cmcolhdr.Date5;
				Date6 = cmcolhdr.Date6;
				User1 = cmcolhdr.User1;
				User2 = cmcolhdr.User2;
				User3 = cmcolhdr.User3;
				User4 = cmcolhdr.User4;
				PrimaryContact = cmcolhdr.PrimaryContact;
				PrimaryBusiness = cmcolhdr.PrimaryBusiness;
				PrimaryAddress1 = cmcolhdr.PrimaryAddress1;
				PrimaryAddress2 = cmcolhdr.PrimaryAddress2;
				PrimaryCity = cmcolhdr.PrimaryCity;
				PrimaryState = cmcolhdr.PrimaryState;
				PrimaryZip = cmcolhdr.PrimaryZip;
				PrimaryWorkPhone = cmcolhdr.PrimaryWorkPhone;
				PrimaryMobilePhone = cmcolhdr.PrimaryMobilePhone;
				PrimaryEmail = cmcolhdr.PrimaryEmail;
				BusinessPhone = cmcolhdr.BusinessPhone;
				OtherPhone = cmcolhdr.OtherPhone;
				OtherPhoneDescrip = cmcolhdr.OtherPhoneDescrip;
				Store = cmcolhdr.Store;
				ContractNumber = cmcolhdr.ContractNumber;
				ProposalNumber = cmcolhdr.ProposalNumber;
				TransmittalNumber = cmcolhdr.TransmittalNumber;
				RequestNumber = cmcolhdr.RequestNumber;
				ProjectManager = cmcolhdr.ProjectManager;
				Salesperson = cmcolhdr.Salesperson;
				Estimator = cmcolhdr.Estimator;
				Architect = cmcolhdr.Architect;
				ArchitectAddress1 = cmcolhdr.ArchitectAddress1;
				ArchitectAddress2 = cmcolhdr.ArchitectAddress2;
				ArchitectCity = cmcolhdr.ArchitectCity;
				ArchitectState = cmcolhdr.ArchitectState;
				ArchitectZip = cmcolhdr.ArchitectZip;
				ArchitectPhone = cmcolhdr.ArchitectPhone;
				SiteName = cmcolhdr.SiteName;
				SiteAddress1 = cmcolhdr.SiteAddress1;
				SiteAddress2 = cmcolhdr.SiteAddress2;
				SiteCity = cmcolhdr.SiteCity;
				SiteState = cmcolhdr.SiteState;
				SiteZip = cmcolhdr.SiteZip;
				SitePhone = cmcolhdr.SitePhone;
				Description = cmcolhdr.Description;
				WarrantyDate = cmcolhdr.WarrantyDate;
				WageReportDate = cmcolhdr.WageReportDate;
				CustSeqNum = cmcolhdr.CustSeqNum;
				Tele1 = cmcolhdr.Tele1;
				Tele1Ext = cmcolhdr.Tele1Ext;
				Tele2 = cmcolhdr.Tele2;
				WorkPhoneDesc = cmcolhdr.WorkPhoneDesc;
				MobilePhoneDesc = cmcolhdr.MobilePhoneDesc;
				BusPhoneDesc = cmcolhdr.BusPhoneDesc;
				InsertedBy = cmcolhdr.InsertedBy;
				InsertedDateTime = cmcolhdr.InsertedDateTime;
				LastChangedBy = cmcolhdr.LastChangedBy;
				LastChangedDateTime = cmcolhdr.LastChangedDateTime;
			}
			
			// Runs even when cmcolhdr is null, unlike the copy constructor, which skips AddOnInit
			// for a null source.
			AddOnInit(false);
		}
		
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The key can be set only inside this assembly: Save assigns it from the generated
		/// identity on insert, and Delete resets it to 0. A value of 0 means unsaved, and Equals,
		/// GetHashCode and ExistsInDatabase all depend on it.
		/// </summary>
		public int CollectionID { get; internal set; }
		/// <summary>
		/// The public properties carry the current, possibly edited values. Their setters do no
		/// validation or change tracking; that is left to the comparison against the snapshot
		/// fields inside Save.
		/// </summary>
		public Date DateCreated { get; set; }
		public string CreatedBy { get; set; }
		public Date DateEdited { get; set; }
		public string EditedBy { get; set; }
		public byte ViewingRights { get; set; }
		public byte RelatedTable { get; set; }
		public int RelatedTableID { get; set; }
		public bool Status { get; set; }
		public string CollectionName { get; set; }
		public string CollectionType { get; set; }
		public string Completed { get; set; }
		public string JobNumber { get; set; }
		public int RelatedBidProSeqNum { get; set; }
		public Date EstimateDate { get; set; }
		public Date StartDate { get; set; }
		public Date CompleteDate { get; set; }
		public Date Date1 { get; set; }
		public Date Date2 { get; set; }
		public Date Date3 { get; set; }
		public Date Date4 { get; set; }
		public Date Date5 { get; set; }
		public Date Date6 { get; set; }
		public string User1 { get; set; }
		public string User2 { get; set; }
		public string User3 { get; set; }
		public string User4 { get; set; }
		public string PrimaryContact { get; set; }
		public string PrimaryBusiness { get; set; }
		public string PrimaryAddress1 { get; set; }
		public string PrimaryAddress2 { get; set; }
		public string PrimaryCity { get; set; }
		public string PrimaryState { get; set; }
		public string PrimaryZip { get; set; }
		public string PrimaryWorkPhone { get; set; }
		public string PrimaryMobilePhone { get; set; }
		public string PrimaryEmail { get; set; }
		public string BusinessPhone { get; set; }
		public string OtherPhone { get; set; }
		public string OtherPhoneDescrip { get; set; }
		public int Store { get; set; }
		public string ContractNumber { get; set; }
		public int ProposalNumber { get; set; }
		public int TransmittalNumber { get; set; }
		public int RequestNumber { get; set; }
		public string ProjectManager { get; set; }
		public string Salesperson { get; set; }
		public string Estimator { get; set; }
		public string Architect { get; set; }
		public string ArchitectAddress1 { get; set; }
		public string ArchitectAddress2 { get; set; }
		public string ArchitectCity { get; set; }
		public string ArchitectState { get; set; }
		public string ArchitectZip { get; set; }
		public string ArchitectPhone { get; set; }
		public string SiteName { get; set; }
		public string SiteAddress1 { get; set; }
		public string SiteAddress2 { get; set; }
		public string SiteCity { get; set; }
		public string SiteState { get; set; }
		public string SiteZip { get; set; }
		public string SitePhone { get; set; }
		public string Description { get; set; }
		public Date WarrantyDate { get; set; }
		public Date WageReportDate { get; set; }
		public int CustSeqNum { get; set; }
		public string Tele1 { get; set; }
		public string Tele1Ext { get; set; }
		public string Tele2 { get; set; }
		public string WorkPhoneDesc { get; set; }
		public string MobilePhoneDesc { get; set; }
		public string BusPhoneDesc { get; set; }
		/// <summary>
		/// The audit properties have internal setters. They are filled from the database by Init,
		/// copied by the copy constructor and Merge, and cleared by Delete.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion
		
		#region Inheritable Properties
		
		/// <summary>
		/// Any nonzero key counts as stored. This flag alone chooses between the UPDATE and INSERT
		/// branches of Save and decides whether PreSave sets the created stamps.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return (CollectionID != 0); }
		}
		
		/// <summary>
		/// Always the inverse of ExistsInDatabase, so a record with key 0 is an insert.
		/// </summary>
		public override bool IsInsert
		{
			get { return (!ExistsInDatabase); }
		}
		
		/// <summary>
		/// Built from the key alone, so it changes when Save assigns an identity or Delete resets
		/// the key.
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				// The identity is just the key as text, for example "0" for an unsaved record.
				return CollectionID.ToString();
			}
		}
		
		/// <summary>
		/// Returns the table name for every instance, whatever its contents.
		/// </summary>
		public override string DefaultFriendlyName
		{
			get { return (TABLE); }
		}
		
		#endregion
		
		#region Inheritable Methods
		
		/// <summary>
		/// Writes the record and returns an OperationResponseList holding the validation and SQL
		/// results. The steps run in order: PreSave stamping, then validation unless skipValidation
		/// is set, then SQL only if no error is recorded, then Refresh on success and PostSave. A
		/// validation error therefore stops the SQL and also skips PostSave. Any exception is
		/// logged and added to the returned list instead of being thrown, so callers inspect the
		/// list rather than catch.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			// Created inside each branch so it records the right ModelOperation. It stays null
			// only if something fails before a branch starts, a case the catch block handles.
			OperationResponseList operationResponseList = null;
			IDataValidator validation = null;
			
			try
			{
				// The command comes from DbLogon.SqlCommand and is disposed when the using block
				// ends. Parameters build up on it while the statement text is assembled, so each
				// text fragment and its parameter must be added together.
				using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
				{
					// ExistsInDatabase is read before PreSave runs, so the key at entry fixes the
					// branch; PreSave then checks the same flag to decide whether to set the
					// created stamps.
					if (this.ExistsInDatabase)
					{
						#region Update
						
						operationResponseList = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						// PreSave stamps EditedBy and DateEdited before validation and before the
						// change comparison. The validator therefore sees the stamped values, and
						// the stamps usually join the SET list. The stamps stay on the properties
						// even if validation then fails; ResetFromCached can restore them.
						PreSave(operationResponseList, skipValidation);
						
						if (!skipValidation)
						{
							validation = GetDataValidator();
							// Validation runs for the Update operation and its result is stored on
							// the list. Any error it reports makes IsError true and skips all SQL
							// below.
							operationResponseList.Validation = validation.Validate(ModelOperation.Update);
						}
						
						if (!operationResponseList.IsError)
						{
							// first starts true to mean no column has been written yet, so the
							// first SET fragment gets no leading comma. After the first column it
							// is false, and each later fragment is prefixed with ",". Example:
							// with two changes the text becomes "SET [A]=@A,[B]=@B".
							bool first = true;
							// anyUpdates records whether at least one SET fragment was written.
							// Without that check, an unchanged record would produce "UPDATE ...
							// SET  WHERE ...", which is not valid SQL.
							bool anyUpdates = false;
							
							// Each block below compares a property with its snapshot field and,
							// only when they differ, appends one fragment and adds its parameter.
							// Fragments follow the order of these blocks, not the order of the
							// edits. Example: if PreSave's stamps differ from the stored ones and
							// a caller changed CollectionName, the text becomes "UPDATE
							// [dbo].[CMCOLHDR] SET
							// [DateEdited]=@DateEdited,[EditedBy]=@EditedBy,[CollectionName]=@CollectionName"
							// before the WHERE is added.
							command.CommandText = "UPDATE [dbo].[CMCOLHDR] SET ";
							
							// Date values are compared with != and, when different, handed to
							// SqlHelper.AddWithValue with no SQL type or length, unlike the string
							// columns.
							if (DateCreated != _dateCreated)
							{
								command.CommandText += (first ? "" : ",") + "[DateCreated]=@DateCreated";
								SqlHelper.AddWithValue(command, "@DateCreated", this.DateCreated);
								anyUpdates = true;
								first = false;
							}
							if (CreatedBy != _createdBy)
							{
								command.CommandText += (first ? "" : ",") + "[CreatedBy]=@CreatedBy";
								// String columns are sent as VarChar with the length from their
								// _SIZE constant, after passing through
								// AbstractBaseModel.EvalSqlString. The INSERT branch makes the
								// same call with the same flags, so a change to one should be
								// mirrored in the other.
								SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
								anyUpdates = true;
								first = false;
							}
							if (DateEdited != _dateEdited)
							{
								command.CommandText += (first ? "" : ",") + "[DateEdited]=@DateEdited";
								SqlHelper.AddWithValue(command, "@DateEdited", this.DateEdited);
								anyUpdates = true;
								first = false;
							}
							if (EditedBy != _editedBy)
							{
								command.CommandText += (first ? "" : ",") + "[EditedBy]=@EditedBy";
								SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
								anyUpdates = true;
								first = false;
							}
							// Byte and int columns go in as plain values. Since != compares
							// numbers here, setting a property back to its loaded value removes it
							// from the SET list.
							if (ViewingRights != _viewingRights)
							{
								command.CommandText += (first ? "" : ",") + "[ViewingRights]=@ViewingRights";
								SqlHelper.AddWithValue(command, "@ViewingRights", this.ViewingRights);
								anyUpdates = true;
								first = false;
							}
							if (RelatedTable != _relatedTable)
							{
								command.CommandText += (first ? "" : ",") + "[RelatedTable]=@RelatedTable";
								SqlHelper.AddWithValue(command, "@RelatedTable", this.RelatedTable);
								anyUpdates = true;
								first = false;
							}
							if (RelatedTableID != _relatedTableID)
							{
								command.CommandText += (first ? "" : ",") + "[RelatedTableID]=@RelatedTableID";
								SqlHelper.AddWithValue(command, "@RelatedTableID", this.RelatedTableID);
								anyUpdates = true;
								first = false;
							}
							// Status is compared and sent as a bool, while Init reads the column
							// as a byte.
							if (Status != _status)
							{
								command.CommandText += (first ? "" : ",") + "[Status]=@Status";
								SqlHelper.AddWithValue(command, "@Status", this.Status);
								anyUpdates = true;
								first = false;
							}
							if (CollectionName != _collectionName)
							{
								command.CommandText += (first ? "" : ",") + "[CollectionName]=@CollectionName";
								SqlHelper.AddWithValue(command, "@CollectionName", SqlDbType.VarChar, COLLECTIONNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CollectionName));
								anyUpdates = true;
								first = false;
							}
							if (CollectionType != _collectionType)
							{
								command.CommandText += (first ? "" : ",") + "[CollectionType]=@CollectionType";
								SqlHelper.AddWithValue(command, "@CollectionType", SqlDbType.VarChar, COLLECTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CollectionType));
								anyUpdates = true;
								first = false;
							}
							if (Completed != _completed)
							{
								command.CommandText += (first ? "" : ",") + "[Completed]=@Completed";
								SqlHelper.AddWithValue(command, "@Completed", SqlDbType.VarChar, COMPLETED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Completed));
								anyUpdates = true;
								first = false;
							}
							if (JobNumber != _jobNumber)
							{
								command.CommandText += (first ? "" : ",") + "[JobNumber]=@JobNumber";
								SqlHelper.AddWithValue(command, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JobNumber));
								anyUpdates = true;
								first = false;
							}
							if (RelatedBidProSeqNum != _relatedBidProSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[RelatedBidProSeqNum]=@RelatedBidProSeqNum";
								SqlHelper.AddWithValue(command, "@RelatedBidProSeqNum", this.RelatedBidProSeqNum);
								anyUpdates = true;
								first = false;
							}
							if (EstimateDate != _estimateDate)
							{
								command.CommandText += (first ? "" : ",") + "[EstimateDate]=@EstimateDate";
								SqlHelper.AddWithValue(command, "@EstimateDate", this.EstimateDate);
								anyUpdates = true;
								first = false;
							}
							if (StartDate != _startDate)
							{
								command.CommandText += (first ? "" : ",") + "[StartDate]=@StartDate";
								SqlHelper.AddWithValue(command, "@StartDate", this.StartDate);
								anyUpdates = true;
								first = false;
							}
							if (CompleteDate != _completeDate)
							{
								command.CommandText += (first ? "" : ",") + "[CompleteDate]=@CompleteDate";
								SqlHelper.AddWithValue(command, "@CompleteDate", this.CompleteDate);
								anyUpdates = true;
								first = false;
							}
							if (Date1 != _date1)
							{
								command.CommandText += (first ? "" : ",") + "[Date1]=@Date1";
								SqlHelper.AddWithValue(command, "@Date1", this.Date1);
								anyUpdates = true;
								first = false;
							}
							if (Date2 != _date2)
							{
								command.CommandText += (first ? "" : ",") + "[Date2]=@Date2";
								SqlHelper.AddWithValue(command, "@Date2", this.Date2);
								anyUpdates = true;
								first = false;
							}
							if (Date3 != _date3)
							{
								command.CommandText += (first ? "" : ",") + "[Date3]=@Date3";
								SqlHelper.AddWithValue(command, "@Date3", this.Date3);
								anyUpdates = true;
								first = false;
							}
							if (Date4 != _date4)
							{
								command.CommandText += (first ? "" : ",") + "[Date4]=@Date4";
								SqlHelper.AddWithValue(command, "@Date4", this.Date4);
								anyUpdates = true;
								first = false;
							}
							if (Date5 != _date5)
							{
								command.CommandText += (first ? "" : ",") + "[Date5]=@Date5";
								SqlHelper.AddWithValue(command, "@Date5", this.Date5);
								anyUpdates = true;
								first = false;
							}
							if (Date6 != _date6)
							{
								command.CommandText += (first ? "" : ",") + "[Date6]=@Date6";
								SqlHelper.AddWithValue(command, "@Date6", this.Date6);
								anyUpdates = true;
								first = false;
							}
							if (User1 != _user1)
							{
								command.CommandText += (first ? "" : ",") + "[User1]=@User1";
								SqlHelper.AddWithValue(command, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
								anyUpdates = true;
								first = false;
							}
							if (User2 != _user2)
							{
								command.CommandText += (first ? "" : ",") + "[User2]=@User2";
								SqlHelper.AddWithValue(command, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
								anyUpdates = true;
								first = false;
							}
							if (User3 != _user3)
							{
								command.CommandText += (first ? "" : ",") + "[User3]=@User3";
								SqlHelper.AddWithValue(command, "@User3", SqlDbType.VarChar, USER3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User3));
								anyUpdates = true;
								first = false;
							}
							if (User4 != _user4)
							{
								command.CommandText += (first ? "" : ",") + "[User4]=@User4";
								SqlHelper.AddWithValue(command, "@User4", SqlDbType.VarChar, USER4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User4));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryContact != _primaryContact)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryContact]=@PrimaryContact";
								SqlHelper.AddWithValue(command, "@PrimaryContact", SqlDbType.VarChar, PRIMARYCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryContact));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryBusiness != _primaryBusiness)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryBusiness]=@PrimaryBusiness";
								SqlHelper.AddWithValue(command, "@PrimaryBusiness", SqlDbType.VarChar, PRIMARYBUSINESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryBusiness));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryAddress1 != _primaryAddress1)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryAddress1]=@PrimaryAddress1";
								SqlHelper.AddWithValue(command, "@PrimaryAddress1", SqlDbType.VarChar, PRIMARYADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryAddress1));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryAddress2 != _primaryAddress2)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryAddress2]=@PrimaryAddress2";
								SqlHelper.AddWithValue(command, "@PrimaryAddress2", SqlDbType.VarChar, PRIMARYADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryAddress2));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryCity != _primaryCity)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryCity]=@PrimaryCity";
								SqlHelper.AddWithValue(command, "@PrimaryCity", SqlDbType.VarChar, PRIMARYCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryCity));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryState != _primaryState)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryState]=@PrimaryState";
								SqlHelper.AddWithValue(command, "@PrimaryState", SqlDbType.VarChar, PRIMARYSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryState));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryZip != _primaryZip)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryZip]=@PrimaryZip";
								SqlHelper.AddWithValue(command, "@PrimaryZip", SqlDbType.VarChar, PRIMARYZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryZip));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryWorkPhone != _primaryWorkPhone)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryWorkPhone]=@PrimaryWorkPhone";
								SqlHelper.AddWithValue(command, "@PrimaryWorkPhone", SqlDbType.VarChar, PRIMARYWORKPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryWorkPhone));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryMobilePhone != _primaryMobilePhone)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryMobilePhone]=@PrimaryMobilePhone";
								SqlHelper.AddWithValue(command, "@PrimaryMobilePhone", SqlDbType.VarChar, PRIMARYMOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryMobilePhone));
								anyUpdates = true;
								first = false;
							}
							if (PrimaryEmail != _primaryEmail)
							{
								command.CommandText += (first ? "" : ",") + "[PrimaryEmail]=@PrimaryEmail";
								SqlHelper.AddWithValue(command, "@PrimaryEmail", SqlDbType.VarChar, PRIMARYEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryEmail));
								anyUpdates = true;
								first = false;
							}
							if (BusinessPhone != _businessPhone)
							{
								command.CommandText += (first ? "" : ",") + "[BusinessPhone]=@BusinessPhone";
								SqlHelper.AddWithValue(command, "@BusinessPhone", SqlDbType.VarChar, BUSINESSPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BusinessPhone));
								anyUpdates = true;
								first = false;
							}
							if (OtherPhone != _otherPhone)
							{
								command.CommandText += (first ? "" : ",") + "[OtherPhone]=@OtherPhone";
								SqlHelper.AddWithValue(command, "@OtherPhone", SqlDbType.VarChar, OTHERPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhone));
								anyUpdates = true;
								first = false;
							}
							if (OtherPhoneDescrip != _otherPhoneDescrip)
							{
								command.CommandText += (first ? "" : ",") + "[OtherPhoneDescrip]=@OtherPhoneDescrip";
								SqlHelper.AddWithValue(command, "@OtherPhoneDescrip", SqlDbType.VarChar, OTHERPHONEDESCRIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhoneDescrip));
								anyUpdates = true;
								first = false;
							}
							if (Store != _store)
							{
								command.CommandText += (first ? "" : ",") + "[Store]=@Store";
								SqlHelper.AddWithValue(command, "@Store", this.Store);
								anyUpdates = true;
								first = false;
							}
							if (ContractNumber != _contractNumber)
							{
								command.CommandText += (first ? "" : ",") + "[ContractNumber]=@ContractNumber";
								SqlHelper.AddWithValue(command, "@ContractNumber", SqlDbType.VarChar, CONTRACTNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ContractNumber));
								anyUpdates = true;
								first = false;
							}
							if (ProposalNumber != _proposalNumber)
							{
								command.CommandText += (first ? "" : ",") + "[ProposalNumber]=@ProposalNumber";
								SqlHelper.AddWithValue(command, "@ProposalNumber", this.ProposalNumber);
								anyUpdates = true;
								first = false;
							}
							if (TransmittalNumber != _transmittalNumber)
							{
								command.CommandText += (first ? "" : ",") + "[TransmittalNumber]=@TransmittalNumber";
								SqlHelper.AddWithValue(command, "@TransmittalNumber", this.TransmittalNumber);
								anyUpdates = true;
								first = false;
							}
							if (RequestNumber != _requestNumber)
							{
								command.CommandText += (first ? "" : ",") + "[RequestNumber]=@RequestNumber";
								SqlHelper.AddWithValue(command, "@RequestNumber", this.RequestNumber);
								anyUpdates = true;
								first = false;
							}
							if (ProjectManager != _projectManager)
							{
								command.CommandText += (first ? "" : ",") + "[ProjectManager]=@ProjectManager";
								SqlHelper.AddWithValue(command, "@ProjectManager", SqlDbType.VarChar, PROJECTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectManager));
								anyUpdates = true;
								first = false;
							}
							if (Salesperson != _salesperson)
							{
								command.CommandText += (first ? "" : ",") + "[Salesperson]=@Salesperson";
								SqlHelper.AddWithValue(command, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesperson));
								anyUpdates = true;
								first = false;
							}
							if (Estimator != _estimator)
							{
								command.CommandText += (first ? "" : ",") + "[Estimator]=@Estimator";
								SqlHelper.AddWithValue(command, "@Estimator", SqlDbType.VarChar, ESTIMATOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Estimator));
								anyUpdates = true;
								first = false;
							}
							if (Architect != _architect)
							{
								command.CommandText += (first ? "" : ",") + "[Architect]=@Architect";
								SqlHelper.AddWithValue(command, "@Architect", SqlDbType.VarChar, ARCHITECT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Architect));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectAddress1 != _architectAddress1)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectAddress1]=@ArchitectAddress1";
								SqlHelper.AddWithValue(command, "@ArchitectAddress1", SqlDbType.VarChar, ARCHITECTADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectAddress1));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectAddress2 != _architectAddress2)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectAddress2]=@ArchitectAddress2";
								SqlHelper.AddWithValue(command, "@ArchitectAddress2", SqlDbType.VarChar, ARCHITECTADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectAddress2));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectCity != _architectCity)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectCity]=@ArchitectCity";
								SqlHelper.AddWithValue(command, "@ArchitectCity", SqlDbType.VarChar, ARCHITECTCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectCity));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectState != _architectState)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectState]=@ArchitectState";
								SqlHelper.AddWithValue(command, "@ArchitectState", SqlDbType.VarChar, ARCHITECTSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectState));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectZip != _architectZip)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectZip]=@ArchitectZip";
								SqlHelper.AddWithValue(command, "@ArchitectZip", SqlDbType.VarChar, ARCHITECTZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectZip));
								anyUpdates = true;
								first = false;
							}
							if (ArchitectPhone != _architectPhone)
							{
								command.CommandText += (first ? "" : ",") + "[ArchitectPhone]=@ArchitectPhone";
								SqlHelper.AddWithValue(command, "@ArchitectPhone", SqlDbType.VarChar, ARCHITECTPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectPhone));
								anyUpdates = true;
								first = false;
							}
							if (SiteName != _siteName)
							{
								command.CommandText += (first ? "" : ",") + "[SiteName]=@SiteName";
								SqlHelper.AddWithValue(command, "@SiteName", SqlDbType.VarChar, SITENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteName));
								anyUpdates = true;
								first = false;
							}
							if (SiteAddress1 != _siteAddress1)
							{
								command.CommandText += (first ? "" : ",") + "[SiteAddress1]=@SiteAddress1";
								SqlHelper.AddWithValue(command, "@SiteAddress1", SqlDbType.VarChar, SITEADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteAddress1));
								anyUpdates = true;
								first = false;
							}
							if (SiteAddress2 != _siteAddress2)
							{
								command.CommandText += (first ? "" : ",") + "[SiteAddress2]=@SiteAddress2";
								SqlHelper.AddWithValue(command, "@SiteAddress2", SqlDbType.VarChar, SITEADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteAddress2));
								anyUpdates = true;
								first = false;
							}
							if (SiteCity != _siteCity)
							{
								command.CommandText += (first ? "" : ",") + "[SiteCity]=@SiteCity";
								SqlHelper.AddWithValue(command, "@SiteCity", SqlDbType.VarChar, SITECITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteCity));
								anyUpdates = true;
								first = false;
							}
							if (SiteState != _siteState)
							{
								command.CommandText += (first ? "" : ",") + "[SiteState]=@SiteState";
								SqlHelper.AddWithValue(command, "@SiteState", SqlDbType.VarChar, SITESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteState));
								anyUpdates = true;
								first = false;
							}
							if (SiteZip != _siteZip)
							{
								command.CommandText += (first ? "" : ",") + "[SiteZip]=@SiteZip";
								SqlHelper.AddWithValue(command, "@SiteZip", SqlDbType.VarChar, SITEZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteZip));
								anyUpdates = true;
								first = false;
							}
							if (SitePhone != _sitePhone)
							{
								command.CommandText += (first ? "" : ",") + "[SitePhone]=@SitePhone";
								SqlHelper.AddWithValue(command, "@SitePhone", SqlDbType.VarChar, SITEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SitePhone));
								anyUpdates = true;
								first = false;
							}
							if (Description != _description)
							{
								command.CommandText += (first ? "" : ",") + "[Description]=@Description";
								SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
								anyUpdates = true;
								first = false;
							}
							if (WarrantyDate != _warrantyDate)
							{
								command.CommandText += (first ? "" : ",") + "[WarrantyDate]=@WarrantyDate";
								SqlHelper.AddWithValue(command, "@WarrantyDate", this.WarrantyDate);
								anyUpdates = true;
								first = false;
							}
							if (WageReportDate != _wageReportDate)
							{
								command.CommandText += (first ? "" : ",") + "[WageReportDate]=@WageReportDate";
								SqlHelper.AddWithValue(command, "@WageReportDate", this.WageReportDate);
								anyUpdates = true;
								first = false;
							}
							if (CustSeqNum != _custSeqNum)
							{
								command.CommandText += (first ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
								SqlHelper.AddWithValue(command, "@CustSeqNum", this.CustSeqNum);
								anyUpdates = true;
								first = false;
							}
							if (Tele1 != _tele1)
							{
								command.CommandText += (first ? "" : ",") + "[Tele1]=@Tele1";
								SqlHelper.AddWithValue(command, "@Tele1", SqlDbType.VarChar, TELE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele1));
								anyUpdates = true;
								first = false;
							}
							if (Tele1Ext != _tele1Ext)
							{
								command.CommandText += (first ? "" : ",") + "[Tele1Ext]=@Tele1Ext";
								SqlHelper.AddWithValue(command, "@Tele1Ext", SqlDbType.VarChar, TELE1EXT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele1Ext));
								anyUpdates = true;
								first = false;
							}
							if (Tele2 != _tele2)
							{
								command.CommandText += (first ? "" : ",") + "[Tele2]=@Tele2";
								SqlHelper.AddWithValue(command, "@Tele2", SqlDbType.VarChar, TELE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele2));
								anyUpdates = true;
								first = false;
							}
							if (WorkPhoneDesc != _workPhoneDesc)
							{
								command.CommandText += (first ? "" : ",") + "[WorkPhoneDesc]=@WorkPhoneDesc";
								SqlHelper.AddWithValue(command, "@WorkPhoneDesc", SqlDbType.VarChar, WORKPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WorkPhoneDesc));
								anyUpdates = true;
								first = false;
							}
							if (MobilePhoneDesc != _mobilePhoneDesc)
							{
								command.CommandText += (first ? "" : ",") + "[MobilePhoneDesc]=@MobilePhoneDesc";
								SqlHelper.AddWithValue(command, "@MobilePhoneDesc", SqlDbType.VarChar, MOBILEPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhoneDesc));
								anyUpdates = true;
								first = false;
							}
							// BusPhoneDesc is the last tracked column. CollectionID and the four
							// audit columns have no block here, so changing their properties never
							// reaches this UPDATE.
							if (BusPhoneDesc != _busPhoneDesc)
							{
								command.CommandText += (first ? "" : ",") + "[BusPhoneDesc]=@BusPhoneDesc";
								SqlHelper.AddWithValue(command, "@BusPhoneDesc", SqlDbType.VarChar, BUSPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BusPhoneDesc));
								anyUpdates = true;
								first = false;
							}
							
							// The key picks the row. The trailing space is needed because both
							// fragments below begin with "AND" and have no leading space.
							command.CommandText += " WHERE [CollectionID]=@CollectionID ";
							SqlHelper.AddWithValue(command, "@CollectionID", this.CollectionID);
							
							// Optimistic concurrency check: the row matches only if its
							// LastChangedDateTime still equals the value this object holds, null
							// included, and Save never sends that column itself. If another writer
							// has changed it since this record was loaded, no row matches and the
							// update affects nothing.
							if (!LastChangedDateTime.HasValue)
							{
							  // SQL "=" never matches NULL, so an unset timestamp needs IS NULL
							  // rather than a parameter comparison.
							  command.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
							  command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
							  SqlHelper.AddWithValue(command, "@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							
							// When no column changed, the statement is never executed and Refresh
							// is skipped, but PostSave still runs below and the list holds no
							// "Save" result.
							if (anyUpdates)
							{
								// The helper's SqlResponse is added to the list under the name
								// "Save", where callers look for the database outcome.
								SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								operationResponseList.AddResult("Save", sqlResponse);
								
								if (!sqlResponse.IsError)
								{
									// Reloading resets every property and snapshot field from the
									// stored row. The next Save then starts from a fresh baseline
									// and compares against the LastChangedDateTime the database
									// now holds.
									Refresh();
								}
							}
							
							// PostSave runs after the SQL step whether or not the SQL succeeded,
							// as long as validation passed.
							PostSave(operationResponseList, skipValidation);
						}
						#endregion

					}
					else
					{
						#region Insert
						
						operationResponseList = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						// For a new record PreSave also copies the edit stamps into CreatedBy and
						// DateCreated, so all four stamp columns in the INSERT carry the same user
						// and date.
						PreSave(operationResponseList, skipValidation);
						
						if (!skipValidation)
						{
							validation = GetDataValidator();
							// Validation runs for the Insert operation; an error it reports keeps
							// the INSERT, Refresh and PostSave from running.
							operationResponseList.Validation = validation.Validate(ModelOperation.Insert);
						}
						
						if (!operationResponseList.IsError)
						{
							// Lists every column except CollectionID and the four audit columns,
							// 71 in all, in the same order as the parameters added below; the
							// database generates CollectionID. Every listed column is sent, so the
							// INSERT does not depend on the snapshot fields.
							command.CommandText = "INSERT INTO [dbo].[CMCOLHDR] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[CollectionName],[CollectionType],[Completed],[JobNumber],[RelatedBidProSeqNum],[EstimateDate],[StartDate],[CompleteDate],[Date1],[Date2],[Date3],[Date4],[Date5],[Date6],[User1],[User2],[User3],[User4],[PrimaryContact],[PrimaryBusiness],[PrimaryAddress1],[PrimaryAddress2],[PrimaryCity],[PrimaryState],[PrimaryZip],[PrimaryWorkPhone],[PrimaryMobilePhone],[PrimaryEmail],[BusinessPhone],[OtherPhone],[OtherPhoneDescrip],[Store],[ContractNumber],[ProposalNumber],[TransmittalNumber],[RequestNumber],[ProjectManager],[Salesperson],[Estimator],[Architect],[ArchitectAddress1],[ArchitectAddress2],[ArchitectCity],[ArchitectState],[ArchitectZip],[ArchitectPhone],[SiteName],[SiteAddress1],[SiteAddress2],[SiteCity],[SiteState],[SiteZip],[SitePhone],[Description],[WarrantyDate],[WageReportDate],[CustSeqNum],[Tele1],[Tele1Ext],[Tele2],[WorkPhoneDesc],[MobilePhoneDesc],[BusPhoneDesc]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@CollectionName,@CollectionType,@Completed,@JobNumber,@RelatedBidProSeqNum,@EstimateDate,@StartDate,@CompleteDate,@Date1,@Date2,@Date3,@Date4,@Date5,@Date6,@User1,@User2,@User3,@User4,@PrimaryContact,@PrimaryBusiness,@PrimaryAddress1,@PrimaryAddress2,@PrimaryCity,@PrimaryState,@PrimaryZip,@PrimaryWorkPhone,@PrimaryMobilePhone,@PrimaryEmail,@BusinessPhone,@OtherPhone,@OtherPhoneDescrip,@Store,@ContractNumber,@ProposalNumber,@TransmittalNumber,@RequestNumber,@ProjectManager,@Salesperson,@Estimator,@Architect,@ArchitectAddress1,@ArchitectAddress2,@ArchitectCity,@ArchitectState,@ArchitectZip,@ArchitectPhone,@SiteName,@SiteAddress1,@SiteAddress2,@SiteCity,@SiteState,@SiteZip,@SitePhone,@Description,@WarrantyDate,@WageReportDate,@CustSeqNum,@Tele1,@Tele1Ext,@Tele2,@WorkPhoneDesc,@MobilePhoneDesc,@BusPhoneDesc)";
							// Parameters are added in the same pattern as the UPDATE branch: dates
							// and numbers without type or length, strings as VarChar with their
							// _SIZE constants after AbstractBaseModel.EvalSqlString.
							SqlHelper.AddWithValue(command, "@DateCreated", this.DateCreated);
							SqlHelper.AddWithValue(command, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
							SqlHelper.AddWithValue(command, "@DateEdited", this.DateEdited);
							SqlHelper.AddWithValue(command, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
							SqlHelper.AddWithValue(command, "@ViewingRights", this.ViewingRights);
							SqlHelper.AddWithValue(command, "@RelatedTable", this.RelatedTable);
							SqlHelper.AddWithValue(command, "@RelatedTableID", this.RelatedTableID);
							SqlHelper.AddWithValue(command, "@Status", this.Status);
							SqlHelper.AddWithValue(command, "@CollectionName", SqlDbType.VarChar, COLLECTIONNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CollectionName));
							SqlHelper.AddWithValue(command, "@CollectionType", SqlDbType.VarChar, COLLECTIONTYPE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CollectionType));
							SqlHelper.AddWithValue(command, "@Completed", SqlDbType.VarChar, COMPLETED_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Completed));
							SqlHelper.AddWithValue(command, "@JobNumber", SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JobNumber));
							SqlHelper.AddWithValue(command, "@RelatedBidProSeqNum", this.RelatedBidProSeqNum);
							SqlHelper.AddWithValue(command, "@EstimateDate", this.EstimateDate);
							SqlHelper.AddWithValue(command, "@StartDate", this.StartDate);
							SqlHelper.AddWithValue(command, "@CompleteDate", this.CompleteDate);
							SqlHelper.AddWithValue(command, "@Date1", this.Date1);
							SqlHelper.AddWithValue(command, "@Date2", this.Date2);
							SqlHelper.AddWithValue(command, "@Date3", this.Date3);
							SqlHelper.AddWithValue(command, "@Date4", this.Date4);
							SqlHelper.AddWithValue(command, "@Date5", this.Date5);
							SqlHelper.AddWithValue(command, "@Date6", this.Date6);
							SqlHelper.AddWithValue(command, "@User1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User1));
							SqlHelper.AddWithValue(command, "@User2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User2));
							SqlHelper.AddWithValue(command, "@User3", SqlDbType.VarChar, USER3_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User3));
							SqlHelper.AddWithValue(command, "@User4", SqlDbType.VarChar, USER4_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.User4));
							SqlHelper.AddWithValue(command, "@PrimaryContact", SqlDbType.VarChar, PRIMARYCONTACT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryContact));
							SqlHelper.AddWithValue(command, "@PrimaryBusiness", SqlDbType.VarChar, PRIMARYBUSINESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryBusiness));
							SqlHelper.AddWithValue(command, "@PrimaryAddress1", SqlDbType.VarChar, PRIMARYADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryAddress1));
							SqlHelper.AddWithValue(command, "@PrimaryAddress2", SqlDbType.VarChar, PRIMARYADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryAddress2));
							SqlHelper.AddWithValue(command, "@PrimaryCity", SqlDbType.VarChar, PRIMARYCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryCity));
							SqlHelper.AddWithValue(command, "@PrimaryState", SqlDbType.VarChar, PRIMARYSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryState));
							SqlHelper.AddWithValue(command, "@PrimaryZip", SqlDbType.VarChar, PRIMARYZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryZip));
							SqlHelper.AddWithValue(command, "@PrimaryWorkPhone", SqlDbType.VarChar, PRIMARYWORKPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryWorkPhone));
							SqlHelper.AddWithValue(command, "@PrimaryMobilePhone", SqlDbType.VarChar, PRIMARYMOBILEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryMobilePhone));
							SqlHelper.AddWithValue(command, "@PrimaryEmail", SqlDbType.VarChar, PRIMARYEMAIL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PrimaryEmail));
							SqlHelper.AddWithValue(command, "@BusinessPhone", SqlDbType.VarChar, BUSINESSPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BusinessPhone));
							SqlHelper.AddWithValue(command, "@OtherPhone", SqlDbType.VarChar, OTHERPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhone));
							SqlHelper.AddWithValue(command, "@OtherPhoneDescrip", SqlDbType.VarChar, OTHERPHONEDESCRIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OtherPhoneDescrip));
							SqlHelper.AddWithValue(command, "@Store", this.Store);
							SqlHelper.AddWithValue(command, "@ContractNumber", SqlDbType.VarChar, CONTRACTNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ContractNumber));
							SqlHelper.AddWithValue(command, "@ProposalNumber", this.ProposalNumber);
							SqlHelper.AddWithValue(command, "@TransmittalNumber", this.TransmittalNumber);
							SqlHelper.AddWithValue(command, "@RequestNumber", this.RequestNumber);
							SqlHelper.AddWithValue(command, "@ProjectManager", SqlDbType.VarChar, PROJECTMANAGER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ProjectManager));
							SqlHelper.AddWithValue(command, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Salesperson));
							SqlHelper.AddWithValue(command, "@Estimator", SqlDbType.VarChar, ESTIMATOR_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Estimator));
							SqlHelper.AddWithValue(command, "@Architect", SqlDbType.VarChar, ARCHITECT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Architect));
							SqlHelper.AddWithValue(command, "@ArchitectAddress1", SqlDbType.VarChar, ARCHITECTADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectAddress1));
							SqlHelper.AddWithValue(command, "@ArchitectAddress2", SqlDbType.VarChar, ARCHITECTADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectAddress2));
							SqlHelper.AddWithValue(command, "@ArchitectCity", SqlDbType.VarChar, ARCHITECTCITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectCity));
							SqlHelper.AddWithValue(command, "@ArchitectState", SqlDbType.VarChar, ARCHITECTSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectState));
							SqlHelper.AddWithValue(command, "@ArchitectZip", SqlDbType.VarChar, ARCHITECTZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectZip));
							SqlHelper.AddWithValue(command, "@ArchitectPhone", SqlDbType.VarChar, ARCHITECTPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ArchitectPhone));
							SqlHelper.AddWithValue(command, "@SiteName", SqlDbType.VarChar, SITENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteName));
							SqlHelper.AddWithValue(command, "@SiteAddress1", SqlDbType.VarChar, SITEADDRESS1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteAddress1));
							SqlHelper.AddWithValue(command, "@SiteAddress2", SqlDbType.VarChar, SITEADDRESS2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteAddress2));
							SqlHelper.AddWithValue(command, "@SiteCity", SqlDbType.VarChar, SITECITY_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteCity));
							SqlHelper.AddWithValue(command, "@SiteState", SqlDbType.VarChar, SITESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteState));
							SqlHelper.AddWithValue(command, "@SiteZip", SqlDbType.VarChar, SITEZIP_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SiteZip));
							SqlHelper.AddWithValue(command, "@SitePhone", SqlDbType.VarChar, SITEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.SitePhone));
							SqlHelper.AddWithValue(command, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Description));
							SqlHelper.AddWithValue(command, "@WarrantyDate", this.WarrantyDate);
							SqlHelper.AddWithValue(command, "@WageReportDate", this.WageReportDate);
							SqlHelper.AddWithValue(command, "@CustSeqNum", this.CustSeqNum);
							SqlHelper.AddWithValue(command, "@Tele1", SqlDbType.VarChar, TELE1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele1));
							SqlHelper.AddWithValue(command, "@Tele1Ext", SqlDbType.VarChar, TELE1EXT_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele1Ext));
							SqlHelper.AddWithValue(command, "@Tele2", SqlDbType.VarChar, TELE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.Tele2));
							SqlHelper.AddWithValue(command, "@WorkPhoneDesc", SqlDbType.VarChar, WORKPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.WorkPhoneDesc));
							SqlHelper.AddWithValue(command, "@MobilePhoneDesc", SqlDbType.VarChar, MOBILEPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MobilePhoneDesc));

							SqlHelper.AddWithValue(command, "@BusPhoneDesc", SqlDbType.VarChar, BUSPHONEDESC_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.BusPhoneDesc));
							
							// The helper executes the INSERT and returns the generated key in
							// sqlResponse.Identity.
							SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							operationResponseList.AddResult("Save", sqlResponse);
							
							if (!sqlResponse.IsError)
							{
								// Storing the new key makes ExistsInDatabase true, so the Refresh
								// below can find the row and a later Save takes the UPDATE branch.
								// On failure the key stays 0 and the record remains an insert.
								CollectionID = sqlResponse.Identity;
								// Loads the stored row back, filling the snapshot fields and the
								// audit properties from the table.
								Refresh();
							}
							
							// As in the UPDATE branch, PostSave runs whether the SQL succeeded or
							// failed.
							PostSave(operationResponseList, skipValidation);
						}
						#endregion

					}
				}
			}
			catch (Exception e)
			{
				// Exceptions from command creation, PreSave, validation, SQL or Refresh all land
				// here; each is logged and recorded in the result instead of rethrown.
				LOG.Error(e);
				// The list is null only when the failure happened before either branch created it.
				// A replacement is then built, choosing Update or Insert from the key as it stands
				// now.
				if (operationResponseList == null)
				{
					operationResponseList = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				// Results already recorded, such as validation output or a SqlResponse, stay on
				// the list next to the exception.
				operationResponseList.AddResult("Save", e);
			}
			
			return (operationResponseList);
		}
		
		/// <summary>
		/// Reloads this record's row by CollectionID and, when found, overwrites every property and
		/// snapshot field through Init, discarding unsaved edits. It returns false when no row has
		/// the key, for example for key 0 or a deleted row, and also when the query throws. When no
		/// row is found, the object is left as it was.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			
			try
			{
				using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
				{
					// Reuses BASE_QUERY so the column order matches Init; only the key filter is
					// appended.
					command.CommandText = BASE_QUERY +
						"WHERE [CollectionID]=@CollectionID";
					SqlHelper.AddWithValue(command, "@CollectionID", this.CollectionID);
					
					using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						// Only the first returned row is read.
						if (rs.Read())
						{
							// Init replaces both the properties and the snapshot fields, so after
							// a refresh no column counts as changed.
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception, including one thrown by Init partway through the row, is logged
				// and reported as false; columns Init had already assigned keep their new values.
				LOG.Error(e);
				refreshed = false;
			}
			
			return (refreshed);
		}
		
		/// <summary>
		/// Loads one record by key through the reader constructor. It returns null both when no row
		/// matches and when the query fails, and the failure is only logged, so callers cannot tell
		/// the two cases apart from the result.
		/// </summary>
		public static CMCOLHDR Get(int CollectionID)
		{
			CMCOLHDR cmcolhdr = null;
			
			try
			{
				using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
				{
					command.CommandText = BASE_QUERY +
						"WHERE [CollectionID]=@CollectionID";
					SqlHelper.AddWithValue(command, "@CollectionID", CollectionID);
					
					using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						if (rs.Read())
						{
							// The reader constructor runs the default constructor first, then
							// Init, then AddOnInit(false).
							cmcolhdr = new CMCOLHDR(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				cmcolhdr = null;
			}

			return cmcolhdr;
		}
		
		/// <summary>
		/// Loads every record whose key is in the list, in the order the reader returns them rather
		/// than the list's order; keys with no row are simply absent. On any exception, the rows
		/// read so far are dropped and an empty list is returned.
		/// </summary>
		public static List<CMCOLHDR> Get(List<int> CollectionID)
		{
			List<CMCOLHDR> cmcolhdrs = new List<CMCOLHDR>();

			try
			{
				using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
				{
					// The text stops at "WHERE "; the next call adds the condition itself.
					command.CommandText = BASE_QUERY +
						"WHERE ";

					// SqlHelper.AddSqlInClause is relied on to complete the condition on
					// [CollectionID] and add its parameters, given the "@Param" prefix, to this
					// same command.
					SqlHelper.AddSqlInClause<int>(command, "@Param", "[CollectionID]", CollectionID, false, false);

					using (System.Data.SqlClient.SqlDataReader rs = command.ExecuteReader())
					{
						// Each row becomes a separate record through the reader constructor.
						while (rs.Read())
						{
							cmcolhdrs.Add(new CMCOLHDR(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				cmcolhdrs = new List<CMCOLHDR>();
			}
			
			return (cmcolhdrs);
		}
		
		#endregion
		
		#region From Cache
		
		/// <summary>
		/// Discards unsaved edits by copying every snapshot field back over its property, including
		/// the key and the audit values, without touching the database. After this, Save would find
		/// no changed column except the stamps PreSave applies.
		/// </summary>
		public void ResetFromCached()
		{
			CollectionID = _collectionID;
			DateCreated = _dateCreated;
			CreatedBy = _createdBy;
			DateEdited = _dateEdited;
			EditedBy = _editedBy;
			ViewingRights = _viewingRights;
			RelatedTable = _relatedTable;
			RelatedTableID = _relatedTableID;
			Status = _status;
			CollectionName = _collectionName;
			CollectionType = _collectionType;
			Completed = _completed;
			JobNumber = _jobNumber;
			RelatedBidProSeqNum = _relatedBidProSeqNum;
			EstimateDate = _estimateDate;
			StartDate = _startDate;
			CompleteDate = _completeDate;
			Date1 = _date1;
			Date2 = _date2;
			Date3 = _date3;
			Date4 = _date4;
			Date5 = _date5;
			Date6 = _date6;
			User1 = _user1;
			User2 = _user2;
			User3 = _user3;
			User4 = _user4;
			PrimaryContact = _primaryContact;
			PrimaryBusiness = _primaryBusiness;
			PrimaryAddress1 = _primaryAddress1;
			PrimaryAddress2 = _primaryAddress2;
			PrimaryCity = _primaryCity;
			PrimaryState = _primaryState;
			PrimaryZip = _primaryZip;
			PrimaryWorkPhone = _primaryWorkPhone;
			PrimaryMobilePhone = _primaryMobilePhone;
			PrimaryEmail = _primaryEmail;
			BusinessPhone = _businessPhone;
			OtherPhone = _otherPhone;
			OtherPhoneDescrip = _otherPhoneDescrip;
			Store = _store;
			ContractNumber = _contractNumber;
			ProposalNumber = _proposalNumber;
			TransmittalNumber = _transmittalNumber;
			RequestNumber = _requestNumber;
			ProjectManager = _projectManager;
			Salesperson = _salesperson;
			Estimator = _estimator;
			Architect = _architect;
			ArchitectAddress1 = _architectAddress1;
			ArchitectAddress2 = _architectAddress2;
			ArchitectCity = _architectCity;
			ArchitectState = _architectState;
			ArchitectZip = _architectZip;
			ArchitectPhone = _architectPhone;
			SiteName = _siteName;
			SiteAddress1 = _siteAddress1;
			SiteAddress2 = _siteAddress2;
			SiteCity = _siteCity;
			SiteState = _siteState;
			SiteZip = _siteZip;
			SitePhone = _sitePhone;
			Description = _description;
			WarrantyDate = _warrantyDate;
			WageReportDate = _wageReportDate;
			CustSeqNum = _custSeqNum;
			Tele1 = _tele1;
			Tele1Ext = _tele1Ext;
			Tele2 = _tele2;
			WorkPhoneDesc = _workPhoneDesc;
			MobilePhoneDesc = _mobilePhoneDesc;
			BusPhoneDesc = _busPhoneDesc;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}
		
		#endregion
		
		#region Delete
		
		/// <summary>
		/// Deletes this record's row by key. Validation for Delete runs first unless skipValidation
		/// is set, and an error from it prevents any SQL. Exceptions are logged and added to the
		/// returned list.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			// Unlike in Save, the list is created before the try, so the catch block always has a
			// list to add to.
			OperationResponseList operationResponseList = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			
			IDataValidator validation = null;
			
			try
			{
				using (System.Data.SqlClient.SqlCommand command = DbLogon.SqlCommand)
				{
					// Validation runs for ModelOperation.Delete. When it reports an error, IsError
					// is true and the block below is skipped, so nothing is deleted and PostDelete
					// does not run.
					if (!skipValidation)
					{
						validation = GetDataValidator();
						operationResponseList.Validation = validation.Validate(ModelOperation.Delete);
					}
				
					if (!operationResponseList.IsError)
					{
						// The row is matched by key alone.
						command.CommandText = "DELETE FROM [dbo].[CMCOLHDR] WHERE [CollectionID]=@CollectionID";
						SqlHelper.AddWithValue(command, "@CollectionID", this.CollectionID);
						
						SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						operationResponseList.AddResult("Delete", sqlResponse);

						// PostDelete runs after the statement whatever its result, and before the
						// key is cleared, so it still sees the deleted row's CollectionID.
						PostDelete(operationResponseList);
						
						// On success the key and audit values are cleared in both property and
						// snapshot, turning the object back into an unsaved record. The other
						// columns keep their values, so a later Save would insert them as a new
						// row with a new key.
						if (!sqlResponse.IsError)
						{
							CollectionID = _collectionID = 0;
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
				operationResponseList.AddResult("Delete", e);
			}
			
			return (operationResponseList);
		}
		
		#endregion
		
		#region ToString, GetHashCode, Equals
		
		/// <summary>
		/// Returns the fixed text "CMCOLHDR" for every instance, with no column values.
		/// </summary>
		public override string ToString()
		{
			return ("CMCOLHDR");
		}
		
		/// <summary>
		/// Two records are equal when both are CMCOLHDR and share a CollectionID; all other columns
		/// are ignored. Any two unsaved records, both with key 0, therefore compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null && obj is CMCOLHDR && ((CMCOLHDR)obj).CollectionID == this.CollectionID);
		}
		
		/// <summary>
		/// The hash comes from the key alone, matching Equals. Save and Delete change the key, so
		/// an instance's hash changes with them; an instance kept in a hash-based set or as a
		/// dictionary key across those calls would be looked up under its new hash.
		/// </summary>
		public override int GetHashCode()
		{
			return (CollectionID.GetHashCode());
		}
		
		#endregion
		
		#region Pre, Post
		
		/// <summary>
		/// Save calls this before validation in both branches. It stamps the current user and date
		/// as the editor and, for a record not yet stored, also as the creator. Example: user "x"
		/// saving a new record gets CreatedBy and EditedBy both "x", and DateCreated equal to
		/// DateEdited.
		/// </summary>
		protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
		{
			// DbLogon.Username becomes the editor on every save attempt, including one that later
			// fails validation.
			EditedBy = DbLogon.Username;
			DateEdited = Date.Now;
			
			if (!this.ExistsInDatabase)
			{
				// Reading EditedBy and DateEdited back right after setting them makes the created
				// stamps identical to the edit stamps, instead of calling Date.Now a second time.
				CreatedBy = this.EditedBy;
				DateCreated = this.DateEdited;
			}
		}
		
		#endregion
	}
}
