/*
 * Static entry points that run payment, payable and document-processing work against the database
 * session held by DbLogon. ApplyPayment checks that the caller holds the order's lock, then runs
 * one payment at a time under a shared lock object. AddPayables saves a batch of payables and
 * links each to its order. Three wrappers call native R_IFACE.dll routines after attaching the
 * thread through ClaRUN.dll, and return either the routine's string or an exception message. The
 * static constructor stops the class from loading until DbLogon is initialized.
 */
using Google.Apis.Util;
using Newtonsoft.Json;
using NLog;
using Zenlavo.BusinessLogic.Accounting;
using Zenlavo.BusinessLogic.OrderEntry;
using Zenlavo.Database;
using Zenlavo.JsonModel.Composite;
using Zenlavo.JsonModel.Converters;
using Zenlavo.JsonModel.Legacy;
using Zenlavo.Locking;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Zenlavo.Core.Api
{
    public static class ZenlavoApi
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ZenlavoApi).FullName);
        /// <summary>
        /// Called with true on the current thread before each R_IFACE.dll call below.
        /// </summary>
        [DllImport("ClaRUN.dll", EntryPoint = "AttachThreadToClarion")]
        [SuppressUnmanagedCodeSecurity]
        internal static extern void AttachThreadToClarionDll([MarshalAs(UnmanagedType.Bool)] bool attach);

        /// <summary>
        /// Each of the three R_IFACE.dll imports takes the data directory and the user as BSTRs and
        /// returns a BSTR string.
        /// </summary>
        [DllImport("R_IFACE.dll", EntryPoint = "EC_DIS_TIMEEVENTCODE")]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.BStr)]
        private static extern String ProcessDisTimeEventCodeDll([MarshalAs(UnmanagedType.BStr)] string zenlavoDir, [MarshalAs(UnmanagedType.BStr)] string user);

        [DllImport("R_IFACE.dll", EntryPoint = "EC_PROCESSINBOUND850")]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.BStr)]
        private static extern String ProcessInbound850Dll([MarshalAs(UnmanagedType.BStr)] string zenlavoDir, [MarshalAs(UnmanagedType.BStr)] string user);

        [DllImport("R_IFACE.dll", EntryPoint = "EC_PROCESSDOCS")]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.BStr)]
        private static extern String ProcessDocsDll([MarshalAs(UnmanagedType.BStr)] string zenlavoDir, [MarshalAs(UnmanagedType.BStr)] string user);

        /// <summary>
        /// Shared monitor for ApplyPayment. Because it is static, it serialises payments across all
        /// callers in this process, not per order.
        /// </summary>
        public static object PaymentLockObject { get; private set; }

        /// <summary>
        /// Throwing here leaves the type unusable. The first access fails with
        /// TypeInitializationException, and every later access in the same application domain fails
        /// the same way, even if DbLogon is initialized afterwards.
        /// </summary>
        static ZenlavoApi()
        {
            PaymentLockObject = new object();

            if (!DbLogon.IsInitialized)
            {
                LOG.Error("{0} in not initialized, throwing exception", "DbLogon");
                throw new Exception("ZenlavoApi error, DbLogonin not initialized.");
            }
        }

        public static Zenlavo.JsonModel.Legacy.LegacyPaymentResponse ApplyPayment(
            LockEntry orderLock,
            Order order,
            Payment payment)
        {
            LegacyPaymentResponse response = null;
            // When checkLockEntry.OwnLock is false the method returns null without touching the
            // order, so a null response means the lock check failed.
            OwnLockResults checkLockEntry = DbLogon.RecordLocking.OwnLock(orderLock, order);

            if (checkLockEntry.OwnLock)
            {
                lock (PaymentLockObject)
                {
                    Tuple<OperationResponseList, PaymentReturnInfo> paymentResponse = null;
                    // The PaymentInfo is tagged with the session's DbLogon.Username, not with any
                    // name carried by the lock or the payment.
                    PaymentInfo paymentInfo = payment.ToPaymentInfo(DbLogon.Username);
#pragma warning disable CS0612 // Type or member is obsolete
                    paymentResponse = BusinessLogic.OrderEntry.Payment.MakePayment(order, paymentInfo);
#pragma warning restore CS0612 // Type or member is obsolete

                    // Wraps both parts of MakePayment's result, the operation responses and the
                    // returned payment details, into the legacy response.
                    response = new LegacyPaymentResponse(paymentResponse.Item1, paymentResponse.Item2);
                }
            }

            return response;
        }

        [SecuritySafeCritical]
        public static LegacyPayableResponseList AddPayables(LegacyPayableList payables)
        {
            return AddPayables(DbLogon.Username, payables);
        }

        [SecuritySafeCritical]
        public static LegacyPayableResponseList AddPayables(string username, LegacyPayableList payables)
        {
            try
            {
                LegacyPayableResponseList payableResponseList = new LegacyPayableResponseList();
                foreach (LegacyPayable legacyPayable in payables.Payables)
                {
                    PayableJsonModel payableModel = new PayableJsonModel(legacyPayable);
                    Model.Composite.Payable newPayable = payableModel.GenerateModel();
                    OperationResponseList responses = newPayable.Save(false);
                    if (!responses.IsError && !string.IsNullOrWhiteSpace(payableModel.OrderAppliedTo))
                    {
                        Header orderToCredit = Header.Get(payableModel.OrderAppliedTo, InvoiceType.OriginalInvoice);
                        if (orderToCredit != null)
                        {
                            Model.Composite.Order order = new Model.Composite.Order(orderToCredit);
                            BusinessLogic.Accounting.Payables.LinkPayableToOrder linkPayable = new BusinessLogic.Accounting.Payables.LinkPayableToOrder(newPayable, order);
                            responses.AddResults(linkPayable.LinkToOrder());
                        }
                    }

                    payableResponseList.Responses.Add(new LegacyPayableResponse(responses, newPayable));
                }

                return payableResponseList;
            }
            catch (Exception error)
            {
                LOG.Error(error);
                return new LegacyPayableResponseList(error);
            }
        }

        [SecuritySafeCritical]
        public static String ProcessDocs()
        {
            return ProcessDocs(DbLogon.Username);
        }

        /// <summary>
        /// On .NET Framework, HandleProcessCorruptedStateExceptions lets the catch below also
        /// receive corrupted-state exceptions, such as access violations raised by the native call.
        /// The steps run in a fixed order: log, attach the thread, log, call the routine with
        /// DbLogon.ZenlavoDir and the given username, then log again.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecuritySafeCritical]
        public static String ProcessDocs(string username)
        {
            String resultString = "";
            try
            {
                LogStart("ProcessDocs");
                AttachThreadToClarionDll(true);
                LogAfterAttachToClarion("ProcessDocs");
                resultString = ProcessDocsDll(DbLogon.ZenlavoDir, username);
                LogFinish("ProcessDocs");
            }
            catch (Exception error)
            {
                // The log gets the outer message, the inner message (or an empty one) and the
                // stack trace. The caller gets only error.Message in place of the routine's
                // result, so the returned string alone does not show whether the call succeeded.
                StringBuilder errorMessage = new StringBuilder();
                errorMessage.AppendLine(string.Format("Outer Message: {0}", error.Message));
                if (error.InnerException != null)
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", error.InnerException.Message));
                }
                else
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", ""));
                }
                errorMessage.AppendLine(string.Format("Stack Trace: {0}", error.StackTrace));
                LOG.Error("Process Docs Error: {0}", errorMessage.ToString());
                resultString = error.Message;
            }

            return resultString;
        }

        [SecuritySafeCritical]
        public static String ProcessInbound850()
        {
            return ProcessInbound850(DbLogon.Username);
        }

        /// <summary>
        /// Same sequence and error handling as ProcessDocs, calling the EC_PROCESSINBOUND850 entry
        /// point instead.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecuritySafeCritical]
        public static String ProcessInbound850(string username)
        {
            String resultString = "";
            try
            {
                LogStart("ProcessInbound850");
                AttachThreadToClarionDll(true);
                LogAfterAttachToClarion("ProcessInbound850");
                resultString = ProcessInbound850Dll(DbLogon.ZenlavoDir, username);
                LogFinish("ProcessInbound850");
            }
            catch (Exception error)
            {
                StringBuilder errorMessage = new StringBuilder();
                errorMessage.AppendLine(string.Format("Outer Message: {0}", error.Message));
                if (error.InnerException != null)
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", error.InnerException.Message));
                }
                else
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", ""));
                }
                errorMessage.AppendLine(string.Format("Stack Trace: {0}", error.StackTrace));
                LOG.Error("Process Inbound850 Error: {0}", errorMessage.ToString());
                resultString = error.Message;
            }

            return resultString;
        }

        [SecuritySafeCritical]
        public static String Dis_TimeEventCode()
        {
            return Dis_TimeEventCode(DbLogon.Username);
        }

        /// <summary>
        /// Same sequence and error handling as ProcessDocs, calling EC_DIS_TIMEEVENTCODE. Its info
        /// log lines use the name ProcessDisTimeEventCodeDll, while its error line says
        /// Dis_TimeEventCode.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [SecuritySafeCritical]
        public static String Dis_TimeEventCode(string username)
        {
            String resultString = "";
            try
            {
                LogStart("ProcessDisTimeEventCodeDll");
                AttachThreadToClarionDll(true);
                LogAfterAttachToClarion("ProcessDisTimeEventCodeDll");
                resultString = ProcessDisTimeEventCodeDll(DbLogon.ZenlavoDir, username);
                LogFinish("ProcessDisTimeEventCodeDll");
            }
            catch (Exception error)
            {
                StringBuilder errorMessage = new StringBuilder();
                errorMessage.AppendLine(string.Format("Outer Message: {0}", error.Message));
                if (error.InnerException != null)
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", error.InnerException.Message));
                }
                else
                {
                    errorMessage.AppendLine(string.Format("Inner Message: {0}", ""));
                }
                errorMessage.AppendLine(string.Format("Stack Trace: {0}", error.StackTrace));
                LOG.Error("Dis_TimeEventCode Error: {0}", errorMessage.ToString());
                resultString = error.Message;
            }

            return resultString;
        }

        /// <summary>
        /// These three helpers give every native wrapper matching Start, After
        /// AttachThreadToClarion and Finished info lines, so a missing Finished line marks where a
        /// call stopped.
        /// </summary>
        private static void LogStart(string method)
        {
            LOG.Info("{0} Start", method);
        }

        private static void LogAfterAttachToClarion(string method)
        {
            LOG.Info("{0} After AttachThreadToClarion", method);
        }

        private static void LogFinish(string method)
        {
            LOG.Info("{0} Finished", method);
        }
    }
}
