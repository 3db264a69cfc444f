/*
 * Turns recurring payable records into new ordinary payables. RecurAPToPayables loads each
 * recurring record by sequence number and passes it to RecurAPToPayable, collecting one
 * response-and-payable pair per number. RecurAPToPayable validates through ValidateExport, which
 * checks the export date's period, asks IsDuplicate about the dated invoice number and checks the
 * posting limit. It then builds and saves the new payable, copies notes and attachments, and
 * increments the recurring record's posted count. Validation and save problems are reported in an
 * OperationResponseList instead of being thrown.
 */
namespace Zenlavo.BusinessLogic.Accounting.Payables
{
    using Zenlavo.Model;
    using Zenlavo.Model.Common;
    using Zenlavo.Model.Composite;
    using Zenlavo.Model.Find;
    using Zenlavo.Model.Flags;
    using Zenlavo.Model.Types;
    using Zenlavo.Model.Validation;
    using Zenlavo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    /// <summary>
    /// This class is responsible for exporting recurring to other payables.
    /// </summary>
    public class ExportPayable
    {
        /// <summary>
        /// Used by IsDuplicate and CopyAttachmentRecurAPtoAP to record exceptions that they catch
        /// and do not rethrow.
        /// </summary>
        private static readonly NLog.Logger LOG = NLog.LogManager.GetLogger(typeof(ExportPayable).FullName);

        #region Recurring to Payable

        /// <summary>
        /// Export a List of <see cref="RecurAP"/> to a List of <see cref="Payable"/>.
        /// </summary>
        /// <param name="inRecurAPSeqNums">List of <see cref="RecurAP.SeqNum"/> to export.</param>
        /// <param name="inExportDate">The <see cref="Payable.DueDate"/> of the new <see cref="Payable.SeqNum"/>.</param>
        /// <param name="skipValidation">Flag used to bypass validation of the <see cref="RecurAP"/> record.</param>
        /// <returns>A <see cref="List{T}"/> of <see cref="Tuple{T1, T2}"/>.</returns>
        public static List<Tuple<OperationResponseList, Payable>> RecurAPToPayables(List<int> inRecurAPSeqNums, Date inExportDate, bool skipValidation = false)
        {
            // Holds one entry per sequence number, in input order, so callers can pair each result
            // with the number they passed.
            var apResponses = new List<Tuple<OperationResponseList, Payable>>();

            // A null or empty list does not throw; it returns a single error entry whose payable
            // is null.
            if (inRecurAPSeqNums != null && inRecurAPSeqNums.Count > 0)
            {
                foreach (var ap in inRecurAPSeqNums)
                {
                    // The recurring record is wrapped in a Payable so RecurAPToPayable can read
                    // its supplier, amounts, details and counters.
                    var rec = new Payable(RecurAP.Get(ap), false, false);
                    apResponses.Add(RecurAPToPayable(rec, inExportDate, skipValidation));
                }
            }
            else
            {
                var response = new OperationResponseList(ModelOperation.Insert, skipValidation, "Payable");
                response.AddResult("Payable", "no seqnums provided");
                apResponses.Add(new Tuple<OperationResponseList, Payable>(response, null));
            }

            return apResponses;
        }

