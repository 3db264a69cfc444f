/*
 * Maps rows of the JCXTComm table to objects and writes them back with ADO.NET commands. Each
 * column has a public property with the current value and a private field with the value as last
 * read from or written to the database. Init sets both, while callers change only the properties.
 * Save compares the two to build an UPDATE of just the changed columns, guarded by the row's
 * LastChangedDateTime, or INSERTs when SeqNum is 0, then calls Refresh to reload both from the
 * row. The static Get and List methods run BASE_QUERY with different filters and build one
 * instance per returned row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common {
	// JCXTComm
	public class JCXTComm: AbstractModel {
		/// <summary>
		/// Column values as last loaded or saved. Save compares each property with its field to
		/// decide which columns to update, and ResetFromCached copies these values back.
		/// </summary>
		private int _seqNum;
		private int? _headSeqNum;
		private string _name;
		private string _role;
		private int? _extraCommSeqNum;
		private int? _comm_Schd;
		private string _orderType;
		private string _insertedBy;
		private DateTime? _insertedDateTime;
		private string _lastChangedBy;
		private DateTime? _lastChangedDateTime;

		/// <summary>
		/// Starts an unsaved record: SeqNum 0 makes ExistsInDatabase false, so Save inserts. Each
		/// property and its field are set together, so nothing counts as changed.
		/// </summary>
		public JCXTComm() {
			SeqNum = _seqNum = 0;
			HeadSeqNum = _headSeqNum = null;
			Name = _name = null;
			Role = _role = null;
			ExtraCommSeqNum = _extraCommSeqNum = null;
			Comm_Schd = _comm_Schd = null;
			OrderType = _orderType = "";
			InsertedBy = _insertedBy = "";
			InsertedDateTime = _insertedDateTime = null;
			LastChangedBy = _lastChangedBy = "";
			LastChangedDateTime = _lastChangedDateTime = null;
			AddOnInit(true);
		}

		/// <summary>
		/// Copies another record. With clearPrimaryKey true, SeqNum stays 0, so Save inserts a new
		/// row instead of updating the source's row. The cached fields take the source values too.
		/// A null source gives a default record.
		/// </summary>
		public JCXTComm(JCXTComm jcxtcomm, bool clearPrimaryKey = true)
			: this() {
			if (jcxtcomm != null) {
				if (!clearPrimaryKey) {
					SeqNum = _seqNum = jcxtcomm.SeqNum;
				}
				HeadSeqNum = _headSeqNum = jcxtcomm.HeadSeqNum;
				Name = _name = jcxtcomm.Name;
				Role = _role = jcxtcomm.Role;
				ExtraCommSeqNum = _extraCommSeqNum = jcxtcomm.ExtraCommSeqNum;
				Comm_Schd = _comm_Schd = jcxtcomm.Comm_Schd;
				OrderType = _orderType = jcxtcomm.OrderType;
				InsertedBy = _insertedBy = jcxtcomm.InsertedBy;
				InsertedDateTime = _insertedDateTime = jcxtcomm.InsertedDateTime;
				LastChangedBy = _lastChangedBy = jcxtcomm.LastChangedBy;
				LastChangedDateTime = _lastChangedDateTime = jcxtcomm.LastChangedDateTime;
				AddOnInit(false);
			}
		}
		
		/// <summary>
		/// Used by the query methods. The reader must be positioned on a row whose columns are in
		/// BASE_QUERY order.
		/// </summary>
		internal JCXTComm(SqlDataReader rs)
			: this() {
			Init(rs);
			AddOnInit(false);
		}
		
		/// <summary>
		/// Loads properties and cached fields from the current reader row by column position, so it
		/// must match BASE_QUERY's column list. Columns 0, 6, 7 and 9 are read with non-nullable
		/// getters, so every row read must have a value in those columns.
		/// </summary>
		private void Init(SqlDataReader rs) {
			// SeqNum=0 HeadSeqNum=1 Name=2 Role=3 ExtraCommSeqNum=4 Comm_Schd=5 OrderType=6 InsertedBy=7 InsertedDateTime=8 LastChangedBy=9 LastChangedDateTime=10
			SeqNum = _seqNum = rs.GetInt32(0);
			HeadSeqNum = _headSeqNum = SqlHelper.GetNullableInt(rs, 1);
			Name = _name = SqlHelper.GetNullableString(rs, 2);
			Role = _role = SqlHelper.GetNullableString(rs, 3);
			ExtraCommSeqNum = _extraCommSeqNum = SqlHelper.GetNullableInt(rs, 4);
			Comm_Schd = _comm_Schd = SqlHelper.GetNullableInt(rs, 5);
			OrderType = _orderType = Utilities.EvalStringIgnoreTab(rs.GetString(6));
			InsertedBy = _insertedBy = Utilities.EvalStringIgnoreTab(rs.GetString(7));
			InsertedDateTime = _insertedDateTime = SqlHelper.GetNullableDate(rs, 8);
			LastChangedBy = _lastChangedBy = Utilities.EvalStringIgnoreTab(rs.GetString(9));
			LastChangedDateTime = _lastChangedDateTime = SqlHelper.GetNullableDate(rs, 10);
		}

		/// <summary>
		/// Copies the other record's values into the properties only, leaving SeqNum and the cached
		/// fields untouched. On a saved record, each value that differs becomes part of the next
		/// Save's UPDATE. DeleteFlag is reset even when the argument is null.
		/// </summary>
		public void Merge(JCXTComm jcxtcomm) {
			if (jcxtcomm != null) {
				HeadSeqNum = jcxtcomm.HeadSeqNum;
				Name = jcxtcomm.Name;
				Role = jcxtcomm.Role;
				ExtraCommSeqNum = jcxtcomm.ExtraCommSeqNum;
				Comm_Schd = jcxtcomm.Comm_Schd;
				OrderType = jcxtcomm.OrderType;
				InsertedBy = jcxtcomm.InsertedBy;
				InsertedDateTime = jcxtcomm.InsertedDateTime;
				LastChangedBy = jcxtcomm.LastChangedBy;
				LastChangedDateTime = jcxtcomm.LastChangedDateTime;
			}
			AddOnInit(false);
		}

		#region Properties
		/// <summary>
		/// Identity assigned by the database; 0 means the record is not yet saved.
		/// </summary>
		public int SeqNum { get; internal set; }	// SeqNum
		public int? HeadSeqNum { get; set; }		// HeadSeqNum
		public string Name { get; set; }			// Name
		public string Role { get; set; }			// Varchar(30) -- (ANSI-Padded/Nullable)
		public int? ExtraCommSeqNum { get; set; }	// ExtraCommSeqNum
		public int? Comm_Schd { get; set; }			// Comm_Schd
		public string OrderType { get; set; }		// Char(1)	-- (ANSI-Padded)
		/// <summary>
		/// Audit columns are only read back from the database; Save never writes them.
		/// </summary>
		public string InsertedBy { get; internal set; }					// Varchar(100)	-- (ANSI-Padded)(Not Null)
		public DateTime? InsertedDateTime { get; internal set; }		// DateTime
		public string LastChangedBy { get; internal set; }				// Varchar(100)	-- (ANSI-Padded)(Not Null)
		public DateTime? LastChangedDateTime { get; internal set; }		// DateTime
		#endregion

		/// <summary>
		/// A record counts as stored once SeqNum is nonzero. Save uses this to choose between
		/// UPDATE and INSERT.
		/// </summary>
		public override bool ExistsInDatabase {
			get { return (SeqNum != 0); }
		}        

		public override bool IsInsert {
			get { return (!ExistsInDatabase); }
		}

		public override string DefaultFriendlyIdentity {
			get {
				return SeqNum.ToString();
			}
		}

		public override string DefaultFriendlyName {
			get { return (TABLE); }
		}
	
		#region Save, Refresh and Delete to persist
		
		/// <summary>
		/// Runs PreSave and, unless skipped, the validator before touching the database. A
		/// validation error stops the save, and PostSave is then not called. The returned list
		/// carries both the validation and the SQL results.
		/// </summary>
		public override OperationResponseList Save(bool skipValidation=false) {
			OperationResponseList morl = null;
			IDataValidator dataValidator = null;
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					if (ExistsInDatabase) {
						morl = new OperationResponseList(ModelOperation.Update, skipValidation, this);
						PreSave(morl, skipValidation);
						if (!skipValidation) {
							dataValidator = GetDataValidator();
							morl.Validation = dataValidator.Validate(ModelOperation.Update);
						}
						if (!morl.IsError) {
							// isFirstColumn decides whether a comma goes before each SET item. If
							// only Name and Role changed, the text becomes SET
							// [Name]=@Name,[Role]=@Role.
							bool isFirstColumn = true;
							bool isChanged = false;
							command.CommandText = "UPDATE [dbo].[JCXTComm] SET ";
							if (HeadSeqNum != _headSeqNum) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[HeadSeqNum]=@HeadSeqNum"; SqlHelper.AddWithValue(command,"@HeadSeqNum", HeadSeqNum); isChanged = true; isFirstColumn = false;
							}
					
							if (Name != _name) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[Name]=@Name"; SqlHelper.AddWithValue(command,"@Name", SqlDbType.VarChar, JCXTComm.NAME_SIZE, EvalSqlString(true, true, Name)); isChanged = true; isFirstColumn = false;
							}
					
							if (Role != _role) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[Role]=@Role"; SqlHelper.AddWithValue(command,"@Role", SqlDbType.VarChar, JCXTComm.ROLE_SIZE, EvalSqlString(true, true, Role)); isChanged = true; isFirstColumn = false;
							}
					
							if (ExtraCommSeqNum != _extraCommSeqNum) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[ExtraCommSeqNum]=@ExtraCommSeqNum"; SqlHelper.AddWithValue(command,"@ExtraCommSeqNum", ExtraCommSeqNum); isChanged = true; isFirstColumn = false;
							}
					
							if (Comm_Schd != _comm_Schd) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[Comm_Schd]=@Comm_Schd"; SqlHelper.AddWithValue(command,"@Comm_Schd", Comm_Schd); isChanged = true; isFirstColumn = false;
							}
					
							if (OrderType != _orderType) {
								command.CommandText += (isFirstColumn ? "" : ",") + "[OrderType]=@OrderType"; SqlHelper.AddWithValue(command,"@OrderType", SqlDbType.Char, 1, EvalSqlString(false, true, OrderType));   isChanged = true; isFirstColumn = false;
							}
							
							// The row must still carry the LastChangedDateTime this object loaded.
							// If that column has changed in the database since then, the UPDATE
							// matches no row and the other change is not overwritten.
							command.CommandText += " WHERE [SeqNum]=@SeqNum "; SqlHelper.AddWithValue(command,"@SeqNum", SeqNum);
							// A null timestamp needs IS NULL, because = compared with NULL never
							// matches in SQL.
							if (LastChangedDateTime == null) {
								command.CommandText += "AND [LastChangedDateTime] IS NULL";
							} else {
								command.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime"; SqlHelper.AddWithValue(command,"@LastChangedDateTime", (DateTime)LastChangedDateTime);
							}
					
							// When no column differs, the command is never executed, but PostSave
							// still runs.
							if (isChanged) {
								SqlResponse sqlUpdateOperation = SqlHelper.ExecuteUpdateWithErrorReporting(command, 1);
								morl.AddResult("Save",sqlUpdateOperation);
								if (!sqlUpdateOperation.IsError) {
									// Reloading brings the cached fields in line with the stored
									// row, so a second Save without edits finds no differences.
									Refresh();									
								}
							}
							PostSave(morl, skipValidation);
						}
					} else {
						morl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
						PreSave(morl, skipValidation);
						if (!skipValidation) {
							dataValidator = GetDataValidator();
							morl.Validation = dataValidator.Validate(ModelOperation.Insert);
						}
						if (!morl.IsError) {
							// The audit columns are left out of the insert. Their stored values
							// are picked up by the Refresh once the identity is known.
							command.CommandText = "INSERT INTO [dbo].[JCXTComm] ([HeadSeqNum],[Name],[Role],[ExtraCommSeqNum],[Comm_Schd],[OrderType]) VALUES (@HeadSeqNum,@Name,@Role,@ExtraCommSeqNum,@Comm_Schd,@OrderType)";
							SqlHelper.AddWithValue(command,"@HeadSeqNum", HeadSeqNum);
							SqlHelper.AddWithValue(command,"@Name", SqlDbType.VarChar, JCXTComm.NAME_SIZE, EvalSqlString(true, true, Name));
							SqlHelper.AddWithValue(command,"@Role", SqlDbType.VarChar, JCXTComm.ROLE_SIZE, EvalSqlString(true, true, Role));
							SqlHelper.AddWithValue(command,"@ExtraCommSeqNum", ExtraCommSeqNum);
							SqlHelper.AddWithValue(command,"@Comm_Schd", Comm_Schd);
							SqlHelper.AddWithValue(command,"@OrderType", SqlDbType.Char, 1, EvalSqlString(false, true, OrderType));

							SqlResponse sqlInsertOperation = SqlHelper.ExecuteInsertWithIdentityWithErrorReporting(command);
							morl.AddResult("Save", sqlInsertOperation);
							if (!sqlInsertOperation.IsError) {
								// The new identity makes ExistsInDatabase true, and Refresh needs
								// it to find the row by SeqNum.
								SeqNum = sqlInsertOperation.Identity;
								Refresh();
							}
							PostSave(morl, skipValidation);
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				// morl is still null if the exception is thrown before an OperationResponseList is
				// created, for example while the command is being obtained. In that case a list is
				// created here to carry it.
				if (morl == null) morl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
				morl.AddResult("Save",ex);
			}
			return morl;
		}


		/// <summary>
		/// Reloads the row by SeqNum into the properties and cached fields, discarding unsaved
		/// edits. Returns false, leaving the object as it was, when no row matches (as with SeqNum
		/// 0) or when the query throws; the error is only logged.
		/// </summary>
		public override bool Refresh() {
			bool successful=false;
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; SqlHelper.AddWithValue(command,"@SeqNum", SeqNum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							Init(rs);
							successful = true;
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); successful = false;
			}
			return successful;
		}


		/// <summary>
		/// Returns null both when no row has this SeqNum and when the query fails.
		/// </summary>
		public static JCXTComm Get(int SeqNum) {
			JCXTComm jcxtcomm = null;
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [SeqNum]=@SeqNum"; SqlHelper.AddWithValue(command,"@SeqNum",SeqNum);
					using (SqlDataReader rs=command.ExecuteReader()) {
						if (rs.Read()) {
							jcxtcomm = new JCXTComm(rs);
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); jcxtcomm = null;
			}
			return jcxtcomm;
		}

		/// <summary>
		/// Fetches the rows whose SeqNum is in the list. A failure is logged and yields an empty
		/// list, the same as no match.
		/// </summary>
		public static List<JCXTComm> Get(List<int> SeqNum) {
			List<JCXTComm> items = new List<JCXTComm>();
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE "; SqlHelper.AddSqlInClause(command, "@Param","[SeqNum]",SeqNum, false, false);
					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							items.Add(new JCXTComm(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); items = new List<JCXTComm>();
			}
			return items;
		}

		/// <summary>
		/// Throws away unsaved property edits by restoring the values from the last load or save.
		/// </summary>
		public void ResetFromCached() {
			SeqNum = _seqNum;
			HeadSeqNum = _headSeqNum;
			Name = _name;
			Role = _role;
			ExtraCommSeqNum = _extraCommSeqNum;
			Comm_Schd = _comm_Schd;
			OrderType = _orderType;
			InsertedBy = _insertedBy;
			InsertedDateTime = _insertedDateTime;
			LastChangedBy = _lastChangedBy;
			LastChangedDateTime = _lastChangedDateTime;
		}

		/// <summary>
		/// Validation runs unless skipped. PostDelete receives the result whether or not the SQL
		/// reported an error.
		/// </summary>
		public override OperationResponseList Delete(bool skipValidation=false) {
			OperationResponseList morl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
			IDataValidator dataValidator = null;
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					if (!skipValidation) {
						dataValidator = GetDataValidator();
						morl.Validation = dataValidator.Validate(ModelOperation.Delete);
					}
					if (!morl.IsError) {
						command.CommandText = "DELETE FROM [dbo].[JCXTComm] WHERE [SeqNum]=@SeqNum";
						SqlHelper.AddWithValue(command,"@SeqNum", SeqNum);

						SqlResponse sqlDeleteOperation = SqlHelper.ExecuteDeleteWithErrorReporting(command);
						morl.AddResult("Delete",sqlDeleteOperation);
						PostDelete(morl);
						// After a successful delete, SeqNum returns to 0 and the audit values are
						// cleared, while the other column values stay. A later Save would insert
						// them as a new row.
						if (!sqlDeleteOperation.IsError) {
							SeqNum = _seqNum = 0;
							InsertedBy = _insertedBy = "";
							InsertedDateTime = _insertedDateTime = null;
							LastChangedBy = _lastChangedBy = "";
							LastChangedDateTime = _lastChangedDateTime = null;
						}
					}
				}
			}
			catch (Exception ex) {
				LOG.Error(ex);
				morl.AddResult("Delete",ex);
			}
			return morl;
		}
		#endregion
		
		public override string ToString() {
			return ("JCXTComm");
		}

		/// <summary>
		/// Identity is SeqNum alone, so any two unsaved records (both 0) are equal. SeqNum changes
		/// when an insert assigns the identity, and that also changes the hash code below.
		/// </summary>
		public override bool Equals(object obj) {
			return ((obj != null) && (obj is JCXTComm) && ((JCXTComm) obj).SeqNum==SeqNum);
		}

		public override int GetHashCode() {
			return (SeqNum.GetHashCode());
		}

		/// <summary>
		/// Every constructor and Merge reach this method, so DeleteFlag is false after any load,
		/// copy or merge.
		/// </summary>
		protected override void AddOnInit(bool isDefaultConstructor) { DeleteFlag=false;}

		#region Validation + Calculation
		public override IDataValidator GetDataValidator() {return (new Zenlavo.Model.Validation.Common.JCXTCommValidator(this));}

		public bool DeleteFlag { get; set; }

		/// <summary>
		/// Converts the value of AddCommOrderType to the corresponding string.
		/// </summary>
		public AddCommOrderType OrderTypeFlag {
			get { return AddCommOrderTypeHelper.Get(OrderType); }
			set { OrderType = AddCommOrderTypeHelper.Get(value); }
		}

		#endregion

		#region Validation + Calculation
		protected override void PostSave(OperationResponseList modelOperationResponse, bool skipValidation) {

		}
		#endregion

		/// <summary>
		/// Compares only Name, Role, ExtraCommSeqNum and Comm_Schd. SeqNum, HeadSeqNum, OrderType
		/// and the audit columns are ignored, so a copy made for another head record still matches.
		/// The strings are compared with ==, so case and trailing spaces count.
		/// </summary>
		static public bool AreTheSameForNewOrder(JCXTComm comm1, JCXTComm comm2) {
			bool areTheSame = false;
			if ((comm1 == null) && (comm2 == null)) {
				areTheSame = true;
			}
			else if ((comm1!=null) && (comm2!=null)) {
				if ((comm1.Name == comm2.Name) && (comm1.Role == comm2.Role)) {
					// ExtraCommSeqNum and Comm_Schd are compared as nullable values, so a null on
					// either argument does not throw. Two null arguments count as the same;
					// exactly one null argument does not.
					if (comm1.ExtraCommSeqNum == comm2.ExtraCommSeqNum) {
						if (comm1.Comm_Schd == comm2.Comm_Schd) {
							areTheSame = true;
						}
					}
				}
			}

			return areTheSame;
		}

		/// <summary>
		/// Matches all four filters with SQL equality. Failures are logged and give an empty list.
		/// </summary>
		public static List<JCXTComm> Get(int headSeqNum, string name, string role, AddCommOrderType orderType) {
			List<JCXTComm> items = new List<JCXTComm>();
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [HeadSeqNum]=@HeadSeqNum AND [Name]=@Name AND [Role]=@Role AND [OrderType]=@OrderType";
					SqlHelper.AddWithValue(command,"@HeadSeqNum",headSeqNum);
					SqlHelper.AddWithValue(command,"@Name",name);
					SqlHelper.AddWithValue(command,"@Role",role);
					SqlHelper.AddWithValue(command,"@OrderType",AddCommOrderTypeHelper.Get(orderType));

					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							items.Add(new JCXTComm(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); items = new List<JCXTComm>();
			}
			return items;
		}

		public static List<JCXTComm> Get(int headSeqNum, string name, AddCommOrderType orderType) {
			List<JCXTComm> items = new List<JCXTComm>();
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [HeadSeqNum]=@HeadSeqNum AND [Name]=@Name AND [OrderType]=@OrderType";
					SqlHelper.AddWithValue(command,"@HeadSeqNum",headSeqNum);
					SqlHelper.AddWithValue(command,"@Name",name);
					SqlHelper.AddWithValue(command,"@OrderType",AddCommOrderTypeHelper.Get(orderType));

					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							items.Add(new JCXTComm(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); items = new List<JCXTComm>();
			}
			return items;
		}


		/// <summary>
		/// Lists every row for one head record and order type. Errors give an empty list.
		/// </summary>
		public static List<JCXTComm> List(int seqnum, AddCommOrderType orderType) {
			List<JCXTComm> comms = new List<JCXTComm>();
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE [HeadSeqNum]=@HeadSeqNum AND [OrderType]=@OrderType";
					SqlHelper.AddWithValue(command,"@HeadSeqNum", seqnum);
					SqlHelper.AddWithValue(command,"@OrderType",AddCommOrderTypeHelper.Get(orderType));
								
					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							comms.Add(new JCXTComm(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); comms = new List<JCXTComm>();
			}
			return comms;
		}

		/// <summary>
		/// Does the same for several head records at once. AddSqlInClause builds the IN clause
		/// first, and the OrderType filter is appended after it.
		/// </summary>
		public static List<JCXTComm> List(List<int> Seqnums, AddCommOrderType orderType) {
			List<JCXTComm> comms = new List<JCXTComm>();
			try {
				using (SqlCommand command=DbLogon.SqlCommand) {
					command.CommandText = BASE_QUERY + "WHERE "; SqlHelper.AddSqlInClause(command, "@Param","[HeadSeqNum]",Seqnums, false, false);
					command.CommandText += " AND [OrderType]=@OrderType";
					SqlHelper.AddWithValue(command,"@OrderType",AddCommOrderTypeHelper.Get(orderType));
								
					using (SqlDataReader rs=command.ExecuteReader()) {
						while (rs.Read()) {
							comms.Add(new JCXTComm(rs));
						}
					}
				}
			} catch (Exception ex) {
				LOG.Error(ex); comms = new List<JCXTComm>();
			}
			return comms;
		}

		/// <summary>
		/// Builds unsaved copies of the customer's rows (HeadSeqNum equal to the order's
		/// CustSeqNum, OrderType 'U') for the given order. Each copy has SeqNum 0, the order's
		/// SeqNum as HeadSeqNum and a Quote or Order type, so calling Save on it inserts a new row.
		/// Nothing is saved here. Unlike the other queries, a database error is not caught and
		/// reaches the caller. A null order gives an empty list.
		/// </summary>
		public static List<JCXTComm> ImportCustomerExtraCommissions(Order inOrder) {
			List<JCXTComm> jcxts = new List<JCXTComm>();
			if (inOrder != null) {
				using (SqlCommand command = DbLogon.SqlCommand) {
					command.CommandText = JCXTComm.BASE_QUERY + "WHERE [HeadSeqNum]=@SeqNum and [OrderType]='U'";
					SqlHelper.AddWithValue(command, "@Seqnum", inOrder.CustSeqNum);

					using (SqlDataReader rs = command.ExecuteReader()) {
						while (rs.Read()) {
							// The inner instance is read from the row. Copying it with
							// clearPrimaryKey true drops its SeqNum.
							JCXTComm jcxtcomm1 = new JCXTComm(new JCXTComm(rs), true);

							if (inOrder.IsQuote) {
								jcxtcomm1.OrderType = AddCommOrderTypeHelper.Get(AddCommOrderType.Quote);
							}
							else {
								jcxtcomm1.OrderType = AddCommOrderTypeHelper.Get(AddCommOrderType.Order);
							}

							jcxtcomm1.HeadSeqNum = inOrder.SeqNum;
							jcxts.Add(jcxtcomm1);
						}
					}
				}
			}

			return (jcxts);
		}

		#region Table + Column Info + Base Select
		/// <summary>
		/// Column widths, used as parameter sizes in Save.
		/// </summary>
		public static readonly int NAME_SIZE = 80;
		public static readonly int ROLE_SIZE = 30;
		public static readonly int INSERTEDBY_SIZE = 100;
		public static readonly int LASTCHANGEDBY_SIZE = 100;
		
		/// <summary>
		/// The column order must match the positions Init reads. The trailing space lets callers
		/// append WHERE directly. WITH(NOLOCK) reads without taking shared locks and can return
		/// uncommitted data.
		/// </summary>
		static internal string BASE_QUERY = "SELECT [JCXTComm].[SeqNum],[JCXTComm].[HeadSeqNum],[JCXTComm].[Name],[JCXTComm].[Role],[JCXTComm].[ExtraCommSeqNum],[JCXTComm].[Comm_Schd],[JCXTComm].[OrderType],[JCXTComm].[InsertedBy],[JCXTComm].[InsertedDateTime],[JCXTComm].[LastChangedBy],[JCXTComm].[LastChangedDateTime] FROM [dbo].[JCXTComm] WITH(NOLOCK) ";

		/// <summary>
		/// Shared logger. Each catch block logs its exception here before returning or recording a
		/// result.
		/// </summary>
		static private readonly NLog.Logger LOG = LogManager.GetLogger(typeof(JCXTComm).FullName);
		public static readonly string TABLE = "JCXTComm";
		public static readonly string CN_SeqNum = "SeqNum";
		public static readonly string CN_HeadSeqNum = "HeadSeqNum";
		public static readonly string CN_Name = "Name";
		public static readonly string CN_Role = "Role";
		public static readonly string CN_ExtraCommSeqNum = "ExtraCommSeqNum";
		public static readonly string CN_Comm_Schd = "Comm_Schd";
		public static readonly string CN_OrderType = "OrderType";
		public static readonly string CN_InsertedBy = "InsertedBy";
		public static readonly string CN_InsertedDateTime = "InsertedDateTime";
		public static readonly string CN_LastChangedBy = "LastChangedBy";
		public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
		#endregion
	}		
}
