/*
 * Converts between byte codes that identify a source or destination table, the
 * SourceDestinationTable enum, display labels, FileCode values and PictureGroups. Get(byte) and
 * Get(SourceDestinationTable) are mirror tables over codes 0 to 19, 89 to 96, 240 to 247 and 249
 * to 255, so any gap value decodes to Unknown and encodes back as 0. SourceToString labels a raw
 * byte without using the enum, GetFileCode and GetSourceDestination pair 25 tables with file
 * codes, and Get(PictureGroups) narrows picture groups to a table. Unmatched inputs fall back to
 * Unknown, or to an empty string in SourceToString.
 */
using Zenlavo.Model.Common.Attachments;

namespace Zenlavo.Model.Flags
{

    public static class SourceDestinationHelper
    {


        /// <summary>
        /// Decodes a stored byte into a table. Only the listed codes are recognized; a gap value
        /// such as 50, 120 or 248 leaves the initial Unknown in place, so the result alone cannot
        /// tell an unrecognized byte from a stored 0.
        /// </summary>
        public static SourceDestinationTable Get(byte value)
        {
            // Starting at Unknown means the switch needs no default branch; case 0 below assigns
            // the same value, so the result for 0 does not depend on it.
            SourceDestinationTable tableReference = SourceDestinationTable.Unknown;

            switch (value)
            {
                // Codes 0 to 19 run without gaps; the next recognized code is 89, so values 20 to
                // 88 decode to Unknown.
                case 0:
                    tableReference = SourceDestinationTable.Unknown;
                    break;
                case 1:
                    tableReference = SourceDestinationTable.Customer;
                    break;
                case 2:
                    tableReference = SourceDestinationTable.Contacts;
                    break;
                case 3:
                    tableReference = SourceDestinationTable.Supplier;
                    break;
                case 4:
                    tableReference = SourceDestinationTable.Personnel;
                    break;
                case 5:
                    tableReference = SourceDestinationTable.Manufacturer;
                    break;
                case 6:
                    tableReference = SourceDestinationTable.HomeBuyer;
                    break;
                case 7:
                    tableReference = SourceDestinationTable.ProjectOverview;
                    break;
                case 8:
                    tableReference = SourceDestinationTable.CMMProjectHeader;
                    break;
                case 9:
                    tableReference = SourceDestinationTable.Header;
                    break;
                case 10:
                    tableReference = SourceDestinationTable.Quote;
                    break;
                case 11:
                    tableReference = SourceDestinationTable.EstimateHeader;
                    break;
                case 12:
                    tableReference = SourceDestinationTable.PurchaseOrder;
                    break;
                case 13:
                    tableReference = SourceDestinationTable.Payable;
                    break;
                case 14:
                    tableReference = SourceDestinationTable.ScheduleJobHeader;
                    break;
                case 15:
                    tableReference = SourceDestinationTable.HomeBuyerPriceRequest;
                    break;
                case 16:
                    tableReference = SourceDestinationTable.RecurARHead;
                    break;
                case 17:
                    tableReference = SourceDestinationTable.CustomerLine;
                    break;
                // CmProject at 18 and CmCustomer at 19 are separate members from the CMM block
                // that starts at 89.
                case 18:
                    tableReference = SourceDestinationTable.CmProject;
                    break;
                case 19:
                    tableReference = SourceDestinationTable.CmCustomer;
                    break;
                // The block 89 to 96 is the second range; 97 to 239 have no case and decode to
                // Unknown.
                case 89:
                    tableReference = SourceDestinationTable.CMMCommercialTestHeader;
                    break;
                case 90:
                    tableReference = SourceDestinationTable.ZenlavoMail;
                    break;
                case 91:
                    tableReference = SourceDestinationTable.CMMAlerts;
                    break;
                case 92:
                    tableReference = SourceDestinationTable.CMMTask;
                    break;
                case 93:
                    tableReference = SourceDestinationTable.CMMAppointments;
                    break;
                case 94:
                    tableReference = SourceDestinationTable.CMMLetters;
                    break;
                case 95:
                    tableReference = SourceDestinationTable.CMMNotes;
                    break;
                case 96:
                    tableReference = SourceDestinationTable.CMMUps;
                    break;
                // The third block starts at 240; together with 249 to 255 it fills the top of the
                // byte range.
                case 240:
                    tableReference = SourceDestinationTable.QuoteWorkOrderLine;
                    break;
                case 241:
                    tableReference = SourceDestinationTable.OrderWorkOrderLine;
                    break;
                case 242:
                    tableReference = SourceDestinationTable.ClaimLine;
                    break;
                case 243:
                    tableReference = SourceDestinationTable.QuoteLine;
                    break;
                case 244:
                    tableReference = SourceDestinationTable.ScheduleJobLine;
                    break;
                case 245:
                    tableReference = SourceDestinationTable.EstimateLine;
                    break;
                case 246:
                    tableReference = SourceDestinationTable.ColorDesc;
                    break;
                case 247:
                    tableReference = SourceDestinationTable.Journal;
                    break;
                // There is no case 248, so Get(248) returns Unknown even though SourceToString
                // gives 248 a label.
                case 249:
                    tableReference = SourceDestinationTable.Check;
                    break;
                case 250:
                    tableReference = SourceDestinationTable.CustShip;
                    break;
                case 251:
                    tableReference = SourceDestinationTable.PriceList;
                    break;
                case 252:
                    tableReference = SourceDestinationTable.RollInventory;
                    break;
                case 253:
                    tableReference = SourceDestinationTable.ItemInventory;
                    break;
                case 254:
                    tableReference = SourceDestinationTable.RecurPayable;
                    break;
                // 255 is the largest byte value, so this range cannot grow upward; a new code has
                // to go into one of the gaps.
                case 255:
                    tableReference = SourceDestinationTable.HeaderClaim;
                    break;
            }

            // Example: Get(13) returns Payable, and Get(SourceDestinationTable.Payable) returns 13
            // again.
            return tableReference;

        }

