/*
 * Maps rows of the CustShip table to objects and writes changes back with SQL Server commands.
 * Every column is held twice: a public property that callers edit, and a private underscore field
 * with the value last loaded, copied or saved. Save compares the two so that an UPDATE names only
 * the changed columns, and ResetFromCached copies the stored values back over the properties.
 * Reads use BASE_QUERY plus a WHERE clause, and Init takes columns by ordinal in that query's
 * order. Save, Delete and the getters catch exceptions and report them through the returned
 * OperationResponseList, a null, a false or an empty list instead of throwing.
 */
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using NLog;

namespace Zenlavo.Model.Common {

		/// <summary>
		/// A SeqNum of zero marks an object that has no row yet. Save decides between INSERT and
		/// UPDATE from it, and Equals and GetHashCode compare by it alone.
		/// </summary>
		public class CustShip : AbstractModel, ICommentRecSeqnumProvider{
        /// <summary>
        /// Shared by every instance. GetForCustomer is the one reader that swallows errors without
        /// writing to it.
        /// </summary>
        private static readonly NLog.Logger LOG = LogManager.GetLogger(typeof(CustShip).FullName);
        #region Properties
        /// <summary>
        /// The table name is used in BASE_QUERY, ToString and DefaultFriendlyName, but the UPDATE,
        /// INSERT and DELETE texts spell "CustShip" out, so a rename has to touch both.
        /// </summary>
        public static readonly string TABLE = "CustShip";
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_CustID = "CustID";
        public static readonly string CN_Sal = "Sal";
        public static readonly string CN_Ship_Name = "Ship_Name";
        public static readonly string CN_Bus_Name = "Bus_Name";
        public static readonly string CN_Addr1 = "Addr1";
        public static readonly string CN_Addr2 = "Addr2";
        public static readonly string CN_City = "City";
        public static readonly string CN_State = "State";
        public static readonly string CN_Zip = "Zip";
        public static readonly string CN_County = "County";
        public static readonly string CN_ShipVia = "ShipVia";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Ship_Name and Bus_Name are sent as VarChar parameters of these lengths. The other string
        /// columns use Char sizes that are written out in Save.
        /// </summary>
        public static readonly int SHIP_NAME_SIZE = 80;
        public static readonly int BUS_NAME_SIZE = 80;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// These fields hold the values as last read by Init or set by a constructor or Delete.
        /// Save compares the properties against them to find changed columns, and ResetFromCached
        /// restores from them. Merge and plain property sets leave them alone.
        /// </summary>
        private int _seqNum;
        private int _custID;
        private string _sal;
        private string _ship_Name;
        private string _bus_Name;
        private string _addr1;
        private string _addr2;
        private string _city;
        private string _state;
        private string _zip;
        private string _county;
        private string _shipVia;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Every string starts as string.Empty and both dates as null, in the properties and the
        /// stored fields alike, so a new object has no pending changes and a SeqNum of 0. It is the
        /// only path in this class that calls AddOnInit with true.
        /// </summary>
        public CustShip() : base() {
            SeqNum = _seqNum = 0;
            CustID = _custID = 0;
            Sal = _sal=string.Empty;
            Ship_Name = _ship_Name=string.Empty;
            Bus_Name = _bus_Name=string.Empty;
            Addr1 = _addr1=string.Empty;
            Addr2 = _addr2=string.Empty;
            City = _city=string.Empty;
            State = _state=string.Empty;
            Zip = _zip=string.Empty;
            County = _county = string.Empty;
            ShipVia = _shipVia=string.Empty;
            InsertedBy = _insertedBy=string.Empty;
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy=string.Empty;
            LastChangedDateTime = _lastChangedDateTime = null;

            AddOnInit(true);
        }

        /// <summary>
        /// With the default clearPrimaryKey of true the copy keeps SeqNum 0, so saving it inserts a
        /// new row that duplicates the source's values. The stored fields receive the same values,
        /// so the copy has no pending changes. If custship is null, AddOnInit(false) is skipped and
        /// the result is the default object.
        /// </summary>
        public CustShip(CustShip custship, bool clearPrimaryKey = true) : this() {
            if (custship != null) {
                if (!clearPrimaryKey) {
                    SeqNum = _seqNum = custship.SeqNum;
                }
                CustID = _custID = custship.CustID;
                Sal = _sal = custship.Sal;
                Ship_Name = _ship_Name = custship.Ship_Name;
                Bus_Name = _bus_Name = custship.Bus_Name;
                Addr1 = _addr1 = custship.Addr1;
                Addr2 = _addr2 = custship.Addr2;
                City = _city = custship.City;
                State = _state = custship.State;
                Zip = _zip = custship.Zip;
                County = _county = custship.County;
                ShipVia = _shipVia = custship.ShipVia;
                InsertedBy = _insertedBy = custship.InsertedBy;
                InsertedDateTime = _insertedDateTime = custship.InsertedDateTime;
                LastChangedBy = _lastChangedBy = custship.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = custship.LastChangedDateTime;
                AddOnInit(false);
            }
        }
        #endregion Constructors

