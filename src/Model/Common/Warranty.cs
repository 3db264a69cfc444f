/*
 * Maps rows of the Warranty table to objects and writes them back, keeping each loaded value
 * twice: in a public property and in a private cached field. The Init method and the constructors
 * fill both copies, and Save compares Description with its cached copy to decide whether an UPDATE
 * needs to be sent. After a successful insert or update, Refresh reloads the row, so values the
 * database sets flow back into both copies. SeqNum 0 marks an unsaved record; that value drives
 * the choice between INSERT and UPDATE, as well as equality.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using NLog;

namespace Zenlavo.Model.Common
{
	public class Warranty : AbstractModel
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Warranty).FullName);

		public static readonly string TABLE = "Warranty";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_Description = "Warranty";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		/// <summary>
		/// Init reads columns by position 0 to 5, so the column order in this SELECT must stay in
		/// step with Init.
		/// </summary>
		internal static string BASE_QUERY = "SELECT [Warranty].[SeqNum],[Warranty].[Warranty],[Warranty].[InsertedBy],[Warranty].[InsertedDateTime],[Warranty].[LastChangedBy],[Warranty].[LastChangedDateTime] "
			+ "FROM [dbo].[Warranty] WITH(NOLOCK) ";

		/// <summary>
		/// Used as the VarChar parameter size for the Description value in both INSERT and UPDATE.
		/// </summary>
		public static readonly int WARRANTY_SIZE = 15;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// These cached fields hold the values as last loaded or saved. Save compares against them
		/// and ResetFromCached restores from them.
		/// </summary>
		private int _seqNum = 0;
		private string _description = "";
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;

		public Warranty()
		{
			SeqNum = _seqNum = 0;
			Description = _description = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}

		/// <summary>
		/// With clearPrimaryKey true the copy keeps SeqNum 0, so its Save inserts a new row instead
		/// of updating the source's row.
		/// </summary>
		public Warranty(Warranty warranty, bool clearPrimaryKey = true) : this()
		{
			if(warranty != null)
			{
				if(!clearPrimaryKey)
				{
					SeqNum = _seqNum = warranty.SeqNum;
				}
				Description = _description = warranty.Description;
				InsertedBy = _insertedBy = warranty.InsertedBy;
				InsertedDateTime = _insertedDateTime = warranty.InsertedDateTime;
				LastChangedBy = _lastChangedBy = warranty.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = warranty.LastChangedDateTime;

				AddOnInit(false);
			}
		}

		internal Warranty(SqlDataReader rs) : this()
		{
			Init(rs);

			AddOnInit(false);
		}

		/// <summary>
		/// Fills each property and its cached field from the current reader row, using column
		/// ordinals that follow BASE_QUERY.
		/// </summary>
		private void Init(SqlDataReader rs)
		{
			SeqNum = _seqNum = rs.GetInt32(0);
			Description = _description = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(1));
			InsertedBy = _insertedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(2));
			InsertedDateTime = _insertedDateTime = Utility.SqlHelper.GetNullableDate(rs, 3);
			LastChangedBy = _lastChangedBy = Utility.Utilities.EvalStringIgnoreTab(rs.GetString(4));
			LastChangedDateTime = _lastChangedDateTime = Utility.SqlHelper.GetNullableDate(rs, 5);
		}

		/// <summary>
		/// Only the properties are overwritten and the cached fields keep their old values. A later
		/// Save therefore sees any Description difference and writes it.
		/// </summary>
		public void Merge(Warranty warranty)
		{
			if(warranty != null)
			{
				Description = warranty.Description;
				InsertedBy = warranty.InsertedBy;
				InsertedDateTime = warranty.InsertedDateTime;
				LastChangedBy = warranty.LastChangedBy;
				LastChangedDateTime = warranty.LastChangedDateTime;
			}

			AddOnInit(false);
		}

		public int SeqNum { get; internal set; }

		public string Description { get; set; }

		public string InsertedBy { get; internal set; }

		public DateTime? InsertedDateTime { get; internal set; }

		public string LastChangedBy { get; internal set; }

		public DateTime? LastChangedDateTime { get; internal set; }


		/// <summary>
		/// SeqNum 0 means the row has not been inserted yet; Save, Delete and Equals all depend on
		/// this.
		/// </summary>
		public override bool ExistsInDatabase
		{
			get
			{
				return SeqNum != 0;
			}
		}

		public override bool IsInsert
		{
			get
			{
				return !ExistsInDatabase;
			}
		}

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName
		{
			get
			{
				return TABLE;
			}
		}

		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList mr = null;
			Validation.IDataValidator validator = null;

			try
			{
				// If getting the command throws, mr is still null, and the catch block builds a
				// response before recording the exception.
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if(ExistsInDatabase)
					{
						mr = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(mr, skipValidation);

						if(!skipValidation)
						{
							validator = GetDataValidator();
							mr.Validation = validator.Validate(ModelOperation.Update);
						}

						if(!mr.IsError)
						{
							bool first = true;
							bool hasChanged = false;

							// Description is the only column an update writes. The audit columns
							// reach the object only through Refresh.
							cmd.CommandText = "UPDATE [dbo].[Warranty] SET ";

							if(Description != _description)
							{
								cmd.CommandText += (first ? "" : ",") + "[Warranty]=@Warranty";
								Utility.SqlHelper.AddWithValue(cmd, "@Warranty", System.Data.SqlDbType.VarChar, WARRANTY_SIZE, EvalSqlString(false, true, Description));
								hasChanged = true;
								first = false;
							}

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// This condition makes the update apply only if LastChangedDateTime
							// still matches the loaded value, with SQL NULL needing IS NULL rather
							// than equality. If another writer has changed the row since it was
							// loaded, no row matches.
							if(LastChangedDateTime == null)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								Utility.SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When Description equals its cached value, no statement runs, but
							// PostSave is still called.
							if(hasChanged)
							{
								Utility.SqlResponse sr = Utility.SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								mr.AddResult("Save", sr);
								if(!sr.IsError)
								{
									Refresh();
								}
							}

							PostSave(mr, skipValidation);
						}
					}
					else
					{
						mr = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(mr, skipValidation);

						if(!skipValidation)
						{
							validator = GetDataValidator();
							mr.Validation = validator.Validate(ModelOperation.Insert);
						}

						if(!mr.IsError)
						{
							// Only Description is sent, so SeqNum and the audit columns are left
							// for the database to fill.
							cmd.CommandText = "INSERT INTO [dbo].[Warranty] ([Warranty]) "
								 + "VALUES (@Warranty)";
							Utility.SqlHelper.AddWithValue(cmd, "@Warranty", System.Data.SqlDbType.VarChar, WARRANTY_SIZE, EvalSqlString(false, true, Description));

							Utility.SqlResponse sr = Utility.SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							mr.AddResult("Save", sr);
							if(!sr.IsError)
							{
								// The new identity must be set before Refresh, because Refresh
								// looks up the row by SeqNum.
								SeqNum = sr.Identity;

								Refresh();
							}

							PostSave(mr, skipValidation);
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				if(mr == null)
				{
					mr = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				}
				mr.AddResult("Save", ex);
			}

			return mr;
		}

		/// <summary>
		/// Returns false when no row matches or a query fails. In both cases the object's values
		/// are left untouched.
		/// </summary>
		public override bool Refresh()
		{
			bool found = false;

			try
			{
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";
					Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							Init(rs);

							found = true;
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				found = false;
			}

			return found;
		}

		/// <summary>
		/// Returns null both when no row exists and when the query throws.
		/// </summary>
		public static Warranty Get(int SeqNum)
		{
			Warranty retVal = null;

			try
			{
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE [SeqNum]=@SeqNum";
					Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							retVal = new Warranty(rs);
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				retVal = null;
			}

			return retVal;
		}

		public static List<Warranty> Get(List<int> SeqNum)
		{
			List<Warranty> retVal = new List<Warranty>();

			try
			{
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE ";
					// The helper appends the IN condition on SeqNum to the WHERE clause. On any
					// exception, an empty list is returned instead of a partial one.
					Utility.SqlHelper.AddSqlInClause<int>(cmd, "@Param", "[SeqNum]", SeqNum, false, false);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						while(rs.Read())
						{
							retVal.Add(new Warranty(rs));
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				retVal = new List<Warranty>();
			}

			return retVal;
		}

		/// <summary>
		/// Discards unsaved edits by copying every cached field back into its property.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			Description = _description;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList mr = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			Validation.IDataValidator validator = null;

			try
			{
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					if(!skipValidation)
					{
						validator = GetDataValidator();
						mr.Validation = validator.Validate(ModelOperation.Delete);
					}

					if(!mr.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Warranty] WHERE [SeqNum]=@SeqNum";
						Utility.SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						Utility.SqlResponse sr = Utility.SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						mr.AddResult("Delete", sr);

						// PostDelete runs before SeqNum is reset below, so it still receives the
						// deleted row's key.
						PostDelete(mr);

						if(!sr.IsError)
						{
							// With SeqNum set to 0, the next Save inserts a new row. Description
							// is kept, so that Save recreates the same description.
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				mr.AddResult("Delete", ex);
			}

			return mr;
		}

		public override string ToString()
		{
			return "Warranty";
		}

		/// <summary>
		/// Equality uses only SeqNum, so any two unsaved instances (both SeqNum 0) compare equal
		/// and share a hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj != null)
				&& (obj is Warranty)
				&& ((Warranty)obj).SeqNum == this.SeqNum;
		}

		public override int GetHashCode()
		{
			return SeqNum.GetHashCode();
		}

		public override Validation.IDataValidator GetDataValidator()
		{
			return new Validation.Common.WarrantyValidator(this);
		}

		/// <summary>
		/// Unlike the Get overloads, this method has no try/catch, so database exceptions reach the
		/// caller.
		/// </summary>
		public static List<Warranty> List()
		{
			List<Warranty> retVal = new List<Warranty>();

			using(SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = BASE_QUERY;

				using(SqlDataReader rs = cmd.ExecuteReader())
				{
					while(rs.Read())
					{
						retVal.Add(new Warranty(rs));
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// If several rows share this description, only the first row the reader returns is used.
		/// </summary>
		public static Warranty Get(string desc)
		{
			Warranty retVal = null;

			try
			{
				using(SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY
						+ "WHERE [Warranty]=@Warranty";
					Utility.SqlHelper.AddWithValue(cmd, "@Warranty", desc);

					using(SqlDataReader rs = cmd.ExecuteReader())
					{
						if(rs.Read())
						{
							retVal = new Warranty(rs);
						}
					}
				}
			}catch(Exception ex)
			{
				LOG.Error(ex);
				retVal = null;
			}

			return retVal;
		}

		/// <summary>
		/// Returns an empty string when no row exists or the lookup fails, because Get returns null
		/// in both cases.
		/// </summary>
		public static string Verbose(int Seqnum)
		{
			string desc = "";

			Warranty temp = Get(Seqnum);
			if(temp != null)
			{
				desc = temp.Description;
			}

			return desc;
		}

		protected override void PostDelete(OperationResponseList mr)
		{
			// References are removed only after a successful delete. SeqNum still holds the
			// deleted key here because Delete calls this before clearing it.
			if(!mr.IsError)
			{
				Zenlavo.BusinessLogic.Products.SupportTableHelper.RemoveRefsToDeletedRecord("Warranty", "PriceList", SeqNum);
			}
		}
	}
}
