using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Data;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    public class XDPTCAP2 : AbstractModel
    {
        #region Constants

        /// <summary>
        /// NLog logger for the <see cref="XDPTCAP2"/> type.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(XDPTCAP2).FullName);

        /// <summary>
        /// Table name.
        /// </summary>
        public static readonly string TABLE = "XDPTCAP2";

        /// <summary>
        /// [DepCapCrossID] Column name.
        /// </summary>
        public static readonly string CN_DepCapCrossID = "DepCapCrossID";

        /// <summary>
        /// [DepotName] Column name.
        /// </summary>
        public static readonly string CN_DepotName = "DepotName";

        /// <summary>
        /// [MaterialType] Column name.
        /// </summary>
        public static readonly string CN_MaterialType = "MaterialType";

        /// <summary>
        /// [CrossMaterialType] Column name.
        /// </summary>
        public static readonly string CN_CrossMaterialType = "CrossMaterialType";

        /// <summary>
        /// [CrossDailyQty1] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty1 = "CrossDailyQty1";

        /// <summary>
        /// [CrossDailyQty2] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty2 = "CrossDailyQty2";

        /// <summary>
        /// [CrossDailyQty3] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty3 = "CrossDailyQty3";

        /// <summary>
        /// [CrossDailyQty4] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty4 = "CrossDailyQty4";

        /// <summary>
        /// [CrossDailyQty5] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty5 = "CrossDailyQty5";

        /// <summary>
        /// [CrossDailyQty6] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty6 = "CrossDailyQty6";

        /// <summary>
        /// [CrossDailyQty7] Column name.
        /// </summary>
        public static readonly string CN_CrossDailyQty7 = "CrossDailyQty7";

        /// <summary>
        /// [Unused] Column name.
        /// </summary>
        public static readonly string CN_Unused = "Unused";

        /// <summary>
        /// Maximum string size of the Unused property.
        /// </summary>
        public static readonly int UNUSED_SIZE = 19;

        /// <summary>
        /// [CrossCrews1] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews1 = "CrossCrews1";

        /// <summary>
        /// [CrossCrews2] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews2 = "CrossCrews2";

        /// <summary>
        /// [CrossCrews3] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews3 = "CrossCrews3";

        /// <summary>
        /// [CrossCrews4] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews4 = "CrossCrews4";

        /// <summary>
        /// [CrossCrews5] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews5 = "CrossCrews5";

        /// <summary>
        /// [CrossCrews6] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews6 = "CrossCrews6";

        /// <summary>
        /// [CrossCrews7] Column name.
        /// </summary>
        public static readonly string CN_CrossCrews7 = "CrossCrews7";

        /// <summary>
        /// [AvgNumOfMaterials1] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials1 = "AvgNumOfMaterials1";

        /// <summary>
        /// [AvgNumOfMaterials2] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials2 = "AvgNumOfMaterials2";

        /// <summary>
        /// [AvgNumOfMaterials3] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials3 = "AvgNumOfMaterials3";

        /// <summary>
        /// [AvgNumOfMaterials4] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials4 = "AvgNumOfMaterials4";

        /// <summary>
        /// [AvgNumOfMaterials5] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials5 = "AvgNumOfMaterials5";

        /// <summary>
        /// [AvgNumOfMaterials6] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials6 = "AvgNumOfMaterials6";

        /// <summary>
        /// [AvgNumOfMaterials7] Column name.
        /// </summary>
        public static readonly string CN_AvgNumOfMaterials7 = "AvgNumOfMaterials7";

        /// <summary>
        /// [InsertedBy] Column name.
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// Maximum string size of the InsertedBy property.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// [InsertedDateTime] Column name.
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// [LastChangedBy] Column name.
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// Maximum string size of the LastChangedBy property.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// [LastChangedDateTime] Column name.
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Base query that is used to get a [XDPTCAP2] record or list of records.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [XDPTCAP2].[DepCapCrossID],[XDPTCAP2].[DepotName],[XDPTCAP2].[MaterialType],[XDPTCAP2].[CrossMaterialType],[XDPTCAP2].[CrossDailyQty1],[XDPTCAP2].[CrossDailyQty2],[XDPTCAP2].[CrossDailyQty3],[XDPTCAP2].[CrossDailyQty4],[XDPTCAP2].[CrossDailyQty5],[XDPTCAP2].[CrossDailyQty6],[XDPTCAP2].[CrossDailyQty7],[XDPTCAP2].[Unused],[XDPTCAP2].[CrossCrews1],[XDPTCAP2].[CrossCrews2],[XDPTCAP2].[CrossCrews3],[XDPTCAP2].[CrossCrews4],[XDPTCAP2].[CrossCrews5],[XDPTCAP2].[CrossCrews6],[XDPTCAP2].[CrossCrews7],[XDPTCAP2].[AvgNumOfMaterials1],[XDPTCAP2].[AvgNumOfMaterials2],[XDPTCAP2].[AvgNumOfMaterials3],[XDPTCAP2].[AvgNumOfMaterials4],[XDPTCAP2].[AvgNumOfMaterials5],[XDPTCAP2].[AvgNumOfMaterials6],[XDPTCAP2].[AvgNumOfMaterials7],[XDPTCAP2].[InsertedBy],[XDPTCAP2].[InsertedDateTime],[XDPTCAP2].[LastChangedBy],[XDPTCAP2].[LastChangedDateTime] FROM [dbo].[XDPTCAP2] WITH(NOLOCK) ";

        #endregion //Constants

        #region Get Methods

        /// <summary>
        /// Gets a list of <see cref="XDPTCAP2"/> records from the database by <see cref="DepotName"/>.
        /// </summary>
        /// <param name="inDepotName"><see cref="DepotName"/> of <see cref="XDPTCAP2"/> records to search for in the database.</param>
        /// <returns><see cref="XDPTCAP2"/> list if successful.  Empty list if unsuccessful.</returns>
        public static List<XDPTCAP2> Get(string inDepotName)
        {
            List<XDPTCAP2> thisList = new List<XDPTCAP2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Returns every cross record for the depot sorted by MaterialType. On any
                    // exception the error is logged and an empty or partly filled list is
                    // returned, so an empty result does not prove the depot has no rows.
                    cmd.CommandText = BASE_QUERY + "WHERE [DepotName]=@DepotName ORDER BY [MaterialType]";
                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            XDPTCAP2 newItem = new XDPTCAP2(rs);
                            thisList.Add(newItem);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return thisList;
        }

        /// <summary>
        /// Looks up the single record for one depot, material type and cross material type. Returns
        /// null when none matches or when the query throws.
        /// </summary>
        public static XDPTCAP2 Get(string inDepotName, string inMaterialType, string inCrossMaterialType)
        {
            XDPTCAP2 thisItem = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [DepotName]=@DepotName AND [MaterialType] = @MaterialType AND [CrossMaterialType] = @CrossMaterialType";
                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);
                    SqlHelper.AddWithValue(cmd, "@CrossMaterialType", inCrossMaterialType);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Every matching row is read, and the last one wins if the three keys are
                        // not unique in the table.
                        while (rs.Read())
                        {
                            thisItem = new XDPTCAP2(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return thisItem;
        }

        /// <summary>
        /// Returns all cross records for one depot and material type, in no set order. On error it
        /// returns whatever was read before the failure, possibly empty.
        /// </summary>
        public static List<XDPTCAP2> Get(string inDepotName, string inMaterialType)
        {
            List<XDPTCAP2> thisList = new List<XDPTCAP2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [DepotName]=@DepotName AND [MaterialType] = @MaterialType";
                    SqlHelper.AddWithValue(cmd, "@DepotName", inDepotName);
                    SqlHelper.AddWithValue(cmd, "@MaterialType", inMaterialType);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            thisList.Add(new XDPTCAP2(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return thisList;
        }

        /// <summary>
        /// Creates, for one depot, every missing pair of a standard capacity material type (from
        /// XDPTCAP) and a cross material type (from XMATTYPE). Each new record is saved at once
        /// with zero quantities, crews and averages. Example: 3 standard rows and 4 material types
        /// give 12 pairs; if 5 already exist, 7 are inserted and returned.
        /// </summary>
        public static Tuple<OperationResponseList, List<XDPTCAP2>> CreateCrossCapacities(string inDepotName)
        {
            // Stays null if any lookup or save throws, so callers get null, not an empty tuple, on
            // failure. Inserts that already succeeded before the exception stay in the database.
            Tuple<OperationResponseList, List<XDPTCAP2>> returned = null;
            // Validation is reported as not skipped, and TABLE identifies the operation. The
            // results of each individual Save are merged in below.
            OperationResponseList thisOperations = new OperationResponseList(ModelOperation.Insert, false, TABLE);
            List<XDPTCAP2> newCC = new List<XDPTCAP2>();
            try
            {
                List<XMATTYPE> allMatTypes = XMATTYPE.List();
                List<XDPTCAP> allStandard = XDPTCAP.Get(inDepotName);
                // Existing records are read once before the loops. Records inserted in this run
                // are not added to existingCC, so duplicate MaterialType entries in allStandard or
                // allMatTypes would insert the same pair twice.
                List<XDPTCAP2> existingCC = Get(inDepotName);

                foreach (XDPTCAP aStandardCapacity in allStandard)
                {
                    foreach (XMATTYPE aMatType in allMatTypes)
                    {
                        bool found = false;
                        // Built before the existence check. It is only saved and returned when no
                        // existing record has the same MaterialType and CrossMaterialType.
                        XDPTCAP2 newCrossCapacity = new XDPTCAP2();
                        newCrossCapacity.DepotName = inDepotName;
                        newCrossCapacity.MaterialType = aStandardCapacity.MaterialType;
                        newCrossCapacity.CrossMaterialType = aMatType.MaterialType;
                        // The match is on the two type strings only; DepotName needs no test
                        // because existingCC was loaded for this depot. It uses exact,
                        // case-sensitive string equality on the values as trimmed by Init.
                        foreach (XDPTCAP2 existingCrossCapacity in existingCC)
                        {
                            if (newCrossCapacity.MaterialType == existingCrossCapacity.MaterialType && newCrossCapacity.CrossMaterialType == existingCrossCapacity.CrossMaterialType)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // Save is called without skipping validation. A failed save is still
                            // added to newCC, so the returned list can hold records with
                            // DepCapCrossID 0; check the operation results to tell them apart.
                            thisOperations.AddResults(newCrossCapacity.Save());
                            newCC.Add(newCrossCapacity);
                        }
                    }
                }
                returned = new Tuple<OperationResponseList, List<XDPTCAP2>>(thisOperations, newCC);
            }
            catch (Exception e)
            {
                LOG.Error(e);
            }
            return returned;
        }

        /// <summary>
        /// Index 0 to 6 maps to CrossDailyQty1 to CrossDailyQty7. The array is a new copy, so
        /// writing into it does not change the record; use the setter.
        /// </summary>
        public double[] GetCrossDailyQty()
        {
            return new double[]{ CrossDailyQty1, CrossDailyQty2, CrossDailyQty3, CrossDailyQty4, CrossDailyQty5, CrossDailyQty6, CrossDailyQty7 };
        }

        /// <summary>
        /// A null array resets all seven values to 0. A non-null array must hold at least 7
        /// elements or an IndexOutOfRangeException is thrown after the earlier elements have
        /// already been assigned. Elements beyond index 6 are ignored.
        /// </summary>
        public void SetCrossDailyQty(double[] inCrossDailyQty)
        {
            if (inCrossDailyQty != null)
            {
                CrossDailyQty1 = inCrossDailyQty[0];
                CrossDailyQty2 = inCrossDailyQty[1];
                CrossDailyQty3 = inCrossDailyQty[2];
                CrossDailyQty4 = inCrossDailyQty[3];
                CrossDailyQty5 = inCrossDailyQty[4];
                CrossDailyQty6 = inCrossDailyQty[5];
                CrossDailyQty7 = inCrossDailyQty[6];
            }
            else
            {
                CrossDailyQty1 = 0;
                CrossDailyQty2 = 0;
                CrossDailyQty3 = 0;
                CrossDailyQty4 = 0;
                CrossDailyQty5 = 0;
                CrossDailyQty6 = 0;
                CrossDailyQty7 = 0;
            }
        }

        /// <summary>
        /// Same 1 to 7 to index 0 to 6 mapping as GetCrossDailyQty, returned as a new array.
        /// </summary>
        public int[] GetCrossCrews()
        {
            return new int[] { CrossCrews1, CrossCrews2, CrossCrews3, CrossCrews4, CrossCrews5, CrossCrews6, CrossCrews7 };
        }

        /// <summary>
        /// Same rules as SetCrossDailyQty: null gives all zeros, fewer than 7 elements throws part
        /// way through.
        /// </summary>
        public void SetCrossCrews(int[] inCrossCrews)
        {
            if (inCrossCrews != null)
            {
                CrossCrews1 = inCrossCrews[0];
                CrossCrews2 = inCrossCrews[1];
                CrossCrews3 = inCrossCrews[2];
                CrossCrews4 = inCrossCrews[3];
                CrossCrews5 = inCrossCrews[4];
                CrossCrews6 = inCrossCrews[5];
                CrossCrews7 = inCrossCrews[6];
            }
            else
            {
                CrossCrews1 = 0;
                CrossCrews2 = 0;
                CrossCrews3 = 0;
                CrossCrews4 = 0;
                CrossCrews5 = 0;
                CrossCrews6 = 0;
                CrossCrews7 = 0;
            }
        }

        /// <summary>
        /// Same index mapping as the other getters, returned as a new array.
        /// </summary>
        public double[] GetAvgNumOfMaterials()
        {
            return new double[] { AvgNumOfMaterials1, AvgNumOfMaterials2, AvgNumOfMaterials3, AvgNumOfMaterials4, AvgNumOfMaterials5, AvgNumOfMaterials6, AvgNumOfMaterials7 };
        }

        /// <summary>
        /// Same rules as SetCrossDailyQty: null gives all zeros, fewer than 7 elements throws part
        /// way through.
        /// </summary>
        public void SetAvgNumOfMaterials(double[] inAvgNumOfMaterials)
        {
            if (inAvgNumOfMaterials != null)
            {
                AvgNumOfMaterials1 = inAvgNumOfMaterials[0];
                AvgNumOfMaterials2 = inAvgNumOfMaterials[1];
                AvgNumOfMaterials3 = inAvgNumOfMaterials[2];
                AvgNumOfMaterials4 = inAvgNumOfMaterials[3];
                AvgNumOfMaterials5 = inAvgNumOfMaterials[4];
                AvgNumOfMaterials6 = inAvgNumOfMaterials[5];
                AvgNumOfMaterials7 = inAvgNumOfMaterials[6];
            }
            else
            {
                AvgNumOfMaterials1 = 0;
                AvgNumOfMaterials2 = 0;
                AvgNumOfMaterials3 = 0;
                AvgNumOfMaterials4 = 0;
                AvgNumOfMaterials5 = 0;
                AvgNumOfMaterials6 = 0;
                AvgNumOfMaterials7 = 0;
            }
        }

        #endregion

        /// <summary>
        /// Default constructor.
        /// Reinitialize back to default settings.
        /// </summary>
        public XDPTCAP2()
            : base()
        {
            // Each property and its cached underscore field get the same value, so a new object
            // reports no changes until a property is edited. Strings start as empty, not null, and
            // both timestamps start as null.
            DepCapCrossID = _depCapCrossID = 0;
            DepotName = _depotName = "";
            MaterialType = _materialType = "";
            CrossMaterialType = _crossMaterialType = "";
            CrossDailyQty1 = _crossDailyQty1 = 0;
            CrossDailyQty2 = _crossDailyQty2 = 0;
            CrossDailyQty3 = _crossDailyQty3 = 0;
            CrossDailyQty4 = _crossDailyQty4 = 0;
            CrossDailyQty5 = _crossDailyQty5 = 0;
            CrossDailyQty6 = _crossDailyQty6 = 0;
            CrossDailyQty7 = _crossDailyQty7 = 0;
            Unused = _unused = "";
            CrossCrews1 = _crossCrews1 = 0;
            CrossCrews2 = _crossCrews2 = 0;
            CrossCrews3 = _crossCrews3 = 0;
            CrossCrews4 = _crossCrews4 = 0;
            CrossCrews5 = _crossCrews5 = 0;
            CrossCrews6 = _crossCrews6 = 0;
            CrossCrews7 = _crossCrews7 = 0;
            AvgNumOfMaterials1 = _avgNumOfMaterials1 = 0;
            AvgNumOfMaterials2 = _avgNumOfMaterials2 = 0;
            AvgNumOfMaterials3 = _avgNumOfMaterials3 = 0;
            AvgNumOfMaterials4 = _avgNumOfMaterials4 = 0;
            AvgNumOfMaterials5 = _avgNumOfMaterials5 = 0;
            AvgNumOfMaterials6 = _avgNumOfMaterials6 = 0;
            AvgNumOfMaterials7 = _avgNumOfMaterials7 = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // The default constructor passes true to AddOnInit, while the other constructors and
            // Merge call it without an argument after setting their values.
            AddOnInit(true);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="xdptcap2"><see cref="XDPTCAP2"/> object which has the same field values as <see cref="XDPTCAP2"/> to be constructed.</param>
        /// <param name="clearPrimaryKey"><c>true</c>The primary key is cleared on the source object, which is expected when for example creating a new object from an existing one., <c>false</c> The primary key is not cleared during the copying.</param>
        public XDPTCAP2(XDPTCAP2 xdptcap2, bool clearPrimaryKey = true)
            : this()
        {
            if (xdptcap2 != null)
            {
                // With the default clearPrimaryKey of true, the copy keeps identity 0 and will be
                // inserted as a new row on Save. Passing false makes a copy that updates the
                // source's row.
                if (!clearPrimaryKey)
                    DepCapCrossID = _depCapCrossID = xdptcap2.DepCapCrossID;
                DepotName = _depotName = xdptcap2.DepotName;
                MaterialType = _materialType = xdptcap2.MaterialType;
                CrossMaterialType = _crossMaterialType = xdptcap2.CrossMaterialType;
                CrossDailyQty1 = _crossDailyQty1 = xdptcap2.CrossDailyQty1;
                CrossDailyQty2 = _crossDailyQty2 = xdptcap2.CrossDailyQty2;
                CrossDailyQty3 = _crossDailyQty3 = xdptcap2.CrossDailyQty3;
                CrossDailyQty4 = _crossDailyQty4 = xdptcap2.CrossDailyQty4;
                CrossDailyQty5 = _crossDailyQty5 = xdptcap2.CrossDailyQty5;
                CrossDailyQty6 = _crossDailyQty6 = xdptcap2.CrossDailyQty6;
                CrossDailyQty7 = _crossDailyQty7 = xdptcap2.CrossDailyQty7;
                Unused = _unused = xdptcap2.Unused;
                CrossCrews1 = _crossCrews1 = xdptcap2.CrossCrews1;
                CrossCrews2 = _crossCrews2 = xdptcap2.CrossCrews2;
                CrossCrews3 = _crossCrews3 = xdptcap2.CrossCrews3;
                CrossCrews4 = _crossCrews4 = xdptcap2.CrossCrews4;
                CrossCrews5 = _crossCrews5 = xdptcap2.CrossCrews5;
                CrossCrews6 = _crossCrews6 = xdptcap2.CrossCrews6;
                CrossCrews7 = _crossCrews7 = xdptcap2.CrossCrews7;
                AvgNumOfMaterials1 = _avgNumOfMaterials1 = xdptcap2.AvgNumOfMaterials1;
                AvgNumOfMaterials2 = _avgNumOfMaterials2 = xdptcap2.AvgNumOfMaterials2;
                AvgNumOfMaterials3 = _avgNumOfMaterials3 = xdptcap2.AvgNumOfMaterials3;
                AvgNumOfMaterials4 = _avgNumOfMaterials4 = xdptcap2.AvgNumOfMaterials4;
                AvgNumOfMaterials5 = _avgNumOfMaterials5 = xdptcap2.AvgNumOfMaterials5;
                AvgNumOfMaterials6 = _avgNumOfMaterials6 = xdptcap2.AvgNumOfMaterials6;
                AvgNumOfMaterials7 = _avgNumOfMaterials7 = xdptcap2.AvgNumOfMaterials7;
                InsertedBy = _insertedBy = xdptcap2.InsertedBy;
                InsertedDateTime = _insertedDateTime = xdptcap2.InsertedDateTime;
                LastChangedBy = _lastChangedBy = xdptcap2.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = xdptcap2.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Used only by constructors to initialize a new <see cref="XDPTCAP2"/> object.
        /// </summary>
        /// <param name="rs"><see cref="SqlDataReader"/> to read fields from.</param>
        internal XDPTCAP2(SqlDataReader rs)
            : this()
        {
            // Init sets both properties and cache from the reader, so a freshly read record has no
            // pending changes.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Initializes the current instance of the <see cref="XDPTCAP2"/> class.
        /// </summary>
        /// <param name="rs"><see cref="SqlDataReader"/> to read fields from.</param>
        private void Init(SqlDataReader rs)
        {
            // Columns are read by position, so the order here must match the column order of
            // BASE_QUERY exactly. GetString throws on a database NULL, so these columns are
            // expected to be non-null; only the two timestamps allow null.
            DepCapCrossID = _depCapCrossID = rs.GetInt32(0);
            DepotName = _depotName = rs.GetString(1).EvalStringIgnoreTab();
            MaterialType = _materialType = rs.GetString(2).EvalStringIgnoreTab();
            CrossMaterialType = _crossMaterialType = rs.GetString(3).EvalStringIgnoreTab();
            CrossDailyQty1 = _crossDailyQty1 = rs.GetDouble(4);
            CrossDailyQty2 = _crossDailyQty2 = rs.GetDouble(5);
            CrossDailyQty3 = _crossDailyQty3 = rs.GetDouble(6);
            CrossDailyQty4 = _crossDailyQty4 = rs.GetDouble(7);
            CrossDailyQty5 = _crossDailyQty5 = rs.GetDouble(8);
            CrossDailyQty6 = _crossDailyQty6 = rs.GetDouble(9);
            CrossDailyQty7 = _crossDailyQty7 = rs.GetDouble(10);
            Unused = _unused = rs.GetString(11).EvalStringIgnoreTab();
            CrossCrews1 = _crossCrews1 = rs.GetInt32(12);
            CrossCrews2 = _crossCrews2 = rs.GetInt32(13);
            CrossCrews3 = _crossCrews3 = rs.GetInt32(14);
            CrossCrews4 = _crossCrews4 = rs.GetInt32(15);
            CrossCrews5 = _crossCrews5 = rs.GetInt32(16);
            CrossCrews6 = _crossCrews6 = rs.GetInt32(17);
            CrossCrews7 = _crossCrews7 = rs.GetInt32(18);
            AvgNumOfMaterials1 = _avgNumOfMaterials1 = rs.GetDouble(19);
            AvgNumOfMaterials2 = _avgNumOfMaterials2 = rs.GetDouble(20);
            AvgNumOfMaterials3 = _avgNumOfMaterials3 = rs.GetDouble(21);
            AvgNumOfMaterials4 = _avgNumOfMaterials4 = rs.GetDouble(22);
            AvgNumOfMaterials5 = _avgNumOfMaterials5 = rs.GetDouble(23);
            AvgNumOfMaterials6 = _avgNumOfMaterials6 = rs.GetDouble(24);
            AvgNumOfMaterials7 = _avgNumOfMaterials7 = rs.GetDouble(25);
            InsertedBy = _insertedBy = rs.GetString(26).EvalStringIgnoreTab();
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(27);
            LastChangedBy = _lastChangedBy = rs.GetString(28).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(29);
        }

        /// <summary>
        /// Merges member values from the provided <see cref="XDPTCAP2"/> into the current <see cref="XDPTCAP2"/>.
        /// </summary>
        /// <param name="xdptcap2">The <see cref="XDPTCAP2"/> whose properties are to overwrite the properties in the current object.</param>
        public void Merge(XDPTCAP2 xdptcap2)
        {
            if (xdptcap2 != null)
            {
                DepotName = xdptcap2.DepotName;
                MaterialType = xdptcap2.MaterialType;
                CrossMaterialType = xdptcap2.CrossMaterialType;
                CrossDailyQty1 = xdptcap2.CrossDailyQty1;
                CrossDailyQty2 = xdptcap2.CrossDailyQty2;
                CrossDailyQty3 = xdptcap2.CrossDailyQty3;
                CrossDailyQty4 = xdptcap2.CrossDailyQty4;
                CrossDailyQty5 = xdptcap2.CrossDailyQty5;
                CrossDailyQty6 = xdptcap2.CrossDailyQty6;
                CrossDailyQty7 = xdptcap2.CrossDailyQty7;
                Unused = xdptcap2.Unused;
                CrossCrews1 = xdptcap2.CrossCrews1;
                CrossCrews2 = xdptcap2.CrossCrews2;
                CrossCrews3 = xdptcap2.CrossCrews3;
                CrossCrews4 = xdptcap2.CrossCrews4;
                CrossCrews5 = xdptcap2.CrossCrews5;
                CrossCrews6 = xdptcap2.CrossCrews6;
                CrossCrews7 = xdptcap2.CrossCrews7;
                AvgNumOfMaterials1 = xdptcap2.AvgNumOfMaterials1;
                AvgNumOfMaterials2 = xdptcap2.AvgNumOfMaterials2;
                AvgNumOfMaterials3 = xdptcap2.AvgNumOfMaterials3;
                AvgNumOfMaterials4 = xdptcap2.AvgNumOfMaterials4;
                AvgNumOfMaterials5 = xdptcap2.AvgNumOfMaterials5;
                AvgNumOfMaterials6 = xdptcap2.AvgNumOfMaterials6;
                AvgNumOfMaterials7 = xdptcap2.AvgNumOfMaterials7;
                // The audit values, including LastChangedDateTime, are taken from the source, and
                // Save uses that timestamp in its concurrency check.
                InsertedBy = xdptcap2.InsertedBy;
                InsertedDateTime = xdptcap2.InsertedDateTime;
                LastChangedBy = xdptcap2.LastChangedBy;
                LastChangedDateTime = xdptcap2.LastChangedDateTime;
            }
            // AddOnInit is called even when the source is null.
            AddOnInit(false);
        }

        #region Fields and Properties

        #region Private fields corresponding to DB columns

        /// <summary>
        /// [DepCapCrossID] Column value.
        /// </summary>
        private int _depCapCrossID;

        /// <summary>
        /// [DepotName] Column value.
        /// </summary>
        private string _depotName;

        /// <summary>
        /// [MaterialType] Column value.
        /// </summary>
        private string _materialType;

        /// <summary>
        /// [CrossMaterialType] Column value.
        /// </summary>
        private string _crossMaterialType;

        /// <summary>
        /// [CrossDailyQty1] Column value.
        /// </summary>
        private double _crossDailyQty1;

        /// <summary>
        /// [CrossDailyQty2] Column value.
        /// </summary>
        private double _crossDailyQty2;

        /// <summary>
        /// [CrossDailyQty3] Column value.
        /// </summary>
        private double _crossDailyQty3;

        /// <summary>
        /// [CrossDailyQty4] Column value.
        /// </summary>
        private double _crossDailyQty4;

        /// <summary>
        /// [CrossDailyQty5] Column value.
        /// </summary>
        private double _crossDailyQty5;

        /// <summary>
        /// [CrossDailyQty6] Column value.
        /// </summary>
        private double _crossDailyQty6;

        /// <summary>
        /// [CrossDailyQty7] Column value.
        /// </summary>
        private double _crossDailyQty7;

        /// <summary>
        /// [Unused] Column value.
        /// </summary>
        private string _unused;

        /// <summary>
        /// [CrossCrews1] Column value.
        /// </summary>
        private int _crossCrews1;

        /// <summary>
        /// [CrossCrews2] Column value.
        /// </summary>
        private int _crossCrews2;

        /// <summary>
        /// [CrossCrews3] Column value.
        /// </summary>
        private int _crossCrews3;

        /// <summary>
        /// [CrossCrews4] Column value.
        /// </summary>
        private int _crossCrews4;

        /// <summary>
        /// [CrossCrews5] Column value.
        /// </summary>
        private int _crossCrews5;

        /// <summary>
        /// [CrossCrews6] Column value.
        /// </summary>
        private int _crossCrews6;

        /// <summary>
        /// [CrossCrews7] Column value.
        /// </summary>
        private int _crossCrews7;

        /// <summary>
        /// [AvgNumOfMaterials1] Column value.
        /// </summary>
        private double _avgNumOfMaterials1;

        /// <summary>
        /// [AvgNumOfMaterials2] Column value.
        /// </summary>
        private double _avgNumOfMaterials2;

        /// <summary>
        /// [AvgNumOfMaterials3] Column value.
        /// </summary>
        private double _avgNumOfMaterials3;

        /// <summary>
        /// [AvgNumOfMaterials4] Column value.
        /// </summary>
        private double _avgNumOfMaterials4;

        /// <summary>
        /// [AvgNumOfMaterials5] Column value.
        /// </summary>
        private double _avgNumOfMaterials5;

        /// <summary>
        /// [AvgNumOfMaterials6] Column value.
        /// </summary>
        private double _avgNumOfMaterials6;

        /// <summary>
        /// [AvgNumOfMaterials7] Column value.
        /// </summary>
        private double _avgNumOfMaterials7;

        /// <summary>
        /// [InsertedBy] Column value.
        /// </summary>
        private string _insertedBy;

        /// <summary>
        /// [InsertedDateTime] Column value.
        /// </summary>
        private DateTime? _insertedDateTime;

        /// <summary>
        /// [LastChangedBy] Column value.
        /// </summary>
        private string _lastChangedBy;

        /// <summary>
        /// [LastChangedDateTime] Column value.
        /// </summary>
        private DateTime? _lastChangedDateTime;

        #endregion

        #region Public properties corresponding to DB columns


        /// <summary>
        /// Record identity [DepCapCrossID] <see cref="Int32"/>.
        /// Mapped to database column [DepCapCrossID].
        /// </summary>
        public int DepCapCrossID
        {
            get;
            // The identity setter is internal, so only this assembly assigns it: Init, Save after
            // insert, Delete and the copy constructor.
            internal set;
        }

        /// <summary>
        /// [DepotName] <see cref="string"/>.
        /// Mapped to database column [DepotName].
        /// </summary>
        public string DepotName
        {
            get;
            set;
        }

        /// <summary>
        /// [MaterialType] <see cref="string"/>.
        /// Mapped to database column [MaterialType].
        /// </summary>
        public string MaterialType
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossMaterialType] <see cref="string"/>.
        /// Mapped to database column [CrossMaterialType].
        /// </summary>
        public string CrossMaterialType
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty1] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty1].
        /// </summary>
        public double CrossDailyQty1
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty2] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty2].
        /// </summary>
        public double CrossDailyQty2
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty3] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty3].
        /// </summary>
        public double CrossDailyQty3
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty4] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty4].
        /// </summary>
        public double CrossDailyQty4
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty5] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty5].
        /// </summary>
        public double CrossDailyQty5
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty6] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty6].
        /// </summary>
        public double CrossDailyQty6
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossDailyQty7] <see cref="double"/>.
        /// Mapped to database column [CrossDailyQty7].
        /// </summary>
        public double CrossDailyQty7
        {
            get;
            set;
        }

        /// <summary>
        /// [Unused] <see cref="string"/>.
        /// Mapped to database column [Unused].
        /// </summary>
        public string Unused
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews1] <see cref="int"/>.
        /// Mapped to database column [CrossCrews1].
        /// </summary>
        public int CrossCrews1
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews2] <see cref="int"/>.
        /// Mapped to database column [CrossCrews2].
        /// </summary>
        public int CrossCrews2
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews3] <see cref="int"/>.
        /// Mapped to database column [CrossCrews3].
        /// </summary>
        public int CrossCrews3
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews4] <see cref="int"/>.
        /// Mapped to database column [CrossCrews4].
        /// </summary>
        public int CrossCrews4
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews5] <see cref="int"/>.
        /// Mapped to database column [CrossCrews5].
        /// </summary>
        public int CrossCrews5
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews6] <see cref="int"/>.
        /// Mapped to database column [CrossCrews6].
        /// </summary>
        public int CrossCrews6
        {
            get;
            set;
        }

        /// <summary>
        /// [CrossCrews7] <see cref="int"/>.
        /// Mapped to database column [CrossCrews7].
        /// </summary>
        public int CrossCrews7
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials1] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials1].
        /// </summary>
        public double AvgNumOfMaterials1
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials2] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials2].
        /// </summary>
        public double AvgNumOfMaterials2
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials3] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials3].
        /// </summary>
        public double AvgNumOfMaterials3
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials4] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials4].
        /// </summary>
        public double AvgNumOfMaterials4
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials5] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials5].
        /// </summary>
        public double AvgNumOfMaterials5
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials6] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials6].
        /// </summary>
        public double AvgNumOfMaterials6
        {
            get;
            set;
        }

        /// <summary>
        /// [AvgNumOfMaterials7] <see cref="double"/>.
        /// Mapped to database column [AvgNumOfMaterials7].
        /// </summary>
        public double AvgNumOfMaterials7
        {
            get;
            set;
        }

        /// <summary>
        /// [InsertedBy] <see cref="string"/>.
        /// Mapped to database column [InsertedBy].
        /// </summary>
        public string InsertedBy
        {
            get;
            // The audit properties are internal to set and are filled from the database, never
            // written by Save.
            internal set;
        }

        /// <summary>
        /// [InsertedDateTime] <see cref="DateTime"/>.
        /// Mapped to database column [InsertedDateTime].
        /// </summary>
        public DateTime? InsertedDateTime
        {
            get;
            internal set;
        }

        /// <summary>
        /// [LastChangedBy] <see cref="string"/>.
        /// Mapped to database column [LastChangedBy].
        /// </summary>
        public string LastChangedBy
        {
            get;
            internal set;
        }

        /// <summary>
        /// [LastChangedDateTime] <see cref="DateTime"/>.
        /// Mapped to database column [LastChangedDateTime].
        /// </summary>
        public DateTime? LastChangedDateTime
        {
            get;
            internal set;
        }


        #endregion

        #region Other Properties

        /// <summary>
        /// Indicates whether this object exists in the database already.
        /// </summary>
        public override bool ExistsInDatabase
        {
            // The identity is assigned by the database on insert and reset to 0 by Delete, so 0 is
            // the only marker for "not stored".
            get
            {
                return DepCapCrossID != 0;
            }
        }

        /// <summary>
        /// Indicates whether this object will be inserted (<c>true</c>) or updated (<c>false</c>) based on whether it exists in the database (i.e., its identity code is non-zero).
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                return !ExistsInDatabase;
            }
        }

        /// <summary>
        /// When a <see cref="XDPTCAP2"/> does not have a name associated with it, this property returns a default friendly name by which the user can identify the data.
        /// This property is intended for use in the user interface or operation responses.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // A record not yet saved shows "0".
                return DepCapCrossID.ToString();
            }
        }

        /// <summary>
        /// Gets a default friendly object name that can be used to describe the type of object.
        /// This method is virtual and intended to be used as is, or overridden to provide a customized experience for a specific model.
        /// </summary>
        /// <value>
        /// Default friendly object name that can be used to describe the type of object.
        /// </value>
        public override string DefaultFriendlyName
        {
            get
            {
                return TABLE;
            }
        }
        #endregion

        #endregion

        #region CRUD Methods

        /// <summary>
        /// Saves this <see cref="XDPTCAP2"/> by inserting or updating the record in the database.
        /// </summary>
        /// <param name="skipValidation">If set to <c>true</c>, skip validation, else perform validation.</param>
        /// <returns>
        /// Returns <see cref="OperationResponseList" /> containing the results of the save and/or any error messages.
        /// </returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // Starts null and is created inside the try by whichever branch runs, update or
            // insert.
            OperationResponseList thisOperations = null;
            IDataValidator thisValidator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    #region Update Record

                    // An identity of 0 means not yet stored (see ExistsInDatabase), so a record
                    // loaded with a real id is updated and a new or copied-with-cleared-key record
                    // is inserted.
                    if (ExistsInDatabase)
                    {
                        thisOperations = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so anything it adds to the operation
                        // list can stop the save through IsError below.
                        PreSave(thisOperations, skipValidation);

                        if (!skipValidation)
                        {
                            thisValidator = GetDataValidator();
                            thisOperations.Validation = thisValidator.Validate(ModelOperation.Update);
                        }

                        // Validation only runs when skipValidation is false, so with validation
                        // skipped this test sees only errors that PreSave put on the list. A
                        // failed validation stops the save before any SQL is built, and PostSave
                        // is then not called either.
                        if (!thisOperations.IsError)
                        {
                            // The UPDATE statement is built only from properties whose current
                            // value differs from the cached underscore field loaded at read time.
                            // Columns that were not edited are left out, so a concurrent edit to a
                            // different column is not overwritten by a stale value.
                            bool firstfield = true;
                            bool anyChanges = false;
                            cmd.CommandText = "UPDATE [dbo].[XDPTCAP2] SET ";

                            // String comparison here is ordinal and case-sensitive, so a change in
                            // letter case alone counts as a change and is written.
                            if (DepotName != _depotName)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[DepotName]=@DepotName";
                                // DepotName, MaterialType and CrossMaterialType are sent as
                                // fixed-length Char(30) parameters. The values read back go
                                // through EvalStringIgnoreTab in Init, so the compared value and
                                // the stored padded value come from the same trimming rule.
                                SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (MaterialType != _materialType)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[MaterialType]=@MaterialType";
                                SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossMaterialType != _crossMaterialType)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossMaterialType]=@CrossMaterialType";
                                SqlHelper.AddWithValue(cmd, "@CrossMaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, CrossMaterialType));
                                anyChanges = true;
                                firstfield = false;
                            }

                            // Doubles are compared with exact inequality. A value set to the same
                            // number it was loaded with is not written, but any difference,
                            // however small, is.
                            if (CrossDailyQty1 != _crossDailyQty1)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty1]=@CrossDailyQty1";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty1", CrossDailyQty1);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty2 != _crossDailyQty2)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty2]=@CrossDailyQty2";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty2", CrossDailyQty2);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty3 != _crossDailyQty3)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty3]=@CrossDailyQty3";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty3", CrossDailyQty3);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty4 != _crossDailyQty4)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty4]=@CrossDailyQty4";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty4", CrossDailyQty4);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty5 != _crossDailyQty5)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty5]=@CrossDailyQty5";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty5", CrossDailyQty5);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty6 != _crossDailyQty6)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty6]=@CrossDailyQty6";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty6", CrossDailyQty6);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossDailyQty7 != _crossDailyQty7)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossDailyQty7]=@CrossDailyQty7";
                                SqlHelper.AddWithValue(cmd, "@CrossDailyQty7", CrossDailyQty7);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (Unused != _unused)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[Unused]=@Unused";
                                SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                                anyChanges = true;
                                firstfield = false;
                            }

                            // The audit columns InsertedBy, InsertedDateTime, LastChangedBy and
                            // LastChangedDateTime are never added to the SET list. The property
                            // setters are internal, and the stored values come back through
                            // Refresh after a successful write.
                            if (CrossCrews1 != _crossCrews1)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews1]=@CrossCrews1";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews1", CrossCrews1);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews2 != _crossCrews2)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews2]=@CrossCrews2";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews2", CrossCrews2);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews3 != _crossCrews3)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews3]=@CrossCrews3";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews3", CrossCrews3);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews4 != _crossCrews4)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews4]=@CrossCrews4";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews4", CrossCrews4);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews5 != _crossCrews5)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews5]=@CrossCrews5";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews5", CrossCrews5);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews6 != _crossCrews6)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews6]=@CrossCrews6";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews6", CrossCrews6);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (CrossCrews7 != _crossCrews7)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[CrossCrews7]=@CrossCrews7";
                                SqlHelper.AddWithValue(cmd, "@CrossCrews7", CrossCrews7);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials1 != _avgNumOfMaterials1)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials1]=@AvgNumOfMaterials1";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials1", AvgNumOfMaterials1);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials2 != _avgNumOfMaterials2)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials2]=@AvgNumOfMaterials2";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials2", AvgNumOfMaterials2);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials3 != _avgNumOfMaterials3)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials3]=@AvgNumOfMaterials3";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials3", AvgNumOfMaterials3);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials4 != _avgNumOfMaterials4)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials4]=@AvgNumOfMaterials4";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials4", AvgNumOfMaterials4);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials5 != _avgNumOfMaterials5)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials5]=@AvgNumOfMaterials5";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials5", AvgNumOfMaterials5);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials6 != _avgNumOfMaterials6)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials6]=@AvgNumOfMaterials6";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials6", AvgNumOfMaterials6);
                                anyChanges = true;
                                firstfield = false;
                            }

                            if (AvgNumOfMaterials7 != _avgNumOfMaterials7)
                            {
                                cmd.CommandText += (firstfield ? "" : ",") + "[AvgNumOfMaterials7]=@AvgNumOfMaterials7";
                                SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials7", AvgNumOfMaterials7);
                                anyChanges = true;
                                firstfield = false;
                            }

                            // The WHERE clause always has the identity test followed by a
                            // LastChangedDateTime test. Each branch below starts with "AND", so
                            // this fragment must keep its trailing space.
                            cmd.CommandText += " WHERE [DepCapCrossID]=@DepCapCrossID ";
                            SqlHelper.AddWithValue(cmd, "@DepCapCrossID", DepCapCrossID);
                            // This is the optimistic concurrency check. The row is updated only if
                            // its LastChangedDateTime still equals the value this object last
                            // loaded. A record never changed since insert has a null time, which
                            // needs IS NULL because "= NULL" never matches in SQL.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                // The stored value is compared for exact equality. Any loss of
                                // precision between what was read and what is sent would make the
                                // update match zero rows and be reported as a failure.
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // When no column differs, no SQL runs at all and no "Save" result is
                            // added. The save then counts as successful, and PostSave still runs.
                            if (anyChanges)
                            {
                                // The expected row count is 1. Zero rows means the identity is
                                // gone or another writer changed LastChangedDateTime first; the
                                // helper reports that as an error instead of silently losing the
                                // edit.
                                var response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                thisOperations.AddResult("Save", response);
                                // Refresh reloads the row and the underscore cache, which makes
                                // the next Save compare against what is now stored, including the
                                // new LastChangedDateTime. If this step is skipped, a second Save
                                // from the same object would fail the concurrency check.
                                if (!response.IsError)
                                    Refresh();
                            }

                            PostSave(thisOperations, skipValidation);
                        }
                    }
                    #endregion

                    #region Insert Record
                    else
                    {
                        thisOperations = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(thisOperations, skipValidation);

                        if (!skipValidation)
                        {
                            thisValidator = GetDataValidator();
                            thisOperations.Validation = thisValidator.Validate(ModelOperation.Insert);
                        }

                        if (!thisOperations.IsError)
                        {
                            // The identity and the four audit columns are not listed, so the
                            // database supplies DepCapCrossID and whatever the audit columns
                            // default to. The column list and VALUES list must stay in the same
                            // order and count.
                            cmd.CommandText = "INSERT INTO [dbo].[XDPTCAP2] ([DepotName],[MaterialType],[CrossMaterialType],[CrossDailyQty1],[CrossDailyQty2],[CrossDailyQty3],[CrossDailyQty4],[CrossDailyQty5],[CrossDailyQty6],[CrossDailyQty7],[Unused],[CrossCrews1],[CrossCrews2],[CrossCrews3],[CrossCrews4],[CrossCrews5],[CrossCrews6],[CrossCrews7],[AvgNumOfMaterials1],[AvgNumOfMaterials2],[AvgNumOfMaterials3],[AvgNumOfMaterials4],[AvgNumOfMaterials5],[AvgNumOfMaterials6],[AvgNumOfMaterials7]) VALUES (@DepotName,@MaterialType,@CrossMaterialType,@CrossDailyQty1,@CrossDailyQty2,@CrossDailyQty3,@CrossDailyQty4,@CrossDailyQty5,@CrossDailyQty6,@CrossDailyQty7,@Unused,@CrossCrews1,@CrossCrews2,@CrossCrews3,@CrossCrews4,@CrossCrews5,@CrossCrews6,@CrossCrews7,@AvgNumOfMaterials1,@AvgNumOfMaterials2,@AvgNumOfMaterials3,@AvgNumOfMaterials4,@AvgNumOfMaterials5,@AvgNumOfMaterials6,@AvgNumOfMaterials7)";
                            SqlHelper.AddWithValue(cmd, "@DepotName", SqlDbType.Char, 30, EvalSqlString(false, true, DepotName));
                            SqlHelper.AddWithValue(cmd, "@MaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, MaterialType));
                            SqlHelper.AddWithValue(cmd, "@CrossMaterialType", SqlDbType.Char, 30, EvalSqlString(false, true, CrossMaterialType));
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty1", CrossDailyQty1);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty2", CrossDailyQty2);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty3", CrossDailyQty3);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty4", CrossDailyQty4);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty5", CrossDailyQty5);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty6", CrossDailyQty6);
                            SqlHelper.AddWithValue(cmd, "@CrossDailyQty7", CrossDailyQty7);
                            SqlHelper.AddWithValue(cmd, "@Unused", SqlDbType.VarChar, UNUSED_SIZE, EvalSqlString(false, true, Unused));
                            SqlHelper.AddWithValue(cmd, "@CrossCrews1", CrossCrews1);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews2", CrossCrews2);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews3", CrossCrews3);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews4", CrossCrews4);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews5", CrossCrews5);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews6", CrossCrews6);
                            SqlHelper.AddWithValue(cmd, "@CrossCrews7", CrossCrews7);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials1", AvgNumOfMaterials1);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials2", AvgNumOfMaterials2);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials3", AvgNumOfMaterials3);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials4", AvgNumOfMaterials4);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials5", AvgNumOfMaterials5);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials6", AvgNumOfMaterials6);
                            SqlHelper.AddWithValue(cmd, "@AvgNumOfMaterials7", AvgNumOfMaterials7);

                            // On success the new identity is copied into DepCapCrossID before
                            // Refresh, because Refresh looks the row up by that identity. With the
                            // id still 0 it would read nothing.
                            var response = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            thisOperations.AddResult("Save", response);
                            if (!response.IsError)
                            {
                                // Once this is non-zero, ExistsInDatabase turns true, so a later
                                // Save on the same object updates instead of inserting again.
                                DepCapCrossID = response.Identity;
                                Refresh();
                            }

                            PostSave(thisOperations, skipValidation);
                        }
                    }

                    #endregion
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception is thrown before thisOperations is assigned (for example while
                // getting DbLogon.SqlCommand), a list is created here to carry it.
                if (thisOperations == null) thisOperations = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                thisOperations.AddResult("Save", e);
            }
            return thisOperations;
        }

        /// <summary>
        /// Reloads this <see cref="XDPTCAP2"/>, refreshing all property column values with data from the database.
        /// </summary>
        /// <returns>
        /// <c>true</c> if successful, otherwise <c>false</c>.
        /// </returns>
        public override bool Refresh()
        {
            // Returns false both when the row no longer exists and when the query throws. In
            // either case the properties and the cache keep their previous values.
            bool returned = false;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = XDPTCAP2.BASE_QUERY + "WHERE [DepCapCrossID]=@DepCapCrossID";
                    SqlHelper.AddWithValue(cmd, "@DepCapCrossID", DepCapCrossID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read. DepCapCrossID is the identity column, so at
                        // most one row matches.
                        if (rs.Read())
                        {
                            // Init overwrites both the properties and the underscore cache. Any
                            // unsaved edits made to this object are lost when Refresh succeeds.
                            Init(rs);
                            returned = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returned = false;
            }
            return returned;
        }

        /// <summary>
        /// Gets a <see cref="XDPTCAP2"/>.
        /// </summary>
        /// <param name="DepCapCrossID"><see cref="int" /> identity to search for in the database.</param>
        /// <returns>
        /// The <see cref="XDPTCAP2"/> if found, otherwise <c>null</c>.
        /// </returns>
        public static XDPTCAP2 Get(int DepCapCrossID)
        {
            XDPTCAP2 returned = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [DepCapCrossID]=@DepCapCrossID";
                    SqlHelper.AddWithValue(cmd, "@DepCapCrossID", DepCapCrossID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                            returned = new XDPTCAP2(rs);
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                returned = null;
            }
            return returned;
        }

        /// <summary>
        /// Gets a list of <see cref="XDPTCAP2" /> by list of DepCapCrossID.
        /// </summary>
        /// <param name="DepCapCrossID">List of <see cref="int" /> identities to search for in the database.</param>
        /// <returns>
        /// The matching <see cref="XDPTCAP2"/> records; an empty list if unsuccessful.
        /// </returns>
        public static List<XDPTCAP2> Get(List<int> DepCapCrossID)
        {
            List<XDPTCAP2> returned = new List<XDPTCAP2>();
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The WHERE keyword is followed only by the IN clause that AddSqlInClause
                    // appends, using parameter names built from "@Param". How an empty id list is
                    // handled is left to that helper; any exception yields an empty list.
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[DepCapCrossID]", DepCapCrossID);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                            returned.Add(new XDPTCAP2(rs));
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On error the result is replaced with a fresh empty list, so rows read before the
                // failure are dropped instead of returning a partial list.
                returned = new List<XDPTCAP2>();
            }
            return returned;
        }

        /// <summary>
        /// Resets this XDPTCAP2 from cache, refreshing all property column values with cached values.
        /// </summary>
        public void ResetFromCached()
        {
            // Restores every property, including the identity and audit values, to what was last
            // loaded or saved, discarding unsaved edits. After this the next Save finds no
            // changes.
            DepCapCrossID = _depCapCrossID;
            DepotName = _depotName;
            MaterialType = _materialType;
            CrossMaterialType = _crossMaterialType;
            CrossDailyQty1 = _crossDailyQty1;
            CrossDailyQty2 = _crossDailyQty2;
            CrossDailyQty3 = _crossDailyQty3;
            CrossDailyQty4 = _crossDailyQty4;
            CrossDailyQty5 = _crossDailyQty5;
            CrossDailyQty6 = _crossDailyQty6;
            CrossDailyQty7 = _crossDailyQty7;
            Unused = _unused;
            CrossCrews1 = _crossCrews1;
            CrossCrews2 = _crossCrews2;
            CrossCrews3 = _crossCrews3;
            CrossCrews4 = _crossCrews4;
            CrossCrews5 = _crossCrews5;
            CrossCrews6 = _crossCrews6;
            CrossCrews7 = _crossCrews7;
            AvgNumOfMaterials1 = _avgNumOfMaterials1;
            AvgNumOfMaterials2 = _avgNumOfMaterials2;
            AvgNumOfMaterials3 = _avgNumOfMaterials3;
            AvgNumOfMaterials4 = _avgNumOfMaterials4;
            AvgNumOfMaterials5 = _avgNumOfMaterials5;
            AvgNumOfMaterials6 = _avgNumOfMaterials6;
            AvgNumOfMaterials7 = _avgNumOfMaterials7;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes this <see cref="XDPTCAP2"/> from the database.
        /// </summary>
        /// <param name="skipValidation">If <c>true</c>, skip validation, else perform validation.</param>
        /// <returns>
        /// Returns <see cref="OperationResponseList"/> containing the results of the delete and/or any error messages.
        /// </returns>
        /// <cache-behavior>
        /// Resets the identity and the audit properties if the delete is successful.
        /// PostDelete is called after the delete has been executed.
        /// </cache-behavior>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            OperationResponseList thisOperations = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator thisValidator = null;
            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        thisValidator = GetDataValidator();
                        thisOperations.Validation = thisValidator.Validate(ModelOperation.Delete);
                    }
                    // Delete has no PreSave step, and no concurrency check on LastChangedDateTime;
                    // the row is removed by identity alone.
                    if (!thisOperations.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[XDPTCAP2] WHERE [DepCapCrossID]=@DepCapCrossID";
                        SqlHelper.AddWithValue(cmd, "@DepCapCrossID", DepCapCrossID);
                        var response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        thisOperations.AddResult("Delete", response);
                        // PostDelete runs whether or not the delete succeeded, so it must check
                        // the response itself.
                        PostDelete(thisOperations);
                        // After a successful delete the identity goes back to 0, so
                        // ExistsInDatabase is false and a later Save inserts the same data as a
                        // new row with a new identity. Data columns are kept for that purpose.
                        if (!response.IsError)
                        {
                            DepCapCrossID = _depCapCrossID = 0;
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
                thisOperations.AddResult("Delete", e);
            }
            return thisOperations;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents the current <see cref="XDPTCAP2" />.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents the current <see cref="XDPTCAP2" />.
        /// </returns>
        public override string ToString()
        {
            return "XDPTCAP2";
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // Equality uses only the identity. Every unsaved record has identity 0, so all unsaved
            // records compare equal to each other, and a record's equality changes when it is
            // inserted or deleted.
            return (obj != null) && (obj is XDPTCAP2) && (((XDPTCAP2)obj).DepCapCrossID == this.DepCapCrossID);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash follows Equals and uses only the identity. It changes when Save assigns or
            // Delete clears the id, so a record stored in a hash set or dictionary key before that
            // will no longer be found.
            return this.DepCapCrossID.GetHashCode();
        }
        #endregion
    }
}
