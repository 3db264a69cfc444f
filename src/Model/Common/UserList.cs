/*
 * Maps rows of the dbo.UserList table to objects and writes changes back through parameterised
 * SQL. Every constructor and Init set each public property together with a private underscore
 * field, and those fields act as a snapshot of the last loaded state. Save compares the properties
 * against that snapshot to build an UPDATE of only the changed columns, or builds a full INSERT
 * for an object that has no key yet, and on success calls Refresh so the snapshot matches the
 * stored row. The static List, Get and ClearCachedData members share one dictionary cache of all
 * rows, guarded by a single lock, while Get by user name always queries the database directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Newtonsoft.Json;
using Zenlavo.Database;
using Zenlavo.Model;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// One instance is one row, identified by SeqNum; a SeqNum of 0 means the row has not been
	/// stored yet, and Save, Delete, Equals and the cache all key on that value.
	/// </summary>
	public class UserList : AbstractModel
	{
		#region Constants

		// sizes available for this table for the various varchar columns
		public static readonly int USER_SIZE = 200;
		public static readonly int FULLNAME_SIZE = 200;
		public static readonly int RFMSNAME_SIZE = 60;
		public static readonly int RFMSPERNAME_SIZE = 50;
		public static readonly int USERSTATUS_SIZE = 30;
		public static readonly int TOKEN_SIZE = 256;
		public static readonly int TOKENEXPIRE_SIZE = 8;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		#endregion
		#region Public Constructors

		/// <summary>
		/// Each property and its snapshot field get the same default, so a fresh object has no
		/// pending differences and is treated as an insert because SeqNum is 0.
		/// </summary>
		public UserList()
		{
			SeqNum = _seqNum = 0;
			User = _user = "";
			IsGroup = _isGroup = false;
			ViewingRights = _viewingRights = false;
			FullName = _fullName = "";
			ZENLAVOName = _zenlaVoName = "";
			ZENLAVOPerName = _zenlaVoPerName = "";
			UserStatus = _userStatus = "";
			AlertNewPO = _alertNewPO = false;
			AlertEditPOStatus = _alertEditPOStatus = false;
			CMRights = _cMRights = false;
			AlertEditLineStatusNone = _alertEditLineStatusNone = false;
			AlertEditLineStatusP = _alertEditLineStatusP = false;
			AlertEditLineStatusO = _alertEditLineStatusO = false;
			AlertEditLineStatusC = _alertEditLineStatusC = false;
			AlertEditLineStatusR = _alertEditLineStatusR = false;
			AlertEditLineStatusD = _alertEditLineStatusD = false;
			AlertEditLineStatusJ = _alertEditLineStatusJ = false;
			AlertEditLineStatusS = _alertEditLineStatusS = false;
			IsParameterGroup = _isParameterGroup = false;
			Token = _token = "";
			TokenExpire = _tokenExpire = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			// A new blank instance passes true here, while copies, merges and rows read from the
			// database pass false.
			AddOnInit(true);
		}

		/// <summary>
		/// Copies every value and also copies it into the snapshot fields, so the copy starts with
		/// no pending changes relative to the source.
		/// </summary>
		public UserList( UserList userlist, bool clearPrimaryKey = true )
			: this()
		{
			if ( userlist != null )
			{
				// With the default clearPrimaryKey of true, SeqNum stays 0, so saving the copy
				// inserts a new row instead of updating the source row.
				if ( !clearPrimaryKey )
				{
					SeqNum = _seqNum = userlist.SeqNum;
				}
				User = _user = userlist.User;
				IsGroup = _isGroup = userlist.IsGroup;
				ViewingRights = _viewingRights = userlist.ViewingRights;
				FullName = _fullName = userlist.FullName;
				ZENLAVOName = _zenlaVoName = userlist.ZENLAVOName;
				ZENLAVOPerName = _zenlaVoPerName = userlist.ZENLAVOPerName;
				UserStatus = _userStatus = userlist.UserStatus;
				AlertNewPO = _alertNewPO = userlist.AlertNewPO;
				AlertEditPOStatus = _alertEditPOStatus = userlist.AlertEditPOStatus;
				CMRights = _cMRights = userlist.CMRights;
				AlertEditLineStatusNone = _alertEditLineStatusNone = userlist.AlertEditLineStatusNone;
				AlertEditLineStatusP = _alertEditLineStatusP = userlist.AlertEditLineStatusP;
				AlertEditLineStatusO = _alertEditLineStatusO = userlist.AlertEditLineStatusO;
				AlertEditLineStatusC = _alertEditLineStatusC = userlist.AlertEditLineStatusC;
				AlertEditLineStatusR = _alertEditLineStatusR = userlist.AlertEditLineStatusR;
				AlertEditLineStatusD = _alertEditLineStatusD = userlist.AlertEditLineStatusD;
				AlertEditLineStatusJ = _alertEditLineStatusJ = userlist.AlertEditLineStatusJ;
				AlertEditLineStatusS = _alertEditLineStatusS = userlist.AlertEditLineStatusS;
				IsParameterGroup = _isParameterGroup = userlist.IsParameterGroup;
				Token = _token = userlist.Token;
				TokenExpire = _tokenExpire = userlist.TokenExpire;
				InsertedBy = _insertedBy = userlist.InsertedBy;
				InsertedDateTime = _insertedDateTime = userlist.InsertedDateTime;
				LastChangedBy = _lastChangedBy = userlist.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = userlist.LastChangedDateTime;

				// When userlist is null, only the parameterless constructor has run, so the result
				// is a blank object and this call is skipped.
				AddOnInit( false );
			}
		}

		#endregion
		#region Internal Constructors

		/// <summary>
		/// Expects a reader already positioned on a row whose columns follow BASE_QUERY; List and
		/// Get by user name build their objects this way.
		/// </summary>
		internal UserList( SqlDataReader rs )
			: this()
		{
			Init( rs );
			AddOnInit( false );
		}

		/// <summary>
		/// Overwrites both the properties and the snapshot, so after Init or Refresh the object
		/// holds no pending edits. The ordinals 0 to 25 must stay in the same order as the column
		/// list in BASE_QUERY.
		/// </summary>
		private void Init( SqlDataReader rs )
		{
			// GetString throws on a NULL value, so the string columns read here must hold non-null
			// values; only the two date columns go through a null-aware helper.
			SeqNum = _seqNum = rs.GetInt32( 0 );
			User = _user = Utilities.EvalStringIgnoreTab( rs.GetString( 1 ) );
			// GetByte requires each flag column to come back as a byte value, which ConvertType
			// turns into a bool, falling back to false.
			IsGroup = _isGroup = Utilities.ConvertType<bool>( rs.GetByte( 2 ), false );
			ViewingRights = _viewingRights = Utilities.ConvertType<bool>( rs.GetByte( 3 ), false );
			FullName = _fullName = Utilities.EvalStringIgnoreTab( rs.GetString( 4 ) );
			ZENLAVOName = _zenlaVoName = Utilities.EvalStringIgnoreTab( rs.GetString( 5 ) );
			ZENLAVOPerName = _zenlaVoPerName = Utilities.EvalStringIgnoreTab( rs.GetString( 6 ) );
			UserStatus = _userStatus = Utilities.EvalStringIgnoreTab( rs.GetString( 7 ) );
			AlertNewPO = _alertNewPO = Utilities.ConvertType<bool>( rs.GetByte( 8 ), false );
			AlertEditPOStatus = _alertEditPOStatus = Utilities.ConvertType<bool>( rs.GetByte( 9 ), false );
			CMRights = _cMRights = Utilities.ConvertType<bool>( rs.GetByte( 10 ), false );
			AlertEditLineStatusNone = _alertEditLineStatusNone = Utilities.ConvertType<bool>( rs.GetByte( 11 ), false );
			AlertEditLineStatusP = _alertEditLineStatusP = Utilities.ConvertType<bool>( rs.GetByte( 12 ), false );
			AlertEditLineStatusO = _alertEditLineStatusO = Utilities.ConvertType<bool>( rs.GetByte( 13 ), false );
			AlertEditLineStatusC = _alertEditLineStatusC = Utilities.ConvertType<bool>( rs.GetByte( 14 ), false );
			AlertEditLineStatusR = _alertEditLineStatusR = Utilities.ConvertType<bool>( rs.GetByte( 15 ), false );
			AlertEditLineStatusD = _alertEditLineStatusD = Utilities.ConvertType<bool>( rs.GetByte( 16 ), false );
			AlertEditLineStatusJ = _alertEditLineStatusJ = Utilities.ConvertType<bool>( rs.GetByte( 17 ), false );
			AlertEditLineStatusS = _alertEditLineStatusS = Utilities.ConvertType<bool>( rs.GetByte( 18 ), false );
			IsParameterGroup = _isParameterGroup = Utilities.ConvertType<bool>( rs.GetByte( 19 ), false );
			Token = _token = Utilities.EvalStringIgnoreTab( rs.GetString( 20 ) );
			TokenExpire = _tokenExpire = Utilities.EvalStringIgnoreTab( rs.GetString( 21 ) );
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 22 ) );
			// The two audit dates can be NULL and become null DateTime values; in Save, a null
			// LastChangedDateTime makes the update match with IS NULL.
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate( rs, 23 );
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab( rs.GetString( 24 ) );
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate( rs, 25 );
		}

		/// <summary>
		/// Sets only the public properties and leaves the snapshot untouched, so every merged value
		/// that differs from the loaded one is written by the next Save. SeqNum is never merged, so
		/// the target keeps its own row identity.
		/// </summary>
		public void Merge( UserList userlist )
		{
			if ( userlist != null )
			{
				User = userlist.User;
				IsGroup = userlist.IsGroup;
				ViewingRights = userlist.ViewingRights;
				FullName = userlist.FullName;
				ZENLAVOName = userlist.ZENLAVOName;
				ZENLAVOPerName = userlist.ZENLAVOPerName;
				UserStatus = userlist.UserStatus;
				AlertNewPO = userlist.AlertNewPO;
				AlertEditPOStatus = userlist.AlertEditPOStatus;
				CMRights = userlist.CMRights;
				AlertEditLineStatusNone = userlist.AlertEditLineStatusNone;
				AlertEditLineStatusP = userlist.AlertEditLineStatusP;
				AlertEditLineStatusO = userlist.AlertEditLineStatusO;
				AlertEditLineStatusC = userlist.AlertEditLineStatusC;
				AlertEditLineStatusR = userlist.AlertEditLineStatusR;
				AlertEditLineStatusD = userlist.AlertEditLineStatusD;
				AlertEditLineStatusJ = userlist.AlertEditLineStatusJ;
				AlertEditLineStatusS = userlist.AlertEditLineStatusS;
				IsParameterGroup = userlist.IsParameterGroup;
				Token = userlist.Token;
				TokenExpire = userlist.TokenExpire;
				InsertedBy = userlist.InsertedBy;
				InsertedDateTime = userlist.InsertedDateTime;
				LastChangedBy = userlist.LastChangedBy;
				LastChangedDateTime = userlist.LastChangedDateTime;
			}
			// Unlike the copy constructor, this runs even when userlist is null.
			AddOnInit( false );
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Only code in this assembly can set the key, for example Save after an insert or Delete
		/// after removing the row.
		/// </summary>
		public int SeqNum { get; internal set; }
		public string User { get; set; }
		public bool IsGroup { get; set; }
		public bool ViewingRights { get; set; }
		public string FullName { get; set; }
		public string ZENLAVOName { get; set; }
		public string ZENLAVOPerName { get; set; }
		public string UserStatus { get; set; }
		public bool AlertNewPO { get; set; }
		public bool AlertEditPOStatus { get; set; }
		public bool CMRights { get; set; }
		public bool AlertEditLineStatusNone { get; set; }
		public bool AlertEditLineStatusP { get; set; }
		public bool AlertEditLineStatusO { get; set; }
		public bool AlertEditLineStatusC { get; set; }
		public bool AlertEditLineStatusR { get; set; }
		public bool AlertEditLineStatusD { get; set; }
		public bool AlertEditLineStatusJ { get; set; }
		public bool AlertEditLineStatusS { get; set; }
		public bool IsParameterGroup { get; set; }
		public string Token { get; set; }
		public string TokenExpire { get; set; }
		/// <summary>
		/// The audit columns are read from the database by Init. They are never part of the INSERT
		/// or UPDATE text, so changing these properties does not change what Save writes.
		/// </summary>
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }

		#endregion
		#region Properties - Abstract

		/// <summary>
		/// Any non-zero SeqNum counts as stored. A Delete that succeeds resets it to 0, which turns
		/// the object back into an insert.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
		}

		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}

		/// <summary>
		/// For an unsaved object this yields "0".
		/// </summary>
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}

		#endregion
		#region Public Methods - Abstract

		/// <summary>
		/// Table and column names shared with other code. The SQL in this class spells the names
		/// out inline instead of using these fields.
		/// </summary>
		public static readonly string TABLE = "UserList";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_User = "User";
		public static readonly string CN_IsGroup = "IsGroup";
		public static readonly string CN_ViewingRights = "ViewingRights";
		public static readonly string CN_FullName = "FullName";
		public static readonly string CN_ZENLAVOName = "ZENLAVOName";
		public static readonly string CN_ZENLAVOPerName = "ZENLAVOPerName";
		public static readonly string CN_UserStatus = "UserStatus";
		public static readonly string CN_AlertNewPO = "AlertNewPO";
		public static readonly string CN_AlertEditPOStatus = "AlertEditPOStatus";
		public static readonly string CN_CMRights = "CMRights";
		public static readonly string CN_AlertEditLineStatusNone = "AlertEditLineStatusNone";
		public static readonly string CN_AlertEditLineStatusP = "AlertEditLineStatusP";
		public static readonly string CN_AlertEditLineStatusO = "AlertEditLineStatusO";
		public static readonly string CN_AlertEditLineStatusC = "AlertEditLineStatusC";
		public static readonly string CN_AlertEditLineStatusR = "AlertEditLineStatusR";
		public static readonly string CN_AlertEditLineStatusD = "AlertEditLineStatusD";
		public static readonly string CN_AlertEditLineStatusJ = "AlertEditLineStatusJ";
		public static readonly string CN_AlertEditLineStatusS = "AlertEditLineStatusS";
		public static readonly string CN_IsParameterGroup = "IsParameterGroup";
		public static readonly string CN_Token = "Token";
		public static readonly string CN_TokenExpire = "TokenExpire";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		/// <summary>
		/// Chooses UPDATE or INSERT from ExistsInDatabase. Both paths run PreSave, then optional
		/// validation, then the write, then PostSave, and they stop before the write if validation
		/// or PreSave reported an error. Exceptions do not escape; they are logged and added to the
		/// returned response.
		/// </summary>
		public override OperationResponseList Save( bool skipValidation = false )
		{
			OperationResponseList response = null;
			try
			{
				// The command is disposed at the end of this block, including when the update
				// sends nothing because no column changed.
				using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
				{
					if ( ExistsInDatabase )
					{
						response = new OperationResponseList( ModelOperation.Update, skipValidation, this );
						IDataValidator validator = null;

						// PreSave runs before validation, so anything it changes on the object is
						// validated and saved.
						PreSave( response, skipValidation );

						if ( !skipValidation )
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate( ModelOperation.Update );
						}
						// PostSave is also skipped on this path, so it only follows a write
						// attempt, or the no-change case.
						if ( !response.IsError )
						{
							bool isFirstColumn = true;
							bool somethingChanged = false;

							// The SET list is built one column at a time. isFirstColumn controls
							// the comma, so for example changing only FullName and Token gives
							// "[FullName]=@FullName,[Token]=@Token".
							cmd.CommandText = "UPDATE [dbo].[UserList] SET ";

							// String comparison here is by value and case-sensitive, so changing
							// "abc" to "ABC" counts as a change and is written.
							if ( User != _user )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[User]=@User";
								SqlHelper.AddWithValue( cmd, "@User", SqlDbType.VarChar, USER_SIZE, EvalSqlString( false, true, User ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( IsGroup != _isGroup )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[IsGroup]=@IsGroup";
								SqlHelper.AddWithValue( cmd, "@IsGroup", IsGroup );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( ViewingRights != _viewingRights )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ViewingRights]=@ViewingRights";
								SqlHelper.AddWithValue( cmd, "@ViewingRights", ViewingRights );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( FullName != _fullName )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[FullName]=@FullName";
								SqlHelper.AddWithValue( cmd, "@FullName", SqlDbType.VarChar, FULLNAME_SIZE, EvalSqlString( false, true, FullName ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( ZENLAVOName != _zenlaVoName )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ZENLAVOName]=@ZENLAVOName";
								// The 60 and 50 here, and in the insert, are the declared
								// parameter sizes for these two varchar columns.
								SqlHelper.AddWithValue( cmd, "@ZENLAVOName", SqlDbType.VarChar, 60, EvalSqlString( false, true, ZENLAVOName ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( ZENLAVOPerName != _zenlaVoPerName )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[ZENLAVOPerName]=@ZENLAVOPerName";
								SqlHelper.AddWithValue( cmd, "@ZENLAVOPerName", SqlDbType.VarChar, 50, EvalSqlString( false, true, ZENLAVOPerName ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( UserStatus != _userStatus )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[UserStatus]=@UserStatus";
								SqlHelper.AddWithValue( cmd, "@UserStatus", SqlDbType.VarChar, USERSTATUS_SIZE, EvalSqlString( false, true, UserStatus ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertNewPO != _alertNewPO )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertNewPO]=@AlertNewPO";
								SqlHelper.AddWithValue( cmd, "@AlertNewPO", AlertNewPO );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditPOStatus != _alertEditPOStatus )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditPOStatus]=@AlertEditPOStatus";
								SqlHelper.AddWithValue( cmd, "@AlertEditPOStatus", AlertEditPOStatus );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( CMRights != _cMRights )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[CMRights]=@CMRights";
								SqlHelper.AddWithValue( cmd, "@CMRights", CMRights );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusNone != _alertEditLineStatusNone )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusNone]=@AlertEditLineStatusNone";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusNone", AlertEditLineStatusNone );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusP != _alertEditLineStatusP )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusP]=@AlertEditLineStatusP";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusP", AlertEditLineStatusP );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusO != _alertEditLineStatusO )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusO]=@AlertEditLineStatusO";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusO", AlertEditLineStatusO );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusC != _alertEditLineStatusC )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusC]=@AlertEditLineStatusC";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusC", AlertEditLineStatusC );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusR != _alertEditLineStatusR )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusR]=@AlertEditLineStatusR";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusR", AlertEditLineStatusR );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusD != _alertEditLineStatusD )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusD]=@AlertEditLineStatusD";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusD", AlertEditLineStatusD );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusJ != _alertEditLineStatusJ )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusJ]=@AlertEditLineStatusJ";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusJ", AlertEditLineStatusJ );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( AlertEditLineStatusS != _alertEditLineStatusS )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[AlertEditLineStatusS]=@AlertEditLineStatusS";
								SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusS", AlertEditLineStatusS );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( IsParameterGroup != _isParameterGroup )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[IsParameterGroup]=@IsParameterGroup";
								SqlHelper.AddWithValue( cmd, "@IsParameterGroup", IsParameterGroup );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( Token != _token )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[Token]=@Token";
								SqlHelper.AddWithValue( cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString( false, true, Token ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							if ( TokenExpire != _tokenExpire )
							{
								cmd.CommandText += (isFirstColumn ? "" : ",") + "[TokenExpire]=@TokenExpire";
								SqlHelper.AddWithValue( cmd, "@TokenExpire", SqlDbType.VarChar, TOKENEXPIRE_SIZE, EvalSqlString( false, true, TokenExpire ) );
								somethingChanged = true;
								isFirstColumn = false;
							}
							// The key condition is always appended, even when no column changed;
							// in that case the text is never executed.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

							// The condition on the last-change time rejects the update when the
							// row has changed since this object loaded it. For example, if the
							// object holds time T but another writer has already set the column to
							// a later value, the WHERE clause matches no row.
							if ( LastChangedDateTime == null )
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue( cmd, "@LastChangedDateTime", LastChangedDateTime.Value );
							}

							// The update runs only when at least one column differs from the
							// snapshot. That way a statement with an empty SET list is never sent,
							// and an unchanged object does not trigger Refresh.
							if ( somethingChanged )
							{
								SqlResponse r = SqlHelper.ExecuteUpdateWithErrorReporting( cmd, 1 );
								response.AddResult( "Save", r );
								if ( !r.IsError )
								{
									// The reload copies the stored values, including the new audit
									// columns, into both properties and snapshot, so a second Save
									// right after sends nothing.
									Refresh();
								}
							}
							PostSave( response, skipValidation );
						}
					}
					else
					{
						// Any SeqNum already held is ignored here; the INSERT relies on the
						// database to produce the key.
						response = new OperationResponseList( ModelOperation.Insert, skipValidation, this );
						IDataValidator validator = null;

						PreSave( response, skipValidation );

						if ( !skipValidation )
						{
							validator = GetDataValidator();
							response.Validation = validator.Validate( ModelOperation.Insert );
						}
						if ( !response.IsError )
						{
							// The key and the four audit columns are left out of the column list.
							// Whatever the database stores for them is read back by Refresh after
							// the insert.
							cmd.CommandText = "INSERT INTO [dbo].[UserList] ([User],[IsGroup],[ViewingRights],[FullName],[ZENLAVOName],[ZENLAVOPerName],[UserStatus],[AlertNewPO],[AlertEditPOStatus],[CMRights],[AlertEditLineStatusNone],[AlertEditLineStatusP],[AlertEditLineStatusO],[AlertEditLineStatusC],[AlertEditLineStatusR],[AlertEditLineStatusD],[AlertEditLineStatusJ],[AlertEditLineStatusS],[IsParameterGroup],[Token],[TokenExpire]) VALUES (@User,@IsGroup,@ViewingRights,@FullName,@ZENLAVOName,@ZENLAVOPerName,@UserStatus,@AlertNewPO,@AlertEditPOStatus,@CMRights,@AlertEditLineStatusNone,@AlertEditLineStatusP,@AlertEditLineStatusO,@AlertEditLineStatusC,@AlertEditLineStatusR,@AlertEditLineStatusD,@AlertEditLineStatusJ,@AlertEditLineStatusS,@IsParameterGroup,@Token,@TokenExpire)";
							SqlHelper.AddWithValue( cmd, "@User", SqlDbType.VarChar, USER_SIZE, EvalSqlString( false, true, User ) );
							SqlHelper.AddWithValue( cmd, "@IsGroup", IsGroup );
							SqlHelper.AddWithValue( cmd, "@ViewingRights", ViewingRights );
							SqlHelper.AddWithValue( cmd, "@FullName", SqlDbType.VarChar, FULLNAME_SIZE, EvalSqlString( false, true, FullName ) );
							SqlHelper.AddWithValue( cmd, "@ZENLAVOName", SqlDbType.VarChar, 60, EvalSqlString( false, true, ZENLAVOName ) );
							SqlHelper.AddWithValue( cmd, "@ZENLAVOPerName", SqlDbType.VarChar, 50, EvalSqlString( false, true, ZENLAVOPerName ) );
							SqlHelper.AddWithValue( cmd, "@UserStatus", SqlDbType.VarChar, USERSTATUS_SIZE, EvalSqlString( false, true, UserStatus ) );
							SqlHelper.AddWithValue( cmd, "@AlertNewPO", AlertNewPO );
							SqlHelper.AddWithValue( cmd, "@AlertEditPOStatus", AlertEditPOStatus );
							SqlHelper.AddWithValue( cmd, "@CMRights", CMRights );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusNone", AlertEditLineStatusNone );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusP", AlertEditLineStatusP );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusO", AlertEditLineStatusO );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusC", AlertEditLineStatusC );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusR", AlertEditLineStatusR );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusD", AlertEditLineStatusD );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusJ", AlertEditLineStatusJ );
							SqlHelper.AddWithValue( cmd, "@AlertEditLineStatusS", AlertEditLineStatusS );
							SqlHelper.AddWithValue( cmd, "@IsParameterGroup", IsParameterGroup );
							SqlHelper.AddWithValue( cmd, "@Token", SqlDbType.VarChar, TOKEN_SIZE, EvalSqlString( false, true, Token ) );
							SqlHelper.AddWithValue( cmd, "@TokenExpire", SqlDbType.VarChar, TOKENEXPIRE_SIZE, EvalSqlString( false, true, TokenExpire ) );

							// The helper runs the insert and reports the new row's identity, which
							// becomes this object's key.
							SqlResponse r = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting( cmd );
							response.AddResult( "Save", r );
							if ( !r.IsError )
							{
								// SeqNum must be set before Refresh, because Refresh selects by
								// SeqNum; with it still at 0 the reload would find no row.
								SeqNum = r.Identity;
								Refresh();
							}
							PostSave( response, skipValidation );
						}
					}
				}
			}
			catch ( Exception e )
			{
				LOG.Error( e );
				// The response is null only if the failure happened before a branch created it,
				// for example while getting the command. The operation type is then chosen from
				// the current key.
				if ( response == null ) response = new OperationResponseList( ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this );
				response.AddResult( "Save", e );
			}
			return response;
		}

		/// <summary>
		/// Reloads this object's row by SeqNum through Init and returns true only when a row was
		/// found. It returns false when the row is missing, for example for an unsaved object with
		/// SeqNum 0, and also on any exception, which is logged.
		/// </summary>
		public override bool Refresh()
		{
			bool retVal = false;
			try
			{
				using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
				{
					// BASE_QUERY ends with a space, so the WHERE clause can be appended directly.
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );
					using ( SqlDataReader rs = cmd.ExecuteReader() )
					{
						// When no row matches, the object keeps its current values and snapshot
						// untouched.
						if ( rs.Read() )
						{
							Init( rs );
							retVal = true;
						}
					}
				}
			}
			catch ( Exception e )
			{
				LOG.Error( e );
				retVal = false;
			}
			return retVal;
		}

		/// <summary>
		/// Returns every row, ordered by User on a fresh load, from a static dictionary cache. The
		/// cache is rebuilt when it is null or when NeedToRefreshStaticList, given the table name
		/// and the cached rows' last-change times, says it is stale. The whole method runs under
		/// LOCK, so only one thread can check or rebuild the cache at a time.
		/// </summary>
		public static List<UserList> List()
		{
			lock ( LOCK )
			{
				// first build local list to see what we've got cached
				List<DateTime?> localCacheTimes = new List<DateTime?>();
				// When the cache is null, the list of times stays empty and the null check below
				// forces a reload without consulting the refresh test.
				if ( CACHE_TABLE != null )
				{
					foreach ( KeyValuePair<int, UserList> kvp in CACHE_TABLE )
					{
						localCacheTimes.Add( kvp.Value.LastChangedDateTime );
					}
				}

				// if the list is null or our query says we need a refresh, generate it
				if ( CACHE_TABLE == null || NeedToRefreshStaticList( TABLE, localCacheTimes ) )
				{
					// The old cache is replaced before querying, so if the query fails the cache
					// holds only the rows read before the exception, possibly none, and it is not
					// null.
					CACHE_TABLE = new Dictionary<int, UserList>();
					try
					{
						using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
						{
							cmd.CommandText = BASE_QUERY + " ORDER BY [User] ASC";

							using ( SqlDataReader rs = cmd.ExecuteReader() )
							{
								while ( rs.Read() )
								{
									UserList item = new UserList( rs );
									// Dictionary.Add throws on a repeated SeqNum; the catch below
									// would log it and leave the rows read so far.
									CACHE_TABLE.Add( item.SeqNum, item );
								}
							}
						}
					}
					catch ( Exception e )
					{
						// Errors are logged but not rethrown, so callers get whatever the cache
						// holds instead of an exception.
						LOG.Error( e );
					}
				}

				// write the bits we've got on file to the local list and return that list - we don't return the static list so that the
				// contents of the returned list can't be inadvertently deleted/updated and thus invalidate the cache
				List<UserList> retVal = new List<UserList>();
				// The list is new, but the objects inside are the cached instances themselves, so
				// editing a returned item's properties also changes the cached entry.
				foreach ( KeyValuePair<int, UserList> kvp in CACHE_TABLE )
				{
					retVal.Add( kvp.Value );
				}
				return retVal;
			}
		}

		/// <summary>
		/// Looks up one row in the cache and returns null when SeqNum is not present, for example
		/// for 0.
		/// </summary>
		public static UserList Get( int seqNum )
		{
			UserList retVal = null;
			lock ( LOCK )
			{
				// This is called only to load or refresh the cache, and its return value is
				// ignored. Taking LOCK again inside List is allowed because the same thread
				// already holds it.
				List();

				if ( CACHE_TABLE.ContainsKey( seqNum ) )
				{
					retVal = CACHE_TABLE[ seqNum ];
				}
			}
			return retVal;
		}

		/// <summary>
		/// Results follow the order of seqNums. Keys that are not in the cache are skipped, and a
		/// key listed twice is returned twice.
		/// </summary>
		public static List<UserList> Get( List<int> seqNums )
		{
			List<UserList> retVal = new List<UserList>();
			lock ( LOCK )
			{
				List();
				// A null seqNums argument throws here, and the exception is not caught.
				foreach ( int seqNum in seqNums )
				{
					if ( CACHE_TABLE.ContainsKey( seqNum ) )
					{
						retVal.Add( CACHE_TABLE[ seqNum ] );
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Throws away unsaved edits by copying the snapshot back into the properties, including
		/// SeqNum and the audit fields. After this call, Save sees no changed columns.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			User = _user;
			IsGroup = _isGroup;
			ViewingRights = _viewingRights;
			FullName = _fullName;
			ZENLAVOName = _zenlaVoName;
			ZENLAVOPerName = _zenlaVoPerName;
			UserStatus = _userStatus;
			AlertNewPO = _alertNewPO;
			AlertEditPOStatus = _alertEditPOStatus;
			CMRights = _cMRights;
			AlertEditLineStatusNone = _alertEditLineStatusNone;
			AlertEditLineStatusP = _alertEditLineStatusP;
			AlertEditLineStatusO = _alertEditLineStatusO;
			AlertEditLineStatusC = _alertEditLineStatusC;
			AlertEditLineStatusR = _alertEditLineStatusR;
			AlertEditLineStatusD = _alertEditLineStatusD;
			AlertEditLineStatusJ = _alertEditLineStatusJ;
			AlertEditLineStatusS = _alertEditLineStatusS;
			IsParameterGroup = _isParameterGroup;
			Token = _token;
			TokenExpire = _tokenExpire;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Forces the next List or Get to reload from the database, because a null cache skips the
		/// staleness check.
		/// </summary>
		public static void ClearCachedData()
		{
			lock ( LOCK )
			{
				CACHE_TABLE = null;
			}
		}

		/// <summary>
		/// Optionally validates and then deletes by SeqNum. On success it resets the key and audit
		/// fields and drops the shared cache. All other properties keep their values, so a later
		/// Save inserts them as a new row.
		/// </summary>
		public override OperationResponseList Delete( bool skipValidation = false )
		{
			OperationResponseList response = new OperationResponseList( ModelOperation.Delete, skipValidation, this );
			IDataValidator validator = null;
			try
			{
				using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
				{
					if ( !skipValidation )
					{
						validator = GetDataValidator();
						response.Validation = validator.Validate( ModelOperation.Delete );
					}
					if ( !response.IsError )
					{
						cmd.CommandText = "DELETE FROM [dbo].[UserList] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue( cmd, "@SeqNum", SeqNum );

						SqlResponse r = SqlHelper.ExecuteDeleteWithErrorReporting( cmd );
						response.AddResult( "Delete", r );
						// PostDelete is called whether or not the delete itself reported an error.
						PostDelete( response );
						if ( !r.IsError )
						{
							// Both the property and the snapshot are cleared, so ExistsInDatabase
							// becomes false and ResetFromCached cannot bring back the old key.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
							lock ( LOCK )
							{
								CACHE_TABLE = null;
							}
						}
					}
				}
			}
			catch ( Exception e )
			{
				LOG.Error( e );
				response.AddResult( "Delete", e );
			}
			return response;
		}

		public override string ToString()
		{
			return "UserList";
		}

		/// <summary>
		/// Equality depends on SeqNum alone, so any two unsaved instances (both 0) compare equal,
		/// and two objects holding the same row are equal even if their other values differ.
		/// </summary>
		public override bool Equals( object obj )
		{
			return obj == null ? false : (obj is UserList && ((UserList)obj).SeqNum == SeqNum);
		}

		/// <summary>
		/// This hash uses the same key as Equals, so instances that compare equal also hash alike
		/// in dictionaries and sets.
		/// </summary>
		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		#endregion
		#region Static Methods

		/// <summary>
		/// Retrieves the User List for the specified User
		/// </summary>
		/// <param name="username"></param>
		/// <returns></returns>
		public static UserList Get( string username )
		{
			// When no row matches, the caller gets this blank object with SeqNum 0 rather than
			// null, so ExistsInDatabase is the way to tell the two cases apart.
			UserList retVal = new UserList();

			using ( SqlCommand cmd = Database.DbLogon.SqlCommand )
			{
				// This goes straight to the database with a parameterised match on User and never
				// reads or fills the shared cache. If several rows match, only the first one
				// returned is used.
				cmd.CommandText = BASE_QUERY + "  WHERE [User]=@P1";
				SqlHelper.AddWithValue( cmd, "@P1", username );
				using ( SqlDataReader rs = cmd.ExecuteReader() )
				{
					if ( rs.Read() )
					{
						retVal = new UserList( rs );
					}
				}
			}

			return retVal;
		}

		#endregion
		#region Private Members

		/// <summary>
		/// The snapshot of the last loaded or saved values. Save compares the properties against
		/// these fields to find changed columns, and ResetFromCached copies them back.
		/// </summary>
		private int _seqNum;
		private string _user;
		private bool _isGroup;
		private bool _viewingRights;
		private string _fullName;
		private string _zenlaVoName;
		private string _zenlaVoPerName;
		private string _userStatus;
		private bool _alertNewPO;
		private bool _alertEditPOStatus;
		private bool _cMRights;
		private bool _alertEditLineStatusNone;
		private bool _alertEditLineStatusP;
		private bool _alertEditLineStatusO;
		private bool _alertEditLineStatusC;
		private bool _alertEditLineStatusR;
		private bool _alertEditLineStatusD;
		private bool _alertEditLineStatusJ;
		private bool _alertEditLineStatusS;
		private bool _isParameterGroup;
		private string _token;
		private string _tokenExpire;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger( typeof( UserList ).FullName );

		/// <summary>
		/// Guards every access to CACHE_TABLE made under lock.
		/// </summary>
		private static object LOCK = new object();
		/// <summary>
		/// A null value means not loaded. Otherwise it holds every row keyed by SeqNum, and it is
		/// only read or replaced while holding LOCK.
		/// </summary>
		private static Dictionary<int, UserList> CACHE_TABLE = null;

		/// <summary>
		/// The column order here fixes the reader ordinals 0 to 25 that Init uses. The trailing
		/// space lets callers append WHERE or ORDER BY directly. The NOLOCK hint makes SQL Server
		/// read without shared locks, so rows from uncommitted transactions can appear.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [UserList].[SeqNum],[UserList].[User],[UserList].[IsGroup],[UserList].[ViewingRights],[UserList].[FullName],[UserList].[ZENLAVOName],[UserList].[ZENLAVOPerName],[UserList].[UserStatus],[UserList].[AlertNewPO],[UserList].[AlertEditPOStatus],[UserList].[CMRights],[UserList].[AlertEditLineStatusNone],[UserList].[AlertEditLineStatusP],[UserList].[AlertEditLineStatusO],[UserList].[AlertEditLineStatusC],[UserList].[AlertEditLineStatusR],[UserList].[AlertEditLineStatusD],[UserList].[AlertEditLineStatusJ],[UserList].[AlertEditLineStatusS],[UserList].[IsParameterGroup],[UserList].[Token],[UserList].[TokenExpire],[UserList].[InsertedBy],[UserList].[InsertedDateTime],[UserList].[LastChangedBy],[UserList].[LastChangedDateTime] FROM [dbo].[UserList] WITH(NOLOCK) ";

		#endregion

	}
}