        #region Constructors (Internal)
        /// <summary>
        /// The reader must already be positioned on a row whose columns come in BASE_QUERY order.
        /// Get and GetForCustomer call this after rs.Read() returns true.
        /// </summary>
        internal CustShip(SqlDataReader rs) : this() {
            Init(rs);
            AddOnInit(false);
        }
        #endregion Constructors (Internal)


        #region Initialization
        /// <summary>
        /// Ordinals 0 to 15 match the SELECT list in BASE_QUERY one for one, so adding or
        /// reordering a column means changing both. SqlDataReader.GetString throws on a database
        /// NULL, so only the two date columns, read through GetNullableDate, may be NULL. Each
        /// value goes into both the property and its stored field, which clears any pending change.
        /// </summary>
        private void Init(SqlDataReader rs) {
            SeqNum = _seqNum = rs.GetInt32(0);
            CustID = _custID = rs.GetInt32(1);
            Sal = _sal = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            Ship_Name = _ship_Name = Utilities.EvalStringIgnoreTab(rs.GetString(3));
            Bus_Name = _bus_Name = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            Addr1 = _addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(5));
            Addr2 = _addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(6));
            City = _city = Utilities.EvalStringIgnoreTab(rs.GetString(7));
            State = _state = Utilities.EvalStringIgnoreTab(rs.GetString(8));
            Zip = _zip = Utilities.EvalStringIgnoreTab(rs.GetString(9));
            County = _county = Utilities.EvalStringIgnoreTab(rs.GetString(10));
            ShipVia = _shipVia = Utilities.EvalStringIgnoreTab(rs.GetString(11));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(12));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(14));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);

        }

        /// <summary>
        /// The trailing space lets callers append "WHERE ..." directly. WITH(NOLOCK) makes SQL
        /// Server read without taking shared locks, so rows written by transactions that have not
        /// yet committed can be returned.
        /// </summary>
        internal static string BASE_QUERY =
            "SELECT " +
            "[" + TABLE + "].[" + CN_SeqNum + "]," + 
            "[" + TABLE + "].[" + CN_CustID + "]," + 
            "[" + TABLE + "].[" + CN_Sal + "]," + 
            "[" + TABLE + "].[" + CN_Ship_Name + "]," + 
            "[" + TABLE + "].[" + CN_Bus_Name + "]," + 
            "[" + TABLE + "].[" + CN_Addr1 + "]," + 
            "[" + TABLE + "].[" + CN_Addr2 + "]," + 
            "[" + TABLE + "].[" + CN_City + "]," + 
            "[" + TABLE + "].[" + CN_State + "]," + 
            "[" + TABLE + "].[" + CN_Zip + "]," + 
            "[" + TABLE + "].[" + CN_County + "]," + 
            "[" + TABLE + "].[" + CN_ShipVia + "]," + 
            "[" + TABLE + "].[" + CN_InsertedBy + "]," + 
            "[" + TABLE + "].[" + CN_InsertedDateTime + "]," + 
            "[" + TABLE + "].[" + CN_LastChangedBy + "]," + 
            "[" + TABLE + "].[" + CN_LastChangedDateTime + "] " +
            "FROM [dbo].[" + TABLE + "] WITH(NOLOCK) ";

        #endregion Initialization


        #region Copy (can be used to merge into existing object)
        /// <summary>
        /// All values except SeqNum are copied onto the properties only; the stored fields are left
        /// alone. A later Save therefore sees every differing value as a change and updates this
        /// object's own row. The four audit values are copied too, but Save never writes them, and
        /// they are replaced on the next Refresh. AddOnInit(false) runs even when custship is null.
        /// </summary>
        public void Merge(CustShip custship) {
            if (custship != null) {
                CustID = custship.CustID;
                Sal = custship.Sal;
                Ship_Name = custship.Ship_Name;
                Bus_Name = custship.Bus_Name;
                Addr1 = custship.Addr1;
                Addr2 = custship.Addr2;
                City = custship.City;
                State = custship.State;
                Zip = custship.Zip;
                County = custship.County;
                ShipVia = custship.ShipVia;
                InsertedBy = custship.InsertedBy;
                InsertedDateTime = custship.InsertedDateTime;
                LastChangedBy = custship.LastChangedBy;
                LastChangedDateTime = custship.LastChangedDateTime;
            }
            AddOnInit(false);
        }
        #endregion Copy (can be used to merge into existing object)


		#region Public Getters/Setters

        /// <summary>
        /// Only code in this assembly can set the key. Outside callers get one from Save, Refresh
        /// or a factory method.
        /// </summary>
        public int SeqNum {
            get; internal set;
        }
        public int CustID {
            get; set;
        }
        public string Sal {
            get; set;
        }
        public string Ship_Name {
            get; set;
        }
        public string Bus_Name {
            get; set;
        }
        public string Addr1 {
            get; set;
        }
        public string Addr2 {
            get; set;
        }
        public string City {
            get; set;
        }
        public string State {
            get; set;
        }
        public string Zip {
            get; set;
        }
        public string County {
            get; set;
        }
        public string ShipVia {
            get; set;
        }
        /// <summary>
        /// Save never sends the four audit columns. They only change through Init, so they show
        /// what the database held at the last read.
        /// </summary>
        public string InsertedBy {
            get; internal set;
        }
        public DateTime? InsertedDateTime {
            get; internal set;
        }
        public string LastChangedBy {
            get; internal set;
        }
        public DateTime? LastChangedDateTime {
            get; internal set;
        }
		#endregion Public Getters/Setters


		#region Extended Public Getters

		/// <summary>
		/// Returns true if we are non a new record.
		/// </summary>
		override public bool ExistsInDatabase {
            // Only the key is checked. An object whose row was deleted by other code still counts
            // as existing and would go down the UPDATE path.
            get {
			    return SeqNum!=0;
            }
		}

		/// <summary>
		/// Returns true if we will be inserting a new record when invoking Save()
		/// </summary>
		override public bool IsInsert {
            get {
                return !ExistsInDatabase;
			}
		}

		/// <summary>
		/// For an unsaved object this is "0".
		/// </summary>
		override public string DefaultFriendlyIdentity {
            get {
				return SeqNum.ToString();
			}
        }


        override public string DefaultFriendlyName {
            get {
                return TABLE;
			}
		}
		#endregion Extended Public Getters



		#region Public Method Save
		/// <summary>
		/// Attempts to write to database.
		/// Will do an insert if record does not exist in database.
		/// Will do an update if record does exist (based on primary key).
		/// Will perform validation.
		/// On insert, primary key will be populated.
		/// </summary>
		override public OperationResponseList Save(bool skipValidation=false) {
            // resps stays null until a branch is chosen, so the catch block may need to create it.
            OperationResponseList resps = null;
            Validation.IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    if (ExistsInDatabase) {
						// UPDATE
						resps = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						// pre save
                        PreSave(resps, skipValidation);

						// validation
						if (!skipValidation) {
                            validator = GetDataValidator();
                            resps.Validation = validator.Validate(ModelOperation.Update);
						}
						// A validation error skips the write and PostSave alike, and resps comes
						// back carrying the validation result.
						if (!resps.IsError) {
							//write to database
							bool comma=true;
                            // comma starts true, meaning no assignment has been written yet, so
                            // the first changed column gets no leading comma. Changing only City
                            // and Zip yields "SET [City]=@City,[Zip]=@Zip". dirty records whether
                            // any column was added. When none was, the command text is built but
                            // never executed and no Refresh happens.
                            bool dirty=false;

                            // Each block below compares a property with its stored field, using
                            // ordinary C# value equality for strings and ints, and adds the column
                            // and parameter only when they differ.
                            cmd.CommandText = "UPDATE [dbo].[CustShip] SET ";
                            if (CustID != _custID) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[CustID]=@CustID";
                                 SqlHelper.AddWithValue(cmd, "@CustID", CustID);
                                 dirty = true;
								 comma=false;
							}
                            if (Sal != _sal) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[Sal]=@Sal";
                                 // The Char sizes passed here (Sal 5, State 2, Zip 10, and so on)
                                 // should match the column widths.
                                 SqlHelper.AddWithValue(cmd,"@Sal", System.Data.SqlDbType.Char, 5, (object)EvalSqlString(false, true, Sal));
                                dirty = true;
								 comma=false;
							}
                            if (Ship_Name != _ship_Name) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[Ship_Name]=@Ship_Name";
                                 SqlHelper.AddWithValue(cmd,"@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, (object)EvalSqlString(false, true, Ship_Name));
                                dirty = true;
								 comma=false;
							}
                            if (Bus_Name != _bus_Name) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[Bus_Name]=@Bus_Name";
                                 SqlHelper.AddWithValue(cmd,"@Bus_Name", System.Data.SqlDbType.VarChar, BUS_NAME_SIZE, (object)EvalSqlString(false, true, Bus_Name));
                                dirty = true;
								 comma=false;
							}
                            if (Addr1 != _addr1) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[Addr1]=@Addr1";
                                 // Addr1, Addr2, City and County are sent as Char(30), State as
                                 // Char(2) and Zip as Char(10). These sizes are repeated in the
                                 // INSERT branch and must be kept in step with it.
                                 SqlHelper.AddWithValue(cmd,"@Addr1", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, Addr1));
                                dirty = true;
								 comma=false;
							}
                            if (Addr2 != _addr2) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[Addr2]=@Addr2";
                                 SqlHelper.AddWithValue(cmd,"@Addr2", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, Addr2));
                                dirty = true;
								 comma=false;
							}
                            if (City != _city) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[City]=@City";
                                 SqlHelper.AddWithValue(cmd,"@City", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, City));
                                dirty = true;
								 comma=false;
							}
                            if (State != _state) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[State]=@State";
                                 SqlHelper.AddWithValue(cmd,"@State", System.Data.SqlDbType.Char, 2, (object)EvalSqlString(false, true, State));
                                dirty = true;
								 comma=false;
							}
                            if (Zip != _zip) {
                                cmd.CommandText += ((comma) ? "" : ",") + "[Zip]=@Zip";
                                 SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.Char, 10, (object)EvalSqlString(false, true, Zip));
                                dirty = true;
								 comma=false;
							}
                            if (County != _county) {
                                cmd.CommandText += ((comma) ? "" : ",") + "[County]=@County";
                                 SqlHelper.AddWithValue(cmd, "@County", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, County));
                                dirty = true;
								 comma=false;
							}
                            if (ShipVia != _shipVia) {
                                 cmd.CommandText += ((comma) ? "" : ",") + "[ShipVia]=@ShipVia";
                                 SqlHelper.AddWithValue(cmd,"@ShipVia", System.Data.SqlDbType.Char, 20, (object)EvalSqlString(false, true, ShipVia));
                                dirty = true;
								 comma=false;
							}
							

							// The key alone identifies the row. The LastChangedDateTime condition
							// added next makes the update match nothing if the row was changed
							// after this object last read it.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
							

							// SQL's "= NULL" is never true, so a row that has never been changed
							// has to be matched with IS NULL instead of a parameter.
							if (LastChangedDateTime==null) {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// The Refresh after a successful update rewrites both the properties
							// and the stored fields, so a second Save with no edits in between
							// finds nothing dirty.
							if (dirty) {
	                            // The change-detection guard lives in the WHERE clause, so a row
	                            // altered after this object last read it is matched by nothing and
	                            // the response from this call is what reports it.
	                            SqlResponse resp = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                resps.AddResult("Save", resp);
                                if (!resp.IsError) {
                                    // always refresh, to bring in lastchangedby, lastchangeddatetime
                                    Refresh();
	                            }
							}

							// post save
	                        PostSave(resps, skipValidation);
						}

                    } else {
						// INSERT
						resps = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						// pre save
                        PreSave(resps, skipValidation);

						// validation
						if (!skipValidation) {
                            validator = GetDataValidator();
                            resps.Validation = validator.Validate(ModelOperation.Insert);
						}
						// SeqNum and the four audit columns are left out of the column list. The
						// row gets whatever values the table provides for them, and Refresh reads
						// those back.
						if (!resps.IsError) {
									//write to database
                                   cmd.CommandText = "INSERT INTO [dbo].[CustShip] " +
 "([CustID],[Sal],[Ship_Name],[Bus_Name],[Addr1],[Addr2],[City],[State],[Zip],[County],[ShipVia]" +
									") "+
									"VALUES " +
								"(@CustID,@Sal,@Ship_Name,@Bus_Name,@Addr1,@Addr2,@City,@State,@Zip,@County,@ShipVia" +
								")";
								// All eleven writable columns are sent on insert, changed or not,
								// with the same types and sizes as the UPDATE branch.
								SqlHelper.AddWithValue(cmd, "@CustID", CustID);
								SqlHelper.AddWithValue(cmd,"@Sal", System.Data.SqlDbType.Char, 5, (object)EvalSqlString(false, true, Sal));
								SqlHelper.AddWithValue(cmd,"@Ship_Name", System.Data.SqlDbType.VarChar, SHIP_NAME_SIZE, (object)EvalSqlString(false, true, Ship_Name));
								SqlHelper.AddWithValue(cmd,"@Bus_Name", System.Data.SqlDbType.VarChar, BUS_NAME_SIZE, (object)EvalSqlString(false, true, Bus_Name));
								SqlHelper.AddWithValue(cmd,"@Addr1", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, Addr1));
								SqlHelper.AddWithValue(cmd,"@Addr2", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, Addr2));
								SqlHelper.AddWithValue(cmd,"@City", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, City));
								SqlHelper.AddWithValue(cmd,"@State", System.Data.SqlDbType.Char, 2, (object)EvalSqlString(false, true, State));
								SqlHelper.AddWithValue(cmd, "@Zip", System.Data.SqlDbType.Char, 10, (object)EvalSqlString(false, true, Zip));
								SqlHelper.AddWithValue(cmd, "@County", System.Data.SqlDbType.Char, 30, (object)EvalSqlString(false, true, County));
								SqlHelper.AddWithValue(cmd,"@ShipVia", System.Data.SqlDbType.Char, 20, (object)EvalSqlString(false, true, ShipVia));
						
                            // SeqNum must be set from the returned identity before Refresh,
                            // because Refresh selects by SeqNum. With the order reversed it would
                            // query for 0 and load nothing. Once SeqNum is set, ExistsInDatabase
                            // is true and the next Save updates.
                            SqlResponse resp = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            resps.AddResult("Save", resp);
                            if (!resp.IsError) {
                                SeqNum = resp.Identity;
                                Refresh();
                            }

							// post save
	                        PostSave(resps, skipValidation);
						}
					}
				}
            } catch (Exception ex) {
                // If the exception happened before a branch created resps, the operation is
                // inferred from the current SeqNum so the caller still gets a typed response
                // holding the exception.
                LOG.Error(ex);
                if (resps == null) {
                    resps = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                }
                resps.AddResult("Save", ex);
            }
			return resps;
		}

        #endregion Public Method Save


        #region Public Method Refresh
        /// <summary>
        /// Reload data from server.
        /// Return flag based on success.
        /// </summary>
        override public bool Refresh() {
			// Returns false and leaves the object untouched when no row has this SeqNum, as for an
			// unsaved object (SeqNum 0) or a deleted row. On success Init overwrites properties
			// and stored fields alike, discarding unsaved edits.
			bool success=false;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            Init(rs);
							success=true;
						}
					}
				}
            } catch (Exception ex) {
                LOG.Error(ex);
                success = false;
            }
			return success;
		}

        #endregion Public Method Refresh


        #region Public Static "factory" methods to obtain instances from server
        /// <summary>
        /// Retrieve one.
        /// </summary>
        public static CustShip Get(int SeqNum) {
            // Returns null both when no row matches and when the query throws, so callers cannot
            // tell the two apart. The error is only logged.
            CustShip ret = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
                    SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        if (rs.Read()) {
                            ret = new CustShip(rs);
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Retrieve multiple at once, using IN (x,y,...).
        /// Note that if list is null or empty, we set return to empty list.
        /// </summary>
        public static List<CustShip> Get(List<int> SeqNum) {
            // The query has no ORDER BY, so rows come back in whatever order the server returns
            // them, not the order of the key list. On any exception the partial list is dropped
            // and an empty one returned.
            List<CustShip> ret = new List<CustShip>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new CustShip(rs));
                        }
                    }
                }
            } catch (Exception ex) {
                LOG.Error(ex);
                ret = new List<CustShip>();
            }
            return ret;
        }
        #endregion Public Static "factory" methods for obtaining instances


        #region Public Method ResetFromCached
        /// <summary>
        /// Undoes property edits made since the last load, constructor copy, save or delete by
        /// copying every stored field back, SeqNum included. Nothing is read from the database.
        /// </summary>
        public void ResetFromCached() {
            SeqNum = _seqNum;
            CustID = _custID;
            Sal = _sal;
            Ship_Name = _ship_Name;
            Bus_Name = _bus_Name;
            Addr1 = _addr1;
            Addr2 = _addr2;
            City = _city;
            State = _state;
            Zip = _zip;
            County = _county;
            ShipVia = _shipVia;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion Public Method ResetFromCached

        #region Public Method Delete
        /// <summary>
        /// Delete this record from the database.
        /// Will perform validation.
        /// </summary>
        override public OperationResponseList Delete(bool skipValidation=false) {
            // resps is created before the try, so the catch block always has a list to add the
            // exception to.
            OperationResponseList resps = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            Validation.IDataValidator validator = null;
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
					// validation
					if (!skipValidation) {
                        validator = GetDataValidator();
                        resps.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!resps.IsError) {
						// Delete item
						cmd.CommandText = "DELETE FROM [dbo].[CustShip] WHERE [SeqNum]=@SeqNum";
						// PostDelete runs after every attempted delete, failed ones too, and
						// before the object is cleared, so it still sees the old SeqNum.
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                        SqlResponse resp = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        resps.AddResult("Delete", resp);

                        // post delete
                        PostDelete(resps);

                        if (!resp.IsError) {
                            // After a successful delete the key and audit values are cleared in
                            // both property and stored field. The object then counts as unsaved,
                            // and saving it again inserts a new row with its remaining values.
                            SeqNum = 
                                _seqNum = 
                                0;
                            InsertedBy = _insertedBy = string.Empty;
                            InsertedDateTime = _insertedDateTime = null;
                            LastChangedBy = _lastChangedBy = string.Empty;
                            LastChangedDateTime = _lastChangedDateTime = null;
                        }
					}
				}
            } catch (Exception ex) {
                LOG.Error(ex);
                resps.AddResult("Delete", ex);
            }
			return resps;
		}
        #endregion Public Method Delete


        #region ToString
        /// <summary>
        /// Returns the table name, not the record's key, so every instance prints the same text.
        /// </summary>
        override public string ToString() {
            return TABLE;
        }
        #endregion ToString


        #region Public Method Equals override
        /// <summary>
        /// Compare by primary key.
        /// </summary>
        override public bool Equals(object obj) {
            // Equality is by key alone, so two unsaved instances (both SeqNum 0) are equal
            // whatever their other values. Instance 5 and a copy of it made with clearPrimaryKey
            // false are also equal.
            return ((obj != null) && (obj is CustShip) && ((CustShip)obj).SeqNum == SeqNum);
        }
		#endregion Public Method Equals override


		#region Public Method GetHashCode override
		override public int GetHashCode() {
			// Consistent with Equals. SeqNum changes on insert and delete, so an instance kept in
			// a hash-based collection across those calls hashes to a different bucket afterwards.
			return SeqNum.GetHashCode();
		}
		#endregion Public Method GetHashCode override


		#region Public Method GetDataValidator (for pre-check)
		/// <summary>
		/// A new validator wraps this instance on every call. Save uses it with Insert or Update
		/// and Delete with Delete, unless skipValidation is set.
		/// </summary>
		public override Model.Validation.IDataValidator GetDataValidator() {
            return new CustShipValidator(this);
		}
		#endregion Public Method GetDataValidator (for pre-check)

        #region Comment Records

        /// <summary>
        /// Comment records are keyed by this row's SeqNum, which is 0 until the first insert.
        /// </summary>
        public int CommentRecordSeqNum {
            get { 
                return this.SeqNum;
            }
        }
        #endregion Comment Records

        /// <summary>
        /// Returns every shipping row whose CustID equals customer, in no guaranteed order, or an
        /// empty list when none match. Any exception is swallowed without logging and also yields
        /// an empty list.
        /// </summary>
        public static List<CustShip> GetForCustomer(int customer) {
            List<CustShip> ret = new List<CustShip>();
            try {
                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    cmd.CommandText = BASE_QUERY + " WHERE [CustID]=@Customer";
                    SqlHelper.AddWithValue(cmd, "@Customer", customer);
                    using (SqlDataReader rs = cmd.ExecuteReader()) {
                        while (rs.Read()) {
                            ret.Add(new CustShip(rs));
                        }
                    }
                }
            } catch (Exception) {
                ret = new List<CustShip>();
            }
            return ret;
        }

    }
}
