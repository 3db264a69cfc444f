/*
 * Maps rows of the Roles table, keyed by Level, to objects, and loads, saves and deletes them with
 * parameterized SQL. Each instance holds editable properties plus private underscore fields with
 * the values last read or written. Save compares RoleDesc with its cached copy to build the
 * UPDATE, and Init refreshes both copies after every load. Level 0 marks an unsaved role. The key
 * is not a database identity: the insert path picks the next Level through GetNextIdentity, which
 * reads MAX([Level])+1, and writes it along with RoleDesc. Save and Delete report results and
 * exceptions through an OperationResponseList instead of throwing.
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
	/// Model class for table Roles.
	/// </summary>
    public class Roles : AbstractModel
    {
	    /// <summary>
	    /// Every database method logs caught exceptions here before turning them into a return
	    /// value.
	    /// </summary>
	    private static readonly Logger LOG = LogManager.GetLogger( typeof( Roles ).FullName );

		#region Static 

        public static readonly string TABLE = "Roles";

        /// <summary>
        /// Column-name constants for callers; the SQL below writes the column names out literally.
        /// </summary>
        public static readonly string CN_Level = "Level";
        public static readonly string CN_RoleDesc = "RoleDesc";
        public static readonly string CN_InsertedBy = "InsertedBy";
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

        public static readonly int ROLEDESC_SIZE = 100;
        public static readonly int INSERTEDBY_SIZE = 100;
        public static readonly int LASTCHANGEDBY_SIZE = 100;

        /// <summary>
        /// Init reads by ordinal in this column order, 0 Level through 5 LastChangedDateTime, so
        /// the two must change together. WITH(NOLOCK) lets these reads see rows other transactions
        /// have not committed.
        /// </summary>
        internal static string BASE_QUERY = "SELECT " +
            "[Roles].[Level]," +
            "[Roles].[RoleDesc]," +
            "[Roles].[InsertedBy]," +
            "[Roles].[InsertedDateTime]," +
            "[Roles].[LastChangedBy]," +
            "[Roles].[LastChangedDateTime] FROM [dbo].[Roles] WITH(NOLOCK) ";

        #endregion 

        /// <summary>
        /// Values last loaded or saved. The update compares RoleDesc against _roleDesc, and
        /// ResetFromCached restores the properties from these.
        /// </summary>
        private int _level;
        private string _roleDesc;
        private string _insertedBy;
        private DateTime? _insertedDateTime;
        private string _lastChangedBy;
        private DateTime? _lastChangedDateTime;

        #region Constructor

        /// <summary>
        /// Level 0 makes ExistsInDatabase false, so a new role's first Save inserts.
        /// </summary>
        public Roles()
        {
            Level = _level = 0;
            RoleDesc = _roleDesc = "";
            InsertedBy = _insertedBy = "";
            InsertedDateTime = _insertedDateTime = null;
            LastChangedBy = _lastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            // Only this constructor passes true; the copy, reader and Merge paths pass false.
            AddOnInit( true );
        }
        

        /// <summary>
        /// By default the copy keeps Level 0, so saving it inserts a new role with the next
        /// computed Level and the source's RoleDesc; with clearPrimaryKey false the copy refers to
        /// the source's row. Cached fields get the same values, so no changes are pending. A null
        /// source leaves a fresh, unsaved role.
        /// </summary>
        public Roles( Roles roles, bool clearPrimaryKey = true )
            : this()
        {
            if ( roles != null )
            {
                if ( clearPrimaryKey == false )
                {
                    Level = _level = roles.Level;
                }
                RoleDesc = _roleDesc = roles.RoleDesc;
                InsertedBy = _insertedBy = roles.InsertedBy;
                InsertedDateTime = _insertedDateTime = roles.InsertedDateTime;
                LastChangedBy = _lastChangedBy = roles.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = roles.LastChangedDateTime;
                AddOnInit( false );
            }
        }

        #endregion

        #region Query Methods

        /// <summary>
        /// Builds a role from the reader's current row, so callers must already have advanced the
        /// reader with Read.
        /// </summary>
        internal Roles( SqlDataReader rs )
            : this()
        {
            Init( rs );
            AddOnInit( false );
        }

		/// <summary>
		/// Sets each property together with its cached field, so right after a load nothing counts
		/// as changed. String columns pass through Utilities.EvalStringIgnoreTab, and dates go
		/// through SqlHelper.GetNullableDate.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
            Level = _level = rs.GetInt32(0);
            RoleDesc = _roleDesc = Utilities.EvalStringIgnoreTab(rs.GetString(1));
            InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(2));
            InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 3);
            LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(4));
            LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 5);
		}

		/// <summary>
		/// Copies values into the properties only, leaving Level and the cached fields unchanged,
		/// so the merged RoleDesc becomes a pending change for this role's own row. For example, a
		/// cached "Admin" merged with "Administrator" makes the next Save update RoleDesc.
		/// AddOnInit(false) runs even for a null source.
		/// </summary>
		public void Merge( Roles roles )
		{
            if ( roles != null )
            {
                RoleDesc = roles.RoleDesc;
                InsertedBy = roles.InsertedBy;
                InsertedDateTime = roles.InsertedDateTime;
                LastChangedBy = roles.LastChangedBy;
                LastChangedDateTime = roles.LastChangedDateTime;
            }
			AddOnInit( false );
		}
		#endregion

        #region Properties

        /// <summary>
        /// The key. Its internal setter is used by loading, by the insert path and by Delete.
        /// </summary>
        public int Level
		{
			get;
			internal set;
		}
		/// <summary>
		/// The only property with a public setter, and the only column an update writes.
		/// </summary>
		public string RoleDesc
		{
			get;
			set;
		}
		/// <summary>
		/// The audit columns are read back from the row but never sent by this class.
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
        /// Depends on ExistsInDatabase in the Helper region, which treats any nonzero Level as
        /// stored.
        /// </summary>
        public override bool IsInsert
        {
            get { return ( false == ExistsInDatabase ); }
        }

        /// <summary>
        /// The key as text, e.g. "3" for Level 3.
        /// </summary>
        public override string DefaultFriendlyIdentity
        {
            get
            {
				return $"{Level}";
			}
        }

        public override string DefaultFriendlyName
        {
            get { return TABLE; }
        }

		#endregion

        #region Save Methods

        /// <summary>
        /// Picks UPDATE or INSERT by whether Level is nonzero. It runs PreSave, and the validator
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

					// If the response holds an error after PreSave and validation, neither the SQL
					// nor PostSave runs.
					if ( response.IsError == false )
					{
                        // first decides whether a comma goes before a SET item. doUpdate stays
                        // false when RoleDesc is unchanged, and then no command is sent.
                        Boolean first = true;
                        Boolean doUpdate = false;

                        cmd.CommandText = "UPDATE [dbo].[Roles] SET ";

						// RoleDesc is the only updatable column.
						if ( RoleDesc != _roleDesc )
						{
								cmd.CommandText += ( first == false ? "," : "" ) + "[RoleDesc]=@RoleDesc";
                                // Sent as VarChar sized ROLEDESC_SIZE after passing through
                                // EvalSqlString.
                                SqlHelper.AddWithValue(cmd, "@RoleDesc", SqlDbType.VarChar, ROLEDESC_SIZE, EvalSqlString(false, true, RoleDesc));
								doUpdate = true;
								first = false;
						}

               // The WHERE clause is appended even when nothing changed; it is only used if
               // doUpdate is true.
               cmd.CommandText += " WHERE " +
                                       "[Level]=@Level ";
               SqlHelper.AddWithValue(cmd, "@Level", Level);

               // The row matches only if its LastChangedDateTime still equals the value this
               // object last read, so changes made elsewhere since the load are not overwritten. A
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
								// Reloading resets the cached fields and timestamp, so the next
								// update compares against what is now stored.
								Refresh();
							}
                        }

                    // Runs whether or not an UPDATE was sent.
                    PostSave( response, skipValidation );
				}
				}
				else
				{
                    // Insert path: Level is still 0 here and is chosen below.
                    response = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
                    PreSave( response, skipValidation );
                    
					if ( skipValidation == false )
					{
                        validator = GetDataValidator();
                        response.Validation = validator.Validate( ModelOperation.Insert );
                    }

					if ( response.IsError == false )
					{
                        // Level is listed in the INSERT, so its value has to be known before the
                        // command runs.
                        cmd.CommandText = "INSERT INTO [dbo].[Roles] ([Level],[RoleDesc]) VALUES (@Level,@RoleDesc)";
                        // Reads MAX([Level])+1; with Levels 1, 2 and 5 stored this gives 6.
                        object nextLevel = GetNextIdentity();
                        // Level is assigned before the insert runs, and put back to 0 if the
                        // insert then fails.
                        Level = nextLevel is int ? ( int )nextLevel : 0;
                            // Both parameters are added only after Level is set, so the stored row
                            // and this object share the same key.
                            SqlHelper.AddWithValue(cmd, "@Level", Level);
                            SqlHelper.AddWithValue(cmd, "@RoleDesc", SqlDbType.VarChar, ROLEDESC_SIZE, EvalSqlString(false, true, RoleDesc));

                        // No identity value is read back, because Level was chosen before the
                        // insert.
                        SqlResponse result = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                        response.AddResult("Save", result);
                        if (result.IsError == false)
                        {
                            // Refresh finds the new row by the Level set before the insert and
                            // reads back the audit columns.
                            Refresh();
                        }
                        else
                        {
                            // With Level at 0, ExistsInDatabase stays false, so the next Save
                            // tries the insert again with a freshly computed Level.
                            Level = 0;
                        }

                        PostSave(response, skipValidation);
                    }
				}
                }
			}
			catch (Exception exc)
			{
                // This also catches exceptions from GetNextIdentity, which has no try of its own;
                // each one is logged and added to the response.
                LOG.Error( exc );
                // If the exception occurs before response is created, a list is created here
                // to carry it.
                if ( response == null ) response = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
                response.AddResult( "Save", exc );
			}

			return response;
        }

        /// <summary>
        /// Reloads the row for the current Level into both the properties and the cached fields,
        /// dropping unsaved edits. Returns false when no row matches (including Level 0) or when
        /// the query throws.
        /// </summary>
        public override Boolean Refresh()
		{
			Boolean success = false;
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [Level]=@Level";
					SqlHelper.AddWithValue(cmd, "@Level", Level);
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
        /// Returns null both when no role has this Level and when the query fails.
        /// </summary>
        public static Roles Get(int Level)
		{
			Roles roles = null;
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE [Level]=@Level";
					SqlHelper.AddWithValue(cmd, "@Level", Level);
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
                    if ( rs.Read() == true )
					{
						roles = new Roles(rs);
					}
				}
				}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
                roles = null;
			}

			return roles;
		}


		/// <summary>
		/// AddSqlInClause appends the IN condition after the "WHERE " already in the text. Levels
		/// with no row are simply missing from the result.
		/// </summary>
		public static List<Roles> Get(List<int> Level)
		{
			List<Roles> Roless = new List<Roles>();
			try
			{
            using (SqlCommand cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[Level]", Level, false, false);
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
					while ( rs.Read() == true )
					{
						Roless.Add( new Roles(rs) );
					}
				}
				}
			}
			catch (Exception exc)
			{
                LOG.Error( exc );
                // On failure, rows already read are dropped and an empty list is returned.
                Roless = new List<Roles>();
			}

			return Roless;
		}

        /// <summary>
        /// Restores the properties from the cached values, undoing unsaved edits without touching
        /// the database.
        /// </summary>
        public void ResetFromCached()
        {
            Level = _level;
            RoleDesc = _roleDesc;
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
        }
        #endregion 

        #region Delete
        
        /// <summary>
        /// Validates unless skipValidation is set, then deletes by Level; results and exceptions go
        /// into the response.
        /// </summary>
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
					cmd.CommandText = "DELETE FROM [dbo].[Roles]" + 
                        " WHERE [Level]=@Level";
                        SqlHelper.AddWithValue(cmd, "@Level", Level);

                    SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
                    response.AddResult( "Delete", result );

                    // Runs before the fields are cleared, whether or not the DELETE succeeded, but
                    // not when validation failed.
                    PostDelete( response );

                    // After a successful delete, Level and the audit fields are cleared so the
                    // object reads as new while RoleDesc is kept, so a later Save would insert it
                    // under a newly computed Level.
                    if ( result.IsError == false )
					{
                        Level = _level = 0;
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
            // Returns the table name rather than the key.
            return "Roles";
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
            // Equality uses Level alone, so two unsaved roles (both Level 0) are equal, and edits
            // to RoleDesc do not affect it.
            return ( obj != null && obj is Roles && ( ( Roles )obj ).Level == Level );
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the same key that Equals compares, so the hash changes whenever an insert or
            // delete changes Level.
            return Level.GetHashCode();
        }

        #endregion

        #region Helper

        /// <summary>
        /// Any nonzero Level counts as stored; the table is not checked.
        /// </summary>
        public override Boolean ExistsInDatabase
        {
                get { return 0 != Level; }
        }

        /// <summary>
        /// Opens its own command and runs MAX+1 WITH(NOLOCK) as a separate query before the insert;
        /// an exception here surfaces in Save's catch.
        /// </summary>
        protected override Object GetNextIdentity()
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT MAX([Level])+1 FROM [dbo].[Roles] WITH(NOLOCK)";
                return SqlHelper.ExecuteScalar<Int32>(cmd, 1);
            }
        }
        #endregion 
	}
}
