using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Types;
using NLog;

namespace Zenlavo.Model.Common
{	
	/// <summary>
	/// A class representing the semantic data model of the 'dbo.EmailTemplates' entity.
	/// </summary>
	public class EmailTemplates : AbstractModel 
    {
        #region Private Constants

        /// <summary>
        ///  Logger
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(EmailTemplates).FullName);

        #endregion

        #region Public Constants
        
        /// <summary>
        /// The name of the database table this class represents.
        /// </summary>
        public static readonly string TABLE = @"EmailTemplates";
					
		/// <summary>
        /// The table column named 'TemplateID'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_TemplateID  = "TemplateID";
					
		/// <summary>
        /// The table column named 'DateCreated'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_DateCreated  = "DateCreated";
					
		/// <summary>
        /// The table column named 'TimeCreated'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_TimeCreated  = "TimeCreated";
					
		/// <summary>
        /// The table column named 'CreatedBy'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_CreatedBy  = "CreatedBy";
					
		/// <summary>
        /// The table column named 'DateEdited'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_DateEdited  = "DateEdited";
					
		/// <summary>
        /// The table column named 'TimeEdited'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_TimeEdited  = "TimeEdited";
					
		/// <summary>
        /// The table column named 'EditedBy'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_EditedBy  = "EditedBy";
					
		/// <summary>
        /// The table column named 'UsedFor'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_UsedFor  = "UsedFor";
					
		/// <summary>
        /// The table column named 'From'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_From  = "From";
					
		/// <summary>
        /// The table column named 'Recipient'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_Recipient  = "Recipient";
					
		/// <summary>
        /// The table column named 'CC'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_CC  = "CC";
					
		/// <summary>
        /// The table column named 'BCC'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_BCC  = "BCC";
					
		/// <summary>
        /// The table column named 'Subject'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_Subject  = "Subject";
					
		/// <summary>
        /// The table column named 'Body'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_Body  = "Body";
					
		/// <summary>
        /// The table column named 'AttachFile'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_AttachFile  = "AttachFile";
					
		/// <summary>
        /// The table column named 'Status'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_Status  = "Status";
					
		/// <summary>
        /// The table column named 'TemplateType'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_TemplateType  = "TemplateType";
					
		/// <summary>
        /// The table column named 'InsertedBy'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_InsertedBy  = "InsertedBy";
					
		/// <summary>
        /// The table column named 'InsertedDateTime'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_InsertedDateTime  = "InsertedDateTime";
					
		/// <summary>
        /// The table column named 'LastChangedBy'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_LastChangedBy  = "LastChangedBy";
					
		/// <summary>
        /// The table column named 'LastChangedDateTime'.  This constant is useful in defining search criteria.
		/// </summary>
		public static readonly string CN_LastChangedDateTime  = "LastChangedDateTime";
		
		
		/// <summary>
		/// The size of the database field 'DateCreated'.
		/// </summary>
		public static readonly int DATECREATED_SIZE = 8;		
		/// <summary>
		/// The size of the database field 'TimeCreated'.
		/// </summary>
		public static readonly int TIMECREATED_SIZE = 8;		
		/// <summary>
		/// The maximum length of the database field 'CreatedBy'.
		/// </summary>
		public static readonly int CREATEDBY_SIZE = 100;
		/// <summary>
		/// The size of the database field 'DateEdited'.
		/// </summary>
		public static readonly int DATEEDITED_SIZE = 8;		
		/// <summary>
		/// The size of the database field 'TimeEdited'.
		/// </summary>
		public static readonly int TIMEEDITED_SIZE = 8;		
		/// <summary>
		/// The maximum length of the database field 'EditedBy'.
		/// </summary>
		public static readonly int EDITEDBY_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'UsedFor'.
		/// </summary>
		public static readonly int USEDFOR_SIZE = 50;
		/// <summary>
		/// The maximum length of the database field 'From'.
		/// </summary>
		public static readonly int FROM_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'Recipient'.
		/// </summary>
		public static readonly int RECIPIENT_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'CC'.
		/// </summary>
		public static readonly int CC_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'BCC'.
		/// </summary>
		public static readonly int BCC_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'Subject'.
		/// </summary>
		public static readonly int SUBJECT_SIZE = 100;
		/// <summary>
		/// The size of the database field 'Body'.
		/// </summary>
		public static readonly int BODY_SIZE = -1;		
		/// <summary>
		/// The maximum length of the database field 'AttachFile'.
		/// </summary>
		public static readonly int ATTACHFILE_SIZE = 500;
		/// <summary>
		/// The maximum length of the database field 'TemplateType'.
		/// </summary>
		public static readonly int TEMPLATETYPE_SIZE = 30;
		/// <summary>
		/// The maximum length of the database field 'InsertedBy'.
		/// </summary>
		public static readonly int INSERTEDBY_SIZE = 100;
		/// <summary>
		/// The maximum length of the database field 'LastChangedBy'.
		/// </summary>
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		#endregion
        
