/*
 * Turns each listed value of the ParameterNames enum into a fixed string key through one extension
 * method, Name, so that ParameterNames.ORDER_NUMBER.Name() gives "orderNumber". The method keeps
 * no state and calls nothing else. A switch picks one hand-written literal per enum member, stores
 * it in a local, and returns it at the end. The literals follow no single rule of case or
 * spelling, so the text can't be rebuilt from the member name. A value with no matching case comes
 * back as an empty string.
 */
namespace Zenlavo.Model.Query {
    /// <summary>
    /// Extension to facilitate capture of parameter names
    /// </summary>
    public static class ParameterNamesExtensions {
        /// <summary>
        /// Extension to capture parameter names
        /// </summary>
        public static string Name(this ParameterNames parameterName) {
            // This empty string is the result for any value the switch does not list, because
            // there is no default branch to replace it. Callers get "" rather than an exception or
            // the enum's own ToString text. For example, an integer cast to ParameterNames that
            // equals no listed member's value matches no case label, so returnString is still ""
            // when the method returns. Since parameterName is an enum and so a value type, it can
            // never be null, and no null check is needed.
            var returnString = "";

            // The switch compares the enum value against constant case labels, so the order of the
            // cases below has no effect on the result. Their near-alphabetical order can be
            // broken, as it already is in several places, without changing behaviour. C# rejects
            // two case labels with the same constant, so no two listed members share an underlying
            // value. Adding a case for a member that aliases a listed one's value would stop the
            // file from compiling. Every case ends in break and none falls through, so each call
            // assigns at most one literal.
            switch (parameterName) {
                // Most cases follow this one's pattern: the underscores are dropped and the words
                // are joined in camel case with a lower-case start, so ACCOUNT_CODE gives
                // "accountCode". The many cases that break this pattern, noted below, are why the
                // table can't be replaced by a generic conversion of parameterName.ToString(),
                // which would return "ACCOUNT_CODE" here.
                case ParameterNames.ACCOUNT_CODE:
                    returnString = "accountCode";
                    break;
                // The singular and plural members map to separate strings that differ only by the
                // trailing "s", "accountCode" against "accountCodes". The switch treats them as
                // unrelated keys, and the same holds for pairs such as LINE/LINES, SEQNUM/SEQNUMS
                // and STORE/STORES.
                case ParameterNames.ACCOUNT_CODES:
                    returnString = "accountCodes";
                    break;
                case ParameterNames.ACCOUNT_NUMBER:
                    returnString = "accountNumber";
                    break;
                case ParameterNames.ACTIVE:
                    returnString = "active";
                    break;
                case ParameterNames.ACTIVE_ONLY:
                    returnString = "activeOnly";
                    break;
                // This member name has no underscores, yet its string is camel-cased with four
                // capitals. The word breaks in "additionalCommissionsOrderType" come only from
                // this literal. A conversion based on the member name could produce nothing but
                // one unbroken run of letters here.
                case ParameterNames.ADDITIONALCOMMISSIONSORDERTYPE:
                    returnString = "additionalCommissionsOrderType";
                    break;
                // This member gives "addonCreditmemo": "credit" and "memo" stay joined in lower
                // case even though most literals capitalise each word. Neither the member name nor
                // any rule in the switch predicts which words get a capital, so this literal is
                // the only source of the exact text.
                case ParameterNames.ADDON_CREDITMEMO:
                    returnString = "addonCreditmemo";
                    break;
                case ParameterNames.ADHESIVE:
                    returnString = "adhesive";
                    break;
                case ParameterNames.ADJUSTMENTS:
                    returnString = "adjustments";
                    break;
                case ParameterNames.API_APPLICATION:
                    returnString = "apiApplication";
                    break;
                // API_LOGIN gives "apilogin", all lower case with no capital after the underscore.
                // API_APPLICATION, just above, gives "apiApplication". Members that share a prefix
                // do not share a casing rule, so each literal must be kept exactly as written.
                case ParameterNames.API_LOGIN:
                    returnString = "apilogin";
                    break;
                case ParameterNames.APPOINTMENT:
                    returnString = "appointment";
                    break;
                // The sequence-number suffix is spelled two ways in this switch. It is "Seqnum"
                // here and for ASN_ITEM_SEQNUM, BILLING_GROUP_SEQNUM, DEPARTMENTSEQNUM and
                // HEADER_SEQNUM. It is "SeqNum" for COLOR_SEQNUM, CUSTOMER_SEQNUM, INVOICE_SEQNUM,
                // ORDER_SEQNUM, PAYABLESEQNUM, PRICELIST_SEQNUM, RECORD_SEQNUM and SEQNUM itself.
                // Making the suffix uniform would change the returned text for one group or the
                // other.
                case ParameterNames.APSEQNUM:
                    returnString = "apSeqnum";
                    break;
                case ParameterNames.ASN_ITEM_SEQNUM:
                    returnString = "asnItemSeqnum";
                    break;
                case ParameterNames.APPOINTMENT_ID:
                    returnString = "appointmentId";
                    break;
                case ParameterNames.ASSIGNED_TO:
                    returnString = "assignedTo";
                    break;
                case ParameterNames.ASSIGNED_TO_STATUS:
                    returnString = "assignedToStatus";
                    break;
                // The HTML fragment comes back with only its first letter capitalised ("asHtml").
                // Other cases keep a run of capitals, such as "includeGenPO", "operatorID" and
                // "ECColorId". Any change to a literal's case changes the exact string every
                // caller of Name receives for that member.
                case ParameterNames.AS_HTML:
                    returnString = "asHtml";
                    break;
                case ParameterNames.AS_WEB_ORDER:
                    returnString = "asWebOrder";
                    break;
                case ParameterNames.ATTACHMENT:
                    returnString = "attachment";
                    break;
                case ParameterNames.ATTACHMENT_DESCRIPTOR:
                    returnString = "attachmentDescriptor";
                    break;
                case ParameterNames.AUTOPOSTSALESTAX:
                    returnString = "autoPostSalesTax";
                    break;
                case ParameterNames.AVAILABLE:
                    returnString = "available";
                    break;
                case ParameterNames.AVAILABLE_ONLY:
                    returnString = "availableOnly";
                    break;
                case ParameterNames.BACKING:
                    returnString = "backing";
                    break;
                case ParameterNames.BANKING_DATA_ROW:
                    returnString = "bankingDataRow";
                    break;
                case ParameterNames.BANKING_DATA_ROWS:
                    returnString = "bankingDataRows";
                    break;
                case ParameterNames.BANKING_POST_SINGLE_CHECK_PARAMETERS:
                    returnString = "bankingPostSingleCheckParameters";
                    break;
                // The cross-reference fragment is capitalised differently across cases. BACKXREF
                // and SUPPLIERXREF give "backXRef" and "supplierXRef" with a capital R, while
                // SAMPLEXREF gives "sampleXref" with a lower-case r. Code that builds or matches
                // these keys by pattern rather than by calling Name would miss one form.
                case ParameterNames.BACKXREF:
                    returnString = "backXRef";
                    break;
                case ParameterNames.BARCODE:
                    returnString = "barcode";
                    break;
                case ParameterNames.BASELINE_TYPE:
                    returnString = "baselineType";
                    break;
                case ParameterNames.BASELINE_PARAMETERS:
                    returnString = "baselineParameters";
                    break;
                case ParameterNames.BATCH_NOTE:
                    returnString = "batchNote";
                    break;
                case ParameterNames.BATCH_PARAMETERS:
                    returnString = "batchParameters";
                    break;
                case ParameterNames.BIDPRORANGEEDITLINES:
                    returnString = "bidProRangeEditLines";
                    break;
                case ParameterNames.BIDPRORANGEEDITESTIMATES:
                    returnString = "bidProRangeEditEstimates";
                    break;
                case ParameterNames.BILL_OF_LADING:
                    returnString = "billOfLading";
                    break;
                case ParameterNames.BILLED:
                    returnString = "billed";
                    break;
                case ParameterNames.BILLING_GROUP:
                    returnString = "billingGroup";
                    break;
                case ParameterNames.BILLING_GROUP_CREATE:
                    returnString = "billingGroupCreate";
                    break;
                case ParameterNames.BILLING_GROUP_SEQNUM:
                    returnString = "billingGroupSeqnum";
                    break;
                // This literal starts with a capital letter, "BundleTemplateCompositeType", unlike
                // the lower-case start of most results. Other members that return this form
                // include CACHE_UPDATE_TIME, ENDING_STATEMENT_BALANCE, LINE_HOURS, PERIOD1START to
                // PERIOD4START, the four STORE_QUEUE/STORE_*_ACCESS members, WORK_ORDER_NOTE and
                // WORK_TICKET_NOTE. Under case-sensitive string comparison, lower-casing the first
                // letter would make a different key.
                case ParameterNames.BUNDLE_TEMPLATE_COMPOSITE_TYPE:
                    returnString = "BundleTemplateCompositeType";
                    break;
                case ParameterNames.BUSINESS_ACCOUNT:
                    returnString = "businessAccount";
                    break;
                case ParameterNames.CACHE_UPDATE_TIME:
                    returnString = "CacheUpdateTime";
                    break;
                case ParameterNames.CARD_TOKEN:
                    returnString = "cardToken";
                    break;
                case ParameterNames.CATEGORY:
                    returnString = "category";
                    break;
                case ParameterNames.CHANGES:
                    returnString = "changes";
                    break;
                case ParameterNames.CHARGE_DATE:
                    returnString = "chargeDate";
                    break;
                case ParameterNames.CHARGE_PERCENT:
                    returnString = "chargePercent";
                    break;
                case ParameterNames.CHECKING_ACCOUNT:
                    returnString = "checkingAccount";
                    break;
                case ParameterNames.CHECKING_ACCOUNTS:
                    returnString = "checkingAccounts";
                    break;
                // CHECKING_ACCOUNT_NUMBER and CHECKING_ACCOUNT_NUM, next, map to different
                // strings, "checkingAccountNumber" and "checkingAccountNum". Choosing one member
                // in place of the other therefore yields a different key, even though the names
                // look close.
                case ParameterNames.CHECKING_ACCOUNT_NUMBER:
                    returnString = "checkingAccountNumber";
                    break;
                case ParameterNames.CHECKING_ACCOUNT_NUM:
                    returnString = "checkingAccountNum";
                    break;
                case ParameterNames.CHECK_NUM:
                    returnString = "checkNum";
                    break;
                case ParameterNames.CHECK_REGISTER_LOCK:
                    returnString = "checkRegisterLock";
                    break;
                case ParameterNames.CHECK_RUN_LOCK:
                    returnString = "checkRunLock";
                    break;
                case ParameterNames.CHECK_WRITING_PARAMETERS:
                    returnString = "checkWritingParameters";
                    break;
                case ParameterNames.CHECK_VOID_PARAMETERS:
                    returnString = "checkVoidParameters";
                    break;
                case ParameterNames.CHILD:
                    returnString = "child";
                    break;
                // The child lock members here are matched by PARENT_LOCK and PARENT_LOCK_INFO
                // further down, which give "parentLock" and "parentLockInfo". Each of the four has
                // its own case, so adding a further child or parent variant needs its own case
                // line too, or Name returns "".
                case ParameterNames.CHILD_LOCK:
                    returnString = "childLock";
                    break;
                case ParameterNames.CHILD_LOCK_INFO:
                    returnString = "childLockInfo";
                    break;
                case ParameterNames.CHILD_QUOTE:
                    returnString = "childQuote";
                    break;
                case ParameterNames.CITY:
                    returnString = "city";
                    break;
                case ParameterNames.CLAIMS_ONLY:
                    returnString = "claimsOnly";
                    break;
                case ParameterNames.COLOR:
                    returnString = "color";
                    break;
                case ParameterNames.COLOR_SEQNUM:
                    returnString = "colorSeqNum";
                    break;
                case ParameterNames.COLOR_SKU:
                    returnString = "colorSku";
                    break;
                case ParameterNames.COMBINE_LIKE_LINES:
                    returnString = "combineLikeLines";
                    break;
                case ParameterNames.COMBINE_STORES:
                    returnString = "combineStores";
                    break;
                case ParameterNames.COMMENT:
                    returnString = "comment";
                    break;
                case ParameterNames.COMPLETED:
                    returnString = "completed";
                    break;
                case ParameterNames.COMPOUND:
                    returnString = "compound";
                    break;
                case ParameterNames.CONFIG:
                    returnString = "config";
                    break;
                case ParameterNames.CONSOLIDATABLEINVENTORY:
                    returnString = "consolidatableInventory";
                    break;
                case ParameterNames.COUNTRY_OF_ORIGIN:
                    returnString = "countryOfOrigin";
                    break;
                // CREWNAME gives "crewname" in all lower case, with no capital for the second
                // word. Other members returning joined lower-case text include CSVOUTPUT,
                // FORCE_FULL_SYNC, REQUEST_URI, REQUEST_HOST, SEARCHBY, SITEUSER, UP_ID, FILE_NAME
                // and API_LOGIN. Their multi-word names give no capitals at all.
                case ParameterNames.CREWNAME:
                    returnString = "crewname";
                    break;
                case ParameterNames.CREWS:
                    returnString = "crews";
                    break;
                case ParameterNames.CSVOUTPUT:
                    returnString = "csvoutput";
                    break;
                case ParameterNames.CUSTOMER:
                    returnString = "customer";
                    break;
                case ParameterNames.CUSTOMER_SEQNUM:
                    returnString = "customerSeqNum";
                    break;
                case ParameterNames.CUSTOMER_TYPE:
                    returnString = "customerType";
                    break;
                case ParameterNames.CUT:
                    returnString = "cut";
                    break;
                case ParameterNames.DATA:
                    returnString = "data";
                    break;
                case ParameterNames.DATE:
                    returnString = "date";
                    break;
                // DATETIME has no underscore but returns "dateTime" with a capital T. DUEDATE,
                // further down, likewise returns "dueDate". The date members (DATE, DATE_FROM,
                // DATE_TO, DATE_RANGE, START_DATE, END_DATE and others) each map to a separate
                // key, and the switch does not relate them.
                case ParameterNames.DATETIME:
                    returnString = "dateTime";
                    break;
                case ParameterNames.DATE_FROM:
                    returnString = "dateFrom";
                    break;
                case ParameterNames.DATE_TO:
                    returnString = "dateTo";
                    break;
                case ParameterNames.DATE_RANGE:
                    returnString = "dateRange";
                    break;
                case ParameterNames.DATE_RECEIVED:
                    returnString = "dateReceived";
                    break;
                case ParameterNames.DAYS:
                    returnString = "days";
                    break;
                case ParameterNames.DEPARTMENTSEQNUM:
                    returnString = "departmentSeqnum";
                    break;
                // This is the one literal that begins and ends with two underscores,
                // "__defaultParameters__". Text that is matched against the result of Name for
                // this member has to include all four underscores, since the switch returns them
                // as part of the string.
                case ParameterNames.DEFAULT_PARAMETERS:
                    returnString = "__defaultParameters__";
                    break;
                case ParameterNames.DEPOT:
                    returnString = "depot";
                    break;
                case ParameterNames.DESCRIPTION:
                    returnString = "description";
                    break;
                case ParameterNames.DISCOUNTS_ONLY:
                    returnString = "discountsOnly";
                    break;
                case ParameterNames.DISCOUNT_REPORT:
                    returnString = "discountReport";
                    break;
                case ParameterNames.DOCUMENT_TYPE_ID:
                    returnString = "documentTypeId";
                    break;
                case ParameterNames.DOCUMENT_ID:
                    returnString = "documentId";
                    break;
                case ParameterNames.DOCUMENT_NUMBER:
                    returnString = "documentNumber";
                    break;
                case ParameterNames.DOING_EXPRESS:
                    returnString = "doingExpress";
                    break;
                case ParameterNames.DUEDATE:
                    returnString = "dueDate";
                    break;
                case ParameterNames.DYE_LOT:
                    returnString = "dyeLot";
                    break;
                // The three EC_*_ID members keep "EC" in capitals and start with it, giving
                // "ECColorId", "ECProductId" and "ECSizeId". The two EC832 members below give
                // "ec832ProdCost" and "ec832Find" in lower case. The same leading letters take two
                // different forms depending on the member.
                case ParameterNames.EC_COLOR_ID:
                    returnString = "ECColorId";
                    break;
                case ParameterNames.EC_PRODUCT_ID:
                    returnString = "ECProductId";
                    break;
                case ParameterNames.EC_SIZE_ID:
                    returnString = "ECSizeId";
                    break;
                case ParameterNames.EC832_PRODCOST:
                    returnString = "ec832ProdCost";
                    break;
                case ParameterNames.ENDING_STATEMENT_BALANCE:
                    returnString = "EndingStatementBalance";
                    break;
                case ParameterNames.EC832_FIND:
                    returnString = "ec832Find";
                    break;
                case ParameterNames.EXCLUDE_ATTACHMENTS:
                    returnString = "excludeAttachments";
                    break;
                case ParameterNames.EXCLUDED_IF_USED_IN_CHECKING:
                    returnString = "excludedIfUsedInChecking";
                    break;
                case ParameterNames.END_DATE:
                    returnString = "endDate";
                    break;
                case ParameterNames.ESTIMATE:
                    returnString = "estimate";
                    break;
                case ParameterNames.ESTIMATE_NUMBER:
                    returnString = "estimateNumber";
                    break;
                case ParameterNames.EXPORT_PARAMETERS:
                    returnString = "exportParameters";
                    break;
                case ParameterNames.EXPORTED:
                    returnString = "exported";
                    break;
                case ParameterNames.EXTENDED_DATA_FLAGS:
                    returnString = "extendedDataFlags";
                    break;
                case ParameterNames.EXTENDED_VIEW:
                    returnString = "extendedView";
                    break;
                case ParameterNames.FIBER:
                    returnString = "fiber";
                    break;
                // The returned text, "fiberManufacturer", is longer than the member name and
                // contains words the name does not spell out. GL_DATE ("generalLedgerDate"),
                // TRANS_DATE ("transactionDate") and LASTFOURCCDIGITS ("lastFourCreditCardDigits")
                // behave the same way. A conversion from the name alone could not produce these
                // strings.
                case ParameterNames.FIBERMANF:
                    returnString = "fiberManufacturer";
                    break;
                case ParameterNames.FILE_EXTENSION:
                    returnString = "fileExtension";
                    break;
                // FILE_NAME gives "filename" with no capital N. Its neighbours FILE_EXTENSION and
                // FILE_URL give "fileExtension" and "fileUrl". Code that guesses the key from the
                // other file members would be wrong for this one.
                case ParameterNames.FILE_NAME:
                    returnString = "filename";
                    break;
                case ParameterNames.FILE_URL:
                    returnString = "fileUrl";
                    break;
                // Plain FILTER gives "filter", and each FILTER_* member below gives "filter"
                // followed by its own capitalised suffix, such as "filterOrders" or
                // "filterProdCode". These are separate keys: returning "filter" for a specific
                // FILTER_* member would make it indistinguishable from this case.
                case ParameterNames.FILTER:
                    returnString = "filter";
                    break;
                case ParameterNames.FILTER_BANKING:
                    returnString = "filterBanking";
                    break;
                case ParameterNames.FILTER_BILLING_GROUP:
                    returnString = "filterBillingGroup";
                    break;
                case ParameterNames.FILTER_CITY:
                    returnString = "filterCity";
                    break;
                case ParameterNames.FILTER_CUSTOMERS:
                    returnString = "filterCustomers";
                    break;
                case ParameterNames.FILTER_DISPLAY:
                    returnString = "filterDisplay";
                    break;
                case ParameterNames.FILTER_INVENTORYFIND:
                    returnString = "filterInventoryFind";
                    break;
                case ParameterNames.FILTER_JOURNAL:
                    returnString = "filterJournal";
                    break;
                case ParameterNames.FILTER_LEADS:
                    returnString = "filterLeads";
                    break;
                case ParameterNames.FILTER_MANUFACTURER:
                    returnString = "filterManufacturer";
                    break;
                case ParameterNames.FILTER_ORDERS:
                    returnString = "filterOrders";
                    break;
                case ParameterNames.FILTER_PAYABLES:
                    returnString = "filterPayables";
                    break;
                case ParameterNames.FILTER_PRODCODE:
                    returnString = "filterProdCode";
                    break;
                case ParameterNames.FILTER_PRODLOG:
                    returnString = "filterProdLog";
                    break;
                case ParameterNames.FILTER_PROSPECTS:
                    returnString = "filterProspects";
                    break;
                case ParameterNames.FILTER_PROVIDER_RATE:
                    returnString = "filterProviderRate";
                    break;
                case ParameterNames.FILTER_QUOTES:
                    returnString = "filterQuotes";
                    break;
                case ParameterNames.FILTER_RECEIPTS:
                    returnString = "filterReceipts";
                    break;
                case ParameterNames.FILTER_SUPPLIERS:
                    returnString = "filterSuppliers";
                    break;
                case ParameterNames.FINANCE_CHARGE:
                    returnString = "financeCharge";
                    break;
                case ParameterNames.FIND:
                    returnString = "find";
                    break;
                // FOLLOWUP_CREW gives "followUpCrew", with a capital U that the joined FOLLOWUP in
                // the member name does not show. INCLUDE_UNASSIGNED_FOLLOWUP_CREW below uses the
                // same "FollowUp" spelling in "includeUnassignedFollowUpCrew".
                case ParameterNames.FOLLOWUP_CREW:
                    returnString = "followUpCrew";
                    break;
                case ParameterNames.FORCE_DELETE:
                    returnString = "forceDelete";
                    break;
                case ParameterNames.FORCE_FULL_SYNC:
                    returnString = "forcefullsync";
                    break;
                case ParameterNames.FORCE_LINE_TOTALS:
                    returnString = "forceLineTotals";
                    break;
                case ParameterNames.FULL_PONUMBER:
                    returnString = "fullPoNumber";
                    break;
                // GL_DATE returns "generalLedgerDate", while GL_LOCKED, right after, returns
                // "glLocked". The same prefix is written out in full in one key and kept short in
                // the other. Each case carries its own literal, so neither can be derived from the
                // other.
                case ParameterNames.GL_DATE:
                    returnString = "generalLedgerDate";
                    break;
                case ParameterNames.GL_LOCKED:
                    returnString = "glLocked";
                    break;
                case ParameterNames.HEADER_SEQNUM:
                    returnString = "headerSeqnum";
                    break;
                case ParameterNames.HINT:
                    returnString = "hint";
                    break;
                case ParameterNames.HISTORY_DATE_RANGE:
                    returnString = "historyDateRange";
                    break;
                case ParameterNames.HOURS:
                    returnString = "hours";
                    break;
                case ParameterNames.HOURS_REGULAR:
                    returnString = "hoursRegular";
                    break;
                case ParameterNames.HOURS_OVERTIME:
                    returnString = "hoursOvertime";
                    break;
                case ParameterNames.HOURS_DOUBLETIME:
                    returnString = "hoursDoubleTime";
                    break;
                // The identifier member returns the two-letter lower-case string "id". Many
                // members ending in _ID (APPOINTMENT_ID, JOB_ID, TASK_ID, TABLE_ID and others)
                // return camel-cased text ending in "Id". OPERATORID, though, gives "operatorID"
                // and UP_ID gives "upid".
                case ParameterNames.ID:
                    returnString = "id";
                    break;
                case ParameterNames.IMPORT_JOURNAL:
                    returnString = "importJournal";
                    break;
                // INCLUDE_ATTACHMENTS, EXCLUDE_ATTACHMENTS and LOAD_ATTACHMENTS map to three
                // unrelated strings, "includeAttachments", "excludeAttachments" and
                // "loadAttachments". The switch only names keys and does not tie the three
                // together in any way.
                case ParameterNames.INCLUDE_ATTACHMENTS:
                    returnString = "includeAttachments";
                    break;
                // INCLUDE_GEN_PO gives "includeGenPO" with both letters of the final fragment in
                // capitals. NONE_GENPO, further down, gives "noneGenPo" with only the P
                // capitalised. The two keys spell the shared fragment differently, and callers get
                // each exactly as written.
                case ParameterNames.INCLUDE_GEN_PO:
                    returnString = "includeGenPO";
                    break;
                case ParameterNames.INCLUDE_COMMENTS:
                    returnString = "includeComments";
                    break;
                case ParameterNames.INCLUDE_CUSTOMERS:
                    returnString = "includeCustomers";
                    break;
                case ParameterNames.INCLUDE_DECLINED:
                    returnString = "includeDeclined";
                    break;
                case ParameterNames.INCLUDEINVENTORYADJUSTMENTS:
                    returnString = "includeInventoryAdjustments";
                    break;
                case ParameterNames.INCLUDE_HISTORY:
                    returnString = "includeHistory";
                    break;
                case ParameterNames.INCLUDE_INACTIVE:
                    returnString = "includeInactive";
                    break;
                case ParameterNames.INCLUDE_LEADS:
                    returnString = "includeLeads";
                    break;
                case ParameterNames.INCLUDE_NOT_EXPORT_RELATED:
                    returnString = "includeNotExportRelated";
                    break;
                case ParameterNames.INCLUDE_PROSPECTS:
                    returnString = "includeProspects";
                    break;
                case ParameterNames.INCLUDE_PROSPECTS_LEADS:
                    returnString = "includeProspectsLeads";
                    break;
                case ParameterNames.INCLUDE_SUB_CODES:
                    returnString = "includeSubCodes";
                    break;
                case ParameterNames.INCLUDE_TEMP_LINES:
                    returnString = "includeTempLines";
                    break;
                case ParameterNames.INCLUDE_TOTALS:
                    returnString = "includeTotals";
                    break;
                // This member gives "includeUnassignedSecondary"; the last word of the member name
                // does not appear in the string. Its sibling INCLUDE_UNASSIGNED_FOLLOWUP_CREW
                // keeps it as "includeUnassignedFollowUpCrew". Lining the two literals up would
                // change the key for this member.
                case ParameterNames.INCLUDE_UNASSIGNED_SECONDARY_CREW:
                    returnString = "includeUnassignedSecondary";
                    break;
                case ParameterNames.INCLUDE_UNASSIGNED_FOLLOWUP_CREW:
                    returnString = "includeUnassignedFollowUpCrew";
                    break;
                case ParameterNames.INCLUDE_UNUSED:
                    returnString = "includeUnused";
                    break;
                case ParameterNames.INSTALLER_NOTES:
                    returnString = "installerNotes";
                    break;
                case ParameterNames.INTERNAL_USE:
                    returnString = "internalUse";
                    break;
                case ParameterNames.INTERVAL:
                    returnString = "interval";
                    break;
                case ParameterNames.INVENTORY:
                    returnString = "inventory";
                    break;
                case ParameterNames.INVENTORYTYPEFORFIND:
                    returnString = "inventoryTypeForFind";
                    break;
                // INV_NUM gives "inv_Num", which keeps an underscore between its two words and
                // capitalises the second. Apart from the underscores around
                // "__defaultParameters__", it is the only literal in the switch that contains an
                // underscore.
                case ParameterNames.INV_NUM:
                    returnString = "inv_Num";
                    break;
                case ParameterNames.INVOICE_NUMBER:
                    returnString = "invoiceNumber";
                    break;
                case ParameterNames.INVOICE_NUMBERS:
                    returnString = "invoiceNumbers";
                    break;
                case ParameterNames.INVOICE_SEQNUM:
                    returnString = "invoiceSeqNum";
                    break;
                case ParameterNames.INVOICE_VARIANCE:
                    returnString = "invoiceVariance";
                    break;
                case ParameterNames.IS_FORCED_CREDIT:
                    returnString = "isForcedCredit";
                    break;
                case ParameterNames.IS_PRIMARY:
                    returnString = "isPrimary";
                    break;
                case ParameterNames.IS_QUOTE:
                    returnString = "isQuote";
                    break;
                case ParameterNames.IS_SUPPLIER:
                    returnString = "isSupplier";
                    break;
                case ParameterNames.ITEM_NUMBER:
                    returnString = "itemNumber";
                    break;
                case ParameterNames.ITEMS_PER_PAGE:
                    returnString = "itemsPerPage";
                    break;
                case ParameterNames.JOB:
                    returnString = "job";
                    break;
                case ParameterNames.JOB_ALERT:
                    returnString = "jobAlert";
                    break;
                case ParameterNames.JOB_ID:
                    returnString = "jobId";
                    break;
                case ParameterNames.JOB_LINE_ID:
                    returnString = "jobLineId";
                    break;
                case ParameterNames.JOB_STATUS:
                    returnString = "jobStatus";
                    break;
                case ParameterNames.JOBCOST_DATE:
                    returnString = "jobCostDate";
                    break;
                case ParameterNames.JOBCOST_PARAMETERS:
                    returnString = "jobCostParameters";
                    break;
                case ParameterNames.JOURNAL_BATCH_ENTRIES:
                    returnString = "journalBatchEntries";
                    break;
                case ParameterNames.JOURNAL_DATE:
                    returnString = "journalDate";
                    break;
                case ParameterNames.JOURNAL_SESSION:
                    returnString = "journalSession";
                    break;
                case ParameterNames.LASTFOURCCDIGITS:
                    returnString = "lastFourCreditCardDigits";
                    break;
                case ParameterNames.LIGHTWEIGHT:
                    returnString = "lightweight";
                    break;
                case ParameterNames.LINE:
                    returnString = "line";
                    break;
                case ParameterNames.LINES:
                    returnString = "lines";
                    break;
                case ParameterNames.LINE_NUMBER:
                    returnString = "lineNumber";
                    break;
                // LINE_NUMBERS_TO_COPY and LINE_NUMBERS give separate keys, "lineNumbersToCopy"
                // and "lineNumbers". LINE_HOURS a few cases down gives Pascal-cased "LineHours".
                // The LINE_* members therefore do not share one casing rule.
                case ParameterNames.LINE_NUMBERS_TO_COPY:
                    returnString = "lineNumbersToCopy";
                    break;
                case ParameterNames.LINE_NUMBERS:
                    returnString = "lineNumbers";
                    break;
                case ParameterNames.LINE_HOURS:
                    returnString = "LineHours";
                    break;
                case ParameterNames.LOAD_ATTACHMENTS:
                    returnString = "loadAttachments";
                    break;
                case ParameterNames.LOAD_CAPACITIES:
                    returnString = "loadCapacities";
                    break;
                case ParameterNames.LOAD_CONTACTS:
                    returnString = "loadContacts";
                    break;
                case ParameterNames.LOAD_CREWS:
                    returnString = "loadCrews";
                    break;
                case ParameterNames.LOAD_DAYSOFF:
                    returnString = "loadDaysOff";
                    break;
                case ParameterNames.LOAD_NOTES:
                    returnString = "loadNotes";
                    break;
                case ParameterNames.LOCATION:
                    returnString = "location";
                    break;
                case ParameterNames.LOCK:
                    returnString = "lock";
                    break;
                case ParameterNames.LOCK_LIST:
                    returnString = "lockList";
                    break;
                case ParameterNames.LOCK_TYPE:
                    returnString = "lockType";
                    break;
                case ParameterNames.LOCK_INFO:
                    returnString = "lockInfo";
                    break;
                // The numbered lock members keep their digit at the end of the string, so
                // LOCK_INFO1 gives "lockInfo1" and LOCK_VALUE3 gives "lockValue3". Each number has
                // its own case, so a fourth value member would need a new case line, or Name would
                // return "" for it.
                case ParameterNames.LOCK_INFO1:
                    returnString = "lockInfo1";
                    break;
                case ParameterNames.LOCK_INFO2:
                    returnString = "lockInfo2";
                    break;
                case ParameterNames.LOCK_STRING:
                    returnString = "lockString";
                    break;
                case ParameterNames.LOCK_VALUE1:
                    returnString = "lockValue1";
                    break;
                case ParameterNames.LOCK_VALUE2:
                    returnString = "lockValue2";
                    break;
                case ParameterNames.LOCK_VALUE3:
                    returnString = "lockValue3";
                    break;
                case ParameterNames.MAIL:
                    returnString = "mail";
                    break;
                case ParameterNames.MANUFACTURER:
                    returnString = "manufacturer";
                    break;
                case ParameterNames.MATERIAL_TYPE:
                    returnString = "materialType";
                    break;
                case ParameterNames.MAX_QUERY_RECORDS:
                    returnString = "maxQueryRecords";
                    break;
                // MEMBERS_ONLY gives "memberOnly", singular. SAVED_TOKENS_ONLY likewise gives
                // "savedTokenOnly". CLAIMS_ONLY, DISCOUNTS_ONLY and AVAILABLE_ONLY keep their
                // plural or full form. A plural word in a member name is therefore no guide to the
                // returned key.
                case ParameterNames.MEMBERS_ONLY:
                    returnString = "memberOnly";
                    break;
                case ParameterNames.MERCHANT_ID:
                    returnString = "merchantId";
                    break;
                case ParameterNames.MERCHANT_USERNAME:
                    returnString = "merchantUsername";
                    break;
                case ParameterNames.MERCHANT_PASSWORD:
                    returnString = "merchantPassword";
                    break;
                case ParameterNames.MESSAGEID:
                    returnString = "messageId";
                    break;
                case ParameterNames.NAME:
                    returnString = "name";
                    break;
                case ParameterNames.NONE_GENPO:
                    returnString = "noneGenPo";
                    break;
                case ParameterNames.NOTE:
                    returnString = "note";
                    break;
                case ParameterNames.NOTIFICATIONSETUP:
                    returnString = "notificationSetUp";
                    break;
                case ParameterNames.NUMBER:
                    returnString = "number";
                    break;
                case ParameterNames.OFF_TIME:
                    returnString = "offTime";
                    break;
                // OPERATORID returns "operatorID" with a capital D after the capital I. Most other
                // identifier keys end in "Id". The exact casing of this literal is the only thing
                // that decides the key callers receive.
                case ParameterNames.OPERATORID:
                    returnString = "operatorID";
                    break;
                case ParameterNames.ORDER:
                    returnString = "order";
                    break;
                case ParameterNames.ORDER_HOLD_ACTION:
                    returnString = "orderHoldAction";
                    break;
                case ParameterNames.ORDER_LINE_STATUS:
                    returnString = "orderLineStatus";
                    break;
                case ParameterNames.ORDER_NUMBER:
                    returnString = "orderNumber";
                    break;
                case ParameterNames.ORDER_NUMBERS:
                    returnString = "orderNumbers";
                    break;
                case ParameterNames.ORDER_SEQNUM:
                    returnString = "orderSeqNum";
                    break;
                case ParameterNames.OVERAGE:
                    returnString = "overage";
                    break;
                case ParameterNames.OVERAGE_LINES:
                    returnString = "overageLines";
                    break;
                case ParameterNames.OVERWRITE:
                    returnString = "overwrite";
                    break;
                case ParameterNames.ORDER_TRACKING_TABLE:
                    returnString = "orderTrackingTable";
                    break;
                case ParameterNames.ORDER_TYPE:
                    returnString = "orderType";
                    break;
                case ParameterNames.PAGE:
                    returnString = "page";
                    break;
                case ParameterNames.PAGED:
                    returnString = "paged";
                    break;
                // The four PARAM members spell their number out as a word ("paramOne" to
                // "paramFour"). The PERIOD members further down keep a digit and a capital start
                // ("Period1Start"). These two numbered families use unrelated forms.
                case ParameterNames.PARAM_ONE:
                    returnString = "paramOne";
                    break;
                case ParameterNames.PARAM_TWO:
                    returnString = "paramTwo";
                    break;
                case ParameterNames.PARAM_THREE:
                    returnString = "paramThree";
                    break;
                case ParameterNames.PARAM_FOUR:
                    returnString = "paramFour";
                    break;
                case ParameterNames.PARENT_QUOTE:
                    returnString = "parentQuote";
                    break;
                case ParameterNames.PARENT:
                    returnString = "parent";
                    break;
                case ParameterNames.PARENT_LOCK:
                    returnString = "parentLock";
                    break;
                case ParameterNames.PARENT_LOCK_INFO:
                    returnString = "parentLockInfo";
                    break;
                case ParameterNames.PAYABLE:
                    returnString = "payable";
                    break;
                case ParameterNames.PAYABLEREPORTSFIND:
                    returnString = "payableReportsFind";
                    break;
                case ParameterNames.PAYABLES:
                    returnString = "payables";
                    break;
                case ParameterNames.PAYABLESEQNUM:
                    returnString = "payableSeqNum";
                    break;
                case ParameterNames.PAYABLESPLITAMOUNT:
                    returnString = "payableSplitAmount";
                    break;
                case ParameterNames.PAYMENT:
                    returnString = "payment";
                    break;
                // The four period-start members return Pascal-cased keys such as "Period1Start",
                // with a capital first letter. This matches the other capital-start literals
                // rather than the lower-case start used by most of this switch.
                case ParameterNames.PERIOD1START:
                    returnString = "Period1Start";
                    break;
                case ParameterNames.PERIOD2START:
                    returnString = "Period2Start";
                    break;
                case ParameterNames.PERIOD3START:
                    returnString = "Period3Start";
                    break;
                case ParameterNames.PERIOD4START:
                    returnString = "Period4Start";
                    break;
                // PC returns "pc". The switch only lower-cases it and adds nothing else.
                case ParameterNames.PC:
                    returnString = "pc";
                    break;
                case ParameterNames.PHONE:
                    returnString = "phone";
                    break;
                case ParameterNames.PICTURE_GROUP:
                    returnString = "pictureGroup";
                    break;
                case ParameterNames.PICTURE_GROUPS:
                    returnString = "pictureGroups";
                    break;
                case ParameterNames.PO_LINE:
                    returnString = "poLine";
                    break;
                case ParameterNames.PO_NUMBER:
                    returnString = "poNumber";
                    break;
                case ParameterNames.POSEQU:
                    returnString = "posequ";
                    break;
                case ParameterNames.PREAUTHORIZATION:
                    returnString = "preAuthorization";
                    break;
                case ParameterNames.PRICELIST_SEQNUM:
                    returnString = "priceListSeqNum";
                    break;
                case ParameterNames.PROD_COST:
                    returnString = "prodCost";
                    break;
                case ParameterNames.PRODUCT:
                    returnString = "product";
                    break;
                case ParameterNames.PR_CODE:
                    returnString = "prCode";
                    break;
                case ParameterNames.PRICES:
                    returnString = "prices";
                    break;
                case ParameterNames.PRICE_CALCULATION_PARAMETERS:
                    returnString = "priceCalculationParameters";
                    break;
                case ParameterNames.PRICE_RANGE_EDIT_PARAMETERS:
                    returnString = "priceRangeEditParameters";
                    break;
                case ParameterNames.PRICE_CALCULATION_RANGE_EDIT_QUERY_PARAMETERS:
                    returnString = "priceCalculationRangeEditQueryParameters";
                    break;
                case ParameterNames.PRICE_UPDATE_PARAMETERS:
                    returnString = "priceUpdateParameters";
                    break;
                case ParameterNames.PRODUCT_SEQNUMS:
                    returnString = "productSeqNums";
                    break;
                case ParameterNames.PRODUCT_SET:
                    returnString = "productSet";
                    break;
                case ParameterNames.PRINT_TAGS:
                    returnString = "printTags";
                    break;
                case ParameterNames.PRODUCTS:
                    returnString = "products";
                    break;
                case ParameterNames.PRODUCT_CODE:
                    returnString = "productCode";
                    break;
                case ParameterNames.PRODUCT_FIND:
                    returnString = "productFind";
                    break;
                case ParameterNames.PRODUCTFORCEMATCH:
                    returnString = "productForceMatch";
                    break;
                case ParameterNames.PRODUCT_TYPE:
                    returnString = "productType";
                    break;
                case ParameterNames.PROVIDER_RATES:
                    returnString = "providerRates";
                    break;
                case ParameterNames.PURCHASE_ORDER:
                    returnString = "purchaseOrder";
                    break;
                case ParameterNames.QUALITY:
                    returnString = "quality";
                    break;
                case ParameterNames.QUANTITY:
                    returnString = "quantity";
                    break;
                case ParameterNames.QUERY:
                    returnString = "query";
                    break;
                case ParameterNames.QUOTE:
                    returnString = "quote";
                    break;
                case ParameterNames.QUOTE_NUMBER:
                    returnString = "quoteNumber";
                    break;
                case ParameterNames.QUOTE_NUMBERS:
                    returnString = "quoteNumbers";
                    break;
                case ParameterNames.RANGE_EDIT:
                    returnString = "rangeEdit";
                    break;
                case ParameterNames.RATE:
                    returnString = "rate";
                    break;
                case ParameterNames.RECALCULATE_ONLY:
                    returnString = "recalculateOnly";
                    break;
                case ParameterNames.RECEIVING_PARAMETERS:
                    returnString = "receivingParameters";
                    break;
                case ParameterNames.RECORD_SEQNUM:
                    returnString = "recordSeqNum";
                    break;
                case ParameterNames.RECURAP:
                    returnString = "recurAP";
                    break;
                case ParameterNames.RECURRING:
                    returnString = "recurring";
                    break;
                case ParameterNames.REFRESH_LIST:
                    returnString = "refreshList";
                    break;
                case ParameterNames.REFUND_AMOUNT:
                    returnString = "refundAmount";
                    break;
                case ParameterNames.REFERRAL_PRICES:
                    returnString = "referralPrices";
                    break;
                case ParameterNames.RELATE_QUOTE_NUMBER:
                    returnString = "relateQuoteNumber";
                    break;
                case ParameterNames.RELATED_TABLE_ID:
                    returnString = "relatedTableId";
                    break;
                case ParameterNames.REMARK:
                    returnString = "remark";
                    break;
                case ParameterNames.REMARK_TYPE:
                    returnString = "remarkType";
                    break;
                case ParameterNames.REPORT_PARAMETERS:
                    returnString = "reportParameters";
                    break;
                case ParameterNames.REPORT_TYPE:
                    returnString = "reportType";
                    break;
                case ParameterNames.RESERVE:
                    returnString = "reserve";
                    break;
                // REQUEST_URI and REQUEST_HOST give "requesturi" and "requesthost" in all lower
                // case. The underscore in each member name produces no capital, unlike the many
                // camel-cased keys around them.
                case ParameterNames.REQUEST_URI:
                    returnString = "requesturi";
                    break;
                case ParameterNames.REQUEST_HOST:
                    returnString = "requesthost";
                    break;
                case ParameterNames.RETURN_DATE:
                    returnString = "returnDate";
                    break;
                case ParameterNames.RETURN_REFERENCE:
                    returnString = "returnReference";
                    break;
                case ParameterNames.RETURN_TYPE_REQUEST:
                    returnString = "returnTypeRequest";
                    break;
                case ParameterNames.REVERSAL_DATE:
                    returnString = "reversalDate";
                    break;
                case ParameterNames.ROLL_ITEM_NUMBER:
                    returnString = "rollItemNumber";
                    break;
                case ParameterNames.ROLL_NUMBER:
                    returnString = "rollNumber";
                    break;
                case ParameterNames.RUN_LOT:
                    returnString = "runLot";
                    break;
                case ParameterNames.SATISFY_PO:
                    returnString = "satisfyPo";
                    break;
                case ParameterNames.SALESMAN:
                    returnString = "salesman";
                    break;
                // SALESMAN, SALESMAN1, SALESMAN2 and SALESPERSON give four distinct keys.
                // SALESPERSON is camel-cased as "salesPerson", while the three SALESMAN members
                // stay lower case ("salesman", "salesman1", "salesman2").
                case ParameterNames.SALESMAN1:
                    returnString = "salesman1";
                    break;
                case ParameterNames.SALESMAN2:
                    returnString = "salesman2";
                    break;
                case ParameterNames.SALESPERSON:
                    returnString = "salesPerson";
                    break;
                case ParameterNames.SALESTAXLIABILITY:
                    returnString = "salesTaxLiability";
                    break;
                case ParameterNames.SAMPLETYPE:
                    returnString = "sampleType";
                    break;
                case ParameterNames.SAMPLEXREF:
                    returnString = "sampleXref";
                    break;
                case ParameterNames.SAVED_TOKENS_ONLY:
                    returnString = "savedTokenOnly";
                    break;
                case ParameterNames.SEAMSEALER:
                    returnString = "seamSealer";
                    break;
                // SEARCHBY gives "searchby" in lower case. SEARCHTERM and SEARCHVALUE, next, give
                // "searchTerm" and "searchValue" with a capital on the second word, even though
                // all three member names are written the same way, with no underscore.
                case ParameterNames.SEARCHBY:
                    returnString = "searchby";
                    break;
                case ParameterNames.SEARCHTERM:
                    returnString = "searchTerm";
                    break;
                case ParameterNames.SEARCHVALUE:
                    returnString = "searchValue";
                    break;
                case ParameterNames.SECONDARY_CREWS:
                    returnString = "secondaryCrews";
                    break;
                case ParameterNames.SERIAL_NUMBER:
                    returnString = "serialNumber";
                    break;
                case ParameterNames.SEQNUM:
                    returnString = "seqNum";
                    break;
                case ParameterNames.SEQNUMS:
                    returnString = "seqNums";
                    break;
                case ParameterNames.SERVICE:
                    returnString = "service";
                    break;
                // SHIPTO_SEQNUM gives "shipSeqNum", and SOLDTO_SEQNUM below gives "soldSeqNum".
                // The part of each member name between the first word and the underscore does not
                // appear in either string, so the key is shorter than the name suggests.
                case ParameterNames.SHIPTO_SEQNUM:
                    returnString = "shipSeqNum";
                    break;
                case ParameterNames.SHIPWEIGHTUOM:
                    returnString = "shipWeightUom";
                    break;
                case ParameterNames.SINGLELINE:
                    returnString = "singleLine";
                    break;
                case ParameterNames.SITEUSER:
                    returnString = "siteuser";
                    break;
                case ParameterNames.SMS_MESSAGE:
                    returnString = "smsMessage";
                    break;
                case ParameterNames.SMS_TYPE:
                    returnString = "smsType";
                    break;
                case ParameterNames.SOFTCLOSE:
                    returnString = "softClose";
                    break;
                case ParameterNames.SOLDTO_SEQNUM:
                    returnString = "soldSeqNum";
                    break;
                case ParameterNames.SORT:
                    returnString = "sort";
                    break;
                case ParameterNames.SOURCE_TYPE:
                    returnString = "sourceType";
                    break;
                case ParameterNames.SPECIES:
                    returnString = "species";
                    break;
                case ParameterNames.SPLIT_LENGTH:
                    returnString = "splitLength";
                    break;
                case ParameterNames.SPLIT_QUANTITY:
                    returnString = "splitQuantity";
                    break;
                case ParameterNames.START_DATE:
                    returnString = "startDate";
                    break;
                case ParameterNames.STATEMENT_DATE:
                    returnString = "statementDate";
                    break;
                case ParameterNames.STATE:
                    returnString = "state";
                    break;
                case ParameterNames.STORE:
                    returnString = "store";
                    break;
                case ParameterNames.STORES:
                    returnString = "stores";
                    break;
                case ParameterNames.STORE_CODE:
                    returnString = "storeCode";
                    break;
                // The four store queue and access members return Pascal-cased keys ("StoreQueue",
                // "StoreQueueAccess", "StoreCacheAccess", "StoreReplyAccess"). STORE, STORES,
                // STORE_CODE and STORE_SETUP around them start in lower case. The shared STORE
                // prefix does not fix the casing.
                case ParameterNames.STORE_QUEUE:
                    returnString = "StoreQueue";
                    break;
                case ParameterNames.STORE_QUEUE_ACCESS:
                    returnString = "StoreQueueAccess";
                    break;
                case ParameterNames.STORE_CACHE_ACCESS:
                    returnString = "StoreCacheAccess";
                    break;
                case ParameterNames.STORE_REPLY_ACCESS:
                    returnString = "StoreReplyAccess";
                    break;
                case ParameterNames.STORE_SETUP:
                    returnString = "storeSetup";
                    break;
                case ParameterNames.STYLE:
                    returnString = "style";
                    break;
                case ParameterNames.STYLE_TYPE:
                    returnString = "styleType";
                    break;
                case ParameterNames.SUBACCOUNTINVENTORY:
                    returnString = "subAccountInventory";
                    break;
                case ParameterNames.SUB_NUMBER:
                    returnString = "subNumber";
                    break;
                case ParameterNames.SUMMARY:
                    returnString = "summary";
                    break;
                case ParameterNames.SUPPLIER:
                    returnString = "supplier";
                    break;
                case ParameterNames.SUPPLIERXREF:
                    returnString = "supplierXRef";
                    break;
                case ParameterNames.SUPPRESS_INACTIVE:
                    returnString = "suppressInactive";
                    break;
                case ParameterNames.SYSREFNUM:
                    returnString = "sysRefNum";
                    break;
                // SUBTOTAL is one word in the member name but comes back as "subTotal" with a
                // capital T in both SUBTOTAL_BY_STATE and SUBTOTAL_BY_COUNTY. The word break
                // exists only in these literals.
                case ParameterNames.SUBTOTAL_BY_STATE:
                    returnString = "subTotalByState";
                    break;
                case ParameterNames.SUBTOTAL_BY_COUNTY:
                    returnString = "subTotalByCounty";
                    break;
                case ParameterNames.SYSTEM_SETUP:
                    returnString = "systemSetup";
                    break;
                case ParameterNames.TABLE:
                    returnString = "table";
                    break;
                case ParameterNames.TABLE_ID:
                    returnString = "tableId";
                    break;
                case ParameterNames.TAG_RECORD:
                    returnString = "tagRecord";
                    break;
                case ParameterNames.TASK:
                    returnString = "task";
                    break;
                case ParameterNames.TASK_ID:
                    returnString = "taskId";
                    break;
                case ParameterNames.TIME:
                    returnString = "time";
                    break;
                case ParameterNames.TRACK_ID:
                    returnString = "trackId";
                    break;
                case ParameterNames.TRACK_IDS:
                    returnString = "trackIds";
                    break;
                case ParameterNames.TRACK1_DESC:
                    returnString = "track1Desc";
                    break;
                case ParameterNames.TRACK2_DESC:
                    returnString = "track2Desc";
                    break;
                case ParameterNames.TRANS_DATE:
                    returnString = "transactionDate";
                    break;
                case ParameterNames.TYPE:
                    returnString = "type";
                    break;
                case ParameterNames.UNITOFMEASURE:
                    returnString = "unitOfMeasure";
                    break;
                case ParameterNames.UNIT_PRICE:
                    returnString = "unitPrice";
                    break;
                // This member name mixes cases (UOMThickness), unlike the all-capitals names
                // around it, yet it still maps to "uomThickness". UNITOFMEASURE gives
                // "unitOfMeasure", and SHIPWEIGHTUOM gives "shipWeightUom". The UOM letters are
                // therefore lower case or half capitalised depending on the member.
                case ParameterNames.UOMThickness:
                    returnString = "uomThickness";
                    break;
                // The camel-cased key "useMoeProductWithColors" capitalises five words, though
                // PRODUCTWITHCOLORS in the member name has no separators. As with other joined
                // names, the word breaks come only from the literal.
                case ParameterNames.USE_MOE_PRODUCTWITHCOLORS:
                    returnString = "useMoeProductWithColors";
                    break;
                // UP returns "up", and UP_ID, next, returns "upid" with no capital and no
                // separator. The second key is the two strings joined as lower-case text.
                case ParameterNames.UP:
                    returnString = "up";
                    break;
                case ParameterNames.UP_ID:
                    returnString = "upid";
                    break;
                case ParameterNames.URL:
                    returnString = "url";
                    break;
                case ParameterNames.USER:
                    returnString = "user";
                    break;
                case ParameterNames.USERNAME:
                    returnString = "username";
                    break;
                case ParameterNames.VALIDATE:
                    returnString = "validate";
                    break;
                case ParameterNames.VALUE:
                    returnString = "value";
                    break;
                case ParameterNames.VALUES:
                    returnString = "values";
                    break;
                case ParameterNames.WARRANTY:
                    returnString = "warranty";
                    break;
                // WHICH appears before VIEWING_RIGHTS, out of alphabetical order. Because case
                // labels are matched by value, this placement does not affect what either member
                // returns.
                case ParameterNames.WHICH:
                    returnString = "which";
                    break;
                case ParameterNames.VIEWING_RIGHTS:
                    returnString = "viewingRights";
                    break;
                case ParameterNames.WORK_ORDER_LINE_ID:
                    returnString = "workOrderLineId";
                    break;
                // WORK_ORDER_NOTE and WORK_TICKET_NOTE return Pascal-cased "WorkOrderNote" and
                // "WorkTicketNote". WORK_ORDER_LINE_ID just above and WORK_TIME below return
                // lower-case-start keys, so the WORK_* members use two casing forms.
                case ParameterNames.WORK_ORDER_NOTE:
                    returnString = "WorkOrderNote";
                    break;
                case ParameterNames.WORK_TICKET_NOTE:
                    returnString = "WorkTicketNote";
                    break;
                case ParameterNames.WORK_TIME:
                    returnString = "workTime";
                    break;
                case ParameterNames.XBCOE:
                    returnString = "xbcoe";
                    break;
                case ParameterNames.ZIP:
                    returnString = "zip";
                    break;
                // ZIP and ZIPCODE are separate members with separate keys, "zip" and "zipcode".
                // The second is all lower case. Using one member in place of the other yields a
                // different string.
                case ParameterNames.ZIPCODE:
                    returnString = "zipcode";
                    break;
            }

            // The method has this single exit: whatever the switch assigned, or the initial "" if
            // no case matched, is returned unchanged. A new ParameterNames member therefore needs
            // its own case above. Without one, Name returns "" for it, and the build gives no
            // error.
            return returnString;

        }
    }
}
