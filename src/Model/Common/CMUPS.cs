/*
 * Maps one row of the dbo.CMUPS table to an object and loads, inserts, updates and deletes that
 * row through ADO.NET commands. Each column is held twice: a public property with the current
 * value and a private underscore field with the value last read from, or copied into, the object.
 * Init fills both copies from a reader. Save builds an UPDATE from only the properties that differ
 * from their cached fields, or an INSERT when UpID is 0, and then calls Refresh so both copies
 * match the stored row again. Updates also filter on LastChangedDateTime, so the statement touches
 * the row only while that column still holds the value the object carries.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Utility;

using Zenlavo.Database;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;
#endregion

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// Entity for one CMUPS row. A newly built instance has UpID 0, which ExistsInDatabase reads as
    /// "not stored yet", so its first Save inserts. Instances built from a reader, or refreshed
    /// after a save, have both their properties and their cached fields set from the stored row.
    /// Any later property assignment therefore shows up as a difference that the next Save writes.
    /// </summary>
    public class CMUPS : AbstractModel
    {
        /// <summary>
        /// Shared logger for the catch blocks in Save, Refresh, both Get overloads and Delete.
        /// Those methods log the exception and report failure through their return value instead of
        /// rethrowing it.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(CMUPS).FullName);
        /// <summary>
        /// DefaultFriendlyName returns this table name. The SQL strings in this class spell out
        /// [dbo].[CMUPS] themselves and do not read this constant, so renaming the table means
        /// editing those strings as well.
        /// </summary>
        public static readonly string TABLE = "CMUPS";
        /// <summary>
        /// Public column-name constants for callers. The SQL text built inside this class writes
        /// its column names literally and does not use these constants.
        /// </summary>
        public static readonly string CN_UpID = "UpID";
        public static readonly string CN_DateCreated = "DateCreated";
        public static readonly string CN_CreatedBy = "CreatedBy";
        public static readonly string CN_DateEdited = "DateEdited";
        public static readonly string CN_EditedBy = "EditedBy";
        public static readonly string CN_ViewingRights = "ViewingRights";
        public static readonly string CN_CusSeqNum = "CusSeqNum";
        public static readonly string CN_Status = "Status";
        public static readonly string CN_Details = "Details";
        public static readonly string CN_Salesperson = "Salesperson";
        public static readonly string CN_Completed = "Completed";
        public static readonly string CN_PotentialSale = "PotentialSale";
        public static readonly string CN_TimeCreated = "TimeCreated";
        public static readonly string CN_TimeEdited = "TimeEdited";
        public static readonly string CN_UpType = "UpType";
        public static readonly string CN_ReturnVisit = "ReturnVisit";
        public static readonly string CN_FollowUp = "FollowUp";
        public static readonly string CN_FollowUpDate = "FollowUpDate";
        public static readonly string CN_FollowUpTime = "FollowUpTime";
        public static readonly string CN_InterestLevel = "InterestLevel";
        public static readonly string CN_LocationID = "LocationID";
        public static readonly string CN_AdSourceID = "AdSourceID";
        public static readonly string CN_PromoID = "PromoID";
        public static readonly string CN_Lost = "Lost";
        public static readonly string CN_AssignedToStatus = "AssignedToStatus";
        public static readonly string CN_DueDate = "DueDate";
        public static readonly string CN_LMSID = "LMSID";
        public static readonly string CN_LeadDetails = "LeadDetails";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        public static readonly int DATECREATED_SIZE = 8;
        public static readonly int CREATEDBY_SIZE = 100;
        public static readonly int DATEEDITED_SIZE = 8;
        public static readonly int EDITEDBY_SIZE = 100;
        public static readonly int DETAILS_SIZE = 100;
        public static readonly int SALESPERSON_SIZE = 30;
        public static readonly int TIMECREATED_SIZE = 8;
        public static readonly int TIMEEDITED_SIZE = 8;
        public static readonly int FOLLOWUPDATE_SIZE = 8;
        public static readonly int FOLLOWUPTIME_SIZE = 8;
        public static readonly int DUEDATE_SIZE = 8;
        /// <summary>
        /// Width of the LMSID VarChar parameter built in both the update and the insert path of
        /// Save.
        /// </summary>
        public static readonly int LMSID_SIZE = 18;
        public static readonly int LEADDETAILS_SIZE = 500;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The column order here fixes the ordinals that Init reads, from 0 for UpID to 31 for
        /// LastChangedDateTime. Adding, removing or reordering a column means changing Init in
        /// step. The text ends with a space so that Refresh and both Get overloads can append a
        /// WHERE clause directly. The WITH(NOLOCK) hint makes SQL Server read without taking shared
        /// locks, so a read can return rows that other sessions have not yet committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[CMUPS].[UpID]," +
            "[CMUPS].[DateCreated]," +
            "[CMUPS].[CreatedBy]," +
            "[CMUPS].[DateEdited]," +
            "[CMUPS].[EditedBy]," +
            "[CMUPS].[ViewingRights]," +
            "[CMUPS].[CusSeqNum]," +
            "[CMUPS].[Status]," +
            "[CMUPS].[Details]," +
            "[CMUPS].[Salesperson]," +
            "[CMUPS].[Completed]," +
            "[CMUPS].[PotentialSale]," +
            "[CMUPS].[TimeCreated]," +
            "[CMUPS].[TimeEdited]," +
            "[CMUPS].[UpType]," +
            "[CMUPS].[ReturnVisit]," +
            "[CMUPS].[FollowUp]," +
            "[CMUPS].[FollowUpDate]," +
            "[CMUPS].[FollowUpTime]," +
            "[CMUPS].[InterestLevel]," +
            "[CMUPS].[LocationID]," +
            "[CMUPS].[AdSourceID]," +
            "[CMUPS].[PromoID]," +
            "[CMUPS].[Lost]," +
            "[CMUPS].[AssignedToStatus]," +
            "[CMUPS].[DueDate]," +
            "[CMUPS].[LMSID]," +
            "[CMUPS].[LeadDetails]," +
            "[CMUPS].[InsertedBy]," +
            "[CMUPS].[InsertedDateTime]," +
            "[CMUPS].[LastChangedBy]," +
            "[CMUPS].[LastChangedDateTime] " +
    "FROM [dbo].[CMUPS] WITH(NOLOCK) ";
        /// <summary>
        /// The underscore fields are the cached copy of the last loaded values, written only by the
        /// constructors, Init and Delete. Save compares each property against its field here to
        /// decide which columns go into an UPDATE. ResetFromCached copies these fields back into
        /// the properties.
        /// </summary>
        private int _upID;
        private Date _dateCreated;
        private string _createdBy;
        private Date _dateEdited;
        private string _editedBy;
        /// <summary>
        /// Kept as a byte to match rs.GetByte(5) in Init.
        /// </summary>
        private byte _viewingRights;
        private int _cusSeqNum;
        /// <summary>
        /// The bool flags such as this one are stored as byte columns. Init converts them with
        /// Utilities.ConvertType&lt;bool&gt;, while Save sends the bool value as its parameter.
        /// </summary>
        private bool _status;
        private string _details;
        private string _salesperson;
        private bool _completed;
        private double _potentialSale;
        private Time _timeCreated;
        private Time _timeEdited;
        private int _upType;
        private bool _returnVisit;
        private bool _followUp;
        private Date _followUpDate;
        private Time _followUpTime;
        private bool _interestLevel;
        private int _locationID;
        private int _adSourceID;
        private int _promoID;
        private bool _lost;
        private bool _assignedToStatus;
        private Date _dueDate;
        private string _lMSID;
        private string _leadDetails;
        private string _insertedBy;
        /// <summary>
        /// Nullable because SqlHelper.GetNullableDate in Init yields null for a database NULL.
        /// </summary>
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        /// <summary>
        /// Besides being cached, this value goes into the WHERE clause of every UPDATE, either as
        /// IS NULL or as an equality test.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        #region Constructors
        /// <summary>
        /// Creates a new object. Initializes basic values.
        /// </summary>
        public CMUPS()
        {
            // Each default is written to both the property and its cache, so a fresh object has no
            // pending differences. Because UpID is 0, its first Save still takes the INSERT path,
            // which sends every column regardless of differences.
            UpID = this._upID = 0;
            // Dates and times start as null, while strings start as "" and numbers and flags start
            // at 0 or false.
            DateCreated = this._dateCreated = null;
            CreatedBy = this._createdBy = "";
            DateEdited = this._dateEdited = null;
            EditedBy = this._editedBy = "";
            ViewingRights = this._viewingRights = 0;
            CusSeqNum = this._cusSeqNum = 0;
            Status = this._status = false;
            Details = this._details = "";
            Salesperson = this._salesperson = "";
            Completed = this._completed = false;
            PotentialSale = this._potentialSale = 0;
            TimeCreated = this._timeCreated = null;
            TimeEdited = this._timeEdited = null;
            UpType = this._upType = 0;
            ReturnVisit = this._returnVisit = false;
            FollowUp = this._followUp = false;
            FollowUpDate = this._followUpDate = null;
            FollowUpTime = this._followUpTime = null;
            InterestLevel = this._interestLevel = false;
            LocationID = this._locationID = 0;
            AdSourceID = this._adSourceID = 0;
            PromoID = this._promoID = 0;
            Lost = this._lost = false;
            AssignedToStatus = this._assignedToStatus = false;
            DueDate = this._dueDate = null;
            LMSID = this._lMSID = "";
            LeadDetails = this._leadDetails = "";
            InsertedBy = this._insertedBy = "";
            InsertedDateTime = this._insertedDateTime = null;
            LastChangedBy = this._lastChangedBy = "";
            LastChangedDateTime = this._lastChangedDateTime = null;

            // The true argument marks the plain default construction. The other constructors and
            // Merge pass false after they have filled in values.
            AddOnInit(true); // used in subclasses.
        }

        /// <summary>
        /// Copy constructor, with a flag to indicate if the Primary Key field should be cleared.
        /// </summary>
        /// <param name="cmups">CMUPS to create a copy of.</param>
        /// <param name="clearPrimaryKey">flag to indicate if the Primary Key field
        ///     should be cleared.</param>
        public CMUPS(CMUPS cmups, bool clearPrimaryKey = true)
            : this()
        {
            // A null source leaves the defaults set by this() and skips AddOnInit(false), so only
            // the AddOnInit(true) call from the default constructor runs.
            if (cmups != null)
            {
                // With the default clearPrimaryKey of true, UpID stays 0 and the copy saves as a
                // new row with a new identity. Passing false keeps the key, so the copy updates
                // the source's row.
                if (!clearPrimaryKey)
                {
                    UpID = this._upID = cmups.UpID;
                }
                // Both the property and the cache take the source's current property values. Any
                // unsaved edits on the source therefore become the copy's baseline, and a
                // key-keeping copy's Save will not see them as changes to write.
                DateCreated = this._dateCreated = cmups.DateCreated;
                CreatedBy = this._createdBy = cmups.CreatedBy;
                DateEdited = this._dateEdited = cmups.DateEdited;
                EditedBy = this._editedBy = cmups.EditedBy;
                ViewingRights = this._viewingRights = cmups.ViewingRights;
                CusSeqNum = this._cusSeqNum = cmups.CusSeqNum;
                Status = this._status = cmups.Status;
                Details = this._details = cmups.Details;
                Salesperson = this._salesperson = cmups.Salesperson;
                Completed = this._completed = cmups.Completed;
                PotentialSale = this._potentialSale = cmups.PotentialSale;
                TimeCreated = this._timeCreated = cmups.TimeCreated;
                TimeEdited = this._timeEdited = cmups.TimeEdited;
                UpType = this._upType = cmups.UpType;
                ReturnVisit = this._returnVisit = cmups.ReturnVisit;
                FollowUp = this._followUp = cmups.FollowUp;
                FollowUpDate = this._followUpDate = cmups.FollowUpDate;
                FollowUpTime = this._followUpTime = cmups.FollowUpTime;
                InterestLevel = this._interestLevel = cmups.InterestLevel;
                LocationID = this._locationID = cmups.LocationID;
                AdSourceID = this._adSourceID = cmups.AdSourceID;
                PromoID = this._promoID = cmups.PromoID;
                Lost = this._lost = cmups.Lost;
                AssignedToStatus = this._assignedToStatus = cmups.AssignedToStatus;
                DueDate = this._dueDate = cmups.DueDate;
                LMSID = this._lMSID = cmups.LMSID;
                LeadDetails = this._leadDetails = cmups.LeadDetails;
                InsertedBy = this._insertedBy = cmups.InsertedBy;
                InsertedDateTime = this._insertedDateTime = cmups.InsertedDateTime;
                LastChangedBy = this._lastChangedBy = cmups.LastChangedBy;
                LastChangedDateTime = this._lastChangedDateTime = cmups.LastChangedDateTime;

                // This runs only for a non-null source, after all the fields have been copied.
                AddOnInit(false); // used in subclasses.
            }
        }

        /// <summary>
        /// Creates a new object. Initializes using the values pointed to by the SqlDataReader. 
        /// </summary>
        /// <param name="rs">ResultSet to initialize from.</param>
        internal CMUPS(SqlDataReader rs)
            : this()
        {
            // Init reads the reader's current row, so the caller must already have called Read()
            // and seen it return true, as Get and Refresh do.
            Init(rs);

            AddOnInit(false); // used in subclasses.
        }


        /// <summary>
        /// Initializes the values of the object based on the SqlDataReader.
        /// </summary>
        /// <param name="rs">ResultSet to initialize from</param>
        private void Init(SqlDataReader rs)
        {
            // Ordinals follow BASE_QUERY's column list. Every column is written to both the
            // property and its cache, so right after Init, Save sees no changed column apart from
            // what PreSave stamps.
            UpID = this._upID = rs.GetInt32(0);
            // Date columns are read as strings and parsed by Date.DateFromString; the same applies
            // to DateEdited, FollowUpDate and DueDate.
            DateCreated = this._dateCreated = Date.DateFromString(rs.GetString(1));
            // String columns pass through Utilities.EvalStringIgnoreTab before being stored.
            CreatedBy = this._createdBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            DateEdited = this._dateEdited = Date.DateFromString(rs.GetString(3));
            EditedBy = this._editedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            // ViewingRights is read with GetByte and keeps its byte range of 0 to 255.
            ViewingRights = this._viewingRights = rs.GetByte(5);
            CusSeqNum = this._cusSeqNum = rs.GetInt32(6);
            // Byte flag columns are turned into bool through Utilities.ConvertType<bool>.
            // Completed, ReturnVisit, FollowUp, InterestLevel, Lost and AssignedToStatus are read
            // the same way.
            Status = this._status = (Utilities.ConvertType<bool>(rs.GetByte(7)));
            Details = this._details = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Salesperson = this._salesperson = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            Completed = this._completed = (Utilities.ConvertType<bool>(rs.GetByte(10)));
            // GetDouble means the PotentialSale column must come back as a float type; another
            // numeric type would make this cast throw.
            PotentialSale = this._potentialSale = rs.GetDouble(11);
            // Time columns are read as strings and converted by Time.TimeOrNullFromDatabase with
            // false as its second argument; TimeEdited and FollowUpTime use the same call.
            TimeCreated = this._timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(12), false);
            TimeEdited = this._timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(13), false);
            UpType = this._upType = rs.GetInt32(14);
            ReturnVisit = this._returnVisit = (Utilities.ConvertType<bool>(rs.GetByte(15)));
            FollowUp = this._followUp = (Utilities.ConvertType<bool>(rs.GetByte(16)));
            FollowUpDate = this._followUpDate = Date.DateFromString(rs.GetString(17));
            FollowUpTime = this._followUpTime = Time.TimeOrNullFromDatabase(rs.GetString(18), false);
            InterestLevel = this._interestLevel = (Utilities.ConvertType<bool>(rs.GetByte(19)));
            LocationID = this._locationID = rs.GetInt32(20);
            AdSourceID = this._adSourceID = rs.GetInt32(21);
            PromoID = this._promoID = rs.GetInt32(22);
            Lost = this._lost = (Utilities.ConvertType<bool>(rs.GetByte(23)));
            AssignedToStatus = this._assignedToStatus = (Utilities.ConvertType<bool>(rs.GetByte(24)));
            DueDate = this._dueDate = Date.DateFromString(rs.GetString(25));
            LMSID = this._lMSID = Utilities.EvalStringIgnoreTab(rs.GetString(26));
            LeadDetails = this._leadDetails = Utilities.EvalStringIgnoreTab(rs.GetString(27));
            InsertedBy = this._insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(28));
            // SqlHelper.GetNullableDate turns a database NULL into null. LastChangedDateTime is
            // read the same way at ordinal 31.
            InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 29);
            LastChangedBy = this._lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(30));
            LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 31);
        }

        /// <summary>
        /// Merge the passed CMUPS over the one in memory.
        /// </summary>
        /// <param name="cmups"></param>
        public void Merge(CMUPS cmups)
        {
            // Merge sets only the properties and leaves the cached fields alone. Every merged
            // value that differs from the cache is therefore written by the next Save. UpID is not
            // merged, so this object keeps its own row.
            if (cmups != null)
            {
                DateCreated = cmups.DateCreated;
                CreatedBy = cmups.CreatedBy;
                DateEdited = cmups.DateEdited;
                EditedBy = cmups.EditedBy;
                ViewingRights = cmups.ViewingRights;
                CusSeqNum = cmups.CusSeqNum;
                Status = cmups.Status;
                Details = cmups.Details;
                Salesperson = cmups.Salesperson;
                Completed = cmups.Completed;
                PotentialSale = cmups.PotentialSale;
                TimeCreated = cmups.TimeCreated;
                TimeEdited = cmups.TimeEdited;
                UpType = cmups.UpType;
                ReturnVisit = cmups.ReturnVisit;
                FollowUp = cmups.FollowUp;
                FollowUpDate = cmups.FollowUpDate;
                FollowUpTime = cmups.FollowUpTime;
                InterestLevel = cmups.InterestLevel;
                LocationID = cmups.LocationID;
                AdSourceID = cmups.AdSourceID;
                PromoID = cmups.PromoID;
                Lost = cmups.Lost;
                AssignedToStatus = cmups.AssignedToStatus;
                DueDate = cmups.DueDate;
                LMSID = cmups.LMSID;
                LeadDetails = cmups.LeadDetails;
                // The tracking values are copied through their internal setters. Save never writes
                // these columns, but the merged LastChangedDateTime does change which row version
                // the next UPDATE's WHERE clause will match.
                InsertedBy = cmups.InsertedBy;
                InsertedDateTime = cmups.InsertedDateTime;
                LastChangedBy = cmups.LastChangedBy;
                LastChangedDateTime = cmups.LastChangedDateTime;
            }

            // This call sits outside the null check, so it runs even when cmups is null and
            // nothing was merged.
            AddOnInit(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Only this class and its assembly can set the key. Init loads it, Save sets it from the
        /// new identity after an insert, and Delete resets it to 0.
        /// </summary>
        public int UpID
        {
            get;
            internal set;
        }

        public Date DateCreated
        {
            get;
            set;
        }

        public string CreatedBy
        {
            get;
            set;
        }

        public Date DateEdited
        {
            get;
            set;
        }

        public string EditedBy
        {
            get;
            set;
        }

        public byte ViewingRights
        {
            get;
            set;
        }

        public int CusSeqNum
        {
            get;
            set;
        }

        public bool Status
        {
            get;
            set;
        }

        public string Details
        {
            get;
            set;
        }

        public string Salesperson
        {
            get;
            set;
        }

        public bool Completed
        {
            get;
            set;
        }

        public double PotentialSale
        {
            get;
            set;
        }

        public Time TimeCreated
        {
            get;
            set;
        }

        public Time TimeEdited
        {
            get;
            set;
        }

        public int UpType
        {
            get;
            set;
        }

        public bool ReturnVisit
        {
            get;
            set;
        }

        public bool FollowUp
        {
            get;
            set;
        }

        public Date FollowUpDate
        {
            get;
            set;
        }

        public Time FollowUpTime
        {
            get;
            set;
        }

        public bool InterestLevel
        {
            get;
            set;
        }

        public int LocationID
        {
            get;
            set;
        }

        public int AdSourceID
        {
            get;
            set;
        }

        public int PromoID
        {
            get;
            set;
        }

        public bool Lost
        {
            get;
            set;
        }

        public bool AssignedToStatus
        {
            get;
            set;
        }

        public Date DueDate
        {
            get;
            set;
        }

        public string LMSID
        {
            get;
            set;
        }

        public string LeadDetails
        {
            get;
            set;
        }

        #region LastChanged Properties
        /// <summary>
        /// InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime have internal
        /// setters. Init reads them from the row, but neither the INSERT nor the UPDATE in Save
        /// writes them.
        /// </summary>
        public string InsertedBy
        {
            get;
            internal set;
        }

        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// Save uses this value as the concurrency condition: null produces "IS NULL" and a value
        /// produces an equality test in the UPDATE's WHERE clause.
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }
        #endregion
        #endregion

        /// <summary>
        /// Flags this object to determine if this object
        /// currently exists in the database.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Zero means "not stored". For example, new CMUPS() has UpID 0, so this returns
                // false and Save inserts; after Get(42) it returns true and Save updates row 42. A
                // stored row whose UpID was 0 would be treated as new.
                return (0 != UpID);
            }
        }


        public override bool IsInsert
        {
            get
            {
                // Always the inverse of ExistsInDatabase, so it is true exactly when UpID is 0.
                return !ExistsInDatabase;
            }
        }
        /// <summary>
        /// Try to map this property as frindly as possible.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // The key as text, for example "42" for a loaded row and "0" for an unsaved one.
                return UpID.ToString();
            }
        }

        /// <summary>
        /// Returns the Table that this maps to, ensures that there is always a Table.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get
            {
                // Returns the TABLE constant, "CMUPS".
                return TABLE;
            }
        }

        /// <summary>
        /// Save this object to the database, if there are changes.
        /// </summary>
        /// <param name="skipValidation">flag to determine if validation
        ///     should be performed before save. Optional. Defaults to false.
        ///     Should be false from within the business tier.</param>
        /// <returns>List of operation responses describing the result of the save.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {

            // This stays null until one of the branches creates it, which is why the catch block
            // below checks for null before adding the exception.
            OperationResponseList operationResponse = null;
            IDataValidator validator = null;

            try
            {
                // Every parameter added in either branch goes onto this one command, which is
                // disposed when the using block ends.
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    if (ExistsInDatabase)
                    {
                        operationResponse = new OperationResponseList(ModelOperation.Update, skipValidation, this);
                        // PreSave runs before validation, so the validator sees the freshly
                        // stamped EditedBy and DateEdited values.
                        PreSave(operationResponse, skipValidation);

                        // When skipValidation is true, no validator is created and the only errors
                        // possible are SQL errors or exceptions.
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation error stops the update here. No SQL is built or run,
                        // PostSave is not called, and the response carrying the validation result
                        // is returned.
                        if (!operationResponse.IsError)
                        {
                            // bFirst decides whether to put a comma before the next column. For
                            // example, if only Details and Lost differ from their cache, the text
                            // becomes "UPDATE [dbo].[CMUPS] SET [Details]=@Details,[Lost]=@Lost"
                            // before the WHERE clause is added.
                            bool bFirst = true;
                            bool bAtLeastOneColumnNeedsUpdate = false;
                            comm.CommandText = "UPDATE [dbo].[CMUPS] SET ";
                            // Each block that follows compares a property with its cached field
                            // using !=. For Date and Time this uses whatever inequality those
                            // types define. A column is written only when this comparison reports
                            // a difference.
                            if ((DateCreated != this._dateCreated))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[DateCreated]=@DateCreated";
                                SqlHelper.AddWithValue(comm, "@DateCreated", DateCreated);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            // Strings compare by value. A changed string is sent as a VarChar of
                            // the column's declared width after passing through
                            // EvalSqlString(false, true, ...).
                            if ((CreatedBy != this._createdBy))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[CreatedBy]=@CreatedBy";
                                SqlHelper.AddWithValue(comm, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((DateEdited != this._dateEdited))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[DateEdited]=@DateEdited";
                                SqlHelper.AddWithValue(comm, "@DateEdited", DateEdited);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((EditedBy != this._editedBy))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[EditedBy]=@EditedBy";
                                SqlHelper.AddWithValue(comm, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((ViewingRights != this._viewingRights))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[ViewingRights]=@ViewingRights";
                                SqlHelper.AddWithValue(comm, "@ViewingRights", ViewingRights);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((CusSeqNum != this._cusSeqNum))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[CusSeqNum]=@CusSeqNum";
                                SqlHelper.AddWithValue(comm, "@CusSeqNum", CusSeqNum);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            // Status is read from a byte column in Init but sent here as its bool
                            // value.
                            if ((Status != this._status))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[Status]=@Status";
                                SqlHelper.AddWithValue(comm, "@Status", Status);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((Details != this._details))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[Details]=@Details";
                                SqlHelper.AddWithValue(comm, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((Salesperson != this._salesperson))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[Salesperson]=@Salesperson";
                                SqlHelper.AddWithValue(comm, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((Completed != this._completed))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[Completed]=@Completed";
                                SqlHelper.AddWithValue(comm, "@Completed", Completed);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            // Doubles compare exactly, so any change in the value, however small,
                            // adds the column.
                            if ((PotentialSale != this._potentialSale))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[PotentialSale]=@PotentialSale";
                                SqlHelper.AddWithValue(comm, "@PotentialSale", PotentialSale);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((TimeCreated != this._timeCreated))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[TimeCreated]=@TimeCreated";
                                SqlHelper.AddWithValue(comm, "@TimeCreated", TimeCreated);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((TimeEdited != this._timeEdited))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[TimeEdited]=@TimeEdited";
                                SqlHelper.AddWithValue(comm, "@TimeEdited", TimeEdited);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((UpType != this._upType))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[UpType]=@UpType";
                                SqlHelper.AddWithValue(comm, "@UpType", UpType);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((ReturnVisit != this._returnVisit))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[ReturnVisit]=@ReturnVisit";
                                SqlHelper.AddWithValue(comm, "@ReturnVisit", ReturnVisit);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((FollowUp != this._followUp))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[FollowUp]=@FollowUp";
                                SqlHelper.AddWithValue(comm, "@FollowUp", FollowUp);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((FollowUpDate != this._followUpDate))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[FollowUpDate]=@FollowUpDate";
                                SqlHelper.AddWithValue(comm, "@FollowUpDate", FollowUpDate);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((FollowUpTime != this._followUpTime))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[FollowUpTime]=@FollowUpTime";
                                SqlHelper.AddWithValue(comm, "@FollowUpTime", FollowUpTime);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((InterestLevel != this._interestLevel))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[InterestLevel]=@InterestLevel";
                                SqlHelper.AddWithValue(comm, "@InterestLevel", InterestLevel);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((LocationID != this._locationID))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[LocationID]=@LocationID";
                                SqlHelper.AddWithValue(comm, "@LocationID", LocationID);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((AdSourceID != this._adSourceID))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[AdSourceID]=@AdSourceID";
                                SqlHelper.AddWithValue(comm, "@AdSourceID", AdSourceID);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((PromoID != this._promoID))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[PromoID]=@PromoID";
                                SqlHelper.AddWithValue(comm, "@PromoID", PromoID);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((Lost != this._lost))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[Lost]=@Lost";
                                SqlHelper.AddWithValue(comm, "@Lost", Lost);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((AssignedToStatus != this._assignedToStatus))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[AssignedToStatus]=@AssignedToStatus";
                                SqlHelper.AddWithValue(comm, "@AssignedToStatus", AssignedToStatus);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((DueDate != this._dueDate))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[DueDate]=@DueDate";
                                SqlHelper.AddWithValue(comm, "@DueDate", DueDate);
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((LMSID != this._lMSID))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[LMSID]=@LMSID";
                                SqlHelper.AddWithValue(comm, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            if ((LeadDetails != this._leadDetails))
                            {
                                comm.CommandText += (bFirst ? "" : ",") + "[LeadDetails]=@LeadDetails";
                                SqlHelper.AddWithValue(comm, "@LeadDetails", SqlDbType.VarChar, LEADDETAILS_SIZE, EvalSqlString(false, true, LeadDetails));
                                bAtLeastOneColumnNeedsUpdate = true;
                                bFirst = false;
                            }
                            // The WHERE clause is appended even when no column changed. That does
                            // no harm, because the statement only runs when
                            // bAtLeastOneColumnNeedsUpdate is true.
                            comm.CommandText += " WHERE [UpID]=@UpID ";
                            SqlHelper.AddWithValue(comm, "@UpID", UpID);
                            // SQL's "= NULL" never matches, so a null LastChangedDateTime must be
                            // tested with IS NULL. Either form makes the UPDATE match only the row
                            // version whose LastChangedDateTime equals the value on this object.
                            if (!LastChangedDateTime.HasValue)
                            {
                                comm.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                comm.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(comm, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }
                            // With no changed column, no statement runs, no "Save" result is added
                            // and no Refresh happens, but PostSave still runs below.
                            if (bAtLeastOneColumnNeedsUpdate)
                            {
                                // Runs the UPDATE with 1 as the helper's second argument and
                                // records the returned SqlResponse under "Save".
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(comm, 1);
                                operationResponse.AddResult("Save", sqlResponse);
                                if (!sqlResponse.IsError)
                                {
                                    // Refresh reloads the row, setting both the properties and the
                                    // cache to the stored values, including the new tracking
                                    // columns. The next Save then compares against them. When the
                                    // update reports an error, no refresh happens and the edited
                                    // properties still differ from the cache, so a retry sends
                                    // them again.
                                    Refresh();
                                }
                            }
                            // PostSave runs after the SQL attempt whether it succeeded or failed,
                            // but never after a validation error.
                            PostSave(operationResponse, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert path is taken when UpID is 0. It follows the same order as
                        // the update: create the response, stamp with PreSave, validate, then run
                        // SQL.
                        operationResponse = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
                        PreSave(operationResponse, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            operationResponse.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!operationResponse.IsError)
                        {
                            // The INSERT names 27 columns and leaves out UpID and the four
                            // tracking columns. Unlike the UPDATE, it sends every value without
                            // comparing against the cache.
                            comm.CommandText = "INSERT INTO [dbo].[CMUPS] ([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[CusSeqNum],[Status],[Details],[Salesperson],[Completed],[PotentialSale],[TimeCreated],[TimeEdited],[UpType],[ReturnVisit],[FollowUp],[FollowUpDate],[FollowUpTime],[InterestLevel],[LocationID],[AdSourceID],[PromoID],[Lost],[AssignedToStatus],[DueDate],[LMSID],[LeadDetails]) VALUES (@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@CusSeqNum,@Status,@Details,@Salesperson,@Completed,@PotentialSale,@TimeCreated,@TimeEdited,@UpType,@ReturnVisit,@FollowUp,@FollowUpDate,@FollowUpTime,@InterestLevel,@LocationID,@AdSourceID,@PromoID,@Lost,@AssignedToStatus,@DueDate,@LMSID,@LeadDetails)";
                            SqlHelper.AddWithValue(comm, "@DateCreated", DateCreated);
                            SqlHelper.AddWithValue(comm, "@CreatedBy", SqlDbType.VarChar, CREATEDBY_SIZE, EvalSqlString(false, true, CreatedBy));
                            SqlHelper.AddWithValue(comm, "@DateEdited", DateEdited);
                            SqlHelper.AddWithValue(comm, "@EditedBy", SqlDbType.VarChar, EDITEDBY_SIZE, EvalSqlString(false, true, EditedBy));
                            SqlHelper.AddWithValue(comm, "@ViewingRights", ViewingRights);
                            SqlHelper.AddWithValue(comm, "@CusSeqNum", CusSeqNum);
                            SqlHelper.AddWithValue(comm, "@Status", Status);
                            SqlHelper.AddWithValue(comm, "@Details", SqlDbType.VarChar, DETAILS_SIZE, EvalSqlString(false, true, Details));
                            SqlHelper.AddWithValue(comm, "@Salesperson", SqlDbType.VarChar, SALESPERSON_SIZE, EvalSqlString(false, true, Salesperson));
                            SqlHelper.AddWithValue(comm, "@Completed", Completed);
                            SqlHelper.AddWithValue(comm, "@PotentialSale", PotentialSale);
                            SqlHelper.AddWithValue(comm, "@TimeCreated", TimeCreated);
                            SqlHelper.AddWithValue(comm, "@TimeEdited", TimeEdited);
                            SqlHelper.AddWithValue(comm, "@UpType", UpType);
                            SqlHelper.AddWithValue(comm, "@ReturnVisit", ReturnVisit);
                            SqlHelper.AddWithValue(comm, "@FollowUp", FollowUp);
                            SqlHelper.AddWithValue(comm, "@FollowUpDate", FollowUpDate);
                            SqlHelper.AddWithValue(comm, "@FollowUpTime", FollowUpTime);
                            SqlHelper.AddWithValue(comm, "@InterestLevel", InterestLevel);
                            SqlHelper.AddWithValue(comm, "@LocationID", LocationID);
                            SqlHelper.AddWithValue(comm, "@AdSourceID", AdSourceID);
                            SqlHelper.AddWithValue(comm, "@PromoID", PromoID);
                            SqlHelper.AddWithValue(comm, "@Lost", Lost);
                            SqlHelper.AddWithValue(comm, "@AssignedToStatus", AssignedToStatus);
                            SqlHelper.AddWithValue(comm, "@DueDate", DueDate);
                            SqlHelper.AddWithValue(comm, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, EvalSqlString(false, true, LMSID));
                            SqlHelper.AddWithValue(comm, "@LeadDetails", SqlDbType.VarChar, LEADDETAILS_SIZE, EvalSqlString(false, true, LeadDetails));
                            // The helper runs the INSERT and returns the generated identity in
                            // sqlResponse.Identity.
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(comm);
                            operationResponse.AddResult("Save", sqlResponse);
                            if (!sqlResponse.IsError)
                            {
                                // UpID must be set before Refresh, because Refresh selects by
                                // UpID. If Refresh then fails, the object already counts as
                                // existing but its cache still holds the constructor defaults, so
                                // the next Save issues an UPDATE of every property that differs
                                // from those defaults.
                                UpID = sqlResponse.Identity;
                                Refresh();
                            }
                            // As in the update branch, PostSave runs after the insert attempt
                            // whether the SQL succeeded or not.
                            PostSave(operationResponse, skipValidation);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception is thrown before either branch creates operationResponse (for
                // example, while obtaining the command), a list is created here to carry it.
                if (operationResponse == null) operationResponse = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                operationResponse.AddResult("Save", e);
            }

            return operationResponse;
        }

        /// <summary>
        /// Stamps who edited the row and when, on every Save, before validation and before any SQL
        /// is built.
        /// </summary>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            // Because these are set on every Save, they become changed columns whenever they
            // differ from the cached values, even if the caller edited nothing else.
            EditedBy = DbLogon.Username;
            DateEdited = Date.Now;
            // Only a new row gets its creation stamp here. That stamp copies the edit stamp, so on
            // insert DateCreated equals DateEdited and CreatedBy equals EditedBy.
            if (!ExistsInDatabase)
            {
                CreatedBy = EditedBy;
                DateCreated = DateEdited;
            }
        }

        /// <summary>
        /// Refreshes the state of the object, based on the Primary Key.
        /// </summary>
        /// <returns>boolean indicating success/failure</returns>
        public override bool Refresh()
        {
            // The result stays false unless a row is found and loaded.
            bool bRefreshed = false;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // Selects by the current UpID property, so for an unsaved object (UpID 0) this
                    // simply looks for a row keyed 0.
                    comm.CommandText = BASE_QUERY +
                            "WHERE [UpID]=@UpID";
                    SqlHelper.AddWithValue(comm, "@UpID", UpID);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        // When no row matches, for example after the row was deleted, this returns
                        // false and leaves the object untouched. When a row matches, Init
                        // overwrites both the properties and the cache, discarding any unsaved
                        // edits.
                        if (rs.Read())
                        {
                            Init(rs);
                            bRefreshed = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception is logged and reported as false; Init may already have overwritten
                // some of the fields by then.
                LOG.Error(e);
                bRefreshed = false;
            }
            return bRefreshed;
        }

        /// <summary>
        /// Static method to load this object from the database.
        /// </summary>
        /// <param name="UpID">Primary key for CMUPS.</param>
        /// <returns>fully loaded object or NULL if an error occurs or the item does not exist.</returns>
        public static CMUPS Get(int UpID)
        {
            // Stays null when no row matches or when the query throws, so the caller sees the same
            // null result in both cases.
            CMUPS cmups = null;
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    comm.CommandText = BASE_QUERY +
                            "WHERE [UpID]=@UpID";
                    SqlHelper.AddWithValue(comm, "@UpID", UpID);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor runs the default constructor, then Init, then
                            // AddOnInit(false), so the returned object has no pending changes.
                            cmups = new CMUPS(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                cmups = null;
            }
            return cmups;
        }

        /// <summary>
        /// Static method to batch load from the database.
        /// </summary>
        /// <param name="UpID">Primary key for CMUPS.</param>
        /// <returns>List of CMUPS or empty list if an error occurs or the item does not exist.</returns>
        public static List<CMUPS> Get(List<int> UpID)
        {
            // Starts empty, so an empty input list or no matching rows both give an empty result.
            List<CMUPS> items = new List<CMUPS>();
            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // The query ends with "WHERE " so that SqlHelper.AddSqlInClause can append the
                    // condition on [UpID] over the given ids, using parameter names built from the
                    // @Param prefix.
                    comm.CommandText = BASE_QUERY + "WHERE ";

                    SqlHelper.AddSqlInClause(comm, "@Param", "[UpID]", UpID, false);
                    using (SqlDataReader rs = comm.ExecuteReader())
                    {
                        // One object is made per returned row. No ORDER BY is applied, so row
                        // order is whatever the server returns, and ids with no row are simply
                        // absent, which can make the result shorter than the input.
                        while (rs.Read())
                        {
                            items.Add(new CMUPS(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On an exception, any partly filled list is replaced by an empty one, so a caller
                // cannot tell a failure from "no matches" except through the log.
                items = new List<CMUPS>();
            }
            return items;
        }


        /// <summary>
        /// Resets the object state to the cached version.
        /// </summary>
        public void ResetFromCached()
        {
            // Copies every cached field back into its property, discarding edits made since the
            // last constructor, Init or Delete. This includes Merge results and UpID, which after
            // a successful Delete is 0 in both copies.
            UpID = this._upID;
            DateCreated = this._dateCreated;
            CreatedBy = this._createdBy;
            DateEdited = this._dateEdited;
            EditedBy = this._editedBy;
            ViewingRights = this._viewingRights;
            CusSeqNum = this._cusSeqNum;
            Status = this._status;
            Details = this._details;
            Salesperson = this._salesperson;
            Completed = this._completed;
            PotentialSale = this._potentialSale;
            TimeCreated = this._timeCreated;
            TimeEdited = this._timeEdited;
            UpType = this._upType;
            ReturnVisit = this._returnVisit;
            FollowUp = this._followUp;
            FollowUpDate = this._followUpDate;
            FollowUpTime = this._followUpTime;
            InterestLevel = this._interestLevel;
            LocationID = this._locationID;
            AdSourceID = this._adSourceID;
            PromoID = this._promoID;
            Lost = this._lost;
            AssignedToStatus = this._assignedToStatus;
            DueDate = this._dueDate;
            LMSID = this._lMSID;
            LeadDetails = this._leadDetails;
            InsertedBy = this._insertedBy;
            InsertedDateTime = this._insertedDateTime;
            LastChangedBy = this._lastChangedBy;
            LastChangedDateTime = this._lastChangedDateTime;
        }
        /// <summary>
        /// Deletes the current object from the database.
        /// </summary>
        /// <param name="skipValidation"></param>
        /// <returns></returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // The response is created before the try block so that the catch block can always
            // attach an exception to it.
            OperationResponseList operationResponse = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand comm = DbLogon.SqlCommand)
                {
                    // Delete has no PreSave step. When validation is not skipped, it validates
                    // with ModelOperation.Delete, and a validation error skips the DELETE
                    // entirely.
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        operationResponse.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!operationResponse.IsError)
                    {
                        // The DELETE matches on UpID alone.
                        comm.CommandText = "DELETE FROM [dbo].[CMUPS] WHERE [UpID]=@UpID";
                        SqlHelper.AddWithValue(comm, "@UpID", UpID);
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(comm);
                        operationResponse.AddResult("Delete", sqlResponse);

                        // PostDelete runs before the success check, so it also runs when the
                        // DELETE reported an error.
                        PostDelete(operationResponse);

                        if (!sqlResponse.IsError)
                        {
                            // On success the key and tracking values are cleared in both copies,
                            // so ExistsInDatabase becomes false. The other fields keep their
                            // values, so calling Save afterwards inserts a new row with the same
                            // data and a new UpID.
                            this.UpID = this._upID = 0;
                            InsertedBy = this._insertedBy = "";
                            InsertedDateTime = this._insertedDateTime = null;
                            LastChangedBy = this._lastChangedBy = "";
                            LastChangedDateTime = this._lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                operationResponse.AddResult("Delete", e);
            }
            return operationResponse;
        }

        /// <summary>
        /// ToString that iditifies this object as a CMUPS.
        /// </summary>
        /// <returns>String denoting this a CMUPS.</returns>
        public override string ToString()
        {
            // Returns the same constant text for every instance, whatever its key or data.
            return "CMUPS";
        }


        /// <summary>
        /// Compares CMUPS based on UpID.
        /// </summary>
        /// <param name="obj">Object to compare this to.</param>
        /// <returns>boolean indicating if the Primary Key of both objects is the same.</returns>
        public override bool Equals(object obj)
        {
            // Equality depends only on UpID. Two unsaved objects (both UpID 0) compare equal, and
            // any instance for which "is CMUPS" holds can match.
            return (obj != null && obj is CMUPS && ((CMUPS)obj).UpID == UpID);
        }

        /// <summary>
        /// Returns a unique Hash Code for this object, based on the Primary key.
        /// </summary>
        /// <returns>unique hashcode based on Primary key.</returns>
        public override int GetHashCode()
        {
            // Consistent with Equals because both use only UpID. Since Save on insert and a
            // successful Delete change UpID, the same instance's hash code changes across those
            // calls, so an instance added to a hashed collection before either call is looked up
            // under its old hash.
            return UpID.GetHashCode();
        }
    }
}
