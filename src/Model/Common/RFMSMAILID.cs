/*
 * Maps rows of the RFMSMAILID table to objects, and loads, saves and deletes them with
 * parameterized SQL. Each instance keeps two copies of its data: the public properties, which
 * callers edit, and the private underscore fields, which hold the values last read or written.
 * Save compares the two copies to decide what to update. BASE_QUERY fetches rows and Init unpacks
 * them into both copies at once. Save and Delete put their outcome, including any exception, into
 * an OperationResponseList instead of throwing. A SeqNum of 0 marks an object with no stored row,
 * so Save inserts it and takes the database's identity value as its key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Validation;

namespace Zenlavo.Model.Common
{
    /// <summary>
	/// Model class for table RFMSMAILID.
	/// </summary>
    public class RFMSMAILID : AbstractModel
    {
	    /// <summary>
	    /// Save, Refresh, both Get overloads and Delete log caught exceptions here before turning
	    /// them into a return value.
	    /// </summary>
	    private static readonly Logger LOG = LogManager.GetLogger( typeof( RFMSMAILID ).FullName );

		#region Static 

        public static readonly string TABLE = "RFMSMAILID";

        /// <summary>
        /// Column-name constants for callers; the SQL in this class writes the column names out
        /// literally instead of using these.
        /// </summary>
        public static readonly string CN_SeqNum = "SeqNum";
        public static readonly string CN_Blank = "Blank";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        /// <summary>
        /// Both audit string columns are 100 characters wide; nothing in this class sends them,
        /// since Save writes only Blank.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// This column order fixes the ordinals Init reads (0 SeqNum through 5
        /// LastChangedDateTime), so adding or reordering a column means changing Init too.
        /// WITH(NOLOCK) lets these reads see rows other transactions have not committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[RFMSMAILID].[SeqNum]," +
            "[RFMSMAILID].[Blank]," +
            "[RFMSMAILID].[InsertedBy]," +
            "[RFMSMAILID].[InsertedDateTime]," +
            "[RFMSMAILID].[LastChangedBy]," +
            "[RFMSMAILID].[LastChangedDateTime] FROM [dbo].[RFMSMAILID] WITH(NOLOCK) ";

        #endregion 

        /// <summary>
        /// Values last loaded or saved. The update path compares Blank against _blank, and
        /// ResetFromCached copies these back into the properties.
        /// </summary>
        private int _seqNum;
        private int _blank;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructor

        /// <summary>
        /// A new object starts with SeqNum 0, so ExistsInDatabase is false and its first Save takes
        /// the insert path.
        /// </summary>
        public RFMSMAILID()
        {
            SeqNum = _seqNum = 0;
            Blank = _blank = 0;
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only this constructor passes true; the copy, reader and Merge paths pass false.
            AddOnInit( true );
        }
        

        /// <summary>
        /// With clearPrimaryKey left true the copy keeps SeqNum 0, so saving it inserts a new row
        /// carrying the source's Blank; pass false to bind the copy to the source's row. Values
        /// also go into the cached fields, so the copy starts with no pending changes. A null
        /// source leaves the fresh object as the default constructor built it.
        /// </summary>
        public RFMSMAILID( RFMSMAILID rfmsmailid, bool clearPrimaryKey = true )
            : this()
        {
            if ( rfmsmailid != null )
            {
                if ( clearPrimaryKey == false )
                {
                    SeqNum = _seqNum = rfmsmailid.SeqNum;
                }
                Blank = _blank = rfmsmailid.Blank;
                InsertedBy = _insertedBy = rfmsmailid.InsertedBy;
                InsertedDateTime = _insertedDateTime = rfmsmailid.InsertedDateTime;
                LastChangedBy = _lastChangedBy = rfmsmailid.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = rfmsmailid.LastChangedDateTime;
                AddOnInit( false );
            }
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Both Get overloads use this to build an object from the reader's current row, so the
        /// reader must already be positioned by Read.
        /// </summary>
        internal RFMSMAILID( SqlDataReader rs )
            : this()
        {
            Init( rs );
            AddOnInit( false );
        }

		/// <summary>
		/// Sets each property together with its cached field, so right after a load or Refresh
		/// nothing counts as changed. String columns pass through Utilities.EvalStringIgnoreTab,
		/// and date columns go through SqlHelper.GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
            SeqNum = _seqNum = rs.GetInt32(0);
            Blank = _blank = rs.GetInt32(1);
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
		}

		/// <summary>
		/// Copies values into the properties only, leaving SeqNum and the cached fields alone, so
		/// the merged values become pending changes for this object's own row. For example, with
		/// _blank 3 and a source Blank of 5, the next Save updates Blank to 5. AddOnInit(false)
		/// runs even for a null source.
		/// </summary>
		public void Merge( RFMSMAILID rfmsmailid )
		{
            if ( rfmsmailid != null )
            {
                Blank = rfmsmailid.Blank;
                InsertedBy = rfmsmailid.InsertedBy;
                InsertedDateTime = rfmsmailid.InsertedDateTime;
                LastChangedBy = rfmsmailid.LastChangedBy;
                LastChangedDateTime = rfmsmailid.LastChangedDateTime;
            }
			AddOnInit( false );
		}
		#endregion

        #region Properties

        /// <summary>
        /// The primary key. Its setter is internal: an insert sets it from the identity value, and
        /// Delete resets it to 0.
        /// </summary>
        public int SeqNum
		{
			get;
			internal set;
		}
		/// <summary>
		/// Blank is the only property with a public setter and the only column Save writes.
		/// </summary>
		public int Blank
		{
			get;
			set;
		}
		/// <summary>
		/// The audit columns are read from the row but never sent by this class; Refresh brings
		/// back whatever the database holds after a save.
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
		public DateTime? LastChangedDateTime
		{
			get;
			internal set;
		}

        /// <summary>
        /// Any nonzero SeqNum counts as stored; this does not check the table.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return 0 != SeqNum; }
        }

        public override bool IsInsert
        {
            get { return ( false == ExistsInDatabase ); }
        }

        /// <summary>
        /// The key as text, e.g. "42" for SeqNum 42.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
				return $"{SeqNum}";
			}
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

		#endregion

        #region Save Methods

        /// <summary>
        /// Chooses UPDATE or INSERT from ExistsInDatabase. It runs PreSave, and the validator
        /// unless skipValidation is set, before any SQL.
        /// </summary>
        public override OperationResponseList Save( bool skipValidation = false )
		{
			OperationResponseList response = null;
            IDataValidator validator = null;

			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				if ( ExistsInDatabase == true )
				{
                    response = new OperationResponseList( ModelOperation.Update, skipValidation, this );
                    PreSave( response, skipValidation );
                    
					if ( skipValidation == false )
					{
                       validator = GetDataValidator();
                       response.Validation = validator.Validate( ModelOperation.Update );
                    }

					// If the response holds an error after PreSave and validation, both the SQL
					// and PostSave are skipped and the response is returned as is.
					if ( response.IsError == false )
					{
                        // first decides whether a comma goes before a SET item. doUpdate stays
                        // false when nothing changed, and in that case no command is sent.
                        Boolean first = true;
                        Boolean doUpdate = false;

                        cmd.CommandText = "UPDATE [dbo].[RFMSMAILID] SET ";

						// The comparison is against the last loaded value, so setting Blank back
						// to its original value before saving sends nothing.
						if ( Blank != _blank )
						{
								cmd.CommandText += ( first == false ? "," : "" ) + "[Blank]=@Blank";
                                SqlHelper.AddWithValue(cmd, "@Blank", Blank);
								doUpdate = true;
								first = false;
						}

               // The WHERE clause is appended even when nothing changed; it is only used if
               // doUpdate is true.
               cmd.CommandText += " WHERE " +
                                       "[SeqNum]=@SeqNum ";
               SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

               // The row matches only if its LastChangedDateTime still equals the value this
               // object last read, so a row changed elsewhere since then is not overwritten. A
               // null timestamp needs IS NULL, because = NULL never matches in SQL.
               if ( LastChangedDateTime == null )
               {
                     cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
               }
               else
               {
                     cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                     SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
               }

						if ( doUpdate == true )
						{
							SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd,1);
							response.AddResult( "Save", result );
							if (result.IsError == false)
							{
								// Reloading resets the cached fields and the timestamp that the
								// next update's WHERE clause checks.
								Refresh();
							}
                        }

                    // Runs whether or not an UPDATE was sent, provided no earlier error was
                    // recorded.
                    PostSave( response, skipValidation );
				}
				}
				else
				{
                    response = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                    PreSave( response, skipValidation );
                    
					if ( skipValidation == false )
					{
                        validator = GetDataValidator();
                        response.Validation = validator.Validate( ModelOperation.Insert );
                    }

					if ( response.IsError == false )
					{
                        // Only Blank is supplied. SeqNum comes back as the identity value, and
                        // Refresh reads the audit columns back.
                        cmd.CommandText = "INSERT INTO [dbo].[RFMSMAILID] ([Blank]) VALUES (@Blank)";
                            SqlHelper.AddWithValue(cmd, "@Blank", Blank);

                        SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
                        response.AddResult("Save", result);
                        if (result.IsError == false)
                        {
                            // Setting the key first is what lets Refresh find the new row by
                            // SeqNum.
                            SeqNum = result.Identity;
                            Refresh();
                        }

                        PostSave(response, skipValidation);
                    }
				}
                }
			}
			catch (Exception exc)
			{
                // Any exception in the try is logged and added to the response, so callers see
                // failures only through the returned list.
                LOG.Error( exc );
                // If the exception happens before response is assigned, a list is created here
                // to carry it.
                if ( response == null ) response = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                response.AddResult( "Save", exc );
			}

			return response;
        }

        /// <summary>
        /// Reloads this object's row by SeqNum into both the properties and the cached fields,
        /// discarding unsaved edits. Returns false when no row matches (as with SeqNum 0) or when
        /// the query throws; with no matching row the object is left as it was.
        /// </summary>
        public override Boolean Refresh()
		{
			Boolean success = false;
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
                    if ( rs.Read() == true )
					{
						Init( rs );
						success = true;
					}
				}
				}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
				success = false;
			}

			return success;
        }

        /// <summary>
        /// Returns null both when no row matches and when the query fails, so the caller cannot
        /// tell the two cases apart.
        /// </summary>
        public static RFMSMAILID Get(int SeqNum)
		{
			RFMSMAILID rfmsmailid = null;
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
                    if ( rs.Read() == true )
					{
						rfmsmailid = new RFMSMAILID(rs);
					}
				}
				}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
                rfmsmailid = null;
			}

			return rfmsmailid;
		}


		/// <summary>
		/// AddSqlInClause appends the IN condition after the "WHERE " already in the text. Keys
		/// with no row are simply absent from the result.
		/// </summary>
		public static List<RFMSMAILID> Get(List<int> SeqNum)
		{
			List<RFMSMAILID> RFMSMAILIDs = new List<RFMSMAILID>();
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
					while ( rs.Read() == true )
					{
						RFMSMAILIDs.Add( new RFMSMAILID(rs) );
					}
				}
				}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
                // On failure, rows already read are discarded and an empty list is returned, never
                // a partial one.
                RFMSMAILIDs = new List<RFMSMAILID>();
			}

			return RFMSMAILIDs;
		}

        /// <summary>
        /// Undoes unsaved edits by copying the cached values back into the properties; the database
        /// is not touched.
        /// </summary>
        public void ResetFromCached()
        {
            SeqNum = _seqNum;
            Blank = _blank;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion 

        #region Delete
        
        public override OperationResponseList Delete( bool skipValidation = false )
		{
            OperationResponseList response = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
            IDataValidator validator = null;

			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				if ( skipValidation == false )
				{
                    validator = GetDataValidator();
                    response.Validation = validator.Validate( ModelOperation.Delete );
                }

				if ( response.IsError == false )
				{
					cmd.CommandText = "DELETE FROM [dbo].[RFMSMAILID]" + 
                        " WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                    SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
                    response.AddResult( "Delete", result );

                    // Runs before the fields are cleared, whether or not the DELETE succeeded, but
                    // not when validation failed.
                    PostDelete( response );

                    // On success the key and audit fields are cleared so the object reads as new,
                    // but Blank and _blank are kept, so a later Save inserts a fresh row with the
                    // same Blank.
                    if ( result.IsError == false )
					{
                        SeqNum = _seqNum = 0;
						InsertedBy = _insertedBy = "";
						InsertedDateTime = _insertedDateTime = null;
						LastChangedBy = _lastChangedBy = "";
						LastChangedDateTime = _lastChangedDateTime = null;
                    }
                }
			}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
                response.AddResult( "Delete", exc );
			}

			return response;
        }

        #endregion 

        #region Overrides

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override String ToString()
		{
            // Returns the table name, not the key; DefaultFriendlyIdentity gives the key.
            return "RFMSMAILID";
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override bool Equals(Object obj)
        {
            // Equality uses the key alone, so two unsaved objects (both SeqNum 0) are equal, and
            // edits to Blank do not affect it.
            return ( obj != null && obj is RFMSMAILID && ( ( RFMSMAILID )obj ).SeqNum == SeqNum );
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares. Because SeqNum changes on insert and on
            // delete, the hash changes then too.
            return SeqNum.GetHashCode();
        }

        #endregion
	}
}