        /// <summary>
        /// Encodes a table as its stored byte, the inverse of Get(byte) for every listed member.
        /// Members with no case, such as City, which Get(PictureGroups) can return, keep the
        /// initial 0 and so are stored the same way as Unknown.
        /// </summary>
        public static byte Get(SourceDestinationTable value)
        {
            // 0 is both the Unknown code and the result for any member without a case, so a new
            // enum member added without a case here is written as 0 and decodes back to Unknown.
            byte tableReference = 0;

            switch (value)
            {
                // Unknown is listed even though 0 is also the initial value, so this case does not
                // change the result.
                case SourceDestinationTable.Unknown:
                    tableReference = 0;
                    break;
                case SourceDestinationTable.Customer:
                    tableReference = 1;
                    break;
                case SourceDestinationTable.Contacts:
                    tableReference = 2;
                    break;
                case SourceDestinationTable.Supplier:
                    tableReference = 3;
                    break;
                case SourceDestinationTable.Personnel:
                    tableReference = 4;
                    break;
                case SourceDestinationTable.Manufacturer:
                    tableReference = 5;
                    break;
                case SourceDestinationTable.HomeBuyer:
                    tableReference = 6;
                    break;
                case SourceDestinationTable.ProjectOverview:
                    tableReference = 7;
                    break;
                case SourceDestinationTable.CMMProjectHeader:
                    tableReference = 8;
                    break;
                case SourceDestinationTable.Header:
                    tableReference = 9;
                    break;
                case SourceDestinationTable.Quote:
                    tableReference = 10;
                    break;
                case SourceDestinationTable.EstimateHeader:
                    tableReference = 11;
                    break;
                case SourceDestinationTable.PurchaseOrder:
                    tableReference = 12;
                    break;
                case SourceDestinationTable.Payable:
                    tableReference = 13;
                    break;
                case SourceDestinationTable.ScheduleJobHeader:
                    tableReference = 14;
                    break;
                case SourceDestinationTable.HomeBuyerPriceRequest:
                    tableReference = 15;
                    break;
                case SourceDestinationTable.RecurARHead:
                    tableReference = 16;
                    break;
                case SourceDestinationTable.CustomerLine:
                    tableReference = 17;
                    break;
                case SourceDestinationTable.CmProject:
                    tableReference = 18;
                    break;
                case SourceDestinationTable.CmCustomer:
                    tableReference = 19;
                    break;
                // CMMCommercialTestHeader sits at 89, and the other CMM members together with
                // ZenlavoMail fill 90 to 96.
                case SourceDestinationTable.CMMCommercialTestHeader:
                    tableReference = 89;
                    break;
                case SourceDestinationTable.ZenlavoMail:
                    tableReference = 90;
                    break;
                case SourceDestinationTable.CMMAlerts:
                    tableReference = 91;
                    break;
                case SourceDestinationTable.CMMTask:
                    tableReference = 92;
                    break;
                case SourceDestinationTable.CMMAppointments:
                    tableReference = 93;
                    break;
                case SourceDestinationTable.CMMLetters:
                    tableReference = 94;
                    break;
                case SourceDestinationTable.CMMNotes:
                    tableReference = 95;
                    break;
                case SourceDestinationTable.CMMUps:
                    tableReference = 96;
                    break;
                // The line-level members take 240 to 247 in the same order Get(byte) decodes them.
                case SourceDestinationTable.QuoteWorkOrderLine:
                    tableReference = 240;
                    break;
                case SourceDestinationTable.OrderWorkOrderLine:
                    tableReference = 241;
                    break;
                case SourceDestinationTable.ClaimLine:
                    tableReference = 242;
                    break;
                case SourceDestinationTable.QuoteLine:
                    tableReference = 243;
                    break;
                case SourceDestinationTable.ScheduleJobLine:
                    tableReference = 244;
                    break;
                case SourceDestinationTable.EstimateLine:
                    tableReference = 245;
                    break;
                case SourceDestinationTable.ColorDesc:
                    tableReference = 246;
                    break;
                case SourceDestinationTable.Journal:
                    tableReference = 247;
                    break;
                // No member encodes to 248, matching its absence from Get(byte).
                case SourceDestinationTable.Check:
                    tableReference = 249;
                    break;
                case SourceDestinationTable.CustShip:
                    tableReference = 250;
                    break;
                case SourceDestinationTable.PriceList:
                    tableReference = 251;
                    break;
                case SourceDestinationTable.RollInventory:
                    tableReference = 252;
                    break;
                case SourceDestinationTable.ItemInventory:
                    tableReference = 253;
                    break;
                case SourceDestinationTable.RecurPayable:
                    tableReference = 254;
                    break;
                case SourceDestinationTable.HeaderClaim:
                    tableReference = 255;
                    break;
            }

            // Example: Get(SourceDestinationTable.HeaderClaim) returns 255, and Get((byte)255)
            // gives HeaderClaim back.
            return tableReference;

        }