		#region Internal Constants
		/// <summary>
		/// BASE_QUERY is used as the basis for all substantive read operations in every membership of the class.
		/// </summary>
		internal static string BASE_QUERY = @"SELECT [EmailTemplates].[TemplateID],[EmailTemplates].[DateCreated],[EmailTemplates].[TimeCreated],[EmailTemplates].[CreatedBy],[EmailTemplates].[DateEdited],[EmailTemplates].[TimeEdited],[EmailTemplates].[EditedBy],[EmailTemplates].[UsedFor],[EmailTemplates].[From],[EmailTemplates].[Recipient],[EmailTemplates].[CC],[EmailTemplates].[BCC],[EmailTemplates].[Subject],[EmailTemplates].[Body],[EmailTemplates].[AttachFile],[EmailTemplates].[Status],[EmailTemplates].[TemplateType],[EmailTemplates].[InsertedBy],[EmailTemplates].[InsertedDateTime],[EmailTemplates].[LastChangedBy],[EmailTemplates].[LastChangedDateTime] FROM [dbo].[EmailTemplates] WITH(NOLOCK) ";
		#endregion

		#region Private Variables
		
		/// <summary>
		/// These fields hold the values as last loaded from or written to the database, while the
		/// public properties hold the current edits. Save compares each property with its field to
		/// decide which columns go into the UPDATE, and ResetFromCached copies the fields back to
		/// drop unsaved edits.
		/// </summary>
		private int _templateID;
		private Date _dateCreated;
		private Time _timeCreated;
		private string _createdBy;
		private Date _dateEdited;
		private Time _timeEdited;
		private string _editedBy ;
		private string _usedFor;
		private string _from;
		private string _recipient;
		private string _cC;
		private string _bCC;
		private string _subject;
		private string _body;
		private string _attachFile;
		private bool _status ;
		private string _templateType;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion
		#region Constructors
		/// <summary>
		/// Every property starts equal to its cached field, so a fresh instance has no pending
		/// changes. TemplateID 0 marks it as not yet stored. AddOnInit(true) runs last so overrides
		/// see these defaults.
		/// </summary>
		public EmailTemplates() : base()
		{
			// Default values from the database description.
			TemplateID = _templateID = 0;		
						
			DateCreated = _dateCreated = null;		
			TimeCreated = _timeCreated = null;		
			CreatedBy = _createdBy = "";		
			
			DateEdited = _dateEdited = null;		
			TimeEdited = _timeEdited = null;		
			EditedBy = _editedBy = "";		
			UsedFor = _usedFor = "";		
			From = _from = "";		
			Recipient = _recipient = "";		
			CC = _cC = "";		
			BCC = _bCC = "";		
			Subject = _subject = "";		
			Body = _body = null;		
			AttachFile = _attachFile = "";		
			Status = _status = false;		
			TemplateType = _templateType = "";		
			InsertedBy = _insertedBy = "";		
			InsertedDateTime = _insertedDateTime = null;		
			LastChangedBy = _lastChangedBy = "";		
			LastChangedDateTime = _lastChangedDateTime = null;
            
			// Perform additional initialization for a new record.
			AddOnInit(true); // Will invoke virtual function overrides				
		}
		
