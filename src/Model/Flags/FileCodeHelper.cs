/*
 * Links comment types, file codes and table names. GetFor picks the FileCode a CommentType belongs
 * to, and ToTableName turns a FileCode into a table name from the Common classes. Chaining the two
 * takes a comment type to its table. ToFileCodeString and FromFileCodeString convert FileCode to
 * and from a text form without the leading underscore the member names carry. FileCode.Unknown is
 * the fallback: it becomes the empty string, and unlisted comment types map to it.
 */
using System;

namespace Zenlavo.Model.Flags
{
    public static class FileCodeHelper
    {
        /// <summary>
        /// Extension method giving the text code for a file code. Unknown is checked first, so it
        /// yields an empty string rather than going through the name conversion.
        /// </summary>
        public static string ToFileCodeString(this FileCode fileCode)
        {
            if (fileCode == FileCode.Unknown)
            {
                return "";
            }

            // Removes every underscore from the text the shared EnumToString utility returns. If
            // that text is the member name, _003 becomes "003".
            return Zenlavo.Utility.Utilities.EnumToString(fileCode).Replace("_", "");
        }

        /// <summary>
        /// Puts the underscore back before parsing, so "003" is looked up as "_003".
        /// FileCode.Unknown is passed as the fallback for the parse.
        /// </summary>
        public static FileCode FromFileCodeString(string fileCodeString)
        {
            return Zenlavo.Utility.Utilities.StringToEnum<FileCode>("_" + fileCodeString, FileCode.Unknown);
        }

