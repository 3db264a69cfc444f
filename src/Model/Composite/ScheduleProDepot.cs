using System;
using System.Collections.Generic;
using Zenlavo.Model.Common;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Model.Flags;
using Zenlavo.Database;
using Zenlavo.Model.BusinessLogic.SchedulePro;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Composite
{
    /// <summary>
    /// This class represents a Schedule Pro Depot.
    /// </summary>
    public class ScheduleProDepot : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ScheduleProDepot).FullName);

        /// <summary>
        /// Every property below reads and writes through this record, so it must never be null;
        /// each constructor replaces a null with a fresh XDEPOT.
        /// </summary>
        private XDEPOT _xDepot;
        private List<XDPTCAP> _depotCapacity1;
        private List<XDPTCAP2> _depotCapacity2;
        private List<XDPTSTO> _depotStoresPrimary;
        private List<XDPTSTO> _depotStoresSecondary;
        private List<ScheduleProCrew> _depotCrews;

        public int SeqNum { get { return _xDepot.SeqNum; } set { _xDepot.SeqNum = value; } }
        public string DepotName { get { return _xDepot.DepotName; } set { _xDepot.DepotName = value; } }
        public string DepotLocation { get { return _xDepot.DepotLocation; } set { _xDepot.DepotLocation = value; } }
        public string Unused { get { return _xDepot.Unused; } set { _xDepot.Unused = value; } }
        public string InsertedBy { get { return _xDepot.InsertedBy; } set { _xDepot.InsertedBy = value; } }
        public DateTime? InsertedDateTime { get { return _xDepot.InsertedDateTime; } set { _xDepot.InsertedDateTime = value; } }
        public string LastChangedBy { get { return _xDepot.LastChangedBy; } set { _xDepot.LastChangedBy = value; } }
        public DateTime? LastChangedDateTime { get { return _xDepot.LastChangedDateTime; } set { _xDepot.LastChangedDateTime = value; } }

        public override string DefaultFriendlyName { get { return Common.XDEPOT.TABLE; } }

        public override string DefaultFriendlyIdentity
        {
            get
            {
                // A depot with no name yields an empty identity, never null.
                string identity = "";
                if (DepotName != null)
                {
                    identity = DepotName;
                }

                return identity;
            }
        }
        /// <summary>
        /// List of capacity1 records for a depot
        /// </summary>
        public List<XDPTCAP> Capacities { get { return _depotCapacity1; } set { _depotCapacity1 = value; } }
        /// <summary>
        /// List of capacity2 records for a depot
        /// </summary>
        public List<XDPTCAP2> CrossCapacities { get { return _depotCapacity2; } set { _depotCapacity2 = value; } }
        /// <summary>
        /// List of Primary Stores for a depot
        /// </summary>
        public List<XDPTSTO> StoresPrimary { get { return _depotStoresPrimary; } set { _depotStoresPrimary = value; } }
        /// <summary>
        /// List of Secondary Stores for a depot
        /// </summary>
        public List<XDPTSTO> StoresSecondary { get { return _depotStoresSecondary; } set { _depotStoresSecondary = value; } }
        /// <summary>
        /// List of Crews for a depot
        /// </summary>
        public List<ScheduleProCrew> Crews { get { return _depotCrews; } set { _depotCrews = value; } }

        #region Constructors

        /// <summary>
        /// Init Connstructor should only be called from other constructors.
        /// Common constructor stuff.
        /// </summary>
        private ScheduleProDepot()
        {
            // The lists stay null unless Init or a setter fills them; Save, Delete and Refresh
            // treat null as "not loaded" and skip that part.
            _xDepot = null;
            _depotCapacity1 = null;
            _depotCapacity2 = null;
            _depotStoresPrimary = null;
            _depotStoresSecondary = null;
            _depotCrews = null;
        }
        /// <summary>
        /// Constructor for the depot
        /// </summary>
        /// <param name="inDepot">Possible Depot object to start off with.  If NULL a new one will be created and you will need to
        /// fill in the information and save it. </param>
        /// <param name="loadCapacties">Load the capacity1 and capacity2 information</param>
        /// <param name="loadCrews">Load all the crews for the depot</param>
        public ScheduleProDepot(XDEPOT inDepot, bool loadCapacties = false, bool loadCrews = false) : this()
        {
            _xDepot = inDepot;
            if (_xDepot == null)
            {
                // A null input gives a blank depot whose name is empty, so IsInsert is true and
                // the first Save runs the insert path.
                _xDepot = new XDEPOT();
            }

            Init(loadCapacties, loadCrews);
        }

        /// <summary>
        /// Constructor for the depot.
        /// </summary>
        /// <param name="inDepotName">Name of the depot for which to create the object</param>
        /// <param name="loadCapacties">Load the capacity1 and capacity2 information</param>
        /// <param name="loadCrews">Load all the crews for the depot</param>
        public ScheduleProDepot(string inDepotName, bool loadCapacties = false, bool loadCrews = false) : this()
        {
            // When no depot has this name, the object falls back to a blank record and the
            // requested name is not kept, so it saves as a new depot only after DepotName is set.
            _xDepot = XDEPOT.Get(inDepotName);
            if (_xDepot == null)
            {
                _xDepot = new XDEPOT();
            }

            Init(loadCapacties, loadCrews);
        }

        /// <summary>
        /// Constructor for the depot.
        /// </summary>
        /// <param name="inSeqNum">Seq number to fill the Depot object</param>
        /// <param name="loadCapacties">Load the capacity1 and capacity2 information</param>
        /// <param name="loadCrews">Load all the crews for the depot</param>
        public ScheduleProDepot(int inSeqNum, bool loadCapacties = false, bool loadCrews = false) : this()
        {
            _xDepot = XDEPOT.Get(inSeqNum);
            if (_xDepot == null)
            {
                _xDepot = new XDEPOT();
            }

            Init(loadCapacties, loadCrews);
        }

        /// <summary>
        /// Initialize the object losing the loadings of the capacityies and crews as per the input parameters.
        /// </summary>
        /// <param name="inloadCapacties">If true, the lists for the capacity1 and capacity2 will be loaded.</param>
        /// <param name="inloadCrews">If true, the crew list will be loaded employees within.</param>
        private void Init(bool inloadCapacties, bool inloadCrews)
        {
            //Load the cross capacities
            if (inloadCapacties)
            {
                // Both capacity lists are keyed by DepotName, so they are only meaningful once the
                // depot record holds a name.
                Capacities = XDPTCAP.Get(DepotName);
                CrossCapacities = XDPTCAP2.Get(DepotName);
            }
            // Store lists load whatever the flags say, because Save and Delete always rewrite the
            // store links and need both lists.
            StoresPrimary = XDPTSTO.Get(DepotName, true);
            StoresSecondary = XDPTSTO.Get(DepotName, false);
            //Load the crews
            if (inloadCrews)
            {
                // Only the depot name is passed; the four false flags keep crew loading to the
                // crew rows themselves.
                Crews = ScheduleProCrew.GetDepotCrews(DepotName, false, false, false, false);
            }
        }

        #endregion

        #region Get Method(s)
        /// <summary>
        /// Static method to get the Depot composite object
        /// </summary>
        /// <param name="inDepotName">Name of the depot for which to create the object</param>
        /// <param name="loadCapacties">Load the capacity1 and capacity2 information</param>
        /// <param name="loadCrews">Load all the crews for the depot</param>
        /// <returns></returns>
        public static ScheduleProDepot Get(string inDepotName, bool loadCapacties = false, bool loadCrews = false)
        {
            return new ScheduleProDepot(inDepotName, loadCapacties, loadCrews);
        }

        /// <summary>
        /// Static method to get the Depot composite object
        /// </summary>
        /// <param name="inSeqNum">Seq number to fill the Depot object</param>
        /// <param name="loadCapacties">Load the capacity1 and capacity2 information</param>
        /// <param name="loadCrews">Load all the crews for the depot</param>
        /// <returns></returns>
        public static ScheduleProDepot Get(int inSeqNum, bool loadCapacties = false, bool loadCrews = false)
        {
            return new ScheduleProDepot(inSeqNum, loadCapacties, loadCrews);
        }

        /// <summary>
        /// Get a list of the available depot objects
        /// </summary>
        public static List<ScheduleProDepot> List()
        {
            List<ScheduleProDepot> retVal = new List<ScheduleProDepot>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = XDEPOT.BASE_QUERY;

                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Depots built here use the default flags, so capacities and crews
                            // stay null, but each one still runs two store queries.
                            ScheduleProDepot depot = new ScheduleProDepot(new XDEPOT(rs));
                            retVal.Add(depot);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed query is logged and swallowed; the caller gets the depots read so far,
                // possibly an empty list.
                LOG.Error(ex);
            }
            return retVal;
        }

        #endregion Get Method

        /// <summary>
        /// Flag which indicates if this object exists in the database.
        /// </summary>
        public override Boolean ExistsInDatabase { get { return _xDepot != null && _xDepot.ExistsInDatabase; } }

        /// <summary>
        /// Flag to determine if this object will be inserted into the database
        /// or updated.  Compares the data in the main object to determine this.
        /// ExistsInDatabase cannot be used as it is never filled on a new composite
        /// for ease with working with the operation results.  If it existed in the
        /// database to start with the insertedBy would be the user which last modified it
        /// and we know that we don't want and update but an insert.
        /// </summary>
        public override Boolean IsInsert
        {
            get
            {
                //At the moment this is the main key to this item.
                if (string.IsNullOrWhiteSpace(_xDepot.DepotName))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Method to delete the current composite object
        /// </summary>
        /// <param name="skipValidation">Flag indicating if validation is to be run</param>
        /// <returns></returns>
        override public OperationResponseList Delete(Boolean skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            // Unlike Save, these deletes run with no transaction, so a failure part way leaves the
            // earlier rows deleted.
            retVal.AddResults(_xDepot.Delete(skipValidation));

            if (Capacities != null)
            {
                foreach (XDPTCAP cap1 in Capacities)
                {
                    retVal.AddResults(cap1.Delete(skipValidation));
                }
            }
            if (CrossCapacities != null)
            {
                foreach (XDPTCAP2 cap2 in CrossCapacities)
                {
                    retVal.AddResults(cap2.Delete(skipValidation));
                }
            }
            if (StoresPrimary != null)
            {
                foreach (XDPTSTO primaryStore in StoresPrimary)
                {
                    // Stores are not deleted; clearing the depot name detaches them and keeps the
                    // store rows.
                    primaryStore.PriDepotName = "";
                    retVal.AddResults(primaryStore.Save(skipValidation));
                }
            }
            if (StoresSecondary != null)
            {
                foreach (XDPTSTO secondaryStore in StoresSecondary)
                {
                    secondaryStore.SecDepotName = "";
                    retVal.AddResults(secondaryStore.Save(skipValidation));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Refresh the object based on what is in the database currently.
        /// </summary>
        /// <returns></returns>
        override public bool Refresh()
        {
            bool retVal = _xDepot.Refresh();

            // Which lists were loaded before decides which are reloaded, so Refresh keeps the same
            // loading shape; store lists are always reloaded.
            if (Capacities != null && Crews != null)
            {
                Init(true, true);
            }
            else if (Capacities != null)
            {
                Init(true, false);
            }
            else if (Crews != null)
            {
                Init(false, true);
            }
            else
            {
                Init(false, false);
            }
            return retVal;
        }

        /// <summary>
        /// Method to Save the object to the database.
        /// </summary>
        override public OperationResponseList Save(Boolean skipValidation)
        {
            // The operation kind and the insert-only work further down both come from
            // ExistsInDatabase as it stood before the depot record was saved.
            OperationResponseList retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

            if (!retVal.IsError)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // All saves below share this transaction and commit or roll back together at
                    // the end.
                    DbLogon.BeginTransation(cmd);
                    try
                    {
                        retVal.AddResults(_xDepot.Save(skipValidation));

                        if (Capacities != null)
                        {
                            // Stored capacities are written back only when capacity is set by hand; in
                            // other modes edits to Capacities are not saved here.
                            if (DbLogon.SystemConfiguration.ScheduleProSettings.CalculateCapacity == CalculateCapacity.Manual)
                            {
                                foreach (XDPTCAP cap1 in Capacities)
                                {
                                    cap1.DepotName = DepotName;
                                    retVal.AddResults(cap1.Save(skipValidation));
                                }
                            }
                        }
                        if (CrossCapacities != null)
                        {
                            foreach (XDPTCAP2 cap2 in CrossCapacities)
                            {
                                retVal.AddResults(cap2.Save(skipValidation));
                            }
                        }
                        // The operation was decided before _xDepot.Save, so this runs when the depot
                        // was new to the database at the start of this save.
                        if (retVal.Operation == ModelOperation.Insert)
                        {
                            //Create the capacity for the new depot.
                            Tuple<OperationResponseList, List<XDPTCAP>> resultCap = XDPTCAP.CreateDepotCapacities(DepotName);
                            // The new rows are appended only when the list was loaded; a null list
                            // stays null and the rows exist only in the database.
                            if (!resultCap.Item1.IsError && Capacities != null)
                            {
                                Capacities.AddRange(resultCap.Item2);
                            }
                            retVal.AddResults(resultCap.Item1);

                            //Create the cross capacity for the new depot.
                            Tuple<OperationResponseList, List<XDPTCAP2>> resultCrossCap = XDPTCAP2.CreateCrossCapacities(DepotName);

                            if (!resultCrossCap.Item1.IsError && CrossCapacities != null)
                            {
                                CrossCapacities.AddRange(resultCrossCap.Item2);
                            }

                            retVal.AddResults(resultCrossCap.Item1);

                            // Runs after the capacity rows are created, so the depot capacity is set
                            // on rows that now exist.
                            retVal.AddResults(ScheduleProCapacity.SetDepotCapacity(Capacities != null ? this : Get(DepotName, true, false), true));
                        }
                        if (StoresPrimary != null)
                        {
                            foreach (XDPTSTO primaryStore in StoresPrimary)
                            {
                                primaryStore.PriDepotName = DepotName;
                                retVal.AddResults(primaryStore.Save(skipValidation));
                            }
                        }
                        if (StoresSecondary != null)
                        {
                            foreach (XDPTSTO secondaryStore in StoresSecondary)
                            {
                                // StoresPrimary is read here without a null check, so a loaded
                                // secondary list needs a loaded primary list. A store in both lists is
                                // refreshed after its primary save so the secondary save starts from
                                // the current row.
                                if (StoresPrimary.Contains(secondaryStore))
                                {
                                    secondaryStore.Refresh();
                                }

                                secondaryStore.SecDepotName = DepotName;
                                retVal.AddResults(secondaryStore.Save(skipValidation));
                            }
                        }
                        if (!retVal.IsError)
                        {
                            // Any error collected in the steps above rolls back the whole save,
                            // including the depot record.
                            DbLogon.Commit(cmd);
                        }
                        else
                        {
                            DbLogon.RollBack(cmd);
                        }
                    }
                    catch (Exception ex)
                    {
                        LOG.Error(ex);
                        retVal.AddResult("Save", ex);
                        DbLogon.RollBack(cmd);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// This method returns the name of this depot.
        /// </summary>
        /// <returns>
        /// The depot name <see cref="string"/>.
        /// </returns>
        public override string ToString()
        {
            return _xDepot.DepotName;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>
        /// </summary>
        /// <param name="obj">
        /// The object to compare with the current object.
        /// </param>
        /// <returns>
        /// The equals <see cref="bool"/>.
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            // Equality is by DepotName alone, so two unnamed depots compare equal.
            return (obj != null && (obj is ScheduleProDepot)
                && (((ScheduleProDepot)obj).DepotName == this.DepotName));
        }

        /// <summary>
        /// Serves as a hash function for the specified type. <see cref="Object.GetHashCode()"/> for details.
        /// </summary>
        /// <returns>
        /// This is the hash <see cref="int"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is not based on DepotName, so equal depots can hash differently; hashed
            // collections will not match them by name.
            return base.GetHashCode();
        }
    }
}
