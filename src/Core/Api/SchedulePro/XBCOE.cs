/*
 * Holds one row of the XBCOE table (an invoice number, a line number, a set of line flags, and
 * action, next-action and follow-up fields) and moves it between SQL Server and JSON. A record is
 * built in one of three ways: from a job id, which looks up the job's invoice number and type
 * through XJOBHDR and Header; from a reader row produced by List; or by Newtonsoft through the
 * private parameterless constructor. Save inserts when Id is 0 or less and stores the new identity
 * in Id, so a later Save on the same object updates that row instead. Equality and hashing use Id
 * alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.JsonModel.Converters;
using Zenlavo.Utility;

namespace Zenlavo.Core.Api.SchedulePro
{
	[JsonObject]
	public class XBCOE
	{
		#region Private Members

		/// <summary>
		/// Database RecordID. A value of 0 or less marks the record as not yet stored, and Save
		/// then inserts instead of updating.
		/// </summary>
		int _id;
		string _invoiceNumber;
		InvoiceType _invoiceType;
		int _lineNumber;
		bool _newOrder;
		bool _orderVoided;
		bool _lineDeleted;
		bool _lineEdit;
		bool _lineEditQty;
		bool _lineAdded;
		bool _lineEditStatus;
		string _lastAction;
		bool _switch1;
		byte _recordType;
		int _relatedJobId;
		/// <summary>
		/// Null until read from the database. Save's insert does not write this value or the
		/// creation time; it stamps the current date and time instead.
		/// </summary>
		Date _dateCreated;
		Time _timeCreated;
		string _actionBy;
		/// <summary>
		/// _actionDate, _nextActionDate and _followUpActionDate may be null. Save writes a null
		/// date as an empty string.
		/// </summary>
		Date _actionDate;
		string _action;
		string _nextActionBy;
		Date _nextActionDate;
		string _nextAction;
		string _followUpActionBy;
		Date _followUpActionDate;
		string _followUpAction;
		string _note;

		#endregion

		#region Constructors

		/// <summary>
		/// Gives every field a non-null default (empty strings, false, 0, OriginalInvoice), except
		/// the four dates and the time, which stay null. The other constructors chain here, so any
		/// column they leave unset keeps these values.
		/// </summary>
		[JsonConstructor]
		private XBCOE()
		{
			_id = 0;
			_invoiceNumber = "";
			_invoiceType = InvoiceType.OriginalInvoice;
			_lineNumber = 0;
			_newOrder = false;
			_orderVoided = false;
			_lineDeleted = false;
			_lineEdit = false;
			_lineEditQty = false;
			_lineAdded = false;
			_lineEditStatus = false;
			_lastAction = "";
			_switch1 = false;
			_recordType = 0;
			_relatedJobId = 0;
			_dateCreated = null;
			_timeCreated = null;
			_actionBy = "";
			_actionDate = null;
			_action = "";
			_nextActionBy = "";
			_nextActionDate = null;
			_nextAction = "";
			_followUpActionBy = "";
			_followUpActionDate = null;
			_followUpAction = "";
			_note = "";
		}

		/// <summary>
		/// Starts a new, unsaved event for a job's line, taking the invoice number and type from
		/// XJOBHDR joined to Header on Inv_Num. If the job has no row, nothing is set, and the
		/// record keeps an empty invoice number, RelatedJobId 0 and LineNumber 0 rather than the
		/// values passed in. Database errors are not caught here and reach the caller.
		/// </summary>
		public XBCOE(int jobId, int lineNumber) : this()
		{
			using (var cmd = Database.DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT X.[Inv_Num],H.[Inv_Type] FROM [dbo].[XJOBHDR] X WITH(NOLOCK) JOIN [dbo].[Header] H WITH(NOLOCK) ON X.[Inv_Num]=H.[Inv_Num] WHERE X.[JobID]=@JobId";
				cmd.Parameters.AddWithValue("@JobId", jobId);
				using (var rs = cmd.ExecuteReader())
				{
					// Only the first row is used if the join returns more than one.
					if (rs.Read())
					{
						_invoiceNumber = rs.GetString(0).Trim();
						_invoiceType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(1));
						_relatedJobId = jobId;
						_lineNumber = lineNumber;
					}
				}
			}
		}

		/// <summary>
		/// Maps one row of List's SELECT by position, from RecordID at index 0 to Note at 26, so
		/// the two column orders must change together. Each flag column is read as a byte and
		/// converted to bool with false as the fallback, and the text columns are trimmed.
		/// </summary>
		private XBCOE(SqlDataReader rs) : this()
		{
			_id = rs.GetInt32(0);
			_invoiceNumber = rs.GetString(1).Trim();
			_invoiceType = InvoiceTypeMethods.GetInvoiceType(rs.GetString(2));
			_lineNumber = rs.GetInt32(3);
			_newOrder = Utilities.ConvertType<bool>(rs.GetByte(4), false);
			_orderVoided = Utilities.ConvertType<bool>(rs.GetByte(5), false);
			_lineDeleted = Utilities.ConvertType<bool>(rs.GetByte(6), false);
			_lineEdit = Utilities.ConvertType<bool>(rs.GetByte(7), false);
			_lineEditQty = Utilities.ConvertType<bool>(rs.GetByte(8), false);
			_lineAdded = Utilities.ConvertType<bool>(rs.GetByte(9), false);
			_lineEditStatus = Utilities.ConvertType<bool>(rs.GetByte(10), false);
			_lastAction = rs.GetString(11).Trim();
			_switch1 = Utilities.ConvertType<bool>(rs.GetByte(12), false);
			_recordType = rs.GetByte(13);
			_relatedJobId = rs.GetInt32(14);
			_dateCreated = Date.DateFromString(rs.GetString(15));
			_timeCreated = Time.TimeOrNullFromDatabase(rs.GetString(16), false);
			_actionBy = rs.GetString(17).Trim();
			_actionDate = Date.DateFromString(rs.GetString(18));
			_action = rs.GetString(19).Trim();
			_nextActionBy = rs.GetString(20).Trim();
			_nextActionDate = Date.DateFromString(rs.GetString(21));
			_nextAction = rs.GetString(22).Trim();
			_followUpActionBy = rs.GetString(23).Trim();
			_followUpActionDate = Date.DateFromString(rs.GetString(24));
			_followUpAction = rs.GetString(25).Trim();
			_note = rs.GetString(26).Trim();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Has a public setter, so assigning a positive Id makes the next Save update that RecordID
		/// instead of inserting.
		/// </summary>
		[JsonProperty]
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		[JsonProperty]
		public string InvoiceNumber
		{
			get { return _invoiceNumber; }
			set { _invoiceNumber = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoEnumConverter), InvoiceType.OriginalInvoice)]
		public InvoiceType InvoiceType
		{
			get { return _invoiceType; }
			private set
			{
				try
				{
					_invoiceType = value;
				}
				catch (Exception)
				{
					_invoiceType = InvoiceType.OriginalInvoice;
				}
			}
		}

		[JsonProperty]
		public int LineNumber
		{
			get { return _lineNumber; }
			set { _lineNumber = value; }
		}

		[JsonProperty]
		public bool NewOrder
		{
			get { return _newOrder; }
			set { _newOrder = value; }
		}

		[JsonProperty]
		public bool OrderVoided
		{
			get { return _orderVoided; }
			set { _orderVoided = value; }
		}

		[JsonProperty]
		public bool LineDeleted
		{
			get { return _lineDeleted; }
			set { _lineDeleted = value; }
		}

		[JsonProperty]
		public bool LineEdit
		{
			get { return _lineEdit; }
			set { _lineEdit = value; }
		}

		[JsonProperty]
		public bool LineEditQuantity
		{
			get { return _lineEditQty; }
			set { _lineEditQty = value; }
		}

		[JsonProperty]
		public bool LineAdded
		{
			get { return _lineAdded; }
			set { _lineAdded = value; }
		}

		[JsonProperty]
		public bool LineEditStatus
		{
			get { return _lineEditStatus; }
			set { _lineEditStatus = value; }
		}

		[JsonProperty]
		public string LastAction
		{
			get { return _lastAction; }
			set { _lastAction = value; }
		}

		[JsonProperty]
		public bool Switch1
		{
			get { return _switch1; }
			set { _switch1 = value; }
		}

		[JsonProperty]
		public byte RecordType
		{
			get { return _recordType; }
			set { _recordType = value; }
		}

		[JsonProperty]
		public int RelatedJobId
		{
			get { return _relatedJobId; }
			set { _relatedJobId = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date DateCreated
		{
			get { return _dateCreated; }
			set { _dateCreated = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoTimeConverter))]
		public Time TimeCreated
		{
			get { return _timeCreated; }
			set { _timeCreated = value; }
		}

		[JsonProperty]
		public string ActionBy
		{
			get { return _actionBy; }
			set { _actionBy = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date ActionDate
		{
			get { return _actionDate; }
			set { _actionDate = value; }
		}

		[JsonProperty]
		public string Action
		{
			get { return _action; }
			set { _action = value; }
		}

		[JsonProperty]
		public string NextActionBy
		{
			get { return _nextActionBy; }
			set { _nextActionBy = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date NextActionDate
		{
			get { return _nextActionDate; }
			set { _nextActionDate = value; }
		}

		[JsonProperty]
		public string NextAction
		{
			get { return _nextAction; }
			set { _nextAction = value; }
		}

		[JsonProperty]
		public string FollowUpActionBy
		{
			get { return _followUpActionBy; }
			set { _followUpActionBy = value; }
		}

		[JsonProperty]
		[JsonConverter(typeof(ZenlavoDateConverter))]
		public Date FollowUpActionDate
		{
			get { return _followUpActionDate; }
			set { _followUpActionDate = value; }
		}

		[JsonProperty]
		public string FollowUpAction
		{
			get { return _followUpAction; }
			set { _followUpAction = value; }
		}

		[JsonProperty]
		public string Note
		{
			get { return _note; }
			set { _note = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Chooses the statement by Id: above 0 it runs an UPDATE keyed on RecordID, otherwise an
		/// INSERT whose new identity goes into Id. The UPDATE leaves the invoice type, every flag
		/// column except Switch1, RecordType, RelatedJobID and the creation stamp unchanged in the
		/// table. Any exception is swallowed and gives false.
		/// </summary>
		public bool Save()
		{
			var rval = false;

			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					if (_id > 0)
					{
						//UPDATE
						cmd.CommandText = "UPDATE [dbo].[XBCOE] SET [Inv_Num]=@InvNum,[Line_Num]=@LineNum,[LastAction]=@LastAction,[Switch1]=@Switch1,[ActionBy]=@ActionBy,[ActionDate]=@ActionDate,[Action]=@Action,[NextActionBy]=@NextActionBy,[NextActionDate]=@NextActionDate,[NextAction]=@NextAction,[FollowUpActionBy]=@FollowUpActionBy,[FollowUpActionDate]=@FollowUpActionDate,[FollowUpAction]=@FollowUpAction,[Note]=@Note WHERE [RecordID]=@Id";
						cmd.Parameters.AddWithValue("@InvNum", _invoiceNumber);
						cmd.Parameters.AddWithValue("@LineNum", _lineNumber);
						cmd.Parameters.AddWithValue("@LastAction", "");
						cmd.Parameters.AddWithValue("@Switch1", _switch1);
						cmd.Parameters.AddWithValue("@ActionBy", _actionBy);
						// A null date is written as an empty string, not as SQL NULL; the same
						// holds for the other two dates here and in the insert.
						cmd.Parameters.AddWithValue("@ActionDate", (_actionDate == null ? "" : _actionDate.ToString()));
						cmd.Parameters.AddWithValue("@Action", _action);
						cmd.Parameters.AddWithValue("@NextActionBy", _nextActionBy);
						cmd.Parameters.AddWithValue("@NextActionDate", (_nextActionDate == null ? "" : _nextActionDate.ToString()));
						cmd.Parameters.AddWithValue("@NextAction", _nextAction);
						cmd.Parameters.AddWithValue("@FollowUpActionBy", _followUpActionBy);
						cmd.Parameters.AddWithValue("@FollowUpActionDate", (_followUpActionDate == null ? "" : _followUpActionDate.ToString()));
						cmd.Parameters.AddWithValue("@FollowUpAction", _followUpAction);
						cmd.Parameters.AddWithValue("@Note", _note);
						cmd.Parameters.AddWithValue("@Id", _id);

						rval = SqlHelper.ExecuteUpdate(cmd);
					}
					else
					{
						//INSERT
						cmd.CommandText = "INSERT INTO [dbo].[XBCOE] ([Inv_Num],[Inv_Type],[Line_Num],[NewOrder],[OrderVoided],[LineDeleted],[LineEdit],[LineEditQty],[LineAdded],[Unused],[LineEditStatus],[LastAction],[Switch1],[RecordType],[RelatedJobID],[DateCreated],[TimeCreated],[ActionBy],[ActionDate],[Action],[NextActionBy],[NextActionDate],[NextAction],[FollowUpActionBy],[FollowUpActionDate],[FollowUpAction],[Note]) VALUES(@InvNum,@InvType,@LineNum,@NewOrder,@OrderVoided,@LineDeleted,@LineEdit,@LineEditQty,@LineAdded,@Unused,@LineEditStatus,@LastAction,@Switch1,@RecordType,@RelatedJobId,@DateCreated,@TimeCreated,@ActionBy,@ActionDate,@Action,@NextActionBy,@NextActionDate,@NextAction,@FollowUpActionBy,@FollowUpActionDate,@FollowUpAction,@Note";
						cmd.Parameters.AddWithValue("@InvNum", _invoiceNumber);
						cmd.Parameters.AddWithValue("@InvType", InvoiceTypeMethods.GetInvoiceTypeString(_invoiceType));
						cmd.Parameters.AddWithValue("@LineNum", _lineNumber);
						cmd.Parameters.AddWithValue("@NewOrder", _newOrder);
						cmd.Parameters.AddWithValue("@OrderVoided", _orderVoided);
						cmd.Parameters.AddWithValue("@LineDeleted", _lineDeleted);
						cmd.Parameters.AddWithValue("@LineEdit", _lineEdit);
						cmd.Parameters.AddWithValue("@LineEditQty", _lineEditQty);
						cmd.Parameters.AddWithValue("@LineAdded", _lineAdded);
						cmd.Parameters.AddWithValue("@Unused", "");
						cmd.Parameters.AddWithValue("@LineEditStatus", _lineEditStatus);
						cmd.Parameters.AddWithValue("@LastAction", _lastAction);
						cmd.Parameters.AddWithValue("@Switch1", _switch1);
						cmd.Parameters.AddWithValue("@RecordType", _recordType);
						cmd.Parameters.AddWithValue("@RelatedJobId", _relatedJobId);
						// The creation stamp is the moment of the insert; the object's own
						// DateCreated and TimeCreated are not written.
						cmd.Parameters.AddWithValue("@DateCreated", Date.Now.ToString());
						cmd.Parameters.AddWithValue("@TimeCreated", Time.Now.ToString());
						cmd.Parameters.AddWithValue("@ActionBy", _actionBy);
						cmd.Parameters.AddWithValue("@ActionDate", (_actionDate == null ? "" : _actionDate.ToString()));
						cmd.Parameters.AddWithValue("@Action", _action);
						cmd.Parameters.AddWithValue("@NextActionBy", _nextActionBy);
						cmd.Parameters.AddWithValue("@NextActionDate", (_nextActionDate == null ? "" : _nextActionDate.ToString()));
						cmd.Parameters.AddWithValue("@NextAction", _nextAction);
						cmd.Parameters.AddWithValue("@FollowUpActionBy", _followUpActionBy);
						cmd.Parameters.AddWithValue("@FollowUpActionDate", (_followUpActionDate == null ? "" : _followUpActionDate.ToString()));
						cmd.Parameters.AddWithValue("@FollowUpAction", _followUpAction);
						cmd.Parameters.AddWithValue("@Note", _note);

						// A returned identity of 0 or less leaves the object unsaved and makes
						// Save return false.
						_id = SqlHelper.ExecuteInsertWithIdentity(cmd);
						rval = (_id > 0);
					}
				}
			}
			catch (Exception)
			{
				// If the insert throws, Id keeps its earlier value, so the object still counts as
				// unsaved and a retry inserts again.
				rval = false;
			}

			return rval;
		}

		public override string ToString()
		{
			return _id.ToString();
		}

		/// <summary>
		/// Equal when Id matches, so any two unsaved records (both Id 0) compare equal and share a
		/// hash code. Id changes on the first successful insert, which also changes the hash of an
		/// object already held in a set or dictionary.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null && obj is XBCOE) return (((XBCOE) obj).Id==_id);
			return false;
		}

		public override int GetHashCode()
		{
			return _id.GetHashCode();
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Returns every event for one invoice line, or for the whole invoice when no line number is
		/// given. The invoice number is compared as passed, with no trimming. No match and any error both give an empty list, so the two cannot be told
		/// apart.
		/// </summary>
		public static List<XBCOE> List(string invoiceNumber, int? lineNumber = null)
		{
			List<XBCOE> xbcoeList = new List<XBCOE>();

			try
			{
				using (var cmd = Database.DbLogon.SqlCommand)
				{
					cmd.CommandText = "SELECT [RecordID],[Inv_Num],[Inv_Type],[Line_Num],[NewOrder],[OrderVoided],[LineDeleted],[LineEdit],[LineEditQty],[LineAdded],[LineEditStatus],[LastAction],[Switch1],[RecordType],[RelatedJobID],[DateCreated],[TimeCreated],[ActionBy],[ActionDate],[Action],[NextActionBy],[NextActionDate],[NextAction],[FollowUpActionBy],[FollowUpActionDate],[FollowUpAction],[Note] FROM [dbo].[XBCOE] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum";
					cmd.Parameters.AddWithValue("@InvNum", invoiceNumber);
					// Only null widens the query to the whole invoice; a line number of 0 still
					// filters on Line_Num = 0.
					if (lineNumber.HasValue)
					{
						cmd.CommandText += " AND [Line_Num]=@LineNum";
						cmd.Parameters.AddWithValue("@LineNum", lineNumber.Value);
					}

					// Each row becomes an XBCOE through the positional reader constructor.
					using (var rs = cmd.ExecuteReader())
						while (rs.Read()) xbcoeList.Add(new XBCOE(rs));
				}
			}
			catch (Exception)
			{
				// A fresh list replaces any rows already read before the failure.
				xbcoeList = new List<XBCOE>();
			}

			return xbcoeList;
		}

		#endregion
	}
}
