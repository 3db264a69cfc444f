using NLog;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.Locking;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Composite model builder.  This should be treated as read-only.  If the model changes this should be remapped.
    /// </summary>
    public class ScheduleProJob : AbstractCompositeModel, ICommentRecSeqnumProvider, Zenlavo.Locking.ILockable
    {
        #region Members

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ScheduleProJob).FullName);

        /// <summary>
        /// The job.
        /// </summary>
        private Zenlavo.Model.Common.XJOBHDR _job;

        /// <summary>
        /// The job lines. (each job can have multiple materials to install)
        /// </summary>
        private List<ScheduleProLine> _jobLines;

        /// <summary>
        /// Jobs can have checks ran on them to check different things.  This stores any results from the checks.
        /// </summary>
        private List<JobCheck> _jobChecks;

        /// <summary>
        /// Order internal note - displayed on Work order and Invoice.
        /// </summary>
        private CommentsBuffer _orderInternalNote;

        /// <summary>
        /// Order custom note - displayed on Work Order.
        /// </summary>
        private CommentsBuffer _orderCustomNote;

        /// <summary>
        /// Order work order custom note - Displayed on Work order.
        /// </summary>
        private CommentsBuffer _workOrderCustomNote;

        /// <summary>
        /// ScheduleProNote - displayed on ScheduleProJob.
        /// </summary>
        private CommentsBuffer _scheduleProJobNote;

        /// <summary>
        /// Stores an order headers sequence number to prevent multiple calls on get.
        /// </summary>
        private int _headerSeqNum;

        #endregion

        #region Database Properties

        /// <summary>
        /// Primary key in DB.
        /// </summary>
        public int JobID
        {
            get { return _job.JobID; }
            set { _job.JobID = value; }
        }

        /// <summary>
        /// The invoice number for the job.
        /// </summary>
        public string OrderNumber
        {
            get { return _job.Inv_Num; }
            set { _job.Inv_Num = value; }
        }

        /// <summary>
        /// Job customer.
        /// </summary>
        public string CustomerName
        {
            get { return _job.Cust_Name; }
            set { _job.Cust_Name = value; }
        }

        /// <summary>
        /// Job name.
        /// </summary>
        public string JobName
        {
            get { return _job.JobName; }
            set { _job.JobName = value; }
        }

        /// <summary>
        /// The initial crew the job is scheduled for.
        /// </summary>
        public string CrewName
        {
            get { return _job.CrewName; }
            set { _job.CrewName = value; }
        }

        /// <summary>
        /// If the job has a second crew.
        /// </summary>
        public string SecondaryCrew
        {
            get { return _job.SecondaryCrew; }
            set { _job.SecondaryCrew = value; }
        }

        /// <summary>
        /// The depot this job was scheduled from.
        /// </summary>
        public string DepotName
        {
            get { return _job.DepotName; }
            set { _job.DepotName = value; }
        }

        /// <summary>
        /// The stor ebeing shown on the UI.
        /// </summary>
        public string DisplayStore
        {
            get
            {
                return Zenlavo.Model.Common.Store.GetStoreDisplay(this.Store);
            }
        }

        /// <summary>
        /// The store this job was created from.
        /// </summary>
        public int Store
        {
            get { return _job.Store_Code; }
            set { _job.Store_Code = value; }
        }

        /// <summary>
        /// The job salesperson.
        /// </summary>
        public string Salesperson
        {
            get { return _job.Salesperson; }
            set { _job.Salesperson = value; }
        }

        /// <summary>
        /// Order Reference/Long PO number.
        /// </summary>
        public string Reference
        {
            get { return _job.Reference; }
            set { _job.Reference = value; }
        }

        /// <summary>
        /// The human readable job status.
        /// </summary>
        public string JobStatus
        {
            get { return GetJobStatus(JobStatusID); }
        }

        /// <summary>
        /// The job status ID.
        /// </summary>
        public byte JobStatusID
        {
            get { return _job.JobCompleted; }
            set { _job.JobCompleted = value; }
        }

        /// <summary>
        /// The primary job address.
        /// </summary>
        public string JobAddress
        {
            get { return _job.JobAddress; }
            set { _job.JobAddress = value; }
        }

        /// <summary>
        /// Job address 2.
        /// </summary>
        public string JobAddress2
        {
            get { return _job.JobAddress2; }
            set { _job.JobAddress2 = value; }
        }

        /// <summary>
        /// City.
        /// </summary>
        public string JobCity
        {
            get { return _job.JobCity; }
            set { _job.JobCity = value; }
        }

        /// <summary>
        /// State.
        /// </summary>
        public string JobState
        {
            get { return _job.JobState; }
            set { _job.JobState = value; }
        }

        /// <summary>
        /// Zip.
        /// </summary>
        public string JobZip
        {
            get { return _job.JobZip; }
            set { _job.JobZip = value; }
        }

        /// <summary>
        /// Job number (if applicable - else blank).
        /// </summary>
        public string JobNumber
        {
            get { return _job.JobNumber; }
            set { _job.JobNumber = value; }
        }

        /// <summary>
        /// Order type.
        /// </summary>
        public ScheduleProOrderType OrderType
        {
            get { return ScheduleProOrderTypeHelper.Get(_job.NoOrder); }
            set { _job.NoOrder = ScheduleProOrderTypeHelper.Get(value); }
        }

        /// <summary>
        /// Order type.
        /// </summary>
        public byte NoOrder
        {
            get { return _job.NoOrder; }
            set { _job.NoOrder = value; }
        }

        /// <summary>
        /// No crew.
        /// </summary>
        public bool NoCrew
        {
            get { return _job.NoCrew; }
            set { _job.NoCrew = value; }
        }

        /// <summary>
        /// Date entered.
        /// </summary>
        public Date DateEntered
        {
            get { return _job.DateEntered; }
            set { _job.DateEntered = value; }
        }

        /// <summary>
        /// Scheduled start date.
        /// </summary>
        public Date ScheduledStartDate
        {
            get { return _job.SchStartDate; }
            set { _job.SchStartDate = value; }
        }

        /// <summary>
        /// Scheduled complete date.
        /// </summary>
        public Date ScheduledCompleteDate
        {
            get { return _job.SchCompDate; }
            set { _job.SchCompDate = value; }
        }

        /// <summary>
        /// Actual start date.
        /// </summary>
        public Date ActualStartDate
        {
            get { return _job.ActualStartDate; }
            set { _job.ActualStartDate = value; }
        }

        /// <summary>
        /// Actual complete date.
        /// </summary>
        public Date ActualCompleteDate
        {
            get { return _job.ActualCompDate; }
            set { _job.ActualCompDate = value; }
        }

        /// <summary>
        /// Date for prewalk the job.
        /// </summary>
        public Date PreWalkDate
        {
            get { return _job.PreWalkDate; }
            set { _job.PreWalkDate = value; }
        }

        /// <summary>
        /// The time slot the job is scheduled for.
        /// </summary>
        public string ScheduledTimeSlot
        {
            get { return GetTimeSlotName(this.ScheduledTimeID); }
        }

        /// <summary>
        /// The actual time slot the job was installed in.
        /// </summary>
        public string ActualTimeSlot
        {
            get { return GetTimeSlotName(this.ActualTimeID); }
        }

        /// <summary>
        /// The time slot ID for the scheduled time for the job.
        /// </summary>
        public byte ScheduledTimeID
        {
            get { return _job.SchTimeID; }
            set { _job.SchTimeID = value; }
        }

        /// <summary>
        /// The actual time slot ID where the job was installed.
        /// </summary>
        public byte ActualTimeID
        {
            get { return _job.ActTimeID; }
            set { _job.ActTimeID = value; }
        }

        /// <summary>
        /// Track 1 description.
        /// </summary>
        public string Track1Description
        {
            get { return _job.Track1Description; }
            set { _job.Track1Description = value; }
        }

        /// <summary>
        /// Track 2 description.
        /// </summary>
        public string Track2Description
        {
            get { return _job.Track2Description; }
            set { _job.Track2Description = value; }
        }

        /// <summary>
        /// Telephone 1.
        /// </summary>
        public string Telephone1
        {
            get { return _job.Telephone1; }
            set { _job.Telephone1 = value; }
        }

        /// <summary>
        /// Telephone 2.
        /// </summary>
        public string Telephone2
        {
            get { return _job.Telephone2; }
            set { _job.Telephone2 = value; }
        }

        /// <summary>
        /// User choice for drop downs 1.
        /// </summary>
        public byte UserChoice1
        {
            get { return _job.UserChoice1; }
            set { _job.UserChoice1 = value; }
        }

        /// <summary>
        /// User choice for drop downs 2.
        /// </summary>
        public byte UserChoice2
        {
            get { return _job.UserChoice2; }
            set { _job.UserChoice2 = value; }
        }

        /// <summary>
        /// Flag to determine if the house is occupied.
        /// </summary>
        public byte Occupied
        {
            get { return _job.Occupied; }
            set { _job.Occupied = value; }
        }

        /// <summary>
        /// Phase. Only used by scheduled pro dealers / mostly unused.
        /// </summary>
        public string Phase
        {
            get { return _job.Phase; }
            set { _job.Phase = value; }
        }

        /// <summary>
        /// Tract. Only used by scheduled pro dealers / mostly unused.
        /// </summary>
        public string Tract
        {
            get { return _job.Tract; }
            set { _job.Tract = value; }
        }

        /// <summary>
        /// Block. Only used by scheduled pro dealers / mostly unused.
        /// </summary>
        public string Block
        {
            get { return _job.Block; }
            set { _job.Block = value; }
        }

        /// <summary>
        /// Lot. Only used by scheduled pro dealers / mostly unused.
        /// </summary>
        public string Lot
        {
            get { return _job.Lot; }
            set { _job.Lot = value; }
        }
        
        /// <summary>
        /// Schedule by.
        /// </summary>
        public string ScheduledBy
        {
            get { return _job.ScheduledBy; }
            set { _job.ScheduledBy = value; }
        }

        /// <summary>
        /// Edited by.
        /// </summary>
        public string EditBy
        {
            get { return _job.EditBy; }
            set { _job.EditBy = value; }
        }

        /// <summary>
        /// Reason for editing.
        /// </summary>
        public string EditReason
        {
            get { return _job.EditReason; }
            set { _job.EditReason = value; }
        }

        /// <summary>
        /// When the job was edited.
        /// </summary>
        public Date EditDate
        {
            get { return _job.EditDate; }
            set { _job.EditDate = value; }
        }

        /// <summary>
        /// The time the job was entered.
        /// </summary>
        public Time TimeEntered
        {
            get { return _job.TimeEntered; }
            set { _job.TimeEntered = value; }
        }

        /// <summary>
        /// The time the job was edited.
        /// </summary>
        public Time EditTime
        {
            get { return _job.EditTime; }
            set { _job.EditTime = value; }
        }

        /// <summary>
        /// The employee who will follow up after the job has completed.
        /// </summary>
        public string FollowUpEmployee
        {
            get { return _job.FollowUpEmployee; }
            set { _job.FollowUpEmployee = value; }
        }

        /// <summary>
        /// The follow up description.
        /// </summary>
        public string FollowUpDescription
        {
            get { return _job.FollowUpDescription; }
            set { _job.FollowUpDescription = value; }
        }

        /// <summary>
        /// The date warehouse needs to prep for it.
        /// </summary>
        public string WarehousePrep
        {
            get { return _job.WarehousePrep; }
            set { _job.WarehousePrep = value; }
        }

        /// <summary>
        /// If the user wants to print the work order.
        /// </summary>
        public bool PrintWorkOrder
        {
            get { return _job.PrintRFMSWO; }
            set { _job.PrintRFMSWO = value; }
        }

        /// <summary>
        /// The amount of capacity to use for the entire job.
        /// </summary>
        public double DeductCapacity
        {
            get { return _job.DeductCapacity; }
            set { _job.DeductCapacity = value; }
        }

        /// <summary>
        /// Flag to determine if the crew is using hand held devices for workorders.
        /// </summary>
        public bool HandHeld
        {
            get { return _job.HandHeld; }
            set { _job.HandHeld = value; }
        }

        /// <summary>
        /// Flag to exclude the job from the scheduler.
        /// </summary>
        public string Reschedule
        {
            get { return _job.Reschedule; }
            set { _job.Reschedule = value; }
        }

        /// <summary>
        /// All day flag.
        /// </summary>
        public bool AllDayJob
        {
            get { return _job.AllDayJob; }
            set { _job.AllDayJob = value; }
        }

        /// <summary>
        /// Flag to skip saturday.
        /// </summary>
        public bool SkipSaturday
        {
            get { return _job.SkipSat; }
            set { _job.SkipSat = value; }
        }

        /// <summary>
        /// Flag to skip sunday.
        /// </summary>
        public bool SkipSunday
        {
            get { return _job.SkipSun; }
            set { _job.SkipSun = value; }
        }

        /// <summary>
        /// Flag to skip off days.
        /// </summary>
        public bool SkipDayOff
        {
            get { return _job.SkipDayOff; }
            set { _job.SkipDayOff = value; }
        }

        /// <summary>
        /// Flag to skip zero capacity crew days.
        /// </summary>
        public bool SkipZeroCapacity
        {
            get { return _job.SkipZeroCap; }
            set { _job.SkipZeroCap = value; }
        }

        /// <summary>
        /// Free form to explain why the job needs to stop.
        /// </summary>
        public string Stop
        {
            get { return _job.Stop; }
            set { _job.Stop = value; }
        }

        /// <summary>
        /// Store for future use. (set to 2 in saves since this was used in old scheduler - set to 0 when sql reader cannot find it).
        /// </summary>
        public bool Cancelled
        {
            get { return _job.Cancelled; }
            set { _job.Cancelled = value; }
        }

        /// <summary>
        /// If the job was declined during IPM API export.
        /// If a job is declined then the in home measure request disappears from IPM.
        /// </summary>
        public bool IsDeclined
        {
            get { return _job.IPM_IsDeclined; }
            set { _job.IPM_IsDeclined = value; }
        }

        #region SQL Server 2005 Memory Hack

        /// <summary>
        /// Since this will always be null and we always need this on headers (so tables without it need this hack to avoid mass refresh issues).
        /// </summary>
        public string InsertedBy
        {
            get { return _job.InsertedBy; }
            set { _job.InsertedBy = value; }
        }

        /// <summary>
        /// Since this will always be null and we always need this on headers (so tables without it need this hack to avoid mass refresh issues).
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get { return _job.InsertedDateTime; }
            set { _job.InsertedDateTime = value; }
        }

        /// <summary>
        /// Since this will always be null and we always need this on headers (so tables without it need this hack to avoid mass refresh issues).
        /// </summary>
        public string LastChangedBy
        {
            get { return _job.LastChangedBy; }
            set { _job.LastChangedBy = value; }
        }

        /// <summary>
        /// Since this will always be null and we always need this on headers (so tables without it need this hack to avoid mass refresh issues).
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get { return _job.LastChangedDateTime; }
            set { _job.LastChangedDateTime = value; }
        }

        #endregion

        #region Child Lists

        /// <summary>
        /// The job checks that run.
        /// </summary>
        public List<JobCheck> JobChecks
        {
            get { return _jobChecks; }
            set { _jobChecks = value; }
        }

        /// <summary>
        /// The lines to the job.
        /// </summary>
        public List<ScheduleProLine> JobLines
        {
            get { return _jobLines; }
            set { _jobLines = value; }
        }

        #endregion

        #endregion

        #region Calculated Properties

        /// <summary>
        /// The total cost of labor for the job.
        /// </summary>
        public double LaborTotal
        {
            get { return GetLaborTotal(); }
        }

        /// <summary>
        /// The total cost of materials for the job.
        /// </summary>
        public double MaterialTotal
        {
            get { return GetMaterialTotal(); }
        }

        /// <summary>
        /// The total for the job which is the LaborTotal + MaterialTotal.
        /// </summary>
        public double JobTotal
        {
            get { return (this.LaborTotal + this.MaterialTotal); }
        }

        /// <summary>
        /// Indicates if the job was populated with values from an order.
        /// </summary>
        public bool LoadedFromOE { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// The default friendly name for this model.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return XJOBHDR.TABLE; }
        }

        /// <summary>
        /// The default friendly identity for this model.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string friendly = "";
                if (this.JobID != null)
                {
                    friendly = this.JobID.ToString();
                }
                return friendly;
            }
        }

        #endregion

        #region Comments

        /// <summary>
        /// Order internal note - displayed on Work order and Invoice.
        /// </summary>
        public CommentsBuffer OrderInternalNote
        {
            get { return _orderInternalNote; }
            set { _orderInternalNote = value; }
        }

        /// <summary>
        /// Order custom note - displayed on Work Order.
        /// </summary>
        public CommentsBuffer OrderCustomNote
        {
            get { return _orderCustomNote; }
            set { _orderCustomNote = value; }
        }

        /// <summary>
        /// Order work order custom note - Displayed on Work order.
        /// </summary>
        public CommentsBuffer WorkOrderCustomNote
        {
            get { return _workOrderCustomNote; }
            set { _workOrderCustomNote = value; }
        }

        /// <summary>
        /// ScheduleProNote - displayed on ScheduleProJob.
        /// </summary>
        public CommentsBuffer ScheduleProJobNote
        {
            get { return _scheduleProJobNote; }
            set { _scheduleProJobNote = value; }
        }

        /// <summary>
        /// Flag to indicate the note is an order note.
        /// </summary>
        private bool IsOrderNote { get; set; }

        /// <summary>
        /// Gets the sequence number of the header for an order/claim.  Caches the result.
        /// </summary>
        public int HeaderSeqNum
        {
            get
            {
                // Zero is treated as "not loaded", so when the lookup returns zero (no header
                // found, or a claim/no-order case) the database is queried again on every access.
                if (this._headerSeqNum == 0)
                {
                    this._headerSeqNum = this.GetHeaderSeqNum();
                }
                return this._headerSeqNum;
            }
        }

        /// <summary>
        /// Comment record seq num for storing all order, claim notes.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get
            {
                // Only return the order header seq num if this is an order note.
                if (this.IsOrderNote == true)
                {
                    return this.HeaderSeqNum;
                }
                else
                {
                    // The job's own record for the "ScheduleProNote"
                    return this._job.CommentRecordSeqNum;
                }
            }
        }

        /// <summary>
        /// Gets the SeqNum of the Header for the current invoice number.
        /// </summary>
        /// <returns>
        /// Zero if invoice number could not be found in header.
        /// </returns>
        private int GetHeaderSeqNum()
        {
            int seqNum = 0;

            // Don't bother checking if we do not have an order.
            if (this.NoOrder != 1 && !string.IsNullOrWhiteSpace(this.OrderNumber))
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText =
                            "Select Coalesce(SeqNum, 0) From dbo.Header with (NOLOCK) Where Inv_Num = @InvNum and Inv_Type = @InvType";
                        SqlHelper.AddWithValue(sqlCommand, "@InvNum", this.OrderNumber);
                        SqlHelper.AddWithValue(sqlCommand, "@InvType", (this.NoOrder == 2) ? "L" : " ");

                        // When no header row matches, ExecuteScalar returns null, ToString throws,
                        // the error is logged and zero is returned.
                        seqNum = Convert.ToInt32(sqlCommand.ExecuteScalar().ToString());
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                }
            }

            return seqNum;
        }
        #endregion

        #region Locking

        /// <summary>
        /// The type of lock to establish whenever doing an update on the model.
        /// </summary>
        public Zenlavo.Locking.LockType LockType
        {
            get
            {
                // With LockOrder set, the lock is taken on the order header keyed by invoice
                // number, in place of the job's own lock.
                if (this.LockOrder == true)
                {
                    return Zenlavo.Locking.LockType.Header;
                }
                return this._job.LockType;
            }
        }

        /// <summary>
        /// Value to isolate via primary table update
        /// </summary>
        public object LockValue1
        {
            get
            {
                if (this.LockOrder == true)
                {
                    return this.OrderNumber;
                }
                else
                {
                    return this._job.LockValue1;
                }
            }
        }

        /// <summary>
        /// Value to isolate via primary table update
        /// </summary>
        public object LockValue2
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Value to isolate via primary table update
        /// </summary>
        public object LockValue3
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Flag to lock the order.
        /// </summary>
        public bool LockOrder { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Empty constructor.
        /// </summary>
        private ScheduleProJob()
        {
            this._job = null;
            this._jobLines = null;
            this._jobChecks = null;
            this._orderInternalNote = null;
            this._orderCustomNote = null;
            this._workOrderCustomNote = null;
            this._scheduleProJobNote = null;
            this.LockOrder = false;
            this.IsOrderNote = false;
            this.LoadedFromOE = false;
        }

        /// <summary>
        /// Constructor.  Inits the model with the job & child lines.
        /// </summary>
        public ScheduleProJob(Zenlavo.Model.Common.XJOBHDR inJob, bool loadLines = true, bool loadComments = true)
            : this()
        {
            this._job = inJob;
            if (this._job == null)
            {
                this._job = new XJOBHDR();
            }

            this.Init(loadLines, loadComments);
        }

        /// <summary>
        /// Constructor.  Inits the model with the job & child lines.
        /// </summary>
        /// <param name="inJobID"></param>
        public ScheduleProJob(int inJobID, bool loadLines = true, bool loadComments = true)
            : this()
        {
            this._job = XJOBHDR.Get(inJobID);
            if (this._job == null)
            {
                this._job = new XJOBHDR();
            }

            this.Init(loadLines, loadComments);
        }

        /// <summary>
        /// Constructor.  Inits the model with the job & child lines.
        /// </summary>
        public ScheduleProJob(string inJobName, string inInvNum, bool loadLines = true, bool loadComments = true)
            : this()
        {
            // No match by job name and invoice gives a new unsaved header preset with those two
            // values.
            this._job = GetJobHeader(inJobName, inInvNum);
            if (this._job == null)
            {
                this._job = new XJOBHDR();
                this.OrderNumber = inInvNum;
                this.JobName = inJobName;
            }

            this.Init(loadLines, loadComments);
        }

        /// <summary>
        /// Constructor. to sync an existing model from customer orders.
        /// </summary>
        /// <param name="inOrderSeqNum"></param>
        /// <param name="inLineSeqNums"></param>
        public ScheduleProJob(int inOrderSeqNum, List<int> inLineSeqNums)
            : this()
        {
            this._job = new XJOBHDR();
            this._jobLines = new List<ScheduleProLine>();
            this.LoadedFromOE = true;

            this.PopulateFromOE(inOrderSeqNum, inLineSeqNums);
        }

        /// <summary>
        /// Constructor to load new job in from an order would require header
        /// </summary>
        /// <param name="inHeader"></param>
        public ScheduleProJob(Header inHeader)
            : this()
        {
            this._job = new XJOBHDR();
            this._jobLines = new List<ScheduleProLine>();
            this.LoadedFromOE = true;

            this.PopulateFromOE(inHeader);
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="inJobToCopy"></param>
        public ScheduleProJob(ScheduleProJob inJobToCopy)
            : this()
        {
            this._job = new XJOBHDR();

            // Reset ID for Copy
            this.JobID = 0;

            this.DateEntered = inJobToCopy.DateEntered;
            this.DepotName = inJobToCopy.DepotName;
            this.Reference = inJobToCopy.Reference;
            this.OrderNumber = inJobToCopy.OrderNumber;
            this.Salesperson = inJobToCopy.Salesperson;
            this.CustomerName = inJobToCopy.CustomerName;
            this.JobName = inJobToCopy.JobName;
            this.JobCity = inJobToCopy.JobCity;
            this.CrewName = inJobToCopy.CrewName;
            this.ScheduledStartDate = inJobToCopy.ScheduledStartDate;
            this.ScheduledCompleteDate = inJobToCopy.ScheduledCompleteDate;
            this.Track1Description = inJobToCopy.Track1Description;
            this.Track2Description = inJobToCopy.Track2Description;
            this.ActualStartDate = inJobToCopy.ActualStartDate;
            this.ActualCompleteDate = inJobToCopy.ActualCompleteDate;
            this.NoCrew = inJobToCopy.NoCrew;
            this.NoOrder = inJobToCopy.NoOrder;
            this.JobStatusID = inJobToCopy.JobStatusID;
            this.JobNumber = inJobToCopy.JobNumber;
            this.ScheduledBy = inJobToCopy.ScheduledBy;
            this.EditBy = inJobToCopy.EditBy;
            this.EditReason = inJobToCopy.EditReason;
            this.EditDate = inJobToCopy.EditDate;
            this.FollowUpEmployee = inJobToCopy.FollowUpEmployee;
            this.FollowUpDescription = inJobToCopy.FollowUpDescription;
            this.WarehousePrep = inJobToCopy.WarehousePrep;
            this.ScheduledTimeID = inJobToCopy.ScheduledTimeID;
            this.ActualTimeID = inJobToCopy.ActualTimeID;
            this.JobState = inJobToCopy.JobState;
            this.JobZip = inJobToCopy.JobZip;
            this.JobAddress = inJobToCopy.JobAddress;
            this.Telephone1 = inJobToCopy.Telephone1;
            this.Telephone2 = inJobToCopy.Telephone2;
            this.UserChoice1 = inJobToCopy.UserChoice1;
            this.UserChoice2 = inJobToCopy.UserChoice2;
            this.Stop = inJobToCopy.Stop;
            this.PrintWorkOrder = inJobToCopy.PrintWorkOrder;
            this.DeductCapacity = inJobToCopy.DeductCapacity;
            this.Occupied = inJobToCopy.Occupied;
            this.HandHeld = inJobToCopy.HandHeld;
            this.Reschedule = inJobToCopy.Reschedule;
            this.SecondaryCrew = inJobToCopy.SecondaryCrew;
            this.TimeEntered = inJobToCopy.TimeEntered;
            this.EditTime = inJobToCopy.EditTime;
            this.JobAddress2 = inJobToCopy.JobAddress2;
            this.AllDayJob = inJobToCopy.AllDayJob;
            this.SkipSaturday = inJobToCopy.SkipSaturday;
            this.SkipSunday = inJobToCopy.SkipSunday;
            this.SkipDayOff = inJobToCopy.SkipDayOff;
            this.SkipZeroCapacity = inJobToCopy.SkipZeroCapacity;
            this.Cancelled = inJobToCopy.Cancelled;
            this.Store = inJobToCopy.Store;
            this.Phase = inJobToCopy.Phase;
            this.Tract = inJobToCopy.Tract;
            this.Block = inJobToCopy.Block;
            this.Lot = inJobToCopy.Lot;
            this.PreWalkDate = inJobToCopy.PreWalkDate;
            this.IsDeclined = inJobToCopy.IsDeclined;

            // The lines collection is created here because the private constructor sets it to
            // null and no Init runs. Each copied line is a new ScheduleProLine built from the
            // source line.
            this._jobLines = new List<ScheduleProLine>();
            foreach (ScheduleProLine line in inJobToCopy.JobLines)
            {
                this.JobLines.Add(new ScheduleProLine(line));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Init the job by loading lines and comments.
        /// </summary>
        /// <param name="loadLines"></param>
        public void Init(bool loadLines = true, bool loadComments = true)
        {
            // Load Job Lines
            if (loadLines == true)
            {
                // Lines are loaded by JobID, so a new header with ID zero is expected to load
                // none.
                this.JobLines = ScheduleProLine.Get(this.JobID);
            }
            else
            {
                this.JobLines = new List<ScheduleProLine>();
            }

            // Load comments if requested.
            if (loadComments == true)
            {
                // The order of these steps matters. The ScheduleProNote buffer must be built while
                // IsOrderNote is false so it binds to the job's own comment record. The order
                // notes are built after it is set to true so they bind to the order header.
                this.IsOrderNote = false;
                this.ScheduleProJobNote = new CommentsBuffer(CommentType.ScheduleProNote, this);

                this.IsOrderNote = true;
                // NoOrder 2 marks a claim, so the claim comment types are used in place of the
                // order ones.
                if (this.NoOrder == 2)
                {
                    this.OrderInternalNote = new CommentsBuffer(CommentType.ClaimInternalNote, this);
                    this.OrderCustomNote = new CommentsBuffer(CommentType.ClaimCustomNote, this);
                    this.WorkOrderCustomNote = new CommentsBuffer(CommentType.ClaimWorkOrderCustomNote, this);
                }
                else
                {
                    this.OrderInternalNote = new CommentsBuffer(CommentType.OrderInternalNote, this);
                    this.OrderCustomNote = new CommentsBuffer(CommentType.OrderCustomNote, this);
                    this.WorkOrderCustomNote = new CommentsBuffer(CommentType.OrderWorkOrderCustomNote, this);
                }
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Hydrates a ScheduleProJob object by a single id.
        /// </summary>
        /// <param name="inJobID">The primary key of the object</param>
        public static ScheduleProJob Get(int inJobID)
        {
            return new ScheduleProJob(inJobID);
        }

        /// <summary>
        /// Hydrates a list of model using database data.  Passes back list of ScheduleProJob.
        /// </summary>
        /// <param name="inJobIDs">The primary key to get.</param>
        public static List<ScheduleProJob> Get(List<int> inJobIDs)
        {
            List<ScheduleProJob> items = new List<ScheduleProJob>();
            foreach (int inJobId in inJobIDs)
            {
                items.Add(new ScheduleProJob(inJobId));
            }

            return items;
        }

        /// <summary>
        /// Gets the job by invoice number.  Passes back a list because one invoice number can have many jobs.
        /// </summary>
        /// <param name="inOrderNumber">The invoice number.</param>
        public static List<ScheduleProJob> Get(string inOrderNumber, bool loadLines = true, bool loadComments = true)
        {
            List<ScheduleProJob> list = new List<ScheduleProJob>();

            // One invoice can have several jobs, so one composite is built per header.
            List<XJOBHDR> jobs = XJOBHDR.Get(inOrderNumber);
            foreach (XJOBHDR job in jobs)
            {
                list.Add(new ScheduleProJob(job, loadLines, loadComments));
            }

            return list;
        }
        #endregion
        #region Data Validation
        /// <summary>
        /// Get's the DataValidator for this object
        /// </summary>
        public override Zenlavo.Model.Validation.IDataValidator GetDataValidator()
        {
            // Get a copy of the composite validator for this model
            Zenlavo.Model.Validation.Composite.ScheduleProJobValidator compositeValidator = new Zenlavo.Model.Validation.Composite.ScheduleProJobValidator(this);

            // Get the validators for the line items
            foreach (ScheduleProLine line in this.JobLines)
            {
                // Each line's validator is added to the job validator, so line errors fail the job
                // save as well.
                compositeValidator.AddValidator(line.GetDataValidator());
            }

            return compositeValidator;
        }
        #endregion Data Validation
        #region Interface Implementation

        /// <summary>
        /// Inliner to see if Model exists in Database.  
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Job header determines exists in database for this model.
                return (this._job != null && this._job.ExistsInDatabase);
            }
        }

        /// <summary>
        /// Determines if a save will be an insert or an update.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // A zero JobID means the job is not saved yet. Save uses this to decide between
                // entry stamps and edit stamps.
                if (this._job.JobID == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Deletes a composite model and reports its results.
        /// </summary>
        /// <param name="skipValidation"></param>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList deleteList = new OperationResponseList(ModelOperation.Delete, skipValidation, "ScheduleProJob");

            // Delete the job lines
            foreach (ScheduleProLine jobLine in _jobLines)
            {
                deleteList.AddResults(jobLine.Delete(skipValidation));
            }

            // Delete comments.
            if (this.ScheduleProJobNote != null)
            {
                deleteList.AddResults(this.ScheduleProJobNote.Delete(false));
            }

            // Then delete the header object
            deleteList.AddResults(this._job.Delete(skipValidation));

            return deleteList;
        }

        /// <summary>
        /// Refresh the job and lines.
        /// </summary>
        public override bool Refresh()
        {
            bool success = true;

            // Refresh the job header
            success &= this._job.Refresh();

            // Refresh the job Lines.
            foreach (ScheduleProLine line in _jobLines)
            {
                success &= line.Refresh();
            }

            // Refresh comments.
            if (this.OrderInternalNote != null)
            {
                success &= this.OrderInternalNote.Refresh();
            }

            if (this.OrderCustomNote != null)
            {
                success &= this.OrderCustomNote.Refresh();
            }

            if (this.WorkOrderCustomNote != null)
            {
                success &= this.WorkOrderCustomNote.Refresh();
            }

            if (this.ScheduleProJobNote != null)
            {
                success &= this.ScheduleProJobNote.Refresh();
            }

            return success;
        }

        /// <summary>
        /// Saves the Composite object.  
        /// </summary>
        /// <param name="skipValidation">Skips validation before save when true.  False to validate.</param>
        public override OperationResponseList Save(bool skipValidation)
        {
            // The insert/update choice for validation comes from ExistsInDatabase, while the
            // stamping below uses IsInsert (JobID zero).
            ModelOperation operation = (this.ExistsInDatabase == true) ? ModelOperation.Update : ModelOperation.Insert;
            OperationResponseList opResult = new OperationResponseList(operation, skipValidation, this);
            Zenlavo.Model.Validation.IDataValidator dataValidator = null;

            // Default a few things.
            if (this.IsInsert == true)
            {
                this.DateEntered = Date.Now;
                this.TimeEntered = Time.Now;

                // Default scheduled by / edit by if empty
                if (string.IsNullOrWhiteSpace(this.ScheduledBy))
                {
                    this.ScheduledBy = DbLogon.Username;
                }
            }
            else
            {
                this.EditDate = Date.Now;
                this.EditTime = Time.Now;

                if (string.IsNullOrWhiteSpace(this.EditBy))
                {
                    this.EditBy = DbLogon.Username;
                }
            }

            // Validate the model
            // If validation is not skipped
            if (skipValidation == false)
            {
                // Get a validator for the model
                dataValidator = this.GetDataValidator();
                opResult.Validation = dataValidator.Validate(operation);
            }

            // Validate job checks.
            if (opResult.IsError == false)
            {
                // Job checks run again only when validating. With skipValidation the checks
                // already on the model still block the save.
                if (skipValidation == false)
                {
                    this.JobChecks = JobCheck.CheckJob(this);
                }

                // Check if any job checks error.
                if (this.JobChecks != null && this.JobChecks.Count > 0)
                {
                    foreach (JobCheck jobCheck in this.JobChecks)
                    {
                        // A single check without an override blocks the whole save.
                        if (jobCheck.Override != true)
                        {
                            opResult.AddResult("Save", "Job Checks failed");
                            break;
                        }
                    }
                }

                // Continue if no errors.
                if (opResult.IsError == false)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        // The header, lines and notes are all saved inside one transaction. Any
                        // error that is collected rolls all of them back.
                        DbLogon.BeginTransation(sqlCommand);

                        // Save the header
                        opResult.AddResults(_job.Save(true));

                        // Save Jobs
                        if (opResult.IsError == false)
                        {
                            List<ScheduleProLine> linesToRemove = new List<ScheduleProLine>();

                            // Save all JobDtl lines
                            foreach (ScheduleProLine line in _jobLines)
                            {
                                if (line.DeleteLine)
                                {
                                    // Deleted lines are collected and removed after the loop,
                                    // because removing from _jobLines while iterating over it
                                    // would throw.
                                    linesToRemove.Add(line); // Add to temp list to remove lines later.

                                    opResult.AddResults(line.Delete(true));
                                }
                                else
                                {
                                    line.JobID = this.JobID;
                                    opResult.AddResults(line.Save(true));
                                }
                            }

                            // Remove any lines to remove
                            foreach (ScheduleProLine line in linesToRemove)
                            {
                                _jobLines.Remove(line);
                            }
                        }

                        // Save comments.
                        if (this.OrderInternalNote != null)
                        {
                            opResult.AddResults(this.OrderInternalNote.Save(skipValidation));
                        }

                        if (this.OrderCustomNote != null)
                        {
                            opResult.AddResults(this.OrderCustomNote.Save(skipValidation));
                        }

                        if (this.WorkOrderCustomNote != null)
                        {
                            opResult.AddResults(this.WorkOrderCustomNote.Save(skipValidation));
                        }

                        if (this.ScheduleProJobNote != null)
                        {
                            opResult.AddResults(this.ScheduleProJobNote.Save(skipValidation));
                        }

                        try
                        {
                            // Commit the transaction
                            if (opResult.IsError == false)
                            {
                                DbLogon.Commit(sqlCommand);
                            }
                            else
                            {
                                DbLogon.RollBack(sqlCommand);
                            }
                        }
                        catch (Exception ex)
                        {
                            LOG.Error(ex);
                            opResult.AddResult("Save", ex);
                            DbLogon.RollBack(sqlCommand);
                        }
                    }
                }
            }

            return opResult;
        }

        #endregion Save/Delete Methods

        #region Object Method Overrides

        /// <summary>
        /// ToString Method Override
        /// </summary>
        /// <returns>the job ID</returns>
        public override string ToString()
        {
            return _job.JobID.ToString();
        }

        /// <summary>
        /// Equal when the other object is a job with the same JobID.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(object obj)
        {
            // Equality depends only on JobID, so two unsaved jobs (both ID 0) compare equal.
            return (((obj != null)
                    && (obj is ScheduleProJob))
                    && (((ScheduleProJob)obj).JobID == this.JobID));
        }

        /// <summary>
        /// GetHashCode override.
        /// </summary>
        /// <returns>base.GetHashCode()</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Object Method Overrides

        #region Static Methods

        /// <summary>
        /// Retrieves the name of the job status by status id.
        /// </summary>
        /// <param name="inStatusID"></param>
        /// <returns>returns the name of the job status</returns>
        public static string GetJobStatus(byte inStatusID)
        {
            string jobStatusName = "";
            try
            {
                // A status ID of zero means none and returns an empty string without a query.
                if (inStatusID > 0)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText =
                            "SELECT [Status] " +
                            "FROM [dbo].[XSTATUS] " +
                            "WHERE [StatusID]=@StatusId";
                        SqlHelper.AddWithValue(sqlCommand, "@StatusId", inStatusID);
                        // A missing status row makes ExecuteScalar return null. The exception is
                        // logged and an empty name is returned.
                        jobStatusName = sqlCommand.ExecuteScalar().ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return jobStatusName;
        }

        /// <summary>
        /// Retrieves time slot name given the id.
        /// </summary>
        /// <param name="inTimeSlotID"></param>
        /// <returns>returns the name of the timeslot</returns>
        public static string GetTimeSlotName(byte inTimeSlotID)
        {
            string timeSlotName = "";
            try
            {
                // A slot ID of zero means no slot and yields an empty name.
                if (inTimeSlotID > 0)
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText =
                            "SELECT [Slot] " +
                            "FROM [dbo].[XTime] WITH(NOLOCK) " +
                            "WHERE [TimeID]=@TimeId";
                        sqlCommand.Parameters.AddWithValue("@TimeId", inTimeSlotID);
                        timeSlotName = SqlHelper.ExecuteScalar<string>(sqlCommand, ""); ;
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return timeSlotName;
        }

        #endregion Static Methods

        #region Set Job Costing Methods

        /// <summary>
        /// Labor total for the job.
        /// </summary>
        /// <returns>0</returns>
        public double GetLaborTotal()
        {
            return 0;
        }

        /// <summary>
        /// Material total for the job.
        /// </summary>
        /// <returns>0</returns>
        public double GetMaterialTotal()
        {
            return 0;
        }

        #endregion Set Job Costing Methods

        #region Get Model Methods

        /// <summary>
        /// Get the job from the job name and invoice number
        /// </summary>
        /// <param name="inJobName"></param>
        /// <param name="inInvNum"></param>
        public XJOBHDR GetJobHeader(string inJobName, string inInvNum)
        {
            XJOBHDR job = null;

            try
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    sqlCommand.CommandText = XJOBHDR.BASE_QUERY +
                        "WHERE [JobName] = @JobName " +
                        "AND [Inv_Num] = @InvNum";

                    sqlCommand.Parameters.AddWithValue("@InvNum", inInvNum);
                    sqlCommand.Parameters.AddWithValue("@JobName", inJobName);

                    using (SqlDataReader dataReader = sqlCommand.ExecuteReader())
                    {
                        // If several headers match, the last row read wins.
                        while (dataReader.Read())
                        {
                            job = new XJOBHDR(dataReader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return job;
        }

        #endregion Get Model Methods

        #region Get / Set OE Methods

        /// <summary>
        /// Populates the model from an order.
        /// </summary>
        /// <param name="inHeader"></param>
        public void PopulateFromOE(Header inHeader)
        {
            Header header = inHeader;
            List<Zenlavo.Model.Common.CustLine> custLines = CustLine.Get(inHeader.Inv_Num);

            this.PopulateFromOE(header, custLines);
        }

        /// <summary>
        /// Populates the model from an order.
        /// </summary>
        /// <param name="inOrderSeqNum">the unique id from the header model</param>
        /// <param name="inLineSeqNums">the unique ids of the lines we want to add to the job</param>
        public void PopulateFromOE(int inOrderSeqNum, List<int> inLineSeqNums)
        {
            Header header = Header.Get(inOrderSeqNum);
            List<CustLine> custLines = CustLine.Get(inLineSeqNums);

            this.PopulateFromOE(header, custLines);
        }

        /// <summary>
        /// This method does all of the work to grab the right values from the order and populate the
        /// job and its lines.
        /// </summary>
        /// <param name="inOrder"></param>
        /// <param name="inLines"></param>
        public void PopulateFromOE(Header inOrder, List<CustLine> inLines)
        {
            XDPTSTO storeDepot = null;
            XTIME defaultTime = null;

            Header order = inOrder;
            List<CustLine> lines = inLines;

            // Verify we don't already have this order on hold...can't have it
            HoldSystem heldOrderCheck = (order != null) ? new HoldSystem(order.CustSeqNum, order.SeqNum) : null;

            // Make sure we have an order and lines. (populate job fields only if the hold allows scheduling and there is no del date)
            if (order != null
                && lines != null
                && order.Del_Date == null
                && heldOrderCheck.CanDoAction(HoldAction.Schedule))
            {
                // Invoice Num
                this.OrderNumber = order.Inv_Num;

                // Order Type
                if (order.Inv_Type == "L")
                {
                    this.OrderType = ScheduleProOrderType.Claim;
                }
                else
                {
                    this.OrderType = ScheduleProOrderType.OriginalInvoice;
                }

                // Store and Depot info -               
                storeDepot = XDPTSTO.GetForStoreCode(order.Store);
                this.Store = order.Store;


                // If the order's store has no depot mapping, the configured default store's
                // mapping is used instead. If that also fails, fields are copied straight from the
                // order.
                if (storeDepot == null)
                {
                    storeDepot = XDPTSTO.GetForStoreCode((int)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultStore);
                }
                if (storeDepot != null)
                {
                    // Grab the default depot and determine which depot our store belongs to
                    this.DepotName = (DbLogon.SystemConfiguration.ScheduleProSettings.DefaultDepot == DefaultDepot.Primary) ?
                        storeDepot.PriDepotName : storeDepot.SecDepotName;

                    // Map fields
                    this.CustomerName = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapCustomer);
                    this.JobNumber = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapJobNumber);
                    this.Reference = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapReference);
                    this.JobName = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipName);
                    this.JobAddress = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipAdd1);
                    this.JobAddress2 = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipAdd2);
                    this.JobCity = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipCity);
                    this.JobState = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipState);
                    this.JobZip = ScheduleProMapFieldsHelper.GetMapValue(order, (ScheduleProMapFields)storeDepot.MapShipZip);
                }
                else
                {
                    // Defaults
                    this.CustomerName = order.Cust_Name;
                    this.JobNumber = order.JobNumber;
                    this.Reference = order.LongPONum;
                    this.JobName = order.Job_Name;
                    this.JobAddress = order.JobAddr1;
                    this.JobAddress2 = order.JobAddr2;
                    this.JobCity = order.Job_City;
                    this.JobState = order.Job_State;
                    this.JobZip = order.Job_Zip;
                }

                // Scheduled date and complete date
                this.ScheduledStartDate = order.Prom_Date;
                this.ScheduledCompleteDate = order.Prom_Date;

                // Salesperson
                this.Salesperson = order.Salesman1;

                this.Occupied = order.Occupied;
                this.Phase = order.Phase;
                this.Tract = order.Tract;
                this.Block = order.Block;
                this.Lot = order.Lot;

                // This is marked true because in original code they always set this to true when you populate from OE
                this.NoCrew = true;

                // Scheduled By
                this.ScheduledBy = DbLogon.Username;

                // Defaults
                this.JobStatusID = (byte)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultJobStatus;
                this.SkipSaturday = (bool)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultSkipSat;
                this.SkipSunday = (bool)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultSkipSun;
                this.SkipDayOff = (bool)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultSkipOff;
                this.Track1Description = DbLogon.SystemConfiguration.ScheduleProSettings.DefaultTrack1;
                this.Track2Description = DbLogon.SystemConfiguration.ScheduleProSettings.DefaultTrack2;
                this.UserChoice1 = (byte)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultUserChoice1;
                this.UserChoice2 = (byte)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultUserChoice2;

                // Job Capacity
                if (DbLogon.SystemConfiguration.ScheduleProSettings.CapacityType == CapacityType.CrewsAvailable &&
                    DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapDdctPerJob ==
                    CalculateCapDdctPerJobValue.ManuallyEnter)
                {
                    // A fixed per-job capacity deduction applies only with CrewsAvailable capacity
                    // and manual entry. In every other case DeductCapacity keeps its current
                    // value.
                    this.DeductCapacity = (int)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultCrewDeductPerJob;
                }

                // Make sure we have a default scheduled date in case order doesn't have an install date
                if (this.ScheduledStartDate == null)
                {
                    this.ScheduledStartDate = Zenlavo.Model.Types.Date.Now;
                    this.ScheduledCompleteDate = Zenlavo.Model.Types.Date.Now; // Same as start date by default.
                }

                // Set past if the original time slot id is filled in.  Load the slot object for later use
                if (order.TimeID > 0)
                {
                    this.ScheduledTimeID = order.TimeID;
                }
                else
                {
                    this.ScheduledTimeID = (byte)DbLogon.SystemConfiguration.ScheduleProSettings.DefaultTimeSlot;
                }

                // Get the time by its ID
                if (this.ScheduledTimeID > 0)
                {
                    // This slot's start and end times are copied onto every new line below.
                    defaultTime = XTIME.Get(this.ScheduledTimeID);
                }

                // Add lines one at a time
                foreach (CustLine line in lines)
                {
                    // Make sure we don't add any locked lines (costed) if the settings in CIMS do not allow it.
                    if (DbLogon.SystemConfiguration.ScheduleProSettings.AllowJobCosted == true || line.Status != "J")
                    {
                        ScheduleProLine jobLine = new ScheduleProLine(new XJOBDTL(), false);

                        // JobID is still zero for a new job at this point. Save assigns the real
                        // JobID to each line before saving it.
                        jobLine.JobID = this.JobID;
                        jobLine.DepotName = this.DepotName;
                        jobLine.OrderNumber = line.Inv_Num;
                        jobLine.OrderType = line.Inv_Type;
                        jobLine.LineNumber = line.Line_Num;
                        jobLine.ProductCode = line.Pr_Code;
                        jobLine.Style = line.Style;
                        jobLine.Color = line.Color;
                        // The description is taken from the work order's largest area for this
                        // invoice line.
                        jobLine.Description = WoLine.GetLargestArea(line.Inv_Num, line.Line_Num);

                        jobLine.ScheduledInstallDate = line.InstallDate;
                        if (jobLine.ScheduledInstallDate == null)
                        {
                            jobLine.ScheduledInstallDate = this.ScheduledStartDate;
                        }

                        // Variable defaulting for later.
                        if (jobLine.ScheduledInstallDate > this.ScheduledCompleteDate)
                        {
                            this.ScheduledCompleteDate = jobLine.ScheduledInstallDate;
                        }

                        // Time Slot
                        if (defaultTime != null)
                        {
                            jobLine.ScheduledStartTime = defaultTime.StartTime;
                            jobLine.ScheduledEndTime = defaultTime.EndTime;
                        }

                        /* Material type */
                        XMATPC materialProduct = XMATPC.Get(jobLine.ProductCode);
                        // The material type is looked up only when a product record exists. It is
                        // also used further down to choose the unit code and the unit conversion.
                        XMATTYPE materialType = (materialProduct != null) ? XMATTYPE.Get(materialProduct.MaterialType) : null;

                        if (materialProduct != null
                            && !String.IsNullOrWhiteSpace(materialProduct.MaterialType)
                            && materialProduct.MaterialType != "UNREFERENCED")
                        {
                            jobLine.MaterialType = materialProduct.MaterialType;
                            if (materialProduct.DeductCapacity == true)
                            {
                                // Special check for roll products (if units do not match type we do not want to deduct capacity).
                                if (ProdCode.InvType(jobLine.ProductCode) != InventoryType.Roll)
                                {
                                    jobLine.DeductCapacity = true;
                                }
                                else if (materialType != null && materialType.UnitCode != line.Units.Substring(0, 2))
                                {
                                    // For a roll product, capacity is deducted only when the
                                    // material type's unit code matches the first two characters
                                    // of the order line's units. Example: type unit "SF" and line
                                    // units "SY" gives no deduction.
                                    jobLine.DeductCapacity = false; // not matching so do not use in capacity calc.
                                }
                                else
                                {
                                    jobLine.DeductCapacity = true;
                                }
                            }
                            else
                            {
                                jobLine.DeductCapacity = false;
                            }
                        }

                        // Determine how many units are already on the job.
                        double qtyScheduled = this.GetQtyScheduled(jobLine.OrderNumber, jobLine.LineNumber, jobLine.OrderType);

                        // Scheduled Units - need complex logic on this since units need to match material type.
                        if (ProdCode.InvType(jobLine.ProductCode) == InventoryType.Roll)
                        {
                            if (materialType != null)
                            {
                                jobLine.UnitCode = materialType.UnitCode;
                                switch (materialType.UnitCode)
                                {
                                    case "SF":
                                        // Roll quantity is multiplied by 9 and rounded to 2
                                        // places, then units already on other job lines are
                                        // subtracted. Example: Qty 12.5 gives 112.5, and with 40
                                        // already scheduled the line gets 72.5.
                                        jobLine.ScheduledUnits = MathHelper.Round(line.Qty * 9, 2) - qtyScheduled;
                                        break;
                                    case "LM":
                                        // For "LM" the 9x conversion applies only when square-foot
                                        // calculations are on. "SM" below checks the same setting
                                        // with the branches in the other order, so both give the
                                        // same result.
                                        if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations == true)
                                        {
                                            jobLine.ScheduledUnits = MathHelper.Round(line.Qty * 9, 2) - qtyScheduled;
                                        }
                                        else
                                        {
                                            jobLine.ScheduledUnits = line.Qty - qtyScheduled;
                                        }
                                        break;
                                    case "SM":
                                        if (DbLogon.SystemConfiguration.CommonSettings.SquareFootCalculations == false)
                                        {
                                            jobLine.ScheduledUnits = line.Qty - qtyScheduled;
                                        }
                                        else
                                        {
                                            jobLine.ScheduledUnits = MathHelper.Round(line.Qty * 9, 2) - qtyScheduled;
                                        }
                                        break;
                                    case "SY":
                                        jobLine.ScheduledUnits = line.Qty - qtyScheduled;
                                        break;
                                    // Any other unit code leaves ScheduledUnits at its default,
                                    // but the unit code is still set.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // When no material type is known, the unit code comes from the
                                // line's own units. Units shorter than two characters make
                                // Substring throw.
                                jobLine.UnitCode = line.Units.Substring(0, 2);
                                if (jobLine.UnitCode == "SF")
                                {
                                    jobLine.ScheduledUnits = MathHelper.Round(line.Qty * 9, 2) - qtyScheduled;
                                }
                                else
                                {
                                    jobLine.ScheduledUnits = line.Qty - qtyScheduled;
                                }
                            }
                        }
                        else
                        {
                            jobLine.UnitCode = line.Units.Substring(0, 2);
                            jobLine.ScheduledUnits = line.Qty - qtyScheduled;
                        }

                        // We get negatives for some reason if the qtyScheduled sucks so we make it zero in the case it sucks so bad.
                        if (jobLine.ScheduledUnits < 0)
                        {
                            jobLine.ScheduledUnits = 0;
                        }

                        this.JobLines.Add(jobLine);
                    }
                }
            }
            else
            {
                this.OrderType = ScheduleProOrderType.OriginalInvoice;
            }
        }

        /// <summary>
        /// Gets the qty scheduled from the XJobDtl table.
        /// </summary>
        /// <param name="inOrderNumber"></param>
        /// <param name="inLineNumber"></param>
        public double GetQtyScheduled(string inOrderNumber, int inLineNumber, string inOrderType)
        {
            double qtyScheduled = 0;

            try
            {
                using (SqlCommand command = DbLogon.SqlCommand)
                {
                    command.CommandText =
                        "SELECT SUM(ScheduledUnits) " +
                        "FROM dbo.[XJOBDTL] " +
                        "WHERE [Inv_Num] = @InvNum " +
                        "AND [Line_Num] = @LineNum " +
                        "AND [Inv_Type] = @InvType";

                    command.Parameters.AddWithValue("@InvNum", inOrderNumber);
                    command.Parameters.AddWithValue("@InvType", inOrderType);
                    command.Parameters.AddWithValue("@LineNum", inLineNumber);

                    // The reader is read at most once, since SUM with no GROUP BY always yields a
                    // single row.
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read() == true)
                        {
                            // ScheduledUnits is a float, so SUM is read as a double. When no rows
                            // match, SUM returns NULL, GetDouble throws, the catch logs it and zero
                            // is returned.
                            qtyScheduled = dataReader.GetDouble(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return qtyScheduled;
        }

        #endregion Get / Set OE Methods

        #region BatchSchedule

        /// <summary>
        /// Schedule a list of orders via a list of SeqNums.  Uses the order's dates by default.
        /// Passes back a tuple with Value1 = OperationResponseList and Value2 = Number of Jobs Scheduled.
        /// </summary>
        /// <param name="inOrderSeqNums"></param>
        /// <param name="inScheduleDate">For schedule date just pass a date object with a date part.</param>
        public static Tuple<OperationResponseList, int> BatchSchedule(List<int> inOrderSeqNums, Zenlavo.Model.Types.Date inScheduleDate = null)
        {
            Tuple<OperationResponseList, int> schedResult = null;

            // Each job is saved with validation skipped, so job checks are not run again. The
            // count goes up even when a save reports errors.
            OperationResponseList saveResult = new OperationResponseList(ModelOperation.Insert, true, "ScheduleProJob");
            int schedCount = 0;

            try
            {
                foreach (int seqNum in inOrderSeqNums)
                {
                    // A sequence number whose header is not found is skipped.
                    Header order = Header.Get(seqNum);
                    if (order == null)
                    {
                        continue;
                    }

                    ScheduleProJob job = new ScheduleProJob(order);
                    job.EditReason = "BATCH SCHEDULED";

                    if (inScheduleDate != null)
                    {
                        job.ScheduledStartDate = inScheduleDate;
                        job.ScheduledCompleteDate = inScheduleDate;

                        // override line install dates to be new schedule date.
                        foreach (ScheduleProLine line in job.JobLines)
                        {
                            line.ScheduledInstallDate = inScheduleDate;
                        }
                    }

                    saveResult.AddResults(job.Save(true));
                    schedCount++;
                }
                schedResult = new Tuple<OperationResponseList, int>(saveResult, schedCount);
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return schedResult;
        }

        #endregion BatchSchedule
    }
}