        /// <summary>
        /// Several comment types share one file code. Any CommentType without a case here returns
        /// Unknown.
        /// </summary>
        public static FileCode GetFor(CommentType commentType)
        {
            FileCode retVal = FileCode.Unknown;

            switch (commentType)
            {
                // Internal and custom notes for orders and overages share _003. So do the order
                // work-order note, the add-on credit memo note and both picking-ticket types
                // further down.
                case CommentType.OrderInternalNote:
                case CommentType.OverageInternalNote:
                    retVal = FileCode._003;
                    break;

                case CommentType.OrderCustomNote:
                case CommentType.OverageCustomNote:
                    retVal = FileCode._003;
                    break;

                case CommentType.OrderWorkOrderCustomNote:
                    retVal = FileCode._003;
                    break;

                case CommentType.AddonCreditMemoNote:
                    retVal = FileCode._003;
                    break;

                case CommentType.PickingTicketCustomNote:
                    retVal = FileCode._003;
                    break;

                // Order line notes use _019 rather than the header's _003, so ToTableName sends
                // them to CustLine.TABLE instead of Header.TABLE.
                case CommentType.OrderLineInternalNote:
                    retVal = FileCode._019;
                    break;

                case CommentType.OrderLineCustomNote:
                    retVal = FileCode._019;
                    break;

                // Order work-order line notes map to _051, the same code ClaimWorkOrderLineNote
                // uses below; quote work-order line notes get _052.
                case CommentType.OrderWorkOrderLineNote:
                    retVal = FileCode._051;
                    break;

                // Quote header-level notes use _070 and quote line notes use _071, which
                // ToTableName maps to Estimate.TABLE and EstLine.TABLE.
                case CommentType.QuoteInternalNote:
                    retVal = FileCode._070;
                    break;

                case CommentType.QuoteCustomNote:
                    retVal = FileCode._070;
                    break;

                case CommentType.QuoteWorkOrderCustomNote:
                    retVal = FileCode._070;
                    break;

                case CommentType.QuoteLineInternalNote:
                    retVal = FileCode._071;
                    break;

                case CommentType.QuoteLineCustomNote:
                    retVal = FileCode._071;
                    break;

                case CommentType.QuoteWorkOrderLineNote:
                    retVal = FileCode._052;
                    break;

                case CommentType.CityNote:
                    retVal = FileCode._080;
                    break;

                // Claim header-level notes get _072 and claim line notes get _073.
                case CommentType.ClaimInternalNote:
                    retVal = FileCode._072;
                    break;

                case CommentType.ClaimCustomNote:
                    retVal = FileCode._072;
                    break;

                case CommentType.ClaimWorkOrderCustomNote:
                    retVal = FileCode._072;
                    break;

                case CommentType.ClaimLineInternalNote:
                    retVal = FileCode._073;
                    break;

                case CommentType.ClaimLineCustomNote:
                    retVal = FileCode._073;
                    break;

                case CommentType.ClaimWorkOrderLineNote:
                    retVal = FileCode._051;
                    break;

                // ContractNote (_081) and BankingNote (_083) get codes whose ToTableName result is
                // the empty string.
                case CommentType.ContractNote:
                    retVal = FileCode._081;
                    break;

                case CommentType.BankingNote:
                    retVal = FileCode._083;
                    break;

                case CommentType.ProductServiceNote:
                    retVal = FileCode._041;
                    break;

                case CommentType.RollInventoryNote:
                    retVal = FileCode._014;
                    break;

                case CommentType.ItemInventroyNote:
                    retVal = FileCode._026;
                    break;

                case CommentType.ScheduleProNote:
                    retVal = FileCode._061;
                    break;

                case CommentType.ScheduleProLineNote:
                    retVal = FileCode._062;
                    break;

                // The crew note's code _065 also maps to an empty table name, unlike _061 and _062
                // for the two schedule notes above.
                case CommentType.ScheduleProCrewNote:
                    retVal = FileCode._065;
                    break;

                // All three header-level bid notes share _074, and both bid line notes share _075.
                case CommentType.BidProStandardNote:
                    retVal = FileCode._074;
                    break;

                case CommentType.BidProInternalNote:
                    retVal = FileCode._074;
                    break;

                case CommentType.BidProCustomNote:
                    retVal = FileCode._074;
                    break;

                case CommentType.BidProCustomLineNote:
                    retVal = FileCode._075;
                    break;

                case CommentType.BidProInternalLineNote:
                    retVal = FileCode._075;
                    break;

                case CommentType.PersonnelNote:
                    retVal = FileCode._020;
                    break;

                // ProviderNote's code _079 has an empty table name in ToTableName.
                case CommentType.ProviderNote:
                    retVal = FileCode._079;
                    break;

                case CommentType.SupplierNote:
                    retVal = FileCode._022;
                    break;

                case CommentType.CustomerShipToNote:
                    retVal = FileCode._076;
                    break;

                case CommentType.CustomerNote:
                    retVal = FileCode._039;
                    break;

                case CommentType.PurchaseOrder:
                    retVal = FileCode._029;
                    break;

                // Payable and remit notes share _001, and the two recurring payable notes share
                // _054.
                case CommentType.PayableNote:
                    retVal = FileCode._001;
                    break;

                case CommentType.RemitNote:
                    retVal = FileCode._001;
                    break;

                case CommentType.RecurAPNote:
                    retVal = FileCode._054;
                    break;

                case CommentType.RecurAPRemitNote:
                    retVal = FileCode._054;
                    break;

                case CommentType.Manufacturer:
                    retVal = FileCode._060;
                    break;

                // Written with the Flags namespace prefix, but it names the same CommentType enum
                // as the other cases.
                case Flags.CommentType.Contact:
                    retVal = FileCode._104;
                    break;

                case CommentType.PickingTicketStandard:
                    retVal = FileCode._003;
                    break;

            }

            return retVal;
        }

