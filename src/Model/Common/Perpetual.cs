/*
 * Maps rows of the Perpetual table to objects: it loads them through one shared select, writes
 * back only the columns that changed, inserts new rows and deletes rows by key. Each instance
 * holds two copies of its values. The public properties are what callers edit, and the private
 * fields keep the values last loaded or copied. Save compares the two copies to build its UPDATE,
 * and ResetFromCached copies the fields back over the properties. Init fills both copies from a
 * reader in BASE_QUERY's column order. The static readers log any exception and return a fallback
 * value instead of throwing.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Interfaces;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
	public class Perpetual : AbstractModel, IPerpetual
	{
		private static readonly Logger LOG = LogManager.GetLogger(typeof(Perpetual).FullName);

		public static readonly string TABLE = "Perpetual";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_DedSeqNum = "DedSeqNum";
		public static readonly string CN_TransDate = "TransDate";
		public static readonly string CN_Amount = "Amount";
		public static readonly string CN_Description = "Description";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";

		public static readonly int DESCRIPTION_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;

		/// <summary>
		/// Init reads these columns by ordinal 0 to 8, so reordering or inserting a column here
		/// shifts every read there. The NOLOCK hint lets the select return rows other transactions
		/// have not yet committed.
		/// </summary>
		internal static string BASE_QUERY = 
				"SELECT [Perpetual].[SeqNum],[Perpetual].[DedSeqNum],[Perpetual].[TransDate],[Perpetual].[Amount],[Perpetual].[Description]," +
					"[Perpetual].[InsertedBy],[Perpetual].[InsertedDateTime],[Perpetual].[LastChangedBy],[Perpetual].[LastChangedDateTime] " +
				"FROM [dbo].[Perpetual] WITH(NOLOCK) ";

		/// <summary>
		/// The cached copies: values as last loaded, copied or saved. Save compares each editable
		/// property against its field to decide which columns go into the UPDATE.
		/// </summary>
		private int _seqNum = 0;
		private int _dedSeqNum = 0;
		private Date _transDate = null;
		private double _amount = 0;
		private string _description = "";
		private string _insertedBy = "";
		private DateTime? _insertedDateTime = null;
		private string _lastChangedBy = "";
		private DateTime? _lastChangedDateTime = null;

		public override IDataValidator GetDataValidator()
		{
			return new Zenlavo.Model.Validation.Common.PerpetualValidator(this);
		}

		/// <summary>
		/// Joins Deductions so the WHERE can filter on PerSeqNum, which is not among the Perpetual
		/// columns selected. Returns an empty list when nothing matches but null when the query
		/// throws, so callers must check for null.
		/// </summary>
		public static List<Perpetual> GetByPersonnelSeqNum(int personnelSeqNum)
		{
			List<Perpetual> list = new List<Perpetual>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"JOIN dbo.Deductions d ON (d.[SeqNum] = dbo.Perpetual.[DedSeqNum]) " +
						"WHERE [PerSeqNum]=@PersonnelSeqNum ";
					SqlHelper.AddWithValue(cmd, "@PersonnelSeqNum", personnelSeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new Perpetual(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = null;
			}

			return list;
		}

		/// <summary>
		/// Sums Amount over every row of one deduction, with 0 as the helper's fallback value. A
		/// caught exception also yields 0, so a failure looks the same as a zero total.
		/// </summary>
		public static double GetYTDAmt(int deductionSeqNum)
		{
			double amt = 0;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT SUM([Amount]) FROM Perpetual WHERE DedSeqNum=@DedSeqNum ";
					SqlHelper.AddWithValue(cmd, "@DedSeqNum", deductionSeqNum);

					amt = SqlHelper.ExecuteScalar<double>(cmd, 0d);
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				amt = 0;
			}

			return amt;
		}

		public static double GetYTDAmt(int deductionSeqNum, string deductionType = null, string stateAbbr = null, int? actCode = null, int? subCode = null)
		{
			double amt = 0;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT SUM([Perpetual].[Amount]) FROM Perpetual " +
						"JOIN dbo.Deductions d ON (d.[SeqNum] = dbo.Perpetual.[DedSeqNum]) " +
						"WHERE [Perpetual].[DedSeqNum]=@DeductionSeqNum ";
					SqlHelper.AddWithValue(cmd, "@DeductionSeqNum", deductionSeqNum);

					if (!string.IsNullOrEmpty(deductionType))
					{
						cmd.CommandText += " AND [Type]=@Type ";
						SqlHelper.AddWithValue(cmd, "@Type", deductionType);
					}

					if (!string.IsNullOrEmpty(stateAbbr))
					{
						cmd.CommandText += " AND d.[TaxState]=@State ";
						SqlHelper.AddWithValue(cmd, "@State", stateAbbr);
					}

					if (actCode.HasValue)
					{
						cmd.CommandText += " AND [Act]=@Act ";
						SqlHelper.AddWithValue(cmd, "@Act", actCode.Value);
					}

					if (subCode.HasValue)
					{
						cmd.CommandText += " AND [Sub]=@Sub ";
						SqlHelper.AddWithValue(cmd, "@Sub", subCode.Value);
					}

					amt = SqlHelper.ExecuteScalar<double>(cmd, 0d);
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				amt = 0;
			}

			return amt;
		}

		/// <summary>
		/// behaves the same as the standard constructor
		/// </summary>
		public Perpetual()
		{
			// Each value is set on both the property and its cached field, so a new object starts
			// with nothing counted as changed. SeqNum 0 makes ExistsInDatabase false.
			SeqNum = _seqNum = 0;
			DedSeqNum = _dedSeqNum = 0;
			TransDate = _transDate = null;
			Amount = _amount = 0;
			Description = _description = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;

			AddOnInit(true);
		}
		/// <summary>
		/// creates a copy of the given object
		/// </summary>
		/// <param name="perpetual">the object to copy</param>
		/// <param name="clearPrimaryKey">false to keep the same primary key value as the object being copied, otherwise uses default value</param>
		public Perpetual(Perpetual perpetual, bool clearPrimaryKey = true)
			: this()
		{
			// A null source leaves the defaults and skips AddOnInit(false). With clearPrimaryKey
			// true, SeqNum stays 0, so the copy counts as new and its Save inserts a separate row.
			if (perpetual != null)
			{
				if (!clearPrimaryKey)
				{
					SeqNum = _seqNum = perpetual.SeqNum;
				}
				DedSeqNum = _dedSeqNum = perpetual.DedSeqNum;
				TransDate = _transDate = perpetual.TransDate;
				Amount = _amount = perpetual.Amount;
				Description = _description = perpetual.Description;
				InsertedBy = _insertedBy = perpetual.InsertedBy;
				InsertedDateTime = _insertedDateTime = perpetual.InsertedDateTime;
				LastChangedBy = _lastChangedBy = perpetual.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = perpetual.LastChangedDateTime;

				AddOnInit(false);
			}
		}
		/// <summary>
		/// Expects a reader already positioned on a row by Read, with columns in BASE_QUERY order.
		/// </summary>
		internal Perpetual(SqlDataReader rs)
			: this()
		{
			Init(rs);
			AddOnInit(false);
		}

		private void Init(SqlDataReader rs)
		{
			// SqlDataReader.GetString throws on a NULL column, so Description, InsertedBy and
			// LastChangedBy must be non-null in the row, while the two date-times go through the
			// nullable helper. TransDate is read as a string and parsed. Setting both copies marks
			// the reloaded object as unchanged.
			SeqNum = _seqNum = rs.GetInt32(0);
			DedSeqNum = _dedSeqNum = rs.GetInt32(1);
			TransDate = _transDate = Date.DateFromString(rs.GetString(2));
			Amount = _amount = rs.GetDouble(3);
			Description = _description = Utilities.EvalStringIgnoreTab(rs.GetString(4));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(5));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 6);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 8);
		}

		/// <summary>
		/// merge in another instance by overwriting all fields except the primary key
		/// </summary>
		/// <param name="perpetual">the instance to merge</param>
		public void Merge(Perpetual perpetual)
		{
			if (perpetual != null)
			{
				// Only the properties are overwritten, not the cached fields, so a later Save sees
				// the merged values as changes and writes those among its four updatable columns.
				// SeqNum is kept, and AddOnInit(false) runs even when the argument is null.
				DedSeqNum = perpetual.DedSeqNum;
				TransDate = perpetual.TransDate;
				Amount = perpetual.Amount;
				Description = perpetual.Description;
				InsertedBy = perpetual.InsertedBy;
				InsertedDateTime = perpetual.InsertedDateTime;
				LastChangedBy = perpetual.LastChangedBy;
				LastChangedDateTime = perpetual.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		/// <summary>
		/// 0 means the row has not been stored. Insert sets it from the identity, and a successful
		/// Delete resets it to 0.
		/// </summary>
		public int SeqNum { get; internal set; }
		public int DedSeqNum { get; set; }
		public Date TransDate { get; set; }
		public double Amount { get; set; }
		public string Description { get; set; }
		public string InsertedBy { get; internal set; }
		public DateTime? InsertedDateTime { get; internal set; }
		public string LastChangedBy { get; internal set; }
		public DateTime? LastChangedDateTime { get; internal set; }
		public override bool ExistsInDatabase { get { return SeqNum != 0; } }
		public override bool IsInsert { get { return !ExistsInDatabase; } }

		public override string DefaultFriendlyIdentity
		{
			get
			{
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName { get { return TABLE; } }

		/// <summary>
		/// The branch follows ExistsInDatabase. Both branches run PreSave, then validation unless
		/// skipped, then the SQL, then PostSave; a validation error stops before any SQL and before
		/// PostSave.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList ORL = null;
			IDataValidator DV = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					#region Update
					if (ExistsInDatabase)
					{
						ORL = new OperationResponseList(ModelOperation.Update, skipValidation, this);

						PreSave(ORL, skipValidation);

						if (!skipValidation)
						{
							DV = GetDataValidator();
							ORL.Validation = DV.Validate(ModelOperation.Update);
						}

						if (!ORL.IsError)
						{
							bool start = true;
							bool somethingToUpdate = false;

							// start controls the comma between SET items. If only Amount and
							// Description changed, the text becomes "UPDATE [dbo].[Perpetual] SET
							// [Amount]=@Amount,[Description]=@Description WHERE ...". The audit
							// columns are never written here.
							cmd.CommandText = "UPDATE [dbo].[Perpetual] SET ";

							if (DedSeqNum != _dedSeqNum)
							{
								cmd.CommandText += ((!start) ? "," : "") + "[DedSeqNum]=@DedSeqNum";
								SqlHelper.AddWithValue(cmd, "@DedSeqNum", DedSeqNum);
								somethingToUpdate = true;
								start = false;
							}
							if (TransDate != _transDate)
							{
								cmd.CommandText += ((!start) ? "," : "") + "[TransDate]=@TransDate";
								SqlHelper.AddWithValue(cmd, "@TransDate", TransDate);
								somethingToUpdate = true;
								start = false;
							}
							if (Amount != _amount)
							{
								cmd.CommandText += ((!start) ? "," : "") + "[Amount]=@Amount";
								SqlHelper.AddWithValue(cmd, "@Amount", Amount);
								somethingToUpdate = true;
								start = false;
							}
							if (Description != _description)
							{
								cmd.CommandText += ((!start) ? "," : "") + "[Description]=@Description";
								SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));
								somethingToUpdate = true;
								start = false;
							}

							cmd.CommandText += " WHERE [SeqNum]=@SeqNum ";
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							// The UPDATE matches only if the stored LastChangedDateTime still
							// equals the value this object holds, so a row changed by another
							// writer since loading is not overwritten. A missing value needs IS
							// NULL, because = never matches NULL in SQL.
							if (!LastChangedDateTime.HasValue)
							{
								cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
							}
							else
							{
								cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
								SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", LastChangedDateTime.Value);
							}

							// When nothing changed, no statement runs and ORL gets no "Save"
							// result, but PostSave still runs. After a successful update, Refresh
							// reloads both copies, picking up audit values set by the database.
							if (somethingToUpdate)
							{
								SqlResponse SR = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
								ORL.AddResult("Save", SR);

								if (!SR.IsError)
								{
									Refresh();
								}
							}

							PostSave(ORL, skipValidation);
						}
					}
					#endregion
					#region Insert
					else
					{
						ORL = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

						PreSave(ORL, skipValidation);

						if (!skipValidation)
						{
							DV = GetDataValidator();
							ORL.Validation = DV.Validate(ModelOperation.Insert);
						}

						if (!ORL.IsError)
						{
							// Only these four columns are written. SeqNum comes back as the
							// identity, and the audit columns stay at their defaults until Refresh
							// reads them.
							cmd.CommandText = "INSERT INTO [dbo].[Perpetual] ([DedSeqNum],[TransDate],[Amount],[Description]) VALUES (@DedSeqNum,@TransDate,@Amount,@Description)";
							SqlHelper.AddWithValue(cmd, "@DedSeqNum", DedSeqNum);
							SqlHelper.AddWithValue(cmd, "@TransDate", TransDate);
							SqlHelper.AddWithValue(cmd, "@Amount", Amount);
							SqlHelper.AddWithValue(cmd, "@Description", SqlDbType.VarChar, DESCRIPTION_SIZE, EvalSqlString(false, true, Description));

							SqlResponse SR = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(cmd);
							ORL.AddResult("Save", SR);

							if (!SR.IsError)
							{
								// Must be assigned before Refresh, which selects by SeqNum; with
								// SeqNum still 0 the reload would find no row.
								SeqNum = SR.Identity;
								Refresh();
							}

							PostSave(ORL, skipValidation);
						}
					}
					#endregion
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				// ORL is still null if the exception is thrown before either branch creates it,
				// for example while getting the command; a list is then created here to carry it.
				if (ORL == null) ORL = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				ORL.AddResult("Save", e);
			}
			return ORL;
		}

		/// <summary>
		/// Reloads both copies by SeqNum. Returns false, leaving every value unchanged, when no row
		/// matches or the query throws.
		/// </summary>
		public override bool Refresh()
		{
			bool exists = false;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							Init(rs);
							exists = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				exists = false;
			}

			return exists;
		}

		/// <summary>
		/// Returns null both when no row has this key and when the query fails.
		/// </summary>
		public static Perpetual Get(int SeqNum)
		{
			Perpetual perpetual = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE [SeqNum]=@SeqNum";
					SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						if (rs.Read())
						{
							perpetual = new Perpetual(rs);
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				perpetual = null;
			}

			return perpetual;
		}

		/// <summary>
		/// The helper appends the IN clause and its parameters after "WHERE ". Unlike
		/// GetByPersonnelSeqNum, a failure returns an empty list, not null.
		/// </summary>
		public static List<Perpetual> Get(List<int> SeqNum)
		{
			List<Perpetual> list = new List<Perpetual>();

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					cmd.CommandText = BASE_QUERY +
						"WHERE ";
					SqlHelper.AddSqlInClause(cmd, "@Param", "[SeqNum]", SeqNum);

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new Perpetual(rs));
						}
					}
				}
			}
			catch (Exception e)
			{
				LOG.Error(e);
				list = new List<Perpetual>();
			}

			return list;
		}

		/// <summary>
		/// Discards unsaved edits by copying the cached fields back over every property, SeqNum
		/// included.
		/// </summary>
		public void ResetFromCached()
		{
			SeqNum = _seqNum;
			DedSeqNum = _dedSeqNum;
			TransDate = _transDate;
			Amount = _amount;
			Description = _description;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Only validation runs before the DELETE; PostDelete runs after it whether or not the
		/// statement reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation = false)
		{
			OperationResponseList ORL = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

			IDataValidator DV = null;

			try
			{
				using (SqlCommand cmd = DbLogon.SqlCommand)
				{
					if (!skipValidation)
					{
						DV = GetDataValidator();
						ORL.Validation = DV.Validate(ModelOperation.Delete);
					}

					if (!ORL.IsError)
					{
						cmd.CommandText = "DELETE FROM [dbo].[Perpetual] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

						SqlResponse SR = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
						ORL.AddResult("Delete", SR);

						PostDelete(ORL);

						if (!SR.IsError)
						{
							// After a successful delete, the key and audit values are cleared but
							// DedSeqNum, TransDate, Amount and Description remain, so a later Save
							// on this object inserts them as a new row.
							SeqNum = _seqNum = 0;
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
				ORL.AddResult("Delete", e);
			}

			return ORL;
		}

		public override string ToString()
		{
			return "Perpetual";
		}

		public override bool Equals(object obj)
		{
			// Identity is by SeqNum alone, so any two unsaved instances (SeqNum 0) are equal to
			// each other.
			return (obj != null) && (obj is Perpetual) && (((Perpetual)obj).SeqNum == SeqNum);
		}

		public override int GetHashCode()
		{
			// Follows SeqNum, which changes on insert and on delete, so an instance placed in a
			// hash-based collection before either may no longer be found afterwards.
			return SeqNum.GetHashCode();
		}
	}
}