        /// <summary>
        /// Labels a stored byte for display straight from the number, without going through the
        /// enum, so its names do not match the member names and its table differs: it labels 248,
        /// and any unlisted byte, such as 20 or 200, returns an empty string rather than "Unknown".
        /// </summary>
        public static string SourceToString(byte sourceDestination)
        {
            string source = "";

            switch (sourceDestination)
            {
                case 0:
                    source = "Unknown";
                    break;
                case 1:
                    source = "Customer";
                    break;
                case 2:
                    source = "Contatcs";
                    break;
                case 3:
                    source = "Supplier";
                    break;
                case 4:
                    source = "Personnel";
                    break;
                case 5:
                    source = "Manufacturer";
                    break;
                case 6:
                    source = "YHomeBuyer";
                    break;
                case 7:
                    source = "VProjectOverview";
                    break;
                case 8:
                    source = "CmColhdr";
                    break;
                case 9:
                    source = "Header";
                    break;
                // Code 10 is labelled "Estimate" although Get(10) gives Quote, and code 11 is
                // labelled "JeHdrWin" although Get(11) gives EstimateHeader; match labels by code,
                // not by enum name.
                case 10:
                    source = "Estimate";
                    break;
                case 11:
                    source = "JeHdrWin";
                    break;
                case 12:
                    source = "PurOrder";
                    break;
                case 13:
                    source = "ActsPay";
                    break;
                case 14:
                    source = "XJobHdr";
                    break;
                case 15:
                    source = "YRequest";
                    break;
                case 16:
                    source = "RecurARHead";
                    break;
                case 17:
                    source = "CustLine";
                    break;
                case 18:
                    source = "CmProject";
                    break;
                case 19:
                    source = "CmCustomer";
                    break;
                case 89:
                    source = "Cmtsthdr";
                    break;
                case 90:
                    source = "ZenlavoMail";
                    break;
                case 91:
                    source = "Cmalerts";
                    break;
                case 92:
                    source = "Cmtasks";
                    break;
                case 93:
                    source = "Cmappts";
                    break;
                case 94:
                    source = "Cmlttrs";
                    break;
                case 95:
                    source = "Cmnotes";
                    break;
                case 96:
                    source = "Cmups";
                    break;
                case 240:
                    source = "QuoteWorkOrderLine";
                    break;
                case 241:
                    source = "OrderWorkOrderLine";
                    break;
                case 242:
                    source = "ClaimLine";
                    break;
                case 243:
                    source = "QuoteLine";
                    break;
                case 244:
                    source = "JobLine";
                    break;
                case 245:
                    source = "EstimateLine";
                    break;
                case 246:
                    source = "ProductColor";
                    break;
                case 247:
                    source = "Journal";
                    break;
                // 248 appears only in this method; Get(248) decodes it to Unknown, which encodes
                // back to 0, so this label does not survive a trip through the enum.
                case 248:
                    source = "Contact";
                    break;
                case 249:
                    source = "Check";
                    break;
                case 250:
                    source = "CustShip";
                    break;
                case 251:
                    source = "PriceList";
                    break;
                case 252:
                    source = "RollInventory";
                    break;
                case 253:
                    source = "ItemInventory";
                    break;
                case 254:
                    source = "Recur Payable";
                    break;
                case 255:
                    source = "Claim";
                    break;
            }

            // Example: SourceToString(244) returns "JobLine", while Get(244) gives ScheduleJobLine
            // and SourceToString(255) gives "Claim" for HeaderClaim.
            return source;

        }

