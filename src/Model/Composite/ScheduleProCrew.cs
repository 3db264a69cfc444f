/*
 * Wraps one Schedule Pro crew row together with optional child lists: capacities, contacts and off
 * days are loaded by crew name, and notes are loaded by passing the model itself. Each public
 * constructor ends with a non-null crew row, using an empty one when a lookup finds nothing, and
 * then Init loads every child list that was requested or is already loaded. Save writes the row
 * and all loaded children in one transaction, creates capacity rows on insert, recalculates the
 * depot capacity and reloads after a commit. Delete removes the row and the loaded children
 * without a transaction, and equality is by crew name.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.BusinessLogic.SchedulePro;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// Composite model for an item in the Schedule Pro Crews Table
    /// </summary>
    public class ScheduleProCrew : AbstractCompositeModel, ICommentRecSeqnumProvider
    {
        #region Logging
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ScheduleProCrew).FullName);
        #endregion

        #region Private Data Members
        private XCREW _xCrew;
        /// <summary>
        /// A null list means that kind of child was never loaded: Save and Delete skip it, and Init
        /// reloads only non-null lists unless a load flag asks for more.
        /// </summary>
        private List<XCRWCAP> _crewCapacities;
        private List<XCRWCNT> _crewContacts;
        private List<XCRWOFF> _crewOffDays;
        #endregion

        #region Public Properties
        /// <summary>
        /// Crew ite, seqnum
        /// </summary>
        public int SeqNum { get { return _xCrew.SeqNum; } set { _xCrew.SeqNum = value; } }
        /// <summary>
        /// The name on the crew
        /// </summary>
        public string CrewName
        {
            get { return _xCrew.CrewName; }
            set { _xCrew.CrewName = value; }
        }
        /// <summary>
        /// The depot that the crew belongs to
        /// </summary>
        public string DepotName
        {
            get { return _xCrew.DepotName; }
            set { _xCrew.DepotName = value; }
        }

        /// <summary>
        /// A description of what the crew is for
        /// </summary>
        public string CrewDescription
        {
            get { return _xCrew.CrewDescription; }
            set { _xCrew.CrewDescription = value; }
        }
        /// <summary>
        /// Phone number "1"
        /// </summary>
        public string Telephone1
        {
            get { return _xCrew.Telephone1; }
            set { _xCrew.Telephone1 = value; }
        }
        /// <summary>
        /// Description of the "1" Phone number
        /// </summary>
        public string Telephone1Descrip
        {
            get { return _xCrew.Telephone1Descrip; }
            set { _xCrew.Telephone1Descrip = value; }
        }
        /// <summary>
        /// Phone Number "2"
        /// </summary>
        public string Telephone2
        {
            get { return _xCrew.Telephone2; }
            set { _xCrew.Telephone2 = value; }
        }
        /// <summary>
        /// The description of the "2" phone number
        /// </summary>
        public string Telephone2Descrip
        {
            get { return _xCrew.Telephone2Descrip; }
            set { _xCrew.Telephone2Descrip = value; }
        }
        public string Address1
        {
            get { return _xCrew.Address1; }
            set { _xCrew.Address1 = value; }
        }
        public string Address2
        {
            get { return _xCrew.Address2; }
            set { _xCrew.Address2 = value; }
        }
        public string City
        {
            get { return _xCrew.City; }
            set { _xCrew.City = value; }
        }

        public string State
        {
            get { return _xCrew.State; }
            set { _xCrew.State = value; }
        }
        public string Zip
        {
            get { return _xCrew.Zip; }
            set { _xCrew.Zip = value; }
        }

        public string Email
        {
            get { return _xCrew.Email; }
            set { _xCrew.Email = value; }
        }

        public bool WorkDays1
        {
            get { return _xCrew.WorkDays1; }
            set { _xCrew.WorkDays1 = value; }
        }
        public bool WorkDays2
        {
            get { return _xCrew.WorkDays2; }
            set { _xCrew.WorkDays2 = value; }
        }
        public bool WorkDays3
        {
            get { return _xCrew.WorkDays3; }
            set { _xCrew.WorkDays3 = value; }
        }
        public bool WorkDays4
        {
            get { return _xCrew.WorkDays4; }
            set { _xCrew.WorkDays4 = value; }
        }
        public bool WorkDays5
        {
            get { return _xCrew.WorkDays5; }
            set { _xCrew.WorkDays5 = value; }
        }
        public bool WorkDays6
        {
            get { return _xCrew.WorkDays6; }
            set { _xCrew.WorkDays6 = value; }
        }
        public bool WorkDays7
        {
            get { return _xCrew.WorkDays7; }
            set { _xCrew.WorkDays7 = value; }
        }

        /// <summary>
        /// (Contractor Only) The person seqnum of the crew
        /// </summary>
        public int PerSeqNum
        {
            get { return _xCrew.PerSeqNum; }
            set { _xCrew.PerSeqNum = value; }
        }
        /// <summary>
        /// (Supplier ONLY) the supplier seqnum of the supplier for this crew
        /// </summary>
        public int SupSeqNum
        {
            get { return _xCrew.SupSeqNum; }
            set { _xCrew.SupSeqNum = value; }
        }

        /// <summary>
        /// Is this crew a supplier (1) or Contractor (0)
        /// </summary>
        public byte Supplier
        {
            get { return _xCrew.Supplier; }
            set { _xCrew.Supplier = value; }
        }
        /// <summary>
        /// The nick name of the crew for display purposes
        /// </summary>
        public string CrewNickname
        {
            get { return _xCrew.CrewNickname; }
            set { _xCrew.CrewNickname = value; }
        }
        /// <summary>
        /// The name the crew is on in ZENLAVO
        /// </summary>
        public string ZENLAVOCrewName
        {
            get { return _xCrew.ZENLAVOCrewName; }
            set { _xCrew.ZENLAVOCrewName = value; }
        }
        /// <summary>
        /// Is the crew displayed in Schedule Pro. 
        /// </summary>
        public bool Status
        {
            get { return _xCrew.Status; }
            set { _xCrew.Status = value; }
        }

        /// <summary>
        /// Can install measure requests for the schedule pro job be scheduled 
        /// on this crew
        /// </summary>
        public bool IPM_CanAccept
        {
            get { return _xCrew.IPM_CanAccept; }
            set { _xCrew.IPM_CanAccept = value; }
        }

        /// <summary>
        /// The audit fields pass straight through to the crew row; nothing in this class assigns
        /// them.
        /// </summary>
        public string InsertedBy { get { return _xCrew.InsertedBy; } set { _xCrew.InsertedBy = value; } }
        public DateTime? InsertedDateTime { get { return _xCrew.InsertedDateTime; } set { _xCrew.InsertedDateTime = value; } }
        public string LastChangedBy { get { return _xCrew.LastChangedBy; } set { _xCrew.LastChangedBy = value; } }
        public DateTime? LastChangedDateTime { get { return _xCrew.LastChangedDateTime; } set { _xCrew.LastChangedDateTime = value; } }
        #endregion

        #region AbstractCompositeModel Member Data
        public override string DefaultFriendlyName
        {
            get { return XCREW.TABLE; }
        }
        /// <summary>
        /// Falls back to an empty string when the crew has no name.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                string ret = "";
                if (CrewName != null)
                {
                    ret = CrewName;
                }
                return ret;
            }
        }
        #endregion

        #region Additional Properties
        public List<XCRWCAP> CrewCapacities
        {
            get { return _crewCapacities; }
            set { _crewCapacities = value; }
        }
        public List<XCRWCNT> CrewContacts
        {
            get { return _crewContacts; }
            set { _crewContacts = value; }
        }
        public List<XCRWOFF> CrewOffDays
        {
            get { return _crewOffDays; }
            set { _crewOffDays = value; }
        }
        /// <summary>
        /// Null until notes are loaded; NoteCount then holds the largest number found in the notes'
        /// AdditionalInfo.
        /// </summary>
        public List<CommentsBuffer> CrewNotes { get; set; }
        public int NoteCount { get; set; }

        /// <summary>
        /// The crew's SeqNum serves as the comment record number required by
        /// ICommentRecSeqnumProvider.
        /// </summary>
        public int CommentRecordSeqNum
        {
            get { return SeqNum; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field null; each public constructor chains here, so Init sees all child
        /// lists as unloaded and only the load flags decide what is fetched.
        /// </summary>
        private ScheduleProCrew()
        {
            _xCrew = null;
            _crewCapacities = null;
            _crewContacts = null;
            _crewOffDays = null;
        }
        /// <summary>
        /// The given row is used as is; a null row is replaced by an empty one so that the
        /// properties, which read the row directly, always have an object to read.
        /// </summary>
        public ScheduleProCrew(XCREW inCrew, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false) : this()
        {
            _xCrew = inCrew;
            if (_xCrew == null)
            {
                _xCrew = new XCREW();
            }
            Init(inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
        }
        public ScheduleProCrew(string inCrewName, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false) : this()
        {
            // A name with no matching row yields an empty crew row instead of null, so the model
            // is still built and Init runs for the empty row's CrewName.
            _xCrew = XCREW.Get(inCrewName);
            if (_xCrew == null)
            {
                _xCrew = new XCREW();
            }
            Init(inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
        }
        public ScheduleProCrew(int inSeqNum, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false) : this()
        {
            // Same fallback as the name lookup: an unknown seqnum gives an empty crew row rather
            // than null.
            _xCrew = XCREW.Get(inSeqNum);
            if (_xCrew == null)
            {
                _xCrew = new XCREW();
            }
            Init(inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
        }

        /// <summary>
        /// Each list is loaded when its flag is set or when it is already non-null. At construction
        /// the lists are null, so only the flags count; Refresh passes all false, so exactly the
        /// previously loaded lists are reloaded. For a crew built with only inLoadCaps, a Refresh
        /// reloads capacities and leaves contacts, off days and notes null.
        /// </summary>
        private void Init(bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false)
        {
            if (inLoadCaps || CrewCapacities != null)
            {
                CrewCapacities = XCRWCAP.Get(CrewName);
            }
            if (inLoadContacts || CrewContacts != null)
            {
                CrewContacts = XCRWCNT.Get(CrewName);
            }
            if (inLoadOffDays || CrewOffDays != null)
            {
                CrewOffDays = XCRWOFF.Get(CrewName);
            }
            if (inLoadNotes || CrewNotes != null)
            {
                CrewNotes = CommentsBuffer.GetScheduleProCrewNotes(this);
                // NoteCount keeps the largest AdditionalInfo value converted to int, with 0
                // supplied as the default; with values "3", "7" and "5" it becomes 7. It is never
                // reset here, so a Refresh can keep or raise it but not lower it.
                if(CrewNotes.Count > 0)
                {
                    foreach (CommentsBuffer _cb in CrewNotes) 
                    {
                        if(Utilities.ConvertType<int>(_cb.AdditionalInfo, 0) > NoteCount)
                        {
                            NoteCount = Utilities.ConvertType<int>(_cb.AdditionalInfo, 0);
                        }
                    }
                }
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Always returns a model, built over an empty crew row when no crew matches the name or
        /// seqnum.
        /// </summary>
        public static ScheduleProCrew Get(string inCrewName, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false)
        {
            return new ScheduleProCrew(inCrewName, inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
        }
        public static ScheduleProCrew Get(int inSeqNum, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false)
        {
            return new ScheduleProCrew(inSeqNum, inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
        }
        /// <summary>
        /// Every crew row returned by XCREW.List is wrapped with no child lists loaded, so a
        /// Refresh on these models reloads only the row.
        /// </summary>
        public static List<ScheduleProCrew> List(bool inActiveOnly = true)
        {
            List<ScheduleProCrew> ret = new List<ScheduleProCrew>();
            foreach (XCREW _crew in XCREW.List(inActiveOnly))
            {
                ret.Add(new ScheduleProCrew(_crew, false, false, false, false));
            }
            return ret;
        }
        /// <summary>
        /// The depot filter is appended to the crew base query as a parameter. Each row read
        /// becomes a model at once, so the requested child lists for that crew are fetched while
        /// the reader is still open. An exception is logged, and the crews read before it are still
        /// returned.
        /// </summary>
        public static List<ScheduleProCrew> GetDepotCrews(string inDepotName, bool inLoadCaps = false, bool inLoadContacts = false, bool inLoadOffDays = false, bool inLoadNotes = false)
        {
            List<ScheduleProCrew> ret = new List<ScheduleProCrew>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = XCREW.BASE_QUERY + @"WHERE [DepotName] = @DepotName";
                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);

                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ScheduleProCrew _model = new ScheduleProCrew(new XCREW(reader), inLoadCaps, inLoadContacts, inLoadOffDays, inLoadNotes);
                            ret.Add(_model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }
            return ret;
        }
        #endregion

        #region Abstract method implementations
        /// <summary>
        /// Delegates to the crew row's own flag and is false when there is no row.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return (_xCrew != null && _xCrew.ExistsInDatabase); }
        }
        /// <summary>
        /// Decided separately from ExistsInDatabase: any crew with a null, empty or whitespace
        /// CrewName counts as an insert, whatever the row's own flag says.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_xCrew.CrewName)) { return true; }
                return false;
            }
        }
        /// <summary>
        /// The crew row is deleted first, then each loaded child list in turn; lists never loaded
        /// are left alone. No transaction is opened and every result is collected, so an error in
        /// one delete does not stop the rest.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList ret = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            ret.AddResults(_xCrew.Delete(skipValidation));
            if (_crewCapacities != null)
            {
                foreach (XCRWCAP _cc in _crewCapacities)
                {
                    ret.AddResults(_cc.Delete(skipValidation));
                }
            }
            if (_crewContacts != null)
            {
                foreach (XCRWCNT _cc in _crewContacts)
                {
                    ret.AddResults(_cc.Delete(skipValidation));
                }
            }
            if (_crewOffDays != null)
            {
                foreach (XCRWOFF _cc in _crewOffDays)
                {
                    ret.AddResults(_cc.Delete(skipValidation));
                }
            }
            if (CrewNotes != null)
            {
                foreach (CommentsBuffer _notes in CrewNotes)
                {
                    ret.AddResults(_notes.Delete(skipValidation));
                }
            }
            return ret;
        }
        public override bool Refresh()
        {
            // Reloads the crew row, then reloads only the child lists already loaded, and returns
            // the row's refresh result.
            bool ret = _xCrew.Refresh();
            Init(false, false, false, false);
            return ret;
        }
        /// <summary>
        /// Saves the crew and its loaded children inside one transaction. An exception thrown by any
        /// save is recorded in the result and rolls the transaction back.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            // The operation is fixed here from ExistsInDatabase and read back below through
            // ret.Operation to decide whether capacity rows are created.
            OperationResponseList ret = new OperationResponseList((ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert),
                skipValidation, this);
            if (!ret.IsError)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(cmd);
                    try
                    {
                        // The crew row is saved before any child, so the children loaded by crew
                        // name follow their row.
                        ret.AddResults(_xCrew.Save(skipValidation));
                        if (_crewCapacities != null)
                        {
                            foreach (XCRWCAP _cc in _crewCapacities)
                            {
                                ret.AddResults(_cc.Save(skipValidation));
                            }
                        }
                        // On insert, capacity rows are created for the crew name after the
                        // capacity save loop has already run, so this call does not save them
                        // again. They are appended to the in-memory list only when creation had no
                        // error and capacities were loaded; the creation results are recorded
                        // either way.
                        if (ret.Operation == ModelOperation.Insert)
                        {
                            Tuple<OperationResponseList, List<XCRWCAP>> _crewCapResults = XCRWCAP.CreateCrewCapacities(CrewName);

                            if (!_crewCapResults.Item1.IsError && _crewCapacities != null)
                            {
                                _crewCapacities.AddRange(_crewCapResults.Item2);
                            }
                            ret.AddResults(_crewCapResults.Item1);
                        }
                        // Depot capacity is recalculated on every save, insert or update, for the
                        // crew's depot looked up by name; the call sits inside the try block, so
                        // an exception from it also rolls back the crew's changes.
                        ret.AddResults(ScheduleProCapacity.SetDepotCapacity(ScheduleProDepot.Get(DepotName, true, false), true));
                        if (_crewContacts != null)
                        {
                            foreach (XCRWCNT _cc in _crewContacts)
                            {
                                ret.AddResults(_cc.Save(skipValidation));
                            }
                        }
                        if (_crewOffDays != null)
                        {
                            foreach (XCRWOFF _cc in _crewOffDays)
                            {
                                ret.AddResults(_cc.Save(skipValidation));
                            }
                        }
                        if (CrewNotes != null)
                        {
                            foreach (CommentsBuffer _notes in CrewNotes)
                            {
                                ret.AddResults(_notes.Save(skipValidation));
                            }
                        }
                        // A commit is followed by Refresh, which reloads the row and the loaded
                        // child lists from the database; after a rollback the in-memory objects
                        // are left as they are.
                        if (!ret.IsError)
                        {
                            DbLogon.Commit(cmd);
                            this.Refresh();
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        ret.AddResult("Save", ex);
                        DbLogon.RollBack(cmd);
                    }
                }
            }

            return ret;
        }
        #endregion

        public override string ToString()
        {
            // Returns the crew name, which can be null for an empty row.
            return _xCrew.CrewName;
        }
        public override bool Equals(object obj)
        {
            // Two models are equal when their crew names match, so two crews whose names are both
            // null also compare equal; the hash code comes from the base class and does not use
            // CrewName.
            return (obj != null && obj is ScheduleProCrew && (obj as ScheduleProCrew).CrewName == this.CrewName);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
