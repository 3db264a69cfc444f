/*
 * Reads and writes remarks attached to rows of other tables, stored in CMNOTES, plus the remark
 * types listed in CMRMTYPE. Static methods run SQL through the shared command from
 * Database.DbLogon and build objects with private reader constructors that map columns by
 * position, so each SELECT must keep its column order. Create inserts a row and then re-reads it
 * with Get. Update and DeleteRemark only run when the remark-editing setting allows the current
 * user. Writes swallow exceptions and report failure as false or null, while Get and GetRemarks
 * let exceptions propagate.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Utility;
using Newtonsoft.Json;
using Zenlavo.JsonModel.Converters;

#endregion

namespace Zenlavo.Core.Api.CMM
{
	[JsonObject]
	public class Remark
	{
		/// <summary>
		/// Database NoteID, zero until the remark is read from or created in the table; Equals,
		/// GetHashCode, Update and Get all key on it.
		/// </summary>
		private int _seqnum;
		private Model.Types.Date _dateCreated;
		private string _createdBy;
		private Model.Types.Date _dateEdited;
		private string _editedBy;
		private Model.Flags.ViewingRights _viewingRights;
		/// <summary>
		/// Table the remark is attached to, read from the RelatedTable column; with _relatedTableId
		/// it identifies the owning row.
		/// </summary>
		private Model.Flags.SourceDestinationTable _orderTrackingTable;
		private int _relatedTableId;
		private bool _recurring;
		private string _note;
		private string _remarkType;
		/// <summary>
		/// The Status column holds the inverse of this flag, as the reader constructor and Create
		/// both show.
		/// </summary>
		private bool _active;

		/// <summary>
		///		Default Ctor
		/// </summary>
		[JsonConstructor]
		private Remark() 
		{
			_seqnum = 0;
			// The dates stay null on a default-built instance, so DateCreated and DateEdited can
			// return null until a row is loaded.
			_dateCreated = null;
			_createdBy = "";
			_dateEdited = null;
			_editedBy = "";
			_viewingRights = Model.Flags.ViewingRights.Private;
			_orderTrackingTable = Model.Flags.SourceDestinationTable.Unknown;
			_relatedTableId = 0;
			_recurring = false;
			_note = "";
			_remarkType = "";
			_active = false;
		}

		/// <summary>
		///		Parameterized Ctor
		/// </summary>
		/// <param name="rs"></param>
		private Remark(SqlDataReader rs) : this() 
		{
			// Columns are read by ordinal, so this order must match the SELECT lists in Get and
			// GetRemarks: 0 NoteID, 6 RelatedTable, 11 Status and so on. Each read expects that
			// exact column type, and both dates arrive as strings that are parsed here.
			_seqnum = rs.GetInt32(0);
			_dateCreated = Model.Types.Date.DateFromString(rs.GetString(1));
			_createdBy = rs.GetString(2);
			_dateEdited = Model.Types.Date.DateFromString(rs.GetString(3));
			_editedBy = rs.GetString(4);
			_viewingRights = rs.GetByte(5).ConvertType(Model.Flags.ViewingRights.Private);
			_orderTrackingTable = rs.GetByte(6).ConvertType(Model.Flags.SourceDestinationTable.Unknown);
			_relatedTableId = rs.GetInt32(7);
			_recurring = rs.GetByte(8).ConvertType(false);
			_note = rs.GetString(9);
			_remarkType = rs.GetString(10);
			// Status is inverted: Create writes !active and RemarkType.List treats Status 0 as
			// active, so a stored value that converts to false gives Active true.
			_active = !rs.GetByte(11).ConvertType(true);
		}

		/// <summary>
		///		Seqnum relates to NoteID
		/// </summary>
		[JsonProperty]
		public int Seqnum
		{
			get { return _seqnum; }
			private set { _seqnum = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date DateCreated
		{
			get { return _dateCreated; }
			private set { _dateCreated = value; }
		}

		[JsonProperty]
		public string CreatedBy
		{
			get { return _createdBy; }
			private set { _createdBy = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Model.Types.Date DateEdited
		{
			get { return _dateEdited; }
			private set { _dateEdited = value; }
		}

		[JsonProperty]
		public string EditedBy
		{
			get { return _editedBy; }
			private set { _editedBy = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.ViewingRights.Private)]
		public Model.Flags.ViewingRights ViewingRights
		{
			get { return _viewingRights; }
			private set { _viewingRights = value; }
		}

        [JsonProperty]
        [JsonConverter(typeof(ZenlavoEnumConverter), Model.Flags.SourceDestinationTable.Unknown)]
        public Model.Flags.SourceDestinationTable OrderTrackingTable
		{
			get { return _orderTrackingTable; }
			private set { _orderTrackingTable = value; }
		}

		[JsonProperty]
		public int RelatedTableId
		{
			get { return _relatedTableId; }
			private set { _relatedTableId = value; }
		}

		[JsonProperty]
		public bool Recurring
		{
			get { return _recurring; }
			private set { _recurring = value; }
		}

		[JsonProperty]
		public string Note
		{
			get { return _note; }
			private set { _note = value; }
		}

		[JsonProperty]
		public string RemarkType
		{
			get { return _remarkType; }
			private set { _remarkType = value; }
		}

		[JsonProperty]
		public bool Active
		{
			get { return _active; }
			private set { _active = value; }
		}

		/// <summary>
		/// Saves the in-memory viewing rights and note over the existing row and stamps the current
		/// date and user as editor; the in-memory DateEdited and EditedBy keep their old values.
		/// Returns false without touching the database for an Unknown table, a Seqnum of zero or
		/// less, or denied editing, and also returns false on any exception.
		/// </summary>
		public bool Update()
		{
			bool retVal = false;
			try 
			{
				if (_orderTrackingTable != Model.Flags.SourceDestinationTable.Unknown && _seqnum > 0)
				{
					// AllUsers allows every user to edit. AdminOnly allows only a user with
					// CMRights. Any other setting denies the edit.
					if (Database.DbLogon.SystemConfiguration.CmmSettings.EditRemarks == Model.Flags.EditRemarks.AllUsers ||
						(Database.DbLogon.SystemConfiguration.CmmSettings.EditRemarks == Model.Flags.EditRemarks.AdminOnly && Database.DbLogon.SystemConfiguration.ZenlavoUser.CMRights))
					{
						using (SqlCommand cmd = Database.DbLogon.SqlCommand)
						{
							cmd.CommandText = "UPDATE [dbo].[CMNOTES] SET " +
												"[DateEdited]=@DateEdited," +
												"[EditedBy]=@EditedBy," +
												"[ViewingRights]=@ViewingRights," +
												"[Note]=@Note " +
												"WHERE [NoteID]=@NoteId";

							cmd.AddWithValue("@DateEdited", Model.Types.Date.Now);
							cmd.AddWithValue("@EditedBy", Database.DbLogon.Username);
							cmd.AddWithValue("@ViewingRights", (byte)_viewingRights);
							cmd.AddWithValue("@Note", SqlDbType.VarChar, 500, _note);
							cmd.AddWithValue("@NoteId", _seqnum);

							retVal = cmd.ExecuteUpdate();
						}
					}
				}
			}
			catch (Exception)
			{
				retVal = false;
			}

			return retVal;
		}

		public override string ToString()
		{
			return _note;
		}

		/// <summary>
		/// Identity rests on Seqnum alone. For example, two default-built instances both have
		/// Seqnum 0, so they compare equal even when their notes differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj != null && 
					obj is Remark && 
					((Remark)obj).Seqnum == _seqnum;
		}

		public override int GetHashCode()
		{
			// Hashes the same key that Equals compares, which keeps the two consistent in
			// hash-based collections.
			return _seqnum.GetHashCode();
		}

		/// <summary>
		/// Returns null when no row has this NoteID; database errors are not caught here.
		/// </summary>
		public static Remark Get(int seqNum)
		{
			Remark remark = null;

			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				// WITH(NOLOCK) reads without shared locks, so the row may show uncommitted changes
				// from another transaction.
				cmd.CommandText = "SELECT [NoteID]," +
									"[DateCreated]," +
									"[CreatedBy]," +
									"[DateEdited]," +
									"[EditedBy]," +
									"[ViewingRights]," +
									"[RelatedTable]," +
									"[RelatedTableID]," +
									"[Recurring]," +
									"[Note]," +
									"[RemarkType]," +
									"[Status] " +
								"FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [NoteID]=@Id";
				cmd.Parameters.AddWithValue("@Id", seqNum);

				using (SqlDataReader rs = cmd.ExecuteReader())
				{
					if (rs.Read())
					{
						remark = new Remark(rs);
					}
				}
			}

			return remark;
		}

        /// <summary>
        /// Lists every remark attached to one row of relatedTable, oldest first; seqNum here is the
        /// related row's ID, not a NoteID. An empty list means no remarks matched.
        /// </summary>
        public static List<Remark> GetRemarks(Model.Flags.SourceDestinationTable relatedTable, int seqNum)
		{
			List<Remark> remarks = new List<Remark>();
			using (SqlCommand cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT [NoteID]," +
									"[DateCreated]," +
									"[CreatedBy]," +
									"[DateEdited]," +
									"[EditedBy]," +
									"[ViewingRights]," +
									"[RelatedTable]," +
									"[RelatedTableID]," +
									"[Recurring]," +
									"[Note]," +
									"[RemarkType]," +
									"[Status] " +
								"FROM [dbo].[CMNOTES] WITH(NOLOCK) " +									
								"WHERE [RelatedTable]=@RelatedTable " +
								"AND [RelatedTableID]=@SeqNum " +
								"ORDER BY [DateCreated] ASC";
				// The enum is sent as int here but as byte in Create; both carry the flag's
				// numeric value.
				cmd.Parameters.AddWithValue("@RelatedTable", (int)relatedTable);
				cmd.Parameters.AddWithValue("@SeqNum", seqNum);

				using (SqlDataReader rs = cmd.ExecuteReader())
				{
                    while (rs.Read())
                    {
                        remarks.Add(new Remark(rs));
                    }
				}
			}

			return remarks;
		}

        /// <summary>
        /// Inserts a remark on row seqnum of orderTrackingTable, with the current user and time as
        /// both creator and editor, then returns the stored row by re-reading it with Get. Returns
        /// null without a database call when the table is Unknown, seqnum is zero or less, or
        /// remarkType or remark is blank. Also returns null on a non-positive identity or any
        /// exception.
        /// </summary>
        public static Remark Create(Model.Flags.ViewingRights viewingRights, Model.Flags.SourceDestinationTable orderTrackingTable, int seqnum, bool recurring, string remarkType, bool active, string remark)
		{
			Remark retVal = null;
			try
			{
                if (orderTrackingTable != Model.Flags.SourceDestinationTable.Unknown && seqnum > 0 && !string.IsNullOrWhiteSpace(remarkType) && !string.IsNullOrWhiteSpace(remark))
				{
					using (SqlCommand cmd = Database.DbLogon.SqlCommand)
					{
						cmd.CommandText = "INSERT INTO [dbo].[CMNOTES] " +
											"([DateCreated],[CreatedBy],[DateEdited],[EditedBy],[ViewingRights],[RelatedTable]," +
											"[RelatedTableID],[Recurring],[Note],[TimeCreated],[TimeEdited],[RemarkType],[Status]) " +
											"VALUES (" +
											"@DateCreated," +
											"@CreatedBy," +
											"@DateEdited," +
											"@EditedBy," +
											"@ViewingRights," +
											"@RelatedTable," +
											"@RelatedTableID," +
											"@Recurring," +
											"@Note," +
											"@TimeCreated," +
											"@TimeEdited," +
											"@RemarkType," +
											"@Status" +
											")";

						cmd.AddWithValue("@DateCreated", Model.Types.Date.Now);
						cmd.AddWithValue("@CreatedBy", Database.DbLogon.Username);
						cmd.AddWithValue("@DateEdited", Model.Types.Date.Now);
						cmd.AddWithValue("@EditedBy", Database.DbLogon.Username);
						cmd.AddWithValue("@ViewingRights", (byte)viewingRights);
						cmd.AddWithValue("@RelatedTable", (byte)orderTrackingTable);
						cmd.AddWithValue("@RelatedTableID", seqnum);
						cmd.AddWithValue("@Recurring", recurring);
						cmd.AddWithValue("@Note", SqlDbType.VarChar, 500, remark);
						cmd.AddWithValue("@TimeCreated", Model.Types.Time.Now);
						cmd.AddWithValue("@TimeEdited", Model.Types.Time.Now);
						cmd.AddWithValue("@RemarkType", remarkType);
						// Stored inverted to match the reader constructor, so active true writes
						// Status false.
						cmd.AddWithValue("@Status", !active);

						// Re-reading by the new identity fills in NoteID and the values as the
						// database holds them, instead of building the object from the arguments.
						int lastId = cmd.ExecuteInsertWithIdentity();
						if (lastId > 0)
						{
							retVal = Get(lastId);
						}
					}
				}
			}
			catch (Exception)
			{
				retVal = null;
			}

			return retVal;
		}

        /// <summary>
        /// Deletes by NoteID under the same permission rule as Update. Returns false when editing
        /// is denied or an exception occurs; otherwise it returns what ExecuteDelete reports. No
        /// check is made first that the note exists.
        /// </summary>
        public static bool DeleteRemark(int noteId)
        {
            bool retVal = false;
            try
            {
                if (Database.DbLogon.SystemConfiguration.CmmSettings.EditRemarks == Model.Flags.EditRemarks.AllUsers ||
                    (Database.DbLogon.SystemConfiguration.CmmSettings.EditRemarks == Model.Flags.EditRemarks.AdminOnly && Database.DbLogon.SystemConfiguration.ZenlavoUser.CMRights))
                {
                    using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[CMNOTES] WHERE [NoteID]=@NoteId";

                        cmd.AddWithValue("@NoteId", noteId);

                        retVal = cmd.ExecuteDelete();
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;
        }
	}

	/// <summary>
	/// Lookup entry from CMRMTYPE; its properties have no setters, so it is read-only once built.
	/// </summary>
	[JsonObject]
	public class RemarkType
	{
		private int _seqnum;
		private bool _active;
		private string _value;

		[JsonConstructor]
		private RemarkType()
		{
			_seqnum = 0;
			_active = false;
			_value = "";
		}

		private RemarkType(SqlDataReader rs) : this()
		{
			_seqnum = rs.GetInt32(0);
			// Status is inverted as in Remark, which fits List filtering on Status=0 for active
			// types.
			_active = !rs.GetByte(1).ConvertType(true);
			_value = rs.GetString(2);
		}

		[JsonProperty]
		public int Seqnum
		{
			get { return _seqnum; }
		}

		[JsonProperty]
		public bool Active
		{
			get { return _active; }
		}

		[JsonProperty]
		public string Value
		{
			get { return _value; }
		}

		public override string ToString()
		{
			return _value;
		}

		public override bool Equals(object obj)
		{
			return obj != null &&
					obj is RemarkType &&
					((RemarkType)obj).Seqnum == _seqnum;
		}

		public override int GetHashCode()
		{
			return _seqnum.GetHashCode();
		}

		/// <summary>
		/// Builds the query from constant fragments. With activeOnly it adds WHERE [Status]=0
		/// before ORDER BY; otherwise every type is listed alphabetically. Any exception yields an
		/// empty list, so a failure looks the same as having no types.
		/// </summary>
		public static List<RemarkType> List(bool activeOnly)
		{
			List<RemarkType> list = new List<RemarkType>();
			try
			{
				using (SqlCommand cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT [TypeID],[Status],[RemarkType] FROM [dbo].[CMRMTYPE] WITH(NOLOCK)";

					if (activeOnly)
					{
						cmd.CommandText += " WHERE [Status]=0 ";
					}

					cmd.CommandText += " ORDER BY [RemarkType] ASC";

					using (SqlDataReader rs = cmd.ExecuteReader())
					{
						while (rs.Read())
						{
							list.Add(new RemarkType(rs));
						}
					}
				}
			}
			catch (Exception)
			{
				list = new List<RemarkType>();
			}

			return list;
		}
	}
}
