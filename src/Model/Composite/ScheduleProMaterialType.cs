/*
 * Treats a material type record and its list of XMATPC child records as one unit for loading,
 * saving, deleting and refreshing. Save and Delete open a transaction on a new command, act on the
 * material type first, touch the children only if that step reported no error, and then commit or
 * roll back depending on whether any collected result is an error. BulkLoad builds every material
 * type from two queries, attaching children to parents by material type name through a dictionary,
 * while Get loads one type by sequence number.
 */
using System.Collections.Generic;
using Zenlavo.Model.Common;
using Zenlavo.Database;
using System.Data.SqlClient;
using System;
using NLog;

namespace Zenlavo.Model.Composite
{

    /// <summary>
    /// This class represents a Schedule Pro Material Type.
    /// </summary>
    public class ScheduleProMaterialType : AbstractCompositeModel
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ScheduleProMaterialType).FullName);

        private XMATTYPE _xMATTYPE;
        private List<XMATPC> _xMATPC;

        public List<XMATPC> MatPCs { get { return _xMATPC; } set { _xMATPC = value; } }


        public XMATTYPE MatType { get { return _xMATTYPE; } set { _xMATTYPE = value; } }

        public int SeqNum { get { return _xMATTYPE.SeqNum; } set { _xMATTYPE.SeqNum = value; } }
        public String MaterialType { get { return _xMATTYPE.MaterialType; } set { _xMATTYPE.MaterialType = value; } }
        public String UnitCode { get { return _xMATTYPE.UnitCode; } set { _xMATTYPE.UnitCode = value; } }
        public byte TabPosition { get { return _xMATTYPE.TabPosition; } set { _xMATTYPE.TabPosition = value; } }
        public int DisplayColor { get { return _xMATTYPE.DisplayColor; } set { _xMATTYPE.DisplayColor = value; } }
        public String InsertedBy { get { return _xMATTYPE.InsertedBy; } internal set { _xMATTYPE.InsertedBy = value; } }
        public DateTime? InsertedDateTime { get { return _xMATTYPE.InsertedDateTime; } }
        public String LastChangedBy { get { return _xMATTYPE.LastChangedBy; }  internal set { _xMATTYPE.LastChangedBy = value; } }
        public DateTime? LastChangedDateTime { get { return _xMATTYPE.LastChangedDateTime; } }


        /// <summary>
        /// Stored-or-new is judged only by SeqNum: any nonzero value counts as existing, so a
        /// record with SeqNum 0 is treated as new and Save reports an Insert.
        /// </summary>
        public override Boolean ExistsInDatabase { get { return SeqNum != 0; } }

        public override Boolean IsInsert { get { return !ExistsInDatabase; } }

        public override String DefaultFriendlyName { get { return Common.XMATTYPE.TABLE; } }

        public override String DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Children are looked up by the wrapped record's MaterialType name, so the record must be
        /// non-null before this line runs.
        /// </summary>
        public ScheduleProMaterialType(XMATTYPE inXmatType)
        {
            _xMATTYPE = inXmatType;
            _xMATPC = XMATPC.GetList(inXmatType.MaterialType);
        }
        /// <summary>
        /// The empty child list and fresh XMATTYPE give the wrapper properties and BulkLoad's
        /// MatPCs.Add non-null targets.
        /// </summary>
        public ScheduleProMaterialType()
        {
            MatPCs = new List<XMATPC>();
            MatType = new XMATTYPE();
        }

        override public Boolean Refresh()
        {
            Boolean retVal = true;
            // Children are refreshed only when the material type refresh returns true; the
            // returned value is the AND of the child results, so the parent's own result decides
            // only whether the children are refreshed.
            if (_xMATTYPE.Refresh())
            {
                foreach (XMATPC matpc in MatPCs)
                {
                    retVal &= matpc.Refresh();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Method to delete the current composite object
        /// </summary>
        /// <param name="skipValidation">Flag indicating if validation is to be run</param>
        /// <returns></returns>
        override public OperationResponseList Delete(Boolean skipValidation)
        {
            OperationResponseList retVal = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(cmd);
                // The material type is deleted first, and the children are processed only if that
                // step added no error.
                retVal.AddResults(MatType.Delete(skipValidation));
                if (!retVal.IsError)
                {
                    foreach (XMATPC matpc in MatPCs)
                    {
                        // Children are detached rather than deleted: each keeps its row but has
                        // its MaterialType blanked and is saved again.
                        matpc.MaterialType = "";
                        retVal.AddResults(matpc.Save(skipValidation));
                    }
                }
                if (!retVal.IsError)
                {
                    DbLogon.Commit(cmd);
                }
                else
                {
                    DbLogon.RollBack(cmd);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Method to Save the object to the database.
        /// </summary>
        override public OperationResponseList Save(Boolean skipValidation)
        {
            // The Insert or Update choice is made from SeqNum before MatType.Save runs, so it
            // reflects the state at the start of the call.
            OperationResponseList retVal = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                DbLogon.BeginTransation(cmd);
                retVal.AddResults(MatType.Save(skipValidation));
                // When the material type save fails, the transaction is rolled back.
                if (!retVal.IsError)
                {
                    foreach (XMATPC matpc in MatPCs)
                    {
                        // Every child is stamped with the current MaterialType before saving, so a
                        // renamed type carries all its children with it in the same transaction.
                        matpc.MaterialType = MaterialType;
                        retVal.AddResults(matpc.Save(skipValidation));
                    }
                }
                if (!retVal.IsError)
                {
                    DbLogon.Commit(cmd);
                }
                else
                {
                    DbLogon.RollBack(cmd);
                }
            }

            return retVal;
        }


        #region Static Methods

        public static List<ScheduleProMaterialType> BulkLoad()
        {
            List<ScheduleProMaterialType> retVal = new List<ScheduleProMaterialType>();
            Dictionary<String, ScheduleProMaterialType> matTypes = new Dictionary<string, ScheduleProMaterialType>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = XMATTYPE.BASE_QUERY;
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        XMATTYPE matType = new XMATTYPE(rs);
                        // Keys are material type names; a second row with the same name makes
                        // Dictionary.Add throw, which ends the load before anything is returned.
                        matTypes.Add(matType.MaterialType, new ScheduleProMaterialType() { MatType = matType });

                    }
                }
                // The same command is reused for the second query, which works because the first
                // reader has already been disposed by its using block.
                cmd.CommandText = XMATPC.BASE_QUERY;
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        XMATPC matPc = new XMATPC(rs);
                        ScheduleProMaterialType smpt;
                        // A child row whose MaterialType is blank, or names a type not loaded
                        // above, is skipped. For example, a child tagged with a name that no
                        // material type row has appears in no returned object.
                        if (!String.IsNullOrWhiteSpace(matPc.MaterialType)
                            && matTypes.TryGetValue(matPc.MaterialType, out smpt))
                        {
                            smpt.MatPCs.Add(matPc);
                        }
                    }
                }
                foreach (KeyValuePair<string, ScheduleProMaterialType> kv in matTypes)
                {
                    retVal.Add(kv.Value);
                }
            }
            return retVal;
        }

        public static ScheduleProMaterialType Get(int seqnum)
        {
            ScheduleProMaterialType retVal = null;
            XMATTYPE matType = XMATTYPE.Get(seqnum);
            // A null from XMATTYPE.Get passes straight through, so callers receive null for an
            // unknown sequence number instead of an empty composite.
            if (matType != null)
            {
                retVal = new ScheduleProMaterialType(matType);
            }
            return retVal;
        }

        #endregion Static Methods
    }
}
