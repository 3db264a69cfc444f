/*
 * Wraps one job detail line (XJOBDTL) together with three comment buffers: the order line note,
 * the work-order line note and the schedule line note. Most properties read and write straight
 * through to the wrapped record. The class keys the order and work-order buffers itself, through
 * CommentRecordSeqNum, using a customer line sequence number looked up by order number, type and
 * line number, while a nested provider keys the schedule note. Save writes the line and then each
 * loaded note inside one transaction. The static Get overloads load lines by line ID, by a list of
 * IDs, by job ID, or by invoice and line number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NLog;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;
using Zenlavo.Model.Validation.Composite;
using Zenlavo.Model.Validation.Common;
using Zenlavo.Utility;

namespace Zenlavo.Model.Composite
{
    public class ScheduleProLine : AbstractCompositeModel, ICommentRecSeqnumProvider
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ScheduleProLine).FullName);

        /// <summary>
        /// This is null only inside the private constructor; every public constructor sets it
        /// before any property is read.
        /// </summary>
        private XJOBDTL _line;
        private CommentsBuffer _orderLineNote;
        private CommentsBuffer _workOrderLineNote;
        private CommentsBuffer _scheduleProLineNote;
        /// <summary>
        /// Caches the customer line lookup; 0 means nothing was found yet, so the lookup runs again
        /// on the next read.
        /// </summary>
        private int _lineSeqNum;

        #region Properties
        /// <summary>
        /// Each property passes through to the record, and several use names that differ from their
        /// columns: OrderNumber maps Inv_Num, OrderType maps Inv_Type, LineNumber maps Line_Num,
        /// ProductCode maps PC, ProviderRecordCreated maps InsRecCreated, ProviderRateSeqNum maps
        /// ProvRateSeqNum and IsDeclined maps IPM_IsDeclined.
        /// </summary>
        public int JobLineID { get { return _line.JobLineID; } set { _line.JobLineID = value; } }
        public int JobID { get { return _line.JobID; } set { _line.JobID = value; } }
        public string DepotName { get { return _line.DepotName; } set { _line.DepotName = value; } }
        public string CrewName { get { return _line.CrewName; } set { _line.CrewName = value; } }
        public string OrderNumber { get { return _line.Inv_Num; } set { _line.Inv_Num = value; } }
        public string OrderType { get { return _line.Inv_Type; } set { _line.Inv_Type = value; } }
        public int LineNumber { get { return _line.Line_Num; } set { _line.Line_Num = value; } }
        public string LineStatus { get { return _line.SPLineStatus; } set { _line.SPLineStatus = value; } }
        public string Description { get { return _line.Description; } set { _line.Description = value; } }
        public string MaterialType { get { return _line.MaterialType; } set { _line.MaterialType = value; } }
        public string ProductCode { get { return _line.PC; } set { _line.PC = value; } }
        public string Style { get { return _line.Style; } set { _line.Style = value; } }
        public string Color { get { return _line.Color; } set { _line.Color = value; } }
        public string UnitCode { get { return _line.UnitCode; } set { _line.UnitCode = value; } }
        public double ScheduledUnits { get { return _line.ScheduledUnits; } set { _line.ScheduledUnits = value; } }
        public double ActualUnits { get { return _line.ActualUnits; } set { _line.ActualUnits = value; } }
        public Date ScheduledInstallDate { get { return _line.ScheduledInstallDate; } set { _line.ScheduledInstallDate = value; } }
        public Date ActualInstallDate { get { return _line.ActualInstallDate; } set { _line.ActualInstallDate = value; } }
        public Time ScheduledStartTime { get { return _line.ScheduledStartTime; } set { _line.ScheduledStartTime = value; } }
        public Time ScheduledEndTime { get { return _line.ScheduledEndTime; } set { _line.ScheduledEndTime = value; } }
        public Time ActualStartTime { get { return _line.ActualStartTime; } set { _line.ActualStartTime = value; } }
        public Time ActualEndTime { get { return _line.ActualEndTime; } set { _line.ActualEndTime = value; } }
        public bool ProviderRecordCreated { get { return _line.InsRecCreated; } set { _line.InsRecCreated = value; } }
        public bool DeductCapacity { get { return _line.DeductCapacity; } set { _line.DeductCapacity = value; } }
        public double ProviderRate { get { return _line.ProviderRate; } set { _line.ProviderRate = value; } }
        public double PercentComplete { get { return _line.PercentComplete; } set { _line.PercentComplete = value; } }
        public int SkillSeqNum { get { return _line.SkillSeqNum; } set { _line.SkillSeqNum = value; } }
        public int ProviderRateSeqNum { get { return _line.ProvRateSeqNum; } set { _line.ProvRateSeqNum = value; } }
        public double Hours { get { return _line.Hours; } set { _line.Hours = value; } }
        public Date ReleaseDate { get { return _line.ReleaseDate; } set { _line.ReleaseDate = value; } }
        public bool IsDeclined { get { return _line.IPM_IsDeclined; } set { _line.IPM_IsDeclined = value; } }
        public string InsertedBy { get { return _line.InsertedBy; } set { _line.InsertedBy = value; } }
        public DateTime? InsertedDateTime { get { return _line.InsertedDateTime; } set { _line.InsertedDateTime = value; } }
        public string LastChangedBy { get { return _line.LastChangedBy; } set { _line.LastChangedBy = value; } }
        public DateTime? LastChangedDateTime { get { return _line.LastChangedDateTime; } set { _line.LastChangedDateTime = value; } }
        /// <summary>
        /// Lives only on this object, not in the wrapped record; the constructors leave it false
        /// and the copy constructor does not carry it over.
        /// </summary>
        public bool DeleteLine { get; set; }
        /// <summary>
        /// The friendly name is the record's table name, and the identity is the line number rather
        /// than JobLineID.
        /// </summary>
        public override string DefaultFriendlyName
        {
            get { return XJOBDTL.TABLE; }
        }
        public override string DefaultFriendlyIdentity
        {
            get
            {
                return LineNumber.ToString();
            }
        }
        /// <summary>
        /// Each buffer stays null until Init runs with loadComments true; Save, Delete and Refresh
        /// check for null before using them.
        /// </summary>
        public CommentsBuffer OrderLineNote { get { return _orderLineNote; } set { _orderLineNote = value; } }
        public CommentsBuffer WorkOrderLineNote { get { return _workOrderLineNote; } set { _workOrderLineNote = value; } }
        public CommentsBuffer ScheduleProLineNote { get { return _scheduleProLineNote; } set { _scheduleProLineNote = value; } }
        /// <summary>
        /// Init sets this to true when comments load and nothing clears it, so from then on
        /// CommentRecordSeqNum returns LineSeqNum.
        /// </summary>
        private bool IsOrderNote { get; set; }
    
        /// <summary>
        /// The first nonzero lookup result is cached. A result of 0 is not cached, so while
        /// LineNumber is below 10000 each read repeats the query.
        /// </summary>
        public int LineSeqNum
        {
            get
            {
                if (_lineSeqNum == 0)
                {
                    _lineSeqNum = GetLineSeqNum();
                }

                return _lineSeqNum;
            }
        }

        /// <summary>
        /// The order and work-order note buffers read this to key their records on the customer
        /// line sequence number. It is JobLineID until Init has loaded the notes. The schedule note
        /// does not read it: it is keyed through ScheduleNoteSeqnumProvider.
        /// </summary>
        public int CommentRecordSeqNum
        {
            // Example: with IsOrderNote true and LineNumber 12000, LineSeqNum skips the query and
            // returns 0, so both order note buffers key on 0.
            get
            {
                if (IsOrderNote)
                {
                    return LineSeqNum;
                }
                return JobLineID;
            }
        }

        /// <summary>
        /// Keys the schedule note on JobLineID, read at each use, so a new line's note keys on the
        /// JobLineID its save assigns, whatever IsOrderNote holds.
        /// </summary>
        private class ScheduleNoteSeqnumProvider : ICommentRecSeqnumProvider
        {
            private readonly ScheduleProLine _line;

            public ScheduleNoteSeqnumProvider(ScheduleProLine line)
            {
                _line = line;
            }

            public int CommentRecordSeqNum { get { return _line.JobLineID; } }
        }

        /// <summary>
        /// Returns the CustLine SeqNum that matches this line's order number, type and line number.
        /// It returns 0 when LineNumber is 10000 or more, when no row matches, or when the query
        /// fails; failures are logged, not thrown. If several rows match, the first row read wins.
        /// </summary>
        private int GetLineSeqNum()
        {
            int ret = 0;

            if (LineNumber < 10000)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        // Coalesce turns a NULL SeqNum into 0, so GetInt32 never sees DBNull.
                        sqlCommand.CommandText = @"Select Coalesce(SeqNum,0) From dbo.CustLine with (NOLOCK) Where Inv_Num = @InvNum and Inv_Type = @InvType and Line_Num = @LineNum";
                        SqlHelper.AddWithValue(sqlCommand, "@InvNum", OrderNumber);
                        SqlHelper.AddWithValue(sqlCommand, "@InvType", OrderType);
                        SqlHelper.AddWithValue(sqlCommand, "@LineNum", LineNumber);

                        using (SqlDataReader rs = sqlCommand.ExecuteReader())
                        {
                            if (rs.Read())
                            {
                                ret = rs.GetInt32(0);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                }
            }

            return ret;
        }
        #endregion Properties

        /// <summary>
        /// The common starting point for every public constructor: all fields empty and DeleteLine
        /// false.
        /// </summary>
        private ScheduleProLine()
        {
            _line = null;
            _orderLineNote = null;
            _workOrderLineNote = null;
            _scheduleProLineNote = null;
            DeleteLine = false;
        }

        /// <summary>
        /// A null record is replaced with an empty XJOBDTL so that property access never reaches
        /// null; comments load unless loadComments is false.
        /// </summary>
        public ScheduleProLine(XJOBDTL inLine, bool loadComments = true)
            : this()
        {
            _line = inLine;
            if (_line == null)
            {
                _line = new XJOBDTL();
            }
            Init(loadComments);
        }

        /// <summary>
        /// Unlike Get(int, bool), an ID with no record yields an empty line rather than null, so a
        /// null test cannot detect a missing line.
        /// </summary>
        public ScheduleProLine(int inJobLineID, bool loadComments = true)
            : this()
        {
            _line = XJOBDTL.Get(inJobLineID);
            if (_line == null)
            {
                _line = new XJOBDTL();
            }
            Init(loadComments);
        }

        /// <summary>
        /// Copies the record values into a new record with JobLineID 0, so IsInsert is true and
        /// saving creates a new line. Init is not called, so all three note buffers stay null and a
        /// Save writes only the line.
        /// </summary>
        public ScheduleProLine(ScheduleProLine inLineToCopy)
            : this()
        {
            _line = new XJOBDTL();
            JobLineID = 0;
            JobID = inLineToCopy.JobID;
            DepotName = inLineToCopy.DepotName;
            CrewName = inLineToCopy.CrewName;
            OrderNumber = inLineToCopy.OrderNumber;
            OrderType = inLineToCopy.OrderType;
            LineNumber = inLineToCopy.LineNumber;
            MaterialType = inLineToCopy.MaterialType;
            ProductCode = inLineToCopy.ProductCode;
            Style = inLineToCopy.Style;
            Color = inLineToCopy.Color;
            UnitCode = inLineToCopy.UnitCode;
            ScheduledUnits = inLineToCopy.ScheduledUnits;
            ScheduledInstallDate = inLineToCopy.ScheduledInstallDate;
            ActualUnits = inLineToCopy.ActualUnits;
            ActualInstallDate = inLineToCopy.ActualInstallDate;
            ScheduledStartTime = inLineToCopy.ScheduledStartTime;
            ScheduledEndTime = inLineToCopy.ScheduledEndTime;
            ActualStartTime = inLineToCopy.ActualStartTime;
            ActualEndTime = inLineToCopy.ActualEndTime;
            Description = inLineToCopy.Description;
            ProviderRecordCreated = inLineToCopy.ProviderRecordCreated;
            DeductCapacity = inLineToCopy.DeductCapacity;
            ProviderRate = inLineToCopy.ProviderRate;
            PercentComplete = inLineToCopy.PercentComplete;
            SkillSeqNum = inLineToCopy.SkillSeqNum;
            ProviderRateSeqNum = inLineToCopy.ProviderRateSeqNum;
            Hours = inLineToCopy.Hours;
            LineStatus = inLineToCopy.LineStatus;
            ReleaseDate = inLineToCopy.ReleaseDate;
            IsDeclined = inLineToCopy.IsDeclined;

            InsertedBy = inLineToCopy.InsertedBy;
            InsertedDateTime = inLineToCopy.InsertedDateTime;
            LastChangedBy = inLineToCopy.LastChangedBy;
            LastChangedDateTime = inLineToCopy.LastChangedDateTime;
        }
        
        /// <summary>
        /// IsOrderNote must be true before the order and work-order buffers are built, because they
        /// are keyed through CommentRecordSeqNum. The schedule note is keyed through its own provider.
        /// </summary>
        public void Init(bool loadComments = true)
        {
            // With loadComments false nothing is built, and the buffers keep their current values,
            // which are null after construction.
            if (loadComments)
            {
                ScheduleProLineNote = new CommentsBuffer(CommentType.ScheduleProLineNote, new ScheduleNoteSeqnumProvider(this));

                IsOrderNote = true;
                // An OrderType of exactly "L" selects the claim comment types; any other value,
                // including null, selects the order comment types.
                if (OrderType == "L")
                {
                    OrderLineNote = new CommentsBuffer(CommentType.ClaimLineCustomNote, this);
                    WorkOrderLineNote = new CommentsBuffer(CommentType.ClaimWorkOrderLineNote, this);
                }
                else
                {
                    OrderLineNote = new CommentsBuffer(CommentType.OrderLineCustomNote, this);
                    WorkOrderLineNote = new CommentsBuffer(CommentType.OrderWorkOrderLineNote, this);
                }
            }
        }

        /// <summary>
        /// Returns null when no record has this ID, unlike the ID constructor.
        /// </summary>
        public static ScheduleProLine Get(int inLineID, bool loadComments = true)
        {
            ScheduleProLine schedulProLine = null;
            XJOBDTL line = XJOBDTL.Get(inLineID);
            if (line != null)
            {
                schedulProLine = new ScheduleProLine(line, loadComments);
            }
            return schedulProLine;
        }

        /// <summary>
        /// Each ID costs its own record query plus note lookups. An ID with no record still
        /// produces an empty line, and results keep the input order; a null list throws.
        /// </summary>
        public static List<ScheduleProLine> Get(List<int> inLineIDs)
        {
            List<ScheduleProLine> retval = new List<ScheduleProLine>();
            foreach (int lineId in inLineIDs)
            {
                retval.Add(new ScheduleProLine(lineId));
            }
            return retval;
        }

        /// <summary>
        /// A call with a single int argument binds here rather than to Get(int, bool), because C#
        /// prefers the overload that needs no default arguments; pass loadComments explicitly to
        /// fetch one line by ID. A job ID of 0 or less returns an empty list. Query errors are
        /// logged, and any lines read before the error are returned.
        /// </summary>
        public static List<ScheduleProLine> Get(int inJobID)
        {
            List<ScheduleProLine> ret = new List<ScheduleProLine>();
            if (inJobID > 0)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = XJOBDTL.BASE_QUERY + "WHERE [JobID] = @JobID";
                        SqlHelper.AddWithValue(sqlCommand, "@JobID", inJobID);

                        using (SqlDataReader rs = sqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // Each row builds its record from the reader and then builds that
                                // line's note buffers.
                                XJOBDTL line = new XJOBDTL(rs);
                                ScheduleProLine newSPLine = new ScheduleProLine(line);
                                ret.Add(newSPLine);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                }
            }
            return ret;
        }

        public static List<ScheduleProLine> Get(string inInvoiceNumber, short inLineNumber)
        {
            List<ScheduleProLine> ret = new List<ScheduleProLine>();
            // A blank invoice number or a line number of 0 or less returns an empty list without
            // querying. Rows match on Inv_Num and Line_Num only, so lines of any order type come
            // back.
            if (!string.IsNullOrWhiteSpace(inInvoiceNumber) && inLineNumber > 0)
            {
                try
                {
                    using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                    {
                        sqlCommand.CommandText = XJOBDTL.BASE_QUERY + "WHERE [Inv_Num] = @InvoiceNumber AND [Line_Num] = @LineNumber";
                        SqlHelper.AddWithValue(sqlCommand, "@InvoiceNumber", inInvoiceNumber);
                        SqlHelper.AddWithValue(sqlCommand, "@LineNumber", inLineNumber);

                        using (SqlDataReader rs = sqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                XJOBDTL line = new XJOBDTL(rs);
                                ScheduleProLine newSPLine = new ScheduleProLine(line);
                                ret.Add(newSPLine);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LOG.Error(ex);
                }
            }
            return ret;
        }

        /// <summary>
        /// Combines the composite line validator with the record's own validator.
        /// </summary>
        public override IDataValidator GetDataValidator()
        {
            ScheduleProLineValidator validator = new ScheduleProLineValidator(this);
            
            validator.AddValidator(_line.GetDataValidator());
            
            return validator;
        }

        /// <summary>
        /// Existence comes from the record, while IsInsert below checks only whether JobLineID is
        /// 0; Save chooses Update or Insert from this property.
        /// </summary>
        public override bool ExistsInDatabase
        {
            get { return _line != null && _line.ExistsInDatabase; }
        }

        public override bool IsInsert
        {
            get
            {
                if (_line.JobLineID == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Deletes only the record and the schedule note; the order and work-order notes are left
        /// in place, and no transaction is opened here.
        /// </summary>
        public override OperationResponseList Delete(bool skipValidation)
        {
            OperationResponseList results = new OperationResponseList(ModelOperation.Delete, skipValidation, this);

            results.AddResults(_line.Delete(skipValidation));

            if (ScheduleProLineNote != null)
            {
                results.AddResults(ScheduleProLineNote.Delete(skipValidation));
            }

            return results;
        }

        /// <summary>
        /// The &amp;= operator does not short-circuit, so every part refreshes even after one
        /// fails; the result is true only if all refreshes succeeded.
        /// </summary>
        public override bool Refresh()
        {
            bool ret = true;
            ret &= _line.Refresh();

            if (OrderLineNote != null)
            {
                ret &= OrderLineNote.Refresh();
            }

            if (WorkOrderLineNote != null)
            {
                ret &= WorkOrderLineNote.Refresh();
            }

            if (ScheduleProLineNote != null)
            {
                ret &= ScheduleProLineNote.Refresh();
            }

            return ret;
        }

        /// <summary>
        /// No validator runs here; skipValidation is passed on to each part's own Save. The line is
        /// saved first and then each non-null note buffer, in a fixed order.
        /// </summary>
        public override OperationResponseList Save(bool skipValidation)
        {
            OperationResponseList results = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);

            if (!results.IsError)
            {
                using (SqlCommand sqlCommand = DbLogon.SqlCommand)
                {
                    DbLogon.BeginTransation(sqlCommand);

                    results.AddResults(_line.Save(skipValidation));

                    if (OrderLineNote != null)
                    {
                        results.AddResults(OrderLineNote.Save(skipValidation));
                    }
                    
                    if (WorkOrderLineNote != null)
                    {
                        results.AddResults(WorkOrderLineNote.Save(skipValidation));
                    }

                    if (ScheduleProLineNote != null)
                    {
                        results.AddResults(ScheduleProLineNote.Save(skipValidation));
                    }

                    // Commits the whole unit if no part reported an error and rolls it back
                    // otherwise; an exception here is logged, recorded as a Save failure and
                    // followed by a rollback.
                    try
                    {
                        if (!results.IsError)
                        {
                            DbLogon.Commit(sqlCommand);
                        }
                        else
                        {
                            DbLogon.RollBack(sqlCommand);
                        }
                    }
                    catch (Exception saveException)
                    {
                        LOG.Error(saveException);
                        results.AddResult("Save", saveException);
                        DbLogon.RollBack(sqlCommand);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Shows the JobLineID, which is 0 for a line that has not been saved.
        /// </summary>
        public override string ToString()
        {
            return _line.JobLineID.ToString();
        }
        
        /// <summary>
        /// Lines compare equal by JobLineID alone, so any two unsaved lines, both holding 0, are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ((obj != null) && (obj is ScheduleProLine) && ((ScheduleProLine)obj).JobLineID == JobLineID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
