/*
 * Gathers the comments, remarks, attachments, contacts, PDF history, order tracking rows and
 * internal mail tied to one business record, and returns them either grouped by category or as
 * counts. Each public GetCounts and GetCommunications overload maps its entity to a file code,
 * picture group, record number and attachment parameters, then calls GetCommunicationsList. That
 * method derives a table name, mail key and extra SQL fragments from the file code, runs one UNION
 * query, and sorts the rows into seven category lists. It then adds placeholder notes (full reads
 * only) and nulls the categories PruneEntries lists for that file code. The GetAllNotesAndRemarks
 * family instead walks related records (customer, order lines, inventory, payables, purchase
 * orders, jobs, projects) and concatenates flat lists from GetNotes and GetRemarks, stamping Type,
 * Detail4 and Detail5 for display; each query opens its own command from DbLogon and no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Common.Attachments;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;


namespace Zenlavo.Communication.Center
{
    /// <summary>
    /// Static facade with no fields; every public overload that takes an entity treats null as
    /// nothing found and returns an empty counts model, dictionary or list without touching the
    /// database.
    /// </summary>
    public static class CommunicationsCenter
    {
        #region Get Counts

        /// <summary>
        /// An order wraps either a quote or a header, and IsQuote decides which side is counted. A
        /// quote order is therefore counted under the estimate rules (file code _070). Any other
        /// order is counted under the header rules, which in turn pick claim or non-claim.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(Order order)
        {
            if (order != null)
            {
                if (order.IsQuote)
                {
                   return GetCounts(order.Estimate);
                }
                else
                {
                   return GetCounts(order.Header);
                }
            }
            // A null order returns a freshly constructed counts model without running any query.
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// Header counts take the file code from IsClaim. A claim header uses _072, which in
        /// GetCommunicationsList also pulls the header's _003 comments for the same record. A
        /// normal header uses _003 alone.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(Header header)
        {
            if (header != null)
            {
                // Example: a header with IsClaim true gives _072, so the comments filter becomes
                // the claim rows OR the _003 rows with the same RecSeqNum.
                FileCode fileCode = header.IsClaim ? FileCode._072 : FileCode._003;
                // Passing true for gettingCounts skips placeholder notes, so the counts reflect
                // stored rows only. SeqNum is given twice: once as the query key and once as the
                // related-table hint handed to each Communication. productCode is null because
                // only the _041 branch reads it.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, fileCode, header.AttachmentPictureGroup, header.SeqNum,
                    null, header.AttachmentParam1, header.AttachmentParam2, header.AttachmentParam3, header.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

       /// <summary>
       /// Estimates always use file code _070. PruneEntries keeps all seven categories for that
       /// code, so every kind of entry is counted.
       /// </summary>
       public static CommunicationsCountsJsonModel GetCounts(Estimate estimate)
        {
            if (estimate != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._070, estimate.AttachmentPictureGroup, estimate.SeqNum,
                    null, estimate.AttachmentParam1, estimate.AttachmentParam2, estimate.AttachmentParam3, estimate.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// The composite and plain customer overloads have identical bodies apart from the
        /// parameter type. Both key on SeqNum with file code _039, so a change to one belongs in
        /// the other and in the two customer GetCommunications overloads.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(CustomerComposite customer)
        {
            if (customer != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._039, customer.AttachmentPictureGroup, customer.SeqNum,
                    null, customer.AttachmentParam1, customer.AttachmentParam2, customer.AttachmentParam3, customer.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Customer customer)
        {
            if (customer != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._039, customer.AttachmentPictureGroup, customer.SeqNum,
                    null, customer.AttachmentParam1, customer.AttachmentParam2, customer.AttachmentParam3, customer.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        // Customer Ship
        public static CommunicationsCountsJsonModel GetCounts(CustShipComposite custShip)
        {
            // Ship-to records pass no attachment parameters and PictureGroups.Unknown, so the
            // picture branch is filtered by that group alone. After pruning for _076 only the
            // Comment category is left non-null.
            if (custShip != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._076, PictureGroups.Unknown, custShip.SeqNum, null,null,null,null, custShip.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        // Customer Ship
        public static CommunicationsCountsJsonModel GetCounts(CustShip custShip)
        {
            if (custShip != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._076, PictureGroups.Unknown, custShip.SeqNum, null, null, null, null, custShip.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// Cities reuse the County record. Job_City goes in as the first attachment parameter and
        /// SeqNum as the third; the second is null, so no ParamTwo filter is appended. The picture
        /// group is fixed to County rather than read from the entity.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(County county)
        {
            if (county != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._080, PictureGroups.County, county.SeqNum,
                    null, county.Job_City, null, county.SeqNum, county.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// BidPro estimates use file code _074. Its query also returns shared 'BS' comments stored
        /// under RecSeqNum 0, so those shared rows add to every estimate's count.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(BidProEstimate bidProEstimate)
        {
            if (bidProEstimate != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._074, bidProEstimate.AttachmentPictureGroup,
                    bidProEstimate.SeqNum, null, bidProEstimate.AttachmentParam1, bidProEstimate.AttachmentParam2, bidProEstimate.AttachmentParam3, bidProEstimate.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// JeHdrWin shares file code _074 and the same argument layout with BidProEstimate, so both
        /// shapes are counted by the same rules.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(JeHdrWin jeHdrWin)
        {
            if (jeHdrWin != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._074, jeHdrWin.AttachmentPictureGroup, jeHdrWin.SeqNum, null, jeHdrWin.AttachmentParam1, jeHdrWin.AttachmentParam2, jeHdrWin.AttachmentParam3, jeHdrWin.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        // NOTE: We need to call GetCommunicationsList() with one seqnum field from either PurChaseOrder or RecurPO. 
        //            The remaining seqnums will get not notes/remarks if there is a chance that there would be a dup with the one that we are using.
        //            The value 0 taken as a parm into GetCommunicationsList signifies that we are looking for back-door data which is logical given
        //            that the command is coming from an entity that has no concept or relationship to the parent PurOrder.

        public static CommunicationsCountsJsonModel GetCounts(PurOrder purOrder)
        {
            if (purOrder != null)
            {
                // Passing purOrder as the last argument makes GetCommunicationsList narrow the
                // mail branch to Key2 = PoNum and Key3 = PoLine. For _029 that branch is matched
                // with RelatedTableID 0, so the PO number and line are what tie mail to this
                // record.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._029, purOrder.AttachmentPictureGroup, purOrder.SeqNum, null,
                    purOrder.AttachmentParam1, purOrder.AttachmentParam2, purOrder.AttachmentParam3, purOrder.SeqNum, null, purOrder));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(PurchaseOrderComposite purOrder)
        {
            if (purOrder != null)
            {
                // The composite supplies its own attachment parameters but takes SeqNum, PoNum and
                // PoLine from the inner PurchaseOrder. That inner object is dereferenced here, so
                // it has to be set.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._029, purOrder.AttachmentPictureGroup, purOrder.PurchaseOrder.SeqNum, null,
                    purOrder.AttachmentParam1, purOrder.AttachmentParam2, purOrder.AttachmentParam3, purOrder.PurchaseOrder.SeqNum, null, purOrder.PurchaseOrder));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(PriceList priceList)
        {
            if (priceList != null)
            {
                // Price lists pass Pr_Code so GetCommunicationsList can pick the mail key from the
                // product code.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._041, priceList.AttachmentPictureGroup, priceList.SeqNum, 
                    priceList.Pr_Code, priceList.AttachmentParam1, priceList.AttachmentParam2, priceList.AttachmentParam3, priceList.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Product product)
        {
            if (product != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._041, product.AttachmentPictureGroup, product.SeqNum, 
                    product.Pr_Code, product.AttachmentParam1, product.AttachmentParam2, product.AttachmentParam3, product.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(RollInventory rollInventory)
        {
            if (rollInventory != null)
            {
                // Roll inventory uses file code _014 keyed by SeqNum; its pruning keeps comments,
                // attachments and mail.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._014, rollInventory.AttachmentPictureGroup, rollInventory.SeqNum,
                    rollInventory.Pr_Code, rollInventory.AttachmentParam1, rollInventory.AttachmentParam2, rollInventory.AttachmentParam3, rollInventory.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(ItemInventory itemInventory)
        {
            if (itemInventory != null)
            {
                // Item inventory is keyed by SystemRefNum for every query branch, while SeqNum is
                // only passed as the related-table hint. The Inventory overload below keys on
                // SeqNum for the same file code.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._026, itemInventory.AttachmentPictureGroup, itemInventory.SystemRefNum,
                    itemInventory.Pr_Code, itemInventory.AttachmentParam1, itemInventory.AttachmentParam2, itemInventory.AttachmentParam3, itemInventory.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Inventory inventory)
        {
            if (inventory != null)
            {
                // Generic inventory picks the file code from IsRollGoods: roll goods follow the
                // roll rules (_014) and everything else the item rules (_026). ProductCode is
                // passed as the product code.
                FileCode fileCode = inventory.IsRollGoods ? FileCode._014 : FileCode._026;
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, fileCode, inventory.AttachmentPictureGroup, inventory.SeqNum,
                    inventory.ProductCode, inventory.AttachmentParam1, inventory.AttachmentParam2, inventory.AttachmentParam3, inventory.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(ActsPay actsPay)
        {
            if (actsPay != null)
            {
                // Accounts payable records use file code _001, so mail is matched on table
                // 'ActsPay' with key 'A/P'.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._001, actsPay.AttachmentPictureGroup, actsPay.SeqNum,
                    null, actsPay.AttachmentParam1, actsPay.AttachmentParam2, actsPay.AttachmentParam3, actsPay.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(RecurAP recurAp)
        {
            if (recurAp != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._054, recurAp.AttachmentPictureGroup, recurAp.SeqNum, null,
                    recurAp.AttachmentParam1, recurAp.AttachmentParam2, recurAp.AttachmentParam3, recurAp.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Payable payable)
        {
            if (payable != null)
            {
                // A recurring payable switches to _054. That code shares the 'ActsPay' table name
                // and 'A/P' mail key with _001, but uses the RecurPayable entity for remarks,
                // contacts, history and tracking.
                FileCode fileCode = payable.IsRecurring ? FileCode._054 : FileCode._001;
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, fileCode, payable.AttachmentPictureGroup, payable.SeqNum,
                    null, payable.AttachmentParam1, payable.AttachmentParam2, payable.AttachmentParam3, payable.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Supplier supplier)
        {
            if (supplier != null)
            {
                // Suppliers use _022. Pruning for that code drops only PDF history and order
                // tracking, so remarks, contacts, attachments and mail are counted.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._022, supplier.AttachmentPictureGroup, supplier.SeqNum,
                    null, supplier.AttachmentParam1, supplier.AttachmentParam2, supplier.AttachmentParam3, supplier.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(SupplierComposite supplier)
        {
            if (supplier != null)
            {
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._022, supplier.AttachmentPictureGroup, supplier.SeqNum,
                    null, supplier.AttachmentParam1, supplier.AttachmentParam2, supplier.AttachmentParam3, supplier.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Check check)
        {
            if (check != null)
            {
                // The check itself is forwarded so the query can limit comments to its AccountCode
                // and mail to its TableName and Chk_Num. For _083 GetCommunicationsList reads
                // check.AccountCode, so this is the only path that may reach that code.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._083, check.AttachmentPictureGroup, check.SeqNum,
                    null, check.AttachmentParam1, check.AttachmentParam2, check.AttachmentParam3, check.SeqNum, check));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(CMCNTCTS contact)
        {
            if (contact != null)
            {
                // Contacts are keyed by ContactID instead of a SeqNum. Pruning for _104 nulls
                // Comment, Contact, PDF history and tracking, leaving remarks, attachments and
                // mail.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._104, contact.AttachmentPictureGroup, contact.ContactID,
                    null, contact.AttachmentParam1, contact.AttachmentParam2, contact.AttachmentParam3, contact.ContactID));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(ColorDesc colorDesc)
        {
            if (colorDesc != null)
            {
                // Colors are split by inventory type: roll colors use _200 and all others _201.
                // Both codes prune down to attachments only.
                FileCode fileCode = ColorDesc.GetInventoryType(colorDesc) == InventoryType.Roll ? FileCode._200 : FileCode._201;
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, fileCode, colorDesc.AttachmentPictureGroup, colorDesc.SeqNum,
                    null, colorDesc.AttachmentParam1, colorDesc.AttachmentParam2, colorDesc.AttachmentParam3, colorDesc.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Journal journal)
        {
            if (journal != null)
            {
                // Journals use _202, which also prunes down to the Attachment category alone.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(true, FileCode._202, journal.AttachmentPictureGroup, journal.SeqNum,
                    null, journal.AttachmentParam1, journal.AttachmentParam2, journal.AttachmentParam3, journal.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        public static CommunicationsCountsJsonModel GetCounts(Manufacturer manufacturer)
        {
            if (manufacturer != null)
            {
                // Manufacturers pass false for gettingCounts, so CreateNoteTemplates runs here as
                // well. With no stored comments, its _060 branch adds one blank note before the
                // counts model is built. The picture group is fixed to Unknown and no attachment
                // parameters are passed.
                return new CommunicationsCountsJsonModel(GetCommunicationsList(false, FileCode._060, PictureGroups.Unknown, manufacturer.SeqNum, null, null, null, null, manufacturer.SeqNum));
            }
            return new CommunicationsCountsJsonModel();
        }

        /// <summary>
        /// Dispatches a CountsType and key to the matching entity loader, then to the entity
        /// overload above. If the loader returns null, that overload's null check yields an empty
        /// model. A countsType without a case leaves the empty model created here.
        /// </summary>
        public static CommunicationsCountsJsonModel GetCounts(CountsType countsType, int seqnum, string hint = null)
        {
            CommunicationsCountsJsonModel res = new CommunicationsCountsJsonModel();
            switch (countsType)
            {
                // Header and Claim load the same Header record. Whether _003 or _072 is used
                // depends on the loaded header's IsClaim flag, not on which of the two types was
                // requested.
                case CountsType.Header:
                    res = GetCounts(Header.Get(seqnum));
                    break;
                case CountsType.Claim:
                    res = GetCounts(Header.Get(seqnum));
                    break;
                case CountsType.City:
                    res = GetCounts(County.Get(seqnum));
                    break;
                case CountsType.Quote:
                    res = GetCounts(Estimate.Get(seqnum));
                    break;
                case CountsType.Customer:
                    res = GetCounts(Customer.Get(seqnum));
                    break;
                // BidPro requests are loaded as JeHdrWin records, which use the same _074 rules as
                // BidProEstimate.
                case CountsType.BidPro:
                    res = GetCounts(JeHdrWin.Get(seqnum));
                    break;
                case CountsType.PurchaseOrder:
                    res = GetCounts(PurOrder.Get(seqnum));
                    break;
                // Product requests are loaded through PriceList, so they follow the _041 rules
                // with the price list's product code.
                case CountsType.Product:
                    res = GetCounts(PriceList.Get(seqnum));
                    break;
                case CountsType.RollInventory:
                    res = GetCounts(RollInventory.Get(seqnum));
                    break;
                case CountsType.ItemInventory:
                    res = GetCounts(ItemInventory.Get(seqnum));
                    break;
                case CountsType.AccountsPayable:
                    res = GetCounts(ActsPay.Get(seqnum));
                    break;
                case CountsType.RecurAccountsPayable:
                    res = GetCounts(RecurAP.Get(seqnum));
                    break;
                case CountsType.Supplier:
                    res = GetCounts(Supplier.Get(seqnum));
                    break;
                // Checks are the only records loaded with the hint as well as seqnum; a null hint
                // is passed through unchanged.
                case CountsType.Check:
                    res = GetCounts(Check.Get(hint, seqnum));
                    break;
                case CountsType.Contact:
                    res = GetCounts(CMCNTCTS.Get(seqnum));
                    break;
                case CountsType.ProductColor:
                    res = GetCounts(ColorDesc.Get(seqnum));
                    break;
                case CountsType.Journal:
                    res = GetCounts(Journal.Get(seqnum));
                    break;
                case CountsType.Manufacturer:
                    res = GetCounts(Manufacturer.Get(seqnum));
                    break;

            }
            // Holds the empty model when the type had no case.
            return res;
        }


        #endregion
        #region Get Communications

        /// <summary>
        /// Returns every category instead of counts. Quote orders go through the estimate overload
        /// and all other orders through the header overload.
        /// </summary>
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Order order)
        {
            if (order != null)
            {
                if (order.IsQuote)
                {
                    return GetCommunications(order.Estimate);
                }
                else
                {
                    return GetCommunications(order.Header);
                }
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        /// <summary>
        /// The file code is chosen as for counting, but gettingCounts is false, so missing
        /// placeholder notes are added. CommunicationJsonModel.ToJsonModel then turns the
        /// enum-keyed dictionary into the string-keyed result.
        /// </summary>
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Header header)
        {
            if (header != null)
            {
                FileCode fileCode = header.IsClaim ? FileCode._072 : FileCode._003;
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, fileCode, header.AttachmentPictureGroup, header.SeqNum,
                    null, header.AttachmentParam1, header.AttachmentParam2, header.AttachmentParam3, header.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

       /// <summary>
       /// For _070 the placeholders are a blank note plus 'IC', 'ISTANDARD' and 'PWOC'. Each is
       /// added only when no stored comment already carries that AdditionalInfo.
       /// </summary>
       public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Estimate estimate)
        {
            if (estimate != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._070, estimate.AttachmentPictureGroup, estimate.SeqNum,
                    null, estimate.AttachmentParam1, estimate.AttachmentParam2, estimate.AttachmentParam3, estimate.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        /// <summary>
        /// Customers receive one blank placeholder note, and only when they have no stored comments
        /// at all.
        /// </summary>
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(CustomerComposite customer)
        {
            if (customer != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._039, customer.AttachmentPictureGroup, customer.SeqNum,
                    null, customer.AttachmentParam1, customer.AttachmentParam2, customer.AttachmentParam3, customer.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Customer customer)
        {
            if (customer != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._039, customer.AttachmentPictureGroup, customer.SeqNum,
                    null, customer.AttachmentParam1, customer.AttachmentParam2, customer.AttachmentParam3, customer.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        // Customer Ship
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(CustShipComposite custShip)
        {
            if (custShip != null)
            {
                // Same arguments as the counts overload. The _076 template branch adds a blank
                // note when no comments exist, and every category except Comment is then pruned.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._076, PictureGroups.Unknown, custShip.SeqNum, null, null, null, null, custShip.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();            
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(County county)
        {
            if (county != null)
            {
                // For _080 a blank comment is added when none exist, and pruning leaves only
                // comments and attachments.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._080, PictureGroups.County, county.SeqNum,
                    null, county.Job_City, null, county.SeqNum, county.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        // Customer Ship
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(CustShip custShip)
        {
            if (custShip != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._076, PictureGroups.Unknown, custShip.SeqNum, null, null, null, null, custShip.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(BidProEstimate bidProEstimate)
        {
            if (bidProEstimate != null)
            {
                // For _074 the template branch adds 'BS' with record number 0 and adds 'BC' and
                // 'N' with the estimate's SeqNum. This lines up with the shared 'BS' rows the
                // query reads at RecSeqNum 0.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._074, bidProEstimate.AttachmentPictureGroup,
                    bidProEstimate.SeqNum, null, bidProEstimate.AttachmentParam1, bidProEstimate.AttachmentParam2, bidProEstimate.AttachmentParam3, bidProEstimate.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(JeHdrWin jeHdrWin)
        {
            if (jeHdrWin != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._074, jeHdrWin.AttachmentPictureGroup, jeHdrWin.SeqNum,
                    null, jeHdrWin.AttachmentParam1, jeHdrWin.AttachmentParam2, jeHdrWin.AttachmentParam3, jeHdrWin.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        // NOTE: We need to call GetCommunicationsList() with one seqnum field from either PurChaseOrder or RecurPO. 
        //            The remaining seqnums will get not notes/remarks if there is a chance that there would be a dup with the one that we are using.
        //            The value 0 taken as a parm into GetCommunicationsList signifies that we are looking for back-door data which is logical given
        //            that the command is coming from an entity that has no concept or relationship to the parent PurOrder.

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(PurOrder purOrder)
        {
            if (purOrder != null)
            {
                // Placeholders for _029 are a blank note on this record plus 'POSTANDARD1' to
                // 'POSTANDARD4' on record 0. These match the shared rows the query reads through
                // andStmt.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._029, purOrder.AttachmentPictureGroup, purOrder.SeqNum, null,
                    purOrder.AttachmentParam1, purOrder.AttachmentParam2, purOrder.AttachmentParam3, purOrder.SeqNum, null, purOrder));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(PurchaseOrderComposite purOrder)
        {
            if (purOrder != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._029, purOrder.AttachmentPictureGroup, purOrder.PurchaseOrder.SeqNum, null,
                    purOrder.AttachmentParam1, purOrder.AttachmentParam2, purOrder.AttachmentParam3, purOrder.PurchaseOrder.SeqNum, null, purOrder.PurchaseOrder));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(PriceList priceList)
        {
            if (priceList != null)
            {
                // Price lists get a blank note and a 'WARRANTY' note when missing. Pruning then
                // keeps comments, attachments and mail.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._041, priceList.AttachmentPictureGroup, priceList.SeqNum,
                    priceList.Pr_Code, priceList.AttachmentParam1, priceList.AttachmentParam2, priceList.AttachmentParam3, priceList.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Product product)
        {
            if (product != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._041, product.AttachmentPictureGroup, product.SeqNum,
                    product.Pr_Code, product.AttachmentParam1, product.AttachmentParam2, product.AttachmentParam3, product.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(RollInventory rollInventory)
        {
            if (rollInventory != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._014, rollInventory.AttachmentPictureGroup, rollInventory.SeqNum,
                    rollInventory.Pr_Code, rollInventory.AttachmentParam1, rollInventory.AttachmentParam2, rollInventory.AttachmentParam3, rollInventory.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(ItemInventory itemInventory)
        {
            if (itemInventory != null)
            {
                // The blank placeholder for _026 is created with SystemRefNum as its record
                // number, the same key the queries use for this entity.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._026, itemInventory.AttachmentPictureGroup, itemInventory.SystemRefNum,
                    itemInventory.Pr_Code, itemInventory.AttachmentParam1, itemInventory.AttachmentParam2, itemInventory.AttachmentParam3, itemInventory.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Inventory inventory)
        {
            if (inventory != null)
            {
                // Roll goods and other inventory split between _014 and _026 exactly as in the
                // counts overload.
                FileCode fileCode = inventory.IsRollGoods ? FileCode._014 : FileCode._026;
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, fileCode, inventory.AttachmentPictureGroup, inventory.SeqNum,
                    inventory.ProductCode, inventory.AttachmentParam1, inventory.AttachmentParam2, inventory.AttachmentParam3, inventory.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(ActsPay actsPay)
        {
            if (actsPay != null)
            {
                // Payables get 'REMIT' and 'A/P' placeholders when those AdditionalInfo values are
                // absent. Contacts, history and tracking are pruned; remarks, attachments and mail
                // are kept.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._001, actsPay.AttachmentPictureGroup, actsPay.SeqNum,
                    null, actsPay.AttachmentParam1, actsPay.AttachmentParam2, actsPay.AttachmentParam3, actsPay.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(RecurAP recurAp)
        {
            if (recurAp != null)
            {
                // _054 gets the same two placeholders as _001, but its pruning drops remarks as
                // well.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._054, recurAp.AttachmentPictureGroup, recurAp.SeqNum, null,
                    recurAp.AttachmentParam1, recurAp.AttachmentParam2, recurAp.AttachmentParam3, recurAp.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Payable payable)
        {
            if (payable != null)
            {
                FileCode fileCode = payable.IsRecurring ? FileCode._054 : FileCode._001;
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, fileCode, payable.AttachmentPictureGroup, payable.SeqNum,
                    null, payable.AttachmentParam1, payable.AttachmentParam2, payable.AttachmentParam3, payable.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Supplier supplier)
        {
            if (supplier != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._022, supplier.AttachmentPictureGroup, supplier.SeqNum,
                    null, supplier.AttachmentParam1, supplier.AttachmentParam2, supplier.AttachmentParam3, supplier.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(SupplierComposite supplier)
        {
            if (supplier != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._022, supplier.AttachmentPictureGroup, supplier.SeqNum,
                    null, supplier.AttachmentParam1, supplier.AttachmentParam2, supplier.AttachmentParam3, supplier.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Check check)
        {
            if (check != null)
            {
                // The check's AccountCode becomes the AdditionalInfo of the placeholder added when
                // the check has no comments. That is the same value the comments query filters on.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._083, check.AttachmentPictureGroup, check.SeqNum,
                    null, check.AttachmentParam1, check.AttachmentParam2, check.AttachmentParam3, check.SeqNum, check));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(CMCNTCTS contact)
        {
            if (contact != null)
            {
                // Contacts have no template branch, and their Comment entry is set to null before
                // conversion.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._104, contact.AttachmentPictureGroup, contact.ContactID,
                    null, contact.AttachmentParam1, contact.AttachmentParam2, contact.AttachmentParam3, contact.ContactID));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(ColorDesc colorDesc)
        {
            if (colorDesc != null)
            {
                // Colors get no placeholders, and everything but attachments is nulled before
                // conversion.
                FileCode fileCode = ColorDesc.GetInventoryType(colorDesc) == InventoryType.Roll ? FileCode._200 : FileCode._201;
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, fileCode, colorDesc.AttachmentPictureGroup, colorDesc.SeqNum,
                    null, colorDesc.AttachmentParam1, colorDesc.AttachmentParam2, colorDesc.AttachmentParam3, colorDesc.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Journal journal)
        {
            if (journal != null)
            {
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._202, journal.AttachmentPictureGroup, journal.SeqNum,
                    null, journal.AttachmentParam1, journal.AttachmentParam2, journal.AttachmentParam3, journal.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(Manufacturer manufacturer)
        {
            if (manufacturer != null)
            {
                // Same call as the counts overload. _060 has no case in PruneEntries, so all seven
                // categories are returned, plus a blank note when none is stored.
                return CommunicationJsonModel.ToJsonModel(GetCommunicationsList(false, FileCode._060, PictureGroups.Unknown, manufacturer.SeqNum, null, null, null, null, manufacturer.SeqNum));
            }
            return new Dictionary<string, List<CommunicationJsonModel>>();
        }

        /// <summary>
        /// Same dispatch as the counts version, with an added CustShip case. An unknown type or a
        /// failed load returns the empty dictionary created here.
        /// </summary>
        public static Dictionary<string, List<CommunicationJsonModel>> GetCommunications(CountsType countsType, int seqnum, string hint = null)
        {
            Dictionary<string, List<CommunicationJsonModel>> res = new Dictionary<string, List<CommunicationJsonModel>>();
            switch (countsType)
            {
                case CountsType.Header:
                    res = GetCommunications(Header.Get(seqnum));
                    break;
                case CountsType.Claim:
                    res = GetCommunications(Header.Get(seqnum));
                    break;
                case CountsType.City:
                    res = GetCommunications(County.Get(seqnum));
                    break;
                case CountsType.Quote:
                    res = GetCommunications(Estimate.Get(seqnum));
                    break;
                case CountsType.Customer:
                    res = GetCommunications(Customer.Get(seqnum));
                    break;
                // Ship-to records are loaded as CustShip and follow the _076 rules.
                case CountsType.CustShip:
                    res = GetCommunications(CustShip.Get(seqnum));
                    break;
                case CountsType.BidPro:
                    res = GetCommunications(JeHdrWin.Get(seqnum));
                    break;
                case CountsType.PurchaseOrder:
                    res = GetCommunications(PurOrder.Get(seqnum));
                    break;
                case CountsType.Product:
                    res = GetCommunications(PriceList.Get(seqnum));
                    break;
                case CountsType.RollInventory:
                    res = GetCommunications(RollInventory.Get(seqnum));
                    break;
                case CountsType.ItemInventory:
                    res = GetCommunications(ItemInventory.Get(seqnum));
                    break;
                case CountsType.AccountsPayable:
                    res = GetCommunications(ActsPay.Get(seqnum));
                    break;
                case CountsType.RecurAccountsPayable:
                    res = GetCommunications(RecurAP.Get(seqnum));
                    break;
                case CountsType.Supplier:
                    res = GetCommunications(Supplier.Get(seqnum));
                    break;
                case CountsType.Check:
                    res = GetCommunications(Check.Get(hint, seqnum));
                    break;
                case CountsType.Contact:
                    res = GetCommunications(CMCNTCTS.Get(seqnum));
                    break;
                case CountsType.ProductColor:
                    res = GetCommunications(ColorDesc.Get(seqnum));
                    break;
                case CountsType.Journal:
                    res = GetCommunications(Journal.Get(seqnum));
                    break;
                case CountsType.Manufacturer:
                    res = GetCommunications(Manufacturer.Get(seqnum));
                    break;

            }
            return res;
        }


        #endregion



        #region Private General

        private static Dictionary<CommunicationType, List<Communication>> GetCommunicationsList(bool gettingCounts, FileCode fileCode, PictureGroups pictureGroup, int seqnum,
            string productCode, object paramOne, object paramTwo, object paramThree, int relatedTableIdHint, Check check = null, PurOrder purOrder = null)
        {
            // All seven lists are created up front for two reasons. Rows are filed with
            // res[comm.CommunicationType], which throws for a missing key. CreateNoteTemplates and
            // PruneEntries also index the dictionary directly.
            Dictionary<CommunicationType, List<Communication>> res = new Dictionary<CommunicationType, List<Communication>>();
            res.Add(CommunicationType.Comment, new List<Communication>());
            res.Add(CommunicationType.Remark, new List<Communication>());
            res.Add(CommunicationType.Attachment, new List<Communication>());
            res.Add(CommunicationType.Contact, new List<Communication>());
            res.Add(CommunicationType.PDFHistory, new List<Communication>());
            res.Add(CommunicationType.OrderTracking, new List<Communication>());
            res.Add(CommunicationType.InterofficeMail, new List<Communication>());

            

            // Stays Unknown for a file code not handled in the chain below. In that case
            // @RelatedTable carries Unknown's integer value for remarks, contacts, history and
            // tracking.
            SourceDestinationTable generatingEntity = SourceDestinationTable.Unknown;

            // Mail is looked up with seqNum2 (@SeqNum1), while every other branch uses seqnum. The
            // two differ only for purchase orders, where seqNum2 becomes 0.
            int seqNum2 = seqnum;
            // With these empty defaults, a code that sets nothing matches mail on TableName '' and
            // Key1 '' and adds no extra comment filters.
            string tableName = "";
            string key1 = "";
            string andStmt = "";
            string andStmt2 = "";
            try
            {
                // Fetch codes for ZENLAVOMail and Notes
                if(fileCode == FileCode._001)
                {
                    // Accounts Payable
                    tableName = "ActsPay";
                    // key1 pairs with tableName to pick mail rows; the two are compared with
                    // [TableName] and [Key1] in the mail branch.
                    key1 = "A/P";
                    generatingEntity = SourceDestinationTable.Payable;
                }
                else if (fileCode == FileCode._003)
                {
                    //Order
                    tableName = "Header";
                    key1 = "ORDER";
                    generatingEntity = SourceDestinationTable.Header;
                }
                else if (fileCode == FileCode._014)
                {
                    // RollInventory
                    tableName = "RollInventory";
                    key1 = "ROLL INV";
                    generatingEntity = SourceDestinationTable.RollInventory;
                }
                else if (fileCode == FileCode._022)
                {
                    // Supplier
                    tableName = "Supplier";
                    key1 = "SUPPLIER";
                    generatingEntity = SourceDestinationTable.Supplier;
                }
                else if (fileCode == FileCode._026)
                {
                    //ItemInventory
                    tableName = "ItemInventory";
                    key1 = "ITEM INV";
                    generatingEntity = SourceDestinationTable.ItemInventory;
                }
                else if (fileCode == FileCode._029)
                {
                    // PurchaseOrder
                    tableName = "PurOrder";
                    key1 = "PO";
                    generatingEntity = SourceDestinationTable.PurchaseOrder;
                    // Widens the comments filter to WHERE ([FileCode]=@FileCode AND
                    // [RecSeqNum]=@SeqNum OR (...)). Because AND binds before OR, shared
                    // POSTANDARD comments stored under RecSeqNum 0 come back alongside every
                    // purchase order's own comments.
                    andStmt = " OR ([FileCode]='029' AND [AddlInfo] LIKE 'POSTANDARD%'  AND [RecSeqNum]=0)";
                    seqNum2 = 0;    // for secondary notes and remarks should we open up a new change tracker to list the previous po record corresponding 
                                        // to the one we are about to add or edit we want to use 0 in the unique seqnum so we don't get duplicate results
                }
                else if(fileCode == FileCode._039)
                {
                    // Customer
                    tableName = "Customer";
                    key1 = "Customer";
                    generatingEntity = SourceDestinationTable.Customer;
                }
                else if(fileCode == FileCode._076)
                {
                    // Customer Ship
                    tableName = "CustShip";
                    key1 = "CustShip";
                    generatingEntity = SourceDestinationTable.CustShip;
                }
                else if (fileCode == FileCode._041)
                {
                    // PriceList
                    tableName = "PriceList";
                    // The mail key depends on the product code: roll-goods codes use 'Products',
                    // material codes 'Product', and anything else falls to an empty key.
                    if (ProdCode.IsRollGoods(productCode))
                    {
                        key1 = "Products";
                    }
                    else if (ProdCode.IsMaterialCode(productCode))
                    {
                        key1 = "Product";
                    }
                    else
                    {
                        key1 = "";
                    }
                    generatingEntity = SourceDestinationTable.PriceList;
                }
                else if (fileCode == FileCode._054)
                {
                    // Recurring AP
                    tableName = "ActsPay";
                    // Recurring payables share the 'ActsPay' table and 'A/P' key with _001. They
                    // report RecurPayable as the entity, which changes @RelatedTable for remarks,
                    // contacts, history and tracking.
                    key1 = "A/P";
                    generatingEntity = SourceDestinationTable.RecurPayable;
                }
                else if(fileCode == FileCode._070)
                {
                    // Quote
                    tableName = "Header";
                    key1 = "ESTIMATE/QUOTE";
                    generatingEntity = SourceDestinationTable.Quote;
                }
                else if(fileCode == FileCode._072)
                {
                    // Claim
                    tableName = "Header";
                    key1 = "CLAIM";
                    generatingEntity = SourceDestinationTable.Header;
                    // andStmt2 is appended after the closing parenthesis, giving WHERE
                    // ([FileCode]='072' AND [RecSeqNum]=@SeqNum) OR ([FileCode]='003' AND
                    // [RecSeqNum]=@SeqNum). A claim therefore also lists the comments stored under
                    // the header code for the same record.
                    andStmt2 = " OR ([FileCode]='003' AND [RecSeqNum]=@SeqNum) ";
                }
                else if(fileCode == FileCode._074)
                {
                    // BidPro
                    tableName = "JeHdrWin";
                    key1 = "BidPro";
                    // Like purchase orders, BidPro estimates read shared comments: rows under file
                    // code 074 with AddlInfo 'BS' and RecSeqNum 0 are returned for every estimate.
                    andStmt = " OR ([FileCode]='074' AND [AddlInfo]='BS'  AND [RecSeqNum]=0)";
                    generatingEntity = SourceDestinationTable.EstimateHeader;
                }
                else if (fileCode == FileCode._077)
                {
                    // Payable (Recurring)
                    tableName = "RecurAR_Head";
                    // No key1 is set, so mail for _077 is matched under table 'RecurAR_Head' with
                    // an empty Key1.
                    generatingEntity = SourceDestinationTable.RecurARHead;
                }
                else if (fileCode == FileCode._080)
                {
                    // City
                    tableName = "County";
                    // City, color and journal codes set no key1 either. PruneEntries later nulls
                    // the mail category for each of them.
                    generatingEntity = SourceDestinationTable.City;
                }
                else if (fileCode == FileCode._083)
                {
                    // Check
                    tableName = "CheckFile";
                    key1 = "Checking";
                    generatingEntity = SourceDestinationTable.Check;
                    // Appended after the closing parenthesis, so the comments filter becomes WHERE
                    // ([FileCode]='083' AND [RecSeqNum]=@SeqNum) AND [AddlInfo]=@AccountCode.
                    // Comments are thus limited to the check's account code.
                    andStmt2 = " AND [AddlInfo]=@AccountCode ";
                }
                else if (fileCode == FileCode._104)
                {
                    // Contact
                    tableName = "CMCNTCTS";
                    key1 = "Contact";
                    generatingEntity = SourceDestinationTable.Contacts;
                }
                else if (fileCode == FileCode._200)
                {
                    // Roll Color
                    tableName = "ColorDesc";
                    generatingEntity = SourceDestinationTable.ColorDesc;
                }
                else if (fileCode == FileCode._201)
                {
                    // Item Color
                    tableName = "ColorDesc";
                    generatingEntity = SourceDestinationTable.ColorDesc;
                }
                else if (fileCode == FileCode._202)
                {
                    // Journal
                    tableName = "Journal";
                    generatingEntity = SourceDestinationTable.Journal;
                }
                else if (fileCode == FileCode._060)
                {
                    // Manufacturer
                    tableName = "Manufacturer";
                    key1 = "MANUFACTURER";
                    generatingEntity = SourceDestinationTable.Manufacturer;
                }

                // One command carries the whole UNION and is disposed when this block ends.
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // The first three branches cover comments, remarks (CMNOTES) and pictures.
                    // Each SELECT returns the same 15 columns, with a literal tag first naming the
                    // source. UNION drops rows repeated across branches, and WITH(NOLOCK) reads
                    // without waiting on locks, so uncommitted rows can appear.
                    cmd.CommandText = @"SELECT 'comments',CAST([SeqNum] AS varchar),CAST(0 AS tinyint),[RecSeqNum],[AddlInfo],'',[CommentBuffer],'','','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[comments] WITH(NOLOCK) WHERE ([FileCode]=@FileCode AND [RecSeqNum]=@SeqNum " + andStmt + ") " + andStmt2 + @" 
                                UNION
                                SELECT 'cmnotes',CAST([NoteID] AS varchar),[RelatedTable],[RelatedTableID],[RemarkType],'',[Note],'', '','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=@RelatedTable AND [RelatedTableID]=@SeqNum 
                                UNION 
                                SELECT 'rfmspict',CAST([SeqNum] AS varchar),CAST(0 AS tinyint),CAST(0 AS int),'',[Description],[Filename],'','','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],[CodedString] FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=@InvType ";

                    // Added only for _083, because andStmt2 references @AccountCode only for that
                    // code. A null AccountCode is sent as an empty string, and check is
                    // dereferenced here.
                    if (fileCode == FileCode._083)
                    {
                        SqlHelper.AddWithValue(cmd, "@AccountCode", check.AccountCode ?? "");
                    }

                    // These clauses are appended while the picture SELECT is still the last branch
                    // of the text, so they restrict only picture rows. Moving them below the next
                    // append would attach them to the mail branch instead. Each value is sent as
                    // VarChar(80) from ToString(), so a County SeqNum of 42 is compared as '42'.
                    if (paramOne != null)
                    {
                        cmd.CommandText += "AND [ParamOne] = @ParamOne ";
                        SqlHelper.AddWithValue(cmd, "@ParamOne", SqlDbType.VarChar, 80, paramOne.ToString());
                    }
                    if (paramTwo != null)
                    {
                        cmd.CommandText += "AND [ParamTwo] = @ParamTwo ";
                        SqlHelper.AddWithValue(cmd, "@ParamTwo", SqlDbType.VarChar, 80, paramTwo.ToString());
                    }
                    if (paramThree != null)
                    {
                        cmd.CommandText += "AND [ParamThree] = @ParamThree ";
                        SqlHelper.AddWithValue(cmd, "@ParamThree", SqlDbType.VarChar, 80, paramThree.ToString());
                    }


                    // Parameters are named, so the order they are added in does not matter.
                    // @SeqNum feeds comments, remarks, contacts, history and tracking; @SeqNum1
                    // feeds only the mail branch.
                    SqlHelper.AddWithValue(cmd, "@SeqNum", seqnum);
                    SqlHelper.AddWithValue(cmd, "@SeqNum1", seqNum2);
                    SqlHelper.AddWithValue(cmd, "@SeqNumString", seqnum.ToString());

                    // The comments table stores file codes as text such as '029', so the enum is
                    // converted with FileCodeHelper before binding.
                    SqlHelper.AddWithValue(cmd, "@FileCode", FileCodeHelper.ToFileCodeString(fileCode));
                    // Pictures are selected by picture group, sent as the enum's integer value.
                    SqlHelper.AddWithValue(cmd, "@InvType", (int)pictureGroup);
                    // The generating entity's integer value keys remarks and contacts, PDF history
                    // through SourceTable, and order tracking on either its source or destination
                    // side.
                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (int)generatingEntity);

                    // The remaining four branches follow: contacts, PDF history, order tracking
                    // from either side, and mail matched on table name, key1 and seqNum2. Mail is
                    // appended last so that the Key2/Key3 clauses added next apply only to it.
                    cmd.CommandText += @" 
                                UNION 
                                SELECT 'cmcntcts',CAST([ContactID] AS varchar),[RelatedTable],[RelatedTableID],'',CONCAT([FirstName],' ',[LastName]),[CompanyName],[JobTitle],[CellPhone],[Email],[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[CMCNTCTS] WITH(NOLOCK) WHERE [RelatedTable]=@RelatedTable AND [RelatedTableID]=@SeqNum 
                                UNION 
                                SELECT 'pdfhistory',CAST([SeqNum] AS varchar),[SourceTable],[SourceID],'',[Description],[Details],CAST([SourceTable] AS varchar),'','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[PDFHistory] WITH(NOLOCK) WHERE [SourceTable]=@RelatedTable AND [SourceID]=@SeqNum 
                                UNION 
                                SELECT 'ordertracking',[TrackID],[SourceTable], [SourceID],CAST([type] as varchar),[SourceDescription],CAST([Source] AS varchar),CAST([SourceTable] AS varchar), CAST([Destination] AS varchar),CAST([DestinationTable] AS varchar), [InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[OrderTracking] WITH(NOLOCK) WHERE  ([SourceTable]=@RelatedTable AND [SourceID]=@SeqNum) OR ([DestinationTable]=@RelatedTable AND [DestinationID]=@SeqNum) 
                                UNION 
                                SELECT 'rfmsmail',CAST([SeqNum] AS varchar),CAST(0 AS tinyint),[RelatedTableID],CAST([MessageType] as varchar),[Subject],[Message],'','','', [InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[RFMSMAIL] WITH(NOLOCK) WHERE [TableName]=@TableName AND [Key1]=@Key1 AND [RelatedTableID]=@SeqNum1"
                                ;


                    // For purchase orders, mail is further restricted to the PO number and line.
                    // With seqNum2 at 0, these keys are what separate one purchase order's mail
                    // from another's.
                    if (purOrder != null)
                    {
                        cmd.CommandText += " AND [Key2]=@Key2 AND [Key3]=@Key3 ";
                        SqlHelper.AddWithValue(cmd, "@Key2", purOrder.PoNum);
                        SqlHelper.AddWithValue(cmd, "@Key3", purOrder.PoLine);
                    }

                    // For checks, mail is restricted in the same way to the check's TableName and
                    // Chk_Num.
                    if (check != null)
                    {
                        cmd.CommandText += " AND [Key2]=@Key2 AND [Key3]=@Key3 ";
                        SqlHelper.AddWithValue(cmd, "@Key2", check.TableName);
                        SqlHelper.AddWithValue(cmd, "@Key3", check.Chk_Num);
                    }

                    // Added once the text is complete; as named parameters they bind regardless of
                    // position.
                    SqlHelper.AddWithValue(cmd, "@TableName", tableName);
                    SqlHelper.AddWithValue(cmd, "@Key1", key1);

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while(rdr.Read())
                        {
                            Communication comm = new Communication(rdr, fileCode, generatingEntity, relatedTableIdHint);
                            // Each row goes to the list for the CommunicationType its
                            // Communication reports. A type outside the seven pre-created keys
                            // would throw and be handled by the catch below.
                            res[comm.CommunicationType].Add(comm);                           
                        } 
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether building the SQL, running it or reading a row, discards
                // partial results by replacing all seven lists with empty ones. The exception is
                // not rethrown, so callers see an empty result.
                res[CommunicationType.Comment] = new List<Communication>();
                res[CommunicationType.Remark] = new List<Communication>();
                res[CommunicationType.Attachment] = new List<Communication>();
                res[CommunicationType.Contact] = new List<Communication>();
                res[CommunicationType.PDFHistory] = new List<Communication>();
                res[CommunicationType.OrderTracking] = new List<Communication>();
                res[CommunicationType.InterofficeMail] = new List<Communication>();
            }
            finally
            {
                // finally runs on both the success and failure paths. Even after an exception, a
                // full read still gets placeholder notes and every result still gets pruned.
                if (!gettingCounts)
                {
                    // Only full reads get placeholders, so counts report stored rows alone. For
                    // checks the account code becomes the placeholder's AdditionalInfo.
                    CreateNoteTemplates(fileCode, seqnum, check != null ? check.AccountCode : null, res);
                }
                // Pruning comes after template creation because CreateNoteTemplates reads and
                // appends to the Comment list, which PruneEntries nulls for some codes.
                PruneEntries(fileCode, res);  
            }

            // Null entries from pruning stay in the dictionary; callers receive the key with a
            // null list.
            return res;
        }

        /// <summary>
        /// For each AdditionalInfo value a file code expects but the found comments lack, appends a
        /// new Communication built from the file code, entity, AdditionalInfo and record number.
        /// Codes with a single slot add a blank note only when no comments were found at all. Codes
        /// without a case, such as _104, _200, _201 and _202, get nothing.
        /// </summary>
        private static void CreateNoteTemplates(FileCode fileCode, int recSeqNum, string addInfo, Dictionary<CommunicationType, List<Communication>> found)
        {
            //assure that we have a note for any that require
            List<Communication> foundNotes = found[CommunicationType.Comment];
            // recSeqNum is the record's key. A few slots use 0 instead, matching the shared rows
            // the query reads at RecSeqNum 0.
            switch (fileCode)
            {
                // Example: if the only stored comment is 'A/P', foundAp becomes true and
                // foundRemit stays false, so one 'REMIT' placeholder is added. Any AdditionalInfo
                // outside these two values is ignored.
                case FileCode._001:
                    bool foundRemit = false;
                    bool foundAp = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "REMIT")
                        {
                            foundRemit = true;
                        }
                        else if (comm.AdditionalInfo == "A/P")
                        {
                            foundAp = true;
                        }
                    }
                    if (!foundRemit)
                    {
                        // The template uses the Payable entity and the record's own number, so it
                        // sits beside the stored payable notes.
                        found[CommunicationType.Comment].Add(new Communication(FileCode._001, SourceDestinationTable.Payable, "REMIT", recSeqNum));
                    }
                    if (!foundAp)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._001, SourceDestinationTable.Payable, "A/P", recSeqNum));
                    }
                    break;
                // Orders expect eight slots: blank, 'IC', 'ISTANDARD', 'PWOC', 'WOSTDMSG', 'D',
                // 'P' and 'BC'. A header with no comments gains all eight, and several stored
                // copies of one value never add a second placeholder.
                case FileCode._003:
                    bool foundNone = false;
                    bool foundIc = false;
                    bool foundIstandard = false;
                    bool foundPwoc = false;
                    bool foundWostdmsg = false;
                    bool foundD = false;
                    bool foundP = false;
                    bool foundBc = false;
                    foreach (Communication comm in foundNotes)
                    {
                        // Here a null or whitespace AdditionalInfo counts as the blank slot. The
                        // other branches compare with "" exactly, so a null value there does not
                        // count as blank.
                        if (string.IsNullOrWhiteSpace(comm.AdditionalInfo))
                        {
                            foundNone = true;
                        }
                        else if (comm.AdditionalInfo == "IC")   //INDIVIDUAL COMMENTS
                        {
                            foundIc = true;
                        }
                        else if (comm.AdditionalInfo == "ISTANDARD")    //INDIVIDUAL STANDARD MESSAGES
                        {
                            foundIstandard = true;
                        }
                        else if (comm.AdditionalInfo == "PWOC")    //PRODUCTION
                        {
                            foundPwoc = true;
                        }
                        else if (comm.AdditionalInfo == "WOSTDMSG")    //PRODUCTION
                        {
                            foundWostdmsg = true;
                        }
                        else if (comm.AdditionalInfo == "D")    //DELIVERY
                        {
                            foundD = true;
                        }
                        else if (comm.AdditionalInfo == "P")    //PACKING
                        {
                            foundP = true;
                        }
                        else if (comm.AdditionalInfo == "BC")    //BOX CARD COMMENTS
                        {
                            foundBc = true;
                        }
                    }
                    if (!foundNone)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "", recSeqNum));
                    }
                    if (!foundIc)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "IC", recSeqNum));
                    }
                    if (!foundIstandard)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "ISTANDARD", recSeqNum));
                    }
                    if (!foundPwoc)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "PWOC", recSeqNum));
                    }
                    if (!foundWostdmsg)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "WOSTDMSG", recSeqNum));
                    }
                    if (!foundD)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "D", recSeqNum));
                    }
                    if (!foundP)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "P", recSeqNum));
                    }
                    if (!foundBc)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._003, SourceDestinationTable.Header, "BC", recSeqNum));
                    }
                    break;
                case FileCode._014:
                    // Single-slot codes check only whether any comment exists. One stored comment
                    // with any AdditionalInfo is enough to skip the blank placeholder.
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._014, SourceDestinationTable.RollInventory, "", recSeqNum));
                    }
                    break;
                case FileCode._022:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._022, SourceDestinationTable.Supplier, "", recSeqNum));
                    }
                    break;
                case FileCode._026:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._026, SourceDestinationTable.ItemInventory, "", recSeqNum));
                    }
                    break;
                // Purchase orders expect a blank slot on the record itself plus four
                // standard-message slots. The _029 query already returns shared POSTANDARD rows,
                // so each of these four is added only when no shared row carries that value.
                case FileCode._029:
                    bool foundBlank = false;
                    bool foundP1 = false;
                    bool foundP2 = false;
                    bool foundP3 = false;
                    bool foundP4 = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "")
                        {
                            foundBlank = true;
                        }
                        else if (comm.AdditionalInfo == "POSTANDARD1")  //STANDARD MESSAGE 1
                        {
                            foundP1 = true;
                        }
                        else if (comm.AdditionalInfo == "POSTANDARD2")
                        {
                            foundP2 = true;
                        }
                        else if (comm.AdditionalInfo == "POSTANDARD3")
                        {
                            foundP3 = true;
                        }
                        else if (comm.AdditionalInfo == "POSTANDARD4")
                        {
                            foundP4 = true;
                        }
                    }
                    if (!foundBlank)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._029, SourceDestinationTable.PurchaseOrder, "", recSeqNum));
                    }
                    if (!foundP1)
                    {
                        // Placed on record 0, the same RecSeqNum the andStmt filter reads shared
                        // POSTANDARD comments from.
                        found[CommunicationType.Comment].Add(new Communication(FileCode._029, SourceDestinationTable.PurchaseOrder, "POSTANDARD1", 0));
                    }
                    if (!foundP2)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._029, SourceDestinationTable.PurchaseOrder, "POSTANDARD2", 0));
                    }
                    if (!foundP3)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._029, SourceDestinationTable.PurchaseOrder, "POSTANDARD3", 0));
                    }
                    if (!foundP4)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._029, SourceDestinationTable.PurchaseOrder, "POSTANDARD4", 0));
                    }
                    break;
                case FileCode._039:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._039, SourceDestinationTable.Customer, "", recSeqNum));
                    }
                    break;
                case FileCode._076:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._076, SourceDestinationTable.CustShip, "", recSeqNum));
                    }
                    break;
                // Price lists expect a blank note and a 'WARRANTY' note.
                case FileCode._041:
                    bool foundBlankOne = false;
                    bool foundWarranty = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "")
                        {
                            foundBlankOne = true;
                        }
                        else if (comm.AdditionalInfo == "WARRANTY")
                        {
                            foundWarranty = true;
                        }
                    }
                    if (!foundBlankOne)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._041, SourceDestinationTable.PriceList, "", recSeqNum));
                    }
                    if (!foundWarranty)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._041, SourceDestinationTable.PriceList, "WARRANTY", recSeqNum));
                    }
                    break;
                // Recurring payables expect the same 'A/P' and 'REMIT' slots as _001, with
                // RecurPayable as the entity.
                case FileCode._054:
                    bool foundAp1 = false;
                    bool foundRemit1 = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "A/P")
                        {
                            foundAp1 = true;
                        }
                        else if (comm.AdditionalInfo == "REMIT")
                        {
                            foundRemit1 = true;
                        }
                    }
                    if (!foundAp1)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._054, SourceDestinationTable.RecurPayable, "A/P", recSeqNum));
                    }
                    if (!foundRemit1)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._054, SourceDestinationTable.RecurPayable, "REMIT", recSeqNum));
                    }
                    break;
                // Manufacturers get one blank note when none exist. Because the manufacturer
                // counts overload passes false for gettingCounts, this branch runs for counts too.
                case FileCode._060:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._060, SourceDestinationTable.Manufacturer, "", recSeqNum));
                    }
                    break;
                // Quotes expect a blank note plus 'IC', 'ISTANDARD' and 'PWOC', with
                // EstimateHeader as the entity.
                case FileCode._070:
                    bool foundBlankTwo = false;
                    bool foundIc1 = false;
                    bool foundIstandard1 = false;
                    bool foundPwoc1 = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "")
                        {
                            foundBlankTwo = true;
                        }
                        else if (comm.AdditionalInfo == "IC")   //INDIVIDUAL COMMENTS
                        {
                            foundIc1 = true;
                        }
                        else if (comm.AdditionalInfo == "ISTANDARD")    //INDIVIDUAL STANDARD MESSAGES
                        {
                            foundIstandard1 = true;
                        }
                        else if (comm.AdditionalInfo == "PWOC")    //PRODUCTION
                        {
                            foundPwoc1 = true;
                        }
                    }
                    if (!foundBlankTwo)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._070, SourceDestinationTable.EstimateHeader, "", recSeqNum));
                    }
                    if (!foundIc1)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._070, SourceDestinationTable.EstimateHeader, "IC", recSeqNum));
                    }
                    if (!foundIstandard1)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._070, SourceDestinationTable.EstimateHeader, "ISTANDARD", recSeqNum));
                    }
                    if (!foundPwoc1)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._070, SourceDestinationTable.EstimateHeader, "PWOC", recSeqNum));
                    }
                    break;
                // Claims expect the same four slots as quotes but use HeaderClaim as the entity.
                // The claim query also returns _003 comments, so a header comment with one of
                // these values also counts as present.
                case FileCode._072:
                    bool foundBlankThree = false;
                    bool foundIc2 = false;
                    bool foundIstandard2 = false;
                    bool foundPwoc2 = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "")
                        {
                            foundBlankThree = true;
                        }
                        else if (comm.AdditionalInfo == "IC")   //INDIVIDUAL COMMENTS
                        {
                            foundIc2 = true;
                        }
                        else if (comm.AdditionalInfo == "ISTANDARD")    //INDIVIDUAL STANDARD MESSAGES
                        {
                            foundIstandard2 = true;
                        }
                        else if (comm.AdditionalInfo == "PWOC")    //PRODUCTION
                        {
                            foundPwoc2 = true;
                        }
                    }
                    if (!foundBlankThree)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._072, SourceDestinationTable.HeaderClaim, "", recSeqNum));
                    }
                    if (!foundIc2)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._072, SourceDestinationTable.HeaderClaim, "IC", recSeqNum));
                    }
                    if (!foundIstandard2)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._072, SourceDestinationTable.HeaderClaim, "ISTANDARD", recSeqNum));
                    }
                    if (!foundPwoc2)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._072, SourceDestinationTable.HeaderClaim, "PWOC", recSeqNum));
                    }
                    break;
                // BidPro puts 'BS' on record 0 to line up with the shared 'BS' rows the andStmt
                // filter reads. 'BC' and 'N' are per estimate.
                case FileCode._074:
                    bool foundBsOne = false;
                    bool foundBc4 = false;
                    bool foundN = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "BS")
                        {
                            foundBsOne = true;
                        }
                        else if (comm.AdditionalInfo == "BC")
                        {
                            foundBc4 = true;
                        }
                        else if (comm.AdditionalInfo == "N")
                        {
                            foundN = true;
                        }
                    }
                    if (!foundBsOne)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._074, SourceDestinationTable.EstimateHeader, "BS", 0));
                    }
                    if (!foundBc4)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._074, SourceDestinationTable.EstimateHeader, "BC", recSeqNum));
                    }
                    if (!foundN)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._074, SourceDestinationTable.EstimateHeader, "N", recSeqNum));
                    }
                    break;
                // _077 expects 'I' and 'C', with RecurPayable as the entity.
                case FileCode._077:
                    bool foundIOne = false;
                    bool foundC10 = false;
                    foreach (Communication comm in foundNotes)
                    {
                        if (comm.AdditionalInfo == "I")
                        {
                            foundIOne = true;
                        }
                        else if (comm.AdditionalInfo == "C")
                        {
                            foundC10 = true;
                        }
                    }
                    if (!foundIOne)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._077, SourceDestinationTable.RecurPayable, "I", recSeqNum));
                    }
                    if (!foundC10)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._077, SourceDestinationTable.RecurPayable, "C", recSeqNum));
                    }
                    break;
                case FileCode._080:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._080, SourceDestinationTable.City, "", recSeqNum));
                    }
                    break;
                // Checks get a single placeholder whose AdditionalInfo is the account code, the
                // same value the comments query filters on. addInfo is null when no check was
                // passed.
                case FileCode._083:
                    if (foundNotes.Count == 0)
                    {
                        found[CommunicationType.Comment].Add(new Communication(FileCode._083, SourceDestinationTable.Check, addInfo, recSeqNum));
                    }
                    break;
                // Codes without a case keep exactly the rows found.
                default:
                    break;

            }
            
        }

        /// <summary>
        /// Removes categories by setting their value to null. The keys stay in the dictionary, so
        /// downstream code sees a null list rather than a missing key and has to handle that. Codes
        /// with no case, such as _003 and _060, keep all seven lists.
        /// </summary>
        private static void PruneEntries(FileCode fileCode, Dictionary<CommunicationType, List<Communication>> communications)
        {
            

            switch (fileCode)
            {
                case FileCode._001:
                    // Payables keep comments, remarks, attachments and mail.
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._014:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._022:
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._026:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._029:
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._039:
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._041:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._054:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                // All nine codes in this group leave the dictionary as it is.
                case FileCode._070:
                case FileCode._071:
                case FileCode._072:
                case FileCode._073:
                case FileCode._074:
                case FileCode._075:
                case FileCode._078:
                case FileCode._079:
                case FileCode._081:
                    break;
                    //No change
                case FileCode._076:
                    // Ship-to records keep only comments.
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Attachment] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    communications[CommunicationType.InterofficeMail] = null;
                    break;
                case FileCode._077:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                case FileCode._080:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    communications[CommunicationType.InterofficeMail] = null;
                    break;
                case FileCode._083:
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                // Contacts drop comments too, leaving remarks, attachments and mail.
                case FileCode._104:
                    communications[CommunicationType.Comment] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    break;
                // Colors and journals keep only attachments.
                case FileCode._200:
                    communications[CommunicationType.Comment] = null;
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    communications[CommunicationType.InterofficeMail] = null;
                    break;
                case FileCode._201:
                    communications[CommunicationType.Comment] = null;
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    communications[CommunicationType.InterofficeMail] = null;
                    break;
                case FileCode._202:
                    communications[CommunicationType.Comment] = null;
                    communications[CommunicationType.Remark] = null;
                    communications[CommunicationType.Contact] = null;
                    communications[CommunicationType.PDFHistory] = null;
                    communications[CommunicationType.OrderTracking] = null;
                    communications[CommunicationType.InterofficeMail] = null;
                    break;

                default:
                    break;
            }
           
        }

        #endregion

        #region GetAllNotes


        /// <summary>
        /// Entry point for the aggregated notes view. It parses the string keys according to type,
        /// loads the record and delegates to the matching overload. A blank or unparseable key
        /// leaves the empty list, and any exception from loading or querying is turned into an
        /// empty list.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(AllNotesType type, string param1, string param2)
        {
            List<Communication> res = new List<Communication>();
            int i;
            byte b;
            try
            {

                switch (type)
                {
                    case AllNotesType.Customer:     //Customer
                        // Customers, schedule jobs and projects take an integer key in param1;
                        // "12a" fails TryParse and returns the empty list.
                        if (int.TryParse(param1, out i))
                        {
                            res = GetAllNotesAndRemarks(Customer.Get(i));
                        }
                        break;
                    case AllNotesType.Order:    //Order 
                        // Orders, quotes and claims are looked up by invoice number text, with the
                        // order-type flag choosing the kind of record.
                        if (!string.IsNullOrWhiteSpace(param1))
                        {
                            res = GetAllNotesAndRemarks(Order.Get(OrderTypeFlag.Order, param1, false, false));
                        }
                        break;
                    case AllNotesType.Quote:    //Quote
                        if (!string.IsNullOrWhiteSpace(param1))
                        {
                            res = GetAllNotesAndRemarks(Order.Get(OrderTypeFlag.Quote, param1, false, false));
                        }
                        break;
                    case AllNotesType.Claim:    //Claim
                        if (!string.IsNullOrWhiteSpace(param1))
                        {
                            res = GetAllNotesAndRemarks(Order.Get(OrderTypeFlag.Claim, param1, false, false));
                        }
                        break;
                    case AllNotesType.BidProEstimate:   //BidPro
                        // BidPro needs the estimate number in param1 and a sub number in param2
                        // that fits in a byte, 0 to 255. "256" fails, and nothing is loaded.
                        if (!string.IsNullOrWhiteSpace(param1) && byte.TryParse(param2, out b))
                        {
                            res = GetAllNotesAndRemarks(BidProEstimate.Get(param1, b, false, false));
                        }
                        break;
                    case AllNotesType.SchedulePro:  //SchedulePro
                        if (int.TryParse(param1, out i))
                        {
                            res = GetAllNotesAndRemarks(ScheduleProJob.Get(i));
                        }
                        break;
                    case AllNotesType.CMMProject:   //CMM Project
                        if (int.TryParse(param1, out i))
                        {
                            res = GetAllNotesAndRemarks(CMMProject.Get(i));
                        }
                        break;
                    case AllNotesType.PurchaseOrder:    //Purchase Order
                        // Purchase orders and item inventory take a text number in param1 and an
                        // integer line or sequence in param2.
                        if (!string.IsNullOrWhiteSpace(param1) && int.TryParse(param2, out i))
                        {
                            res = GetAllNotesAndRemarks(PurOrder.Get(param1, i));
                        }
                        break;
                    case AllNotesType.ItemInventory:    //Item Inventory
                        if (!string.IsNullOrWhiteSpace(param1) && int.TryParse(param2,out i))
                        {
                            res = GetAllNotesAndRemarks(ItemInventory.Get(param1, i));
                        }
                        break;
                    case AllNotesType.RollInventory:    //Roll Inventory(not found in reports)
                        // Roll inventory is looked up by roll number text alone.
                        if (!string.IsNullOrWhiteSpace(param1))
                        {
                            res = GetAllNotesAndRemarks(RollInventory.Get(param1));
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception)
            {
                res = new List<Communication>();
            }
            return res;
        }

        /// <summary>
        /// Customer view: the customer's own notes, relabelled 'Sold To Customer', and remarks
        /// typed 'Customer Remark'. With all true it also adds project and order remarks keyed by
        /// the customer's SeqNum, then runs three aggregate queries for orders, quotes and BidPro
        /// estimates. CMMProject passes false to take only the first two parts.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(Customer customer, bool all = true)   //Here & in Agregte method on sql server there isn't a way to currently get all Notes or Remarks 
        {                                                                                             //related to a customer based on sold to. Possibly change that in the future...
            List<Communication> res = new List<Communication>();
            if (customer != null)
            {
                List<Communication> notes = GetNotes(FileCode._039, SourceDestinationTable.Customer, customer.SeqNum);
                foreach (Communication comm in notes)
                {
                    comm.Type = "Sold To Customer";
                }
                res.AddRange(notes);
                res.AddRange(GetRemarks(FileCode._039, SourceDestinationTable.Customer, customer.SeqNum, "Customer"));
                if (all)
                {
                    // Both remark lookups use the customer SeqNum as RelatedTableID, under the
                    // project-header and header entities respectively.
                    res.AddRange(GetRemarks(FileCode._096, SourceDestinationTable.CMMProjectHeader, customer.SeqNum, "Project"));
                    res.AddRange(GetRemarks(FileCode._072, SourceDestinationTable.Header, customer.SeqNum, "Order"));
                    // Each call runs the large UNION query with a different filter. The SQL
                    // enables only the branches whose IN list holds that filter's integer value.
                    res.AddRange(GetAllNotesAndRemarksQuoteOrderEstimate(AllNotesRemarksTypeFilter.Order, customer.SeqNum));
                    res.AddRange(GetAllNotesAndRemarksQuoteOrderEstimate(AllNotesRemarksTypeFilter.Quote, customer.SeqNum));
                    res.AddRange(GetAllNotesAndRemarksQuoteOrderEstimate(AllNotesRemarksTypeFilter.BidProEstimate, customer.SeqNum));
                    

                }

            }
            return res;
        }

        /// <summary>
        /// Delegates with Header as the generating entity, so schedule job notes keep the order
        /// number in Detail4 instead of the job Reference.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(Order order)    //Here & in Agregte method on sql server there isn't a way to currently get all Notes or Remarks 
        {                                                                       //related to a order (no cross table references in fact other than aptoins...). 
                                                                                //Possibly change that in the future...
            return GetOrderQuoteNotes(order, SourceDestinationTable.Header);
        }

        /// <summary>
        /// BidPro view: estimate notes, shared notes at record 0, estimate remarks, then line notes
        /// and finally the customer's notes. Everything collected before the line step gets the
        /// estimate number in Detail4. Line notes also get the line number in Detail5. Customer
        /// notes keep the empty details GetNotes gives them.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(BidProEstimate estimate)        //Here & in Agregte method on sql server there isn't a way to currently get all Notes or Remarks 
        {                                                                                       //related to a bidpro estimate (no cross table references in fact other than custlines...). 
                                                                                                //Possibly change that in the future...
            List<Communication> res = new List<Communication>();
            if (estimate != null)
            {
                res.AddRange(GetNotes(FileCode._074, SourceDestinationTable.EstimateHeader, estimate.SeqNum));
                res.AddRange(GetNotes(FileCode._074, SourceDestinationTable.EstimateHeader, 0));    //0 refers to BackDoorData, per NoteTemplate Bin
                res.AddRange(GetRemarks(FileCode._074, SourceDestinationTable.EstimateHeader, estimate.SeqNum, "Estimate"));
                foreach (Communication comm in res)
                {
                    comm.Detail4 = estimate.EstimateNumber;
                }

                // Line notes come from one IN query over all line SeqNums and are matched back to
                // their line by RelatedTableID. For example, a note with RelatedTableID 501 on the
                // line with SeqNum 501 and LineNumber 3 gets Detail5 '3'.
                if (estimate.Lines.Count > 0)
                {
                    //Bid Pro Estimate - Line
                    List<int> seqnums = new List<int>();
                    foreach (var bidProLine in estimate.Lines)
                    {
                        seqnums.Add(bidProLine.SeqNum);
                    }
                    List<Communication> toAdd = GetNotes(FileCode._075, SourceDestinationTable.EstimateLine, seqnums);
                    foreach (Communication comm in toAdd)
                    {
                        foreach (var bidProLine in estimate.Lines)
                        {
                            if (comm.RelatedTableID == bidProLine.SeqNum)
                            {
                                comm.Detail4 = estimate.EstimateNumber;
                                comm.Detail5 = bidProLine.LineNumber.ToString();
                            }
                        }
                    }
                    res.AddRange(toAdd);
                }
                // Customer notes are read with the estimate's CustomerSeqNum and added last.
                res.AddRange(GetNotes(FileCode._039, SourceDestinationTable.Customer, estimate.CustomerSeqNum));
            }
            return res;
        }

        /// <summary>
        /// Schedule job view: finds the job's header by invoice number and type, loads it as an
        /// order or a claim, and collects its notes with ScheduleJobHeader as the generating
        /// entity. That entity makes job notes carry the job Reference in Detail4. A job without an
        /// order number returns an empty list.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(ScheduleProJob job)
        {
            List<Communication> res = new List<Communication>();
            if (job != null)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {

                    if (!string.IsNullOrWhiteSpace(job.OrderNumber))
                    {
                        // The text ends in 'AND ' on purpose: one of the branches below must
                        // append the Inv_Type condition before the command runs.
                        cmd.CommandText = @"SELECT [SeqNum] FROM [dbo].[Header] WITH(NOLOCK) WHERE [Inv_Num]=@InvNum AND ";
                        SqlHelper.AddWithValue(cmd, "@InvNum", job.OrderNumber);

                        int headerSeqNum = 0;
                        Order order = null;

                        // NoOrder 2 reads the 'L' header as a claim, and NoOrder 0 reads the ' '
                        // header as an order. Any other value runs no query and leaves order null,
                        // so nothing is added.
                        if (job.NoOrder == 2)
                        {
                            cmd.CommandText += "[Inv_Type]='L'";
                            // 0 is passed as ExecuteScalar's fallback value, and the result is
                            // handed to Order.Get as the header's SeqNum.
                            headerSeqNum = SqlHelper.ExecuteScalar<int>(cmd, 0);
                            order = Order.Get(OrderTypeFlag.Claim, headerSeqNum, false, false);
                        }
                        else if (job.NoOrder == 0)
                        {
                            cmd.CommandText += "[Inv_Type]=' '";
                            headerSeqNum = SqlHelper.ExecuteScalar<int>(cmd, 0);
                            order = Order.Get(OrderTypeFlag.Order, headerSeqNum, false, false);
                        }

                        if (order != null)
                        {
                            res.AddRange(GetOrderQuoteNotes(order, SourceDestinationTable.ScheduleJobHeader));
                        }
                    }
                    
                }

            }
            return res;
        }

        /// <summary>
        /// Project view: the customer's own notes and remarks, then notes for the record the
        /// project header points to, the project remarks, and the same lookup for each line.
        /// RelatedTable 9, 10 and 11 select header, estimate and JeHdrWin respectively. Records
        /// that fail to load are skipped.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(CMMProject project)
        {
            List<Communication> res = new List<Communication>();
            if (project != null)
            {
                // Customer
                Customer customer = Customer.Get(project.Header.CustSeqNum);
                res.AddRange(GetAllNotesAndRemarks(customer, false));

                // The 9 test stands apart from the 10/11 chain, but the values are exclusive, so
                // at most one of the three loads runs.
                if (project.Header.RelatedTable == 9)   //(Order)Header
                {
                    Header header = Header.Get(project.Header.RelatedTableID);
                    if (header != null)
                    {
                        Order order = new Order(header, false, false);
                        res.AddRange(GetOrderQuoteNotes(order, SourceDestinationTable.CMMProjectHeader));
                    }
                }

                if (project.Header.RelatedTable == 10)  //(Order)Estimate
                {
                    Estimate estimate = Estimate.Get(project.Header.RelatedTableID);
                    if (estimate != null)
                    {
                        Order order = new Order(estimate, false, false);
                        res.AddRange(GetOrderQuoteNotes(order, SourceDestinationTable.CMMProjectHeader));
                    }
                }
                else if (project.Header.RelatedTable == 11) //(Order)BidProEstimate
                {
                    JeHdrWin estimate = JeHdrWin.Get(project.Header.RelatedTableID);
                    if (estimate != null)
                    {
                        // The JeHdrWin is wrapped in a BidProEstimate so the BidPro overload can
                        // collect its notes, lines and customer notes.
                        BidProEstimate bpEstimate = new BidProEstimate(estimate, false, false);
                        res.AddRange(GetAllNotesAndRemarks(bpEstimate));
                    }
                }

                // Project remarks are keyed by the header's CollectionID rather than a SeqNum.
                res.AddRange(GetRemarks(FileCode._203, SourceDestinationTable.CMMProjectHeader, project.Header.CollectionID, "Project"));

                // Each line's Detail is checked the same way as the header, with the same loaders
                // and the same generating entity.
                foreach (CMMProjectLine line in project.Lines)
                {
                    if (line.Detail.RelatedTable == 9)   //(Order)Header
                    {
                        Header header = Header.Get(line.Detail.RelatedTableID);
                        if (header != null)
                        {
                            Order order = new Order(header, false, false);
                            res.AddRange(GetOrderQuoteNotes(order, SourceDestinationTable.CMMProjectHeader));
                        }
                    }

                    if (line.Detail.RelatedTable == 10) //(Order)Estimate
                    {
                        Estimate estimate = Estimate.Get(line.Detail.RelatedTableID);
                        if (estimate != null)
                        {
                            Order order = new Order(estimate, false, false);
                            res.AddRange(GetOrderQuoteNotes(order, SourceDestinationTable.CMMProjectHeader));
                        }
                    }
                    else if (line.Detail.RelatedTable == 11)    //(Order)BidProEstimate
                    {
                        JeHdrWin estimate = JeHdrWin.Get(line.Detail.RelatedTableID);
                        if (estimate != null)
                        {
                            BidProEstimate bpEstimate = new BidProEstimate(estimate, false, false);
                            res.AddRange(GetAllNotesAndRemarks(bpEstimate));
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Purchase order view: the PO's notes and remarks, stamped with PO number and line, then
        /// notes reached through the product's inventory type. Item and roll types delegate to the
        /// inventory overloads. Service types locate the order the PO points to, collect notes of
        /// its matching lines, and add the price list notes; other types add nothing more.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(PurOrder po)
        {
            List<Communication> res = new List<Communication>();
            if (po != null)
            {
                res.AddRange(GetNotes(FileCode._029, SourceDestinationTable.PurchaseOrder, po.SeqNum, po.PoNum, po.PoLine.ToString()));
                res.AddRange(GetRemarks(FileCode._029, SourceDestinationTable.PurchaseOrder, po.SeqNum, "Purchase Order", po.PoNum, po.PoLine.ToString()));

                using (SqlCommand cmd = DbLogon.SqlCommand) {
                    // InvType classifies the PO's product code as Item, Roll, Service or another
                    // type.
                    InventoryType type = ProdCode.InvType(po.Pr_Code);
                    if(type == InventoryType.Item)
                    {
                        ItemInventory invItem = ItemInventory.Get(po.ItemNum, po.ItemSeqNum);
                        res.AddRange(GetAllNotesAndRemarks(invItem));
                    }
                    else if(type == InventoryType.Roll)
                    {
                        RollInventory invRoll = RollInventory.Get(po.ItemNum);
                        res.AddRange(GetAllNotesAndRemarks(invRoll));
                    }
                    else if (type == InventoryType.Service)
                    {
                        string invNum;
                        int inv_Line;
                        // When SupColorNum is set, DeformatPurchaseOrderNumber splits it into an
                        // invoice number and line. Otherwise the PO's own number and line are
                        // used.
                        if (!string.IsNullOrWhiteSpace(po.SupColorNum))
                        {
                            
                            var pair = PurOrder.DeformatPurchaseOrderNumber(po.SupColorNum);
                            invNum = pair.Item1;
                            inv_Line = pair.Item2;
                        }
                        else
                        {
                            invNum = po.PoNum;
                            inv_Line = po.PoLine;
                        }
                        //Okay we have the string inv_number for the Order, 
                        Order order;
                        order = Order.Get(OrderTypeFlag.Order, invNum, false, false);
                        if (order != null)
                        {
                            // inv_Line goes in as the item sequence that
                            // LoadOrderQuoteForInventory compares with each line's ItemSeqNum, and
                            // ItemNum goes in as the style.
                            List<Communication> itemJobs = LoadOrderQuoteForInventory(order, po.ItemNum, inv_Line);
                            res.AddRange(itemJobs);
                        }

                        res.AddRange(GetNotes(FileCode._041, SourceDestinationTable.PriceList, po.PriceListSeqNum));

                    }
                }
            }

            return res;


        }


        /// <summary>
        /// Item view: item notes keyed by SystemRefNum, with Detail4 set to the item number and
        /// Detail5 to SeqNum. Then come the supplier invoice notes relabelled as internal payable
        /// notes, the price list notes, and notes from every order whose item history shows a 'C'
        /// or 'J' transaction for this item.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(ItemInventory item)
        {
            List<Communication> res = new List<Communication>();
            if (item != null)
            {
                List<Communication> toAdd = GetNotes(FileCode._026, SourceDestinationTable.ItemInventory, item.SystemRefNum);
                foreach (Communication comm1 in toAdd)
                {
                    comm1.Detail4 = item.Item_Num;
                    comm1.Detail5 = item.SeqNum.ToString();
                }
                res.AddRange(toAdd);

                // The payable is found by supplier and invoice number; when none exists the step
                // is skipped.
                ActsPay actsPay = ActsPay.Get(item.Supplier, item.Inv_Num);
                if (actsPay != null)
                {
                    toAdd = GetNotes(FileCode._001, SourceDestinationTable.Payable, actsPay.SeqNum);
                    foreach (Communication comm in toAdd)
                    {
                        comm.Type = "Accounts Payable Internal - Item";
                        comm.Detail4 = actsPay.Inv_Num;
                        comm.Detail5 = "0";
                    }
                    res.AddRange(toAdd);
                }
                res.AddRange(GetNotes(FileCode._041, SourceDestinationTable.PriceList, item.PriceListSeqNum));


                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // ItemHst and Header are joined on invoice number, so only history rows that
                    // reference an existing header yield an invoice. One invoice can appear once
                    // per matching history row.
                    cmd.CommandText = @"SELECT H.[Inv_Num] FROM [dbo].[ItemHst] I WITH(NOLOCK) 
                                JOIN [Header] H ON I.[Inv_Number] = H.[Inv_Num]
                                WHERE I.[Item_Num] = @P1 AND I.[SeqNum] = @P2 AND I.[Trans_Type] IN('C', 'J')";
                    SqlHelper.AddWithValue(cmd, "@P1", item.Item_Num);
                    SqlHelper.AddWithValue(cmd, "@P2", item.SeqNum);


                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Order.Get may return null for an invoice it cannot load, and
                            // LoadOrderQuoteForInventory returns an empty list in that case.
                            Order order = Order.Get(OrderTypeFlag.Order, rdr.GetString(0), false, false);

                            res.AddRange(LoadOrderQuoteForInventory(order, item.Item_Num, item.SeqNum));
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Roll view mirrors the item view: keyed by roll SeqNum, with the roll number in Detail4
        /// and '0' in Detail5. Order history comes from RollHst rows with status O, R, S, C or J.
        /// </summary>
        public static List<Communication> GetAllNotesAndRemarks(RollInventory roll)
        {
            List<Communication> res = new List<Communication>();
            if (roll != null)
            {
                List<Communication> toAdd = GetNotes(FileCode._014, SourceDestinationTable.RollInventory, roll.SeqNum);
                foreach (Communication comm in toAdd)
                {
                    comm.Detail4 = roll.Roll_Num;
                    comm.Detail5 = "0";
                }
                res.AddRange(toAdd);

                ActsPay actsPay = ActsPay.Get(roll.Supplier, roll.Inv_Num);
                if (actsPay != null)
                {
                    toAdd = GetNotes(FileCode._001, SourceDestinationTable.Payable, actsPay.SeqNum);
                    foreach (Communication comm in toAdd)
                    {
                        comm.Type = "Accounts Payable Internal - Roll";
                        comm.Detail4 = roll.Roll_Num;
                        comm.Detail5 = "0";
                    }
                    res.AddRange(toAdd);
                }
                res.AddRange(GetNotes(FileCode._041, SourceDestinationTable.PriceList, roll.PriceListSeqNum));






                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Joins RollHst to Header on invoice number, so only rolls that appear on an
                    // existing header contribute orders.
                    cmd.CommandText = @"SELECT H.[Inv_Num] FROM [dbo].[RollHst] R WITH(NOLOCK) 
                                JOIN [Header] H ON R.[Inv_Num] = H.[Inv_Num]
                                WHERE R.[Roll_Num]=@P1 AND R.[Status] IN('O','R','S','C','J')";
                    SqlHelper.AddWithValue(cmd, "@P1", roll.Roll_Num);

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            Order order = Order.Get(OrderTypeFlag.Order, rdr.GetString(0), false, false);

                            // Rolls have no item sequence, so 0 is passed. Only order lines whose
                            // ItemSeqNum is 0 and whose Roll_Item_Num equals the roll number are
                            // matched.
                            res.AddRange(LoadOrderQuoteForInventory(order, roll.Roll_Num, 0));
                        }
                    }
                }
            }

            return res;
        }




        #region Private Get Notes and Remarks 

        /// <summary>
        /// Reads comments for one record and file code. The file code goes into the SQL text
        /// through FileCodeHelper, while the record number is a parameter. Every row gets Detail4
        /// and Detail5 from the arguments, overwriting whatever the Communication derived, and a
        /// related-table hint of 0.
        /// </summary>
        private static List<Communication> GetNotes(FileCode fileCode, SourceDestinationTable sourceDestTable, int recSeqNum, string detail4 = "", string detail5 = "")
        {
            List<Communication> res = new List<Communication>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = @"SELECT 'comments',CAST([SeqNum] AS varchar),CAST(0 AS tinyint),[RecSeqNum],[AddlInfo],'',[CommentBuffer],'','','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[comments] WITH(NOLOCK) WHERE [FileCode]='" + FileCodeHelper.ToFileCodeString(fileCode) + "' AND [RecSeqNum]=@SeqNum";
                SqlHelper.AddWithValue(cmd, "@SeqNum", recSeqNum);
                SqlHelper.AddWithValue(cmd, "@RelatedTable", (int)sourceDestTable);

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // sourceDestTable tells the Communication which entity the row belongs to;
                        // the query itself filters only on file code and record.
                        Communication comm = new Communication(rdr, fileCode, sourceDestTable, 0);
                        comm.Detail4 = detail4;
                        comm.Detail5 = detail5;
                        res.Add(comm);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Same as the single-record GetNotes, but fetches many records in one query.
        /// </summary>
        private static List<Communication> GetNotes(FileCode fileCode, SourceDestinationTable sourceDestTable, List<int> recSeqNums, string detail4 = "", string detail5 = "")
        {
            List<Communication> res = new List<Communication>();
            // An empty list returns at once without a query, since IN () is not valid SQL.
            // Otherwise the integers are joined, so [12, 15] gives IN (12,15).
            if (recSeqNums.Count > 0)
            {
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Build Sql Command.
                    cmd.CommandText = @"SELECT 'comments',CAST([SeqNum] AS varchar),CAST(0 AS tinyint),[RecSeqNum],[AddlInfo],'',[CommentBuffer],'','','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[comments] WITH(NOLOCK) WHERE [FileCode]='" + FileCodeHelper.ToFileCodeString(fileCode) + "' AND [RecSeqNum] IN (" + String.Join(",", recSeqNums) + ")";
                    SqlHelper.AddWithValue(cmd, "@RelatedTable", (int)sourceDestTable);

                    // Fetch from database.
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            Communication comm = new Communication(rdr, fileCode, sourceDestTable, 0);
                            comm.Detail4 = detail4;
                            comm.Detail5 = detail5;
                            res.Add(comm);
                        }
                    }
                }
            }
            

            return res;
        }

        /// <summary>
        /// Reads remarks from CMNOTES for one RelatedTable and RelatedTableID; fileCode only
        /// travels into each Communication. Type becomes the label plus ' Remark', so 'Order' gives
        /// 'Order Remark'.
        /// </summary>
        private static List<Communication> GetRemarks(FileCode fileCode, SourceDestinationTable sourceDestTable, int recSeqNum, string type, string detail4 = "", string detail5 = "")
        {
            List<Communication> res = new List<Communication>();
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = @"SELECT 'cmnotes',CAST([NoteID] AS varchar),[RelatedTable],[RelatedTableID],[RemarkType],'',[Note],'', '','',[InsertedBy],[InsertedDateTime],[LastChangedBy],[LastchangedDateTime],'' FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=@RelatedTable AND [RelatedTableID]=@SeqNum ";
                SqlHelper.AddWithValue(cmd, "@SeqNum", recSeqNum);
                SqlHelper.AddWithValue(cmd, "@RelatedTable", (int)sourceDestTable);

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        Communication comm = new Communication(rdr, fileCode, sourceDestTable, 0);
                        comm.Type = type + " Remark";
                        comm.Detail4 = detail4;
                        comm.Detail5 = detail5;
                        res.Add(comm);
                    }
                }
            }

            return res;
        }

        // community agreed on doing both aptoins and doing the xjob individually for order quote from files in the notes and remarks display in cmm project(no exceptions).
        private static List<Communication> GetOrderQuoteNotes(Order order, SourceDestinationTable generatingEntity)
        {
            // Collects the order-level view for a quote, order or claim. It gathers header notes
            // and remarks, line notes, per-line purchase order and inventory notes, customer
            // notes, payables tied through APTOINS, and work-order or schedule-job notes.
            // generatingEntity only decides whether schedule job notes get the job Reference in
            // Detail4.
            List<Communication> res = new List<Communication>();
            if(order != null)
            {                
                // lineSeqNums is reused three times: for order lines, then payable SeqNums, then
                // work-order lines. It is cleared between uses so earlier keys are not queried
                // under the wrong file code.
                List<int> lineSeqNums = new List<int>();

                foreach (OrderLine line in order.Lines)
                {
                    lineSeqNums.Add(line.SeqNum);
                }

                // Exactly one branch runs, tested in this order: quote, then order, then claim.
                if(order.IsQuote)
                {
                    res.AddRange(GetNotes(FileCode._070, SourceDestinationTable.Quote, order.SeqNum, order.Inv_Num));
                    res.AddRange(GetRemarks(FileCode._070, SourceDestinationTable.Quote, order.SeqNum, "Quote", order.Inv_Num));
                    
                    //Quote - Line
                    List<Communication> toAdd = GetNotes(FileCode._071, SourceDestinationTable.QuoteLine, lineSeqNums, order.Inv_Num);
                    // Line notes come back from one IN query; each is matched to its line by
                    // RelatedTableID to fill Detail5 with Line_Num.
                    foreach (Communication comm in toAdd)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (line.SeqNum == comm.RelatedTableID)
                            {
                                comm.Detail5 = line.Line_Num.ToString();
                            }
                        }
                    }

                    res.AddRange(toAdd);
                }
                else if(order.IsOrder)
                {                    
                    // Orders read header notes under _003 and line notes under _019, with
                    // CustomerLine as the entity.
                    res.AddRange(GetNotes(FileCode._003, SourceDestinationTable.Header, order.SeqNum, order.Inv_Num));
                    res.AddRange(GetRemarks(FileCode._003, SourceDestinationTable.Header, order.SeqNum, "Order", order.Inv_Num));

                    //Order - Line
                    List<Communication> toAdd = GetNotes(FileCode._019, SourceDestinationTable.CustomerLine, lineSeqNums, order.Inv_Num);
                    foreach (Communication comm in toAdd)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (line.SeqNum == comm.RelatedTableID)
                            {
                                comm.Detail5 = line.Line_Num.ToString();
                            }
                        }
                    }

                    res.AddRange(toAdd);
                }
                else if(order.IsClaim)
                {
                    // Claims read their own _072 header notes and the _003 header notes relabelled
                    // 'Claim Picking Ticket', then remarks and _073 line notes.
                    res.AddRange(GetNotes(FileCode._072, SourceDestinationTable.Header, order.SeqNum, order.Inv_Num));


                    //Claim - Line
                    List<Communication> toAdd = GetNotes(FileCode._003, SourceDestinationTable.Header, order.SeqNum, order.Inv_Num);
                    foreach (Communication comm in toAdd)
                    {
                        comm.Type = "Claim Picking Ticket";
                    }

                    res.AddRange(toAdd);
                    res.AddRange(GetRemarks(FileCode._072, SourceDestinationTable.Header, order.SeqNum, "Claim", order.Inv_Num));
                    
                    toAdd = GetNotes(FileCode._073, SourceDestinationTable.ClaimLine, lineSeqNums, order.Inv_Num);
                    foreach (Communication comm in toAdd)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            if (line.SeqNum == comm.RelatedTableID)
                            {
                                comm.Detail5 = line.Line_Num.ToString();
                            }
                        }
                    }

                    res.AddRange(toAdd);
                }


                foreach (OrderLine line in order.Lines)
                {
                    //Order - Line - PurchaseOrder - Pur Orders
                    PurOrder po = PurOrder.Get(order.Inv_Num, line.Line_Num);
                    // A purchase order is looked up for every line by invoice number and line
                    // number, but its notes are skipped for add-on and credit-memo invoices.
                    if(po != null && order.Inv_Type != InvoiceType.AddOn && order.Inv_Type != InvoiceType.CreditMemo)
                    {
                        res.AddRange(GetNotes(FileCode._029, SourceDestinationTable.PurchaseOrder, po.SeqNum, po.PoNum, po.PoLine.ToString()));
                    }


                    //Order - Line - Roll
                    if(line.InventoryTypeFlag == InventoryType.Roll && !string.IsNullOrWhiteSpace(line.Roll_Item_Num))
                    {
                        // Roll lines need a roll number. Item lines need both a number and a
                        // non-zero ItemSeqNum before inventory is loaded.
                        RollInventory roll = RollInventory.Get(line.Roll_Item_Num);
                        if(roll != null)
                        {
                            res.AddRange(GetNotes(FileCode._014, SourceDestinationTable.RollInventory, roll.SeqNum, roll.Roll_Num, line.Line_Num.ToString()));

                            //Accounts Payable - Roll
                            ActsPay actsPay = ActsPay.Get(roll.Supplier, roll.Inv_Num);
                            // The payable behind the roll's supplier invoice contributes internal
                            // AP notes, stamped with the payable's invoice number and the order
                            // line number.
                            if(actsPay != null)
                            {
                                List<Communication> toAdd = GetNotes(FileCode._001, SourceDestinationTable.Payable, actsPay.SeqNum, actsPay.Inv_Num, line.Line_Num.ToString());
                                foreach (Communication comm in toAdd)
                                {
                                    comm.Type = "Accounts Payable Internal - Roll";
                                    comm.Detail4 = actsPay.Inv_Num;
                                    comm.Detail5 = line.Line_Num.ToString();
                                }
                                res.AddRange(toAdd);
                            }
                        }
                    }
                    else if(line.InventoryTypeFlag == InventoryType.Item && !string.IsNullOrWhiteSpace(line.Roll_Item_Num) && line.ItemSeqNum != 0)
                    {
                        // Item inventory is loaded by item number and the line's ItemSeqNum, and
                        // its notes are read by SystemRefNum.
                        ItemInventory item = ItemInventory.Get(line.Roll_Item_Num, line.ItemSeqNum);
                        if(item != null)
                        {
                            res.AddRange(GetNotes(FileCode._026, SourceDestinationTable.ItemInventory, item.SystemRefNum, item.Item_Num, line.Line_Num.ToString()));

                            ActsPay actsPay = ActsPay.Get(item.Supplier, item.Inv_Num);
                            if(actsPay != null)
                            {
                                List<Communication> toAdd = GetNotes(FileCode._001, SourceDestinationTable.Payable, actsPay.SeqNum, actsPay.Inv_Num, line.Line_Num.ToString());
                                foreach (Communication comm in toAdd)
                                {
                                    comm.Type = "Accounts Payable Internal - Item";
                                    comm.Detail4 = actsPay.Inv_Num;
                                    comm.Detail5 = line.Line_Num.ToString();
                                }
                                res.AddRange(toAdd);
                            }
                        }
                    }

                }

                //Order - Customer
                lineSeqNums.Clear();

                // Customer notes use the order's CustSeqNum and are relabelled the same way as in
                // the customer view.
                List<Communication> toAdd1 = GetNotes(FileCode._039, SourceDestinationTable.Customer, order.CustSeqNum);
                foreach (Communication comm in toAdd1)
                {
                    comm.Type = "Sold To Customer";
                }
                res.AddRange(toAdd1);



                //Order (Header) -> this order, AP, AP Remit, No Notes
                using (SqlCommand cmd = DbLogon.SqlCommand)
                {
                    // Payables tied to the invoice through APTOINS are matched on a combined
                    // supplier|invoice string. The '|' keeps pairs apart: supplier 'AB' with
                    // invoice 'C1' gives 'AB|C1', while 'A' with 'BC1' gives 'A|BC1'.
                    cmd.CommandText = "SELECT [SeqNum] FROM [ActsPay] WITH(NOLOCK) WHERE Supplier + '|' + Inv_Num IN (SELECT Supplier + '|' + APInv_Num FROM APTOINS WHERE OEInv_Num = @P1)";
                    SqlHelper.AddWithValue(cmd, "@P1", order.Inv_Num);

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            lineSeqNums.Add(rdr.GetInt32(0));
                        }
                    }
                }
                // Every payable note gets '0' as its line and has ' Tied To Order' appended to
                // whatever Type the Communication already had.
                toAdd1 = GetNotes(FileCode._001, SourceDestinationTable.Payable, lineSeqNums, order.Inv_Num, "0");
                foreach (Communication comm in toAdd1)
                {
                    comm.Type += " Tied To Order";
                }
                res.AddRange(toAdd1);


                //Order (Header) -> WO -> WO Lines 
                lineSeqNums.Clear();
                // Work-order line SeqNums across all order lines are gathered once and used below,
                // by quotes under _052 or by orders under _051. Claims do not use them.
                foreach (OrderLine line in order.Lines)
                {
                    foreach (WorkOrderLine workLine in line.WorkOrderLines)
                    {
                        lineSeqNums.Add(workLine.SeqNum);
                    }
                }
                if (order.IsQuote)
                {
                    //Quote - Wo - Wo Line
                    toAdd1 = GetNotes(FileCode._052, SourceDestinationTable.QuoteWorkOrderLine, lineSeqNums, order.Inv_Num);
                    // A note is matched to its work-order line by RelatedTableID and gets that
                    // line's Line_Num in Detail5; Detail4 already holds the invoice number.
                    foreach (Communication comm in toAdd1)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            foreach (WorkOrderLine workLine in line.WorkOrderLines)
                            {
                                if (comm.RelatedTableID == workLine.SeqNum)
                                {
                                    comm.Detail5 = workLine.Line_Num.ToString();
                                }
                            }
                        }
                    }
                    res.AddRange(toAdd1);
                }
                else if(order.IsOrder)
                {
                    //Order - Schedule Jobs - Job Lines
                    List<ScheduleProJob> jobs = ScheduleProJob.Get(order.Inv_Num, true, true);
                    // Orders also add schedule job notes (_061) and each job line's notes (_062).
                    // These are read with one query per job and one per job line.
                    foreach (ScheduleProJob job in jobs)
                    {
                        toAdd1 = GetNotes(FileCode._061, SourceDestinationTable.ScheduleJobHeader, job.JobID, job.OrderNumber);
                        foreach (Communication comm in toAdd1)
                        {
                            if(generatingEntity == SourceDestinationTable.ScheduleJobHeader)
                            {
                                comm.Detail4 = job.Reference;
                            }                            
                        }
                        res.AddRange(toAdd1);

                        //internal notes probably won't be added to this because of the nature of when this would try to sql query for them compared to the notetemplates inserted...
                        //but it shoud be added anyway...
                        foreach (ScheduleProLine jLine in job.JobLines)
                        {
                            toAdd1 = GetNotes(FileCode._062, SourceDestinationTable.ScheduleJobLine, jLine.JobLineID, job.OrderNumber, jLine.LineNumber.ToString());
                            foreach (Communication comm in toAdd1)
                            {
                                if(generatingEntity == SourceDestinationTable.ScheduleJobHeader)
                                {
                                    comm.Detail4 = job.Reference;
                                }
                            }
                            res.AddRange(toAdd1);
                        }                        
                    }

                    //Order - Wo - Wo Line
                    toAdd1 = GetNotes(FileCode._051, SourceDestinationTable.OrderWorkOrderLine, lineSeqNums, order.Inv_Num);
                    foreach (Communication comm in toAdd1)
                    {
                        foreach (OrderLine line in order.Lines)
                        {
                            foreach (WorkOrderLine workLine in line.WorkOrderLines)
                            {
                                if (comm.RelatedTableID == workLine.SeqNum)
                                {
                                    comm.Detail5 = workLine.Line_Num.ToString();
                                }
                            }
                        }
                    }
                    res.AddRange(toAdd1);
                }

                            
            }
            return res;
        }


        private static List<Communication> GetAllNotesAndRemarksQuoteOrderEstimate(AllNotesRemarksTypeFilter type, int custSeqNum)
        {
            List<Communication> res = new List<Communication>();
            string table1 = "";
            string table2 = "";
            string table3 = "";
            string fileCode1 = "";
            string fileCode2 = "";
            string and1 = "";
            if(type == AllNotesRemarksTypeFilter.Order || type == AllNotesRemarksTypeFilter.BidProEstimate)
            {
                table1 = "Header";
                table2 = "CustLine";
                table3 = "WoLine";
                fileCode1 = "003";
                fileCode2 = "019";
            }
            else
            {
                table1 = "Estimate";
                table2 = "EstLine";
                table3 = "WoLineQ";
                fileCode1 = "070";
                fileCode2 = "071";
            }

            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Branches cover header, line, claim header and line, work-order line, purchase
                // order, roll and its payable, item and its payable, quote work-order line,
                // schedule job header and line, BidPro header and line, and APTOINS payables. The
                // last branch always reads Header. Line numbers are cast to varchar, with '0' or
                // '' for header-level rows, so column 16 can be read as a string.
                cmd.CommandText = @"SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,'0',X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 JOIN [Comments] X WITH(NOLOCK) ON A.SeqNum = X.RecSeqNum AND FileCode='" + fileCode1 + @"'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9,10) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num 
                                 JOIN [Comments] X WITH(NOLOCK) ON B.SeqNum = X.RecSeqNum AND FileCode='" + fileCode2 + @"'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9,10) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,'0',X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 JOIN [Comments] X WITH(NOLOCK) ON A.SeqNum = X.RecSeqNum AND FileCode = '072'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON B.SeqNum = X.RecSeqNum AND FileCode = '073'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 Join [" + table3 + @"] C WITH(NoLock) On B.Inv_Num = C.Inv_Num AND B.Line_Num = C.Line_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON C.SeqNum = X.RecSeqNum AND FileCode = '051'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',B.PONum,CAST(B.PoLine AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join PurOrder B WITH(NoLock) On A.Inv_Num = B.PoNum
                                 JOIN [Comments] X WITH(NOLOCK) ON B.SeqNum = X.RecSeqNum AND FileCode = '029'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',C.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B On A.Inv_Num = B.Inv_Num
                                 Join RollInventory C WITH(NoLock) On B.Roll_Item_Num = C.Roll_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON C.SeqNum = X.RecSeqNum AND FileCode = '014'
                                 Where A.CustSeqNum = @P1 and dbo.InvType(B.Pr_Code)='R' AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',D.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 Join RollInventory C WITH(NoLock) On B.Roll_Item_Num=C.Roll_Num
                                 Join ActsPay D WITH(NoLock) On C.Supplier = D.Supplier AND C.Inv_Num=D.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON D.SeqNum=X.RecSeqNum AND FileCode='001'
                                 Where A.CustSeqNum = @P1 and dbo.InvType(B.Pr_Code)='R' AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',C.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode] 
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 Join ItemInventory C WITH(NoLock) On B.Roll_Item_Num = C.Item_Num AND B.SeqNum = C.SystemRefNum
                                 JOIN [Comments] X WITH(NOLOCK) ON C.SeqNum = X.RecSeqNum AND FileCode = '026'
                                 Where A.CustSeqNum = @P1 and dbo.InvType(B.Pr_Code) = 'I' AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',D.Inv_Num,'0',X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B On A.Inv_Num = B.Inv_Num
                                 Join ItemInventory C WITH(NoLock) On B.Roll_Item_Num = C.Item_Num AND B.SeqNum = C.SystemRefNum
                                 Join ActsPay D WITH(NoLock) On C.Supplier = D.Supplier AND C.Inv_Num = D.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON D.SeqNum = X.RecSeqNum AND FileCode = '001'
                                 Where A.CustSeqNum = @P1 and dbo.InvType(B.Pr_Code) = 'I' AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode] 
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join [" + table2 + @"] B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 Join [" + table3 + @"] C WITH(NoLock) On B.Inv_Num = C.Inv_Num AND B.Line_Num = C.Line_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON C.SeqNum = X.RecSeqNum AND FileCode = '052'
                                 Where A.CustSeqNum = @P1 AND @P2 In (10) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,'',X.[FileCode]
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join XJOBHDR B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON B.JobID = X.RecSeqNum AND FileCode = '061'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.Inv_Num,CAST(B.Line_Num AS varchar),X.[FileCode] 
                                 FROM [" + table1 + @"] A WITH(NoLock)
                                 Join XJOBDTL B WITH(NoLock) On A.Inv_Num = B.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON B.JobLineID = X.RecSeqNum AND FileCode = '062'
                                 Where A.CustSeqNum = @P1 AND @P2 In (9) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.EstNum,'',X.[FileCode]
                                 FROM JeHdrWin A WITH(NoLock)
                                 JOIN [Comments] X WITH(NOLOCK) ON A.SeqNum = X.RecSeqNum AND FileCode = '074'
                                 Where A.Cust_SeqNumber = @P1 AND @P2 In (11) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',A.EstNum,CAST(B.LineNum AS varchar),X.[FileCode]  
                                 FROM JeHdrWin A WITH(NoLock)
                                 Join JeDtlWin B WITH(NoLock) On A.EstNum = B.EstNum AND A.SubNum = B.SubNum 
                                 JOIN [Comments] X WITH(NOLOCK) ON B.SeqNum = X.RecSeqNum AND FileCode = '075'
                                 Where A.Cust_SeqNumber = @P1 AND @P2 In (11) " + and1 + @"
                                 UNION
                                 SELECT 'comments',CAST(X.[SeqNum] AS varchar),CAST(0 AS tinyint),X.[RecSeqNum],X.[AddlInfo],'',X.[CommentBuffer],'','','',X.[InsertedBy],X.[InsertedDateTime],X.[LastChangedBy],X.[LastchangedDateTime],'',C.Inv_Num,'0',X.[FileCode]
                                 FROM Header A WITH(NoLock)
                                 Join APTOINS B WITH(NoLock) On A.Inv_Num = B.OEInv_Num
                                 Join ActsPay C WITH(NoLock) On B.Supplier = C.Supplier and B.APInv_Num = C.Inv_Num
                                 JOIN [Comments] X WITH(NOLOCK) ON X.RecSeqNum = C.SeqNum AND FileCode = '001'
                                 WHERE A.CustSeqNum = @P1 AND @P2 IN (9) " + and1;
                // @P1 is the customer key compared with CustSeqNum or Cust_SeqNumber in every
                // branch.
                SqlHelper.AddWithValue(cmd, "@P1", custSeqNum);
                // The filter's integer value is what the IN lists compare, which switches the
                // branches on or off.
                SqlHelper.AddWithValue(cmd, "@P2", (int)type);
                SqlHelper.AddWithValue(cmd, "@P3", "1=1");

                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while(rdr.Read())
                    {
                        // The file code in column 17 picks both the FileCode and, through
                        // SourceDestinationHelper, the entity each row is built with, because rows
                        // from many tables share one result.
                        FileCode fc = FileCodeHelper.FromFileCodeString(rdr.GetString(17));
                        SourceDestinationTable sd = SourceDestinationHelper.GetSourceDestination(fc);
                        Communication comm = new Communication(rdr, fc, sd, 0);
                        comm.Detail4 = rdr.GetString(15);
                        comm.Detail5 = rdr.GetString(16);                       
                        res.Add(comm);
                    }
                }
                
            }

            

            return res;
        }


        /// <summary>
        /// Collects an order's notes limited to lines carrying the given inventory. It reads header
        /// notes and remarks, then notes of lines whose Roll_Item_Num equals styleNum and
        /// ItemSeqNum equals itemSeqNum, notes of the work-order lines under them, and the
        /// customer's notes. A null order returns an empty list.
        /// </summary>
        private static List<Communication> LoadOrderQuoteForInventory(Order order, string styleNum, int itemSeqNum)
        {
            List<Communication> res = new List<Communication>();
            if (order != null)
            {
                res.AddRange(GetNotes(FileCode._003, SourceDestinationTable.Header, order.SeqNum, order.Inv_Num));
                // Remarks are read by RelatedTable Header and the order's SeqNum; the file code
                // argument only reaches the Communication objects.
                res.AddRange(GetRemarks(FileCode._029, SourceDestinationTable.Header, order.SeqNum, "Order", order.Inv_Num));
                
                List<OrderLine> lines = new List<OrderLine>();
                List<int> seqnums = new List<int>();

                List<WorkOrderLine> workLines = new List<WorkOrderLine>();
                List<int> workSeqnums = new List<int>();


                foreach (OrderLine line in order.Lines)
                {
                    // Both values must match: styleNum 'R12' with itemSeqNum 0 picks only lines
                    // for 'R12' whose ItemSeqNum is 0.
                    if (line.Roll_Item_Num == styleNum && line.ItemSeqNum == itemSeqNum)
                    {
                        lines.Add(line);
                        seqnums.Add(line.SeqNum);

                        foreach (WorkOrderLine workLine in line.WorkOrderLines)
                        {
                            workLines.Add(workLine);
                            workSeqnums.Add(workLine.SeqNum);
                        }
                    }
                }

                if (seqnums.Count > 0)
                {
                    // Line notes use file code _019 with CustomerLine as the entity, fetched in
                    // one IN query over the matched lines.
                    List<Communication> toAdd1 = GetNotes(FileCode._019, SourceDestinationTable.CustomerLine, seqnums);
                    foreach (Communication comm in toAdd1)
                    {
                        // Detail4 is set before the line search so a note keeps the invoice number
                        // even if no line matches. The loop stops at the first matching line.
                        comm.Detail4 = order.Inv_Num;
                        foreach (OrderLine line in lines)
                        {
                            if (line.SeqNum == comm.RelatedTableID)
                            {
                                comm.Detail4 = order.Inv_Num;
                                comm.Detail5 = line.Line_Num.ToString();
                                break;
                            }                                
                        }
                    }
                    res.AddRange(toAdd1);
                }
                if (workSeqnums.Count > 0)
                {
                    // Work-order notes are matched only against the collected work lines and get
                    // the invoice number and work line number.
                    List<Communication> toAdd1 = GetNotes(FileCode._051, SourceDestinationTable.OrderWorkOrderLine, workSeqnums);
                    foreach (Communication comm in toAdd1)
                    {
                        foreach (WorkOrderLine workLine in workLines)
                        {
                            if (comm.RelatedTableID == workLine.SeqNum)
                            {
                                comm.Detail4 = order.Inv_Num;
                                comm.Detail5 = workLine.Line_Num.ToString();
                                break;
                            }
                        }
                    }
                    res.AddRange(toAdd1);
                }

                // Customer notes are skipped when CustSeqNum is 0 or negative.
                if (order.CustSeqNum > 0)
                {
                    List<Communication> toAdd = GetNotes(FileCode._039, SourceDestinationTable.Customer, order.CustSeqNum);
                    foreach (Communication comm in toAdd)
                    {
                        comm.Type = "Sold To Customer";
                    }
                    res.AddRange(toAdd);
                }
            }
            return res;
        }

        #endregion
        #endregion

    }
}
