/*
 * Maps rows of the ECInvoice_Match table to objects and persists them through SqlCommand objects
 * from DbLogon. Every column has a public property plus a private field holding the value last
 * loaded from or written to the database. Constructors, Init and Refresh set both copies, while
 * callers change only the properties. Save compares the two copies: it inserts when Seq_Num is 0,
 * and otherwise runs an UPDATE of just the changed columns, guarded by the row's
 * LastChangedDateTime. After a successful write it calls Refresh so both copies match the stored
 * row. The static Get methods and GetForDetail build objects from BASE_QUERY, whose column order
 * Init relies on, and Delete clears the key so the object reads as unsaved again.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using Utility = Zenlavo.Utility.Utilities;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Row model for one ECInvoice_Match record; persistence, identity and equality all hang on
	/// Seq_Num, which the database assigns on insert.
	/// </summary>
	public class ECInvoice_Match : AbstractModel
    {
	    
	    #region Constructors

		/// <summary>
		/// Sets every property and its cached field to an empty value, so Seq_Num 0 makes
		/// ExistsInDatabase false and the first Save inserts. Only this constructor passes true to
		/// AddOnInit; the others pass false after filling the object from existing data.
		/// </summary>
		public ECInvoice_Match()
        {
			Detail_SeqNum = _detail_SeqNum = 0;
			Seq_Num = _seq_Num = 0;
			PO_Num = _pO_Num = "";
			PO_Line = _pO_Line = 0;
			Qty_Matched = _qty_Matched = 0d;
			AutoMatched = _autoMatched = false;
			PO_PrCode = _pO_PrCode = "";
			Item_Num = _item_Num = "";
			Item_SeqNum = _item_SeqNum = 0;
			Len_Matched = _len_Matched = 0d;
			Wid_Matched = _wid_Matched = 0d;
			Filler = _filler = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another instance into both properties and cached fields, so the copy starts with
		/// no pending changes. With clearPrimaryKey true, Seq_Num stays 0 from this() and saving
		/// the copy inserts a new row; with false it keeps the source key and updates that same
		/// row. A null source keeps the defaults and returns before AddOnInit(false).
		/// </summary>
		public ECInvoice_Match( ECInvoice_Match ecinvoice_match, bool clearPrimaryKey = true ) : this()
        {
			if (ecinvoice_match == null) return;
			Detail_SeqNum = _detail_SeqNum  = ecinvoice_match.Detail_SeqNum;
			if (!clearPrimaryKey)
				Seq_Num = _seq_Num  = ecinvoice_match.Seq_Num;
			PO_Num = _pO_Num  = ecinvoice_match.PO_Num;
			PO_Line = _pO_Line  = ecinvoice_match.PO_Line;
			Qty_Matched = _qty_Matched  = ecinvoice_match.Qty_Matched;
			AutoMatched = _autoMatched  = ecinvoice_match.AutoMatched;
			PO_PrCode = _pO_PrCode  = ecinvoice_match.PO_PrCode;
			Item_Num = _item_Num  = ecinvoice_match.Item_Num;
			Item_SeqNum = _item_SeqNum  = ecinvoice_match.Item_SeqNum;
			Len_Matched = _len_Matched  = ecinvoice_match.Len_Matched;
			Wid_Matched = _wid_Matched  = ecinvoice_match.Wid_Matched;
			Filler = _filler  = ecinvoice_match.Filler;
			InsertedBy = _insertedBy  = ecinvoice_match.InsertedBy;
			InsertedDateTime = _insertedDateTime  = ecinvoice_match.InsertedDateTime;
			LastChangedBy = _lastChangedBy  = ecinvoice_match.LastChangedBy;
			LastChangedDateTime = _lastChangedDateTime  = ecinvoice_match.LastChangedDateTime;
			AddOnInit( false );
		}

		/// <summary>
		/// Builds an instance from the current row of a reader positioned by Get or GetForDetail;
		/// the reader must follow the BASE_QUERY column layout.
		/// </summary>
		internal ECInvoice_Match(SqlDataReader rs) : this()
        {
			Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Reads columns by ordinal, 0 through 15, in exactly the order BASE_QUERY selects them;
		/// reordering or adding a column in the query without changing these indexes assigns values
		/// to the wrong properties. Each value goes into both the property and the cached field,
		/// which is why a later Save sees no changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			Detail_SeqNum = _detail_SeqNum = rs.GetInt32(0);
			Seq_Num = _seq_Num = rs.GetInt32(1);
			PO_Num = _pO_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			PO_Line = _pO_Line = rs.GetInt32(3);
			Qty_Matched = _qty_Matched = rs.GetDouble(4);
			// AutoMatched is read as a byte and converted to bool, with false passed to
			// ConvertType as the fallback value.
			AutoMatched = _autoMatched = Zenlavo.Utility.Utilities.ConvertType<bool>(rs.GetByte(5), false);
			PO_PrCode = _pO_PrCode = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(6));
			Item_Num = _item_Num = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(7));
			Item_SeqNum = _item_SeqNum = rs.GetInt32(8);
			Len_Matched = _len_Matched = rs.GetDouble(9);
			Wid_Matched = _wid_Matched = rs.GetDouble(10);
			Filler = _filler = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(11));
			InsertedBy = _insertedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(12));
			// The two date columns go through GetNullableDate so that a database NULL becomes a
			// null DateTime? on the object.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 13);
			LastChangedBy = _lastChangedBy = Zenlavo.Utility.Utilities.EvalStringIgnoreTab(rs.GetString(14));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 15);
		}



		/// <summary>
		/// Copies all values except Seq_Num into the properties only, leaving the cached fields
		/// alone, so the next Save writes any differences to this object's own row. Because
		/// LastChangedDateTime is copied too, the next UPDATE's concurrency condition uses the
		/// merged value rather than the one loaded for this row. The audit properties are copied
		/// but never written by Save. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(ECInvoice_Match ecinvoice_match)
        {
			if (ecinvoice_match != null)
            {
				Detail_SeqNum = ecinvoice_match.Detail_SeqNum;
				PO_Num = ecinvoice_match.PO_Num;
				PO_Line = ecinvoice_match.PO_Line;
				Qty_Matched = ecinvoice_match.Qty_Matched;
				AutoMatched = ecinvoice_match.AutoMatched;
				PO_PrCode = ecinvoice_match.PO_PrCode;
				Item_Num = ecinvoice_match.Item_Num;
				Item_SeqNum = ecinvoice_match.Item_SeqNum;
				Len_Matched = ecinvoice_match.Len_Matched;
				Wid_Matched = ecinvoice_match.Wid_Matched;
				Filler = ecinvoice_match.Filler;
				InsertedBy = ecinvoice_match.InsertedBy;
				InsertedDateTime = ecinvoice_match.InsertedDateTime;
				LastChangedBy = ecinvoice_match.LastChangedBy;
				LastChangedDateTime = ecinvoice_match.LastChangedDateTime;
			}

			AddOnInit(false);
		}		
	    #endregion

        #region Fields

		/// <summary>
		/// Logger that receives every exception caught by the database methods below.
		/// </summary>
		private static readonly Logger LOG = LogManager.GetLogger(typeof(ECInvoice_Match).FullName);

		/// <summary>
		/// Table and column names as strings; the CN_ values match the column names used in the SQL
		/// text of this class.
		/// </summary>
		public static readonly string TABLE = "ECInvoice_Match";
		public static readonly string CN_Detail_SeqNum = "Detail_SeqNum";
		public static readonly string CN_Seq_Num = "Seq_Num";
		public static readonly string CN_PO_Num = "PO_Num";
		public static readonly string CN_PO_Line = "PO_Line";
		public static readonly string CN_Qty_Matched = "Qty_Matched";
		public static readonly string CN_AutoMatched = "AutoMatched";
		public static readonly string CN_PO_PrCode = "PO_PrCode";
		public static readonly string CN_Item_Num = "Item_Num";
		public static readonly string CN_Item_SeqNum = "Item_SeqNum";
		public static readonly string CN_Len_Matched = "Len_Matched";
		public static readonly string CN_Wid_Matched = "Wid_Matched";
		public static readonly string CN_Filler = "Filler";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		#region Field Sizes
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		#endregion
		#endregion

		#region Fields (instance)

		/// <summary>
		/// Cached copies of each column as last read from or written to the database; Save compares
		/// the properties against these to find changed columns, and ResetFromCached copies them
		/// back.
		/// </summary>
		private int _detail_SeqNum;
		private int _seq_Num;
		private string _pO_Num;
		private int _pO_Line;
		private double _qty_Matched;
		private bool _autoMatched;
		private string _pO_PrCode;
		private string _item_Num;
		private int _item_SeqNum;
		private double _len_Matched;
		private double _wid_Matched;
		private string _filler;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#endregion

		#region Properties

		/// <summary>
		/// UnitPrice has no cached field, is not set by Init, the constructors or Merge, and no SQL
		/// in this class reads or writes it, so its value lives only on the object.
		/// </summary>
		public double UnitPrice { get; set; }
		public int Detail_SeqNum { get; set; }
		/// <summary>
		/// Seq_Num is the identity key and its setter is internal, so outside callers cannot point
		/// an object at another row. The audit properties below also have internal setters and are
		/// filled from the database rather than written by Save.
		/// </summary>
		public int Seq_Num { get; internal set; }
		public string PO_Num { get; set; }
		public int PO_Line { get; set; }
		public double Qty_Matched { get; set; }
		public bool AutoMatched { get; set; }
		public string PO_PrCode { get; set; }
		public string Item_Num { get; set; }
		public int Item_SeqNum { get; set; }
		public double Len_Matched { get; set; }
		public double Wid_Matched { get; set; }
		public string Filler { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

	    #endregion

	    #region Base Query For Select

        /// <summary>
        /// Column order here fixes the ordinals Init reads. The trailing space lets callers append
        /// a WHERE clause directly, and WITH(NOLOCK) lets reads return rows from uncommitted
        /// transactions.
        /// </summary>
        internal static string BASE_QUERY = @"SELECT [ECInvoice_Match].[Detail_SeqNum],[ECInvoice_Match].[Seq_Num],[ECInvoice_Match].[PO_Num],[ECInvoice_Match].[PO_Line],[ECInvoice_Match].[Qty_Matched],[ECInvoice_Match].[AutoMatched],[ECInvoice_Match].[PO_PrCode],[ECInvoice_Match].[Item_Num],[ECInvoice_Match].[Item_SeqNum],[ECInvoice_Match].[Len_Matched],[ECInvoice_Match].[Wid_Matched],[ECInvoice_Match].[Filler],[ECInvoice_Match].[InsertedBy],[ECInvoice_Match].[InsertedDateTime],[ECInvoice_Match].[LastChangedBy],[ECInvoice_Match].[LastChangedDateTime] FROM [dbo].[ECInvoice_Match] WITH(NOLOCK) ";

	    #endregion

        #region Exists/Refresh

		/// <summary>
        /// Returns true if this exists in the database. A database state
		/// variable.
		/// </summary>
        public override bool ExistsInDatabase
        {
            // Any nonzero Seq_Num counts as persisted; 0 is what the default constructor, a
            // key-clearing copy and a successful Delete leave behind.
            get { return Seq_Num != 0; }
        }
        /// <summary>
        /// Insert versus update is decided by the key alone, not by whether the row is still
        /// present in the table.
        /// </summary>
        public override bool IsInsert => !ExistsInDatabase;
        public override string DefaultFriendlyIdentity
        {
            get
            {
                // Returns "0" for an object that has not been saved yet.
                return Seq_Num.ToString();
            }
        }

        public override string DefaultFriendlyName => TABLE;
        #endregion

        #region AddModify
	    
		/// <summary>
		/// Updates an existing row in the ECInvoice_Match table, or inserts a new row if the primary key doesn't exist.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
            // ort stays null until one of the branches creates it, which the catch block below
            // checks.
            OperationResponseList ort = null;
            IDataValidator validator = null;

            try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)   // this is an existing entry
					{
                        ort = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation, so any property changes it makes are
                        // both validated and saved.
                        PreSave(ort, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ort.Validation = validator.Validate(ModelOperation.Update);
                        }

                        // A validation error ends the update here without running SQL or PostSave;
                        // the caller gets ort carrying the validation result.
                        if (!ort.IsError)
                        {
                            bool first = true;
                            bool needUpdate = false;
                            // Each changed column below appends its assignment, with a comma
                            // before every one after the first. If only PO_Line and Filler differ
                            // from their cached values, the text becomes UPDATE
                            // [dbo].[ECInvoice_Match] SET [PO_Line]=@PO_Line,[Filler]=@Filler
                            // WHERE [Seq_Num]=@Seq_Num AND
                            // [LastChangedDateTime]=@LastChangedDateTime.
                            cmd.CommandText = "UPDATE [dbo].[ECInvoice_Match] SET ";

                            if (Detail_SeqNum != _detail_SeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Detail_SeqNum]=@Detail_SeqNum";
                                SqlHelper.AddWithValue(cmd, "@Detail_SeqNum", Detail_SeqNum);
                                needUpdate = true;
                                first = false;
                            }
                            if (PO_Num != _pO_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PO_Num]=@PO_Num";
                                // Character columns are sent as SqlDbType.Char with a fixed size
                                // (8 here, then 2, 48 and 84), the same sizes the INSERT branch
                                // uses.
                                SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true,PO_Num));
                                needUpdate = true;
                                first = false;
                            }
                            if (PO_Line != _pO_Line)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PO_Line]=@PO_Line";
                                SqlHelper.AddWithValue(cmd, "@PO_Line", PO_Line);
                                needUpdate = true;
                                first = false;
                            }
                            if (Qty_Matched != _qty_Matched)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Qty_Matched]=@Qty_Matched";
                                SqlHelper.AddWithValue(cmd, "@Qty_Matched", Qty_Matched);
                                needUpdate = true;
                                first = false;
                            }
                            if (AutoMatched != _autoMatched)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[AutoMatched]=@AutoMatched";
                                SqlHelper.AddWithValue(cmd, "@AutoMatched", AutoMatched);
                                needUpdate = true;
                                first = false;
                            }
                            if (PO_PrCode != _pO_PrCode)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[PO_PrCode]=@PO_PrCode";
                                SqlHelper.AddWithValue(cmd, "@PO_PrCode", SqlDbType.Char, 2, EvalSqlString(false, true, PO_PrCode));
                                needUpdate = true;
                                first = false;
                            }
                            if (Item_Num != _item_Num)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Item_Num]=@Item_Num";
                                SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.Char, 48, EvalSqlString(false, true, Item_Num));
                                needUpdate = true;
                                first = false;
                            }
                            if (Item_SeqNum != _item_SeqNum)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Item_SeqNum]=@Item_SeqNum";
                                SqlHelper.AddWithValue(cmd, "@Item_SeqNum", Item_SeqNum);
                                needUpdate = true;
                                first = false;
                            }
                            if (Len_Matched != _len_Matched)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Len_Matched]=@Len_Matched";
                                SqlHelper.AddWithValue(cmd, "@Len_Matched", Len_Matched);
                                needUpdate = true;
                                first = false;
                            }
                            if (Wid_Matched != _wid_Matched)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Wid_Matched]=@Wid_Matched";
                                SqlHelper.AddWithValue(cmd, "@Wid_Matched", Wid_Matched);
                                needUpdate = true;
                                first = false;
                            }
                            if (Filler != _filler)
                            {
                                cmd.CommandText += (first ? "" : ",") + "[Filler]=@Filler";
                                SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 84, EvalSqlString(false, true, Filler));
                                needUpdate = true;
                                first = false;
                            }

                            // The row is matched by key and by the LastChangedDateTime this object
                            // holds, so if the stored timestamp no longer equals that value, the
                            // WHERE matches no row.
                            cmd.CommandText += " WHERE [Seq_Num]=@Seq_Num ";
                            SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

                            // A null timestamp needs IS NULL because an equality test against NULL
                            // in SQL is never true.
                            if (LastChangedDateTime == null)
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            else
                            {
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
                            }

                            // With no changed columns the statement would have nothing between SET
                            // and WHERE, so it is never run and no Refresh happens, but PostSave
                            // still runs.
                            if (needUpdate)
                            {
                                // On success Refresh reloads every column, audit columns included,
                                // into both properties and cached fields.
                                SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                ort.AddResult("Save", sr);

                                if (!sr.IsError)    // was successful
                                    Refresh();
                            }

                            PostSave(ort, skipValidation);
                        }
					}
					else
					{
                        ort = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        PreSave(ort, skipValidation);

                        if (!skipValidation)
                        {
                            validator = GetDataValidator();
                            ort.Validation = validator.Validate(ModelOperation.Insert);
                        }

                        if (!ort.IsError )
                        {
                            // Seq_Num and the four audit columns are left out of the INSERT; the
                            // key comes back as the identity value, and the audit values are
                            // whatever the database stores, read back by Refresh.
                            cmd.CommandText = "INSERT INTO [dbo].[ECInvoice_Match] ([Detail_SeqNum],[PO_Num],[PO_Line],[Qty_Matched],[AutoMatched],[PO_PrCode],[Item_Num],[Item_SeqNum],[Len_Matched],[Wid_Matched],[Filler]) VALUES (@Detail_SeqNum,@PO_Num,@PO_Line,@Qty_Matched,@AutoMatched,@PO_PrCode,@Item_Num,@Item_SeqNum,@Len_Matched,@Wid_Matched,@Filler)";
                            SqlHelper.AddWithValue(cmd, "@Detail_SeqNum", Detail_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@PO_Num", SqlDbType.Char, 8, EvalSqlString(false, true, PO_Num));
                            SqlHelper.AddWithValue(cmd, "@PO_Line", PO_Line);
                            SqlHelper.AddWithValue(cmd, "@Qty_Matched", Qty_Matched);
                            SqlHelper.AddWithValue(cmd, "@AutoMatched", AutoMatched);
                            SqlHelper.AddWithValue(cmd, "@PO_PrCode", SqlDbType.Char, 2, EvalSqlString(false, true, PO_PrCode));
                            SqlHelper.AddWithValue(cmd, "@Item_Num", SqlDbType.Char, 48, EvalSqlString(false, true, Item_Num));
                            SqlHelper.AddWithValue(cmd, "@Item_SeqNum", Item_SeqNum);
                            SqlHelper.AddWithValue(cmd, "@Len_Matched", Len_Matched);
                            SqlHelper.AddWithValue(cmd, "@Wid_Matched", Wid_Matched);
                            SqlHelper.AddWithValue(cmd, "@Filler", SqlDbType.Char, 84,EvalSqlString(false, true, Filler));

                            SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                            ort.AddResult("Save", sr);

                            if (!sr.IsError)    // was successful
                            {
                                // Seq_Num must be set before Refresh because Refresh selects by
                                // it; it also makes ExistsInDatabase true, so the next Save
                                // updates.
                                Seq_Num = sr.Identity;
                                Refresh();
                            }
                            PostSave(ort, skipValidation);
                        }
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
                // An exception can be thrown before either branch creates ort, for example while
                // getting the command, so one is built here with the operation inferred from the
                // current key.
                if (ort == null)
                    ort = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                ort.AddResult("Save", e);
			}

            return ort;
		}
		
		/// <summary>
		/// Refreshes a database state of this ECInvoice_Match with the database (replaces all
		/// fields with the database state).
		/// </summary>
		/// <returns>True if the refreshed was successful.</returns>
		/// <returns>False if the row didn't exist, or an error occured.</returns>
		public override bool Refresh()
		{
			// Stays false when no row has the current Seq_Num, and in that case nothing on the
			// object changes.
			bool ok = false;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							// Init overwrites both properties and cached fields, discarding any
							// unsaved edits.
							Init(rs);
							ok = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ok = false;
			}

			return ok;
		}
		#endregion

		#region Get One
				
		/// <summary>
		/// Retrieves a ECInvoice_Match with the primary key.
		/// </summary>
		/// <returns></returns>
		public static ECInvoice_Match Get(int Seq_Num )
		{
			// Returns null both when no row has the key and when the query throws; the exception
			// is only logged.
			ECInvoice_Match ecinvoice_match = null;

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE [Seq_Num]=@Seq_Num";
					SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							ecinvoice_match = new ECInvoice_Match(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				ecinvoice_match = null;
			}

			return ecinvoice_match;
		}


		/// <summary>
		/// Retrieves a ECInvoice_Match with the list of PK.
		/// </summary>
		/// <returns></returns>
		public static List<ECInvoice_Match> Get(List<int> Seq_Num)
		{
			List<ECInvoice_Match> lst = new List<ECInvoice_Match>();

			try
			{
				using(SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + @"WHERE ";

					// Completes the WHERE begun above with a condition on [Seq_Num] built from the
					// key list.
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Seq_Num]", Seq_Num, false, false);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							lst.Add(new ECInvoice_Match(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// The list is replaced with a new empty one, so callers never get a partial
				// result, nor can they tell an error from no matches.
				lst = new List<ECInvoice_Match>();
			}

			return lst;
		}
		#endregion

		#region Get Multiple
		/// <summary>
		/// Returns every match row whose Detail_SeqNum equals the argument, in no set order because
		/// the query has no ORDER BY. On an error the exception is logged and the list is returned
		/// as it stands, keeping rows read before the failure.
		/// </summary>
		public static List<ECInvoice_Match> GetForDetail(int inECDetailSeqNum)
		{
			List<ECInvoice_Match> lst = new List<ECInvoice_Match>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + " WHERE [Detail_SeqNum] = @DetailSeqNum";

					SqlHelper.AddWithValue(cmd, "@DetailSeqNum", inECDetailSeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							lst.Add(new ECInvoice_Match(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
			}

			return lst;
		}
		#endregion

		#region Utility

        /// <summary>
        /// Discards unsaved edits, key included, by copying every cached field back to its
        /// property, so a following Save finds no changed columns.
        /// </summary>
        public void ResetFromCached()
        {
            Detail_SeqNum = _detail_SeqNum;
            Seq_Num = _seq_Num;
            PO_Num = _pO_Num;
            PO_Line = _pO_Line;
            Qty_Matched = _qty_Matched;
            AutoMatched = _autoMatched;
            PO_PrCode = _pO_PrCode;
            Item_Num = _item_Num;
            Item_SeqNum = _item_SeqNum;
            Len_Matched = _len_Matched;
            Wid_Matched = _wid_Matched;
            Filler = _filler;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }

        /// <summary>
        /// Validates and then deletes this row from the database.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike Save, ort is created up front, so the catch block can always add to it.
            OperationResponseList ort = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;

            try
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    if (!skipValidation)
                    {
                        validator = GetDataValidator();
                        ort.Validation = validator.Validate(ModelOperation.Delete);
                    }

                    if (!ort.IsError)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[ECInvoice_Match] WHERE [Seq_Num]=@Seq_Num";
                        SqlHelper.AddWithValue(cmd, "@Seq_Num", Seq_Num);

                        SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        ort.AddResult("Delete", sr);

                        // PostDelete runs whether or not the DELETE reported an error, and
                        // receives ort so it can see the outcome.
                        PostDelete(ort);

                        if (!sr.IsError)
                        {
                            // Only the key and audit values are cleared; the other column values
                            // stay, so calling Save afterwards inserts them as a new row with a
                            // new Seq_Num.
                            Seq_Num = _seq_Num = 0;
                            _insertedBy = InsertedBy = "";
                            _insertedDateTime = InsertedDateTime = null;
                            _lastChangedBy = LastChangedBy = "";
                            _lastChangedDateTime = LastChangedDateTime = null;
                        } 
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                ort.AddResult("Delete", e);
            }

            return ort;
        }

        #endregion

        #region Misc

        public override string ToString()
        {
            // Returns the table name regardless of which row the object holds.
            return "ECInvoice_Match";
        }

        public override bool Equals(object obj)
        {
            // Equality depends only on Seq_Num, so any two unsaved objects, both with key 0, are
            // equal.
            return obj != null && obj is ECInvoice_Match && ((ECInvoice_Match)obj).Seq_Num == Seq_Num;
        }

        public override int GetHashCode()
        {
            // The hash follows Seq_Num, so it changes when Save inserts or Delete succeeds; an
            // object kept in a hash-based collection across those calls may no longer be found.
            return Seq_Num.GetHashCode();
        }

        #endregion
    }
}
