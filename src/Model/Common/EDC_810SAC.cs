/*
 * Maps one row of the EDC_810SAC table to an object and runs its insert, change-only update,
 * reload, lookup and delete through SqlCommand objects from DbLogon. Every column has a public
 * property holding the current value and a private underscore field holding the value last loaded
 * or saved. Save compares the two to build an UPDATE of only the changed columns. After a
 * successful write it calls Refresh, which runs Init to overwrite both copies from the database. A
 * Seqnum of 0 marks an instance as not yet stored, so it decides between INSERT and UPDATE and
 * also drives equality and hashing.
 */
using System;
using System.Collections.Generic;
using Zenlavo.Utility;
using System.Data.SqlClient;
using Zenlavo.Database;
using System.Data;
using Zenlavo.Model.Validation;
using NLog;

namespace Zenlavo.Model.Common
{
	/// <summary>
	/// Generated model for the [dbo].[EDC_810SAC] table.  
	/// </summary>
	public class EDC_810SAC : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(EDC_810SAC).FullName);
		public static readonly String TABLE = "EDC_810SAC";
		public static readonly String CN_Seqnum = "Seqnum";
		public static readonly String CN_OriginationTable = "OriginationTable";
		public static readonly String CN_OriginationSeqnum = "OriginationSeqnum";
		public static readonly String CN_SAC_1 = "SAC_1";
		public static readonly String CN_SAC_2 = "SAC_2";
		public static readonly String CN_SAC_5 = "SAC_5";
		public static readonly String CN_SAC_12 = "SAC_12";
		public static readonly String CN_SAC_15 = "SAC_15";
		public static readonly String CN_InsertedBy = "InsertedBy";
		public static readonly String CN_InsertedDateTime = "InsertedDateTime";
		public static readonly String CN_LastChangedBy = "LastChangedBy";
		public static readonly String CN_LastChangedDateTime = "LastChangedDateTime";
		
		/// <summary>
		/// These sizes match the VarChar lengths given to the Save parameters; keep them in step
		/// with the table.
		/// </summary>
		public static readonly int ORIGINATIONTABLE_SIZE = 6; 
		public static readonly int SAC_1_SIZE = 1; 
		public static readonly int SAC_2_SIZE = 4; 
		public static readonly int SAC_12_SIZE = 2; 
		public static readonly int SAC_15_SIZE = 80; 
		public static readonly int INSERTEDBY_SIZE = 100; 
		public static readonly int LASTCHANGEDBY_SIZE = 100; 
		
		/// <summary>
		/// The column order here fixes the ordinals that Init reads, so reordering or adding
		/// columns means changing Init as well. The trailing space lets callers append "WHERE ..."
		/// directly. WITH(NOLOCK) lets these reads see rows that are not yet committed.
		/// </summary>
		internal static String BASE_QUERY = "SELECT [EDC_810SAC].[Seqnum],[EDC_810SAC].[OriginationTable],[EDC_810SAC].[OriginationSeqnum],[EDC_810SAC].[SAC_1],[EDC_810SAC].[SAC_2],[EDC_810SAC].[SAC_5],[EDC_810SAC].[SAC_12],[EDC_810SAC].[SAC_15],[EDC_810SAC].[InsertedBy],[EDC_810SAC].[InsertedDateTime],[EDC_810SAC].[LastChangedBy],[EDC_810SAC].[LastChangedDateTime] FROM [dbo].[EDC_810SAC] WITH(NOLOCK) ";
		
		/// <summary>
		/// The underscore fields hold the values last loaded or saved; properties hold the current
		/// values. Save treats any difference between a pair as a pending change for that column.
		/// </summary>
		private int _seqnum;
		
		private string _originationTable;
		
		private int _originationSeqnum;
		
		private string _sAC_1;
		
		private string _sAC_2;
		
		private float _sAC_5;
		
		private string _sAC_12;
		
		private string _sAC_15;
		
		private string _insertedBy;
		
		private DateTime? _insertedDateTime;
		
		private string _lastChangedBy;
		
		private DateTime? _lastChangedDateTime;
		
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public EDC_810SAC() : base()
		{
			// Each property and its field get the same default, so a new instance shows no pending
			// changes. A Seqnum of 0 makes ExistsInDatabase false, so the first Save inserts.
			this.Seqnum = this._seqnum = 0;
			this.OriginationTable = this._originationTable = "";
			this.OriginationSeqnum = this._originationSeqnum = 0;
			this.SAC_1 = this._sAC_1 = "";
			this.SAC_2 = this._sAC_2 = "";
			this.SAC_5 = this._sAC_5 = 0;
			this.SAC_12 = this._sAC_12 = "";
			this.SAC_15 = this._sAC_15 = "";
			this.InsertedBy = this._insertedBy = "";
			this.InsertedDateTime = this._insertedDateTime = null;
			this.LastChangedBy = this._lastChangedBy = "";
			this.LastChangedDateTime = this._lastChangedDateTime = null;
			AddOnInit(true);
		}
		
		/// <summary>
		/// Copies every column into both the properties and the snapshot fields. With
		/// clearPrimaryKey left true, Seqnum stays 0 and Save inserts a new row. With false, the
		/// copy points at the same row and shows no pending changes until a property is edited.
		/// </summary>
		public EDC_810SAC(EDC_810SAC edc_810sac, bool clearPrimaryKey = true) : this()
		{
			if (edc_810sac != null)
			{
				if (!clearPrimaryKey)
				{
					this.Seqnum = this._seqnum = edc_810sac.Seqnum;
				}
				this.OriginationTable = this._originationTable = edc_810sac.OriginationTable;
				this.OriginationSeqnum = this._originationSeqnum = edc_810sac.OriginationSeqnum;
				this.SAC_1 = this._sAC_1 = edc_810sac.SAC_1;
				this.SAC_2 = this._sAC_2 = edc_810sac.SAC_2;
				this.SAC_5 = this._sAC_5 = edc_810sac.SAC_5;
				this.SAC_12 = this._sAC_12 = edc_810sac.SAC_12;
				this.SAC_15 = this._sAC_15 = edc_810sac.SAC_15;
				this.InsertedBy = this._insertedBy = edc_810sac.InsertedBy;
				this.InsertedDateTime = this._insertedDateTime = edc_810sac.InsertedDateTime;
				this.LastChangedBy = this._lastChangedBy = edc_810sac.LastChangedBy;
				this.LastChangedDateTime = this._lastChangedDateTime = edc_810sac.LastChangedDateTime;
				// This call is reached only for a non-null source; a null source leaves the
				// instance as the parameterless constructor built it.
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Initializes a new instance based on the given <code>SqlDataReader</code>.  This constructor is accessible
		/// to other classes in this package so that they may create EDC_810SAC instances.
		/// </summary>
		/// <param name="rs">The <code>SqlDataReader</code> to base this instance on.</param>
		internal EDC_810SAC(SqlDataReader rs) : this()
		{
			// The reader must already be positioned on a row with columns in BASE_QUERY order.
			// Both callers invoke Read() first.
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Initializes all member variables on this data object with the values from the given
		/// <code>SqlDataReader</code>.  The data object must already have been instantiated prior
		/// to calling this method.
		/// </summary>
		/// <param name="rs">The <code>SqlDataReader</code> containing the values to load into this data object.</param>
		private void Init(SqlDataReader rs)
		{
			// Reads by ordinal, so the indexes must match BASE_QUERY's column list. GetString and
			// GetFloat throw on a DBNull column; only the two date columns are read through a
			// nullable helper. Setting both property and field makes a freshly loaded instance
			// show no changes.
			this.Seqnum = this._seqnum = rs.GetInt32(0);
			this.OriginationTable = this._originationTable = rs.GetString(1).EvalStringIgnoreTab();
			this.OriginationSeqnum = this._originationSeqnum = rs.GetInt32(2);
			this.SAC_1 = this._sAC_1 = rs.GetString(3).EvalStringIgnoreTab();
			this.SAC_2 = this._sAC_2 = rs.GetString(4).EvalStringIgnoreTab();
			this.SAC_5 = this._sAC_5 = rs.GetFloat(5);
			this.SAC_12 = this._sAC_12 = rs.GetString(6).EvalStringIgnoreTab();
			this.SAC_15 = this._sAC_15 = rs.GetString(7).EvalStringIgnoreTab();
			this.InsertedBy = this._insertedBy = rs.GetString(8).EvalStringIgnoreTab();
			this.InsertedDateTime = this._insertedDateTime = SqlHelper.GetNullableDate(rs, 9);
			this.LastChangedBy = this._lastChangedBy = rs.GetString(10).EvalStringIgnoreTab();
			this.LastChangedDateTime = this._lastChangedDateTime = SqlHelper.GetNullableDate(rs, 11);
		}
		

		/// <summary>
		/// Performs a "merge" on this instance using the property values from the given instance.  A merge
		/// replaces all of this instance's property values with the exception of the "Seqnum" property.
		/// </summary>
		/// <param name="edc_810sac">the instance whose property values will be used</param>
		public void Merge(EDC_810SAC edc_810sac)
		{
			if (edc_810sac != null)
			{
				// Only the properties change, not the snapshot fields. The merged values therefore
				// count as pending changes on the next Save. LastChangedDateTime is copied too, so
				// the next UPDATE's concurrency check uses the source's timestamp.
				this.OriginationTable = edc_810sac.OriginationTable;
				this.OriginationSeqnum = edc_810sac.OriginationSeqnum;
				this.SAC_1 = edc_810sac.SAC_1;
				this.SAC_2 = edc_810sac.SAC_2;
				this.SAC_5 = edc_810sac.SAC_5;
				this.SAC_12 = edc_810sac.SAC_12;
				this.SAC_15 = edc_810sac.SAC_15;
				this.InsertedBy = edc_810sac.InsertedBy;
				this.InsertedDateTime = edc_810sac.InsertedDateTime;
				this.LastChangedBy = edc_810sac.LastChangedBy;
				this.LastChangedDateTime = edc_810sac.LastChangedDateTime;
			}
			// Runs even when the source is null.
			AddOnInit(false);
		}
		
		#region Public Properties
		
		/// <summary>
		/// The internal setter keeps the key under the control of this assembly. Save sets it from
		/// the inserted identity, and Delete resets it to 0.
		/// </summary>
		public int Seqnum { get; internal set; }
		
		public String OriginationTable { get; set; }
		
		public int OriginationSeqnum { get; set; }
		
		public String SAC_1 { get; set; }
		
		public String SAC_2 { get; set; }
		
		public float SAC_5 { get; set; }
		
		public String SAC_12 { get; set; }
		
		public String SAC_15 { get; set; }
		
		/// <summary>
		/// Neither INSERT nor UPDATE writes the audit columns. Their values come back only through
		/// Init after a reload.
		/// </summary>
		public String InsertedBy { get; internal set; }
		
		public DateTime? InsertedDateTime { get; internal set; }
		
		public String LastChangedBy { get; internal set; }
		
		public DateTime? LastChangedDateTime { get; internal set; }
		
		#endregion
		
		#region Overridden From Abstract Classes

		public override bool ExistsInDatabase
		{
			// A Seqnum of 0 means unsaved. This holds after construction, after a copy with
			// clearPrimaryKey, and after a successful Delete.
			get { return this.Seqnum != 0; }
		}
		
		public override bool IsInsert
		{
			get { return !ExistsInDatabase; }
		}
		
		public override string DefaultFriendlyIdentity
		{
			get
			{
				return Seqnum.ToString();
			}
		}
		
		public override string DefaultFriendlyName
		{
			get { return EDC_810SAC.TABLE; }
		}
		
		/// <summary>
		/// Errors never propagate. Validation failures, SQL errors and exceptions all end up in the
		/// returned OperationResponseList, which the caller must inspect. When validation reports
		/// an error, no SQL runs and PostSave is not called.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList orl = null;
			IDataValidator dv = null;
			
			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (ExistsInDatabase)
					{
						orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							dv = this.GetDataValidator();
							orl.Validation = dv.Validate(ModelOperation.Update);
						}
						if (!orl.IsError)
						{
							// firstCol controls the comma separators. wasUpdated records whether
							// any SET clause was added. For example, changing only SAC_2 and SAC_5
							// yields "UPDATE [dbo].[EDC_810SAC] SET [SAC_2]=@SAC_2,[SAC_5]=@SAC_5
							// WHERE [Seqnum]=@Seqnum AND
							// [LastChangedDateTime]=@LastChangedDateTime".
							bool firstCol = true;
							bool wasUpdated = false;
							cmd.CommandText = "UPDATE [dbo].[EDC_810SAC] SET ";
							if (this.OriginationTable != this._originationTable)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[OriginationTable]=@OriginationTable";
								SqlHelper.AddWithValue(cmd, "@OriginationTable", SqlDbType.VarChar, ORIGINATIONTABLE_SIZE, AbstractBaseModel.EvalSqlString(false,true,OriginationTable));
								wasUpdated = true;
								firstCol = false;
							}
							if (this.OriginationSeqnum != this._originationSeqnum)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[OriginationSeqnum]=@OriginationSeqnum";
								SqlHelper.AddWithValue(cmd, "@OriginationSeqnum", OriginationSeqnum);
								wasUpdated = true;
								firstCol = false;
							}
							if (this.SAC_1 != this._sAC_1)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SAC_1]=@SAC_1";
								SqlHelper.AddWithValue(cmd, "@SAC_1", SqlDbType.VarChar, SAC_1_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_1));
								wasUpdated = true;
								firstCol = false;
							}
							if (this.SAC_2 != this._sAC_2)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SAC_2]=@SAC_2";
								SqlHelper.AddWithValue(cmd, "@SAC_2", SqlDbType.VarChar, SAC_2_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_2));
								wasUpdated = true;
								firstCol = false;
							}
							// The float is compared exactly, so any bit-level difference counts as
							// a change.
							if (this.SAC_5 != this._sAC_5)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SAC_5]=@SAC_5";
								SqlHelper.AddWithValue(cmd, "@SAC_5", SAC_5);
								wasUpdated = true;
								firstCol = false;
							}
							if (this.SAC_12 != this._sAC_12)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SAC_12]=@SAC_12";
								SqlHelper.AddWithValue(cmd, "@SAC_12", SqlDbType.VarChar, SAC_12_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_12));
								wasUpdated = true;
								firstCol = false;
							}
							if (this.SAC_15 != this._sAC_15)
							{
								cmd.CommandText += (firstCol ? "" : ",") + "[SAC_15]=@SAC_15";
								SqlHelper.AddWithValue(cmd, "@SAC_15", SqlDbType.VarChar, SAC_15_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_15));
								wasUpdated = true;
								firstCol = false;
							}
							cmd.CommandText += " WHERE [Seqnum]=@Seqnum ";
							SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
							// The row is matched on the LastChangedDateTime this instance holds,
							// with NULL needing IS NULL because "=" never matches NULL. If the row
							// was changed since that value was read, the WHERE matches no row.
							if (!this.LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}
							// With no changed columns, no statement is executed and no "Save"
							// result is added. PostSave still runs.
							if (wasUpdated)
							{
								SqlResponse sr = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								orl.AddResult("Save", sr);
								if (!sr.IsError)
								{
									// Reloads so that the snapshot fields equal the saved values
									// and the audit columns are current. Without this, the next
									// Save would resend the same columns.
									Refresh();
								}
							}
							PostSave(orl, skipValidation);
						}
					}
					else
					{
						orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(orl, skipValidation);
						if (!skipValidation)
						{
							dv = this.GetDataValidator();
							orl.Validation = dv.Validate(ModelOperation.Insert);
						}
						if (!orl.IsError)
						{
							// Only the seven data columns are written. Seqnum comes back from the
							// identity, and the remaining columns are read by the Refresh that
							// follows.
							cmd.CommandText = "INSERT INTO [dbo].[EDC_810SAC] ([OriginationTable],[OriginationSeqnum],[SAC_1],[SAC_2],[SAC_5],[SAC_12],[SAC_15]) VALUES (@OriginationTable,@OriginationSeqnum,@SAC_1,@SAC_2,@SAC_5,@SAC_12,@SAC_15)";
							SqlHelper.AddWithValue(cmd, "@OriginationTable", SqlDbType.VarChar, ORIGINATIONTABLE_SIZE, AbstractBaseModel.EvalSqlString(false,true,OriginationTable));
							SqlHelper.AddWithValue(cmd, "@OriginationSeqnum", OriginationSeqnum);
							SqlHelper.AddWithValue(cmd, "@SAC_1", SqlDbType.VarChar, SAC_1_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_1));
							SqlHelper.AddWithValue(cmd, "@SAC_2", SqlDbType.VarChar, SAC_2_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_2));
							SqlHelper.AddWithValue(cmd, "@SAC_5", SAC_5);
							SqlHelper.AddWithValue(cmd, "@SAC_12", SqlDbType.VarChar, SAC_12_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_12));
							SqlHelper.AddWithValue(cmd, "@SAC_15", SqlDbType.VarChar, SAC_15_SIZE, AbstractBaseModel.EvalSqlString(false,true,SAC_15));
							SqlResponse sr = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							orl.AddResult("Save", sr);
							if (!sr.IsError)
							{
								// Seqnum must be set before Refresh, because Refresh selects by
								// it.
								this.Seqnum = sr.Identity;
								Refresh();
							}
							PostSave(orl, skipValidation);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// If the exception is thrown before orl is assigned, a list is created here to
				// carry it.
				if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				orl.AddResult("Save", e);
			}

			return orl;
		}

		
		/// <summary>
		/// Returns false both when no row has this Seqnum and when the query throws. In either case
		/// the instance keeps its current values.
		/// </summary>
		public override bool Refresh()
		{
			bool recordExists = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							this.Init(rs);
							recordExists = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				recordExists = false;
			}

			return recordExists;
		}

		#endregion
		#region Static Operation Methods

		/// <summary>
		/// Returns null both for a missing row and for a failed query, so the two cases cannot be
		/// told apart.
		/// </summary>
		public static EDC_810SAC Get(int Seqnum)
		{
			EDC_810SAC item = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE [Seqnum]=@Seqnum";
					SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							item = new EDC_810SAC(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				item = null;
			}

			return item;
		}


		/// <summary>
		/// Builds one query whose WHERE clause comes from AddSqlInClause over the given keys. Rows
		/// come back in whatever order the database returns them, and keys with no row are simply
		/// absent. On an exception, any rows read so far are dropped and an empty list is returned.
		/// </summary>
		public static List<EDC_810SAC> Get(List<int> Seqnum)
		{
			List<EDC_810SAC> list = new List<EDC_810SAC>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY + "WHERE ";
					SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[Seqnum]", Seqnum, false, false);
					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new EDC_810SAC(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<EDC_810SAC>();
			}

			return list;
		}


		#endregion
		#region Unique Added Methods

		/// <summary>
		/// Resets all property values on this instance using the fetched data retrieved from Refresh().
		/// </summary>
		public void ResetFromCached()
		{
			// Copies the snapshot back into the properties, discarding unsaved edits. After this,
			// Save finds no changed columns.
			this.Seqnum = _seqnum;
			this.OriginationTable = _originationTable;
			this.OriginationSeqnum = _originationSeqnum;
			this.SAC_1 = _sAC_1;
			this.SAC_2 = _sAC_2;
			this.SAC_5 = _sAC_5;
			this.SAC_12 = _sAC_12;
			this.SAC_15 = _sAC_15;
			this.InsertedBy = _insertedBy;
			this.InsertedDateTime = _insertedDateTime;
			this.LastChangedBy = _lastChangedBy;
			this.LastChangedDateTime = _lastChangedDateTime;
		}


		#endregion
		#region Unoverridden Overriden Methods


		/// <summary>
		/// Unlike Save, no PreSave hook is called. Errors are reported in the returned list rather
		/// than thrown.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dv = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						dv = this.GetDataValidator();
						orl.Validation = dv.Validate(ModelOperation.Delete);
					}
					if (!orl.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[EDC_810SAC] WHERE [Seqnum]=@Seqnum";
						SqlHelper.AddWithValue(cmd, "@Seqnum", Seqnum);
						SqlResponse sr = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						orl.AddResult("Delete", sr);
						// PostDelete is called whether or not the DELETE succeeded.
						PostDelete(orl);
						if (!sr.IsError)
						{
							// Resetting the key makes the instance look unsaved, so a later Save
							// inserts a new row. The data columns keep their values. The audit
							// fields are cleared because the new row will get its own.
							Seqnum = _seqnum = 0;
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
				orl.AddResult("Delete", e);
			}

			return orl;
		}


		public override string ToString()
		{
			return "EDC_810SAC";
		}
	
		public override bool Equals(object obj)
		{
			// Equality rests only on Seqnum. Two different unsaved instances, both with Seqnum 0,
			// compare equal and share a hash code, which matters when they sit together in sets or
			// dictionary keys.
			return (obj != null && (obj is EDC_810SAC) && ((EDC_810SAC)obj).Seqnum == Seqnum);
		}
	
		public override int GetHashCode()
		{
			// Matches Equals by hashing the same Seqnum, so a hash changes once Save assigns an
			// identity or Delete resets it to 0.
			return Seqnum.GetHashCode();
		}


		#endregion
	}
}