        /// <summary>
        /// Only BidProStandardNote is reported as global. Every other comment type returns false,
        /// including the other two bid notes that share _074.
        /// </summary>
        public static bool IsGlobalComment(CommentType commentType)
        {
            bool retVal = false;

            switch (commentType)
            {
                case CommentType.BidProStandardNote:
                    retVal = true;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Extension method mapping a file code to the TABLE constant of the matching Common class.
        /// Codes set explicitly to the empty string, and any code without a case such as Unknown,
        /// return "". An empty result therefore means no table is mapped.
        /// </summary>
        public static string ToTableName(this FileCode fileCode)
        {
            string tableName = "";

            switch (fileCode)
            {
                case FileCode._001:
                    tableName = Common.ActsPay.TABLE;
                    break;
                case FileCode._003:
                    tableName = Common.Header.TABLE;
                    break;
                case FileCode._014:
                    tableName = Common.RollInventory.TABLE;
                    break;
                case FileCode._019:
                    tableName = Common.CustLine.TABLE;
                    break;
                case FileCode._020:
                    tableName = Common.Personnel.TABLE;
                    break;
                case FileCode._022:
                    tableName = Common.Supplier.TABLE;
                    break;
                case FileCode._026:
                    tableName = Common.ItemInventory.TABLE;
                    break;
                case FileCode._029:
                    tableName = Common.PurOrder.TABLE;
                    break;
                case FileCode._039:
                    tableName = Common.Customer.TABLE;
                    break;
                // _040 and _202 both map to Journal.TABLE.
                case FileCode._040:
                    tableName = Common.Journal.TABLE;
                    break;
                case FileCode._041:
                    tableName = Common.PriceList.TABLE;
                    break;
                // Several codes return the empty string explicitly: this one, _046 to _048, _063
                // to _065, _079, _081, _083, _099 and _100. The result is the same as having no
                // case.
                case FileCode._043:
                    tableName = "";
                    break;
                case FileCode._046:
                    tableName = "";
                    break;
                case FileCode._047:
                    tableName = "";
                    break;
                case FileCode._048:
                    tableName = "";
                    break;
                case FileCode._051:
                    tableName = Common.WoLine.TABLE;
                    break;
                case FileCode._052:
                    tableName = Common.WOLineQ.TABLE;
                    break;
                case FileCode._054:
                    tableName = Common.RecurAP.TABLE;
                    break;
                case FileCode._060:
                    tableName = Common.Manufacturer.TABLE;
                    break;
                case FileCode._061:
                    tableName = Common.XJOBHDR.TABLE;
                    break;
                case FileCode._062:
                    tableName = Common.XJOBDTL.TABLE;
                    break;
                case FileCode._063:
                    tableName = "";
                    break;
                case FileCode._064:
                    tableName = "";
                    break;
                case FileCode._065:
                    tableName = "";
                    break;
                case FileCode._070:
                    tableName = Common.Estimate.TABLE;
                    break;
                case FileCode._071:
                    tableName = Common.EstLine.TABLE;
                    break;
                // The claim codes reuse the order tables: _072 gives Header.TABLE like _003, and
                // _073 gives CustLine.TABLE like _019.
                case FileCode._072:
                    tableName = Common.Header.TABLE;
                    break;
                case FileCode._073:
                    tableName = Common.CustLine.TABLE;
                    break;
                // _074 and _075 both give JeDtlWin.TABLE, so bid header and bid line notes resolve
                // to one table.
                case FileCode._074:
                    tableName = Common.JeDtlWin.TABLE;
                    break;
                case FileCode._075:
                    tableName = Common.JeDtlWin.TABLE;
                    break;
                case FileCode._076:
                    tableName = Common.CustShip.TABLE;
                    break;
                case FileCode._077:
                    tableName = Common.Recur_AR_Head.TABLE;
                    break;
                case FileCode._078:
                    tableName = Common.Recur_AR_Line.TABLE;
                    break;
                case FileCode._079:
                    tableName = "";
                    break;
                case FileCode._080:
                    tableName =Common.County.TABLE;
                    break;
                case FileCode._081:
                    tableName = "";
                    break;
                case FileCode._083:
                    tableName = "";
                    break;
                case FileCode._096:
                    tableName = Common.CMUPS.TABLE;
                    break;
                case FileCode._097:
                    tableName = Common.CMAPPTS.TABLE;
                    break;
                case FileCode._098:
                    tableName = Common.LMS.TABLE;
                    break;
                case FileCode._099:
                    tableName = "";
                    break;
                case FileCode._100:
                    tableName = "";
                    break;
                case FileCode._101:
                    tableName = Common.CMNOTES.TABLE;
                    break;
                case FileCode._102:
                    tableName = Common.Store.TABLE;
                    break;
                case FileCode._103:
                    tableName = Common.CMTASKS.TABLE;
                    break;
                case FileCode._104:
                    tableName = Common.CMCNTCTS.TABLE;
                    break;
                // _200 and _201 share ColorDesc.TABLE.
                case FileCode._200:
                    tableName = Common.ColorDesc.TABLE;
                    break;
                case FileCode._201:
                    tableName = Common.ColorDesc.TABLE;
                    break;
                case FileCode._202:
                    tableName = Common.Journal.TABLE;
                    break;
            }

            return tableName;
        }
    }
}