		/// <summary>
		/// By default the key is not copied, so the copy has TemplateID 0 and its Save inserts a
		/// new row. Pass false to keep the source key. Both the properties and the cached fields
		/// take the source values, so the copy starts with no pending changes. With a null source
		/// the copy keeps the defaults and AddOnInit(false) is not called.
		/// </summary>
		public EmailTemplates(EmailTemplates emailtemplates, bool clearPrimaryKey = true) : this()
		{
			if( emailtemplates != null )
			{
				if ( !clearPrimaryKey ) { TemplateID = _templateID = emailtemplates.TemplateID; }
				DateCreated = _dateCreated = emailtemplates.DateCreated;
				TimeCreated = _timeCreated = emailtemplates.TimeCreated;
				CreatedBy = _createdBy = emailtemplates.CreatedBy;
				DateEdited = _dateEdited = emailtemplates.DateEdited;
				TimeEdited = _timeEdited = emailtemplates.TimeEdited;
				EditedBy = _editedBy = emailtemplates.EditedBy;
				UsedFor = _usedFor = emailtemplates.UsedFor;
				From = _from = emailtemplates.From;
				Recipient = _recipient = emailtemplates.Recipient;
				CC = _cC = emailtemplates.CC;
				BCC = _bCC = emailtemplates.BCC;
				Subject = _subject = emailtemplates.Subject;
				Body = _body = emailtemplates.Body;
				AttachFile = _attachFile = emailtemplates.AttachFile;
				Status = _status = emailtemplates.Status;
				TemplateType = _templateType = emailtemplates.TemplateType;
				InsertedBy = _insertedBy = emailtemplates.InsertedBy;
				InsertedDateTime = _insertedDateTime = emailtemplates.InsertedDateTime;
				LastChangedBy = _lastChangedBy = emailtemplates.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = emailtemplates.LastChangedDateTime;

				// Perform additional initialization for a cloned record.
				AddOnInit(false); // Will invoke virtual function overrides				
			}
		}		
		
		/// <summary>
		/// Used for rows read through BASE_QUERY. The reader must already be positioned on a row.
		/// </summary>
		internal EmailTemplates(SqlDataReader rs) : this()
		{
			Init(rs);
			// Perform additional initialization for a retrieved record.
			AddOnInit(false); // Will invoke virtual function overrides				
		}

