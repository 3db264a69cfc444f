/*
 * Maps one row of the materClass table to an object and runs its reads, inserts, updates and
 * deletes through SqlHelper commands from DbLogon. Each column lives both in a public property the
 * caller edits and in a private underscore snapshot of the value last loaded or copied. Init fills
 * both from a reader row in BASE_QUERY's column order. Save diffs the two to write only changed
 * columns, guarded by LastChangedDateTime, then calls Refresh so both copies match the stored row
 * again. SEQNUM zero means no row yet, and it decides between insert and update in Save.
 */
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// SEQNUM is the key: it decides insert versus update, and Equals and GetHashCode compare
	/// nothing else.
	/// </summary>
	public class materClass : AbstractModel
	{
		#region STATIC CODE
      
		private static readonly Logger LOG = LogManager.GetLogger(typeof(materClass).FullName);

		#region TABLE and COLUMN names
		public static readonly string TABLE = "materClass";

		/// <summary>
		/// SEQNUM is the identity key and is never written by this class; it is read back after an
		/// insert.
		/// </summary>
		public static readonly string CN_SEQNUM = "SEQNUM";

		public static readonly string CN_SENDERID = "SENDERID";

		public static readonly string CN_CLASS = "CLASS";

		public static readonly string CN_SCLASS = "SCLASS";

		public static readonly string CN_RESCOM = "RESCOM";

		public static readonly string CN_PRCODE = "PRCODE";

		public static readonly string CN_InsertedBy = "InsertedBy";

		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		public static readonly string CN_LastChangedBy = "LastChangedBy";

		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion


		//Start Lengths / Sizes
		public static readonly int SENDERID_SIZE = 15;

		/// <summary>
		/// These sizes become the VarChar parameter lengths for SENDERID, CLASS, SCLASS and PRCODE
		/// in Save.
		/// </summary>
		public static readonly int CLASS_SIZE = 3;

		public static readonly int SCLASS_SIZE = 3;

		public static readonly int PRCODE_SIZE = 2;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;
		//End Lengths / Sizes

		internal static string BASE_QUERY = "SELECT [materClass].[SEQNUM],[materClass].[SENDERID],[materClass].[CLASS],[materClass].[SCLASS],[materClass].[RESCOM],[materClass].[PRCODE],[materClass].[InsertedBy],[materClass].[InsertedDateTime],[materClass].[LastChangedBy],[materClass].[LastChangedDateTime] FROM [dbo].[materClass] WITH(NOLOCK) ";

		#endregion STATIC CODE


		#region INSTANCE CODE

		/// <summary>
		/// Snapshot of the last loaded, copied or deleted values. Save treats any property that
		/// differs from its field as a change, so set these only when they match the stored row.
		/// </summary>
		private int _sEQNUM;
		private string _sENDERID;
		private string _cLASS;
		private string _sCLASS;
		private int? _rESCOM;
		private string _pRCODE;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region CONSTRUCTOR METHODS

		/// <summary>
		/// The five editable columns start as null rather than "", and the audit names start as "".
		/// Both copies start equal, so a fresh object has nothing pending, and SEQNUM 0 makes its
		/// first Save an insert.
		/// </summary>
		public materClass() : base()
		{
			this.SEQNUM = this._sEQNUM = 0;
			this._sENDERID = this.SENDERID = null;
			this._cLASS = this.CLASS = null;
			this._sCLASS = this.SCLASS = null;
			this._rESCOM = this.RESCOM = null;
			this._pRCODE = this.PRCODE = null;
			this._insertedBy = this.InsertedBy = "";
			this._insertedDateTime = this.InsertedDateTime = null;
			this._lastChangedBy = this.LastChangedBy = "";
			this._lastChangedDateTime = this.LastChangedDateTime = null;
		
			this.AddOnInit(true);
		}

		/// <summary>
		/// Values go into both properties and snapshot, so the copy starts with nothing pending.
		/// With clearPrimaryKey true, the default, SEQNUM stays 0 and saving inserts a new row;
		/// with false the copy refers to the same row. A null argument leaves the defaults and
		/// skips the second AddOnInit.
		/// </summary>
		public materClass(materClass materclass, bool clearPrimaryKey = true) : this()
		{
			if(materclass != null)
			{//Initialize to clone class data object.
				if (!clearPrimaryKey)
				{//SeqNum must be cleared on copy gets
					this.SEQNUM = this._sEQNUM = materclass.SEQNUM;
				}//End Inner If (PK not empty)
				this.SENDERID = this._sENDERID = materclass.SENDERID;
				this.CLASS = this._cLASS = materclass.CLASS;
				this.SCLASS = this._sCLASS = materclass.SCLASS;
				this.RESCOM = this._rESCOM = materclass.RESCOM;
				this.PRCODE = this._pRCODE = materclass.PRCODE;
				this.InsertedBy = this._insertedBy = materclass.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = materclass.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = materclass.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = materclass.LastChangedDateTime;
	
				this.AddOnInit(false);
			}//End If (arg empty) Then Done
		}

		/// <summary>
		/// Reads the reader's current row, so Read must already have returned true, as in Refresh
		/// and Get.
		/// </summary>
		internal materClass(SqlDataReader rs) : this()
		{
			this.Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Ordinals 0 to 9 must follow BASE_QUERY's column order, with SEQNUM first. SENDERID
		/// through PRCODE go through the nullable helpers, so a NULL there becomes null. InsertedBy
		/// and LastChangedBy use GetString, which throws on a database NULL, so those columns must
		/// hold values. Filling both copies clears pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.SEQNUM = this._sEQNUM = rs.GetInt32(0);
			this.SENDERID = this._sENDERID = SqlHelper.GetNullableString(rs, 1);
			this.CLASS = this._cLASS = SqlHelper.GetNullableString(rs, 2);
			this.SCLASS = this._sCLASS = SqlHelper.GetNullableString(rs, 3);
			this.RESCOM = this._rESCOM = SqlHelper.GetNullableInt(rs, 4);
			this.PRCODE = this._pRCODE = SqlHelper.GetNullableString(rs, 5);
			this.InsertedBy = this._insertedBy = rs.GetString(6).EvalStringIgnoreTab();
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 7);
			this.LastChangedBy = this._lastChangedBy = rs.GetString(8).EvalStringIgnoreTab();
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 9);
		
		}

		/// <summary>
		/// Only properties change; SEQNUM and the snapshot stay, so every merged value that differs
		/// from the loaded row is written on the next Save of this row. AddOnInit(false) runs even
		/// for a null argument.
		/// </summary>
		public void Merge(materClass materclass)
		{
			if(materclass != null)
			{
				this.SENDERID = materclass.SENDERID;
				this.CLASS = materclass.CLASS;
				this.SCLASS = materclass.SCLASS;
				this.RESCOM = materclass.RESCOM;
				this.PRCODE = materclass.PRCODE;
				this.InsertedBy = materclass.InsertedBy;
				this.InsertedDateTime = materclass.InsertedDateTime;
				this.LastChangedBy = materclass.LastChangedBy;
				this.LastChangedDateTime = materclass.LastChangedDateTime;
			}//End If
			
			this.AddOnInit(false);
		}
		#endregion CONSTRUCTOR METHODS

		#region PUBLIC PROPERTIES 

		public int SEQNUM
		{
			get;
			internal set; //Primary Key Field: Don't allow application/user to change PK Value
		}

		public string SENDERID
		{
			get;
			set;
		}

		public string CLASS
		{
			get;
			set;
		}

		public string SCLASS
		{
			get;
			set;
		}

		/// <summary>
		/// Nullable, so a row may have no value here; Save's change check and parameters pass null
		/// through unchanged.
		/// </summary>
		public int? RESCOM
		{
			get;
			set;
		}

		public string PRCODE
		{
			get;
			set;
		}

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
		/// Zero is the no-row marker; Delete sets SEQNUM back to it.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SEQNUM != 0; }
		}

		public override bool IsInsert
		{//if false then use false for IsUpdate
			get { return !ExistsInDatabase; }
		}
		#endregion PUBLIC PROPERTIES

		#region PUBLIC VIRTUAL PROPERTIES & METHODS
		
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return this.SEQNUM.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		#endregion PUBLIC VIRTUAL PROPERTIES & METHODS

		#region DB METHODS

		/// <summary>
		/// Returns an OperationResponseList holding validation results, the SQL result or a caught
		/// exception. Errors from PreSave or validation end the method before any SQL is built.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList opResp = null;
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (this.ExistsInDatabase)
					{//exists in db! we have to update
						opResp = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(opResp, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opResp.Validation = validator.Validate(ModelOperation.Update);
						}

						if (!opResp.IsError)
						{
							bool isFirst = true;
							bool somethingChanged = false;
							cmd.CommandText = "UPDATE [dbo].[materClass] SET ";

							// Each editable column is compared with its snapshot, and only
							// differing ones join the SET list, with isFirst placing the commas.
							// If CLASS and PRCODE changed, the text becomes "SET
							// [CLASS]=@CLASS,[PRCODE]=@PRCODE". C# string != compares by value,
							// and null against "" counts as a change.
							if (this.SENDERID != _sENDERID)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[SENDERID]=@SENDERID";
								SqlHelper.AddWithValue(cmd, "@SENDERID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(true, true, this.SENDERID));
								somethingChanged = true;
								isFirst = false; 
							}
							if (this.CLASS != _cLASS)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[CLASS]=@CLASS";
								SqlHelper.AddWithValue(cmd, "@CLASS", SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(true, true, this.CLASS));
								somethingChanged = true;
								isFirst = false; 
							}
							if (this.SCLASS != _sCLASS)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[SCLASS]=@SCLASS";
								SqlHelper.AddWithValue(cmd, "@SCLASS", SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(true, true, this.SCLASS));
								somethingChanged = true;
								isFirst = false; 
							}
							// The lifted != on int? treats null against null as equal, so nothing
							// is written; null against 5 differs, and 5 against 5 is equal.
							if (this.RESCOM != _rESCOM)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[RESCOM]=@RESCOM";
								SqlHelper.AddWithValue(cmd, "@RESCOM", this.RESCOM);
								somethingChanged = true;
								isFirst = false; 
							}
							if (this.PRCODE != _pRCODE)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[PRCODE]=@PRCODE";
								SqlHelper.AddWithValue(cmd, "@PRCODE", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(true, true, this.PRCODE));
								somethingChanged = true;
								isFirst = false; 
							}
							// The stamp check means that, if LastChangedDateTime on the row moved
							// since this object loaded it, the UPDATE matches no row and the other
							// writer's data stays.
							cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
							SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
							// An "= NULL" comparison never matches in SQL, so a missing stamp must
							// be tested with IS NULL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}//End If Else

							// When nothing changed, no command runs and no result is added, yet
							// PostSave still runs.
							if (somethingChanged)
							{
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opResp.AddResult("Save", result);

								if (!result.IsError)
								{
									// Reload picks up audit columns this class never writes and
									// resets the snapshot, so the saved values stop counting as
									// changes.
									Refresh(); // To verify and obtain the latest data
								}//End Inner If 
							}//End If Something Changed

							PostSave(opResp, skipValidation);
						}//End If
					}//End If (Is then Update)
					else
					{
						opResp = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						this.PreSave(opResp, skipValidation);
						if (!skipValidation)
						{
							validator = GetDataValidator();
							opResp.Validation = validator.Validate(ModelOperation.Insert);
						}//End If (Skip Validation)

						if (!opResp.IsError)
						{
							// All five editable columns are inserted, null ones included; SEQNUM
							// and the audit columns are not in the column list.
							cmd.CommandText = "INSERT INTO [dbo].[materClass] ([SENDERID],[CLASS],[SCLASS],[RESCOM],[PRCODE]) VALUES (@SENDERID,@CLASS,@SCLASS,@RESCOM,@PRCODE)";
							SqlHelper.AddWithValue(cmd, "@SENDERID", SqlDbType.VarChar, SENDERID_SIZE, EvalSqlString(true, true, this.SENDERID));
							SqlHelper.AddWithValue(cmd, "@CLASS", SqlDbType.VarChar, CLASS_SIZE, EvalSqlString(true, true, this.CLASS));
							SqlHelper.AddWithValue(cmd, "@SCLASS", SqlDbType.VarChar, SCLASS_SIZE, EvalSqlString(true, true, this.SCLASS));
							SqlHelper.AddWithValue(cmd, "@RESCOM", this.RESCOM);
							SqlHelper.AddWithValue(cmd, "@PRCODE", SqlDbType.VarChar, PRCODE_SIZE, EvalSqlString(true, true, this.PRCODE));
			  
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opResp.AddResult("Save", result);
							if (!result.IsError)
							{
								// SEQNUM must hold the new identity before Refresh, which looks
								// the row up by it.
								this.SEQNUM = result.Identity;
								Refresh(); // To verify and obtain the latest data
							}
							this.PostSave(opResp, skipValidation);
						}//End If (Not Error)
					}//End Else (Is then Insert)				
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				// If the exception is thrown before opResp is assigned, a list is created here to
				// carry it.
				if (opResp == null) opResp = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResp.AddResult("Save", ex);
			}//End Try/Catch

			// Never null: both branches create opResp first, and the catch creates one if it is
			// still missing.
			return opResp;
		}//End Save

		/// <summary>
		/// Overwrites properties and snapshot from the row with the current SEQNUM. If no row
		/// matches, as with SEQNUM 0 or after a delete, the object is unchanged and false returns;
		/// a thrown exception is logged and also yields false.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							found = true;
						}//End if
					}//End Using
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				found = false;
			}//End Try/Catch
      
			return found;
		}

		/// <summary>
		/// Null means either no matching row or a failed query; the log is the only place they
		/// differ.
		/// </summary>
		public static materClass Get(int SEQNUM)
		{
			materClass materclass = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
					SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							materclass = new materClass(rs);
						}//End if
					}//End Using
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				materclass = null;
			}//End Try/Catch
      
			return materclass;
		}//End Get

		/// <summary>
		/// AddSqlInClause finishes the "WHERE " with a condition on [SEQNUM] for the given ids.
		/// Missing ids just produce no object, and row order is whatever the database returns. A
		/// failure returns an empty list, not null.
		/// </summary>
		public static List<materClass> Get(List<int> SEQNUM)
		{
			List<materClass> objs = new List<materClass>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SEQNUM]", SEQNUM, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							objs.Add(new materClass(rs));
						}//End While
					}//End Using
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				objs = new List<materClass>(); //empty List obj in case of error
			}//End Try/Catch

			return objs;
		}//End Get
		#endregion DB METHODS

		#region RUNTIME DB METHODS

		/// <summary>
		/// Throws away unsaved edits by copying every snapshot value, SEQNUM included, back into
		/// the properties.
		/// </summary>
		public void ResetFromCached()
		{
			this.SEQNUM = this._sEQNUM;
			this.SENDERID = this._sENDERID;
			this.CLASS = this._cLASS;
			this.SCLASS = this._sCLASS;
			this.RESCOM = this._rESCOM;
			this.PRCODE = this._pRCODE;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
			
		}

		/// <summary>
		/// No PreSave step here. PostDelete runs as soon as a result exists, error or not.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList opResp = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator validator = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{

					if (!skipValidation)
					{
						validator = GetDataValidator();
						opResp.Validation = validator.Validate(ModelOperation.Delete);
					}

					if (!opResp.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[materClass] WHERE [SEQNUM]=@SEQNUM";
						SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResp.AddResult("Delete", result);
						PostDelete(opResp);
						if (!result.IsError)
						{
							// A zeroed SEQNUM makes the object read as unsaved. The five editable
							// values stay in both copies, so a later Save inserts a fresh row
							// carrying them.
							this.SEQNUM = this._sEQNUM = 0;
							this._insertedBy = this.InsertedBy = "";
							this._insertedDateTime = this.InsertedDateTime = null;
							this._lastChangedBy = this.LastChangedBy = "";
							this._lastChangedDateTime = this.LastChangedDateTime = null;
						}//End If
					}//End If
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				opResp.AddResult("Delete", ex);
				
			}//End Try/Catch

			return opResp;
		}//End Delete
		#endregion RUNTIME DB METHODS

		#region SYSTEM METHODS

		public override string ToString()
		{
			return "materClass";
		}

		/// <summary>
		/// Compares SEQNUM only: two unsaved objects, both 0, are equal whatever their other
		/// columns hold.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj == null) || (!(obj is materClass)) ? false : ((materClass)obj).SEQNUM == this.SEQNUM);
		}//End Equals

		/// <summary>
		/// Uses the same SEQNUM as Equals, keeping equal objects in the same hash bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SEQNUM.GetHashCode();
		}
		#endregion SYSTEM METHODS

		#endregion INSTANCE CODE
	}//End Class
}//End Namespace
