using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Methods and objects for working with the LineShip table in CS.
	/// </summary>
    public class LineShip : AbstractModel
    {
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(LineShip).FullName);

        /// <summary>
        /// Table. Used for prepared statements
        /// </summary>
        public static readonly string TABLE = "LineShip";

        /// <summary>
        /// Table column Inv_Num
        /// </summary>
        public static readonly string CN_Inv_Num = "Inv_Num";

        /// <summary>
        /// Table column Inv_Type
        /// </summary>
        public static readonly string CN_Inv_Type = "Inv_Type";

        /// <summary>
        /// Table column Line_Num
        /// </summary>
        public static readonly string CN_Line_Num = "Line_Num";

        /// <summary>
        /// Table column Ship_Name
        /// </summary>
        public static readonly string CN_Ship_Name = "Ship_Name";

        /// <summary>
        /// Table column Ship_Addr1
        /// </summary>
        public static readonly string CN_Ship_Addr1 = "Ship_Addr1";

        /// <summary>
        /// Table column Ship_Addr2
        /// </summary>
        public static readonly string CN_Ship_Addr2 = "Ship_Addr2";

        /// <summary>
        /// Table column Ship_City
        /// </summary>
        public static readonly string CN_Ship_City = "Ship_City";

        /// <summary>
        /// Table column Ship_State
        /// </summary>
        public static readonly string CN_Ship_State = "Ship_State";

        /// <summary>
        /// Table column Ship_Zip
        /// </summary>
        public static readonly string CN_Ship_Zip = "Ship_Zip";

        /// <summary>
        /// Table column Contact
        /// </summary>
        public static readonly string CN_Contact = "Contact";

        /// <summary>
        /// Table column Ship_Tele
        /// </summary>
        public static readonly string CN_Ship_Tele = "Ship_Tele";

        /// <summary>
        /// Table column Ship_Via
        /// </summary>
        public static readonly string CN_Ship_Via = "Ship_Via";

        /// <summary>
        /// Table column SeqNum
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";

        /// <summary>
        /// Table column InsertedBy
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";

        /// <summary>
        /// Table column InsertedDateTime
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";

        /// <summary>
        /// Table column LastChangedBy
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";

        /// <summary>
        /// Table column LastChangedDateTime
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Column Inv_Num Size
        /// </summary>
        public static readonly int INV_NUM_SIZE = 8;

        /// <summary>
        /// Column Ship_Name Size
        /// </summary>
        public static readonly int SHIP_NAME_SIZE = 80;

        /// <summary>
        /// Column Ship_Addr1 Size
        /// </summary>
        public static readonly int SHIP_ADDR1_SIZE = 30;

        /// <summary>
        /// Column Ship_Addr2 Size
        /// </summary>
        public static readonly int SHIP_ADDR2_SIZE = 30;

        /// <summary>
        /// Column Ship_City Size
        /// </summary>
        public static readonly int SHIP_CITY_SIZE = 30;

        /// <summary>
        /// Column Ship_State Size
        /// </summary>
        public static readonly int SHIP_STATE_SIZE = 5;

        /// <summary>
        /// Column Ship_Zip Size
        /// </summary>
        public static readonly int SHIP_ZIP_SIZE = 10;

        /// <summary>
        /// Column Contact Size
        /// </summary>
        public static readonly int CONTACT_SIZE = 30;

        /// <summary>
        /// Column Ship_Tele Size
        /// </summary>
        public static readonly int SHIP_TELE_SIZE = 13;

        /// <summary>
        /// Column Ship_Via Size
        /// </summary>
        public static readonly int SHIP_VIA_SIZE = 20;

        /// <summary>
        /// Column InsertedBy Size
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;

        /// <summary>
        /// Column LastChangedBy Size
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// The base query which all queries are based off, including 'SELECT '.
        /// </summary>
        internal static string BASE_QUERY = "SELECT [LineShip].[Inv_Num],[LineShip].[Inv_Type],[LineShip].[Line_Num],[LineShip].[Ship_Name],[LineShip].[Ship_Addr1],[LineShip].[Ship_Addr2],[LineShip].[Ship_City],[LineShip].[Ship_State],[LineShip].[Ship_Zip],[LineShip].[Contact],[LineShip].[Ship_Tele],[LineShip].[Ship_Via],[LineShip].[SeqNum],[LineShip].[InsertedBy],[LineShip].[InsertedDateTime],[LineShip].[LastChangedBy],[LineShip].[LastChangedDateTime] FROM [dbo].[LineShip] WITH(NOLOCK) ";

		private string _inv_Num;
		private string _inv_Type;
		private short _line_Num;
		private string _ship_Name;
		private string _ship_Addr1;
		private string _ship_Addr2;
		private string _ship_City;
		private string _ship_State;
		private string _ship_Zip;
		private string _contact;
		private string _ship_Tele;
		private string _ship_Via;
		private int _seqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

        /// <summary>
        /// Initializes a new instance of the LineShip class.
        /// </summary>
		public LineShip()
        {
			// Each property and its backing field start the same, so a new instance has no
			// differences to save. The backing fields act as the last-loaded snapshot that Save
			// compares against.
			_inv_Num = Inv_Num = "";
			_inv_Type = Inv_Type = "";
			_line_Num = Line_Num = 0;
			_ship_Name = Ship_Name = "";
			_ship_Addr1 = Ship_Addr1 = "";
			_ship_Addr2 = Ship_Addr2 = "";
			_ship_City = Ship_City = "";
			_ship_State = Ship_State = "";
			_ship_Zip = Ship_Zip = "";
			_contact = Contact = "";
			_ship_Tele = Ship_Tele = "";
			_ship_Via = Ship_Via = "";
			SeqNum = _seqNum = 0;
			_insertedBy = InsertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			_lastChangedBy = LastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
            AddOnInit(true);
        }

        /// <summary>
        /// For creating a clone of the specified instance, optionally with primary key intact.
        /// </summary>
        /// <param name="lineship">The object to clone.</param>
        public LineShip(LineShip lineship, bool clearPrimaryKey = true) : this()
        {
            // copy values
            if (lineship != null)
            {
				Inv_Num = _inv_Num = lineship.Inv_Num;
				Inv_Type = _inv_Type = lineship.Inv_Type;
				Line_Num = _line_Num = lineship.Line_Num;
				Ship_Name = _ship_Name = lineship.Ship_Name;
				Ship_Addr1 = _ship_Addr1 = lineship.Ship_Addr1;
				Ship_Addr2 = _ship_Addr2 = lineship.Ship_Addr2;
				Ship_City = _ship_City = lineship.Ship_City;
				Ship_State = _ship_State = lineship.Ship_State;
				Ship_Zip = _ship_Zip = lineship.Ship_Zip;
				Contact = _contact = lineship.Contact;
				Ship_Tele = _ship_Tele = lineship.Ship_Tele;
				Ship_Via = _ship_Via = lineship.Ship_Via;
                // With clearPrimaryKey true, SeqNum stays 0 from the default constructor, so the
                // clone counts as new and Save inserts a new row instead of updating the source
                // row.
                if (!clearPrimaryKey)
                {
					SeqNum = _seqNum = lineship.SeqNum;
                }
				InsertedBy = _insertedBy = lineship.InsertedBy;
				InsertedDateTime = _insertedDateTime = lineship.InsertedDateTime;
				LastChangedBy = _lastChangedBy = lineship.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = lineship.LastChangedDateTime;
                AddOnInit(false);
            }
        }

        /// <summary>
        /// For creating a LineShip from a data reader. Takes the next item. For internal use only.
        /// </summary>
        /// <param name="rs">The data reader to read from.</param>
        internal LineShip(SqlDataReader rs) : this()
        {
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        ///  Initializes a new instance of the LineShip class from a query.
        /// </summary>
        /// <param name="rs">The rs.</param>
        private void Init(SqlDataReader rs)
        {
			// Column ordinals follow the column order in BASE_QUERY, so adding or reordering
			// columns there means updating every index here. GetString throws on NULL, so these
			// varchar columns must not be NULL.
			Inv_Num = _inv_Num = Utilities.EvalStringIgnoreTab(rs.GetString(0));    // Inv_Num, varchar(8)
			Inv_Type = _inv_Type = Utilities.EvalStringIgnoreTab(rs.GetString(1));    // Inv_Type, char(1)
			Line_Num = _line_Num = rs.GetInt16(2);    // Line_Num, smallint
			Ship_Name = _ship_Name = Utilities.EvalStringIgnoreTab(rs.GetString(3));    // Ship_Name, varchar(80)
			Ship_Addr1 = _ship_Addr1 = Utilities.EvalStringIgnoreTab(rs.GetString(4));    // Ship_Addr1, varchar(30)
			Ship_Addr2 = _ship_Addr2 = Utilities.EvalStringIgnoreTab(rs.GetString(5));    // Ship_Addr2, varchar(30)
			Ship_City = _ship_City = Utilities.EvalStringIgnoreTab(rs.GetString(6));    // Ship_City, varchar(30)
			Ship_State = _ship_State = Utilities.EvalStringIgnoreTab(rs.GetString(7));    // Ship_State, varchar(5)
			Ship_Zip = _ship_Zip = Utilities.EvalStringIgnoreTab(rs.GetString(8));    // Ship_Zip, varchar(10)
			Contact = _contact = Utilities.EvalStringIgnoreTab(rs.GetString(9));    // Contact, varchar(30)
			Ship_Tele = _ship_Tele = Utilities.EvalStringIgnoreTab(rs.GetString(10));    // Ship_Tele, varchar(13)
			Ship_Via = _ship_Via = Utilities.EvalStringIgnoreTab(rs.GetString(11));    // Ship_Via, varchar(20)
			SeqNum = _seqNum = rs.GetInt32(12);    // SeqNum, int
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(13));    // InsertedBy, varchar(100)
			// The datetime columns may be NULL and go through the nullable reader, which is why
			// these properties are DateTime?.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 14);    // InsertedDateTime, datetime
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(15));    // LastChangedBy, varchar(100)
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 16);    // LastChangedDateTime, datetime
        }

        /// <summary>
        /// Merges the values from another instance into this one.
        /// </summary>
        /// <param name="lineship">The instance to merge from.</param>
        public void Merge(LineShip lineship)
        {
            // copy values
            if (lineship != null)
            {
					// Only the properties are copied, not the backing fields, so the merged values
					// count as changes on the next update save. SeqNum is not copied, so the
					// target row stays the same.
					Inv_Num = lineship.Inv_Num;
					Inv_Type = lineship.Inv_Type;
					Line_Num = lineship.Line_Num;
					Ship_Name = lineship.Ship_Name;
					Ship_Addr1 = lineship.Ship_Addr1;
					Ship_Addr2 = lineship.Ship_Addr2;
					Ship_City = lineship.Ship_City;
					Ship_State = lineship.Ship_State;
					Ship_Zip = lineship.Ship_Zip;
					Contact = lineship.Contact;
					Ship_Tele = lineship.Ship_Tele;
					Ship_Via = lineship.Ship_Via;
					InsertedBy = lineship.InsertedBy;
					InsertedDateTime = lineship.InsertedDateTime;
					LastChangedBy = lineship.LastChangedBy;
					LastChangedDateTime = lineship.LastChangedDateTime;
            }
            AddOnInit(false);
        }

        /// <summary>
        /// Get/set Inv_Num
        /// </summary>
        public string Inv_Num { get; set; }

        /// <summary>
        /// Get/set Inv_Type
        /// </summary>
        public string Inv_Type { get; set; }

        /// <summary>
        /// Get/set Line_Num
        /// </summary>
        public short Line_Num { get; set; }

        /// <summary>
        /// Get/set Ship_Name
        /// </summary>
        public string Ship_Name { get; set; }

        /// <summary>
        /// Get/set Ship_Addr1
        /// </summary>
        public string Ship_Addr1 { get; set; }

        /// <summary>
        /// Get/set Ship_Addr2
        /// </summary>
        public string Ship_Addr2 { get; set; }

        /// <summary>
        /// Get/set Ship_City
        /// </summary>
        public string Ship_City { get; set; }

        /// <summary>
        /// Get/set Ship_State
        /// </summary>
        public string Ship_State { get; set; }

        /// <summary>
        /// Get/set Ship_Zip
        /// </summary>
        public string Ship_Zip { get; set; }

        /// <summary>
        /// Get/set Contact
        /// </summary>
        public string Contact { get; set; }

        /// <summary>
        /// Get/set Ship_Tele
        /// </summary>
        public string Ship_Tele { get; set; }

        /// <summary>
        /// Get/set Ship_Via
        /// </summary>
        public string Ship_Via { get; set; }

        /// <summary>
        /// Get/set SeqNum
        /// </summary>
        public int SeqNum { get; internal set; }

        /// <summary>
        /// Get/set InsertedBy
        /// </summary>
        public string InsertedBy { get; internal set; }

        /// <summary>
        /// Get/set InsertedDateTime
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }

        /// <summary>
        /// Get/set LastChangedBy
        /// </summary>
        public string LastChangedBy { get; internal set; }

        /// <summary>
        /// Get/set LastChangedDateTime
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }

        /// <summary>
        /// Get boolean if this exists in database
        /// </summary>
        public override bool ExistsInDatabase { get { return SeqNum != 0; } }

        /// <summary>
        /// The opposite of ExistsInDatabase
        /// </summary>
        public override bool IsInsert { get { return ! ExistsInDatabase; } }

        /// <summary>
        /// Get a user friendly identity.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return SeqNum.ToString();
            }
        }

        /// <summary>
        /// Get the user friendly name of the table this model represents.
        /// </summary>
        public override string DefaultFriendlyName { get { return TABLE; } }

        /// <summary>
        /// Save object to database. Returns saved values.
        /// </summary>
        /// <param name="skipValidation">Boolean of whether to skip validation or not.</param>
        /// <returns>The response with info and data.</returns>
		public override OperationResponseList Save(bool skipValidation = false)
        {
            OperationResponseList response = null;
            Validation.IDataValidator validator = null;

            try
            {
                // get connection
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // SeqNum is 0 until a row is loaded or inserted, so 0 always means insert and
                    // any other value means update by key.
                    if (ExistsInDatabase)
                    {
                        // update

                        response = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // pre-save
                        PreSave(response, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A failed validation, or an error added by PreSave, stops the write. The
                        // response is still returned to the caller without an exception.
                        if (!response.IsError)
                        {
                            // start query
                            bool first = true;
                            	// Only columns whose value differs from the cached backing field
                            	// are added to SET, so an unchanged field is never written. The
                            	// first column gets no leading comma because first starts
                            	// true; every later one gets a comma.
                            	bool isChange = false;
	cmd.CommandText = "UPDATE [dbo].[LineShip] SET ";
	if (Inv_Num != _inv_Num) { cmd.CommandText += ((first ? "" : ",") + "[Inv_Num]=@Inv_Num"); SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num)); isChange = true; first = false; }
	if (Inv_Type != _inv_Type) { cmd.CommandText += ((first ? "" : ",") + "[Inv_Type]=@Inv_Type"); SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type)); isChange = true; first = false; }
	if (Line_Num != _line_Num) { cmd.CommandText += ((first ? "" : ",") + "[Line_Num]=@Line_Num"); SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num); isChange = true; first = false; }
	if (Ship_Name != _ship_Name) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Name]=@Ship_Name"); SqlHelper.AddWithValue(cmd, "@Ship_Name", SqlDbType.VarChar, SHIP_NAME_SIZE, EvalSqlString(false, true, Ship_Name)); isChange = true; first = false; }
	if (Ship_Addr1 != _ship_Addr1) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Addr1]=@Ship_Addr1"); SqlHelper.AddWithValue(cmd, "@Ship_Addr1", SqlDbType.VarChar, SHIP_ADDR1_SIZE, EvalSqlString(false, true, Ship_Addr1)); isChange = true; first = false; }
	if (Ship_Addr2 != _ship_Addr2) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Addr2]=@Ship_Addr2"); SqlHelper.AddWithValue(cmd, "@Ship_Addr2", SqlDbType.VarChar, SHIP_ADDR2_SIZE, EvalSqlString(false, true, Ship_Addr2)); isChange = true; first = false; }
	if (Ship_City != _ship_City) { cmd.CommandText += ((first ? "" : ",") + "[Ship_City]=@Ship_City"); SqlHelper.AddWithValue(cmd, "@Ship_City", SqlDbType.VarChar, SHIP_CITY_SIZE, EvalSqlString(false, true, Ship_City)); isChange = true; first = false; }
	if (Ship_State != _ship_State) { cmd.CommandText += ((first ? "" : ",") + "[Ship_State]=@Ship_State"); SqlHelper.AddWithValue(cmd, "@Ship_State", SqlDbType.VarChar, SHIP_STATE_SIZE, EvalSqlString(false, true, Ship_State)); isChange = true; first = false; }
	if (Ship_Zip != _ship_Zip) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Zip]=@Ship_Zip"); SqlHelper.AddWithValue(cmd, "@Ship_Zip", SqlDbType.VarChar, SHIP_ZIP_SIZE, EvalSqlString(false, true, Ship_Zip)); isChange = true; first = false; }
	if (Contact != _contact) { cmd.CommandText += ((first ? "" : ",") + "[Contact]=@Contact"); SqlHelper.AddWithValue(cmd, "@Contact", SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false, true, Contact)); isChange = true; first = false; }
	if (Ship_Tele != _ship_Tele) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Tele]=@Ship_Tele"); SqlHelper.AddWithValue(cmd, "@Ship_Tele", SqlDbType.VarChar, SHIP_TELE_SIZE, EvalSqlString(false, true, Ship_Tele)); isChange = true; first = false; }
	if (Ship_Via != _ship_Via) { cmd.CommandText += ((first ? "" : ",") + "[Ship_Via]=@Ship_Via"); SqlHelper.AddWithValue(cmd, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false, true, Ship_Via)); isChange = true; first = false; }
	cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
	// Optimistic concurrency: the row matches only if LastChangedDateTime still equals the value
	// loaded last. A null cached value must use IS NULL, because "= NULL" never matches in SQL. If
	// another writer changed the row, zero rows are affected.
	SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum); if (!LastChangedDateTime.HasValue) { cmd.CommandText += "AND [LastChangedDateTime] IS NULL"; } else { cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value); }
                            // execute only if changes
                            if (isChange)
                            {
                                // The 1 is passed as the row count the update is expected to
                                // affect. A concurrent change or a deleted row yields zero rows,
                                // which is reported through the SqlResponse rather than thrown.
                                SqlResponse sqlResponse = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                response.AddResult("Save", sqlResponse);

                                // post update
                                if (! sqlResponse.IsError)
                                {
									// Refresh reloads every field and backing field from the row.
									// That picks up LastChangedDateTime and LastChangedBy, which
									// this UPDATE never sets, so the next save compares against
									// current values.
									Refresh();
                                }
                            }

                            // post-save
                            PostSave(response, skipValidation);
                        }
                    }
                    else
                    {
                        // insert

                        response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // pre-save
                        PreSave(response, skipValidation);

                        // validate
                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            response.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!response.IsError)
                        {
                            // insert query
                            cmd.CommandText = "INSERT INTO [dbo].[LineShip] ([Inv_Num],[Inv_Type],[Line_Num],[Ship_Name],[Ship_Addr1],[Ship_Addr2],[Ship_City],[Ship_State],[Ship_Zip],[Contact],[Ship_Tele],[Ship_Via]) VALUES (@Inv_Num,@Inv_Type,@Line_Num,@Ship_Name,@Ship_Addr1,@Ship_Addr2,@Ship_City,@Ship_State,@Ship_Zip,@Contact,@Ship_Tele,@Ship_Via)";
							SqlHelper.AddWithValue(cmd, "@Inv_Num", SqlDbType.VarChar, INV_NUM_SIZE, EvalSqlString(false, true, Inv_Num));
							SqlHelper.AddWithValue(cmd, "@Inv_Type", SqlDbType.Char, 1, EvalSqlString(false, true, Inv_Type));
							SqlHelper.AddWithValue(cmd, "@Line_Num", Line_Num);
							SqlHelper.AddWithValue(cmd, "@Ship_Name", SqlDbType.VarChar, SHIP_NAME_SIZE, EvalSqlString(false, true, Ship_Name));
							SqlHelper.AddWithValue(cmd, "@Ship_Addr1", SqlDbType.VarChar, SHIP_ADDR1_SIZE, EvalSqlString(false, true, Ship_Addr1));
							SqlHelper.AddWithValue(cmd, "@Ship_Addr2", SqlDbType.VarChar, SHIP_ADDR2_SIZE, EvalSqlString(false, true, Ship_Addr2));
							SqlHelper.AddWithValue(cmd, "@Ship_City", SqlDbType.VarChar, SHIP_CITY_SIZE, EvalSqlString(false, true, Ship_City));
							SqlHelper.AddWithValue(cmd, "@Ship_State", SqlDbType.VarChar, SHIP_STATE_SIZE, EvalSqlString(false, true, Ship_State));
							SqlHelper.AddWithValue(cmd, "@Ship_Zip", SqlDbType.VarChar, SHIP_ZIP_SIZE, EvalSqlString(false, true, Ship_Zip));
							SqlHelper.AddWithValue(cmd, "@Contact", SqlDbType.VarChar, CONTACT_SIZE, EvalSqlString(false, true, Contact));
							SqlHelper.AddWithValue(cmd, "@Ship_Tele", SqlDbType.VarChar, SHIP_TELE_SIZE, EvalSqlString(false, true, Ship_Tele));
							SqlHelper.AddWithValue(cmd, "@Ship_Via", SqlDbType.VarChar, SHIP_VIA_SIZE, EvalSqlString(false, true, Ship_Via));

                            // get identity
                            SqlResponse sqlResponse = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            response.AddResult("Save", sqlResponse);

                            // post insert
                            if (! sqlResponse.IsError)
                            {
                                // set primary key
                                SeqNum = sqlResponse.Identity;

                                // re-load
                                Refresh();
                            }

                            // post-save
                            PostSave(response, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // If the exception happens before the response is created, one is created here to
                // carry it.
                if (response == null) response = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                response.AddResult("Save", e);
            }

            return response;
        }

        /// <summary>
        /// Load this instance using the primary key, ignoring the values in the instance. Returns true if load successful, otherwise false.
        /// </summary>
        /// <returns>True if refreshed object was returned.</returns>
		public override bool Refresh()
        {
		    bool result = false;

            try
            {
                // get connection
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // SeqNum is the key, so at most one row is expected. If no row is found,
                        // the instance keeps its current values and false is returned.
                        if (rs.Read())
                        {
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
		        // Database errors are logged and reported only as false. Callers cannot tell a
		        // failure from a missing row.
		        result = false;
            }

			return result;
        }

        /// <summary>
        /// Load LineShip using specified primary key values.
        /// Returns LineShip for values, or null if not found.
        /// </summary>
        /// <param name="SeqNum">Key value from the database.</param>
        /// <returns>LineShip instance.</returns>
        public static LineShip Get(int SeqNum)
        {
            LineShip result = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // A missing key returns null, and so does a database error after it is
                        // logged.
                        if (rs.Read())
                        { result = new LineShip(rs); }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Get list of LineShip matching the values passed in.  
        /// Each value is a key to match.
        /// </summary>
        /// <param name="SeqNum">List of key values to match from the database.</param>
        /// <returns>List of LineShip items.</returns>
        public static List<LineShip> Get(List<int> SeqNum)
        {
            List<LineShip> result = new List<LineShip>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE ";
					// The IN clause is built from the list with parameters named from "@Param". An
					// exception is logged and gives an empty list, so an empty result can also
					// mean failure.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        { result.Add(new LineShip(rs)); }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // A partly filled list is thrown away on error, so callers never get a partial
                // result.
                result = new List<LineShip>();
            }

            return result;
        }

        /// <summary>
        /// Set all fields to their values as they were in the database.
        /// This can be used to reset any dirty values.
        /// </summary>
        public void ResetFromCached()
        {
			// SeqNum is restored too, so a key assigned after the last load is undone.
			Inv_Num = _inv_Num;
			Inv_Type = _inv_Type;
			Line_Num = _line_Num;
			Ship_Name = _ship_Name;
			Ship_Addr1 = _ship_Addr1;
			Ship_Addr2 = _ship_Addr2;
			Ship_City = _ship_City;
			Ship_State = _ship_State;
			Ship_Zip = _ship_Zip;
			Contact = _contact;
			Ship_Tele = _ship_Tele;
			Ship_Via = _ship_Via;
			SeqNum = _seqNum;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Deletes a single LineShip by its primary key.
        /// </summary>
        /// <param name="skipValidation">True to skipValidation, otherwise false.</param>
        /// <returns>OperationResponseList instance</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            Validation.IDataValidator validator = null;

            // primary response
            OperationResponseList response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            try
            {
                // get connection
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // validate
                    if (! skipValidation)
                    {
                        validator = GetDataValidator();
                        response.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (! response.IsError)
                    {
                        // delete query
                        cmd.CommandText = "DELETE FROM [dbo].[LineShip] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        // execute
                        SqlResponse sqlResponse = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        response.AddResult("Delete", sqlResponse);

                        // post-delete
                        PostDelete(response);

                        // post delete
                        if (! sqlResponse.IsError)
                        {
							// Clearing SeqNum makes the instance count as new again, so a later
							// Save inserts it as a new row. Address fields are kept so they can be
							// re-saved.
							SeqNum = _seqNum = 0;
							_insertedBy = InsertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							_lastChangedBy = LastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                response.AddResult("Delete", e);
            }

            return response;
        }

		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		/// <returns>The name of your class.</returns>
        public override string ToString()
        {
            return "LineShip";
        }

        /// <summary>
        /// Gets whether the class equals to the passed parameter.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the object equals LineShip.</returns>
        public override bool Equals(object obj)
        {
            // Equality uses only SeqNum. Any two unsaved instances (SeqNum 0) are equal and share
            // a hash code, which matters in sets and dictionaries.
            return
                obj != null && obj is LineShip &&
                ((LineShip)obj).SeqNum == SeqNum;
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>Hash code of a specific object.</returns>
        public override int GetHashCode()
        {
			return SeqNum.GetHashCode();
        }

        #region BOOLEANS AND CUSTOM PROPERTIES

        /// <summary>
        /// Get/set in invoice type enum.
        /// </summary>
        public InvoiceType InvoiceType
        {
            get
            {
                return InvoiceTypeMethods.GetInvoiceType(Inv_Type);
            }
            set
            {
                Inv_Type = InvoiceTypeMethods.GetInvoiceTypeString(value);
            }
        }

        /// <summary>
        /// Additional initialization.
        /// </summary>
        /// <param name="isDefaultConstructor">True if is the default constructor otherwise false.</param>
        protected override void AddOnInit(bool isDefaultConstructor)
        {
            // Runs on every construction and on Merge, so DeleteShipTo is reset to false each
            // time.
            DeleteShipTo = false;
        }

        /// <summary>
        /// Returns a model specific instance to validate data.
        /// </summary>
        /// <returns>IDataValidator instance.</returns>
        public override Validation.IDataValidator GetDataValidator()
        {
			return new Validation.Common.LineShipValidator(this);
        }

        /// <summary>
        /// Get/set whether to delete the attached shipTo.
        /// </summary>
        public bool DeleteShipTo { get; set; }

        #endregion


        /// <summary>
        /// Get a LineShip by passing in invoice number, line number, and invoice type.
        /// </summary>
        /// <param name="invoiceNumber">The invoice number.</param>
        /// <param name="lineNumber">The line number.</param>
        /// <param name="invoiceType">The invoice type.</param>
        /// <returns>The line ship, if found, otherwise null.</returns>
        public static LineShip Get(string invoiceNumber, short lineNumber, InvoiceType invoiceType)
        {
            LineShip result = null;

            try
            {
                // web orders are just invoices sometimes
                if (invoiceType == InvoiceType.WebOrder) { invoiceType = InvoiceType.OriginalInvoice; }

                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum AND [Line_Num]=@LineNum AND [Inv_Type]=@InvType";
                    SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
                    SqlHelper.AddWithValue(cmd, "@LineNum", lineNumber);
                    SqlHelper.AddWithValue(cmd, "@InvType", InvoiceTypeMethods.GetInvoiceTypeString(invoiceType));
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            result = new LineShip(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e, "Could load line ships for {invoice} line {line} with type {type}", invoiceNumber, lineNumber, InvoiceTypeMethods.GetInvoiceTypeString(invoiceType));
            }

            return result;
        }
        
        /// <summary>
        /// Bulk loads a dictionary of line ships for the invoice number keyed by line number.
        /// </summary>
        /// <param name="invoiceNumber">The invoice number.</param>
        /// <param name="invoiceType">The invoice type.</param>
        /// <returns>Dictionary of line ships keyed by line number.</returns>
        public static Dictionary<short, LineShip> BulkLoad(string invoiceNumber, InvoiceType invoiceType)
        {
            Dictionary<short, LineShip> result = new Dictionary<short, LineShip>();

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = BASE_QUERY + "WHERE [Inv_Num]=@InvNum AND [Inv_Type]=@InvType";
                    SqlHelper.AddWithValue(cmd, "@InvNum", invoiceNumber);
                    SqlHelper.AddWithValue(cmd, "@InvType", InvoiceTypeMethods.GetInvoiceTypeString(invoiceType));
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            LineShip lineShip = new LineShip(rs);
                            // Dictionary.Add throws on a duplicate Line_Num. The catch then logs
                            // it and returns only the lines read so far, not an empty dictionary.
                            result.Add(lineShip.Line_Num, lineShip);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On error, the dictionary may already hold some entries. Unlike the single Get,
                // WebOrder is not mapped to OriginalInvoice here.
                LOG.Error(e, "Could not bulk load line ships for {invoice} with type {type}", invoiceNumber, InvoiceTypeMethods.GetInvoiceTypeString(invoiceType));
            }

            return result;
        }

        /// <summary>
        /// Pre save, make sure the cached invoice type is " " if ""
        /// </summary>
        /// <param name="operationResponseList">The operationResponseList instance.</param>
        /// <param name="skipValidation">True to skipValidation, otherwise false.</param>
        protected override void PreSave(OperationResponseList operationResponseList, bool skipValidation)
        {
            base.PreSave(operationResponseList, skipValidation);

            // Inv_Type is char(1), and the database returns a blank type as " ". Turning an empty
            // cached value into " " makes an empty Inv_Type compare as changed on update, so it is
            // written as a padded char.
            if(_inv_Type == "")
            {
                _inv_Type = " ";
            }
        }
    }
}