        /// <summary>
        /// Export a <see cref="RecurAP"/> to a <see cref="Payable"/>.
        /// </summary>
        /// <param name="inRecurAP"><see cref="RecurAP.SeqNum"/> to export.</param>
        /// <param name="inExportDate">The <see cref="Payable.DueDate"/> of the new <see cref="Payable.SeqNum"/>.</param>
        /// <param name="skipValidation">Flag used to bypass validation of the <see cref="RecurAP"/> record.</param>
        /// <returns>A <see cref="Tuple{T1, T2}"/>.</returns>
        public static Tuple<OperationResponseList, Payable> RecurAPToPayable(Payable inRecurAP, Date inExportDate, bool skipValidation = false)
        {
            // The response's error state is checked before anything is built, so a validation
            // failure means nothing is saved.
            OperationResponseList response = new OperationResponseList(ModelOperation.Insert, skipValidation, "Payable");
            response.Validation = new ValidationResultList(ModelOperation.Insert, "Payable");
            // Stays null unless validation passes, so a rejected export returns its errors with a
            // null payable.
            Payable payable = null;
            if (!skipValidation)
            {
                response.Validation.AddResults(ValidateExport(inRecurAP, inExportDate));
            }

            if (!response.IsError)
            {
                // The new payable starts empty; only the fields assigned below carry over from the
                // recurring record.
                payable = new Payable((ActsPay)null, true, false, false);
                payable.Supplier = inRecurAP.Supplier;

                //Append the export date to the invoice number in the configured date format.
                if (Database.DbLogon.SystemConfiguration.CommonSettings.UseEnglishDates)
                {
                    // The dated suffix gives each export its own invoice number, and
                    // ValidateExport builds the same string for its duplicate check. Both places
                    // must format it the same way, or the check would test a different number from
                    // the one saved.
                    payable.InvoiceNumber = inRecurAP.InvoiceNumber + inExportDate.ToDDMMYY();
                }
                else
                {
                    payable.InvoiceNumber = inRecurAP.InvoiceNumber + inExportDate.ToMMDDYY();
                }

                // Payment fields are reset so the copy starts open and unpaid. TransDate is today,
                // while InvoiceDate is the export date.
                payable.Tagged = false;
                payable.DatePaid = null;
                payable.CheckNumber = "";
                payable.StatusFlag = PayableStatus.Open;
                payable.ERRM = true;
                payable.TransDate = Date.Now;
                payable.DiscountRate = inRecurAP.DiscountRate;
                payable.NonDiscountable = inRecurAP.NonDiscountable;
                payable.Discountable = inRecurAP.Discountable;
                payable.InvoiceTotal = inRecurAP.InvoiceTotal;
                payable.InvoiceDate = inExportDate;
                payable.GSTIncluded = inRecurAP.GSTIncluded;
                payable.GSTTaxActCode = inRecurAP.GSTTaxActCode;
                payable.GSTTaxRate = inRecurAP.GSTTaxRate;

                //Assign due date
                if (Utilities.ConvertType(inRecurAP.DayOfMonth, 0) != 0)
                {
                    // DayOfMonth is clamped to the length of the export month. For example, a day
                    // of 31 with an export date in February 2023 gives Min(31, 28) = 28, so the
                    // due date is 28 February 2023. A day that converts to 0 falls through to the
                    // invoice date.
                    payable.DueDate = new Date(inExportDate.Year, inExportDate.Month, Math.Min(Utilities.ConvertType(inRecurAP.DayOfMonth, 0), DateTime.DaysInMonth(inExportDate.Year, inExportDate.Month)));
                }
                else
                {
                    payable.DueDate = payable.InvoiceDate;
                }

                foreach (PayableDetail pd in inRecurAP.PayableDetails)
                {
                    // Each detail line is copied into a new PayableDetail rather than shared with
                    // the recurring record.
                    PayableDetail lineItem = new PayableDetail(pd, false);
                    payable.PayableDetails.Add(lineItem);
                }

                response.AddResults(payable.Save(skipValidation));

                // Notes, attachments and the posted count are updated only after the new payable
                // saved without error. A failed save therefore leaves the recurring record's count
                // unchanged.
                if (!response.IsError)
                {
                    //Copy notes from original payable.
                    if (CommentsBuffer.Copy(FileCode._054, inRecurAP.SeqNum, "A/P",
                            FileCode._001, payable.SeqNum, "A/P"))
                    {
                        // Each successful copy, one for the A/P note and one for the REMIT note,
                        // adds one to HasNotes.
                        payable.HasNotes += 1;
                    }

                    if (CommentsBuffer.Copy(FileCode._054, inRecurAP.SeqNum, "REMIT",
                            FileCode._001, payable.SeqNum, "REMIT"))
                    {
                        payable.HasNotes += 1;
                    }

                    //Copy attachments from recurring payable to payable with different type
                    payable.HasAttachments = CopyAttachmentRecurAPtoAP(inRecurAP.SeqNum, payable.SeqNum);

                    // TimesPosted is stored as text, so it is converted, incremented and written
                    // back; for example, "3" becomes "4". This is the counter that ValidateExport
                    // compares with MaximumRecurrence. Errors from saving the recurring record
                    // join the same response, so the response can show an error even though the
                    // new payable was already saved.
                    inRecurAP.TimesPosted = (Utilities.ConvertType(inRecurAP.TimesPosted, 0) + 1).ToString();
                    response.AddResults(inRecurAP.Save(skipValidation));
                }
            }

            return new Tuple<OperationResponseList, Payable>(response, payable);
        }

