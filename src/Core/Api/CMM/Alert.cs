/*
 * Alert maps one row of the CMALERTS table to an object that Json.NET can serialize, and writes it
 * back to the database. Get runs BASE_QUERY filtered by ID and hands the reader to the
 * SqlDataReader constructor, which reads all 27 columns by position. Save picks UPDATE or INSERT
 * from whether _alertID is empty, stamps edit (and, on insert, creation) dates, times and user
 * from DbLogon, and returns false on any exception. Get likewise returns null on failure. The
 * column order in BASE_QUERY, the ordinals in the reader constructor and the parameter lists in
 * Save must stay in step.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Data.SqlClient;
using Zenlavo.Database;

namespace Zenlavo.Core.Api.CMM
{
    /// <summary>
    /// Identity is the AlertID string alone: ToString, Equals and GetHashCode all use it, so two
    /// objects for the same row are equal even if their other fields differ.
    /// </summary>
    [JsonObject]
    public class Alert
    {
        
        /// <summary>
        /// An empty or null ID means the alert has not been stored yet; Save then takes the insert
        /// branch and fills this with a new GUID string.
        /// </summary>
        private string _alertID;						 
        /// <summary>
        /// Dates and times are held in the Date and Time types but stored as strings in the table,
        /// so Date.DateFromString on read and ToString on write must round-trip the same format.
        /// </summary>
        private Date _dateCreated;					 
        private string _createdBy;					 
        /// <summary>
        /// Save writes the current date to the row's DateEdited column but does not assign this
        /// field, so the object keeps the old value until it is reloaded with Get.
        /// </summary>
        private Date _dateEdited;					 
        private string _editedBy;					 
        /// <summary>
        /// Stored in the table as a byte: read with GetByte and cast back to byte in Save, so every
        /// ViewingRights value must fit in 0..255.
        /// </summary>
        private ViewingRights _viewingRights;				 
        /// <summary>
        /// Together with _relatedTableID this points the alert at a row in another table; Unknown
        /// and 0 are the defaults for an alert not tied to any row.
        /// </summary>
        private SourceDestinationTable _relatedTable;				 
        private int _relatedTableID;				 
        /// <summary>
        /// _status and _assignedToStatus share the Status enum and are each stored as a single
        /// byte.
        /// </summary>
        private Status _status;						 
        private string _userName;					 
        private string _alertType;					 
        private string _details;					 
        private string _actionTaken;				 
        /// <summary>
        /// A null reminder date, reminder time or due date is written to the table as an empty
        /// string rather than as SQL NULL.
        /// </summary>
        private Date _reminderDate;				 
        private string _oldValue;					 
        private string _newValue;					 
        /// <summary>
        /// Only the insert branch of Save writes this flag, so changing it on an alert that is
        /// already stored has no effect on the row.
        /// </summary>
        private bool _systemGenerated;				 
        private bool _recurring;					 
        private bool _completed;					 
        private Time _timeCreated;						 
        private Time _timeEdited;						 
        private bool _reminder;					 
        private Time _reminderTime;						 
        private Status _assignedToStatus;			 
        private Date _dueDate;					 
        /// <summary>
        /// A byte, so priority ranges from 0 to 255 and is passed to SQL unchanged.
        /// </summary>
        private byte _priority;						 
        private string _alertType2;					 

        /// <summary>
        /// Json.NET calls this constructor and then sets properties. AlertID, CreatedBy, EditedBy
        /// and the created and edited dates and times have only getters, so they keep these
        /// defaults after deserialization. A deserialized alert therefore has an empty ID, and Save
        /// inserts it as a new row.
        /// </summary>
        [JsonConstructor]
        private Alert()
        {
            _alertID = "";					 	  
            _dateCreated = null;				 	  
            _createdBy = "";					 	  
            _dateEdited = null;					 	  
            _editedBy = "";					 	  
            _viewingRights = ViewingRights.Public;		 
            _relatedTable = SourceDestinationTable.Unknown;
            _relatedTableID = 0;				 	  
            _status = Status.ToBeAssigned;		 
            _userName = "";					 	  
            _alertType = "";					 	  
            _details = "";					 	  
            _actionTaken = "";					 	  
            _reminderDate = null;				 	  
            _oldValue = "";					 	  
            _newValue = "";					 	  
            _systemGenerated = false;			 	  
            _recurring = false;					 	  
            _completed = false;					 	  
            _timeCreated = null;						  
            _timeEdited = null;						  
            _reminder = false;					 	  
            _reminderTime = null;						  
            _assignedToStatus = Status.ToBeAssigned;		  
            _dueDate = null;						  
            _priority = 0;					 	  
            _alertType2 = "";				 	  
        }

        /// <summary>
        /// Columns are read by ordinal, 0 for AlertID through 26 for AlertType2, matching
        /// BASE_QUERY. Any reordering there breaks this. GetString and GetByte throw on a database
        /// NULL, so every column read here must hold a value. this() runs first, though every field
        /// is then overwritten.
        /// </summary>
        public Alert(SqlDataReader rs) : this()
        {
            _alertID = rs.GetString(0);					//Set AlertId to the first result                                                       
            _dateCreated = Date.DateFromString(rs.GetString(1));				//Set DateCreated to the second result 
            _createdBy = rs.GetString(2);					//Set CreatedBy to the third result                                                     
            _dateEdited = Date.DateFromString(rs.GetString(3));				//Set DateEdited to the fourth result 
            _editedBy = rs.GetString(4);					//Set EditedBy to the fifth result                                                      
            // The byte is cast to the enum without a range check; a value with no enum name is
            // kept as a bare number, and StringEnumConverter then writes it as that number.
            _viewingRights = (ViewingRights)rs.GetByte(5);		//Set ViewingRights to the 6th result                                       
            _relatedTable = (SourceDestinationTable)rs.GetByte(6);		//Set RelatedTable to the 7th result                                        
            _relatedTableID = rs.GetInt32(7);				//Set RelatedTableId to the 8th result                                                  
            _status = (Status)rs.GetByte(8);				//Set Status to the 9th result                                                         
            _userName = rs.GetString(9);					//Set UserName to the 10th result                                                       
            _alertType = rs.GetString(10);					//Set AlertType to the 11th result                                                      
            _details = rs.GetString(11);					//Set Detail to the 12th result                                                         
            _actionTaken = rs.GetString(12);					//Set ActionTaken to the 13th result                                                    
            _reminderDate = Date.DateFromString(rs.GetString(13));				//Set ReminderDate to the 14th result 
            _oldValue = rs.GetString(14);					//Set OldValue to the 15th result                                                       
            _newValue = rs.GetString(15);					//Set NewValue to the 16th result                                                       
            // The flag columns are bytes that Utilities.ConvertType turns into bool, with false as
            // the fallback value it is given.
            _systemGenerated = Utilities.ConvertType<bool>(rs.GetByte(16), false);	//Set SystemGenerated to the 17th result                                    
            _recurring = Utilities.ConvertType<bool>(rs.GetByte(17), false);	//Set Recurring to the 18th result                                          
            _completed = Utilities.ConvertType<bool>(rs.GetByte(18), false);	//Set Completed to the 19th result   
            _timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(19));				//Set TimeCreated to the 20th result 
            _timeEdited = Time.TimeOrNullFromDatabase(rs.GetString(20));			//Set TimeEdited to the 21st result 
            // Set Reminder to the 22nd result.
            _reminder = Utilities.ConvertType<bool>(rs.GetByte(21), false);

            _reminderTime = Time.TimeOrNullFromDatabase(rs.GetString(22));			//Set ReminderTime to the 23rd result 
            _assignedToStatus = (Status)rs.GetByte(23);			//Set AssignedToStatus to the 24th result                                   
            _dueDate = Date.DateFromString(rs.GetString(24));				//Set DueDate to the 25th result 
            _priority = rs.GetByte(25);					//Set Priority to the 26th result                                       
            _alertType2 = rs.GetString(26);					//Set AlertType2 to the 27th result                                        
        }

        /// <summary>
        /// JSON property names are the C# property names, so the table column RelatedTable appears
        /// in JSON as ReleatedTable and RelatedTableID as RelatedTableId.
        /// </summary>
        [JsonProperty]
        public string AlertID => _alertID;

        /// <summary>
        /// ZenlavoDateConverter controls how Date values appear in JSON; the Time properties use
        /// ZenlavoTimeConverter in the same way.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateCreated => _dateCreated;
        
        [JsonProperty]
        public string CreatedBy => _createdBy;
        
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DateEdited => _dateEdited;
        
        [JsonProperty]
        public string EditedBy => _editedBy;
        
        /// <summary>
        /// StringEnumConverter writes the enum name instead of its number; the same applies to
        /// ReleatedTable, Status and AssignedToStatus.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public ViewingRights ViewingRights
        {
            get { return _viewingRights; }
            set { _viewingRights = value; }
        }

        /// <summary>
        /// Spelled ReleatedTable, and that spelling is also the JSON key; renaming it changes the
        /// serialized output.
        /// </summary>
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public SourceDestinationTable ReleatedTable
        {
            get { return _relatedTable; }
            set { _relatedTable = value; }
        }

        [JsonProperty]
        public int RelatedTableId
        {
            get { return _relatedTableID; }
            set { _relatedTableID = value; }
        }
        
        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public Status Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [JsonProperty]
        public string Username
        {
            get { return _userName; }
            set { _userName = value; }
        }

        [JsonProperty]
        public string AlertType
        {
            get { return _alertType; }
            set { _alertType = value; }
        }

        [JsonProperty]
        public string Detail
        {
            get { return _details; }
            set { _details = value; }
        }

        [JsonProperty]
        public string ActionTaken
        {
            get { return _actionTaken; }
            set { _actionTaken = value; }
        }
        
        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date ReminderDate
        {
            get { return _reminderDate; }
            set { _reminderDate = value; }
        }

        [JsonProperty]
        public string OldValue
        {
            get { return _oldValue; }
            set { _oldValue = value; }
        }

        [JsonProperty]
        public string NewValue
        {
            get { return _newValue; }
            set { _newValue = value; }
        }

        [JsonProperty]
        public bool SystemGenerated
        {
            get { return _systemGenerated; }
            set { _systemGenerated = value; }
        }

        [JsonProperty]
        public bool Recurring
        {
            get { return _recurring; }
            set { _recurring = value; }
        }

        [JsonProperty]
        public bool Completed
        {
            get { return _completed; }
            set { _completed = value; }
        }
        
        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeCreated => _timeCreated;

        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time TimeEdited => _timeEdited;

        [JsonProperty]
        public bool Reminder
        {
            get { return _reminder; }
            set { _reminder = value; }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoTimeConverter))]
        public Time ReminderTime
        {
            get { return _reminderTime; }
            set { _reminderTime = value; }
        }

        [JsonProperty, JsonConverter(typeof(StringEnumConverter))]
        public Status AssignedToStatus
        {
            get { return _assignedToStatus; }
            set { _assignedToStatus = value; }
        }

        [JsonProperty, JsonConverter(typeof(ZenlavoDateConverter))]
        public Date DueDate
        {
            get { return _dueDate; }
            set { _dueDate = value; }
        }
        
        [JsonProperty]
        public byte Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        [JsonProperty]
        public string AlertType2
        {
            get { return _alertType2; }
            set { _alertType2 = value; }
        }

        /// <summary>
        /// Produces a new GUID string in the 36-character hyphenated form. It is called only from
        /// the insert branch of Save.
        /// </summary>
        private string GenerateId() => Guid.NewGuid().ToString();

        /// <summary>
        /// The column order here sets the ordinals used by the reader constructor. WITH(NOLOCK)
        /// lets the read run without waiting on locks, at the cost of possibly seeing uncommitted
        /// rows. The trailing space lets a WHERE clause be appended directly.
        /// </summary>
        private static string BASE_QUERY =  "SELECT [AlertID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[UserName],[AlertType],[Details],[ActionTaken],[ReminderDate],[OldValue],[NewValue],[SystemGenerated],[Recurring],[Completed],[TimeCreated],[TimeEdited],[Reminder],[ReminderTime],[AssignedToStatus],[DueDate],[Priority],[AlertType2] FROM [dbo].[CMALERTS] WITH(NOLOCK) ";

        /// <summary>
        /// Performs an insert or update, whichever action is appropriate
        /// </summary>
        /// <returns>True if successful</returns>
        public bool Save()
        {
            // Stays false unless the executed command reports success; the catch block also resets
            // it to false.
            bool ok = false;
            try
            {
                // The using block disposes the command once Save finishes, whether it succeeds or
                // throws.
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {

                    //Update
                    if (_alertID != null && _alertID.Length > 0)
                    {
                        // The update leaves DateCreated, CreatedBy, SystemGenerated and
                        // TimeCreated out, so those keep the values set when the row was inserted.
                        sqlComm.CommandText = "UPDATE [dbo].[CMALERTS] SET [DateEdited]=@DateEdited,[EditedBy]=@EditedBy,[ViewingRights]=@ViewingRights,[RelatedTable]=@RelatedTable,[RelatedTableID]=@RelatedTableID,[Status]=@Status,[UserName]=@UserName,[AlertType]=@AlertType,[Details]=@Details,[ActionTaken]=@ActionTaken,[ReminderDate]=@ReminderDate,[OldValue]=@OldValue,[NewValue]=@NewValue,[Recurring]=@Recurring,[Completed]=@Completed,[TimeEdited]=@TimeEdited,[Reminder]=@Reminder,[ReminderTime]=@ReminderTime,[AssignedToStatus]=@AssignedToStatus,[DueDate]=@DueDate,[Priority]=@Priority,[AlertType2]=@AlertType2 WHERE [AlertID]=@AlertId";

                        // Edit date, edit time and editor come from the clock and
                        // DbLogon.Username, not from the object's fields, so setting them on the
                        // object would have no effect.
                        sqlComm.Parameters.AddWithValue("@DateEdited", Date.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@EditedBy", DbLogon.Username);
                        sqlComm.Parameters.AddWithValue("@ViewingRights", (byte)_viewingRights);
                        sqlComm.Parameters.AddWithValue("@RelatedTable", (byte)_relatedTable);
                        sqlComm.Parameters.AddWithValue("@RelatedTableID", _relatedTableID);
                        sqlComm.Parameters.AddWithValue("@Status", (byte)_status);
                        sqlComm.Parameters.AddWithValue("@UserName", _userName);
                        sqlComm.Parameters.AddWithValue("@AlertType", _alertType);
                        sqlComm.Parameters.AddWithValue("@Details", _details);
                        sqlComm.Parameters.AddWithValue("@ActionTaken", _actionTaken);
                        // Null dates and times become empty strings; on the next Get that empty
                        // string goes back through DateFromString or TimeOrNullFromDatabase.
                        sqlComm.Parameters.AddWithValue("@ReminderDate", _reminderDate != null ? _reminderDate.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@OldValue", _oldValue);
                        sqlComm.Parameters.AddWithValue("@NewValue", _newValue);
                        // Flags are sent as the integers 1 or 0, and the reader constructor reads
                        // them back as bytes.
                        sqlComm.Parameters.AddWithValue("@Recurring", _recurring ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@Completed", _completed ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@TimeEdited", Time.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@Reminder", _reminder ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@ReminderTime", _reminderTime != null ? _reminderTime.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@AssignedToStatus", (byte)_assignedToStatus);
                        sqlComm.Parameters.AddWithValue("@DueDate", _dueDate != null ? _dueDate.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@Priority", _priority);
                        sqlComm.Parameters.AddWithValue("@AlertType2", _alertType2);
                        // The WHERE clause matches on this ID; if no row has it, nothing is
                        // updated and the result depends on what SqlHelper.ExecuteUpdate reports.
                        sqlComm.Parameters.AddWithValue("@AlertId", _alertID);
                        ok = SqlHelper.ExecuteUpdate(sqlComm);

                    }
                    else//Insert
                    {
                        // Reached when _alertID is null or empty, which is the state after the
                        // private constructor or after JSON deserialization.
                        sqlComm.CommandText = "INSERT INTO [dbo].[CMALERTS] ([AlertID],[DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable],[RelatedTableID],[Status],[UserName],[AlertType],[Details],[ActionTaken],[ReminderDate],[OldValue],[NewValue],[SystemGenerated],[Recurring],[Completed],[TimeCreated],[TimeEdited],[Reminder],[ReminderTime],[AssignedToStatus],[DueDate],[Priority],[AlertType2]) VALUES (@AlertID,@DateCreated,@CreatedBy,@DateEdited,@EditedBy,@ViewingRights,@RelatedTable,@RelatedTableID,@Status,@UserName,@AlertType,@Details,@ActionTaken,@ReminderDate,@OldValue,@NewValue,@SystemGenerated,@Recurring,@Completed,@TimeCreated,@TimeEdited,@Reminder,@ReminderTime,@AssignedToStatus,@DueDate,@Priority,@AlertType2)";
                        // The ID is assigned before the insert runs. If the insert fails or
                        // throws, the object keeps this new ID, and the next Save takes the update
                        // branch against a row that may not exist.
                        _alertID = GenerateId();
                        sqlComm.Parameters.AddWithValue("@AlertId", _alertID);

                        // Created and edited stamps are both set to now and to the same user, so a
                        // fresh row shows identical creation and edit values.
                        sqlComm.Parameters.AddWithValue("@DateCreated", Date.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@CreatedBy", DbLogon.Username);
                        sqlComm.Parameters.AddWithValue("@DateEdited", Date.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@EditedBy", DbLogon.Username);
                        sqlComm.Parameters.AddWithValue("@ViewingRights", (byte)_viewingRights);
                        sqlComm.Parameters.AddWithValue("@RelatedTable", (byte)_relatedTable);
                        sqlComm.Parameters.AddWithValue("@RelatedTableID", _relatedTableID);
                        sqlComm.Parameters.AddWithValue("@Status", (byte)_status);
                        sqlComm.Parameters.AddWithValue("@UserName", _userName);
                        sqlComm.Parameters.AddWithValue("@AlertType", _alertType);
                        sqlComm.Parameters.AddWithValue("@Details", _details);
                        sqlComm.Parameters.AddWithValue("@ActionTaken", _actionTaken);
                        sqlComm.Parameters.AddWithValue("@ReminderDate", _reminderDate != null ? _reminderDate.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@OldValue", _oldValue);
                        sqlComm.Parameters.AddWithValue("@NewValue", _newValue);
                        sqlComm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@Recurring", _recurring ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@Completed", _completed ? 1 : 0);
                        // TimeCreated and TimeEdited each call Time.Now separately, so the two
                        // strings can differ if the clock ticks between the calls.
                        sqlComm.Parameters.AddWithValue("@TimeCreated", Time.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@TimeEdited", Time.Now.ToString());
                        sqlComm.Parameters.AddWithValue("@Reminder", _reminder ? 1 : 0);
                        sqlComm.Parameters.AddWithValue("@ReminderTime", _reminderTime != null ? _reminderTime.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@AssignedToStatus", (byte)_assignedToStatus);
                        sqlComm.Parameters.AddWithValue("@DueDate", _dueDate != null ? _dueDate.ToString() : "");
                        sqlComm.Parameters.AddWithValue("@Priority", _priority);
                        sqlComm.Parameters.AddWithValue("@AlertType2", _alertType2);
                        // Unlike the update branch, this writes every one of the 27 columns,
                        // including SystemGenerated and the creation stamps.
                        ok = SqlHelper.ExecuteInsert(sqlComm);
                    }
                }
            }
            catch (Exception)
            {
                //Don't care
                ok = false;
            }
            // Every exception, whether from connection, SQL or conversion, ends here as false, so
            // callers cannot tell a failed write from an error.
            return ok;
        }
        /// <summary>
        /// An unsaved alert returns an empty string here.
        /// </summary>
        public override string ToString()
        {
            return _alertID;
        }
        
        /// <summary>
        /// Because the comparison is by ID only, two unsaved alerts (both with ID "") compare
        /// equal, and an alert compares equal to a stale copy of itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && obj is Alert && ((Alert)obj)._alertID == this._alertID;
        }

        public override int GetHashCode()
        {
            // Hashes the same ID that Equals compares, so equal alerts share a hash code, which
            // hashed collections need.
            return _alertID.GetHashCode();
        }

        /// <summary>
        /// Get the alert with the given ID
        /// </summary>
        /// <param name="alertId">The ID of the alert</param>
        /// <returns>The alert object with the given ID</returns>
        public static Alert Get(string alertId)
        {
            // Stays null when no row matches or when any exception is thrown, so callers must
            // check for null.
            Alert alert = null;
            try
            {
                using (SqlCommand sqlComm = DbLogon.SqlCommand)
                {
                    // BASE_QUERY already ends in a space, so this adds a second one; SQL ignores
                    // the extra whitespace.
                    sqlComm.CommandText = BASE_QUERY + " WHERE [AlertID]=@AlertId";
                    sqlComm.Parameters.AddWithValue("@AlertId", alertId);
                    using (SqlDataReader sqlReader = sqlComm.ExecuteReader())
                    {
                        // Only the first row returned is read; any further rows with the same ID
                        // are ignored.
                        if (sqlReader.Read())
                        {
                            alert = new Alert(sqlReader);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Also discards an alert that had already been built if an exception occurs
                // afterwards, for example while the reader or command is being disposed.
                alert = null;
            }

            return alert;
        }
    }
}