		/// <summary>
		/// Column ordinals 0 to 20 must follow the column order in BASE_QUERY exactly. Adding,
		/// removing or reordering a column there means renumbering every read here. Setting both
		/// the field and the property leaves the instance with no pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			TemplateID = _templateID = rs.GetInt32(0);
			DateCreated = _dateCreated = Date.DateFromString(rs.GetString(1));
			TimeCreated = _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(2));
			CreatedBy = _createdBy = rs.GetString(3).EvalStringIgnoreTab();
			DateEdited = _dateEdited = Date.DateFromString(rs.GetString(4));
			TimeEdited = _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(5));
			EditedBy = _editedBy = rs.GetString(6).EvalStringIgnoreTab();
			UsedFor = _usedFor = rs.GetString(7).EvalStringIgnoreTab();
			From = _from = rs.GetString(8).EvalStringIgnoreTab();
			Recipient = _recipient = rs.GetString(9).EvalStringIgnoreTab();
			CC = _cC = rs.GetString(10).EvalStringIgnoreTab();
			BCC = _bCC = rs.GetString(11).EvalStringIgnoreTab();
			Subject = _subject = rs.GetString(12).EvalStringIgnoreTab();
			// Body is the only text column read as nullable, so it can stay null, while the other
			// strings pass through EvalStringIgnoreTab.
			Body = _body = rs.GetNullableString(13);
			AttachFile = _attachFile = rs.GetString(14).EvalStringIgnoreTab();
			// Status is read as a byte and converted to bool. On write it is sent as a bool
			// parameter.
			Status = _status = rs.GetByte(15).ConvertType<bool>();
			TemplateType = _templateType = rs.GetString(16).EvalStringIgnoreTab();
			InsertedBy = _insertedBy = rs.GetString(17).EvalStringIgnoreTab();
			InsertedDateTime = _insertedDateTime = rs.GetNullableDate(18);
			LastChangedBy = _lastChangedBy = rs.GetString(19).EvalStringIgnoreTab();
			LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(20);
		}
													
		/// <summary>
		/// Only the properties are set, not the cached fields, so every merged value that differs
		/// from the loaded one is written on the next Save. TemplateID is not merged, and neither
		/// are the cached fields. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(EmailTemplates emailtemplates)
		{
			if( emailtemplates != null )
			{
				DateCreated = emailtemplates.DateCreated;
				TimeCreated = emailtemplates.TimeCreated;
				CreatedBy = emailtemplates.CreatedBy;
				DateEdited = emailtemplates.DateEdited;
				TimeEdited = emailtemplates.TimeEdited;
				EditedBy = emailtemplates.EditedBy;
				UsedFor = emailtemplates.UsedFor;
				From = emailtemplates.From;
				Recipient = emailtemplates.Recipient;
				CC = emailtemplates.CC;
				BCC = emailtemplates.BCC;
				Subject = emailtemplates.Subject;
				Body = emailtemplates.Body;
				AttachFile = emailtemplates.AttachFile;
				Status = emailtemplates.Status;
				TemplateType = emailtemplates.TemplateType;
				InsertedBy = emailtemplates.InsertedBy;
				InsertedDateTime = emailtemplates.InsertedDateTime;
				LastChangedBy = emailtemplates.LastChangedBy;
				LastChangedDateTime = emailtemplates.LastChangedDateTime;

			}
			
			AddOnInit(false); // Will invoke virtual function overrides				
		}		
		#endregion
		
		#region Public Properties
		
		/// <summary>
		/// 'TemplateID' - Primary Key column in the database.
		/// </summary>
		public int TemplateID { get; internal set; }		

		/// <summary>
		/// Public setters change only the property. The cached field keeps the stored value until a
		/// load or save.
		/// </summary>
		public Date DateCreated { get; set; }
		public Time TimeCreated { get; set; }
		public string CreatedBy { get; set; }
		public Date DateEdited { get; set; }
		public Time TimeEdited { get; set; }
		public string EditedBy { get; set; }
		public string UsedFor { get; set; }
		public string From { get; set; }
		public string Recipient { get; set; }
		public string CC { get; set; }
		public string BCC { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public string AttachFile { get; set; }
		public bool Status { get; set; }
		public string TemplateType { get; set; }
		/// <summary>
		/// The audit properties have internal setters and are filled only from database reads or
		/// reset by Delete. Save never writes them.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		
		/// <summary>
		/// Implmentation of the AbstractModel member. Returns true if the data structure
		/// is linked to an existing database record.
		/// </summary>
		public override bool ExistsInDatabase 
		{
			// TemplateID 0 means no row has been stored for this instance. Any nonzero key counts
			// as existing, even if that row was removed elsewhere.
			get{ return this.TemplateID != 0; }
		}
		
		/// <summary>
		/// Save uses this indirectly. A zero key makes Save insert rather than update.
		/// </summary>
		public override bool IsInsert
		{
			get{ return !this.ExistsInDatabase; }
		}


		#endregion
		
		#region Defaulted Properties

        #region Default Field Identity
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return this.TemplateID.ToString();
            }
        }
		#endregion

        #region Default Field Name
        public override string DefaultFriendlyName
        {
            get
            {
                // The table name serves as the display name for every instance.
                return TABLE;
            }
        }
        #endregion

        #endregion
        
		#region Public	   Methods
        /// <summary>
		/// Saves the record to the database. 
		/// If the record already exists, then it is updated, otherwise a new record is inserted.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
            OperationResponseList orl = null;
            IDataValidator validator = null;
            
			try
			{
				// Each operation takes its own command from DbLogon and disposes it when done.
				using (SqlCommand cmd = DbLogon.SqlCommand) 
				{
					// --------------------------------------------------------------------
					// If no fields have been modified, then do nothing.
					// --------------------------------------------------------------------

					if ( this.ExistsInDatabase ) // Update
					{
						orl = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                        
						// PreSave runs before validation, so changes it makes to properties are
						// validated and take part in the change comparison.
						PreSave( orl, skipValidation );

                        // Check for null values and perform validation
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }


                        // An error from validation or from PreSave skips the statement and
                        // PostSave.
                        if ( !orl.IsError ) 
                        { 
							bool isFirst = true;
							bool isDirty = false;
							
							// The SET list is built only from changed columns. isFirst controls
							// the comma, so the first changed column gets none and each later one
							// gets a leading comma.
							cmd.CommandText = @"UPDATE [dbo].[EmailTemplates] SET ";
                            
							if ( this.DateCreated != this._dateCreated)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[DateCreated]=@DateCreated";
								cmd.AddWithValue("@DateCreated", this.DateCreated);
								isDirty = true;
								isFirst = false;
							}
							if ( this.TimeCreated != this._timeCreated)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[TimeCreated]=@TimeCreated";
								cmd.AddWithValue("@TimeCreated", this.TimeCreated);
								isDirty = true;
								isFirst = false;
							}
							if ( this.CreatedBy != this._createdBy)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[CreatedBy]=@CreatedBy";
								cmd.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.CreatedBy));
								isDirty = true;
								isFirst = false;
							}
							if ( this.DateEdited != this._dateEdited)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[DateEdited]=@DateEdited";
								cmd.AddWithValue("@DateEdited", this.DateEdited);
								isDirty = true;
								isFirst = false;
							}
							if ( this.TimeEdited != this._timeEdited)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[TimeEdited]=@TimeEdited";
								cmd.AddWithValue("@TimeEdited", this.TimeEdited);
								isDirty = true;
								isFirst = false;
							}
							if ( this.EditedBy != this._editedBy)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[EditedBy]=@EditedBy";
								cmd.AddWithValue("@EditedBy", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.EditedBy));
								isDirty = true;
								isFirst = false;
							}
							if ( this.UsedFor != this._usedFor)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[UsedFor]=@UsedFor";
								cmd.AddWithValue("@UsedFor", SqlDbType.VarChar, 50, AbstractBaseModel.EvalSqlString(false, true, this.UsedFor));
								isDirty = true;
								isFirst = false;
							}
							if ( this.From != this._from)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[From]=@From";
								cmd.AddWithValue("@From", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.From));
								isDirty = true;
								isFirst = false;
							}
							if ( this.Recipient != this._recipient)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[Recipient]=@Recipient";
								cmd.AddWithValue("@Recipient", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.Recipient));
								isDirty = true;
								isFirst = false;
							}
							if ( this.CC != this._cC)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[CC]=@CC";
								cmd.AddWithValue("@CC", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.CC));
								isDirty = true;
								isFirst = false;
							}
							if ( this.BCC != this._bCC)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[BCC]=@BCC";
								cmd.AddWithValue("@BCC", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.BCC));
								isDirty = true;
								isFirst = false;
							}
							if ( this.Subject != this._subject)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[Subject]=@Subject";
								cmd.AddWithValue("@Subject", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString(false, true, this.Subject));
								isDirty = true;
								isFirst = false;
							}
							if ( this.Body != this._body)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[Body]=@Body";
								// Size -1 makes the parameter varchar(max), matching BODY_SIZE.
								// Body is also the only string passed with true as the first
								// EvalSqlString argument.
								cmd.AddWithValue("@Body", SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString(true, true, this.Body));
								isDirty = true;
								isFirst = false;
							}
							if ( this.AttachFile != this._attachFile)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[AttachFile]=@AttachFile";
								cmd.AddWithValue("@AttachFile", SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString(false, true, this.AttachFile));
								isDirty = true;
								isFirst = false;
							}
							if ( this.Status != this._status)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[Status]=@Status";
								cmd.AddWithValue("@Status", this.Status);
								isDirty = true;
								isFirst = false;
							}

							if ( this.TemplateType != this._templateType)
							{
								cmd.CommandText += (!isFirst ? ",": "") + "[TemplateType]=@TemplateType";
								cmd.AddWithValue("@TemplateType", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString(false, true, this.TemplateType));
								isDirty = true;
								isFirst = false;
							}

				
							// The WHERE clause is appended after all SET items, so every
							// conditional column block must stay above this line.
							cmd.CommandText += " WHERE [TemplateID]=@TemplateID ";
							
							cmd.AddWithValue("@TemplateID", this.TemplateID);
							
							// Validate that this instance is the most recently saved
							if ( !this.LastChangedDateTime.HasValue ) 
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								cmd.AddWithValue("@LastChangedDateTime", this.LastChangedDateTime.Value);
							}
							
							// Only call the update statement if any changes were detected.
							if( isDirty ) 
							{
								// Passes 1 as the expected number of affected rows. If the stamp
								// check above filters the row out, zero rows are affected.
								SqlResponse response = cmd.ExecuteUpdateWithErrorReporting(new Nullable<int>(1));
								orl.AddResult("Save", response);
								if( !response.IsError )
								{
									// Reloads the row after a successful update so the cached
									// fields and the audit stamps, including LastChangedDateTime,
									// match the database. Without this, the next Save would
									// compare against stale values and its stamp check would not
									// match.
									Refresh();
								}
							}                            
							PostSave( orl, skipValidation );
						}    
					}
					else // Insert
					{
						orl = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                        
						PreSave( orl, skipValidation );

                        // Check for null values and perform validation
                        if ( !skipValidation )
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if ( !orl.IsError )  	
                        { 
							// The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
							// LastChangedDateTime are not in the column list. Their values come
							// back from the database through Refresh.
							cmd.CommandText = @"INSERT INTO [dbo].[EmailTemplates] ([DateCreated],[TimeCreated],[CreatedBy],[DateEdited],[TimeEdited],[EditedBy],[UsedFor],[From],[Recipient],[CC],[BCC],[Subject],[Body],[AttachFile],[Status],[TemplateType]) VALUES (@DateCreated,@TimeCreated,@CreatedBy,@DateEdited,@TimeEdited,@EditedBy,@UsedFor,@From,@Recipient,@CC,@BCC,@Subject,@Body,@AttachFile,@Status,@TemplateType)";
				
				            cmd.AddWithValue("@DateCreated", this.DateCreated);
				            cmd.AddWithValue("@TimeCreated", this.TimeCreated);
							cmd.AddWithValue("@CreatedBy", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.CreatedBy));
				            cmd.AddWithValue("@DateEdited", this.DateEdited);
				            cmd.AddWithValue("@TimeEdited", this.TimeEdited);
							cmd.AddWithValue("@EditedBy", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.EditedBy));
							cmd.AddWithValue("@UsedFor", SqlDbType.VarChar, 50, AbstractBaseModel.EvalSqlString( false, true, this.UsedFor));
							cmd.AddWithValue("@From", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.From));
							cmd.AddWithValue("@Recipient", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.Recipient));
							cmd.AddWithValue("@CC", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.CC));
							cmd.AddWithValue("@BCC", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.BCC));
							cmd.AddWithValue("@Subject", SqlDbType.VarChar, 100, AbstractBaseModel.EvalSqlString( false, true, this.Subject));
							cmd.AddWithValue("@Body", SqlDbType.VarChar, -1, AbstractBaseModel.EvalSqlString( true, true, this.Body));
							cmd.AddWithValue("@AttachFile", SqlDbType.VarChar, 500, AbstractBaseModel.EvalSqlString( false, true, this.AttachFile));
				            cmd.AddWithValue("@Status", this.Status);
				            cmd.AddWithValue("@TemplateType", SqlDbType.VarChar, 30, AbstractBaseModel.EvalSqlString( false, true, this.TemplateType));
							SqlResponse sr = cmd.ExecuteInsertWithIdentityWithErrorReporting();
							orl.AddResult("Save", sr);
							if( !sr.IsError )
							{
								// The new identity must be assigned before Refresh, because
								// Refresh looks the row up by TemplateID.
								this.TemplateID = sr.Identity;
								Refresh();
							}
							PostSave( orl, skipValidation );
						}
					}

                     
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				if (orl == null) orl = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}
			
			return orl;
		}            
		        
		/// <summary>
		/// Reloads every column, both properties and cached fields, by the current TemplateID.
		/// Unsaved edits are overwritten. It returns false when no row matches or when the read
		/// throws; the exception is logged, not rethrown.
		/// </summary>
		public override bool Refresh()
		{
			bool refreshed = false;
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [TemplateID]=@TemplateID";
					cmd.AddWithValue("@TemplateID", this.TemplateID);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if( rs.Read() )
						{
							Init(rs);
							refreshed = true;
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				refreshed = false;
			}
						
			return refreshed;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails, so callers cannot
		/// tell the two apart from the result.
		/// </summary>
		public static EmailTemplates Get(int TemplateID)
		{
			EmailTemplates record = null;
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [TemplateID]=@TemplateID";
					cmd.AddWithValue("@TemplateID", TemplateID);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if( rs.Read() )
						{
							record = new EmailTemplates(rs);
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				record = null;
			}
			
			return record;
		}

		/// <summary>
		/// AddSqlInClause appends the IN condition for all given keys after "WHERE ". The query has
		/// no ORDER BY, so the result order is not tied to the order of the keys. Keys with no row
		/// are simply absent. Any exception yields an empty list rather than partial results.
		/// </summary>
		public static List<EmailTemplates> Get(List<int> TemplateID)
		{
			List<EmailTemplates> temp = new List<EmailTemplates>();
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					cmd.AddSqlInClause<int>("@Param", "[TemplateID]", TemplateID, false, false);
					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while( rs.Read() )
						{
							temp.Add(new EmailTemplates(rs));
						}
					}
				}
			}
			catch(Exception e)
			{
				LOG.Error(e);
				temp = new List<EmailTemplates>();
			}
			
			return temp;
		}
	
		/// <summary>
		/// Restores every property, including the key and the audit stamps, to the last loaded or
		/// saved values. This discards all edits made since then, including those made by Merge.
		/// </summary>
		public void ResetFromCached()
		{
				TemplateID = this._templateID;
				DateCreated = this._dateCreated;
				TimeCreated = this._timeCreated;
				CreatedBy = this._createdBy;
				DateEdited = this._dateEdited;
				TimeEdited = this._timeEdited;
				EditedBy = this._editedBy;
				UsedFor = this._usedFor;
				From = this._from;
				Recipient = this._recipient;
				CC = this._cC;
				BCC = this._bCC;
				Subject = this._subject;
				Body = this._body;
				AttachFile = this._attachFile;
				Status = this._status;
				TemplateType = this._templateType;
				InsertedBy = this._insertedBy;
				InsertedDateTime = this._insertedDateTime;
				LastChangedBy = this._lastChangedBy;
				LastChangedDateTime = this._lastChangedDateTime;
		}              
		
        /// <summary>
        /// Validation runs first, and no statement is sent if it reports an error. PostDelete runs
        /// whether or not the delete succeeded.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList orl = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            IDataValidator validator = null;
			
			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand) 
				{
					// Check for null values and perform validation
                    if ( !skipValidation )
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if ( !orl.IsError ) 
                    { 		
                        cmd.CommandText = "DELETE FROM [dbo].[EmailTemplates] WHERE [TemplateID]=@TemplateID";
                        cmd.AddWithValue("@TemplateID", this.TemplateID);
                        SqlResponse response = cmd.ExecuteDeleteWithErrorReporting();
                        orl.AddResult("Delete", response);
                        PostDelete(orl);
                        if( !response.IsError )
                        {
                            // After a successful delete the key and audit stamps are cleared, so
                            // the instance counts as new and a later Save inserts it again with a
                            // new key. The other fields keep their values.
                            TemplateID = _templateID = 0;		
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
				LOG.Error( e );
                orl.AddResult("Delete", e);
			}
			
			return orl;
		}
		#endregion		
		
		#region Standard Class Method Overrides

		/// <summary>
		/// Returns the fixed type name rather than any field values.
		/// </summary>
		public override string ToString()
		{
			return "EmailTemplates";
		}
		
		/// <summary>
		/// Equality uses TemplateID only, so two unsaved instances, both with key 0, compare equal.
		/// Field contents are ignored.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && 
				obj is EmailTemplates && 
				((EmailTemplates)obj).TemplateID == this.TemplateID;
		}
		
		/// <summary>
		/// This hashes the same key Equals compares, so equal instances always hash alike. Saving
		/// an instance changes its key and therefore its hash, which affects instances already held
		/// in hashed collections.
		/// </summary>
		public override int GetHashCode()
		{
			return this.TemplateID.GetHashCode();
		}
		#endregion
	}
}