        /// <summary>
        /// Maps a table to its FileCode. 25 tables have a code, each one distinct, and
        /// GetSourceDestination holds the exact reverse of these 25 pairs, so a table that has a
        /// code survives a conversion to FileCode and back unchanged.
        /// </summary>
        public static FileCode GetFileCode(SourceDestinationTable value)

        {
            // Tables without a code, including the CMM members, CmCustomer, City and Unknown, keep
            // FileCode.Unknown.
            FileCode fileCode = FileCode.Unknown;

            switch (value)
            {
                // The cases are not in numeric file-code order, for instance _203 for CmProject
                // sits between _014 and _019, so search by member name when checking whether a
                // table already has a code.
                case SourceDestinationTable.Payable:
                    fileCode = FileCode._001;
                    break;
                case SourceDestinationTable.Header:
                    fileCode = FileCode._003;
                    break;
                case SourceDestinationTable.RollInventory:
                    fileCode = FileCode._014;
                    break;
                case SourceDestinationTable.CmProject:
                    fileCode = FileCode._203;
                    break;
                case SourceDestinationTable.CustomerLine:
                    fileCode = FileCode._019;
                    break;
                case SourceDestinationTable.Supplier:
                    fileCode = FileCode._022;
                    break;
                case SourceDestinationTable.ItemInventory:
                    fileCode = FileCode._026;
                    break;
                case SourceDestinationTable.PurchaseOrder:
                    fileCode = FileCode._029;
                    break;
                case SourceDestinationTable.Customer:
                    fileCode = FileCode._039;
                    break;
                case SourceDestinationTable.PriceList:
                    fileCode = FileCode._041;
                    break;
                case SourceDestinationTable.RecurPayable:
                    fileCode = FileCode._054;
                    break;
                case SourceDestinationTable.Manufacturer:
                    fileCode = FileCode._060;
                    break;
                case SourceDestinationTable.ScheduleJobHeader:
                    fileCode = FileCode._061;
                    break;
                case SourceDestinationTable.ScheduleJobLine:
                    fileCode = FileCode._062;
                    break;
                case SourceDestinationTable.Quote:
                    fileCode = FileCode._070;
                    break;
                case SourceDestinationTable.QuoteLine:
                    fileCode = FileCode._071;
                    break;
                case SourceDestinationTable.HeaderClaim:
                    fileCode = FileCode._072;
                    break;
                case SourceDestinationTable.ClaimLine:
                    fileCode = FileCode._073;
                    break;
                case SourceDestinationTable.EstimateHeader:
                    fileCode = FileCode._074;
                    break;
                case SourceDestinationTable.EstimateLine:
                    fileCode = FileCode._075;
                    break;
                case SourceDestinationTable.CustShip:
                    fileCode = FileCode._076;
                    break;
                case SourceDestinationTable.RecurARHead:
                    fileCode = FileCode._077;
                    break;
                // File codes are assigned per table and are not derived from the byte code: Check
                // is byte 249 but _083, and Payable is byte 13 but _001.
                case SourceDestinationTable.Check:
                    fileCode = FileCode._083;
                    break;
                // QuoteWorkOrderLine gets _052 and OrderWorkOrderLine gets _051, the reverse of
                // their byte order 240 and 241.
                case SourceDestinationTable.QuoteWorkOrderLine:
                    fileCode = FileCode._052;
                    break;
                case SourceDestinationTable.OrderWorkOrderLine:
                    fileCode = FileCode._051;
                    break;
                // These tables are listed but assign nothing, so they return FileCode.Unknown
                // exactly as the default branch would.
                case SourceDestinationTable.Contacts:
                case SourceDestinationTable.Personnel:
                case SourceDestinationTable.HomeBuyer:
                case SourceDestinationTable.ProjectOverview:
                case SourceDestinationTable.CMMProjectHeader:
                case SourceDestinationTable.HomeBuyerPriceRequest:
                case SourceDestinationTable.ColorDesc:
                case SourceDestinationTable.Journal:
                    break;
                // Members not named above, such as CMMAlerts or Unknown, reach this branch and
                // keep FileCode.Unknown.
                default:
                    break;
            }

            return fileCode;
        }