        /// <summary>
        /// The checks run in order and stop at the first failing group: null inputs, then a closed
        /// period, then a duplicate invoice, then the posting limit. At most one error is added per
        /// call.
        /// </summary>
        private static ValidationResultList ValidateExport(Payable inRecurAP, Date inExportDate)
        {
            ValidationResultList validation = new ValidationResultList(ModelOperation.Insert, "Payable");

            // Testing for null first keeps the later branches from dereferencing a missing record
            // or date.
            if (inRecurAP == null || inExportDate == null)
            {
                validation.AddResult("Parameters", "null recurring payable or export date");
            }
            else if (Database.DbLogon.SystemConfiguration.AccountingSettings.PeriodClosed(inExportDate))
            {
                validation.AddResult("Export Date", "Export Date cannot be in a closed GL period");
            }
            else
            {
                string invoiceNumber = "";
                if (Database.DbLogon.SystemConfiguration.CommonSettings.UseEnglishDates)
                {
                    invoiceNumber = inRecurAP.InvoiceNumber + inExportDate.ToDDMMYY();
                }
                else
                {
                    invoiceNumber = inRecurAP.InvoiceNumber + inExportDate.ToMMDDYY();
                }

                if (IsDuplicate(invoiceNumber, inRecurAP.Supplier))
                {
                    validation.AddResult("IsDuplicate", inRecurAP.Supplier + "Error: Invoice Exists For Exported Payable");
                } 
                else if (Utilities.ConvertType(inRecurAP.TimesPosted, 0) >= Utilities.ConvertType(inRecurAP.MaximumRecurrence, 0))
                {
                    validation.AddResult("TimesPosted", inRecurAP.Supplier + "Error: Number of Posts cannot exceed Max Recurrence");
                }
            }

            return validation;
        }

        /// <summary>
        /// Determine if the invoice number and supplier have been used.
        /// </summary>
        /// <param name="inInvNum">Invoice number.</param>
        /// <param name="inSupplier">Supplier.</param>
        /// <returns>True if any record is found.</returns>
        public static bool IsDuplicate(string inInvNum, string inSupplier)
        {
            // If the lookup throws, the exception is logged and the method returns false, so the
            // invoice is treated as not a duplicate.
            bool isDuplicate = false;

            try
            {
                // Looks up an existing payable by supplier and invoice number; any non-null result
                // counts as a duplicate.
                if (ActsPay.Get(inSupplier, inInvNum) == null)
                {
                    isDuplicate = false;
                }
                else
                {
                    isDuplicate = true;
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return isDuplicate;
        }

        /// <summary>
        /// Copy the <see cref="Picture"/> attachement from one payable to a payable of a different type.
        /// </summary>
        /// <param name="inRecurSeqNum">Sequence number of the recurring payable.</param>
        /// <param name="inAPSeqNum">Sequence number of the payable receiving the attachments.</param>
        /// <returns>The number of attachments the payable has after the copy.</returns>
        public static int CopyAttachmentRecurAPtoAP(int inRecurSeqNum, int inAPSeqNum)
        {
            // Stays 0 if any step throws, so a failed copy reports no attachments.
            int affectRows = 0;

            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // INSERT…SELECT copies every picture row stored under InvType 17 for the
                    // recurring record's sequence number. Each copy is stored under InvType 15
                    // with the new payable's sequence number, keeping the file name, the other two
                    // parameters and the description.
                    cmd.CommandText = "INSERT INTO [dbo].[ZENLAVOPict] ([FileName],[InvType],[ParamOne],[ParamTwo],[ParamThree],[Description]) " +
                        "(Select[FileName], @InvTypeA, @ParamOneA, ParamTwo, ParamThree,[Description] From dbo.ZENLAVOPict Where InvType = @InvTypeB AND ParamOne = @ParamOneB)";
                    Utility.SqlHelper.AddWithValue(cmd, "@InvTypeA", System.Data.SqlDbType.Int, 15);
                    Utility.SqlHelper.AddWithValue(cmd, "@ParamOneA", System.Data.SqlDbType.VarChar, 80, inAPSeqNum.ToString());
                    Utility.SqlHelper.AddWithValue(cmd, "@InvTypeB", System.Data.SqlDbType.Int, 17);
                    Utility.SqlHelper.AddWithValue(cmd, "@ParamOneB", System.Data.SqlDbType.VarChar, 80, inRecurSeqNum.ToString());
                    Utility.SqlHelper.ExecuteInsert(cmd);

                    // Reuses the same command and its parameters to count every row now stored for
                    // the new payable. The result is the payable's total attachment count, not
                    // only the rows just copied.
                    cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=@InvTypeA AND [ParamOne]=@ParamOneA";
                    affectRows = Utility.SqlHelper.ExecuteScalar<int>(cmd, 0);
                }
            }
            catch (Exception ex)
            {
                LOG.Error(ex);
            }

            return affectRows;
        }

        #endregion
    }

}
