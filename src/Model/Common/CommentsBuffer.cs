/*
 * Loads, edits and stores one rich-text note row in the Comments table. Each row is keyed by a
 * file code, a record number supplied by an ICommentRecSeqnumProvider, and an additional-info tag
 * derived from the comment type. An instance holds the working RTF text plus a backing copy of the
 * last value read or written, and Save compares the two to choose insert, update, delete or
 * nothing. Only the public constructor that takes just a comment type and a provider, and Refresh,
 * call Init to query the row; the other constructors fill fields from their arguments. Static
 * helpers bulk-load notes for many providers, read or upsert notes directly by file code, look up
 * a row's SeqNum and copy a note between records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    public class CommentsBuffer : IModel, Interfaces.IComments
    {
        #region Static
        /// <summary>
        /// Shared by Init, Insert, Update and Delete to log caught exceptions; the static readers
        /// below swallow errors without logging.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(CommentsBuffer).FullName);
        #endregion

        #region IModel
        /// <summary>
        /// Baseline state for the chaining constructors: SeqNum 0 marks the note as not stored, and
        /// both buffers are blank, so Save on an untouched instance takes no branch and returns
        /// null.
        /// </summary>
        private CommentsBuffer()
		{
			SeqNum = 0;

			IsGlobalComment = false;
			CommentType = CommentType.Unkown;
			FileCode = FileCode.Unknown;

			AdditionalInfo = "";
			_rtfBuffer = "";
			_rtfBufferBacking = "";

			Provider = null;
		}

		/// <summary>
		/// Type, global flag, file code and tag must all be set before Init, because Init reads
		/// every one of them together with Provider to build its query.
		/// </summary>
		public CommentsBuffer(CommentType commentType, ICommentRecSeqnumProvider provider) : this()
		{
			CommentType = commentType;
			IsGlobalComment = FileCodeHelper.IsGlobalComment(commentType);
			FileCode = FileCodeHelper.GetFor(commentType);
			AdditionalInfo = GetAdditionalInfo(commentType);

			Provider = provider;

			Init();
		}

		/// <summary>
		/// SeqNum is reset to 0, so the copy counts as unstored even when the source row exists; if
		/// the copied text is non-empty, Save inserts a new row under the new provider's record
		/// number.
		/// </summary>
		public CommentsBuffer(CommentsBuffer comment, ICommentRecSeqnumProvider provider) : this()
		{
			SeqNum = 0;

			Provider = provider;
			CommentType = comment.CommentType;
			FileCode = comment.FileCode;
			AdditionalInfo = comment.AdditionalInfo;
			_rtfBuffer = comment.Rtf;
			_rtfBufferBacking = comment._rtfBufferBacking;
		}

		/// <summary>
		/// Runs the copy constructor first, then recomputes the file code and global flag from the
		/// new type; AdditionalInfo is still taken from the source comment rather than from
		/// GetAdditionalInfo(commentType).
		/// </summary>
		public CommentsBuffer(CommentType commentType, CommentsBuffer comment, ICommentRecSeqnumProvider provider) : this(comment, provider)
		{
			SeqNum = 0;

			Provider = provider;
			CommentType = commentType;
			IsGlobalComment = FileCodeHelper.IsGlobalComment(commentType);
			FileCode = FileCodeHelper.GetFor(commentType);
			AdditionalInfo = comment.AdditionalInfo;
			_rtfBuffer = comment.Rtf;
			_rtfBufferBacking = comment._rtfBufferBacking;
		}

		/// <summary>
		/// Used by BulkFecth and GetNotes for rows already read. It does not chain to the private
		/// default constructor, so it sets every property itself. Setting text and backing to the
		/// same value makes Save see no pending change.
		/// </summary>
		private CommentsBuffer(CommentType commentType, ICommentRecSeqnumProvider provider, int seqnum, string commentRtf)
		{
			SeqNum = seqnum;

			Provider = provider;
			CommentType = commentType;
			IsGlobalComment = FileCodeHelper.IsGlobalComment(commentType);
			FileCode = FileCodeHelper.GetFor(commentType);
			AdditionalInfo = GetAdditionalInfo(commentType);
			_rtfBuffer = _rtfBufferBacking = commentRtf;
		}

		// This ctor should not be used except when the consumer already has ALL the data.
		// This ctor does not initialize or query the database
		public CommentsBuffer(CommentType commentType, ICommentRecSeqnumProvider provider, string inAdditionalInfo) : this()
		{
			CommentType = commentType;
			IsGlobalComment = FileCodeHelper.IsGlobalComment(commentType);
			FileCode = FileCodeHelper.GetFor(commentType);
			// The tag is taken as given rather than derived, and SeqNum stays 0 with blank
			// buffers, so setting Rtf and calling Save inserts a row under this tag.
			AdditionalInfo = inAdditionalInfo;

			Provider = provider;
		}

        /// <summary>
        /// Reads the first row matching file code, record number and tag into SeqNum and both
        /// buffers, or leaves SeqNum 0 and blank buffers when nothing matches. When neither
        /// condition holds, no query runs and the fields keep their current values.
        /// </summary>
        private void Init()
        {
            // loadSavedRecord covers a provider whose record is already saved. loadRecordZero
            // covers record number 0, which is what global comment types use, because the query
            // sends 0 for them anyway, and what GlobalCommentSeqnumProvider asks for (the
            // standard picking-ticket note).
            // Anything else stays blank, for example a quote that has not been saved yet.
            var loadSavedRecord = FileCode != FileCode.Unknown && Provider != null && Provider.CommentRecordSeqNum > 0;
            var loadRecordZero = FileCode != FileCode.Unknown && Provider != null && Provider.CommentRecordSeqNum == 0 && (IsGlobalComment || Provider is GlobalCommentSeqnumProvider);
            if (loadSavedRecord || loadRecordZero)
            {
                // comment from file
                try
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT [SeqNum],[CommentBuffer] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum AND [AddlInfo]=@AddlInfo";
                        SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(FileCode));
                        // Global types always look up record 0 whatever the provider reports;
                        // Insert uses the same expression, so a saved global note is found again
                        // here.
                        SqlHelper.AddWithValue(cmd, "@RecSeqNum", IsGlobalComment ? 0 : Provider.CommentRecordSeqNum);
                        SqlHelper.AddWithValue(cmd, "@AddlInfo", AdditionalInfo);
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Only the first returned row is used; any further rows with the same
                            // key are ignored.
                            if (reader.Read())
                            {
                                // comment already exists
                                SeqNum = reader.GetInt32(0);
                                _rtfBuffer = _rtfBufferBacking = reader.GetString(1);
                            }
                            else
                            {
                                // no comment found, this should just happen when the user hits the edit button.
                                // however, CommentBuffer objects are always created when the user enters edit-mode
                                // also when the user wants to add a comment to a joinjacket
                                SeqNum = 0;
                                _rtfBuffer = _rtfBufferBacking = "";
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
                    // On a database error the instance is reset to an unstored blank note, so a
                    // later Save with text attempts an Insert rather than an Update.
                    SeqNum = 0;
                    _rtfBuffer = _rtfBufferBacking = "";
                }
            }
            // else "Blank" (can happen in Quote tab when quote isn't saved yet)
        }

        /// <summary>
        /// Identity of the stored row; any value above 0 means stored. It is set by Init, Insert
        /// and the row-building constructor, and cleared by Delete.
        /// </summary>
        public int SeqNum { get; internal set; }

        private bool IsGlobalComment { get; set; }

        public CommentType CommentType { get; private set; }

        public FileCode FileCode { get; private set; }

		public string AdditionalInfo { get; private set; }
 
		public ICommentRecSeqnumProvider Provider { get; private set; }

        /// <summary>
        /// Drives Save: a positive SeqNum leads to update or delete, otherwise to insert.
        /// </summary>
        public bool ExistsInDatabase => SeqNum > 0;

        public bool IsInsert => !ExistsInDatabase;

        #region Comments

        /// <summary>
        /// Working text edited through Rtf and Html; it is what Insert and Update write.
        /// </summary>
        private string _rtfBuffer;

        /// <summary>
        /// Last text read from or written to the database. Insert and Update copy the working text
        /// here only after success, so a failed save still shows a pending change.
        /// </summary>
        private string _rtfBufferBacking;

        public string Rtf
		{
			get => _rtfBuffer;
		    // Null is stored as "", so assigning null to a stored note makes the next Save delete
		    // the row.
		    set => _rtfBuffer = value ?? "";
		}

		public string Html
		{
			get => RtfHelper.RtfToHtml(_rtfBuffer);
		    // The value goes straight to HtmlToRtf; the null-to-empty rule of the Rtf setter is
		    // not applied here.
		    set => _rtfBuffer = RtfHelper.HtmlToRtf(value);
		}

		/// <summary>
		/// Converted from the current working RTF on every read, then trimmed.
		/// </summary>
		public string Text => RtfHelper.RtfToText(_rtfBuffer).Trim();

        #endregion

        /// <summary>
        /// Requires a known file code. Creation and last-edit columns receive the same date, time
        /// and user name. For a non-global type the record number comes from Provider, so a null
        /// Provider raises an exception that the catch reports as a failed insert.
        /// </summary>
        private OperationResponseList Insert(bool skipValidation = false)
        {
            var response = new OperationResponseList(ModelOperation.Insert, skipValidation, this);
            if (FileCode != FileCode.Unknown)
            {
                try
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
						var date = Date.Now;
						var time = Time.Now;

						cmd.CommandText = "INSERT INTO [dbo].[Comments] ([CommentBuffer],[FileCode],[Control],[CreateDate],[CreateTime],[CreatorName],[LastEditDate],[LastEditTime],[LastEditorName],[RecSeqNum],[AddlInfo]) VALUES (@Comment,@Code,@Control,@Date,@Time,@Name,@Date,@Time,@Name,@RecSeqNum,@AddlInfo)";
						SqlHelper.AddWithValue(cmd, "@Comment", _rtfBuffer);
						SqlHelper.AddWithValue(cmd, "@Code", FileCodeHelper.ToFileCodeString(FileCode));
						SqlHelper.AddWithValue(cmd, "@Control", "");
                        SqlHelper.AddWithValue(cmd, "@Date", date);
                        SqlHelper.AddWithValue(cmd, "@Time", time);
                        SqlHelper.AddWithValue(cmd, "@Name", DbLogon.Username);
                        SqlHelper.AddWithValue(cmd, "@RecSeqNum", IsGlobalComment ? 0 : Provider.CommentRecordSeqNum);
                        SqlHelper.AddWithValue(cmd, "@AddlInfo", AdditionalInfo);

                        // The new identity becomes SeqNum; a value of 0 or less is reported as an
                        // error, and ExistsInDatabase then stays false, so the next Save tries
                        // Insert again.
                        SeqNum = SqlHelper.ExecuteInsertWithIdentity(cmd);

						if (SeqNum <= 0)
                        {
							response.AddResult("Insert", "Error adding attachment");
						}

						if (!response.IsError)
						{
							_rtfBufferBacking = _rtfBuffer;
						}
					}
                }
				catch (Exception e)
				{
					LOG.Error(e);
					response.AddResult("Insert", e);
				}
			}
            else
            {
                response.AddResult("Insert", "Unkown file code");
            }

			return response;
        }

        private OperationResponseList Update(bool skipValidation = false)
        {
            // Needs both a known file code and a stored SeqNum. Only the text and last-edit
            // columns change, and the row is located by SeqNum alone.
            var response = new OperationResponseList(ModelOperation.Update, skipValidation, this);
            if ((FileCode != FileCode.Unknown) && (SeqNum > 0))
            {
                try
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
						var date = Date.Now;
						var time = Time.Now;

						if (SeqNum > 0)
						{
							cmd.CommandText = "UPDATE [dbo].[Comments] SET [CommentBuffer]=@Comment,[LastEditorName]=@Name,[LastEditDate]=@Date,[LastEditTime]=@Time WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@Comment", _rtfBuffer);
							SqlHelper.AddWithValue(cmd, "@Name", DbLogon.Username);
							SqlHelper.AddWithValue(cmd, "@Date", date);
							SqlHelper.AddWithValue(cmd, "@Time", time);
							SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

							if (!SqlHelper.ExecuteUpdate(cmd))
							{
								response.AddResult("Update", "Error updating attachment");
							}

							if (!response.IsError)
							{
								_rtfBufferBacking = _rtfBuffer;
							}
						}
					}
                }
				catch (Exception e)
				{
					LOG.Error(e);
					response.AddResult("Update", e);
				}
			}
			else if (SeqNum <= 0)
			{
				response.AddResult("Update", "No attachment identity");
			}
			else
			{
				response.AddResult("Update", "Error updating attachment");
			}

			return response;
        }

		/// <summary>
		/// Decision table, for example: stored with text cleared leads to Delete; stored with
		/// changed text leads to Update; stored and unchanged returns null; unstored with text
		/// leads to Insert; unstored and blank returns null. Callers must therefore accept a null
		/// response.
		/// </summary>
		public OperationResponseList Save(bool skipValidation = false)
		{
			OperationResponseList response = null;
			if (ExistsInDatabase)
			{
				if (_rtfBuffer == "")
				{
					response = Delete(skipValidation);
				}
				else if (_rtfBuffer != _rtfBufferBacking)
				{
					response = Update(skipValidation);
				}
			}
			else
			{
				if (_rtfBuffer != "")
				{
					response = Insert(skipValidation);
				}
			}

			return response;
		}

        public OperationResponseList Delete(bool skipValidation = false)
        {
            // With an Unknown file code or SeqNum 0, no statement runs and no result is added
            // here.
            var response = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            if ((FileCode != FileCode.Unknown) && (SeqNum > 0))
            {
                try
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "DELETE FROM [dbo].[Comments] WHERE [SeqNum]=@SeqNum";
                        SqlHelper.AddWithValue(cmd, "@SeqNum", SeqNum);

                        if (!SqlHelper.ExecuteUpdate(cmd))
                        {
							response.AddResult("Delete", "failed to delete attachment");
                        }
                    }
                }
                catch (Exception e)
                {
                    LOG.Error(e);
					response.AddResult("Delete", e);
				}
			}

            // On success the instance becomes a blank, unstored note, so calling Save again right
            // away with empty text does nothing.
            if(!response.IsError)
            {
                SeqNum = 0;
                _rtfBuffer = "";
                _rtfBufferBacking = "";
                // Provider is kept, so a later Save can insert the note again for the same record.
                // The instance is left as a blank, unstored note.
			}

			return response;
        }

		/// <summary>
		/// Re-reads only stored notes. It returns true whenever Init ran, even if the row is gone;
		/// in that case Init resets SeqNum to 0 and blanks the text.
		/// </summary>
		public bool Refresh()
		{
			bool results;

			if (SeqNum > 0)
			{
				Init();

				results = true;
			}
			else
			{
				results = false;
			}

			return results;
		}

        #endregion

        #region Misc

        public override string ToString() => SeqNum.ToString();

        /// <summary>
        /// Only based on SeqNums
        /// </summary>
        public override bool Equals(object obj)
		{
            // Any two unstored instances (SeqNum 0) compare equal. SeqNum changes on Insert and
            // Delete, and the hash code changes with it.
            return (obj is CommentsBuffer comment) && (comment.SeqNum == this.SeqNum);
        }

        /// <summary>
        /// Only based on SeqNums
        /// </summary>
        public override int GetHashCode() => SeqNum.GetHashCode();

        /// <summary>
        /// Maps a comment type to the AddlInfo tag that lets one record carry several notes under
        /// the same file code. For example, OrderCustomNote gives "IC" and BidProStandardNote gives
        /// "BS"; types not listed, including Unkown, fall to "".
        /// </summary>
        private static string GetAdditionalInfo(CommentType commentType)
		{
			var results = "";

			switch (commentType)
			{
				case CommentType.OrderInternalNote:
				case CommentType.OverageInternalNote:
				results = "";
				break;

				case CommentType.OrderCustomNote:
				case CommentType.OverageCustomNote:
				results = "IC";
				break;

				case CommentType.OrderWorkOrderCustomNote:
				results = "PWOC";
				break;

				case CommentType.PickingTicketCustomNote:
				results = "P";
				break;

				case CommentType.OrderLineInternalNote:
				results = "I";
				break;

				case CommentType.OrderLineCustomNote:
				results = "";
				break;

				case CommentType.OrderWorkOrderLineNote:
				results = "";
				break;

				case CommentType.QuoteInternalNote:
				results = "";
				break;

				case CommentType.QuoteCustomNote:
				results = "IC";
				break;

				case CommentType.QuoteWorkOrderCustomNote:
				results = "PWOC";
				break;

				case CommentType.QuoteLineInternalNote:
				results = "I";
				break;

				case CommentType.QuoteLineCustomNote:
				results = "";
				break;

				case CommentType.QuoteWorkOrderLineNote:
				results = "";
				break;

				case CommentType.ClaimInternalNote:
				results = "";
				break;

				case CommentType.ClaimCustomNote:
				results = "IC";
				break;

				case CommentType.ClaimWorkOrderCustomNote:
				results = "PWOC";
				break;

				case CommentType.ClaimLineInternalNote:
				results = "I";
				break;

				case CommentType.ClaimLineCustomNote:
				results = "";
				break;

				case CommentType.ClaimWorkOrderLineNote:
				results = "";
				break;

				case CommentType.ProductServiceNote:
				results = "";
				break;

				case CommentType.RollInventoryNote:
				results = "";
				break;

				case CommentType.ItemInventroyNote:
				results = "";
				break;

				case CommentType.ScheduleProNote:
				results = "";
				break;

				case CommentType.ScheduleProLineNote:
				results = "";
				break;

				case CommentType.ScheduleProCrewNote:
				results = "";
				break;

				case CommentType.BidProInternalNote:
				results = "N";
				break;

				case CommentType.BidProStandardNote:
				results = "BS";
				break;

				case CommentType.BidProCustomNote:
				results = "BC";
				break;

				case CommentType.BidProCustomLineNote:
				results = "";
				break;

				case CommentType.BidProInternalLineNote:
				results = "I";
				break;

				case CommentType.PersonnelNote:
				results = "";
				break;

				case CommentType.ProviderNote:
				results = "";
				break;

				case CommentType.SupplierNote:
				results = "";
				break;

				case CommentType.PayableNote:
				results = "A/P";
				break;

				case CommentType.RemitNote:
				results = "REMIT";
				break;

				case CommentType.RecurAPNote:
				results = "A/P";
				break;

				case CommentType.RecurAPRemitNote:
				results = "REMIT";
				break;

				case CommentType.PickingTicketStandard:
				results = "PTSTANDARD";
				break;

				default:
				break;
			}

			return results;
		}

		/// <summary>
		/// Loads one note type for many providers with a single query and returns a dictionary
		/// keyed by each provider's CommentRecordSeqNum. Providers without a row get a blank
		/// unstored instance, so every provider has an entry. An empty providers list returns an
		/// empty dictionary without querying.
		/// </summary>
		public static Dictionary<int, CommentsBuffer> BulkFecth<T>(CommentType commentType, List<T> providers) where T : ICommentRecSeqnumProvider
        {
            var comments = new Dictionary<int, CommentsBuffer>();

            if (providers.Count > 0)
            {
                try
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT [RecSeqNum],[SeqNum],[CommentBuffer] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [AddlInfo]=@AddlInfo ";

                        SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(FileCodeHelper.GetFor(commentType)));
                        SqlHelper.AddWithValue(cmd, "@AddlInfo", GetAdditionalInfo(commentType));

                        var recSeqNums = new List<int>();
                        var providerLut = new Dictionary<int, ICommentRecSeqnumProvider>();
                        foreach (var provider in providers)
                        {
                            var prov = (ICommentRecSeqnumProvider) provider;
                            recSeqNums.Add(prov.CommentRecordSeqNum);
                            // Two providers reporting the same record number make Add throw, and
                            // the catch then turns the whole result into an empty dictionary.
                            providerLut.Add(prov.CommentRecordSeqNum, prov);
                        }

                        SqlHelper.AddSqlInClause(cmd, "@Param", "RecSeqNum", recSeqNums, true, false);
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var recSeqNum = reader.GetInt32(0);
                                // Rows are matched through the lookup, and each match is removed
                                // from it; a later duplicate row for the same record is skipped,
                                // and only providers without a row are left for the fill loop
                                // below.
                                if (providerLut.ContainsKey(recSeqNum))
                                {
                                    var comment = new CommentsBuffer(commentType, providerLut[recSeqNum], reader.GetInt32(1), reader.GetString(2));

                                    comments.Add(comment.Provider.CommentRecordSeqNum, comment);
                                    providerLut.Remove(recSeqNum);
                                }
                            }
                        }

                        foreach (var provider in providerLut)
                        {
                            var comment = new CommentsBuffer(commentType, provider.Value, 0, "");
                            comments.Add(comment.Provider.CommentRecordSeqNum, comment);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure yields an empty dictionary with no log entry, the same result as
                    // an empty provider list.
                    comments = new Dictionary<int, CommentsBuffer>();
                }
            }

            return comments;
        }

        /// <summary>
        /// Each Get wrapper pins a file code and tag and reads through LegacyGetNote; the result is
        /// raw RTF, or HTML when asHtml is set, and "" when no row exists or the read fails.
        /// </summary>
        public static string GetCustomerInternalNote(int customerSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._039, customerSeqNum, "", asHtml);
        }

        public static string GetOrderInternalNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._003, invoiceSeqNum, "", asHtml);
        }

        public static string GetOrderCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._003, invoiceSeqNum, "IC", asHtml);
        }

        public static string GetOrderWorkOrderCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._003, invoiceSeqNum, "PWOC", asHtml);
        }

        public static string GetPickingTicketCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._003, invoiceSeqNum, "P", asHtml);
        }

        public static string GetOrderLineNote(int lineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._019, lineSeqNum, "", asHtml);
        }

        public static string GetOrderWorkOrderLineNote(int workOrderLineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._051, workOrderLineSeqNum, "", asHtml);
        }

        public static string GetQuoteInternalNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._070, invoiceSeqNum, "", asHtml);
        }

        public static string GetQuoteCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._070, invoiceSeqNum, "IC", asHtml);
        }

        public static string GetQuoteWorkOrderCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._070, invoiceSeqNum, "PWOC", asHtml);
        }

        public static string GetQuoteLineNote(int lineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._071, lineSeqNum, "", asHtml);
        }

        public static string GetQuoteWorkOrderLineNote(int workOrderLineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._052, workOrderLineSeqNum, "", asHtml);
        }

        public static string GetClaimInternalNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._072, invoiceSeqNum, "", asHtml);
        }

        public static string GetClaimCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._072, invoiceSeqNum, "IC", asHtml);
        }

        public static string GetClaimWorkOrderCustomNote(int invoiceSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._072, invoiceSeqNum, "PWOC", asHtml);
        }

        public static string GetClaimLineNote(int lineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._073, lineSeqNum, "", asHtml);
        }

        public static string GetClaimWorkOrderLineNote(int workOrderLineSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._051, workOrderLineSeqNum, "", asHtml);
        }

        public static string GetProductServiceNote(int priceListSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._041, priceListSeqNum, "", asHtml);
        }

        public static string GetRollInventoryNote(int seqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._014, seqNum, "", asHtml);
        }

        public static string GetItemInventroyNote(int refSeqNum, bool asHtml)
        {
            return LegacyGetNote(FileCode._026, refSeqNum, "", asHtml);
        }

		public static string GetScheduleProNote(int jobSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._061, jobSeqNum, "", asHtml);
		}

		public static string GetScheduleProLineNote(int jobLineSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._062, jobLineSeqNum, "", asHtml);
		}

		/// <summary>
		/// Unlike the other wrappers, the tag comes from the caller, because crew notes are read
		/// per tag.
		/// </summary>
		public static string GetScheduleProCrewNote(int CrewSeqNum, bool asHtml, string AddlInfo)
		{
			return LegacyGetNote(FileCode._065, CrewSeqNum, AddlInfo, asHtml);
		}

		/// <summary>
		/// Returns every crew note for the provider's record, one instance per tag, through
		/// GetNotes.
		/// </summary>
		public static List<CommentsBuffer> GetScheduleProCrewNotes(ICommentRecSeqnumProvider provider)
		{
			return GetNotes(CommentType.ScheduleProCrewNote, provider);
		}

		public static string GetBidProNote(int templateSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._074, templateSeqNum, "N", asHtml);
		}

		public static string GetBidProCustomNote(int templateSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._074, templateSeqNum, "BC", asHtml);
		}

		public static string GetBidProLineNote(int templateLineSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._075, templateLineSeqNum, "", asHtml);
		}

		public static string GetPurchaseOrderNote(int poSeqNum, bool asHtml)
		{
			return LegacyGetNote(FileCode._029, poSeqNum, "", asHtml);
		}

		/// <summary>
		/// Each Legacy setter pins a file code and tag and upserts through LegacySaveNote,
		/// returning false for empty text or on failure.
		/// </summary>
		public static bool LegacyAddScheduleProNote(int jobIdSeqNum, string note, bool fromHtml)
		{
			return LegacySaveNote(FileCode._061, jobIdSeqNum, "", note, fromHtml);
		}

		public static bool LegacyAddScheduleProLineNote(int jobLineSeqNum, string note, bool fromHtml)
		{
			return LegacySaveNote(FileCode._062, jobLineSeqNum, "", note, fromHtml);
		}

        public static bool LegacySetOrderWorkOrderCustomNote(int invoiceSeqNum, string note, bool fromHtml)
        {
            return LegacySaveNote(FileCode._003, invoiceSeqNum, "PWOC", note, fromHtml);
        }

        public static bool LegacySetOrderWorkOrderLineNote(int workOrderLineSeqNum, string note, bool fromHtml)
        {
            return LegacySaveNote(FileCode._051, workOrderLineSeqNum, "", note, fromHtml);
        }

        public static bool LegacySetCustomerInternalNote(int customerSeqNum, string note, bool asHtml)
        {
            return LegacySaveNote(FileCode._039, customerSeqNum, "", note, asHtml);
        }

		public static bool LegacySetPurchaseOrderNote(int poSeqNum, string note, bool asHtml)
		{
			return LegacySaveNote(FileCode._029, poSeqNum, "", note, asHtml);
		}

		public static bool LegacySetActsPayNote(int actPaySeqNum, string note, bool asHtml)
		{
			return LegacySaveNote(FileCode._001, actPaySeqNum, "A/P", note, asHtml);
		}

        #endregion

        #region Legacy Statics
        // Deprecated tells us to use the object implementation, use CommentBuffer intead.

        private static string LegacyGetNote(FileCode fileCode, int recSeqNum, string additionalInfo, bool asHtml)
        {
            // Reads the first matching row's CommentBuffer without creating an instance; every
            // error is swallowed and turned into "".
            var note = "";

            try
            {
                using (var cmd = DbLogon.SqlCommand)
                {
                    cmd.CommandText = "SELECT [CommentBuffer] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum AND [AddlInfo]=@AddlInfo";

                    SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(fileCode));
                    SqlHelper.AddWithValue(cmd, "@RecSeqNum", recSeqNum);
                    SqlHelper.AddWithValue(cmd, "@AddlInfo", additionalInfo);

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
							if (asHtml)
							{
								note = RtfHelper.RtfToHtml(reader.GetString(0));
							}
							else
							{
								note = reader.GetString(0);
							}
						}
					}
                }
            }
            catch (Exception)
            {
                note = "";
            }

			return note;
		}

		// Depricated, if it is possible use CommentBuffer instead.
		private static List<CommentsBuffer> GetNotes(CommentType commentType, ICommentRecSeqnumProvider provider)
		{
			// Filters by file code and record only, so rows with any tag are returned, ordered by
			// AddlInfo. An Unkown type, a null provider or record number 0 gives an empty list
			// without querying.
			var list = new List<CommentsBuffer>();

			try
			{
				if (commentType != CommentType.Unkown && provider != null && provider.CommentRecordSeqNum != 0)
				{
					using (var cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = "SELECT [SeqNum],[CommentBuffer],[AddlInfo] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum ORDER BY [AddlInfo]";

						SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(FileCodeHelper.GetFor(commentType)));
						SqlHelper.AddWithValue(cmd, "@RecSeqNum", provider.CommentRecordSeqNum);

						using (var reader = cmd.ExecuteReader())
						{
							while (reader.Read())
							{
								var comment = new CommentsBuffer(commentType, provider, reader.GetInt32(0), reader.GetString(1));
								// The row-building constructor derives the tag from the type;
								// overwriting it with the row's own tag keeps each instance
								// matched to the row it came from.
								comment.AdditionalInfo = reader.GetString(2);
								list.Add(comment);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				list = new List<CommentsBuffer>();
			}

			return list;
		}

		// Depricated, if it is possible use CommentBuffer instead, which keeps comments and sequence number in sync
		public static int Exists(FileCode fileCode, int recSeqNum, string additionalInfo)
		{
			// Returns the SeqNum of the matching row; Copy treats 0 as no row. This method has no
			// try/catch, so database errors reach the caller.
			var seqNum = 0;

			using (var cmd = DbLogon.SqlCommand)
			{
				cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum AND [AddlInfo]=@AddlInfo";

				SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(fileCode));
				SqlHelper.AddWithValue(cmd, "@RecSeqNum", recSeqNum);
				SqlHelper.AddWithValue(cmd, "@AddlInfo", additionalInfo);

				seqNum = SqlHelper.ExecuteScalar(cmd, 0);
			}

			return seqNum;
		}

		/// <summary>
		/// Upsert by key. It looks up the SeqNum first, then updates that row or inserts a new one.
		/// Null or empty text returns false without touching the database, so this path cannot
		/// clear a note.
		/// </summary>
		private static bool LegacySaveNote(FileCode fileCode, int recSeqNum, string additionalInfo, string newComment, bool fromHtml)
        {
			bool results;

			if (newComment != null && newComment.Length > 0)
			{
				if (fromHtml)
				{
					newComment = RtfHelper.HtmlToRtf(newComment);
				}

				try
				{
					int seqNum;
					using (var cmd = DbLogon.SqlCommand)
					{
						cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@FileCode AND [RecSeqNum]=@RecSeqNum AND [AddlInfo]=@AddlInfo";

						SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(fileCode));
						SqlHelper.AddWithValue(cmd, "@RecSeqNum", recSeqNum);
						SqlHelper.AddWithValue(cmd, "@AddlInfo", additionalInfo);

						seqNum = SqlHelper.ExecuteScalar(cmd, 0);

						var date = Date.Now;
						var time = Time.Now;

						// The same command object is reused for the second statement, so the
						// lookup's parameters are removed before the update or insert parameters
						// are added.
						cmd.Parameters.Clear();

						if (seqNum > 0)
						{
							cmd.CommandText = "UPDATE [dbo].[Comments] SET [CommentBuffer]=@Comment,[LastEditorName]=@Name,[LastEditDate]=@Date,[LastEditTime]=@Time WHERE [SeqNum]=@SeqNum";
							SqlHelper.AddWithValue(cmd, "@Comment", newComment);
							SqlHelper.AddWithValue(cmd, "@Name", DbLogon.Username);
							SqlHelper.AddWithValue(cmd, "@Date", date);
							SqlHelper.AddWithValue(cmd, "@Time", time);
							SqlHelper.AddWithValue(cmd, "@SeqNum", seqNum);

							// The update changes only the text and last-edit columns, as in the
							// instance Update.
							results = SqlHelper.ExecuteUpdate(cmd);
						}
						else
						{
							cmd.CommandText = "INSERT INTO [dbo].[Comments] ([CommentBuffer],[FileCode],[Control],[CreateDate],[CreateTime],[CreatorName],[LastEditDate],[LastEditTime],[LastEditorName],[RecSeqNum],[AddlInfo]) VALUES (@Comment,@Code,@Control,@Date,@Time,@Name,@Date,@Time,@Name,@RecSeqNum,@AddlInfo)";
							SqlHelper.AddWithValue(cmd, "@Comment", newComment);
							SqlHelper.AddWithValue(cmd, "@Code", FileCodeHelper.ToFileCodeString(fileCode));
							SqlHelper.AddWithValue(cmd, "@Control", "");
							SqlHelper.AddWithValue(cmd, "@Date", date);
							SqlHelper.AddWithValue(cmd, "@Time", time);
							SqlHelper.AddWithValue(cmd, "@Name", DbLogon.Username);
							SqlHelper.AddWithValue(cmd, "@RecSeqNum", recSeqNum);
							SqlHelper.AddWithValue(cmd, "@AddlInfo", additionalInfo);

							results = SqlHelper.ExecuteInsert(cmd);
						}
					}
				}
				catch (Exception)
				{
					results = false;
				}
			}
			else
			{
				results = false;
			}

			return results;
		}

        #endregion

        #region MyRegion

        /// <summary>
        /// Copies a note row to another key using one INSERT…SELECT. The destination must not
        /// already have a row under its file code, record number and tag.
        /// </summary>
        public static bool Copy(FileCode sourceFileCode, int sourceRecSeqNum, string sourceAdditionalInfo, FileCode destinationFileCode, int destinationRecSeqNum, string destinationAdditionalInfo)
        {
			bool results = false;

            // Both record numbers must be positive, and the source and destination must differ in
            // file code or in record number. For example, file code A record 12 to file code A
            // record 12 is rejected even when the tags differ, while A 12 to A 13, or A 12 to B
            // 12, passes.
            if ((sourceRecSeqNum > 0) && (destinationRecSeqNum > 0) &&
                ((sourceFileCode == destinationFileCode && sourceRecSeqNum != destinationRecSeqNum) || (sourceFileCode != destinationFileCode)))
            {
                // create it if it doesn't exist; otherwise let it fail
                if (Exists(destinationFileCode, destinationRecSeqNum, destinationAdditionalInfo) == 0)
                {
                    using (var cmd = DbLogon.SqlCommand)
                    {
                        // Text and all create and edit audit columns come from the source rows;
                        // only file code, record number and tag are replaced. Every source row
                        // matching the key is copied, and a missing source inserts nothing.
                        cmd.CommandText = "INSERT [dbo].[Comments] ([CommentBuffer],[FileCode],[Control],[CreateDate],[CreateTime],[CreatorName],[LastEditDate],[LastEditTime],[LastEditorName],[RecSeqNum],[AddlInfo]) (Select [CommentBuffer],@P6,'''',[CreateDate],[CreateTime],[CreatorName],[LastEditDate],[LastEditTime],[LastEditorName],@P1,@P2 FROM [dbo].[Comments] WITH(NOLOCK) WHERE [FileCode]=@P3 AND [RecSeqNum]=@P4 AND [AddlInfo]=@P5)";

						SqlHelper.AddWithValue(cmd, "@P1", destinationRecSeqNum);
						SqlHelper.AddWithValue(cmd, "@P2", destinationAdditionalInfo);
						SqlHelper.AddWithValue(cmd, "@P3", FileCodeHelper.ToFileCodeString(sourceFileCode));
						SqlHelper.AddWithValue(cmd, "@P4", sourceRecSeqNum);
						SqlHelper.AddWithValue(cmd, "@P5", sourceAdditionalInfo);
						SqlHelper.AddWithValue(cmd, "@P6", FileCodeHelper.ToFileCodeString(destinationFileCode));

						// The returned value comes straight from ExecuteNonQuery; when the guards
						// above fail, the method returns false without querying.
						results = SqlHelper.ExecuteNonQuery(cmd);
					}
				}
			}

			return results;
		}
        #endregion
    }
}