        /// <summary>
        /// Reverse of GetFileCode: each of the 25 file codes it produces maps back to the same
        /// table, and any other FileCode gives Unknown.
        /// </summary>
        public static SourceDestinationTable GetSourceDestination(FileCode value)

        {
            // Starting at Unknown covers every FileCode without a table, so a new code needs a
            // case here and a matching one in GetFileCode to round trip.
            SourceDestinationTable SourceDestination = SourceDestinationTable.Unknown;

            switch (value)
            {
                // Example: FileCode._001 gives Payable, and GetFileCode(Payable) returns _001.
                case FileCode._001:
                    SourceDestination = SourceDestinationTable.Payable;
                    break;
                case FileCode._003:
                    SourceDestination = SourceDestinationTable.Header;
                    break;
                case FileCode._014:
                    SourceDestination = SourceDestinationTable.RollInventory;
                    break;
                case FileCode._203:
                    SourceDestination = SourceDestinationTable.CmProject;
                    break;
                case FileCode._019:
                    SourceDestination = SourceDestinationTable.CustomerLine;
                    break;
                case FileCode._022:
                    SourceDestination = SourceDestinationTable.Supplier;
                    break;
                case FileCode._026:
                    SourceDestination = SourceDestinationTable.ItemInventory;
                    break;
                case FileCode._029:
                    SourceDestination = SourceDestinationTable.PurchaseOrder;
                    break;
                case FileCode._039:
                    SourceDestination = SourceDestinationTable.Customer;
                    break;
                case FileCode._041:
                    SourceDestination = SourceDestinationTable.PriceList;
                    break;
                case FileCode._054:
                    SourceDestination = SourceDestinationTable.RecurPayable;
                    break;
                case FileCode._060:
                    SourceDestination = SourceDestinationTable.Manufacturer;
                    break;
                case FileCode._061:
                    SourceDestination = SourceDestinationTable.ScheduleJobHeader;
                    break;
                case FileCode._062:
                    SourceDestination = SourceDestinationTable.ScheduleJobLine;
                    break;
                case FileCode._070:
                    SourceDestination = SourceDestinationTable.Quote;
                    break;
                case FileCode._071:
                    SourceDestination = SourceDestinationTable.QuoteLine;
                    break;
                case FileCode._072:
                    SourceDestination = SourceDestinationTable.HeaderClaim;
                    break;
                case FileCode._073:
                    SourceDestination = SourceDestinationTable.ClaimLine;
                    break;
                case FileCode._074:
                    SourceDestination = SourceDestinationTable.EstimateHeader;
                    break;
                case FileCode._075:
                    SourceDestination = SourceDestinationTable.EstimateLine;
                    break;
                case FileCode._076:
                    SourceDestination = SourceDestinationTable.CustShip;
                    break;
                case FileCode._077:
                    SourceDestination = SourceDestinationTable.RecurARHead;
                    break;
                case FileCode._083:
                    SourceDestination = SourceDestinationTable.Check;
                    break;
                case FileCode._052:
                    SourceDestination = SourceDestinationTable.QuoteWorkOrderLine;
                    break;
                case FileCode._051:
                    SourceDestination = SourceDestinationTable.OrderWorkOrderLine;
                    break;
                // These file codes are listed but have no table, so they return Unknown, the same
                // as the default branch.
                case FileCode._020:
                case FileCode._040:
                case FileCode._043:
                case FileCode._046:
                case FileCode._047:
                case FileCode._048:
                case FileCode._063:
                case FileCode._064:
                case FileCode._065:
                case FileCode._078:
                case FileCode._079:
                case FileCode._080:
                case FileCode._081:
                    break;
                // Any FileCode not named above, including FileCode.Unknown, also leaves the result
                // at Unknown.
                default:
                    break;
            }

            return SourceDestination;
        }


