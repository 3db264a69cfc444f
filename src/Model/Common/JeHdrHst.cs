/*
 * Maps one row of the JeHdrHst table to an object and back. Reads use BASE_QUERY and Init, which
 * fill each property and a private cached twin. Save either inserts under a key of MAX(SEQNUM)+1,
 * or updates only the columns whose property differs from its twin, guarded by the
 * LastChangedDateTime stamp. Init, the constructors and Delete set the twins, Save compares
 * against them, Refresh resets them after a successful write, and ResetFromCached copies them
 * back. A SEQNUM of zero marks an instance with no row, which picks insert over update and drives
 * equality and hashing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using NLog;

using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Types;
using Zenlavo.Model.Validation;

using Zenlavo.Utility;

namespace Zenlavo.Model.Common
{
    /// <summary>
    /// The JeHdrHst model.
    /// </summary>
    public class JeHdrHst : AbstractModel
    {
        #region Class Level Logger
        /// <summary>
        /// One logger is shared by every instance and named after the class's full type name. Save,
        /// Refresh, both Get overloads and Delete catch every exception, send it here and never
        /// rethrow it. Save and Delete also add the exception to the response list they return.
        /// Refresh and Get return only false, null or an empty list, so for them this log is the
        /// only record of what went wrong.
        /// </summary>
        private static readonly Logger LOG = LogManager.GetLogger(typeof(JeHdrHst).FullName);
        #endregion

        #region Constants
        /// <summary>
        /// Model's Table Name.
        /// </summary>
        public static readonly string TABLE = "JeHdrHst";

        /// <summary>
        /// Model's SEQNUM Column Database Column Name. (Int32, Primary Key)
        /// </summary>
        public static readonly string CN_SEQNUM = "SEQNUM";
        /// <summary>
        /// Model's ESTNUM Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_ESTNUM = "ESTNUM";
        /// <summary>
        /// Model's SUBNUM Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public static readonly string CN_SUBNUM = "SUBNUM";
        /// <summary>
        /// Model's ESTDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_ESTDATE = "ESTDATE";
        /// <summary>
        /// Model's CUSTNAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_CUSTNAME = "CUSTNAME";
        /// <summary>
        /// Model's CUSTADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUSTADDR1 = "CUSTADDR1";
        /// <summary>
        /// Model's CUSTADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUSTADDR2 = "CUSTADDR2";
        /// <summary>
        /// Model's CUSTCITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUSTCITY = "CUSTCITY";
        /// <summary>
        /// Model's CUSTSTATE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_CUSTSTATE = "CUSTSTATE";
        /// <summary>
        /// Model's CUSTZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUSTZIP = "CUSTZIP";
        /// <summary>
        /// Model's CUSTCNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUSTCNTY = "CUSTCNTY";
        /// <summary>
        /// Model's PROJNAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_PROJNAME = "PROJNAME";
        /// <summary>
        /// Model's PROJADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJADDR1 = "PROJADDR1";
        /// <summary>
        /// Model's PROJADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJADDR2 = "PROJADDR2";
        /// <summary>
        /// Model's PROJCITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJCITY = "PROJCITY";
        /// <summary>
        /// Model's PROJST Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJST = "PROJST";
        /// <summary>
        /// Model's PROJZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJZIP = "PROJZIP";
        /// <summary>
        /// Model's PROJCNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_PROJCNTY = "PROJCNTY";
        /// <summary>
        /// Model's MODEL Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_MODEL = "MODEL";
        /// <summary>
        /// Model's TELEPHONE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_TELEPHONE = "TELEPHONE";
        /// <summary>
        /// Model's SALESPER1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_SALESPER1 = "SALESPER1";
        /// <summary>
        /// Model's SALESPER2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_SALESPER2 = "SALESPER2";
        /// <summary>
        /// Model's JOBNUMBER Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_JOBNUMBER = "JOBNUMBER";
        /// <summary>
        /// Model's MATERIAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_MATERIAL = "MATERIAL";
        /// <summary>
        /// Model's INSTSERVICE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_INSTSERVICE = "INSTSERVICE";
        /// <summary>
        /// Model's SALESTAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_SALESTAX = "SALESTAX";
        /// <summary>
        /// Model's ESTTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_ESTTOTAL = "ESTTOTAL";
        /// <summary>
        /// Model's ESTGP Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_ESTGP = "ESTGP";
        /// <summary>
        /// Model's GRSPROFITPCT1 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_GRSPROFITPCT1 = "GRSPROFITPCT1";
        /// <summary>
        /// Model's GRSPROFITPCT2 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_GRSPROFITPCT2 = "GRSPROFITPCT2";
        /// <summary>
        /// Model's GRSPROFITPCT3 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_GRSPROFITPCT3 = "GRSPROFITPCT3";
        /// <summary>
        /// Model's GRSPROFITSELFLAG Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_GRSPROFITSELFLAG = "GRSPROFITSELFLAG";
        /// <summary>
        /// Model's MISCCHARGE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_MISCCHARGE = "MISCCHARGE";
        /// <summary>
        /// Model's MISCTAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_MISCTAX = "MISCTAX";
        /// <summary>
        /// Model's CHANGEFLAG Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_CHANGEFLAG = "CHANGEFLAG";
        /// <summary>
        /// Model's TEMPLATE Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_TEMPLATE = "TEMPLATE";
        /// <summary>
        /// Model's HEASEQNUM Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_HEASEQNUM = "HEASEQNUM";
        /// <summary>
        /// Model's DATEEXP Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_DATEEXP = "DATEEXP";
        /// <summary>
        /// Model's ESTCOST Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_ESTCOST = "ESTCOST";
        /// <summary>
        /// Model's ESTSTARTDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_ESTSTARTDATE = "ESTSTARTDATE";
        /// <summary>
        /// Model's ESTCOMPDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_ESTCOMPDATE = "ESTCOMPDATE";
        /// <summary>
        /// Model's JOBSUPER Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_JOBSUPER = "JOBSUPER";
        /// <summary>
        /// Model's SUPERPHONE Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_SUPERPHONE = "SUPERPHONE";
        /// <summary>
        /// Model's LOCKED Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_LOCKED = "LOCKED";
        /// <summary>
        /// Model's TEMPLATENUM Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_TEMPLATENUM = "TEMPLATENUM";
        /// <summary>
        /// Model's TEMPLATESUBNUM Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public static readonly string CN_TEMPLATESUBNUM = "TEMPLATESUBNUM";
        /// <summary>
        /// Model's DATE_ENTERED Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_DATE_ENTERED = "DATE_ENTERED";
        /// <summary>
        /// Model's CUST_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUST_FAX = "CUST_FAX";
        /// <summary>
        /// Model's CUST_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_CUST_EMAIL_ADDRESS = "CUST_EMAIL_ADDRESS";
        /// <summary>
        /// Model's CUST_TAX_EXEMPT Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_CUST_TAX_EXEMPT = "CUST_TAX_EXEMPT";
        /// <summary>
        /// Model's CUST_SEQNUMBER Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_CUST_SEQNUMBER = "CUST_SEQNUMBER";
        /// <summary>
        /// Model's CUST_TERMS Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUST_TERMS = "CUST_TERMS";
        /// <summary>
        /// Model's CUST_TAX_STATUS Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_CUST_TAX_STATUS = "CUST_TAX_STATUS";
        /// <summary>
        /// Model's CUST_DISC_RATE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_CUST_DISC_RATE = "CUST_DISC_RATE";
        /// <summary>
        /// Model's CUST_DISC_AMT Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_CUST_DISC_AMT = "CUST_DISC_AMT";
        /// <summary>
        /// Model's JOB_TELEPHONE1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_JOB_TELEPHONE1 = "JOB_TELEPHONE1";
        /// <summary>
        /// Model's JOB_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_JOB_FAX = "JOB_FAX";
        /// <summary>
        /// Model's JOB_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_JOB_EMAIL_ADDRESS = "JOB_EMAIL_ADDRESS";
        /// <summary>
        /// Model's CUSTSHIPSEQNUM Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_CUSTSHIPSEQNUM = "CUSTSHIPSEQNUM";
        /// <summary>
        /// Model's JOB_SUPER_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_JOB_SUPER_FAX = "JOB_SUPER_FAX";
        /// <summary>
        /// Model's JOB_SUPER_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_JOB_SUPER_EMAIL_ADDRESS = "JOB_SUPER_EMAIL_ADDRESS";
        /// <summary>
        /// Model's JOB_TYPE Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_JOB_TYPE = "JOB_TYPE";
        /// <summary>
        /// Model's MEASUREDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public static readonly string CN_MEASUREDATE = "MEASUREDATE";
        /// <summary>
        /// Model's LONGPONUM Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_LONGPONUM = "LONGPONUM";
        /// <summary>
        /// Model's IS_BEING_TRACKED Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_IS_BEING_TRACKED = "IS_BEING_TRACKED";
        /// <summary>
        /// Model's NUMBER_TIMES_EXPORTED Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_NUMBER_TIMES_EXPORTED = "NUMBER_TIMES_EXPORTED";
        /// <summary>
        /// Model's ESTIMATE_SEQUENCE_NUMBER Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_ESTIMATE_SEQUENCE_NUMBER = "ESTIMATE_SEQUENCE_NUMBER";
        /// <summary>
        /// Model's POSTEDBYPROGRAM Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_POSTEDBYPROGRAM = "POSTEDBYPROGRAM";
        /// <summary>
        /// Model's USER1 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_USER1 = "USER1";
        /// <summary>
        /// Model's USER2 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_USER2 = "USER2";
        /// <summary>
        /// Model's VERSION_NUMBER Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_VERSION_NUMBER = "VERSION_NUMBER";
        /// <summary>
        /// Model's OVERAGENAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_OVERAGENAME = "OVERAGENAME";
        /// <summary>
        /// Model's OVERAGEADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERAGEADDR1 = "OVERAGEADDR1";
        /// <summary>
        /// Model's OVERAGEADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERAGEADDR2 = "OVERAGEADDR2";
        /// <summary>
        /// Model's OVERAGECITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERAGECITY = "OVERAGECITY";
        /// <summary>
        /// Model's OVERAGESTATE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_OVERAGESTATE = "OVERAGESTATE";
        /// <summary>
        /// Model's OVERAGEZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERAGEZIP = "OVERAGEZIP";
        /// <summary>
        /// Model's OVERAGECOUNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERAGECOUNTY = "OVERAGECOUNTY";
        /// <summary>
        /// Model's TERMS Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_TERMS = "TERMS";
        /// <summary>
        /// Model's OVERHEADMARGINPERCENT Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_OVERHEADMARGINPERCENT = "OVERHEADMARGINPERCENT";
        /// <summary>
        /// Model's OVERHEADMARGIN Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_OVERHEADMARGIN = "OVERHEADMARGIN";
        /// <summary>
        /// Model's OVERHEADMARGINTYPE Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_OVERHEADMARGINTYPE = "OVERHEADMARGINTYPE";
        /// <summary>
        /// Model's RESERVED Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_RESERVED = "RESERVED";
        /// <summary>
        /// Model's INVOICENUMBER Column Database Column Name. (String, Nullable)
        /// </summary>
        public static readonly string CN_INVOICENUMBER = "INVOICENUMBER";
        /// <summary>
        /// Model's EXPORTEDMATERIALTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDMATERIALTOTAL = "EXPORTEDMATERIALTOTAL";
        /// <summary>
        /// Model's EXPORTEDLABORTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDLABORTOTAL = "EXPORTEDLABORTOTAL";
        /// <summary>
        /// Model's EXPORTEDOVGMATERIALTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDOVGMATERIALTOTAL = "EXPORTEDOVGMATERIALTOTAL";
        /// <summary>
        /// Model's EXPORTEDOVGLABORTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDOVGLABORTOTAL = "EXPORTEDOVGLABORTOTAL";
        /// <summary>
        /// Model's EXPORTEDPRIMATLINETAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDPRIMATLINETAX = "EXPORTEDPRIMATLINETAX";
        /// <summary>
        /// Model's EXPORTEDOVRMATLINETAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_EXPORTEDOVRMATLINETAX = "EXPORTEDOVRMATLINETAX";
        /// <summary>
        /// Model's Store_Loc Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_Store_Loc = "Store_Loc";
        /// <summary>
        /// Model's Tracked Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_Tracked = "Tracked";
        /// <summary>
        /// Model's OverageInvoiceNumber Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_OverageInvoiceNumber = "OverageInvoiceNumber";
        /// <summary>
        /// Model's AppendedToExistingOrder Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_AppendedToExistingOrder = "AppendedToExistingOrder";
        /// <summary>
        /// Model's AppendedToExistingOverage Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_AppendedToExistingOverage = "AppendedToExistingOverage";
        /// <summary>
        /// Model's MiscGSTIncl Column Database Column Name. (Double, Not Nullable)
        /// </summary>
        public static readonly string CN_MiscGSTIncl = "MiscGSTIncl";
        /// <summary>
        /// Model's EstTotalGSTIncl Column Database Column Name. (Double, Not Nullable)
        /// </summary>
        public static readonly string CN_EstTotalGSTIncl = "EstTotalGSTIncl";
        /// <summary>
        /// Model's CustSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_CustSeqNum = "CustSeqNum";
        /// <summary>
        /// Model's InsertedBy Column Database Column Name. (String, Not Nullable, OCC)
        /// </summary>
        public static readonly string CN_InsertedBy = "InsertedBy";
        /// <summary>
        /// Model's InsertedDateTime Column Database Column Name. (DateTime, Nullable, OCC)
        /// </summary>
        public static readonly string CN_InsertedDateTime = "InsertedDateTime";
        /// <summary>
        /// Model's LastChangedBy Column Database Column Name. (String, Not Nullable, OCC)
        /// </summary>
        public static readonly string CN_LastChangedBy = "LastChangedBy";
        /// <summary>
        /// Model's LastChangedDateTime Column Database Column Name. (DateTime, Nullable, OCC)
        /// </summary>
        public static readonly string CN_LastChangedDateTime = "LastChangedDateTime";
        /// <summary>
        /// Model's CustOvrgSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_CustOvrgSeqNum = "CustOvrgSeqNum";
        /// <summary>
        /// Model's HoldTypeSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public static readonly string CN_HoldTypeSeqNum = "HoldTypeSeqNum";
        /// <summary>
        /// Model's Occupied Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public static readonly string CN_Occupied = "Occupied";
        /// <summary>
        /// Model's TaxInclusive Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_TaxInclusive = "TaxInclusive";
        /// <summary>
        /// Model's CARecycleFee Column Database Column Name. (Single, Nullable)
        /// </summary>
        public static readonly string CN_CARecycleFee = "CARecycleFee";
        /// <summary>
        /// Model's CutsAllowed Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_CutsAllowed = "CutsAllowed";
        /// <summary>
        /// Model's OverheadFixed Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_OverheadFixed = "OverheadFixed";
        /// <summary>
        /// Model's OverheadPercent Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_OverheadPercent = "OverheadPercent";
        /// <summary>
        /// Model's CustTelephone2 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_CustTelephone2 = "CustTelephone2";
        /// <summary>
        /// Model's WebPublished Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_WebPublished = "WebPublished";
        /// <summary>
        /// Model's LMSID Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_LMSID = "LMSID";
        /// <summary>
        /// Model's OverheadByLine Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_OverheadByLine = "OverheadByLine";
        /// <summary>
        /// Model's AdSource Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_AdSource = "AdSource";
        /// <summary>
        /// Model's OrderType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_OrderType = "OrderType";
        /// <summary>
        /// Model's ServiceType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_ServiceType = "ServiceType";
        /// <summary>
        /// Model's ContractType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public static readonly string CN_ContractType = "ContractType";
        /// <summary>
        /// Model's ApplyCARecycleFee Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public static readonly string CN_ApplyCARecycleFee = "ApplyCARecycleFee";
        /// <summary>
        /// Model's APILock Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public static readonly string CN_APILock = "APILock";
        /// <summary>
        /// Model's CommSplitPerc Column Database Column Name. (Double, Nullable)
        /// </summary>
        public static readonly string CN_CommSplitPerc = "CommSplitPerc";
        /// <summary>
        /// Model's Estimate Number Size.
        /// </summary>
        public static readonly int ESTNUM_SIZE = 8;
        /// <summary>
        /// Model's Estimate Date Size.
        /// </summary>
        public static readonly int ESTDATE_SIZE = 8;
        /// <summary>
        /// Model's Customer Name Size.
        /// </summary>
        public static readonly int CUSTNAME_SIZE = 80;
        /// <summary>
        /// Model's Customer Address 1 Size.
        /// </summary>
        public static readonly int CUSTADDR1_SIZE = 30;
        /// <summary>
        /// Model's Customer Address 2 Size.
        /// </summary>
        public static readonly int CUSTADDR2_SIZE = 30;
        /// <summary>
        /// Model's Customer City Size.
        /// </summary>
        public static readonly int CUSTCITY_SIZE = 30;
        /// <summary>
        /// Model's Customer State Size.
        /// </summary>
        public static readonly int CUSTSTATE_SIZE = 5;
        /// <summary>
        /// Model's Customer Zip Size.
        /// </summary>
        public static readonly int CUSTZIP_SIZE = 10;
        /// <summary>
        /// Model's Customer County Size.
        /// </summary>
        public static readonly int CUSTCNTY_SIZE = 30;
        /// <summary>
        /// Model's Project Name Size.
        /// </summary>
        public static readonly int PROJNAME_SIZE = 80;
        /// <summary>
        /// Model's Project Address 1 Size.
        /// </summary>
        public static readonly int PROJADDR1_SIZE = 30;
        /// <summary>
        /// Model's Project Address 2 Size.
        /// </summary>
        public static readonly int PROJADDR2_SIZE = 30;
        /// <summary>
        /// Model's Project City Size.
        /// </summary>
        public static readonly int PROJCITY_SIZE = 30;
        /// <summary>
        /// Model's Project State Size.
        /// </summary>
        public static readonly int PROJST_SIZE = 2;
        /// <summary>
        /// Model's Project Zip Size.
        /// </summary>
        public static readonly int PROJZIP_SIZE = 10;
        /// <summary>
        /// Model's Project County Size.
        /// </summary>
        public static readonly int PROJCNTY_SIZE = 30;
        /// <summary>
        /// Model's Model Size.
        /// </summary>
        public static readonly int MODEL_SIZE = 30;
        /// <summary>
        /// Model's Telephone Size.
        /// </summary>
        public static readonly int TELEPHONE_SIZE = 12;
        /// <summary>
        /// Model's First Sales Representative's Name Size.
        /// </summary>
        public static readonly int SALESPER1_SIZE = 25;
        /// <summary>
        /// Model's Second Sales Representative's Name Size.
        /// </summary>
        public static readonly int SALESPER2_SIZE = 25;
        /// <summary>
        /// Model's Job Number Size.
        /// </summary>
        public static readonly int JOBNUMBER_SIZE = 30;
        /// <summary>
        /// Model's Expiry Date Size.
        /// </summary>
        public static readonly int DATEEXP_SIZE = 8;
        /// <summary>
        /// Model's Estimate Start Date Size.
        /// </summary>
        public static readonly int ESTSTARTDATE_SIZE = 8;
        /// <summary>
        /// Model's Estimate Complete Date Size.
        /// </summary>
        public static readonly int ESTCOMPDATE_SIZE = 8;
        /// <summary>
        /// Model's Job Superintendent's Telephone Size.
        /// </summary>
        public static readonly int SUPERPHONE_SIZE = 12;
        /// <summary>
        /// Model's Reference Template Number Size.
        /// </summary>
        public static readonly int TEMPLATENUM_SIZE = 8;
        /// <summary>
        /// Model's Date Entered Size.
        /// </summary>
        public static readonly int DATE_ENTERED_SIZE = 8;
        /// <summary>
        /// Model's Customer's Fax Number Size.
        /// </summary>
        public static readonly int CUST_FAX_SIZE = 12;
        /// <summary>
        /// Model's Customer's Email Address Size.
        /// </summary>
        public static readonly int CUST_EMAIL_ADDRESS_SIZE = 100;
        /// <summary>
        /// Model's Customer's Terms Size.
        /// </summary>
        public static readonly int CUST_TERMS_SIZE = 10;
        /// <summary>
        /// Model's Job's Telephone Number Size.
        /// </summary>
        public static readonly int JOB_TELEPHONE1_SIZE = 12;
        /// <summary>
        /// Model's Job's Fax Number Size.
        /// </summary>
        public static readonly int JOB_FAX_SIZE = 12;
        /// <summary>
        /// Model's Job's Email Address Size.
        /// </summary>
        public static readonly int JOB_EMAIL_ADDRESS_SIZE = 100;
        /// <summary>
        /// Model's Job's Superintendent's Fax Number Size.
        /// </summary>
        public static readonly int JOB_SUPER_FAX_SIZE = 12;
        /// <summary>
        /// Model's Job's Superintendent's Email Address Size.
        /// </summary>
        public static readonly int JOB_SUPER_EMAIL_ADDRESS_SIZE = 100;
        /// <summary>
        /// Model's Expected Measure Date Size.
        /// </summary>
        public static readonly int MEASUREDATE_SIZE = 8;
        /// <summary>
        /// Model's Long Purchase Order Number Size.
        /// </summary>
        public static readonly int LONGPONUM_SIZE = 30;
        /// <summary>
        /// Model's General Purpose User Data Field (1) Size.
        /// </summary>
        public static readonly int USER1_SIZE = 30;
        /// <summary>
        /// Model's General Purpose User Data Field (2) Size.
        /// </summary>
        public static readonly int USER2_SIZE = 30;
        /// <summary>
        /// Model's Version Number Size.
        /// </summary>
        public static readonly int VERSION_NUMBER_SIZE = 19;
        /// <summary>
        /// Model's Overage Customer's Name Size.
        /// </summary>
        public static readonly int OVERAGENAME_SIZE = 80;
        /// <summary>
        /// Model's Overage Customer's Address 1 Size.
        /// </summary>
        public static readonly int OVERAGEADDR1_SIZE = 30;
        /// <summary>
        /// Model's Overage Customer's Address 2 Size.
        /// </summary>
        public static readonly int OVERAGEADDR2_SIZE = 30;
        /// <summary>
        /// Model's Overage Customer's City Size.
        /// </summary>
        public static readonly int OVERAGECITY_SIZE = 30;
        /// <summary>
        /// Model's Overage Customer's State Size.
        /// </summary>
        public static readonly int OVERAGESTATE_SIZE = 5;
        /// <summary>
        /// Model's Overage Customer's Zip Size.
        /// </summary>
        public static readonly int OVERAGEZIP_SIZE = 10;
        /// <summary>
        /// Model's Overage Customer's County Size.
        /// </summary>
        public static readonly int OVERAGECOUNTY_SIZE = 30;
        /// <summary>
        /// Model's Terms Size.
        /// </summary>
        public static readonly int TERMS_SIZE = 10;
        /// <summary>
        /// Model's Invoice Number Size.
        /// </summary>
        public static readonly int INVOICENUMBER_SIZE = 8;
        /// <summary>
        /// Model's Overage Invoice Number Size.
        /// </summary>
        public static readonly int OVERAGEINVOICENUMBER_SIZE = 9;
        /// <summary>
        /// Model's InsertedBy (Name) Size.
        /// </summary>
        public static readonly int INSERTEDBY_SIZE = 100;
        /// <summary>
        /// Model's LastChangedBy (Name) Size.
        /// </summary>
        public static readonly int LASTCHANGEDBY_SIZE = 100;
        /// <summary>
        /// Model's Customer's 2nd Telephone Number Size.
        /// </summary>
        public static readonly int CUSTTELEPHONE2_SIZE = 13;
        /// <summary>
        /// Model's LMS ID Size.
        /// </summary>
        public static readonly int LMSID_SIZE = 18;
        /// <summary>
        /// Model's API Lock Size.
        /// </summary>
        public static readonly int APILOCK_SIZE = 161;

        /// <summary>
        /// Model's base select query (all columns, in reader order).
        /// </summary>
        internal static string BASE_QUERY = "SELECT [JeHdrHst].[SEQNUM],[JeHdrHst].[ESTNUM],[JeHdrHst].[SUBNUM],[JeHdrHst].[ESTDATE],[JeHdrHst].[CUSTNAME],[JeHdrHst].[CUSTADDR1],[JeHdrHst].[CUSTADDR2],[JeHdrHst].[CUSTCITY],[JeHdrHst].[CUSTSTATE],[JeHdrHst].[CUSTZIP],[JeHdrHst].[CUSTCNTY],[JeHdrHst].[PROJNAME],[JeHdrHst].[PROJADDR1],[JeHdrHst].[PROJADDR2],[JeHdrHst].[PROJCITY],[JeHdrHst].[PROJST],[JeHdrHst].[PROJZIP],[JeHdrHst].[PROJCNTY],[JeHdrHst].[MODEL],[JeHdrHst].[TELEPHONE],[JeHdrHst].[SALESPER1],[JeHdrHst].[SALESPER2],[JeHdrHst].[JOBNUMBER],[JeHdrHst].[MATERIAL],[JeHdrHst].[INSTSERVICE],[JeHdrHst].[SALESTAX],[JeHdrHst].[ESTTOTAL],[JeHdrHst].[ESTGP],[JeHdrHst].[GRSPROFITPCT1],[JeHdrHst].[GRSPROFITPCT2],[JeHdrHst].[GRSPROFITPCT3],[JeHdrHst].[GRSPROFITSELFLAG],[JeHdrHst].[MISCCHARGE],[JeHdrHst].[MISCTAX],[JeHdrHst].[CHANGEFLAG],[JeHdrHst].[TEMPLATE],[JeHdrHst].[HEASEQNUM],[JeHdrHst].[DATEEXP],[JeHdrHst].[ESTCOST],[JeHdrHst].[ESTSTARTDATE],[JeHdrHst].[ESTCOMPDATE],[JeHdrHst].[JOBSUPER],[JeHdrHst].[SUPERPHONE],[JeHdrHst].[LOCKED],[JeHdrHst].[TEMPLATENUM],[JeHdrHst].[TEMPLATESUBNUM],[JeHdrHst].[DATE_ENTERED],[JeHdrHst].[CUST_FAX],[JeHdrHst].[CUST_EMAIL_ADDRESS],[JeHdrHst].[CUST_TAX_EXEMPT],[JeHdrHst].[CUST_SEQNUMBER],[JeHdrHst].[CUST_TERMS],[JeHdrHst].[CUST_TAX_STATUS],[JeHdrHst].[CUST_DISC_RATE],[JeHdrHst].[CUST_DISC_AMT],[JeHdrHst].[JOB_TELEPHONE1],[JeHdrHst].[JOB_FAX],[JeHdrHst].[JOB_EMAIL_ADDRESS],[JeHdrHst].[CUSTSHIPSEQNUM],[JeHdrHst].[JOB_SUPER_FAX],[JeHdrHst].[JOB_SUPER_EMAIL_ADDRESS],[JeHdrHst].[JOB_TYPE],[JeHdrHst].[MEASUREDATE],[JeHdrHst].[LONGPONUM],[JeHdrHst].[IS_BEING_TRACKED],[JeHdrHst].[NUMBER_TIMES_EXPORTED],[JeHdrHst].[ESTIMATE_SEQUENCE_NUMBER],[JeHdrHst].[POSTEDBYPROGRAM],[JeHdrHst].[USER1],[JeHdrHst].[USER2],[JeHdrHst].[VERSION_NUMBER],[JeHdrHst].[OVERAGENAME],[JeHdrHst].[OVERAGEADDR1],[JeHdrHst].[OVERAGEADDR2],[JeHdrHst].[OVERAGECITY],[JeHdrHst].[OVERAGESTATE],[JeHdrHst].[OVERAGEZIP],[JeHdrHst].[OVERAGECOUNTY],[JeHdrHst].[TERMS],[JeHdrHst].[OVERHEADMARGINPERCENT],[JeHdrHst].[OVERHEADMARGIN],[JeHdrHst].[OVERHEADMARGINTYPE],[JeHdrHst].[RESERVED],[JeHdrHst].[INVOICENUMBER],[JeHdrHst].[EXPORTEDMATERIALTOTAL],[JeHdrHst].[EXPORTEDLABORTOTAL],[JeHdrHst].[EXPORTEDOVGMATERIALTOTAL],[JeHdrHst].[EXPORTEDOVGLABORTOTAL],[JeHdrHst].[EXPORTEDPRIMATLINETAX],[JeHdrHst].[EXPORTEDOVRMATLINETAX],[JeHdrHst].[Store_Loc],[JeHdrHst].[Tracked],[JeHdrHst].[OverageInvoiceNumber],[JeHdrHst].[AppendedToExistingOrder],[JeHdrHst].[AppendedToExistingOverage],[JeHdrHst].[MiscGSTIncl],[JeHdrHst].[EstTotalGSTIncl],[JeHdrHst].[CustSeqNum],[JeHdrHst].[InsertedBy],[JeHdrHst].[InsertedDateTime],[JeHdrHst].[LastChangedBy],[JeHdrHst].[LastChangedDateTime],[JeHdrHst].[CustOvrgSeqNum],[JeHdrHst].[HoldTypeSeqNum],[JeHdrHst].[Occupied],[JeHdrHst].[TaxInclusive],[JeHdrHst].[CARecycleFee],[JeHdrHst].[CutsAllowed],[JeHdrHst].[OverheadFixed],[JeHdrHst].[OverheadPercent],[JeHdrHst].[CustTelephone2],[JeHdrHst].[WebPublished],[JeHdrHst].[LMSID],[JeHdrHst].[OverheadByLine],[JeHdrHst].[AdSource],[JeHdrHst].[OrderType],[JeHdrHst].[ServiceType],[JeHdrHst].[ContractType],[JeHdrHst].[ApplyCARecycleFee],[JeHdrHst].[APILock],[JeHdrHst].[CommSplitPerc] FROM [dbo].[JeHdrHst] WITH(NOLOCK) ";
        #endregion

        #region Cached (Original) Values
        /// <summary>
        /// Cached key, set only by the constructors, Init and Delete. Save never compares SEQNUM
        /// with it, because the key is never part of the SET list. After a successful insert,
        /// SEQNUM holds the new key while this field stays 0 until Refresh runs Init. If that
        /// Refresh finds nothing, a later ResetFromCached copies 0 back into SEQNUM and the
        /// instance counts as unsaved again.
        /// </summary>
        private Int32 _sEQNUM;
        /// <summary>
        /// Cached twins like this one are the baseline that Save's update branch compares with the
        /// live properties. For String columns the test is the string inequality operator, which
        /// compares contents, so assigning a new string with the same characters writes nothing.
        /// Not-nullable string columns such as this one start as an empty string in the default
        /// constructor; nullable ones start as null.
        /// </summary>
        private String _eSTNUM;
        /// <summary>
        /// Boolean twin for a column that Init reads with GetByte, so the database holds a tinyint
        /// that is converted on the way in. Save sends the Boolean back through the untyped
        /// parameter overload. Because the column is not nullable, the field is a plain Boolean and
        /// starts false.
        /// </summary>
        private Boolean _sUBNUM;
        /// <summary>
        /// Date twin for a column that Init reads as text and parses with Date.DateFromString. The
        /// default constructor starts it at null even though the column is listed as not nullable,
        /// so a new instance whose ESTDATE is never set hands a null Date to the insert's parameter
        /// helper.
        /// </summary>
        private Date _eSTDATE;
        private String _cUSTNAME;
        private String _cUSTADDR1;
        private String _cUSTADDR2;
        private String _cUSTCITY;
        private String _cUSTSTATE;
        private String _cUSTZIP;
        private String _cUSTCNTY;
        /// <summary>
        /// PROJNAME is not nullable and its parameter is 80 characters wide through PROJNAME_SIZE,
        /// the same width as CUSTNAME and OVERAGENAME. It starts as an empty string and is read
        /// with GetString, which throws if a row ever holds NULL here.
        /// </summary>
        private String _pROJNAME;
        private String _pROJADDR1;
        private String _pROJADDR2;
        private String _pROJCITY;
        /// <summary>
        /// PROJST is nullable and its parameter is only 2 characters wide, narrower than the 5 used
        /// for CUSTSTATE and OVERAGESTATE, so the two kinds of state value are not interchangeable
        /// in width.
        /// </summary>
        private String _pROJST;
        private String _pROJZIP;
        private String _pROJCNTY;
        /// <summary>
        /// MODEL is a not-nullable string, read with GetString and passed through
        /// EvalStringIgnoreTab, and written with a 30-character VarChar parameter through
        /// MODEL_SIZE.
        /// </summary>
        private String _mODEL;
        private String _tELEPHONE;
        private String _sALESPER1;
        private String _sALESPER2;
        private String _jOBNUMBER;
        /// <summary>
        /// Nullable Double twin. Save compares with the lifted != operator, where null against null
        /// is equal and writes nothing, but null against 0 is different, so changing MATERIAL from
        /// null to 0 writes the column. The test is exact: a value recomputed as 0.1 + 0.2 differs
        /// from a cached 0.3 and is written even though both print alike.
        /// </summary>
        private Double? _mATERIAL;
        private Double? _iNSTSERVICE;
        private Double? _sALESTAX;
        private Double? _eSTTOTAL;
        private Double? _eSTGP;
        private Double? _gRSPROFITPCT1;
        private Double? _gRSPROFITPCT2;
        private Double? _gRSPROFITPCT3;
        /// <summary>
        /// Nullable Boolean twin. Init reads the column with GetNullableTinyInt and converts it, so
        /// the database keeps a tinyint while the class exposes true, false or null. Each of the
        /// three states counts as a different value when Save looks for changes.
        /// </summary>
        private Boolean? _gRSPROFITSELFLAG;
        private Double? _mISCCHARGE;
        private Double? _mISCTAX;
        private Boolean? _cHANGEFLAG;
        private Boolean? _tEMPLATE;
        /// <summary>
        /// Nullable Int32 twin. A database NULL arrives as null through GetNullableInt, unlike the
        /// not-nullable Int32 columns, which are read with GetInt32 and have no way to represent a
        /// missing value.
        /// </summary>
        private Int32? _hEASEQNUM;
        private Date _dATEEXP;
        private Double? _eSTCOST;
        private Date _eSTSTARTDATE;
        private Date _eSTCOMPDATE;
        /// <summary>
        /// Nullable string twin whose parameter is declared as fixed-length Char of 25 rather than
        /// VarChar, with the width written inline in both Save branches instead of in a SIZE
        /// constant.
        /// </summary>
        private String _jOBSUPER;
        private String _sUPERPHONE;
        private Boolean? _lOCKED;
        private String _tEMPLATENUM;
        /// <summary>
        /// Not-nullable Boolean twin read with GetByte, so a NULL in this column would make Init
        /// throw and stop the read partway through the row.
        /// </summary>
        private Boolean _tEMPLATESUBNUM;
        private Date _dATE_ENTERED;
        private String _cUST_FAX;
        private String _cUST_EMAIL_ADDRESS;
        private Boolean? _cUST_TAX_EXEMPT;
        private Int32? _cUST_SEQNUMBER;
        private String _cUST_TERMS;
        /// <summary>
        /// Nullable string twin; Save declares its parameter as Char with a width of 1, given
        /// inline in both Save branches.
        /// </summary>
        private String _cUST_TAX_STATUS;
        private Double? _cUST_DISC_RATE;
        private Double? _cUST_DISC_AMT;
        private String _jOB_TELEPHONE1;
        private String _jOB_FAX;
        private String _jOB_EMAIL_ADDRESS;
        private Int32? _cUSTSHIPSEQNUM;
        private String _jOB_SUPER_FAX;
        private String _jOB_SUPER_EMAIL_ADDRESS;
        private Int32? _jOB_TYPE;
        private Date _mEASUREDATE;
        private String _lONGPONUM;
        private Boolean? _iS_BEING_TRACKED;
        private Int32? _nUMBER_TIMES_EXPORTED;
        private Int32? _eSTIMATE_SEQUENCE_NUMBER;
        /// <summary>
        /// Nullable string twin written as Char 5. It is read with GetNullableString, so any
        /// padding the database keeps is returned as stored.
        /// </summary>
        private String _pOSTEDBYPROGRAM;
        private String _uSER1;
        private String _uSER2;
        private String _vERSION_NUMBER;
        private String _oVERAGENAME;
        private String _oVERAGEADDR1;
        private String _oVERAGEADDR2;
        private String _oVERAGECITY;
        private String _oVERAGESTATE;
        private String _oVERAGEZIP;
        private String _oVERAGECOUNTY;
        private String _tERMS;
        private Double? _oVERHEADMARGINPERCENT;
        private Double? _oVERHEADMARGIN;
        /// <summary>
        /// Nullable string twin sent as a single fixed-length character, Char 1. It sits beside the
        /// two nullable Double margin values read from the neighbouring ordinals.
        /// </summary>
        private String _oVERHEADMARGINTYPE;
        /// <summary>
        /// Nullable string twin with the widest parameter in the class, Char 501, given inline in
        /// both Save branches.
        /// </summary>
        private String _rESERVED;
        private String _iNVOICENUMBER;
        private Double? _eXPORTEDMATERIALTOTAL;
        private Double? _eXPORTEDLABORTOTAL;
        private Double? _eXPORTEDOVGMATERIALTOTAL;
        private Double? _eXPORTEDOVGLABORTOTAL;
        private Double? _eXPORTEDPRIMATLINETAX;
        private Double? _eXPORTEDOVRMATLINETAX;
        /// <summary>
        /// Not-nullable Int32 twin, read with GetInt32 and started at 0 by the default constructor,
        /// so a new instance inserted without setting Store_Loc stores 0 rather than NULL.
        /// </summary>
        private Int32 _store_Loc;
        private Int32 _tracked;
        /// <summary>
        /// Not-nullable string twin, distinct from the nullable INVOICENUMBER. Its parameter width
        /// of 9 comes from OVERAGEINVOICENUMBER_SIZE, one more than INVOICENUMBER_SIZE.
        /// </summary>
        private String _overageInvoiceNumber;
        private Int32 _appendedToExistingOrder;
        private Int32 _appendedToExistingOverage;
        /// <summary>
        /// Not-nullable Double twin read with GetDouble. It starts at 0D, so unlike the nullable
        /// money columns it never holds null, and any move away from 0 counts as a change to write.
        /// </summary>
        private Double _miscGSTIncl;
        private Double _estTotalGSTIncl;
        /// <summary>
        /// A not-nullable Int32 that starts at 0, separate from the nullable CUST_SEQNUMBER twin;
        /// both are read, compared and written independently.
        /// </summary>
        private Int32 _custSeqNum;
        /// <summary>
        /// Audit twins such as this one are set only by the constructors, Init and Delete. Save
        /// never writes InsertedBy, InsertedDateTime, LastChangedBy or LastChangedDateTime: none of
        /// the four is in the insert column list or among the update checks. Their values therefore
        /// come only from what Refresh reads back after a write.
        /// </summary>
        private String _insertedBy;
        private DateTime? _insertedDateTime;
        private String _lastChangedBy;
        /// <summary>
        /// Twin of the stamp used in the update's WHERE condition. Save reads the
        /// LastChangedDateTime property rather than this field, and that property's setter is
        /// internal, so from outside the assembly the two stay equal between reads. Merge and the
        /// copy constructor assign the property, and the copied stamp is then the one the update
        /// checks.
        /// </summary>
        private DateTime? _lastChangedDateTime;
        private Int32 _custOvrgSeqNum;
        private Int32 _holdTypeSeqNum;
        /// <summary>
        /// Not-nullable Boolean twin read with GetByte, one of the few flags here that cannot be
        /// null. It starts false in the default constructor.
        /// </summary>
        private Boolean _occupied;
        private Boolean? _taxInclusive;
        /// <summary>
        /// The only single-precision twin. Init reads it with GetNullableFloat, and Save's change
        /// test compares Single? values, so anything assigned is rounded to float precision before
        /// it is compared.
        /// </summary>
        private Single? _cARecycleFee;
        private Int32? _cutsAllowed;
        private Boolean? _overheadFixed;
        private Double? _overheadPercent;
        private String _custTelephone2;
        private Boolean? _webPublished;
        /// <summary>
        /// Not-nullable string twin that starts empty and is written with a VarChar parameter of
        /// LMSID_SIZE, 18 characters.
        /// </summary>
        private String _lMSID;
        private Boolean? _overheadByLine;
        /// <summary>
        /// One of four nullable Int32 twins, with OrderType, ServiceType and ContractType, that are
        /// read from consecutive ordinals 114 to 117 and start as null.
        /// </summary>
        private Int32? _adSource;
        private Int32? _orderType;
        private Int32? _serviceType;
        private Int32? _contractType;
        private Boolean? _applyCARecycleFee;
        /// <summary>
        /// Not-nullable string twin; Save declares its parameter 161 characters wide through
        /// APILOCK_SIZE and passes false as EvalSqlString's first flag.
        /// </summary>
        private String _aPILock;
        /// <summary>
        /// Last twin, matching reader ordinal 120, the final column of BASE_QUERY. A column added
        /// to the table needs a twin here and a line in each constructor, Init, Merge,
        /// ResetFromCached, both Save branches and BASE_QUERY, or the omitted place silently skips
        /// it.
        /// </summary>
        private Double? _commSplitPerc;
        #endregion

        #region Constructors
        /// <summary>
        /// Create an empty JeHdrHst Object
        /// </summary>
        public JeHdrHst() : base()
        {
            // Every property and its twin receive the same default, so a fresh instance has no
            // differences for Save to find. The chained assignment evaluates right to left: the
            // property is set first and the field takes the same value. SEQNUM starts at 0, which
            // makes ExistsInDatabase false and sends the first Save down the insert branch.
            _sEQNUM = SEQNUM = 0;
            // Not-nullable string columns start as an empty string and nullable ones as null. This
            // is the same split that decides the first flag passed to
            // AbstractBaseModel.EvalSqlString when Save builds each string parameter.
            _eSTNUM = ESTNUM = "";
            _sUBNUM = SUBNUM = false;
            // Date columns start at null here whether or not they are listed as nullable, so any
            // date not set before Save reaches the insert's parameter helper as null.
            _eSTDATE = ESTDATE = null;
            _cUSTNAME = CUSTNAME = "";
            _cUSTADDR1 = CUSTADDR1 = null;
            _cUSTADDR2 = CUSTADDR2 = null;
            _cUSTCITY = CUSTCITY = null;
            _cUSTSTATE = CUSTSTATE = "";
            _cUSTZIP = CUSTZIP = null;
            _cUSTCNTY = CUSTCNTY = null;
            _pROJNAME = PROJNAME = "";
            _pROJADDR1 = PROJADDR1 = null;
            _pROJADDR2 = PROJADDR2 = null;
            _pROJCITY = PROJCITY = null;
            _pROJST = PROJST = null;
            _pROJZIP = PROJZIP = null;
            _pROJCNTY = PROJCNTY = null;
            _mODEL = MODEL = "";
            _tELEPHONE = TELEPHONE = "";
            _sALESPER1 = SALESPER1 = null;
            _sALESPER2 = SALESPER2 = null;
            _jOBNUMBER = JOBNUMBER = "";
            _mATERIAL = MATERIAL = null;
            _iNSTSERVICE = INSTSERVICE = null;
            _sALESTAX = SALESTAX = null;
            _eSTTOTAL = ESTTOTAL = null;
            _eSTGP = ESTGP = null;
            _gRSPROFITPCT1 = GRSPROFITPCT1 = null;
            _gRSPROFITPCT2 = GRSPROFITPCT2 = null;
            _gRSPROFITPCT3 = GRSPROFITPCT3 = null;
            _gRSPROFITSELFLAG = GRSPROFITSELFLAG = null;
            _mISCCHARGE = MISCCHARGE = null;
            _mISCTAX = MISCTAX = null;
            _cHANGEFLAG = CHANGEFLAG = null;
            _tEMPLATE = TEMPLATE = null;
            _hEASEQNUM = HEASEQNUM = null;
            _dATEEXP = DATEEXP = null;
            _eSTCOST = ESTCOST = null;
            _eSTSTARTDATE = ESTSTARTDATE = null;
            _eSTCOMPDATE = ESTCOMPDATE = null;
            _jOBSUPER = JOBSUPER = null;
            _sUPERPHONE = SUPERPHONE = null;
            _lOCKED = LOCKED = null;
            // TEMPLATENUM is not nullable, so it starts empty rather than null and is written as
            // an 8-character VarChar.
            _tEMPLATENUM = TEMPLATENUM = "";
            _tEMPLATESUBNUM = TEMPLATESUBNUM = false;
            _dATE_ENTERED = DATE_ENTERED = null;
            _cUST_FAX = CUST_FAX = null;
            _cUST_EMAIL_ADDRESS = CUST_EMAIL_ADDRESS = "";
            _cUST_TAX_EXEMPT = CUST_TAX_EXEMPT = null;
            _cUST_SEQNUMBER = CUST_SEQNUMBER = null;
            _cUST_TERMS = CUST_TERMS = null;
            _cUST_TAX_STATUS = CUST_TAX_STATUS = null;
            _cUST_DISC_RATE = CUST_DISC_RATE = null;
            _cUST_DISC_AMT = CUST_DISC_AMT = null;
            _jOB_TELEPHONE1 = JOB_TELEPHONE1 = null;
            _jOB_FAX = JOB_FAX = null;
            _jOB_EMAIL_ADDRESS = JOB_EMAIL_ADDRESS = "";
            _cUSTSHIPSEQNUM = CUSTSHIPSEQNUM = null;
            _jOB_SUPER_FAX = JOB_SUPER_FAX = null;
            _jOB_SUPER_EMAIL_ADDRESS = JOB_SUPER_EMAIL_ADDRESS = "";
            _jOB_TYPE = JOB_TYPE = null;
            _mEASUREDATE = MEASUREDATE = null;
            _lONGPONUM = LONGPONUM = null;
            _iS_BEING_TRACKED = IS_BEING_TRACKED = null;
            _nUMBER_TIMES_EXPORTED = NUMBER_TIMES_EXPORTED = null;
            _eSTIMATE_SEQUENCE_NUMBER = ESTIMATE_SEQUENCE_NUMBER = null;
            _pOSTEDBYPROGRAM = POSTEDBYPROGRAM = null;
            // USER1 and USER2 are both not-nullable strings and start empty, so a new row gets
            // empty strings unless the caller sets them.
            _uSER1 = USER1 = "";
            _uSER2 = USER2 = "";
            _vERSION_NUMBER = VERSION_NUMBER = null;
            _oVERAGENAME = OVERAGENAME = "";
            _oVERAGEADDR1 = OVERAGEADDR1 = null;
            _oVERAGEADDR2 = OVERAGEADDR2 = null;
            _oVERAGECITY = OVERAGECITY = null;
            _oVERAGESTATE = OVERAGESTATE = "";
            _oVERAGEZIP = OVERAGEZIP = null;
            _oVERAGECOUNTY = OVERAGECOUNTY = null;
            _tERMS = TERMS = null;
            _oVERHEADMARGINPERCENT = OVERHEADMARGINPERCENT = null;
            _oVERHEADMARGIN = OVERHEADMARGIN = null;
            _oVERHEADMARGINTYPE = OVERHEADMARGINTYPE = null;
            _rESERVED = RESERVED = null;
            _iNVOICENUMBER = INVOICENUMBER = null;
            _eXPORTEDMATERIALTOTAL = EXPORTEDMATERIALTOTAL = null;
            _eXPORTEDLABORTOTAL = EXPORTEDLABORTOTAL = null;
            _eXPORTEDOVGMATERIALTOTAL = EXPORTEDOVGMATERIALTOTAL = null;
            _eXPORTEDOVGLABORTOTAL = EXPORTEDOVGLABORTOTAL = null;
            _eXPORTEDPRIMATLINETAX = EXPORTEDPRIMATLINETAX = null;
            _eXPORTEDOVRMATLINETAX = EXPORTEDOVRMATLINETAX = null;
            // Not-nullable Int32 columns start at 0. Store_Loc, Tracked, the two Appended columns,
            // CustSeqNum, CustOvrgSeqNum and HoldTypeSeqNum all go into a new row as 0 unless set.
            _store_Loc = Store_Loc = 0;
            _tracked = Tracked = 0;
            _overageInvoiceNumber = OverageInvoiceNumber = "";
            _appendedToExistingOrder = AppendedToExistingOrder = 0;
            _appendedToExistingOverage = AppendedToExistingOverage = 0;
            // The two not-nullable Double columns start at 0D, so a new row stores zero amounts
            // for them rather than NULL.
            _miscGSTIncl = MiscGSTIncl = 0D;
            _estTotalGSTIncl = EstTotalGSTIncl = 0D;
            _custSeqNum = CustSeqNum = 0;
            // The audit strings start empty and the audit times null, the same values Delete puts
            // back after removing a row.
            _insertedBy = InsertedBy = "";
            // Here the property comes first in reading order, but both sides receive null, so the
            // outcome matches the other lines.
            InsertedDateTime = _insertedDateTime = null;
            _lastChangedBy = LastChangedBy = "";
            LastChangedDateTime = _lastChangedDateTime = null;
            _custOvrgSeqNum = CustOvrgSeqNum = 0;
            _holdTypeSeqNum = HoldTypeSeqNum = 0;
            _occupied = Occupied = false;
            _taxInclusive = TaxInclusive = null;
            _cARecycleFee = CARecycleFee = null;
            _cutsAllowed = CutsAllowed = null;
            _overheadFixed = OverheadFixed = null;
            _overheadPercent = OverheadPercent = null;
            // CustTelephone2 is not nullable and starts empty; its parameter width of 13 is one
            // more than TELEPHONE_SIZE.
            _custTelephone2 = CustTelephone2 = "";
            _webPublished = WebPublished = null;
            _lMSID = LMSID = "";
            _overheadByLine = OverheadByLine = null;
            // The four nullable Int32 type codes are assigned property first, like the audit
            // times; both sides still end at null.
            AdSource = _adSource = null;
            OrderType = _orderType = null;
            ServiceType = _serviceType = null;
            ContractType = _contractType = null;
            _applyCARecycleFee = ApplyCARecycleFee = null;
            // APILock starts as an empty string, not null, because the column is not nullable.
            _aPILock = APILock = "";
            _commSplitPerc = CommSplitPerc = null;
            // The hook runs after every default is in place and receives true only from this
            // constructor. The other constructors chain here, so it always runs once with true.
            // The reader constructor and the copy constructor with a non-null source then run it a
            // second time with false, after the real values are loaded.
            AddOnInit(true);
        }

        /// <summary>
        /// Create a new JeHdrHst Object that is a copy of the provided one
        /// </summary>
        /// <param name="jehdrhst">The JeHdrHst Object to copy</param>
        public JeHdrHst(JeHdrHst jehdrhst, bool clearPrimaryKey = true) : this()
        {
            // A null source leaves the defaults set by this() and skips the second AddOnInit call,
            // so the result equals an empty instance.
            if (jehdrhst != null)
            {
                // By default the key is not copied, so the copy keeps SEQNUM 0: Save inserts it as
                // a new row under a fresh key, and Equals treats it as different from a saved
                // source. Passing false copies the key, which makes the copy equal to the source
                // and sends its Save down the update branch against the same row.
                if (clearPrimaryKey == false)
                    SEQNUM = _sEQNUM = jehdrhst.SEQNUM;
                // Both the property and its twin take the source's current property value, not the
                // source's twin. Unsaved changes on the source therefore become the copy's
                // baseline. For example, if the source read ESTNUM as A1 and was then set to B2,
                // the copy caches B2, and an update through the copy does not write ESTNUM.
                ESTNUM = _eSTNUM = jehdrhst.ESTNUM;
                SUBNUM = _sUBNUM = jehdrhst.SUBNUM;
                ESTDATE = _eSTDATE = jehdrhst.ESTDATE;
                CUSTNAME = _cUSTNAME = jehdrhst.CUSTNAME;
                CUSTADDR1 = _cUSTADDR1 = jehdrhst.CUSTADDR1;
                CUSTADDR2 = _cUSTADDR2 = jehdrhst.CUSTADDR2;
                CUSTCITY = _cUSTCITY = jehdrhst.CUSTCITY;
                CUSTSTATE = _cUSTSTATE = jehdrhst.CUSTSTATE;
                CUSTZIP = _cUSTZIP = jehdrhst.CUSTZIP;
                CUSTCNTY = _cUSTCNTY = jehdrhst.CUSTCNTY;
                PROJNAME = _pROJNAME = jehdrhst.PROJNAME;
                PROJADDR1 = _pROJADDR1 = jehdrhst.PROJADDR1;
                PROJADDR2 = _pROJADDR2 = jehdrhst.PROJADDR2;
                PROJCITY = _pROJCITY = jehdrhst.PROJCITY;
                PROJST = _pROJST = jehdrhst.PROJST;
                PROJZIP = _pROJZIP = jehdrhst.PROJZIP;
                PROJCNTY = _pROJCNTY = jehdrhst.PROJCNTY;
                MODEL = _mODEL = jehdrhst.MODEL;
                TELEPHONE = _tELEPHONE = jehdrhst.TELEPHONE;
                SALESPER1 = _sALESPER1 = jehdrhst.SALESPER1;
                SALESPER2 = _sALESPER2 = jehdrhst.SALESPER2;
                JOBNUMBER = _jOBNUMBER = jehdrhst.JOBNUMBER;
                MATERIAL = _mATERIAL = jehdrhst.MATERIAL;
                INSTSERVICE = _iNSTSERVICE = jehdrhst.INSTSERVICE;
                SALESTAX = _sALESTAX = jehdrhst.SALESTAX;
                ESTTOTAL = _eSTTOTAL = jehdrhst.ESTTOTAL;
                ESTGP = _eSTGP = jehdrhst.ESTGP;
                GRSPROFITPCT1 = _gRSPROFITPCT1 = jehdrhst.GRSPROFITPCT1;
                GRSPROFITPCT2 = _gRSPROFITPCT2 = jehdrhst.GRSPROFITPCT2;
                GRSPROFITPCT3 = _gRSPROFITPCT3 = jehdrhst.GRSPROFITPCT3;
                GRSPROFITSELFLAG = _gRSPROFITSELFLAG = jehdrhst.GRSPROFITSELFLAG;
                MISCCHARGE = _mISCCHARGE = jehdrhst.MISCCHARGE;
                MISCTAX = _mISCTAX = jehdrhst.MISCTAX;
                CHANGEFLAG = _cHANGEFLAG = jehdrhst.CHANGEFLAG;
                TEMPLATE = _tEMPLATE = jehdrhst.TEMPLATE;
                HEASEQNUM = _hEASEQNUM = jehdrhst.HEASEQNUM;
                DATEEXP = _dATEEXP = jehdrhst.DATEEXP;
                ESTCOST = _eSTCOST = jehdrhst.ESTCOST;
                ESTSTARTDATE = _eSTSTARTDATE = jehdrhst.ESTSTARTDATE;
                ESTCOMPDATE = _eSTCOMPDATE = jehdrhst.ESTCOMPDATE;
                JOBSUPER = _jOBSUPER = jehdrhst.JOBSUPER;
                SUPERPHONE = _sUPERPHONE = jehdrhst.SUPERPHONE;
                LOCKED = _lOCKED = jehdrhst.LOCKED;
                TEMPLATENUM = _tEMPLATENUM = jehdrhst.TEMPLATENUM;
                TEMPLATESUBNUM = _tEMPLATESUBNUM = jehdrhst.TEMPLATESUBNUM;
                DATE_ENTERED = _dATE_ENTERED = jehdrhst.DATE_ENTERED;
                CUST_FAX = _cUST_FAX = jehdrhst.CUST_FAX;
                CUST_EMAIL_ADDRESS = _cUST_EMAIL_ADDRESS = jehdrhst.CUST_EMAIL_ADDRESS;
                CUST_TAX_EXEMPT = _cUST_TAX_EXEMPT = jehdrhst.CUST_TAX_EXEMPT;
                CUST_SEQNUMBER = _cUST_SEQNUMBER = jehdrhst.CUST_SEQNUMBER;
                CUST_TERMS = _cUST_TERMS = jehdrhst.CUST_TERMS;
                CUST_TAX_STATUS = _cUST_TAX_STATUS = jehdrhst.CUST_TAX_STATUS;
                CUST_DISC_RATE = _cUST_DISC_RATE = jehdrhst.CUST_DISC_RATE;
                CUST_DISC_AMT = _cUST_DISC_AMT = jehdrhst.CUST_DISC_AMT;
                JOB_TELEPHONE1 = _jOB_TELEPHONE1 = jehdrhst.JOB_TELEPHONE1;
                JOB_FAX = _jOB_FAX = jehdrhst.JOB_FAX;
                JOB_EMAIL_ADDRESS = _jOB_EMAIL_ADDRESS = jehdrhst.JOB_EMAIL_ADDRESS;
                CUSTSHIPSEQNUM = _cUSTSHIPSEQNUM = jehdrhst.CUSTSHIPSEQNUM;
                JOB_SUPER_FAX = _jOB_SUPER_FAX = jehdrhst.JOB_SUPER_FAX;
                JOB_SUPER_EMAIL_ADDRESS = _jOB_SUPER_EMAIL_ADDRESS = jehdrhst.JOB_SUPER_EMAIL_ADDRESS;
                JOB_TYPE = _jOB_TYPE = jehdrhst.JOB_TYPE;
                MEASUREDATE = _mEASUREDATE = jehdrhst.MEASUREDATE;
                LONGPONUM = _lONGPONUM = jehdrhst.LONGPONUM;
                IS_BEING_TRACKED = _iS_BEING_TRACKED = jehdrhst.IS_BEING_TRACKED;
                NUMBER_TIMES_EXPORTED = _nUMBER_TIMES_EXPORTED = jehdrhst.NUMBER_TIMES_EXPORTED;
                ESTIMATE_SEQUENCE_NUMBER = _eSTIMATE_SEQUENCE_NUMBER = jehdrhst.ESTIMATE_SEQUENCE_NUMBER;
                POSTEDBYPROGRAM = _pOSTEDBYPROGRAM = jehdrhst.POSTEDBYPROGRAM;
                USER1 = _uSER1 = jehdrhst.USER1;
                USER2 = _uSER2 = jehdrhst.USER2;
                VERSION_NUMBER = _vERSION_NUMBER = jehdrhst.VERSION_NUMBER;
                OVERAGENAME = _oVERAGENAME = jehdrhst.OVERAGENAME;
                OVERAGEADDR1 = _oVERAGEADDR1 = jehdrhst.OVERAGEADDR1;
                OVERAGEADDR2 = _oVERAGEADDR2 = jehdrhst.OVERAGEADDR2;
                OVERAGECITY = _oVERAGECITY = jehdrhst.OVERAGECITY;
                OVERAGESTATE = _oVERAGESTATE = jehdrhst.OVERAGESTATE;
                OVERAGEZIP = _oVERAGEZIP = jehdrhst.OVERAGEZIP;
                OVERAGECOUNTY = _oVERAGECOUNTY = jehdrhst.OVERAGECOUNTY;
                TERMS = _tERMS = jehdrhst.TERMS;
                OVERHEADMARGINPERCENT = _oVERHEADMARGINPERCENT = jehdrhst.OVERHEADMARGINPERCENT;
                OVERHEADMARGIN = _oVERHEADMARGIN = jehdrhst.OVERHEADMARGIN;
                OVERHEADMARGINTYPE = _oVERHEADMARGINTYPE = jehdrhst.OVERHEADMARGINTYPE;
                RESERVED = _rESERVED = jehdrhst.RESERVED;
                INVOICENUMBER = _iNVOICENUMBER = jehdrhst.INVOICENUMBER;
                EXPORTEDMATERIALTOTAL = _eXPORTEDMATERIALTOTAL = jehdrhst.EXPORTEDMATERIALTOTAL;
                EXPORTEDLABORTOTAL = _eXPORTEDLABORTOTAL = jehdrhst.EXPORTEDLABORTOTAL;
                EXPORTEDOVGMATERIALTOTAL = _eXPORTEDOVGMATERIALTOTAL = jehdrhst.EXPORTEDOVGMATERIALTOTAL;
                EXPORTEDOVGLABORTOTAL = _eXPORTEDOVGLABORTOTAL = jehdrhst.EXPORTEDOVGLABORTOTAL;
                EXPORTEDPRIMATLINETAX = _eXPORTEDPRIMATLINETAX = jehdrhst.EXPORTEDPRIMATLINETAX;
                EXPORTEDOVRMATLINETAX = _eXPORTEDOVRMATLINETAX = jehdrhst.EXPORTEDOVRMATLINETAX;
                // Not-nullable numbers are copied as they stand, so a copy of a
                // default-constructed source carries 0 in each of them.
                Store_Loc = _store_Loc = jehdrhst.Store_Loc;
                Tracked = _tracked = jehdrhst.Tracked;
                OverageInvoiceNumber = _overageInvoiceNumber = jehdrhst.OverageInvoiceNumber;
                AppendedToExistingOrder = _appendedToExistingOrder = jehdrhst.AppendedToExistingOrder;
                AppendedToExistingOverage = _appendedToExistingOverage = jehdrhst.AppendedToExistingOverage;
                MiscGSTIncl = _miscGSTIncl = jehdrhst.MiscGSTIncl;
                EstTotalGSTIncl = _estTotalGSTIncl = jehdrhst.EstTotalGSTIncl;
                CustSeqNum = _custSeqNum = jehdrhst.CustSeqNum;
                // The audit values are copied too. With clearPrimaryKey false, the copied
                // LastChangedDateTime is the stamp the copy's update puts in its WHERE condition,
                // so that update only matches while the row still carries the source's stamp.
                InsertedBy = _insertedBy = jehdrhst.InsertedBy;
                InsertedDateTime = _insertedDateTime = jehdrhst.InsertedDateTime;
                LastChangedBy = _lastChangedBy = jehdrhst.LastChangedBy;
                LastChangedDateTime = _lastChangedDateTime = jehdrhst.LastChangedDateTime;
                CustOvrgSeqNum = _custOvrgSeqNum = jehdrhst.CustOvrgSeqNum;
                HoldTypeSeqNum = _holdTypeSeqNum = jehdrhst.HoldTypeSeqNum;
                Occupied = _occupied = jehdrhst.Occupied;
                TaxInclusive = _taxInclusive = jehdrhst.TaxInclusive;
                CARecycleFee = _cARecycleFee = jehdrhst.CARecycleFee;
                CutsAllowed = _cutsAllowed = jehdrhst.CutsAllowed;
                OverheadFixed = _overheadFixed = jehdrhst.OverheadFixed;
                OverheadPercent = _overheadPercent = jehdrhst.OverheadPercent;
                CustTelephone2 = _custTelephone2 = jehdrhst.CustTelephone2;
                WebPublished = _webPublished = jehdrhst.WebPublished;
                LMSID = _lMSID = jehdrhst.LMSID;
                OverheadByLine = _overheadByLine = jehdrhst.OverheadByLine;
                AdSource = _adSource = jehdrhst.AdSource;
                OrderType = _orderType = jehdrhst.OrderType;
                ServiceType = _serviceType = jehdrhst.ServiceType;
                ContractType = _contractType = jehdrhst.ContractType;
                ApplyCARecycleFee = _applyCARecycleFee = jehdrhst.ApplyCARecycleFee;
                APILock = _aPILock = jehdrhst.APILock;
                CommSplitPerc = _commSplitPerc = jehdrhst.CommSplitPerc;
                // The second hook call, with false, comes only after every property and twin has
                // been copied.
                AddOnInit(false);
            }
        }

        /// <summary>
        /// Create a populated JeHdrHst object from the SqlDataReader Provided
        /// </summary>
        /// <param name="rs">The SqlDataReader to get values from (Position must be set to 'next record')</param>
        internal JeHdrHst(SqlDataReader rs) : this()
        {
            // The chained this() has already set the defaults and called AddOnInit(true). Init
            // then overwrites every property and twin from the current row, and AddOnInit(false)
            // runs last. The reader must already be on a row from a query with BASE_QUERY's column
            // order, as in both Get methods after rs.Read returns true.
            Init(rs);
            AddOnInit(false);
        }

        /// <summary>
        /// Reads the 121 columns of BASE_QUERY by ordinal, 0 for SEQNUM through 120 for
        /// CommSplitPerc, and sets each property and its twin to the same value. Both the reader
        /// constructor and Refresh use it, so after either one the instance has no pending changes.
        /// Ordinals are positional: inserting a column anywhere but at the end of BASE_QUERY shifts
        /// every later read.
        /// </summary>
        private void Init(SqlDataReader rs)
        {
            // GetInt32 throws on a NULL, which the key column never gives. The value becomes both
            // SEQNUM and its twin, so ExistsInDatabase is true afterwards for any non-zero key.
            SEQNUM = _sEQNUM = rs.GetInt32(0);
            // Not-nullable strings are read with GetString, which throws on NULL, and passed
            // through EvalStringIgnoreTab. Nullable strings further down use GetNullableString
            // without that step, so the two groups are handled differently on the way in.
            ESTNUM = _eSTNUM = rs.GetString(1).EvalStringIgnoreTab();
            // GetByte requires a tinyint column and throws on NULL. ConvertType<Boolean> turns the
            // byte into the Boolean property, with false passed as its argument.
            SUBNUM = _sUBNUM = rs.GetByte(2).ConvertType<Boolean>(false);
            // The date is stored as text: GetString reads it and Date.DateFromString parses it.
            // GetString throws on NULL, so every row must hold a string in each of the date
            // columns read this way.
            ESTDATE = _eSTDATE = Date.DateFromString(rs.GetString(3));
            CUSTNAME = _cUSTNAME = rs.GetString(4).EvalStringIgnoreTab();
            // Nullable strings use GetNullableString, so a database NULL becomes a null property,
            // which compares as unchanged against a null twin when Save runs.
            CUSTADDR1 = _cUSTADDR1 = rs.GetNullableString(5);
            CUSTADDR2 = _cUSTADDR2 = rs.GetNullableString(6);
            CUSTCITY = _cUSTCITY = rs.GetNullableString(7);
            CUSTSTATE = _cUSTSTATE = rs.GetString(8).EvalStringIgnoreTab();
            CUSTZIP = _cUSTZIP = rs.GetNullableString(9);
            CUSTCNTY = _cUSTCNTY = rs.GetNullableString(10);
            PROJNAME = _pROJNAME = rs.GetString(11).EvalStringIgnoreTab();
            PROJADDR1 = _pROJADDR1 = rs.GetNullableString(12);
            PROJADDR2 = _pROJADDR2 = rs.GetNullableString(13);
            PROJCITY = _pROJCITY = rs.GetNullableString(14);
            PROJST = _pROJST = rs.GetNullableString(15);
            PROJZIP = _pROJZIP = rs.GetNullableString(16);
            PROJCNTY = _pROJCNTY = rs.GetNullableString(17);
            MODEL = _mODEL = rs.GetString(18).EvalStringIgnoreTab();
            TELEPHONE = _tELEPHONE = rs.GetString(19).EvalStringIgnoreTab();
            SALESPER1 = _sALESPER1 = rs.GetNullableString(20);
            SALESPER2 = _sALESPER2 = rs.GetNullableString(21);
            JOBNUMBER = _jOBNUMBER = rs.GetString(22).EvalStringIgnoreTab();
            // Nullable float columns come back as Double? through GetNullableDouble, so NULL stays
            // null rather than turning into 0.
            MATERIAL = _mATERIAL = rs.GetNullableDouble(23);
            INSTSERVICE = _iNSTSERVICE = rs.GetNullableDouble(24);
            SALESTAX = _sALESTAX = rs.GetNullableDouble(25);
            ESTTOTAL = _eSTTOTAL = rs.GetNullableDouble(26);
            ESTGP = _eSTGP = rs.GetNullableDouble(27);
            GRSPROFITPCT1 = _gRSPROFITPCT1 = rs.GetNullableDouble(28);
            GRSPROFITPCT2 = _gRSPROFITPCT2 = rs.GetNullableDouble(29);
            GRSPROFITPCT3 = _gRSPROFITPCT3 = rs.GetNullableDouble(30);
            // Nullable tinyint flags are read with GetNullableTinyInt and converted to Boolean?,
            // which gives three states, where the not-nullable flags read with GetByte give only
            // two.
            GRSPROFITSELFLAG = _gRSPROFITSELFLAG = rs.GetNullableTinyInt(31).ConvertType<Boolean>(false);
            MISCCHARGE = _mISCCHARGE = rs.GetNullableDouble(32);
            MISCTAX = _mISCTAX = rs.GetNullableDouble(33);
            CHANGEFLAG = _cHANGEFLAG = rs.GetNullableTinyInt(34).ConvertType<Boolean>(false);
            TEMPLATE = _tEMPLATE = rs.GetNullableTinyInt(35).ConvertType<Boolean>(false);
            // HEASEQNUM is a nullable integer, so it is read with GetNullableInt and may come back
            // null.
            HEASEQNUM = _hEASEQNUM = rs.GetNullableInt(36);
            DATEEXP = _dATEEXP = Date.DateFromString(rs.GetString(37));
            ESTCOST = _eSTCOST = rs.GetNullableDouble(38);
            ESTSTARTDATE = _eSTSTARTDATE = Date.DateFromString(rs.GetString(39));
            ESTCOMPDATE = _eSTCOMPDATE = Date.DateFromString(rs.GetString(40));
            JOBSUPER = _jOBSUPER = rs.GetNullableString(41);
            SUPERPHONE = _sUPERPHONE = rs.GetNullableString(42);
            LOCKED = _lOCKED = rs.GetNullableTinyInt(43).ConvertType<Boolean>(false);
            TEMPLATENUM = _tEMPLATENUM = rs.GetString(44).EvalStringIgnoreTab();
            // A second not-nullable flag read with GetByte; a NULL here would make Init throw.
            TEMPLATESUBNUM = _tEMPLATESUBNUM = rs.GetByte(45).ConvertType<Boolean>(false);
            // DATE_ENTERED is parsed from text like the other business dates, through
            // Date.DateFromString.
            DATE_ENTERED = _dATE_ENTERED = Date.DateFromString(rs.GetString(46));
            CUST_FAX = _cUST_FAX = rs.GetNullableString(47);
            CUST_EMAIL_ADDRESS = _cUST_EMAIL_ADDRESS = rs.GetString(48).EvalStringIgnoreTab();
            CUST_TAX_EXEMPT = _cUST_TAX_EXEMPT = rs.GetNullableTinyInt(49).ConvertType<Boolean>(false);
            CUST_SEQNUMBER = _cUST_SEQNUMBER = rs.GetNullableInt(50);
            CUST_TERMS = _cUST_TERMS = rs.GetNullableString(51);
            CUST_TAX_STATUS = _cUST_TAX_STATUS = rs.GetNullableString(52);
            CUST_DISC_RATE = _cUST_DISC_RATE = rs.GetNullableDouble(53);
            CUST_DISC_AMT = _cUST_DISC_AMT = rs.GetNullableDouble(54);
            JOB_TELEPHONE1 = _jOB_TELEPHONE1 = rs.GetNullableString(55);
            JOB_FAX = _jOB_FAX = rs.GetNullableString(56);
            JOB_EMAIL_ADDRESS = _jOB_EMAIL_ADDRESS = rs.GetString(57).EvalStringIgnoreTab();
            CUSTSHIPSEQNUM = _cUSTSHIPSEQNUM = rs.GetNullableInt(58);
            JOB_SUPER_FAX = _jOB_SUPER_FAX = rs.GetNullableString(59);
            JOB_SUPER_EMAIL_ADDRESS = _jOB_SUPER_EMAIL_ADDRESS = rs.GetString(60).EvalStringIgnoreTab();
            JOB_TYPE = _jOB_TYPE = rs.GetNullableInt(61);
            MEASUREDATE = _mEASUREDATE = Date.DateFromString(rs.GetString(62));
            LONGPONUM = _lONGPONUM = rs.GetNullableString(63);
            IS_BEING_TRACKED = _iS_BEING_TRACKED = rs.GetNullableTinyInt(64).ConvertType<Boolean>(false);
            NUMBER_TIMES_EXPORTED = _nUMBER_TIMES_EXPORTED = rs.GetNullableInt(65);
            ESTIMATE_SEQUENCE_NUMBER = _eSTIMATE_SEQUENCE_NUMBER = rs.GetNullableInt(66);
            POSTEDBYPROGRAM = _pOSTEDBYPROGRAM = rs.GetNullableString(67);
            USER1 = _uSER1 = rs.GetString(68).EvalStringIgnoreTab();
            USER2 = _uSER2 = rs.GetString(69).EvalStringIgnoreTab();
            VERSION_NUMBER = _vERSION_NUMBER = rs.GetNullableString(70);
            OVERAGENAME = _oVERAGENAME = rs.GetString(71).EvalStringIgnoreTab();
            OVERAGEADDR1 = _oVERAGEADDR1 = rs.GetNullableString(72);
            OVERAGEADDR2 = _oVERAGEADDR2 = rs.GetNullableString(73);
            OVERAGECITY = _oVERAGECITY = rs.GetNullableString(74);
            OVERAGESTATE = _oVERAGESTATE = rs.GetString(75).EvalStringIgnoreTab();
            OVERAGEZIP = _oVERAGEZIP = rs.GetNullableString(76);
            OVERAGECOUNTY = _oVERAGECOUNTY = rs.GetNullableString(77);
            TERMS = _tERMS = rs.GetNullableString(78);
            OVERHEADMARGINPERCENT = _oVERHEADMARGINPERCENT = rs.GetNullableDouble(79);
            OVERHEADMARGIN = _oVERHEADMARGIN = rs.GetNullableDouble(80);
            OVERHEADMARGINTYPE = _oVERHEADMARGINTYPE = rs.GetNullableString(81);
            RESERVED = _rESERVED = rs.GetNullableString(82);
            INVOICENUMBER = _iNVOICENUMBER = rs.GetNullableString(83);
            EXPORTEDMATERIALTOTAL = _eXPORTEDMATERIALTOTAL = rs.GetNullableDouble(84);
            EXPORTEDLABORTOTAL = _eXPORTEDLABORTOTAL = rs.GetNullableDouble(85);
            EXPORTEDOVGMATERIALTOTAL = _eXPORTEDOVGMATERIALTOTAL = rs.GetNullableDouble(86);
            EXPORTEDOVGLABORTOTAL = _eXPORTEDOVGLABORTOTAL = rs.GetNullableDouble(87);
            EXPORTEDPRIMATLINETAX = _eXPORTEDPRIMATLINETAX = rs.GetNullableDouble(88);
            EXPORTEDOVRMATLINETAX = _eXPORTEDOVRMATLINETAX = rs.GetNullableDouble(89);
            // Store_Loc, Tracked and the two Appended columns are read with GetInt32, which throws
            // on NULL, matching their not-nullable property types.
            Store_Loc = _store_Loc = rs.GetInt32(90);
            Tracked = _tracked = rs.GetInt32(91);
            // OverageInvoiceNumber goes through the not-nullable path, GetString and then
            // EvalStringIgnoreTab, unlike the nullable INVOICENUMBER read at ordinal 83.
            OverageInvoiceNumber = _overageInvoiceNumber = rs.GetString(92).EvalStringIgnoreTab();
            AppendedToExistingOrder = _appendedToExistingOrder = rs.GetInt32(93);
            AppendedToExistingOverage = _appendedToExistingOverage = rs.GetInt32(94);
            // GetDouble throws on NULL, so MiscGSTIncl and EstTotalGSTIncl must be non-null in
            // every row read.
            MiscGSTIncl = _miscGSTIncl = rs.GetDouble(95);
            EstTotalGSTIncl = _estTotalGSTIncl = rs.GetDouble(96);
            CustSeqNum = _custSeqNum = rs.GetInt32(97);
            // Audit columns are read here like any other, and this is the only way they change
            // after construction. Save never sends them, so each successful Save relies on Refresh
            // reaching this point to pick up the values the database now holds.
            InsertedBy = _insertedBy = rs.GetString(98).EvalStringIgnoreTab();
            // Unlike the business dates, which are text parsed into Date, the audit times come
            // back through GetNullableDate as DateTime? and can be null.
            InsertedDateTime = _insertedDateTime = rs.GetNullableDate(99);
            LastChangedBy = _lastChangedBy = rs.GetString(100).EvalStringIgnoreTab();
            LastChangedDateTime = _lastChangedDateTime = rs.GetNullableDate(101);
            CustOvrgSeqNum = _custOvrgSeqNum = rs.GetInt32(102);
            HoldTypeSeqNum = _holdTypeSeqNum = rs.GetInt32(103);
            // Occupied is read with GetByte, so this not-nullable flag throws on NULL like SUBNUM
            // and TEMPLATESUBNUM.
            Occupied = _occupied = rs.GetByte(104).ConvertType<Boolean>(false);
            TaxInclusive = _taxInclusive = rs.GetNullableTinyInt(105).ConvertType<Boolean>(false);
            // Ordinal 106 is read as a nullable float into the Single? property, the only
            // single-precision value in the row.
            CARecycleFee = _cARecycleFee = rs.GetNullableFloat(106);
            CutsAllowed = _cutsAllowed = rs.GetNullableInt(107);
            OverheadFixed = _overheadFixed = rs.GetNullableTinyInt(108).ConvertType<Boolean>(false);
            OverheadPercent = _overheadPercent = rs.GetNullableDouble(109);
            CustTelephone2 = _custTelephone2 = rs.GetString(110).EvalStringIgnoreTab();
            WebPublished = _webPublished = rs.GetNullableTinyInt(111).ConvertType<Boolean>(false);
            // LMSID is a not-nullable string, so it takes the GetString path and goes through
            // EvalStringIgnoreTab.
            LMSID = _lMSID = rs.GetString(112).EvalStringIgnoreTab();
            OverheadByLine = _overheadByLine = rs.GetNullableTinyInt(113).ConvertType<Boolean>(false);
            AdSource = _adSource = rs.GetNullableInt(114);
            OrderType = _orderType = rs.GetNullableInt(115);
            ServiceType = _serviceType = rs.GetNullableInt(116);
            ContractType = _contractType = rs.GetNullableInt(117);
            ApplyCARecycleFee = _applyCARecycleFee = rs.GetNullableTinyInt(118).ConvertType<Boolean>(false);
            // APILock is read like the other not-nullable strings; its twin is what Save compares
            // against the current value.
            APILock = _aPILock = rs.GetString(119).EvalStringIgnoreTab();
            // Ordinal 120 is the last of BASE_QUERY's columns. A column added to the query must be
            // read after this line with ordinal 121.
            CommSplitPerc = _commSplitPerc = rs.GetNullableDouble(120);
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// This will take the contents of the passed JeHdrHst and replace the
        /// non-key properties of this model with them.
        /// </summary>
        /// <param name="jehdrhst">The JeHdrHst object to retrieve values from.</param>
        public void Merge(JeHdrHst jehdrhst)
        {
            // A null argument changes nothing, yet the hook below still runs with false. Merge
            // copies values into the properties only and leaves the key and every twin alone. The
            // next Save on a saved instance is therefore an update that writes each column whose
            // merged value differs from this instance's twin.
            if (jehdrhst != null)
            {
                // Example: this instance read ESTNUM as A1 and the source holds B2. ESTNUM becomes
                // B2 while its twin stays A1, so Save's update adds [ESTNUM]=@ESTNUM. If the
                // source also holds A1, nothing is written for this column.
                ESTNUM = jehdrhst.ESTNUM;
                SUBNUM = jehdrhst.SUBNUM;
                ESTDATE = jehdrhst.ESTDATE;
                CUSTNAME = jehdrhst.CUSTNAME;
                CUSTADDR1 = jehdrhst.CUSTADDR1;
                CUSTADDR2 = jehdrhst.CUSTADDR2;
                CUSTCITY = jehdrhst.CUSTCITY;
                CUSTSTATE = jehdrhst.CUSTSTATE;
                CUSTZIP = jehdrhst.CUSTZIP;
                CUSTCNTY = jehdrhst.CUSTCNTY;
                PROJNAME = jehdrhst.PROJNAME;
                PROJADDR1 = jehdrhst.PROJADDR1;
                PROJADDR2 = jehdrhst.PROJADDR2;
                PROJCITY = jehdrhst.PROJCITY;
                PROJST = jehdrhst.PROJST;
                PROJZIP = jehdrhst.PROJZIP;
                PROJCNTY = jehdrhst.PROJCNTY;
                MODEL = jehdrhst.MODEL;
                TELEPHONE = jehdrhst.TELEPHONE;
                SALESPER1 = jehdrhst.SALESPER1;
                SALESPER2 = jehdrhst.SALESPER2;
                JOBNUMBER = jehdrhst.JOBNUMBER;
                MATERIAL = jehdrhst.MATERIAL;
                INSTSERVICE = jehdrhst.INSTSERVICE;
                SALESTAX = jehdrhst.SALESTAX;
                ESTTOTAL = jehdrhst.ESTTOTAL;
                ESTGP = jehdrhst.ESTGP;
                GRSPROFITPCT1 = jehdrhst.GRSPROFITPCT1;
                GRSPROFITPCT2 = jehdrhst.GRSPROFITPCT2;
                GRSPROFITPCT3 = jehdrhst.GRSPROFITPCT3;
                GRSPROFITSELFLAG = jehdrhst.GRSPROFITSELFLAG;
                MISCCHARGE = jehdrhst.MISCCHARGE;
                MISCTAX = jehdrhst.MISCTAX;
                CHANGEFLAG = jehdrhst.CHANGEFLAG;
                TEMPLATE = jehdrhst.TEMPLATE;
                HEASEQNUM = jehdrhst.HEASEQNUM;
                DATEEXP = jehdrhst.DATEEXP;
                ESTCOST = jehdrhst.ESTCOST;
                ESTSTARTDATE = jehdrhst.ESTSTARTDATE;
                ESTCOMPDATE = jehdrhst.ESTCOMPDATE;
                JOBSUPER = jehdrhst.JOBSUPER;
                SUPERPHONE = jehdrhst.SUPERPHONE;
                LOCKED = jehdrhst.LOCKED;
                TEMPLATENUM = jehdrhst.TEMPLATENUM;
                TEMPLATESUBNUM = jehdrhst.TEMPLATESUBNUM;
                DATE_ENTERED = jehdrhst.DATE_ENTERED;
                CUST_FAX = jehdrhst.CUST_FAX;
                CUST_EMAIL_ADDRESS = jehdrhst.CUST_EMAIL_ADDRESS;
                CUST_TAX_EXEMPT = jehdrhst.CUST_TAX_EXEMPT;
                CUST_SEQNUMBER = jehdrhst.CUST_SEQNUMBER;
                CUST_TERMS = jehdrhst.CUST_TERMS;
                CUST_TAX_STATUS = jehdrhst.CUST_TAX_STATUS;
                CUST_DISC_RATE = jehdrhst.CUST_DISC_RATE;
                CUST_DISC_AMT = jehdrhst.CUST_DISC_AMT;
                JOB_TELEPHONE1 = jehdrhst.JOB_TELEPHONE1;
                JOB_FAX = jehdrhst.JOB_FAX;
                JOB_EMAIL_ADDRESS = jehdrhst.JOB_EMAIL_ADDRESS;
                CUSTSHIPSEQNUM = jehdrhst.CUSTSHIPSEQNUM;
                JOB_SUPER_FAX = jehdrhst.JOB_SUPER_FAX;
                JOB_SUPER_EMAIL_ADDRESS = jehdrhst.JOB_SUPER_EMAIL_ADDRESS;
                JOB_TYPE = jehdrhst.JOB_TYPE;
                MEASUREDATE = jehdrhst.MEASUREDATE;
                LONGPONUM = jehdrhst.LONGPONUM;
                IS_BEING_TRACKED = jehdrhst.IS_BEING_TRACKED;
                NUMBER_TIMES_EXPORTED = jehdrhst.NUMBER_TIMES_EXPORTED;
                ESTIMATE_SEQUENCE_NUMBER = jehdrhst.ESTIMATE_SEQUENCE_NUMBER;
                POSTEDBYPROGRAM = jehdrhst.POSTEDBYPROGRAM;
                USER1 = jehdrhst.USER1;
                USER2 = jehdrhst.USER2;
                VERSION_NUMBER = jehdrhst.VERSION_NUMBER;
                OVERAGENAME = jehdrhst.OVERAGENAME;
                OVERAGEADDR1 = jehdrhst.OVERAGEADDR1;
                OVERAGEADDR2 = jehdrhst.OVERAGEADDR2;
                OVERAGECITY = jehdrhst.OVERAGECITY;
                OVERAGESTATE = jehdrhst.OVERAGESTATE;
                OVERAGEZIP = jehdrhst.OVERAGEZIP;
                OVERAGECOUNTY = jehdrhst.OVERAGECOUNTY;
                TERMS = jehdrhst.TERMS;
                OVERHEADMARGINPERCENT = jehdrhst.OVERHEADMARGINPERCENT;
                OVERHEADMARGIN = jehdrhst.OVERHEADMARGIN;
                OVERHEADMARGINTYPE = jehdrhst.OVERHEADMARGINTYPE;
                RESERVED = jehdrhst.RESERVED;
                INVOICENUMBER = jehdrhst.INVOICENUMBER;
                EXPORTEDMATERIALTOTAL = jehdrhst.EXPORTEDMATERIALTOTAL;
                EXPORTEDLABORTOTAL = jehdrhst.EXPORTEDLABORTOTAL;
                EXPORTEDOVGMATERIALTOTAL = jehdrhst.EXPORTEDOVGMATERIALTOTAL;
                EXPORTEDOVGLABORTOTAL = jehdrhst.EXPORTEDOVGLABORTOTAL;
                EXPORTEDPRIMATLINETAX = jehdrhst.EXPORTEDPRIMATLINETAX;
                EXPORTEDOVRMATLINETAX = jehdrhst.EXPORTEDOVRMATLINETAX;
                // Not-nullable numbers are merged as they stand. Merging from a
                // default-constructed source sets Store_Loc to 0, and Save writes that 0 if the
                // twin held anything else.
                Store_Loc = jehdrhst.Store_Loc;
                Tracked = jehdrhst.Tracked;
                OverageInvoiceNumber = jehdrhst.OverageInvoiceNumber;
                AppendedToExistingOrder = jehdrhst.AppendedToExistingOrder;
                AppendedToExistingOverage = jehdrhst.AppendedToExistingOverage;
                MiscGSTIncl = jehdrhst.MiscGSTIncl;
                EstTotalGSTIncl = jehdrhst.EstTotalGSTIncl;
                CustSeqNum = jehdrhst.CustSeqNum;
                // The audit values are merged as well. Because Save's WHERE condition reads the
                // LastChangedDateTime property, merging from an instance with another stamp
                // changes which stamp the update must find on the row.
                InsertedBy = jehdrhst.InsertedBy;
                InsertedDateTime = jehdrhst.InsertedDateTime;
                LastChangedBy = jehdrhst.LastChangedBy;
                LastChangedDateTime = jehdrhst.LastChangedDateTime;
                CustOvrgSeqNum = jehdrhst.CustOvrgSeqNum;
                HoldTypeSeqNum = jehdrhst.HoldTypeSeqNum;
                Occupied = jehdrhst.Occupied;
                TaxInclusive = jehdrhst.TaxInclusive;
                CARecycleFee = jehdrhst.CARecycleFee;
                CutsAllowed = jehdrhst.CutsAllowed;
                OverheadFixed = jehdrhst.OverheadFixed;
                OverheadPercent = jehdrhst.OverheadPercent;
                CustTelephone2 = jehdrhst.CustTelephone2;
                WebPublished = jehdrhst.WebPublished;
                LMSID = jehdrhst.LMSID;
                OverheadByLine = jehdrhst.OverheadByLine;
                AdSource = jehdrhst.AdSource;
                OrderType = jehdrhst.OrderType;
                ServiceType = jehdrhst.ServiceType;
                ContractType = jehdrhst.ContractType;
                ApplyCARecycleFee = jehdrhst.ApplyCARecycleFee;
                APILock = jehdrhst.APILock;
                // Last merged property. The key, SEQNUM, is deliberately absent from this list, so
                // Merge never moves an instance to another row.
                CommSplitPerc = jehdrhst.CommSplitPerc;
            }
            // Runs whether or not the argument was null, because it is outside the null check's
            // block.
            AddOnInit(false);
        }
        /// <summary>
        /// Model's SEQNUM Column Database Column Name. (Int32, Primary Key)
        /// </summary>
        public Int32 SEQNUM { get; internal set; }
        /// <summary>
        /// Model's ESTNUM Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String ESTNUM { get; set; }
        /// <summary>
        /// Model's SUBNUM Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public Boolean SUBNUM { get; set; }
        /// <summary>
        /// Model's ESTDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date ESTDATE { get; set; }
        /// <summary>
        /// Model's CUSTNAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String CUSTNAME { get; set; }
        /// <summary>
        /// Model's CUSTADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUSTADDR1 { get; set; }
        /// <summary>
        /// Model's CUSTADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUSTADDR2 { get; set; }
        /// <summary>
        /// Model's CUSTCITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUSTCITY { get; set; }
        /// <summary>
        /// Model's CUSTSTATE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String CUSTSTATE { get; set; }
        /// <summary>
        /// Model's CUSTZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUSTZIP { get; set; }
        /// <summary>
        /// Model's CUSTCNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUSTCNTY { get; set; }
        /// <summary>
        /// Model's PROJNAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String PROJNAME { get; set; }
        /// <summary>
        /// Model's PROJADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJADDR1 { get; set; }
        /// <summary>
        /// Model's PROJADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJADDR2 { get; set; }
        /// <summary>
        /// Model's PROJCITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJCITY { get; set; }
        /// <summary>
        /// Model's PROJST Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJST { get; set; }
        /// <summary>
        /// Model's PROJZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJZIP { get; set; }
        /// <summary>
        /// Model's PROJCNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String PROJCNTY { get; set; }
        /// <summary>
        /// Model's MODEL Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String MODEL { get; set; }
        /// <summary>
        /// Model's TELEPHONE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String TELEPHONE { get; set; }
        /// <summary>
        /// Model's SALESPER1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String SALESPER1 { get; set; }
        /// <summary>
        /// Model's SALESPER2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String SALESPER2 { get; set; }
        /// <summary>
        /// Model's JOBNUMBER Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String JOBNUMBER { get; set; }
        /// <summary>
        /// Model's MATERIAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? MATERIAL { get; set; }
        /// <summary>
        /// Model's INSTSERVICE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? INSTSERVICE { get; set; }
        /// <summary>
        /// Model's SALESTAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? SALESTAX { get; set; }
        /// <summary>
        /// Model's ESTTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? ESTTOTAL { get; set; }
        /// <summary>
        /// Model's ESTGP Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? ESTGP { get; set; }
        /// <summary>
        /// Model's GRSPROFITPCT1 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? GRSPROFITPCT1 { get; set; }
        /// <summary>
        /// Model's GRSPROFITPCT2 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? GRSPROFITPCT2 { get; set; }
        /// <summary>
        /// Model's GRSPROFITPCT3 Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? GRSPROFITPCT3 { get; set; }
        /// <summary>
        /// Model's GRSPROFITSELFLAG Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? GRSPROFITSELFLAG { get; set; }
        /// <summary>
        /// Model's MISCCHARGE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? MISCCHARGE { get; set; }
        /// <summary>
        /// Model's MISCTAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? MISCTAX { get; set; }
        /// <summary>
        /// Model's CHANGEFLAG Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? CHANGEFLAG { get; set; }
        /// <summary>
        /// Model's TEMPLATE Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? TEMPLATE { get; set; }
        /// <summary>
        /// Model's HEASEQNUM Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? HEASEQNUM { get; set; }
        /// <summary>
        /// Model's DATEEXP Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date DATEEXP { get; set; }
        /// <summary>
        /// Model's ESTCOST Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? ESTCOST { get; set; }
        /// <summary>
        /// Model's ESTSTARTDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date ESTSTARTDATE { get; set; }
        /// <summary>
        /// Model's ESTCOMPDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date ESTCOMPDATE { get; set; }
        /// <summary>
        /// Model's JOBSUPER Column Database Column Name. (String, Nullable)
        /// </summary>
        public String JOBSUPER { get; set; }
        /// <summary>
        /// Model's SUPERPHONE Column Database Column Name. (String, Nullable)
        /// </summary>
        public String SUPERPHONE { get; set; }
        /// <summary>
        /// Model's LOCKED Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? LOCKED { get; set; }
        /// <summary>
        /// Model's TEMPLATENUM Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String TEMPLATENUM { get; set; }
        /// <summary>
        /// Model's TEMPLATESUBNUM Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public Boolean TEMPLATESUBNUM { get; set; }
        /// <summary>
        /// Model's DATE_ENTERED Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date DATE_ENTERED { get; set; }
        /// <summary>
        /// Model's CUST_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUST_FAX { get; set; }
        /// <summary>
        /// Model's CUST_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String CUST_EMAIL_ADDRESS { get; set; }
        /// <summary>
        /// Model's CUST_TAX_EXEMPT Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? CUST_TAX_EXEMPT { get; set; }
        /// <summary>
        /// Model's CUST_SEQNUMBER Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? CUST_SEQNUMBER { get; set; }
        /// <summary>
        /// Model's CUST_TERMS Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUST_TERMS { get; set; }
        /// <summary>
        /// Model's CUST_TAX_STATUS Column Database Column Name. (String, Nullable)
        /// </summary>
        public String CUST_TAX_STATUS { get; set; }
        /// <summary>
        /// Model's CUST_DISC_RATE Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? CUST_DISC_RATE { get; set; }
        /// <summary>
        /// Model's CUST_DISC_AMT Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? CUST_DISC_AMT { get; set; }
        /// <summary>
        /// Model's JOB_TELEPHONE1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String JOB_TELEPHONE1 { get; set; }
        /// <summary>
        /// Model's JOB_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public String JOB_FAX { get; set; }
        /// <summary>
        /// Model's JOB_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String JOB_EMAIL_ADDRESS { get; set; }
        /// <summary>
        /// Model's CUSTSHIPSEQNUM Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? CUSTSHIPSEQNUM { get; set; }
        /// <summary>
        /// Model's JOB_SUPER_FAX Column Database Column Name. (String, Nullable)
        /// </summary>
        public String JOB_SUPER_FAX { get; set; }
        /// <summary>
        /// Model's JOB_SUPER_EMAIL_ADDRESS Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String JOB_SUPER_EMAIL_ADDRESS { get; set; }
        /// <summary>
        /// Model's JOB_TYPE Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? JOB_TYPE { get; set; }
        /// <summary>
        /// Model's MEASUREDATE Column Database Column Name. (Date, Not Nullable)
        /// </summary>
        public Date MEASUREDATE { get; set; }
        /// <summary>
        /// Model's LONGPONUM Column Database Column Name. (String, Nullable)
        /// </summary>
        public String LONGPONUM { get; set; }
        /// <summary>
        /// Model's IS_BEING_TRACKED Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? IS_BEING_TRACKED { get; set; }
        /// <summary>
        /// Model's NUMBER_TIMES_EXPORTED Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? NUMBER_TIMES_EXPORTED { get; set; }
        /// <summary>
        /// Model's ESTIMATE_SEQUENCE_NUMBER Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? ESTIMATE_SEQUENCE_NUMBER { get; set; }
        /// <summary>
        /// Model's POSTEDBYPROGRAM Column Database Column Name. (String, Nullable)
        /// </summary>
        public String POSTEDBYPROGRAM { get; set; }
        /// <summary>
        /// Model's USER1 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String USER1 { get; set; }
        /// <summary>
        /// Model's USER2 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String USER2 { get; set; }
        /// <summary>
        /// Model's VERSION_NUMBER Column Database Column Name. (String, Nullable)
        /// </summary>
        public String VERSION_NUMBER { get; set; }
        /// <summary>
        /// Model's OVERAGENAME Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String OVERAGENAME { get; set; }
        /// <summary>
        /// Model's OVERAGEADDR1 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERAGEADDR1 { get; set; }
        /// <summary>
        /// Model's OVERAGEADDR2 Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERAGEADDR2 { get; set; }
        /// <summary>
        /// Model's OVERAGECITY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERAGECITY { get; set; }
        /// <summary>
        /// Model's OVERAGESTATE Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String OVERAGESTATE { get; set; }
        /// <summary>
        /// Model's OVERAGEZIP Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERAGEZIP { get; set; }
        /// <summary>
        /// Model's OVERAGECOUNTY Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERAGECOUNTY { get; set; }
        /// <summary>
        /// Model's TERMS Column Database Column Name. (String, Nullable)
        /// </summary>
        public String TERMS { get; set; }
        /// <summary>
        /// Model's OVERHEADMARGINPERCENT Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? OVERHEADMARGINPERCENT { get; set; }
        /// <summary>
        /// Model's OVERHEADMARGIN Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? OVERHEADMARGIN { get; set; }
        /// <summary>
        /// Model's OVERHEADMARGINTYPE Column Database Column Name. (String, Nullable)
        /// </summary>
        public String OVERHEADMARGINTYPE { get; set; }
        /// <summary>
        /// Model's RESERVED Column Database Column Name. (String, Nullable)
        /// </summary>
        public String RESERVED { get; set; }
        /// <summary>
        /// Model's INVOICENUMBER Column Database Column Name. (String, Nullable)
        /// </summary>
        public String INVOICENUMBER { get; set; }
        /// <summary>
        /// Model's EXPORTEDMATERIALTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDMATERIALTOTAL { get; set; }
        /// <summary>
        /// Model's EXPORTEDLABORTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDLABORTOTAL { get; set; }
        /// <summary>
        /// Model's EXPORTEDOVGMATERIALTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDOVGMATERIALTOTAL { get; set; }
        /// <summary>
        /// Model's EXPORTEDOVGLABORTOTAL Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDOVGLABORTOTAL { get; set; }
        /// <summary>
        /// Model's EXPORTEDPRIMATLINETAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDPRIMATLINETAX { get; set; }
        /// <summary>
        /// Model's EXPORTEDOVRMATLINETAX Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? EXPORTEDOVRMATLINETAX { get; set; }
        /// <summary>
        /// Model's Store_Loc Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 Store_Loc { get; set; }
        /// <summary>
        /// Model's Tracked Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 Tracked { get; set; }
        /// <summary>
        /// Model's OverageInvoiceNumber Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String OverageInvoiceNumber { get; set; }
        /// <summary>
        /// Model's AppendedToExistingOrder Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 AppendedToExistingOrder { get; set; }
        /// <summary>
        /// Model's AppendedToExistingOverage Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 AppendedToExistingOverage { get; set; }
        /// <summary>
        /// Model's MiscGSTIncl Column Database Column Name. (Double, Not Nullable)
        /// </summary>
        public Double MiscGSTIncl { get; set; }
        /// <summary>
        /// Model's EstTotalGSTIncl Column Database Column Name. (Double, Not Nullable)
        /// </summary>
        public Double EstTotalGSTIncl { get; set; }
        /// <summary>
        /// Model's CustSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 CustSeqNum { get; set; }
        /// <summary>
        /// Model's InsertedBy Column Database Column Name. (String, Not Nullable, OCC)
        /// </summary>
        public String InsertedBy { get; internal set; }
        /// <summary>
        /// Model's InsertedDateTime Column Database Column Name. (DateTime, Nullable, OCC)
        /// </summary>
        public DateTime? InsertedDateTime { get; internal set; }
        /// <summary>
        /// Model's LastChangedBy Column Database Column Name. (String, Not Nullable, OCC)
        /// </summary>
        public String LastChangedBy { get; internal set; }
        /// <summary>
        /// Model's LastChangedDateTime Column Database Column Name. (DateTime, Nullable, OCC)
        /// </summary>
        public DateTime? LastChangedDateTime { get; internal set; }
        /// <summary>
        /// Model's CustOvrgSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 CustOvrgSeqNum { get; set; }
        /// <summary>
        /// Model's HoldTypeSeqNum Column Database Column Name. (Int32, Not Nullable)
        /// </summary>
        public Int32 HoldTypeSeqNum { get; set; }
        /// <summary>
        /// Model's Occupied Column Database Column Name. (Boolean, Not Nullable)
        /// </summary>
        public Boolean Occupied { get; set; }
        /// <summary>
        /// Model's TaxInclusive Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? TaxInclusive { get; set; }
        /// <summary>
        /// Model's CARecycleFee Column Database Column Name. (Single, Nullable)
        /// </summary>
        public Single? CARecycleFee { get; set; }
        /// <summary>
        /// Model's CutsAllowed Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? CutsAllowed { get; set; }
        /// <summary>
        /// Model's OverheadFixed Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? OverheadFixed { get; set; }
        /// <summary>
        /// Model's OverheadPercent Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? OverheadPercent { get; set; }
        /// <summary>
        /// Model's CustTelephone2 Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String CustTelephone2 { get; set; }
        /// <summary>
        /// Model's WebPublished Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? WebPublished { get; set; }
        /// <summary>
        /// Model's LMSID Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String LMSID { get; set; }
        /// <summary>
        /// Model's OverheadByLine Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? OverheadByLine { get; set; }
        /// <summary>
        /// Model's AdSource Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? AdSource { get; set; }
        /// <summary>
        /// Model's OrderType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? OrderType { get; set; }
        /// <summary>
        /// Model's ServiceType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? ServiceType { get; set; }
        /// <summary>
        /// Model's ContractType Column Database Column Name. (Int32, Nullable)
        /// </summary>
        public Int32? ContractType { get; set; }
        /// <summary>
        /// Model's ApplyCARecycleFee Column Database Column Name. (Boolean, Nullable)
        /// </summary>
        public Boolean? ApplyCARecycleFee { get; set; }
        /// <summary>
        /// Model's APILock Column Database Column Name. (String, Not Nullable)
        /// </summary>
        public String APILock { get; set; }
        /// <summary>
        /// Model's CommSplitPerc Column Database Column Name. (Double, Nullable)
        /// </summary>
        public Double? CommSplitPerc { get; set; }

        /// <summary>
        /// A model is considered inserted if it lacks a identity.
        /// </summary>
        public override bool IsInsert
        {
            get
            {
                // An instance counts as an insert exactly when ExistsInDatabase is false, which
                // for this class means SEQNUM is 0.
                return !ExistsInDatabase;
            }
        }

        /// <summary>Gets the Default Display (Friendly) Identity of the model instance.</summary>
        public override string DefaultFriendlyIdentity { get { return SEQNUM.ToString(); } }
        /// <summary>Gets the Default Display (Friendly) Name of the model instance.</summary>
        public override string DefaultFriendlyName { get { return TABLE; } }
        /// <summary>
        /// Persist this JeHdrHst. This method will insert or update as necessary.
        /// </summary>
        /// <param name="skipValidation">Ignore business logic and commit as is.</param>
        /// <returns>An instance of SqlResponse representing the state of the save attempt.</returns>
        public override OperationResponseList Save(bool skipValidation = false)
        {
            // orl stays null until a branch is chosen, so the catch block can tell whether the
            // exception came before any response list existed.
            OperationResponseList orl = null;
            IDataValidator validator = null;
            try
            {
                // One command, disposed when Save ends, serves the whole operation. On the insert
                // branch it also carries the transaction begun before the key is read.
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // The branch depends only on SEQNUM being non-zero, not on whether the row is
                    // really present. An instance whose row was deleted elsewhere still takes the
                    // update branch, and its update then matches no row.
                    if (ExistsInDatabase)
                    {
                        // The list records the operation type, the skip flag and this instance,
                        // and collects the validation result and the Save result.
                        orl = new OperationResponseList(ModelOperation.Update, skipValidation, this);

                        // PreSave runs before validation and before the change comparison, so any
                        // property it sets is both validated and considered for writing.
                        PreSave(orl, skipValidation);

                        // With skipValidation true, no validator is created and no validation
                        // result is stored on the list before the IsError check.
                        if (!skipValidation) // block 'not valid'
                        {
                            // A validator is obtained on each Save, run for ModelOperation.Update,
                            // and its result is stored on the list, where it can make IsError
                            // true.
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Update);
                        }
                        // When IsError is true, no SQL is built or run and PostSave is not called;
                        // the list holding the validation result is returned as it is.
                        if (!orl.IsError) // Don't bother if validation cries foul (only if not skipping validation)
                        {
                            // Only columns whose value differs from the cached (original) value are written.
                            bool firstPropertyFound = true;
                            // willSave records whether any column was added. Without one, the SET
                            // list is empty and the statement is never executed.
                            bool willSave = false;
                            // The statement is built as text, with each changed column appending a
                            // fragment and adding its parameter in step. Only column and parameter
                            // names go into the text; the values travel as parameters.
                            cmd.CommandText = "UPDATE [dbo].[JeHdrHst] SET ";
                            // String != compares contents, so only a real change of characters
                            // adds the column; assigning an equal string leaves it out.
                            if ((this.ESTNUM != this._eSTNUM))
                            {
                                // firstPropertyFound places the commas. Example: if only ESTNUM
                                // and CUSTNAME changed, the text becomes UPDATE [dbo].[JeHdrHst]
                                // SET [ESTNUM]=@ESTNUM,[CUSTNAME]=@CUSTNAME before the WHERE
                                // condition is added.
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTNUM]=@ESTNUM";
                                // String parameters are declared VarChar with the column's SIZE
                                // constant, here 8. EvalSqlString receives false as its first flag
                                // for not-nullable columns and true for nullable ones, and true as
                                // its second flag in every call.
                                SqlHelper.AddWithValue(cmd, "@ESTNUM", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ESTNUM));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.SUBNUM != this._sUBNUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[SUBNUM]=@SUBNUM";
                                // Boolean, numeric and Date values go through the overload without
                                // a type or size, leaving the parameter type to the helper.
                                SqlHelper.AddWithValue(cmd, "@SUBNUM", this.SUBNUM);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // Dates are compared with !=, using whatever equality the Date type
                            // defines for that operator.
                            if ((this.ESTDATE != this._eSTDATE))
                            {
                                // Dates are written as Date objects, though Init reads these
                                // columns as text; the parameter helper receives the object
                                // itself.
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTDATE]=@ESTDATE";
                                SqlHelper.AddWithValue(cmd, "@ESTDATE", this.ESTDATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTNAME != this._cUSTNAME))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTNAME]=@CUSTNAME";
                                // CUSTNAME is declared 80 characters wide through CUSTNAME_SIZE,
                                // the largest VarChar width apart from the e-mail, audit-name and
                                // APILock columns.
                                SqlHelper.AddWithValue(cmd, "@CUSTNAME", SqlDbType.VarChar, CUSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUSTNAME));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTADDR1 != this._cUSTADDR1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTADDR1]=@CUSTADDR1";
                                // Nullable string columns pass true as EvalSqlString's first flag,
                                // the reverse of not-nullable ones such as ESTNUM and CUSTNAME.
                                SqlHelper.AddWithValue(cmd, "@CUSTADDR1", SqlDbType.VarChar, CUSTADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTADDR1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTADDR2 != this._cUSTADDR2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTADDR2]=@CUSTADDR2";
                                SqlHelper.AddWithValue(cmd, "@CUSTADDR2", SqlDbType.VarChar, CUSTADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTADDR2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTCITY != this._cUSTCITY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTCITY]=@CUSTCITY";
                                SqlHelper.AddWithValue(cmd, "@CUSTCITY", SqlDbType.VarChar, CUSTCITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTCITY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTSTATE != this._cUSTSTATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTSTATE]=@CUSTSTATE";
                                SqlHelper.AddWithValue(cmd, "@CUSTSTATE", SqlDbType.VarChar, CUSTSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUSTSTATE));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTZIP != this._cUSTZIP))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTZIP]=@CUSTZIP";
                                SqlHelper.AddWithValue(cmd, "@CUSTZIP", SqlDbType.VarChar, CUSTZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTZIP));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTCNTY != this._cUSTCNTY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTCNTY]=@CUSTCNTY";
                                SqlHelper.AddWithValue(cmd, "@CUSTCNTY", SqlDbType.VarChar, CUSTCNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTCNTY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJNAME != this._pROJNAME))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJNAME]=@PROJNAME";
                                SqlHelper.AddWithValue(cmd, "@PROJNAME", SqlDbType.VarChar, PROJNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PROJNAME));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJADDR1 != this._pROJADDR1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJADDR1]=@PROJADDR1";
                                SqlHelper.AddWithValue(cmd, "@PROJADDR1", SqlDbType.VarChar, PROJADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJADDR1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJADDR2 != this._pROJADDR2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJADDR2]=@PROJADDR2";
                                SqlHelper.AddWithValue(cmd, "@PROJADDR2", SqlDbType.VarChar, PROJADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJADDR2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJCITY != this._pROJCITY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJCITY]=@PROJCITY";
                                SqlHelper.AddWithValue(cmd, "@PROJCITY", SqlDbType.VarChar, PROJCITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJCITY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJST != this._pROJST))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJST]=@PROJST";
                                // PROJST is declared only 2 characters wide through PROJST_SIZE,
                                // while CUSTSTATE and OVERAGESTATE use 5.
                                SqlHelper.AddWithValue(cmd, "@PROJST", SqlDbType.VarChar, PROJST_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJST));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJZIP != this._pROJZIP))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJZIP]=@PROJZIP";
                                SqlHelper.AddWithValue(cmd, "@PROJZIP", SqlDbType.VarChar, PROJZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJZIP));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.PROJCNTY != this._pROJCNTY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[PROJCNTY]=@PROJCNTY";
                                SqlHelper.AddWithValue(cmd, "@PROJCNTY", SqlDbType.VarChar, PROJCNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJCNTY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.MODEL != this._mODEL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MODEL]=@MODEL";
                                SqlHelper.AddWithValue(cmd, "@MODEL", SqlDbType.VarChar, MODEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MODEL));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TELEPHONE != this._tELEPHONE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TELEPHONE]=@TELEPHONE";
                                SqlHelper.AddWithValue(cmd, "@TELEPHONE", SqlDbType.VarChar, TELEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TELEPHONE));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.SALESPER1 != this._sALESPER1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[SALESPER1]=@SALESPER1";
                                SqlHelper.AddWithValue(cmd, "@SALESPER1", SqlDbType.VarChar, SALESPER1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SALESPER1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.SALESPER2 != this._sALESPER2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[SALESPER2]=@SALESPER2";
                                SqlHelper.AddWithValue(cmd, "@SALESPER2", SqlDbType.VarChar, SALESPER2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SALESPER2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOBNUMBER != this._jOBNUMBER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOBNUMBER]=@JOBNUMBER";
                                SqlHelper.AddWithValue(cmd, "@JOBNUMBER", SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOBNUMBER));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // Worked case for nullable numbers: a cached MATERIAL of null and a
                            // current 0 differ, so [MATERIAL]=@MATERIAL is added. A cached 12.5
                            // and a current null also differ, and the null is handed to the helper
                            // for the column.
                            if ((this.MATERIAL != this._mATERIAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MATERIAL]=@MATERIAL";
                                // The nullable Double is passed as it stands, so a null value
                                // reaches the helper as null.
                                SqlHelper.AddWithValue(cmd, "@MATERIAL", this.MATERIAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.INSTSERVICE != this._iNSTSERVICE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[INSTSERVICE]=@INSTSERVICE";
                                SqlHelper.AddWithValue(cmd, "@INSTSERVICE", this.INSTSERVICE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.SALESTAX != this._sALESTAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[SALESTAX]=@SALESTAX";
                                SqlHelper.AddWithValue(cmd, "@SALESTAX", this.SALESTAX);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTTOTAL != this._eSTTOTAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTTOTAL]=@ESTTOTAL";
                                SqlHelper.AddWithValue(cmd, "@ESTTOTAL", this.ESTTOTAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTGP != this._eSTGP))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTGP]=@ESTGP";
                                SqlHelper.AddWithValue(cmd, "@ESTGP", this.ESTGP);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.GRSPROFITPCT1 != this._gRSPROFITPCT1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[GRSPROFITPCT1]=@GRSPROFITPCT1";
                                SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT1", this.GRSPROFITPCT1);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.GRSPROFITPCT2 != this._gRSPROFITPCT2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[GRSPROFITPCT2]=@GRSPROFITPCT2";
                                SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT2", this.GRSPROFITPCT2);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.GRSPROFITPCT3 != this._gRSPROFITPCT3))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[GRSPROFITPCT3]=@GRSPROFITPCT3";
                                SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT3", this.GRSPROFITPCT3);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // For three-state flags, null, false and true are all distinct, so
                            // switching GRSPROFITSELFLAG from null to false is a change that gets
                            // written.
                            if ((this.GRSPROFITSELFLAG != this._gRSPROFITSELFLAG))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[GRSPROFITSELFLAG]=@GRSPROFITSELFLAG";
                                SqlHelper.AddWithValue(cmd, "@GRSPROFITSELFLAG", this.GRSPROFITSELFLAG);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.MISCCHARGE != this._mISCCHARGE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MISCCHARGE]=@MISCCHARGE";
                                SqlHelper.AddWithValue(cmd, "@MISCCHARGE", this.MISCCHARGE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.MISCTAX != this._mISCTAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MISCTAX]=@MISCTAX";
                                SqlHelper.AddWithValue(cmd, "@MISCTAX", this.MISCTAX);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CHANGEFLAG != this._cHANGEFLAG))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CHANGEFLAG]=@CHANGEFLAG";
                                SqlHelper.AddWithValue(cmd, "@CHANGEFLAG", this.CHANGEFLAG);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TEMPLATE != this._tEMPLATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TEMPLATE]=@TEMPLATE";
                                SqlHelper.AddWithValue(cmd, "@TEMPLATE", this.TEMPLATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.HEASEQNUM != this._hEASEQNUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[HEASEQNUM]=@HEASEQNUM";
                                // A nullable integer, compared with the lifted operator, so a move
                                // between null and any number counts as a change.
                                SqlHelper.AddWithValue(cmd, "@HEASEQNUM", this.HEASEQNUM);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.DATEEXP != this._dATEEXP))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[DATEEXP]=@DATEEXP";
                                SqlHelper.AddWithValue(cmd, "@DATEEXP", this.DATEEXP);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTCOST != this._eSTCOST))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTCOST]=@ESTCOST";
                                SqlHelper.AddWithValue(cmd, "@ESTCOST", this.ESTCOST);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTSTARTDATE != this._eSTSTARTDATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTSTARTDATE]=@ESTSTARTDATE";
                                SqlHelper.AddWithValue(cmd, "@ESTSTARTDATE", this.ESTSTARTDATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTCOMPDATE != this._eSTCOMPDATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTCOMPDATE]=@ESTCOMPDATE";
                                SqlHelper.AddWithValue(cmd, "@ESTCOMPDATE", this.ESTCOMPDATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOBSUPER != this._jOBSUPER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOBSUPER]=@JOBSUPER";
                                // JOBSUPER is declared as fixed-length Char 25 with the size
                                // written inline. No SIZE constant exists for this column, so its
                                // width appears only here and in the insert branch.
                                SqlHelper.AddWithValue(cmd, "@JOBSUPER", SqlDbType.Char, 25, AbstractBaseModel.EvalSqlString(true, true, this.JOBSUPER));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.SUPERPHONE != this._sUPERPHONE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[SUPERPHONE]=@SUPERPHONE";
                                SqlHelper.AddWithValue(cmd, "@SUPERPHONE", SqlDbType.VarChar, SUPERPHONE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SUPERPHONE));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.LOCKED != this._lOCKED))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[LOCKED]=@LOCKED";
                                SqlHelper.AddWithValue(cmd, "@LOCKED", this.LOCKED);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TEMPLATENUM != this._tEMPLATENUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TEMPLATENUM]=@TEMPLATENUM";
                                SqlHelper.AddWithValue(cmd, "@TEMPLATENUM", SqlDbType.VarChar, TEMPLATENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TEMPLATENUM));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TEMPLATESUBNUM != this._tEMPLATESUBNUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TEMPLATESUBNUM]=@TEMPLATESUBNUM";
                                // The Boolean is written back to a column that Init reads with
                                // GetByte; the conversion to the stored form is left to the
                                // parameter helper.
                                SqlHelper.AddWithValue(cmd, "@TEMPLATESUBNUM", this.TEMPLATESUBNUM);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.DATE_ENTERED != this._dATE_ENTERED))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[DATE_ENTERED]=@DATE_ENTERED";
                                // DATE_ENTERED is written as a Date object, like the other
                                // business dates.
                                SqlHelper.AddWithValue(cmd, "@DATE_ENTERED", this.DATE_ENTERED);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_FAX != this._cUST_FAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_FAX]=@CUST_FAX";
                                SqlHelper.AddWithValue(cmd, "@CUST_FAX", SqlDbType.VarChar, CUST_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUST_FAX));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_EMAIL_ADDRESS != this._cUST_EMAIL_ADDRESS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_EMAIL_ADDRESS]=@CUST_EMAIL_ADDRESS";
                                // The e-mail columns are declared 100 characters wide; as
                                // not-nullable strings they pass false as EvalSqlString's first
                                // flag.
                                SqlHelper.AddWithValue(cmd, "@CUST_EMAIL_ADDRESS", SqlDbType.VarChar, CUST_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUST_EMAIL_ADDRESS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_TAX_EXEMPT != this._cUST_TAX_EXEMPT))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_TAX_EXEMPT]=@CUST_TAX_EXEMPT";
                                SqlHelper.AddWithValue(cmd, "@CUST_TAX_EXEMPT", this.CUST_TAX_EXEMPT);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_SEQNUMBER != this._cUST_SEQNUMBER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_SEQNUMBER]=@CUST_SEQNUMBER";
                                SqlHelper.AddWithValue(cmd, "@CUST_SEQNUMBER", this.CUST_SEQNUMBER);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_TERMS != this._cUST_TERMS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_TERMS]=@CUST_TERMS";
                                SqlHelper.AddWithValue(cmd, "@CUST_TERMS", SqlDbType.VarChar, CUST_TERMS_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUST_TERMS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_TAX_STATUS != this._cUST_TAX_STATUS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_TAX_STATUS]=@CUST_TAX_STATUS";
                                // CUST_TAX_STATUS is declared as Char with a width of 1, given
                                // inline in both the update and insert branches.
                                SqlHelper.AddWithValue(cmd, "@CUST_TAX_STATUS", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, this.CUST_TAX_STATUS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_DISC_RATE != this._cUST_DISC_RATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_DISC_RATE]=@CUST_DISC_RATE";
                                SqlHelper.AddWithValue(cmd, "@CUST_DISC_RATE", this.CUST_DISC_RATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUST_DISC_AMT != this._cUST_DISC_AMT))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUST_DISC_AMT]=@CUST_DISC_AMT";
                                SqlHelper.AddWithValue(cmd, "@CUST_DISC_AMT", this.CUST_DISC_AMT);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_TELEPHONE1 != this._jOB_TELEPHONE1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_TELEPHONE1]=@JOB_TELEPHONE1";
                                SqlHelper.AddWithValue(cmd, "@JOB_TELEPHONE1", SqlDbType.VarChar, JOB_TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_TELEPHONE1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_FAX != this._jOB_FAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_FAX]=@JOB_FAX";
                                SqlHelper.AddWithValue(cmd, "@JOB_FAX", SqlDbType.VarChar, JOB_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_FAX));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_EMAIL_ADDRESS != this._jOB_EMAIL_ADDRESS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_EMAIL_ADDRESS]=@JOB_EMAIL_ADDRESS";
                                SqlHelper.AddWithValue(cmd, "@JOB_EMAIL_ADDRESS", SqlDbType.VarChar, JOB_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOB_EMAIL_ADDRESS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CUSTSHIPSEQNUM != this._cUSTSHIPSEQNUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CUSTSHIPSEQNUM]=@CUSTSHIPSEQNUM";
                                SqlHelper.AddWithValue(cmd, "@CUSTSHIPSEQNUM", this.CUSTSHIPSEQNUM);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_SUPER_FAX != this._jOB_SUPER_FAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_SUPER_FAX]=@JOB_SUPER_FAX";
                                SqlHelper.AddWithValue(cmd, "@JOB_SUPER_FAX", SqlDbType.VarChar, JOB_SUPER_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_SUPER_FAX));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_SUPER_EMAIL_ADDRESS != this._jOB_SUPER_EMAIL_ADDRESS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_SUPER_EMAIL_ADDRESS]=@JOB_SUPER_EMAIL_ADDRESS";
                                SqlHelper.AddWithValue(cmd, "@JOB_SUPER_EMAIL_ADDRESS", SqlDbType.VarChar, JOB_SUPER_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOB_SUPER_EMAIL_ADDRESS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.JOB_TYPE != this._jOB_TYPE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[JOB_TYPE]=@JOB_TYPE";
                                SqlHelper.AddWithValue(cmd, "@JOB_TYPE", this.JOB_TYPE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.MEASUREDATE != this._mEASUREDATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MEASUREDATE]=@MEASUREDATE";
                                SqlHelper.AddWithValue(cmd, "@MEASUREDATE", this.MEASUREDATE);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.LONGPONUM != this._lONGPONUM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[LONGPONUM]=@LONGPONUM";
                                SqlHelper.AddWithValue(cmd, "@LONGPONUM", SqlDbType.VarChar, LONGPONUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.LONGPONUM));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.IS_BEING_TRACKED != this._iS_BEING_TRACKED))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[IS_BEING_TRACKED]=@IS_BEING_TRACKED";
                                SqlHelper.AddWithValue(cmd, "@IS_BEING_TRACKED", this.IS_BEING_TRACKED);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.NUMBER_TIMES_EXPORTED != this._nUMBER_TIMES_EXPORTED))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[NUMBER_TIMES_EXPORTED]=@NUMBER_TIMES_EXPORTED";
                                SqlHelper.AddWithValue(cmd, "@NUMBER_TIMES_EXPORTED", this.NUMBER_TIMES_EXPORTED);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ESTIMATE_SEQUENCE_NUMBER != this._eSTIMATE_SEQUENCE_NUMBER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ESTIMATE_SEQUENCE_NUMBER]=@ESTIMATE_SEQUENCE_NUMBER";
                                SqlHelper.AddWithValue(cmd, "@ESTIMATE_SEQUENCE_NUMBER", this.ESTIMATE_SEQUENCE_NUMBER);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.POSTEDBYPROGRAM != this._pOSTEDBYPROGRAM))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[POSTEDBYPROGRAM]=@POSTEDBYPROGRAM";
                                // POSTEDBYPROGRAM is declared Char 5, another width given only
                                // inline.
                                SqlHelper.AddWithValue(cmd, "@POSTEDBYPROGRAM", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(true, true, this.POSTEDBYPROGRAM));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.USER1 != this._uSER1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[USER1]=@USER1";
                                SqlHelper.AddWithValue(cmd, "@USER1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.USER1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.USER2 != this._uSER2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[USER2]=@USER2";
                                SqlHelper.AddWithValue(cmd, "@USER2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.USER2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.VERSION_NUMBER != this._vERSION_NUMBER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[VERSION_NUMBER]=@VERSION_NUMBER";
                                // VERSION_NUMBER is nullable and declared 19 characters wide
                                // through VERSION_NUMBER_SIZE.
                                SqlHelper.AddWithValue(cmd, "@VERSION_NUMBER", SqlDbType.VarChar, VERSION_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.VERSION_NUMBER));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGENAME != this._oVERAGENAME))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGENAME]=@OVERAGENAME";
                                SqlHelper.AddWithValue(cmd, "@OVERAGENAME", SqlDbType.VarChar, OVERAGENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OVERAGENAME));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGEADDR1 != this._oVERAGEADDR1))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGEADDR1]=@OVERAGEADDR1";
                                SqlHelper.AddWithValue(cmd, "@OVERAGEADDR1", SqlDbType.VarChar, OVERAGEADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEADDR1));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGEADDR2 != this._oVERAGEADDR2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGEADDR2]=@OVERAGEADDR2";
                                SqlHelper.AddWithValue(cmd, "@OVERAGEADDR2", SqlDbType.VarChar, OVERAGEADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEADDR2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGECITY != this._oVERAGECITY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGECITY]=@OVERAGECITY";
                                SqlHelper.AddWithValue(cmd, "@OVERAGECITY", SqlDbType.VarChar, OVERAGECITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGECITY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGESTATE != this._oVERAGESTATE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGESTATE]=@OVERAGESTATE";
                                // OVERAGESTATE is not nullable, unlike the other overage address
                                // parts, so it passes false as EvalSqlString's first flag.
                                SqlHelper.AddWithValue(cmd, "@OVERAGESTATE", SqlDbType.VarChar, OVERAGESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OVERAGESTATE));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGEZIP != this._oVERAGEZIP))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGEZIP]=@OVERAGEZIP";
                                SqlHelper.AddWithValue(cmd, "@OVERAGEZIP", SqlDbType.VarChar, OVERAGEZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEZIP));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERAGECOUNTY != this._oVERAGECOUNTY))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERAGECOUNTY]=@OVERAGECOUNTY";
                                SqlHelper.AddWithValue(cmd, "@OVERAGECOUNTY", SqlDbType.VarChar, OVERAGECOUNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGECOUNTY));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TERMS != this._tERMS))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TERMS]=@TERMS";
                                SqlHelper.AddWithValue(cmd, "@TERMS", SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.TERMS));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERHEADMARGINPERCENT != this._oVERHEADMARGINPERCENT))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERHEADMARGINPERCENT]=@OVERHEADMARGINPERCENT";
                                SqlHelper.AddWithValue(cmd, "@OVERHEADMARGINPERCENT", this.OVERHEADMARGINPERCENT);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERHEADMARGIN != this._oVERHEADMARGIN))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERHEADMARGIN]=@OVERHEADMARGIN";
                                SqlHelper.AddWithValue(cmd, "@OVERHEADMARGIN", this.OVERHEADMARGIN);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OVERHEADMARGINTYPE != this._oVERHEADMARGINTYPE))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OVERHEADMARGINTYPE]=@OVERHEADMARGINTYPE";
                                // OVERHEADMARGINTYPE is sent as a single fixed-length character,
                                // Char 1.
                                SqlHelper.AddWithValue(cmd, "@OVERHEADMARGINTYPE", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, this.OVERHEADMARGINTYPE));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.RESERVED != this._rESERVED))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[RESERVED]=@RESERVED";
                                // RESERVED is the widest string parameter, Char 501, with its
                                // width given inline in both branches.
                                SqlHelper.AddWithValue(cmd, "@RESERVED", SqlDbType.Char, 501, AbstractBaseModel.EvalSqlString(true, true, this.RESERVED));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.INVOICENUMBER != this._iNVOICENUMBER))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[INVOICENUMBER]=@INVOICENUMBER";
                                SqlHelper.AddWithValue(cmd, "@INVOICENUMBER", SqlDbType.VarChar, INVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.INVOICENUMBER));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDMATERIALTOTAL != this._eXPORTEDMATERIALTOTAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDMATERIALTOTAL]=@EXPORTEDMATERIALTOTAL";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDMATERIALTOTAL", this.EXPORTEDMATERIALTOTAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDLABORTOTAL != this._eXPORTEDLABORTOTAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDLABORTOTAL]=@EXPORTEDLABORTOTAL";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDLABORTOTAL", this.EXPORTEDLABORTOTAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDOVGMATERIALTOTAL != this._eXPORTEDOVGMATERIALTOTAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDOVGMATERIALTOTAL]=@EXPORTEDOVGMATERIALTOTAL";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDOVGMATERIALTOTAL", this.EXPORTEDOVGMATERIALTOTAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDOVGLABORTOTAL != this._eXPORTEDOVGLABORTOTAL))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDOVGLABORTOTAL]=@EXPORTEDOVGLABORTOTAL";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDOVGLABORTOTAL", this.EXPORTEDOVGLABORTOTAL);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDPRIMATLINETAX != this._eXPORTEDPRIMATLINETAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDPRIMATLINETAX]=@EXPORTEDPRIMATLINETAX";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDPRIMATLINETAX", this.EXPORTEDPRIMATLINETAX);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EXPORTEDOVRMATLINETAX != this._eXPORTEDOVRMATLINETAX))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EXPORTEDOVRMATLINETAX]=@EXPORTEDOVRMATLINETAX";
                                SqlHelper.AddWithValue(cmd, "@EXPORTEDOVRMATLINETAX", this.EXPORTEDOVRMATLINETAX);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.Store_Loc != this._store_Loc))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[Store_Loc]=@Store_Loc";
                                // Integer columns are sent without a size; a change of Store_Loc
                                // from 0 to 3, for example, adds [Store_Loc]=@Store_Loc.
                                SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.Tracked != this._tracked))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[Tracked]=@Tracked";
                                SqlHelper.AddWithValue(cmd, "@Tracked", this.Tracked);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OverageInvoiceNumber != this._overageInvoiceNumber))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OverageInvoiceNumber]=@OverageInvoiceNumber";
                                // The parameter width comes from OVERAGEINVOICENUMBER_SIZE, 9, one
                                // more than INVOICENUMBER_SIZE.
                                SqlHelper.AddWithValue(cmd, "@OverageInvoiceNumber", SqlDbType.VarChar, OVERAGEINVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OverageInvoiceNumber));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.AppendedToExistingOrder != this._appendedToExistingOrder))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[AppendedToExistingOrder]=@AppendedToExistingOrder";
                                SqlHelper.AddWithValue(cmd, "@AppendedToExistingOrder", this.AppendedToExistingOrder);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.AppendedToExistingOverage != this._appendedToExistingOverage))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[AppendedToExistingOverage]=@AppendedToExistingOverage";
                                SqlHelper.AddWithValue(cmd, "@AppendedToExistingOverage", this.AppendedToExistingOverage);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.MiscGSTIncl != this._miscGSTIncl))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[MiscGSTIncl]=@MiscGSTIncl";
                                // Not-nullable Doubles compare as plain values, with no null case
                                // to consider.
                                SqlHelper.AddWithValue(cmd, "@MiscGSTIncl", this.MiscGSTIncl);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.EstTotalGSTIncl != this._estTotalGSTIncl))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[EstTotalGSTIncl]=@EstTotalGSTIncl";
                                SqlHelper.AddWithValue(cmd, "@EstTotalGSTIncl", this.EstTotalGSTIncl);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // After CustSeqNum the checks move straight to CustOvrgSeqNum.
                            // InsertedBy, InsertedDateTime, LastChangedBy and LastChangedDateTime
                            // sit between them in BASE_QUERY but have no check, so an update never
                            // writes them.
                            if ((this.CustSeqNum != this._custSeqNum))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CustSeqNum]=@CustSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CustOvrgSeqNum != this._custOvrgSeqNum))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CustOvrgSeqNum]=@CustOvrgSeqNum";
                                SqlHelper.AddWithValue(cmd, "@CustOvrgSeqNum", this.CustOvrgSeqNum);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.HoldTypeSeqNum != this._holdTypeSeqNum))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[HoldTypeSeqNum]=@HoldTypeSeqNum";
                                SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", this.HoldTypeSeqNum);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.Occupied != this._occupied))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[Occupied]=@Occupied";
                                SqlHelper.AddWithValue(cmd, "@Occupied", this.Occupied);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.TaxInclusive != this._taxInclusive))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[TaxInclusive]=@TaxInclusive";
                                SqlHelper.AddWithValue(cmd, "@TaxInclusive", this.TaxInclusive);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // CARecycleFee compares two Single? values, so rounding to float
                            // precision has already happened by this comparison.
                            if ((this.CARecycleFee != this._cARecycleFee))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CARecycleFee]=@CARecycleFee";
                                SqlHelper.AddWithValue(cmd, "@CARecycleFee", this.CARecycleFee);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CutsAllowed != this._cutsAllowed))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CutsAllowed]=@CutsAllowed";
                                SqlHelper.AddWithValue(cmd, "@CutsAllowed", this.CutsAllowed);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OverheadFixed != this._overheadFixed))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OverheadFixed]=@OverheadFixed";
                                SqlHelper.AddWithValue(cmd, "@OverheadFixed", this.OverheadFixed);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OverheadPercent != this._overheadPercent))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OverheadPercent]=@OverheadPercent";
                                SqlHelper.AddWithValue(cmd, "@OverheadPercent", this.OverheadPercent);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CustTelephone2 != this._custTelephone2))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CustTelephone2]=@CustTelephone2";
                                // CustTelephone2 is declared 13 characters wide through
                                // CUSTTELEPHONE2_SIZE, one more than TELEPHONE_SIZE.
                                SqlHelper.AddWithValue(cmd, "@CustTelephone2", SqlDbType.VarChar, CUSTTELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustTelephone2));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.WebPublished != this._webPublished))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[WebPublished]=@WebPublished";
                                SqlHelper.AddWithValue(cmd, "@WebPublished", this.WebPublished);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.LMSID != this._lMSID))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[LMSID]=@LMSID";
                                // LMSID is declared 18 characters wide and, being not nullable,
                                // passes false as EvalSqlString's first flag.
                                SqlHelper.AddWithValue(cmd, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LMSID));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OverheadByLine != this._overheadByLine))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OverheadByLine]=@OverheadByLine";
                                SqlHelper.AddWithValue(cmd, "@OverheadByLine", this.OverheadByLine);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.AdSource != this._adSource))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[AdSource]=@AdSource";
                                SqlHelper.AddWithValue(cmd, "@AdSource", this.AdSource);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.OrderType != this._orderType))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[OrderType]=@OrderType";
                                SqlHelper.AddWithValue(cmd, "@OrderType", this.OrderType);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ServiceType != this._serviceType))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ServiceType]=@ServiceType";
                                SqlHelper.AddWithValue(cmd, "@ServiceType", this.ServiceType);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ContractType != this._contractType))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ContractType]=@ContractType";
                                SqlHelper.AddWithValue(cmd, "@ContractType", this.ContractType);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.ApplyCARecycleFee != this._applyCARecycleFee))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[ApplyCARecycleFee]=@ApplyCARecycleFee";
                                SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", this.ApplyCARecycleFee);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.APILock != this._aPILock))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[APILock]=@APILock";
                                // APILock's parameter is 161 characters wide through APILOCK_SIZE.
                                SqlHelper.AddWithValue(cmd, "@APILock", SqlDbType.VarChar, APILOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.APILock));
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            if ((this.CommSplitPerc != this._commSplitPerc))
                            {
                                cmd.CommandText += (firstPropertyFound ? "" : ",") + "[CommSplitPerc]=@CommSplitPerc";
                                // Last change check; CommSplitPerc is a nullable Double and
                                // follows the same null rules as MATERIAL.
                                SqlHelper.AddWithValue(cmd, "@CommSplitPerc", this.CommSplitPerc);
                                willSave = true;
                                firstPropertyFound = false;
                            }
                            // The WHERE condition is appended after all SET fragments, whether or
                            // not any were added.
                            cmd.CommandText += " WHERE [SEQNUM]=@SEQNUM ";
                            // The key parameter is always added, even when no column changed and
                            // the command will not run.
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                            // SQL's = never matches NULL, so a missing stamp is checked with IS
                            // NULL instead of a parameter. Otherwise an instance whose row has no
                            // stamp could never be updated.
                            if (LastChangedDateTime.HasValue == false)
                            {
                                cmd.CommandText += "AND [LastChangedDateTime] IS NULL";
                            }
                            else
                            {
                                // The row is updated only if its stamp still equals the one this
                                // instance holds. Example: this instance holds T1 but the row now
                                // holds T2, so the WHERE matches zero rows and none of the changes
                                // are written.
                                cmd.CommandText += "AND [LastChangedDateTime]=@LastChangedDateTime";
                                SqlHelper.AddWithValue(cmd, "@LastChangedDateTime", this.LastChangedDateTime.Value);
                            }
                            
                            // Now it's time for the database
                            if (willSave)
                            {
                                // The update runs only when at least one column was added. The
                                // helper receives the command and the number 1, the most rows that
                                // the key and stamp can match.
                                SqlResponse response = SqlHelper.ExecuteUpdateWithErrorReporting(cmd, 1);
                                // The response is stored under the name Save, whether it reports
                                // success or an error.
                                orl.AddResult("Save", response);
                                // Refresh reloads every property and twin from the row, so the
                                // just-written values become the new baseline and the stamp now on
                                // the row is the one the next update checks. On an error the
                                // properties keep their unsaved values and still differ from the
                                // twins, so a repeat Save tries the same columns again.
                                if (!response.IsError)
                                    Refresh();
                            }
                            // PostSave runs whenever validation passed: after a successful write,
                            // after a failed one, and when nothing had changed and no SQL ran.
                            PostSave(orl, skipValidation);
                        }
                    }
                    else
                    {
                        // The insert branch mirrors the update branch up to validation, but
                        // records and validates ModelOperation.Insert.
                        orl = new OperationResponseList(ModelOperation.Insert, skipValidation, this);

                        // PreSave again runs before validation and before any value is read for
                        // the parameters, so its changes reach the new row.
                        PreSave(orl, skipValidation);

                        if (!skipValidation) // block 'not valid'
                        {
                            validator = GetDataValidator();
                            orl.Validation = validator.Validate(ModelOperation.Insert);
                        }
                        if (!orl.IsError) // Don't bother if validation cries foul (only if not skipping validation)
                        {
                            // Every column except the four audit columns is listed. SEQNUM is
                            // supplied by this class rather than generated by the database, so the
                            // key must be known before the statement runs.
                            cmd.CommandText = "INSERT INTO [dbo].[JeHdrHst] ([SEQNUM],[ESTNUM],[SUBNUM],[ESTDATE],[CUSTNAME],[CUSTADDR1],[CUSTADDR2],[CUSTCITY],[CUSTSTATE],[CUSTZIP],[CUSTCNTY],[PROJNAME],[PROJADDR1],[PROJADDR2],[PROJCITY],[PROJST],[PROJZIP],[PROJCNTY],[MODEL],[TELEPHONE],[SALESPER1],[SALESPER2],[JOBNUMBER],[MATERIAL],[INSTSERVICE],[SALESTAX],[ESTTOTAL],[ESTGP],[GRSPROFITPCT1],[GRSPROFITPCT2],[GRSPROFITPCT3],[GRSPROFITSELFLAG],[MISCCHARGE],[MISCTAX],[CHANGEFLAG],[TEMPLATE],[HEASEQNUM],[DATEEXP],[ESTCOST],[ESTSTARTDATE],[ESTCOMPDATE],[JOBSUPER],[SUPERPHONE],[LOCKED],[TEMPLATENUM],[TEMPLATESUBNUM],[DATE_ENTERED],[CUST_FAX],[CUST_EMAIL_ADDRESS],[CUST_TAX_EXEMPT],[CUST_SEQNUMBER],[CUST_TERMS],[CUST_TAX_STATUS],[CUST_DISC_RATE],[CUST_DISC_AMT],[JOB_TELEPHONE1],[JOB_FAX],[JOB_EMAIL_ADDRESS],[CUSTSHIPSEQNUM],[JOB_SUPER_FAX],[JOB_SUPER_EMAIL_ADDRESS],[JOB_TYPE],[MEASUREDATE],[LONGPONUM],[IS_BEING_TRACKED],[NUMBER_TIMES_EXPORTED],[ESTIMATE_SEQUENCE_NUMBER],[POSTEDBYPROGRAM],[USER1],[USER2],[VERSION_NUMBER],[OVERAGENAME],[OVERAGEADDR1],[OVERAGEADDR2],[OVERAGECITY],[OVERAGESTATE],[OVERAGEZIP],[OVERAGECOUNTY],[TERMS],[OVERHEADMARGINPERCENT],[OVERHEADMARGIN],[OVERHEADMARGINTYPE],[RESERVED],[INVOICENUMBER],[EXPORTEDMATERIALTOTAL],[EXPORTEDLABORTOTAL],[EXPORTEDOVGMATERIALTOTAL],[EXPORTEDOVGLABORTOTAL],[EXPORTEDPRIMATLINETAX],[EXPORTEDOVRMATLINETAX],[Store_Loc],[Tracked],[OverageInvoiceNumber],[AppendedToExistingOrder],[AppendedToExistingOverage],[MiscGSTIncl],[EstTotalGSTIncl],[CustSeqNum],[CustOvrgSeqNum],[HoldTypeSeqNum],[Occupied],[TaxInclusive],[CARecycleFee],[CutsAllowed],[OverheadFixed],[OverheadPercent],[CustTelephone2],[WebPublished],[LMSID],[OverheadByLine],[AdSource],[OrderType],[ServiceType],[ContractType],[ApplyCARecycleFee],[APILock],[CommSplitPerc]) VALUES (@SEQNUM,@ESTNUM,@SUBNUM,@ESTDATE,@CUSTNAME,@CUSTADDR1,@CUSTADDR2,@CUSTCITY,@CUSTSTATE,@CUSTZIP,@CUSTCNTY,@PROJNAME,@PROJADDR1,@PROJADDR2,@PROJCITY,@PROJST,@PROJZIP,@PROJCNTY,@MODEL,@TELEPHONE,@SALESPER1,@SALESPER2,@JOBNUMBER,@MATERIAL,@INSTSERVICE,@SALESTAX,@ESTTOTAL,@ESTGP,@GRSPROFITPCT1,@GRSPROFITPCT2,@GRSPROFITPCT3,@GRSPROFITSELFLAG,@MISCCHARGE,@MISCTAX,@CHANGEFLAG,@TEMPLATE,@HEASEQNUM,@DATEEXP,@ESTCOST,@ESTSTARTDATE,@ESTCOMPDATE,@JOBSUPER,@SUPERPHONE,@LOCKED,@TEMPLATENUM,@TEMPLATESUBNUM,@DATE_ENTERED,@CUST_FAX,@CUST_EMAIL_ADDRESS,@CUST_TAX_EXEMPT,@CUST_SEQNUMBER,@CUST_TERMS,@CUST_TAX_STATUS,@CUST_DISC_RATE,@CUST_DISC_AMT,@JOB_TELEPHONE1,@JOB_FAX,@JOB_EMAIL_ADDRESS,@CUSTSHIPSEQNUM,@JOB_SUPER_FAX,@JOB_SUPER_EMAIL_ADDRESS,@JOB_TYPE,@MEASUREDATE,@LONGPONUM,@IS_BEING_TRACKED,@NUMBER_TIMES_EXPORTED,@ESTIMATE_SEQUENCE_NUMBER,@POSTEDBYPROGRAM,@USER1,@USER2,@VERSION_NUMBER,@OVERAGENAME,@OVERAGEADDR1,@OVERAGEADDR2,@OVERAGECITY,@OVERAGESTATE,@OVERAGEZIP,@OVERAGECOUNTY,@TERMS,@OVERHEADMARGINPERCENT,@OVERHEADMARGIN,@OVERHEADMARGINTYPE,@RESERVED,@INVOICENUMBER,@EXPORTEDMATERIALTOTAL,@EXPORTEDLABORTOTAL,@EXPORTEDOVGMATERIALTOTAL,@EXPORTEDOVGLABORTOTAL,@EXPORTEDPRIMATLINETAX,@EXPORTEDOVRMATLINETAX,@Store_Loc,@Tracked,@OverageInvoiceNumber,@AppendedToExistingOrder,@AppendedToExistingOverage,@MiscGSTIncl,@EstTotalGSTIncl,@CustSeqNum,@CustOvrgSeqNum,@HoldTypeSeqNum,@Occupied,@TaxInclusive,@CARecycleFee,@CutsAllowed,@OverheadFixed,@OverheadPercent,@CustTelephone2,@WebPublished,@LMSID,@OverheadByLine,@AdSource,@OrderType,@ServiceType,@ContractType,@ApplyCARecycleFee,@APILock,@CommSplitPerc)";
                            // The key is taken from MAX(SEQNUM)+1 just before the insert. It is
                            // read and inserted in one transaction, so a second insert waits and
                            // reads the next key.
                            Database.DbLogon.BeginTransation(cmd);
                            // The key is read only after the transaction has begun and only once
                            // validation has passed, so a rejected instance never takes a key. The
                            // cast is needed because GetNextIdentity returns Object.
                            SEQNUM = (Int32)GetNextIdentity();
                            // Setting SEQNUM here makes ExistsInDatabase true before the row
                            // exists; it is put back to 0 below if the insert reports an error.
                            SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                            // Insert parameters follow the same rules as the update branch, with
                            // the same SIZE constants, inline Char widths and EvalSqlString flags,
                            // but every column is sent, changed or not.
                            SqlHelper.AddWithValue(cmd, "@ESTNUM", SqlDbType.VarChar, ESTNUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.ESTNUM));
                            SqlHelper.AddWithValue(cmd, "@SUBNUM", this.SUBNUM);
                            SqlHelper.AddWithValue(cmd, "@ESTDATE", this.ESTDATE);
                            SqlHelper.AddWithValue(cmd, "@CUSTNAME", SqlDbType.VarChar, CUSTNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUSTNAME));
                            // Nullable strings in the insert pass true as EvalSqlString's first
                            // flag, exactly as in the update branch.
                            SqlHelper.AddWithValue(cmd, "@CUSTADDR1", SqlDbType.VarChar, CUSTADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTADDR1));
                            SqlHelper.AddWithValue(cmd, "@CUSTADDR2", SqlDbType.VarChar, CUSTADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTADDR2));
                            SqlHelper.AddWithValue(cmd, "@CUSTCITY", SqlDbType.VarChar, CUSTCITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTCITY));
                            SqlHelper.AddWithValue(cmd, "@CUSTSTATE", SqlDbType.VarChar, CUSTSTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUSTSTATE));
                            SqlHelper.AddWithValue(cmd, "@CUSTZIP", SqlDbType.VarChar, CUSTZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTZIP));
                            SqlHelper.AddWithValue(cmd, "@CUSTCNTY", SqlDbType.VarChar, CUSTCNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUSTCNTY));
                            SqlHelper.AddWithValue(cmd, "@PROJNAME", SqlDbType.VarChar, PROJNAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.PROJNAME));
                            SqlHelper.AddWithValue(cmd, "@PROJADDR1", SqlDbType.VarChar, PROJADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJADDR1));
                            SqlHelper.AddWithValue(cmd, "@PROJADDR2", SqlDbType.VarChar, PROJADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJADDR2));
                            SqlHelper.AddWithValue(cmd, "@PROJCITY", SqlDbType.VarChar, PROJCITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJCITY));
                            SqlHelper.AddWithValue(cmd, "@PROJST", SqlDbType.VarChar, PROJST_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJST));
                            SqlHelper.AddWithValue(cmd, "@PROJZIP", SqlDbType.VarChar, PROJZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJZIP));
                            SqlHelper.AddWithValue(cmd, "@PROJCNTY", SqlDbType.VarChar, PROJCNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.PROJCNTY));
                            SqlHelper.AddWithValue(cmd, "@MODEL", SqlDbType.VarChar, MODEL_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.MODEL));
                            SqlHelper.AddWithValue(cmd, "@TELEPHONE", SqlDbType.VarChar, TELEPHONE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TELEPHONE));
                            SqlHelper.AddWithValue(cmd, "@SALESPER1", SqlDbType.VarChar, SALESPER1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SALESPER1));
                            SqlHelper.AddWithValue(cmd, "@SALESPER2", SqlDbType.VarChar, SALESPER2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SALESPER2));
                            SqlHelper.AddWithValue(cmd, "@JOBNUMBER", SqlDbType.VarChar, JOBNUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOBNUMBER));
                            // Nullable numbers are sent even when null, so a new row gets whatever
                            // the helper makes of a null value for them.
                            SqlHelper.AddWithValue(cmd, "@MATERIAL", this.MATERIAL);
                            SqlHelper.AddWithValue(cmd, "@INSTSERVICE", this.INSTSERVICE);
                            SqlHelper.AddWithValue(cmd, "@SALESTAX", this.SALESTAX);
                            SqlHelper.AddWithValue(cmd, "@ESTTOTAL", this.ESTTOTAL);
                            SqlHelper.AddWithValue(cmd, "@ESTGP", this.ESTGP);
                            SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT1", this.GRSPROFITPCT1);
                            SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT2", this.GRSPROFITPCT2);
                            SqlHelper.AddWithValue(cmd, "@GRSPROFITPCT3", this.GRSPROFITPCT3);
                            SqlHelper.AddWithValue(cmd, "@GRSPROFITSELFLAG", this.GRSPROFITSELFLAG);
                            SqlHelper.AddWithValue(cmd, "@MISCCHARGE", this.MISCCHARGE);
                            SqlHelper.AddWithValue(cmd, "@MISCTAX", this.MISCTAX);
                            SqlHelper.AddWithValue(cmd, "@CHANGEFLAG", this.CHANGEFLAG);
                            SqlHelper.AddWithValue(cmd, "@TEMPLATE", this.TEMPLATE);
                            SqlHelper.AddWithValue(cmd, "@HEASEQNUM", this.HEASEQNUM);
                            // Dates are sent as Date objects; any left at the constructor's null
                            // go in as null.
                            SqlHelper.AddWithValue(cmd, "@DATEEXP", this.DATEEXP);
                            SqlHelper.AddWithValue(cmd, "@ESTCOST", this.ESTCOST);
                            SqlHelper.AddWithValue(cmd, "@ESTSTARTDATE", this.ESTSTARTDATE);
                            SqlHelper.AddWithValue(cmd, "@ESTCOMPDATE", this.ESTCOMPDATE);
                            SqlHelper.AddWithValue(cmd, "@JOBSUPER", SqlDbType.Char, 25, AbstractBaseModel.EvalSqlString(true, true, this.JOBSUPER));
                            SqlHelper.AddWithValue(cmd, "@SUPERPHONE", SqlDbType.VarChar, SUPERPHONE_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.SUPERPHONE));
                            SqlHelper.AddWithValue(cmd, "@LOCKED", this.LOCKED);
                            SqlHelper.AddWithValue(cmd, "@TEMPLATENUM", SqlDbType.VarChar, TEMPLATENUM_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.TEMPLATENUM));
                            SqlHelper.AddWithValue(cmd, "@TEMPLATESUBNUM", this.TEMPLATESUBNUM);
                            SqlHelper.AddWithValue(cmd, "@DATE_ENTERED", this.DATE_ENTERED);
                            SqlHelper.AddWithValue(cmd, "@CUST_FAX", SqlDbType.VarChar, CUST_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUST_FAX));
                            SqlHelper.AddWithValue(cmd, "@CUST_EMAIL_ADDRESS", SqlDbType.VarChar, CUST_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CUST_EMAIL_ADDRESS));
                            SqlHelper.AddWithValue(cmd, "@CUST_TAX_EXEMPT", this.CUST_TAX_EXEMPT);
                            SqlHelper.AddWithValue(cmd, "@CUST_SEQNUMBER", this.CUST_SEQNUMBER);
                            SqlHelper.AddWithValue(cmd, "@CUST_TERMS", SqlDbType.VarChar, CUST_TERMS_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.CUST_TERMS));
                            // The inline Char 1 width matches the update branch, so both paths
                            // declare the same type for this column.
                            SqlHelper.AddWithValue(cmd, "@CUST_TAX_STATUS", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, this.CUST_TAX_STATUS));
                            SqlHelper.AddWithValue(cmd, "@CUST_DISC_RATE", this.CUST_DISC_RATE);
                            SqlHelper.AddWithValue(cmd, "@CUST_DISC_AMT", this.CUST_DISC_AMT);
                            SqlHelper.AddWithValue(cmd, "@JOB_TELEPHONE1", SqlDbType.VarChar, JOB_TELEPHONE1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_TELEPHONE1));
                            SqlHelper.AddWithValue(cmd, "@JOB_FAX", SqlDbType.VarChar, JOB_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_FAX));
                            SqlHelper.AddWithValue(cmd, "@JOB_EMAIL_ADDRESS", SqlDbType.VarChar, JOB_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOB_EMAIL_ADDRESS));
                            SqlHelper.AddWithValue(cmd, "@CUSTSHIPSEQNUM", this.CUSTSHIPSEQNUM);
                            SqlHelper.AddWithValue(cmd, "@JOB_SUPER_FAX", SqlDbType.VarChar, JOB_SUPER_FAX_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.JOB_SUPER_FAX));
                            SqlHelper.AddWithValue(cmd, "@JOB_SUPER_EMAIL_ADDRESS", SqlDbType.VarChar, JOB_SUPER_EMAIL_ADDRESS_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.JOB_SUPER_EMAIL_ADDRESS));
                            SqlHelper.AddWithValue(cmd, "@JOB_TYPE", this.JOB_TYPE);
                            SqlHelper.AddWithValue(cmd, "@MEASUREDATE", this.MEASUREDATE);
                            SqlHelper.AddWithValue(cmd, "@LONGPONUM", SqlDbType.VarChar, LONGPONUM_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.LONGPONUM));
                            SqlHelper.AddWithValue(cmd, "@IS_BEING_TRACKED", this.IS_BEING_TRACKED);
                            SqlHelper.AddWithValue(cmd, "@NUMBER_TIMES_EXPORTED", this.NUMBER_TIMES_EXPORTED);
                            SqlHelper.AddWithValue(cmd, "@ESTIMATE_SEQUENCE_NUMBER", this.ESTIMATE_SEQUENCE_NUMBER);
                            SqlHelper.AddWithValue(cmd, "@POSTEDBYPROGRAM", SqlDbType.Char, 5, AbstractBaseModel.EvalSqlString(true, true, this.POSTEDBYPROGRAM));
                            SqlHelper.AddWithValue(cmd, "@USER1", SqlDbType.VarChar, USER1_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.USER1));
                            SqlHelper.AddWithValue(cmd, "@USER2", SqlDbType.VarChar, USER2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.USER2));
                            SqlHelper.AddWithValue(cmd, "@VERSION_NUMBER", SqlDbType.VarChar, VERSION_NUMBER_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.VERSION_NUMBER));
                            SqlHelper.AddWithValue(cmd, "@OVERAGENAME", SqlDbType.VarChar, OVERAGENAME_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OVERAGENAME));
                            SqlHelper.AddWithValue(cmd, "@OVERAGEADDR1", SqlDbType.VarChar, OVERAGEADDR1_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEADDR1));
                            SqlHelper.AddWithValue(cmd, "@OVERAGEADDR2", SqlDbType.VarChar, OVERAGEADDR2_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEADDR2));
                            SqlHelper.AddWithValue(cmd, "@OVERAGECITY", SqlDbType.VarChar, OVERAGECITY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGECITY));
                            SqlHelper.AddWithValue(cmd, "@OVERAGESTATE", SqlDbType.VarChar, OVERAGESTATE_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OVERAGESTATE));
                            SqlHelper.AddWithValue(cmd, "@OVERAGEZIP", SqlDbType.VarChar, OVERAGEZIP_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGEZIP));
                            SqlHelper.AddWithValue(cmd, "@OVERAGECOUNTY", SqlDbType.VarChar, OVERAGECOUNTY_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.OVERAGECOUNTY));
                            SqlHelper.AddWithValue(cmd, "@TERMS", SqlDbType.VarChar, TERMS_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.TERMS));
                            SqlHelper.AddWithValue(cmd, "@OVERHEADMARGINPERCENT", this.OVERHEADMARGINPERCENT);
                            SqlHelper.AddWithValue(cmd, "@OVERHEADMARGIN", this.OVERHEADMARGIN);
                            SqlHelper.AddWithValue(cmd, "@OVERHEADMARGINTYPE", SqlDbType.Char, 1, AbstractBaseModel.EvalSqlString(true, true, this.OVERHEADMARGINTYPE));
                            // RESERVED is declared Char 501 here too, matching the update branch.
                            SqlHelper.AddWithValue(cmd, "@RESERVED", SqlDbType.Char, 501, AbstractBaseModel.EvalSqlString(true, true, this.RESERVED));
                            SqlHelper.AddWithValue(cmd, "@INVOICENUMBER", SqlDbType.VarChar, INVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(true, true, this.INVOICENUMBER));
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDMATERIALTOTAL", this.EXPORTEDMATERIALTOTAL);
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDLABORTOTAL", this.EXPORTEDLABORTOTAL);
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDOVGMATERIALTOTAL", this.EXPORTEDOVGMATERIALTOTAL);
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDOVGLABORTOTAL", this.EXPORTEDOVGLABORTOTAL);
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDPRIMATLINETAX", this.EXPORTEDPRIMATLINETAX);
                            SqlHelper.AddWithValue(cmd, "@EXPORTEDOVRMATLINETAX", this.EXPORTEDOVRMATLINETAX);
                            SqlHelper.AddWithValue(cmd, "@Store_Loc", this.Store_Loc);
                            SqlHelper.AddWithValue(cmd, "@Tracked", this.Tracked);
                            // OverageInvoiceNumber is not nullable and uses the 9-character width,
                            // as in the update branch.
                            SqlHelper.AddWithValue(cmd, "@OverageInvoiceNumber", SqlDbType.VarChar, OVERAGEINVOICENUMBER_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.OverageInvoiceNumber));
                            SqlHelper.AddWithValue(cmd, "@AppendedToExistingOrder", this.AppendedToExistingOrder);
                            SqlHelper.AddWithValue(cmd, "@AppendedToExistingOverage", this.AppendedToExistingOverage);
                            SqlHelper.AddWithValue(cmd, "@MiscGSTIncl", this.MiscGSTIncl);
                            SqlHelper.AddWithValue(cmd, "@EstTotalGSTIncl", this.EstTotalGSTIncl);
                            SqlHelper.AddWithValue(cmd, "@CustSeqNum", this.CustSeqNum);
                            SqlHelper.AddWithValue(cmd, "@CustOvrgSeqNum", this.CustOvrgSeqNum);
                            SqlHelper.AddWithValue(cmd, "@HoldTypeSeqNum", this.HoldTypeSeqNum);
                            SqlHelper.AddWithValue(cmd, "@Occupied", this.Occupied);
                            SqlHelper.AddWithValue(cmd, "@TaxInclusive", this.TaxInclusive);
                            SqlHelper.AddWithValue(cmd, "@CARecycleFee", this.CARecycleFee);
                            SqlHelper.AddWithValue(cmd, "@CutsAllowed", this.CutsAllowed);
                            SqlHelper.AddWithValue(cmd, "@OverheadFixed", this.OverheadFixed);
                            SqlHelper.AddWithValue(cmd, "@OverheadPercent", this.OverheadPercent);
                            // CustTelephone2 is not nullable, so a new instance sends the empty
                            // string it started with unless it was set.
                            SqlHelper.AddWithValue(cmd, "@CustTelephone2", SqlDbType.VarChar, CUSTTELEPHONE2_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.CustTelephone2));
                            SqlHelper.AddWithValue(cmd, "@WebPublished", this.WebPublished);
                            SqlHelper.AddWithValue(cmd, "@LMSID", SqlDbType.VarChar, LMSID_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.LMSID));
                            SqlHelper.AddWithValue(cmd, "@OverheadByLine", this.OverheadByLine);
                            SqlHelper.AddWithValue(cmd, "@AdSource", this.AdSource);
                            SqlHelper.AddWithValue(cmd, "@OrderType", this.OrderType);
                            SqlHelper.AddWithValue(cmd, "@ServiceType", this.ServiceType);
                            SqlHelper.AddWithValue(cmd, "@ContractType", this.ContractType);
                            SqlHelper.AddWithValue(cmd, "@ApplyCARecycleFee", this.ApplyCARecycleFee);
                            SqlHelper.AddWithValue(cmd, "@APILock", SqlDbType.VarChar, APILOCK_SIZE, AbstractBaseModel.EvalSqlString(false, true, this.APILock));
                            // Last parameter; the parameter names must match the VALUES list above
                            // one for one, or the statement fails.
                            SqlHelper.AddWithValue(cmd, "@CommSplitPerc", this.CommSplitPerc);
                            // The insert runs once, inside the transaction that also read the key.
                            SqlResponse response = SqlHelper.ExecuteInsertWithErrorReporting(cmd);
                            // Commit is reached whether or not the response reports an error, so
                            // the transaction is ended either way.
                            Database.DbLogon.Commit(cmd);
                            orl.AddResult("Save", response);
                            // On success Refresh loads the row by its new key, filling the audit
                            // values and setting every twin, including the key's, so the instance
                            // counts as saved with no pending changes. On an error the key goes
                            // back to 0, so the instance counts as new again and the next Save
                            // takes a fresh key.
                            if (!response.IsError)
                                Refresh();
                            else
                                SEQNUM = 0;
                            // As in the update branch, PostSave runs after the insert whether it
                            // succeeded or failed.
                            PostSave(orl, skipValidation);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // If an exception is thrown before orl is created, such as when the connection
                // fails, a list is created here to carry it.
                LOG.Error(e);
                // The operation type is worked out from SEQNUM at the moment of the exception,
                // since no branch had recorded it.
                if (orl == null) orl = new OperationResponseList(ExistsInDatabase ? ModelOperation.Update : ModelOperation.Insert, skipValidation, this);
                // The exception is added under Save, so callers find it in the list instead of
                // receiving it as a thrown exception.
                orl.AddResult("Save", e);
            }
            // orl is never null here: every path through the branches or the catch block assigns
            // one.
            return orl;
        }

        /// <summary>
        /// Refreshes JeHdrHst properties from database
        /// </summary>
        /// <returns>True if a JeHdrHst was found.</returns>
        public override bool Refresh()
        {
            // result starts false and becomes true only when a row is read, so a missing row and
            // an exception both return false.
            bool result = false;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // BASE_QUERY ends with a space, so the WHERE clause can be appended directly,
                    // and its column order is the one Init reads by ordinal. It reads
                    // WITH(NOLOCK), so a refresh can see uncommitted changes from other
                    // transactions.
                    cmd.CommandText = JeHdrHst.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    // The key comes from this instance, so an unsaved instance looks up SEQNUM 0.
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        // Only the first row is read; SEQNUM is the key, so at most one row is
                        // expected.
                        if (rs.Read())
                        {
                            // Init overwrites every property and twin, discarding any unsaved
                            // change on this instance.
                            Init(rs);
                            result = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // The exception is reported only as false. If Init threw between columns, the
                // properties set before the failure keep their new values.
                result = false;
            }
            // Callers such as Save ignore this value, so a refresh that finds nothing after a
            // write leaves the instance as it was.
            return result;
        }

        /// <summary>
        /// Loads a JeHdrHst from the database.
        /// </summary>
        /// <returns>The JeHdrHst found. If not found, best practice is to return null.</returns>
        public static JeHdrHst Get(Int32 SEQNUM)
        {
            // Static lookup by key that returns null when no row matches or when any exception
            // occurs; the two cases look the same to the caller, and only the log tells them
            // apart.
            JeHdrHst newInstance = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = JeHdrHst.BASE_QUERY + "WHERE [SEQNUM]=@SEQNUM";
                    // The key is passed as a parameter, so its value never becomes part of the
                    // command text.
                    SqlHelper.AddWithValue(cmd, "@SEQNUM", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        if (rs.Read())
                        {
                            // The reader constructor builds the instance with its twins equal to
                            // the row, so it starts with no pending changes.
                            newInstance = new JeHdrHst(rs);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // Any partly built instance is dropped, and the caller gets null.
                newInstance = null;
            }
            return newInstance;
        }

        /// <summary>
        /// Loads a List of JeHdrHst Objects from the database.
        /// </summary>
        /// <returns>The List of JeHdrHst, best practice is for the list to be empty if none were found.</returns>
        public static List<JeHdrHst> Get(List<Int32> SEQNUM)
        {
            // Loads every row whose SEQNUM is in the list, one object per row read, in the order
            // the database returns them, since the query has no ORDER BY. Keys with no row simply
            // produce nothing.
            List<JeHdrHst> newObjList = new List<JeHdrHst>();
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText = JeHdrHst.BASE_QUERY + "WHERE ";
                    // The helper receives a parameter name prefix, the column and the keys, and
                    // its condition follows the WHERE already in the text.
                    SqlHelper.AddSqlInClause(cmd, "@Param", "[SEQNUM]", SEQNUM);
                    using (SqlDataReader rs = cmd.ExecuteReader())
                    {
                        while (rs.Read())
                        {
                            // Each row builds a separate instance through the reader constructor,
                            // so no two returned objects share state.
                            newObjList.Add(new JeHdrHst(rs));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LOG.Error(e);
                // On an exception the partly filled list is replaced by a new empty one, so
                // callers never see half a result, but they also cannot tell a failure from no
                // matches.
                newObjList = new List<JeHdrHst>();
            }
            return newObjList;
        }


        /// <summary>Resets the JeHdrHsts's properties to the cached (original) values.</summary>
        public void ResetFromCached()
        {
            // Copies every twin back into its property, key and audit values included. After this,
            // Save's update finds no differences and runs no SQL; on an instance from the default
            // constructor it restores the defaults.
            SEQNUM = _sEQNUM;
            ESTNUM = _eSTNUM;
            SUBNUM = _sUBNUM;
            ESTDATE = _eSTDATE;
            CUSTNAME = _cUSTNAME;
            CUSTADDR1 = _cUSTADDR1;
            CUSTADDR2 = _cUSTADDR2;
            CUSTCITY = _cUSTCITY;
            CUSTSTATE = _cUSTSTATE;
            CUSTZIP = _cUSTZIP;
            CUSTCNTY = _cUSTCNTY;
            PROJNAME = _pROJNAME;
            PROJADDR1 = _pROJADDR1;
            PROJADDR2 = _pROJADDR2;
            PROJCITY = _pROJCITY;
            PROJST = _pROJST;
            PROJZIP = _pROJZIP;
            PROJCNTY = _pROJCNTY;
            MODEL = _mODEL;
            TELEPHONE = _tELEPHONE;
            SALESPER1 = _sALESPER1;
            SALESPER2 = _sALESPER2;
            JOBNUMBER = _jOBNUMBER;
            MATERIAL = _mATERIAL;
            INSTSERVICE = _iNSTSERVICE;
            SALESTAX = _sALESTAX;
            ESTTOTAL = _eSTTOTAL;
            ESTGP = _eSTGP;
            GRSPROFITPCT1 = _gRSPROFITPCT1;
            GRSPROFITPCT2 = _gRSPROFITPCT2;
            GRSPROFITPCT3 = _gRSPROFITPCT3;
            GRSPROFITSELFLAG = _gRSPROFITSELFLAG;
            MISCCHARGE = _mISCCHARGE;
            MISCTAX = _mISCTAX;
            CHANGEFLAG = _cHANGEFLAG;
            TEMPLATE = _tEMPLATE;
            HEASEQNUM = _hEASEQNUM;
            DATEEXP = _dATEEXP;
            ESTCOST = _eSTCOST;
            ESTSTARTDATE = _eSTSTARTDATE;
            ESTCOMPDATE = _eSTCOMPDATE;
            JOBSUPER = _jOBSUPER;
            SUPERPHONE = _sUPERPHONE;
            LOCKED = _lOCKED;
            TEMPLATENUM = _tEMPLATENUM;
            TEMPLATESUBNUM = _tEMPLATESUBNUM;
            DATE_ENTERED = _dATE_ENTERED;
            CUST_FAX = _cUST_FAX;
            CUST_EMAIL_ADDRESS = _cUST_EMAIL_ADDRESS;
            CUST_TAX_EXEMPT = _cUST_TAX_EXEMPT;
            CUST_SEQNUMBER = _cUST_SEQNUMBER;
            CUST_TERMS = _cUST_TERMS;
            CUST_TAX_STATUS = _cUST_TAX_STATUS;
            CUST_DISC_RATE = _cUST_DISC_RATE;
            CUST_DISC_AMT = _cUST_DISC_AMT;
            JOB_TELEPHONE1 = _jOB_TELEPHONE1;
            JOB_FAX = _jOB_FAX;
            JOB_EMAIL_ADDRESS = _jOB_EMAIL_ADDRESS;
            CUSTSHIPSEQNUM = _cUSTSHIPSEQNUM;
            JOB_SUPER_FAX = _jOB_SUPER_FAX;
            JOB_SUPER_EMAIL_ADDRESS = _jOB_SUPER_EMAIL_ADDRESS;
            JOB_TYPE = _jOB_TYPE;
            MEASUREDATE = _mEASUREDATE;
            LONGPONUM = _lONGPONUM;
            IS_BEING_TRACKED = _iS_BEING_TRACKED;
            NUMBER_TIMES_EXPORTED = _nUMBER_TIMES_EXPORTED;
            ESTIMATE_SEQUENCE_NUMBER = _eSTIMATE_SEQUENCE_NUMBER;
            POSTEDBYPROGRAM = _pOSTEDBYPROGRAM;
            USER1 = _uSER1;
            USER2 = _uSER2;
            VERSION_NUMBER = _vERSION_NUMBER;
            OVERAGENAME = _oVERAGENAME;
            OVERAGEADDR1 = _oVERAGEADDR1;
            OVERAGEADDR2 = _oVERAGEADDR2;
            OVERAGECITY = _oVERAGECITY;
            OVERAGESTATE = _oVERAGESTATE;
            OVERAGEZIP = _oVERAGEZIP;
            OVERAGECOUNTY = _oVERAGECOUNTY;
            TERMS = _tERMS;
            OVERHEADMARGINPERCENT = _oVERHEADMARGINPERCENT;
            OVERHEADMARGIN = _oVERHEADMARGIN;
            OVERHEADMARGINTYPE = _oVERHEADMARGINTYPE;
            RESERVED = _rESERVED;
            INVOICENUMBER = _iNVOICENUMBER;
            EXPORTEDMATERIALTOTAL = _eXPORTEDMATERIALTOTAL;
            EXPORTEDLABORTOTAL = _eXPORTEDLABORTOTAL;
            EXPORTEDOVGMATERIALTOTAL = _eXPORTEDOVGMATERIALTOTAL;
            EXPORTEDOVGLABORTOTAL = _eXPORTEDOVGLABORTOTAL;
            EXPORTEDPRIMATLINETAX = _eXPORTEDPRIMATLINETAX;
            EXPORTEDOVRMATLINETAX = _eXPORTEDOVRMATLINETAX;
            Store_Loc = _store_Loc;
            Tracked = _tracked;
            OverageInvoiceNumber = _overageInvoiceNumber;
            AppendedToExistingOrder = _appendedToExistingOrder;
            AppendedToExistingOverage = _appendedToExistingOverage;
            MiscGSTIncl = _miscGSTIncl;
            EstTotalGSTIncl = _estTotalGSTIncl;
            CustSeqNum = _custSeqNum;
            // The audit properties are restored too, so LastChangedDateTime again holds the stamp
            // the twins were loaded with.
            InsertedBy = _insertedBy;
            InsertedDateTime = _insertedDateTime;
            LastChangedBy = _lastChangedBy;
            LastChangedDateTime = _lastChangedDateTime;
            CustOvrgSeqNum = _custOvrgSeqNum;
            HoldTypeSeqNum = _holdTypeSeqNum;
            Occupied = _occupied;
            TaxInclusive = _taxInclusive;
            CARecycleFee = _cARecycleFee;
            CutsAllowed = _cutsAllowed;
            OverheadFixed = _overheadFixed;
            OverheadPercent = _overheadPercent;
            CustTelephone2 = _custTelephone2;
            WebPublished = _webPublished;
            LMSID = _lMSID;
            OverheadByLine = _overheadByLine;
            AdSource = _adSource;
            OrderType = _orderType;
            ServiceType = _serviceType;
            ContractType = _contractType;
            ApplyCARecycleFee = _applyCARecycleFee;
            APILock = _aPILock;
            // Last restored property; every property set in Init is restored, so no unsaved value
            // survives the reset.
            CommSplitPerc = _commSplitPerc;
        }

        /// <summary>
        /// Delete a JeHdrHst from the database, based on primary key(s) of the current instance of JeHdrHst.
        /// </summary>
        /// <param name="skipValidation">Ignore business logic and delete as is.</param>
        /// <returns>An instance of SqlResponse representing the state of the delete attempt.</returns>
        public override OperationResponseList Delete(bool skipValidation = false)
        {
            // Unlike in Save, the list is created before anything can throw, so the catch block
            // always has one to add to.
            OperationResponseList orl = new OperationResponseList(ModelOperation.Delete, skipValidation, this);
            IDataValidator validator = null;
            try
            {
                using (SqlCommand cmd = Database.DbLogon.SqlCommand)
                {
                    // Validation runs for ModelOperation.Delete unless skipped; when it reports an
                    // error, the DELETE is not run and PostDelete is not called.
                    if (!skipValidation) // block 'not valid'
                    {
                        validator = GetDataValidator();
                        orl.Validation = validator.Validate(ModelOperation.Delete);
                    }
                    if (!orl.IsError)
                    {
                        // The DELETE matches on SEQNUM alone, without the LastChangedDateTime
                        // condition used by the update, so the row is removed even if it changed
                        // since this instance read it.
                        cmd.CommandText = "DELETE FROM [dbo].[JeHdrHst] WHERE [SEQNUM]=@SEQNUM";
                        SqlHelper.AddWithValue(cmd, "@SEQNUM", this.SEQNUM);
                        SqlResponse response = SqlHelper.ExecuteDeleteWithErrorReporting(cmd);
                        // The response is stored under the name Delete.
                        orl.AddResult("Delete", response);
                        // PostDelete is called before the response is checked, so it also runs
                        // after a failed delete.
                        PostDelete(orl);
                        if (!response.IsError)
                        {
                            // Clear the primary key and audit columns now that the row is gone.
                            SEQNUM = _sEQNUM = 0;
                            // Only the key and audit values are cleared, together with their
                            // twins. The other properties and twins keep the deleted row's values,
                            // so a later Save on this instance inserts a new row holding them
                            // under a fresh key.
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
                // The exception is recorded in the list under Delete; the key stays as it was, so
                // the instance still counts as saved.
                orl.AddResult("Delete", e);
            }
            return orl;
        }

        /// <summary>
        /// Produce a printable version of the instance of this JeHdrHst.
        /// </summary>
        /// <returns>A printable version of the instance of this JeHdrHst.</returns>
        public override String ToString()
        {
            // Returns the table name as fixed text, with no property values, so every instance
            // prints the same.
            return "JeHdrHst";
        }

        #endregion

        #region Instance Level Methods to see if this object is the same as another
        public override Boolean Equals(Object obj)
        {
            // Two objects are equal when the other is a JeHdrHst, or a type derived from it, with
            // the same SEQNUM; no other column counts. Every unsaved instance has key 0, so all
            // unsaved instances are equal to one another.
            return ((obj is JeHdrHst) && ((JeHdrHst)obj).SEQNUM == this.SEQNUM);
        }

        public override Int32 GetHashCode()
        {
            // Int32's hash is the value itself, so the hash is the key. It changes when Save
            // assigns a key or Delete clears one, so an instance put in a hash set or dictionary
            // before saving is filed under 0 and is not found by its new hash afterwards.
            return this.SEQNUM.GetHashCode();
        }
        #endregion

        #region Model State
        /// <summary>
        /// Is the model backed by the database (has primary keys)?
        /// </summary>
        public override bool ExistsInDatabase
        {
            get
            {
                // Only the key decides: any non-zero SEQNUM counts as stored, whether or not a row
                // with that key exists.
                return (SEQNUM != 0);
            }
        }
        #endregion

        /// <summary>
        /// Called only from Save's insert branch, after the transaction has begun; it returns
        /// Object, and Save casts the result to Int32.
        /// </summary>
        protected override Object GetNextIdentity()
        {
            // A separate command from the one Save is filling with parameters.
            using (SqlCommand cmd = Database.DbLogon.SqlCommand)
            {
                // On an empty table MAX returns NULL, and NULL+1 is still NULL; the second
                // argument, 1, is taken here as the value used in that case, so the first record
                // gets key 1. The locks are held to the end of Save's transaction, so no other
                // insert reads the same maximum.
                cmd.CommandText = "SELECT MAX([SEQNUM])+1 FROM [dbo].[JeHdrHst] WITH(UPDLOCK, HOLDLOCK)";
                // Keys follow the current maximum, so gaps are not filled: with keys 1, 2 and 7
                // the next key is 8. If the row with the highest key is deleted, that key is
                // handed out again; for example, after deleting 8 from 1, 2, 7 and 8, the next key
                // is 8 once more.
                return SqlHelper.ExecuteScalar<Int32>(cmd, 1);
            }
        }
    }
}
