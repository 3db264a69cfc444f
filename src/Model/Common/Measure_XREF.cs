/*
 * Maps one row of the Measure_XREF table to an object and runs its reads, inserts, updates and
 * deletes through SqlHelper commands taken from DbLogon. Each column is held twice: in a public
 * property the caller edits, and in a private underscore field holding the value last loaded or
 * copied. Init fills both copies from a reader row in BASE_QUERY's column order. Save compares the
 * two copies so it writes only changed columns, guarded by LastChangedDateTime, and then calls
 * Refresh to reload both copies from the row. A SeqNum of zero marks an object with no row yet,
 * and this decides whether Save inserts or updates.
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
	/// SeqNum drives identity here: ExistsInDatabase, Equals and GetHashCode all read it, and zero
	/// stands for an object not yet stored.
	/// </summary>
	public class Measure_XREF : AbstractModel
	{
		#region STATIC CODE
      
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Measure_XREF).FullName);

		#region TABLE and COLUMN names
		public static readonly string TABLE = "Measure_XREF";

		public static readonly string CN_Pr_Code = "Pr_Code";

		public static readonly string CN_TabName = "TabName";

		public static readonly string CN_SeqNum = "SeqNum";

		public static readonly string CN_InsertedBy = "InsertedBy";

		public static readonly string CN_InsertedDateTime = "InsertedDateTime";

		public static readonly string CN_LastChangedBy = "LastChangedBy";

		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion


		//Start Lengths / Sizes
		public static readonly int PR_CODE_SIZE = 2;

		/// <summary>
		/// This length and PR_CODE_SIZE are passed as the VarChar parameter sizes for TabName and
		/// Pr_Code whenever Save writes those columns.
		/// </summary>
		public static readonly int TABNAME_SIZE = 80;

		public static readonly int INSERTEDBY_SIZE = 100;

		public static readonly int LASTCHANGEDBY_SIZE = 100;
		//End Lengths / Sizes

		internal static string BASE_QUERY = "SELECT [Measure_XREF].[Pr_Code],[Measure_XREF].[TabName],[Measure_XREF].[SeqNum],[Measure_XREF].[InsertedBy],[Measure_XREF].[InsertedDateTime],[Measure_XREF].[LastChangedBy],[Measure_XREF].[LastChangedDateTime] FROM [dbo].[Measure_XREF] WITH(NOLOCK) ";

		#endregion STATIC CODE


		#region INSTANCE CODE

		/// <summary>
		/// Snapshot of the values as last loaded, copied or deleted; Save treats any property that
		/// differs from its field as a pending change, so set these only when they match the stored
		/// row.
		/// </summary>
		private string _pr_Code;
		private string _tabName;
		private int _seqNum;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		#region CONSTRUCTOR METHODS

		public Measure_XREF() : base()
		{
			// Both copies start equal, so a fresh object has no pending changes; SeqNum 0 makes it
			// an insert.
			this._pr_Code = this.Pr_Code = "";
			this._tabName = this.TabName = "";
			this.SeqNum = this._seqNum = 0;
			this._insertedBy = this.InsertedBy = "";
			this._insertedDateTime = this.InsertedDateTime = null;
			this._lastChangedBy = this.LastChangedBy = "";
			this._lastChangedDateTime = this.LastChangedDateTime = null;
		
			this.AddOnInit(true);
		}

		/// <summary>
		/// Values go into both the properties and the snapshot, so the copy starts with nothing
		/// pending. With clearPrimaryKey left true, SeqNum stays 0 from this(), so saving the copy
		/// inserts a new row; pass false to point at the same row. A null argument leaves the
		/// defaults and skips the second AddOnInit.
		/// </summary>
		public Measure_XREF(Measure_XREF measure_xref, bool clearPrimaryKey = true) : this()
		{
			if(measure_xref != null)
			{//Initialize to clone class data object.
				this.Pr_Code = this._pr_Code = measure_xref.Pr_Code;
				this.TabName = this._tabName = measure_xref.TabName;
				if (!clearPrimaryKey)
				{//SeqNum must be cleared on copy gets
					this.SeqNum = this._seqNum = measure_xref.SeqNum;
				}//End Inner If (PK not empty)
				this.InsertedBy = this._insertedBy = measure_xref.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = measure_xref.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = measure_xref.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = measure_xref.LastChangedDateTime;
	
				this.AddOnInit(false);
			}//End If (arg empty) Then Done
		}

		/// <summary>
		/// Reads the reader's current row, so the caller must already have called Read and got
		/// true, as Refresh and Get do.
		/// </summary>
		internal Measure_XREF(SqlDataReader rs) : this()
		{
			this.Init(rs);
			AddOnInit(false);
		}

		/// <summary>
		/// Columns are read by ordinal, so 0 to 6 must follow the column order in BASE_QUERY;
		/// reordering the SELECT alone shifts every value. GetString throws on a database NULL, so
		/// all four string columns must hold values, while the dates go through GetNullableDate.
		/// Each value also lands in the snapshot, which clears pending changes.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			this.Pr_Code = this._pr_Code = rs.GetString(0).EvalStringIgnoreTab();
			this.TabName = this._tabName = rs.GetString(1).EvalStringIgnoreTab();
			this.SeqNum = this._seqNum = rs.GetInt32(2);
			this.InsertedBy = this._insertedBy = rs.GetString(3).EvalStringIgnoreTab();
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 4);
			this.LastChangedBy = this._lastChangedBy = rs.GetString(5).EvalStringIgnoreTab();
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 6);
		
		}

		/// <summary>
		/// Only the properties are overwritten; the snapshot and SeqNum stay as they were. Any
		/// Pr_Code or TabName that differs from the loaded row therefore counts as a change on the
		/// next Save of this row. AddOnInit(false) runs even when the argument is null.
		/// </summary>
		public void Merge(Measure_XREF measure_xref)
		{
			if(measure_xref != null)
			{
				this.Pr_Code = measure_xref.Pr_Code;
				this.TabName = measure_xref.TabName;
				this.InsertedBy = measure_xref.InsertedBy;
				this.InsertedDateTime = measure_xref.InsertedDateTime;
				this.LastChangedBy = measure_xref.LastChangedBy;
				this.LastChangedDateTime = measure_xref.LastChangedDateTime;
			}//End If
			
			this.AddOnInit(false);
		}
		#endregion CONSTRUCTOR METHODS

		#region PUBLIC PROPERTIES 

		public string Pr_Code
		{
			get;
			set;
		}

		public string TabName
		{
			get;
			set;
		}

		public int SeqNum
		{
			get;
			internal set; //Primary Key Field: Don't allow application/user to change PK Value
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
		/// Delete sets SeqNum back to 0, so a deleted object reads as not stored again.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get { return SeqNum != 0; }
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
				return this.SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get { return TABLE; }
		}
		#endregion PUBLIC VIRTUAL PROPERTIES & METHODS

		#region DB METHODS

		/// <summary>
		/// Returns an OperationResponseList that carries validation results, the SQL result or a
		/// caught exception. Errors recorded by PreSave or by validation stop the method before any
		/// SQL runs.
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
							cmd.CommandText = "UPDATE [dbo].[Measure_XREF] SET ";

							// Only columns whose property differs from the snapshot are written,
							// and isFirst places the commas. With both columns changed the text
							// becomes "SET [Pr_Code]=@Pr_Code,[TabName]=@TabName"; with only
							// TabName changed it becomes "SET [TabName]=@TabName".
							if (this.Pr_Code != _pr_Code)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[Pr_Code]=@Pr_Code";
								SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
								somethingChanged = true;
								isFirst = false; 
							}
							if (this.TabName != _tabName)
							{ 
								cmd.CommandText += (!isFirst ? "," : "") + "[TabName]=@TabName";
								SqlHelper.AddWithValue(cmd, "@TabName", SqlDbType.VarChar, TABNAME_SIZE, EvalSqlString(false, true, this.TabName));
								somethingChanged = true;
								isFirst = false; 
							}
							// The WHERE clause also requires LastChangedDateTime to still equal
							// the loaded value, so a row changed elsewhere since it was loaded
							// doesn't match and isn't overwritten.
							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", this.SeqNum);
							// In SQL, "= NULL" never matches, so a null stamp needs IS NULL to
							// find the row.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}//End If Else

							// When no column changed, nothing is sent and no result is added, but
							// PostSave below still runs.
							if (somethingChanged)
							{
								SqlResponse result = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								opResp.AddResult("Save", result);

								if (!result.IsError)
								{
									// Reloading brings back the audit columns, which this code
									// never writes, and resets the snapshot so the saved values no
									// longer count as changes.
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
							// Only Pr_Code and TabName are inserted; the row's SeqNum comes back
							// as the identity value.
							cmd.CommandText = "INSERT INTO [dbo].[Measure_XREF] ([Pr_Code],[TabName]) VALUES (@Pr_Code,@TabName)";
							SqlHelper.AddWithValue(cmd, "@Pr_Code", SqlDbType.VarChar, PR_CODE_SIZE, EvalSqlString(false, true, this.Pr_Code));
							SqlHelper.AddWithValue(cmd, "@TabName", SqlDbType.VarChar, TABNAME_SIZE, EvalSqlString(false, true, this.TabName));
			  
							SqlResponse result = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							opResp.AddResult("Save", result);
							if (!result.IsError)
							{
								// SeqNum must be set before Refresh, since Refresh looks the row
								// up by SeqNum.
								this.SeqNum = result.Identity;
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
				// If the exception comes before opResp is created, a list is created here
				// to carry it.
				if (opResp == null) opResp = new OperationResponseList(this.ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				opResp.AddResult("Save", ex);
			}//End Try/Catch

			// opResp is non-null here, because each branch creates it first and the catch block
			// creates one if it is still missing.
			return opResp;
		}//End Save

		/// <summary>
		/// Re-reads the row for the current SeqNum into both copies. If no row matches, for example
		/// with SeqNum 0 or after a delete, the object is left as it was and false is returned;
		/// exceptions are logged and also give false.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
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
		/// Returns null both when no row matches and when the query fails, so a caller can't tell
		/// these apart.
		/// </summary>
		public static Measure_XREF Get(int SeqNum)
		{
			Measure_XREF measure_xref = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							measure_xref = new Measure_XREF(rs);
						}//End if
					}//End Using
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				measure_xref = null;
			}//End Try/Catch
      
			return measure_xref;
		}//End Get

		/// <summary>
		/// AddSqlInClause appends the condition on [SeqNum] after "WHERE ". Ids with no row are
		/// simply absent, and without ORDER BY the order follows what the database returns. Any
		/// error gives an empty list.
		/// </summary>
		public static List<Measure_XREF> Get(List<int> SeqNum)
		{
			List<Measure_XREF> objs = new List<Measure_XREF>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							objs.Add(new Measure_XREF(rs));
						}//End While
					}//End Using
				}//End Using
			}
			catch (Exception ex)
			{
				LOG.Error(ex);
				objs = new List<Measure_XREF>(); //empty List obj in case of error
			}//End Try/Catch

			return objs;
		}//End Get
		#endregion DB METHODS

		#region RUNTIME DB METHODS

		/// <summary>
		/// Discards unsaved edits by copying the snapshot back over every property, SeqNum
		/// included.
		/// </summary>
		public void ResetFromCached()
		{
			this.Pr_Code = this._pr_Code;
			this.TabName = this._tabName;
			this.SeqNum = this._seqNum;
			this.InsertedBy = this._insertedBy;
			this.InsertedDateTime = this._insertedDateTime;
			this.LastChangedBy = this._lastChangedBy;
			this.LastChangedDateTime = this._lastChangedDateTime;
			
		}

		/// <summary>
		/// Unlike Save there is no PreSave call, and PostDelete runs once a result exists, whether
		/// or not that result is an error.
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
						cmd.CommandText = "DELETE FROM [dbo].[Measure_XREF] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse result = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						opResp.AddResult("Delete", result);
						PostDelete(opResp);
						if (!result.IsError)
						{
							// After a successful delete, SeqNum 0 turns this into an unsaved
							// object. Pr_Code and TabName are kept, so a later Save inserts a new
							// row with the same values.
							this.SeqNum = this._seqNum = 0;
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
			return "Measure_XREF";
		}

		/// <summary>
		/// Equality rests on SeqNum alone, so two unsaved objects, both with 0, are equal even when
		/// their Pr_Code or TabName differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return ((obj == null) || (!(obj is Measure_XREF)) ? false : ((Measure_XREF)obj).SeqNum == this.SeqNum);
		}//End Equals

		/// <summary>
		/// Hashes the same SeqNum that Equals compares, so equal objects share a hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return this.SeqNum.GetHashCode();
		}
		#endregion SYSTEM METHODS

		#endregion INSTANCE CODE
	}//End Class
}//End Namespace