        /// <summary>
        /// Picks the table a picture group belongs to. Several groups share a table, so the mapping
        /// is many-to-one and cannot be inverted: ColorDesc, PriceList and HomeBuyer each come from
        /// more than one group. Unmatched groups, like PictureGroups.Unknown, give Unknown.
        /// </summary>
        public static SourceDestinationTable Get(PictureGroups pictureGroups)
        {
            // Every path through the switch assigns table, including the explicit Unknown case and
            // default, so this initial value is always overwritten.
            SourceDestinationTable table = SourceDestinationTable.Unknown;

            switch (pictureGroups)
            {
                // Both roll and item colour pictures go to ColorDesc, which has byte 246 but no
                // FileCode.
                case PictureGroups.RollProductColor:
                case PictureGroups.ItemProductColor:
                    table = SourceDestinationTable.ColorDesc;
                    break;
                // Service, roll and item product pictures all resolve to PriceList, so the
                // resulting table alone does not identify which of the three groups was given.
                case PictureGroups.ServicePictures:
                case PictureGroups.RollProduct:
                case PictureGroups.ItemProduct:
                    table = SourceDestinationTable.PriceList;
                    break;
                case PictureGroups.HeaderPictures:
                    table = SourceDestinationTable.Header;
                    break;
                // EstHeadPictures and EstLinePictures resolve to Quote and QuoteLine, while the Je
                // groups below resolve to EstimateHeader and EstimateLine; the Est prefix here
                // does not select the Estimate tables.
                case PictureGroups.EstHeadPictures:
                    table = SourceDestinationTable.Quote;
                    break;
                case PictureGroups.ClaimHeadPictures:
                    table = SourceDestinationTable.HeaderClaim;
                    break;
                case PictureGroups.EstLinePictures:
                    table = SourceDestinationTable.QuoteLine;
                    break;
                case PictureGroups.LinePictures:
                    table = SourceDestinationTable.CustomerLine;
                    break;
                case PictureGroups.ClaimLinePictures:
                    table = SourceDestinationTable.ClaimLine;
                    break;
                // JeHeadPictures and JeLinePictures resolve to EstimateHeader and EstimateLine,
                // whose bytes 11 and 245 SourceToString labels as "JeHdrWin" and "EstimateLine".
                case PictureGroups.JeHeadPictures:
                    table = SourceDestinationTable.EstimateHeader;
                    break;
                case PictureGroups.JeLinePictures:
                    table = SourceDestinationTable.EstimateLine;
                    break;
                // NHMSPlan and NHMSHomeBuyer both resolve to HomeBuyer, which has byte 6 and no
                // FileCode.
                case PictureGroups.NHMSPlan:
                case PictureGroups.NHMSHomeBuyer:
                    table = SourceDestinationTable.HomeBuyer;
                    break;
                // AP and recurring AP pictures map to Payable, byte 13 and _001, and RecurPayable,
                // byte 254 and _054.
                case PictureGroups.APPictures:
                    table = SourceDestinationTable.Payable;
                    break;
                case PictureGroups.RecurAPPictures:
                    table = SourceDestinationTable.RecurPayable;
                    break;
                // CMProject resolves to CmProject, but CMCustomer below resolves to Customer
                // rather than CmCustomer, so its byte is 1, not 19, and its file code is _039.
                case PictureGroups.CMProject:
                    table = SourceDestinationTable.CmProject;
                    break;
                case PictureGroups.CMCustomer:
                    table = SourceDestinationTable.Customer;
                    break;
                case PictureGroups.Supplier:
                    table = SourceDestinationTable.Supplier;
                    break;
                case PictureGroups.RollInventory:
                    table = SourceDestinationTable.RollInventory;
                    break;
                case PictureGroups.ItemInventory:
                    table = SourceDestinationTable.ItemInventory;
                    break;
                case PictureGroups.PurchaseOrder:
                    table = SourceDestinationTable.PurchaseOrder;
                    break;
                case PictureGroups.Journal:
                    table = SourceDestinationTable.Journal;
                    break;
                case PictureGroups.Contact:
                    table = SourceDestinationTable.Contacts;
                    break;
                // County resolves to City, which has no case in Get(SourceDestinationTable) or
                // GetFileCode, so it encodes as byte 0 and FileCode.Unknown.
                case PictureGroups.County:
                    table = SourceDestinationTable.City;
                    break;
                // The Unknown group is listed beside default; both give Unknown.
                case PictureGroups.Unknown:
                default:
                    table = SourceDestinationTable.Unknown;
                    break;
            }

            // Example: APPictures gives Payable, which encodes as byte 13 and file code _001.
            return table;
        }
    }
}
