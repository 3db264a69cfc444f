using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Zenlavo.Model.Flags
{
    /// <summary>
    /// Setting codes for store and company options. Each member's number is its code. Values skip
    /// some numbers, such as 7, 12, 18, 19, 36, 105, 130 and 259, and 355 to 901, so check for a
    /// free number before adding one. Renumbering any existing member changes which setting it
    /// reads if the code is stored.
    /// </summary>
    public enum PosEqu
    {
        /// <summary>
        /// The only negative code, kept well apart from the real setting numbers so it cannot
        /// collide with them.
        /// </summary>
        DoNotCheckLicense = -999,

        /// <summary>
        /// Zero is the default for this enum, so an unset code reads as Zero rather than as a real
        /// setting.
        /// </summary>
        Zero = 0,
        /// <summary>
        /// The inline comment describes a true or false setting that applies to inventory lines.
        /// </summary>
        DefaultStoreOnly = 1,     // If True, use default store for inventory lines
        SeqNoByStore = 2,

        /// <summary>  
        /// do not auto generate Invoice numbers  
        ///  </summary>  
        /// <remarks>  
        ///NoToPrint  
        /// </remarks>  
        NoInvToPrint = 3,

        /// <summary>  
        /// name of program to print invoice  
        ///  </summary>  
        /// <remarks>  
        ///InvPrtOutput  
        /// </remarks>  
        InvPrtOutput = 4,

        /// <summary>  
        /// name of program to print pickup ticket  
        ///  </summary>  
        /// <remarks>  
        ///PickTktPrtOutput  
        /// </remarks>  
        PickTktPrtOutput = 5,

        /// <summary>
        /// Pairs with PickTktPrtOutput (5). The same output and "no print" pairing appears for
        /// receipts at 15 and 16.
        /// </summary>
        NoPickTktToPrint = 6,

        StoreOnlyInventory = 8,

        JobTypeDefault = 9,

        UsePriceLevel = 10,

        /// <summary>  
        /// If True, partial payment less allowed &gt;= to job cost amount  
        ///  </summary>  
        /// <remarks>  
        ///JobCostPartPay  
        /// </remarks>  
        JobCostPartPay = 11,

        /// <summary>  
        /// Restrict proposal show rooms' PC editing  
        ///  </summary>  
        /// <remarks>  
        ///RestrictEdit  
        /// </remarks>  
        RestrictEdit = 13,

        /// <summary> 
        /// Yes = always show rooms default sales, No = Do not ( Never )  if new customer, No if current customer
        ///  </summary>  
        /// <remarks>  
        ///DefaultSalesRep  
        /// </remarks>  
        DefaultSalesRep = 14,

        RecpPrtOutput = 15,

        NoRecpToPrt = 16,

        DefaultCustomer = 17,

        /// <summary>
        /// Codes 18 and 19 are not used, so the numbering jumps from 17 to 20.
        /// </summary>
        AllowDiscounts = 20,

        /// <summary>  
        /// Prompt to roll barcode count  
        ///  </summary>  
        /// <remarks>  
        ///RollBarCodeCount  
        /// </remarks>  
        RollBarCodeCount = 21,

        JobCostSheetOutput = 22,

        PriceItemDisplay = 23,
        AutoItemAssignByStore = 24,
        AllowUnrefLines = 25,
        SalesTaxByStore = 26,

        /// <summary>  
        /// If true, and a customer is on, do not accept another  
        ///  </summary>  
        /// <remarks>  
        ///AssignOnOrder  
        /// </remarks>  
        AssignOnOrder = 27,
        CreditCardVerify = 28,
        PrintCardOnInvoice = 29,

        PricesToShow = 30,

        InvoiceConfig = 31,

        RecpConfig = 32,

        PrintPickNotes = 33,

        ViewOtherStoreInv = 34,

        AssignOtherStoreInv = 35,

        /// <summary>
        /// Code 36 is not used. The prompt codes resume here at 37.
        /// </summary>
        MeasureDatePrompt = 37,

        PromDatePrompt = 38,

        /// <summary>  
        /// Do not allowreccur invoice  
        ///  </summary>  
        /// <remarks>  
        ///NoRecurInvoice  
        /// </remarks>  
        NoRecurInvoice = 39,

        /// <summary>  
        /// Bar code services and codes  
        ///  </summary>  
        /// <remarks>  
        ///BarCodeCodes - down for Returns Reasons  
        /// </remarks>  
        BarCodeCodes = 40,

        NoJobCostPrint = 41,

        PickTktPrtLength = 42,
        JobCostPrtLength = 43,

        InventoryStatus = 44,
        /// <summary>
        /// InventoryStatus and PricingStatus are adjacent codes, 44 and 45.
        /// </summary>
        PricingStatus = 45,
        PrintPickInst = 46,
        TelephoneFormat = 47,
        PrintDiscount = 48,

        /// <summary>  
        /// Member level 1 discount percentage used for products  
        ///  </summary>  
        /// <remarks>  
        ///PS_MemberLevel1Disc  
        /// </remarks>  
        PS_MemberLevel1Disc = 49,

        /// <summary>  
        /// Member level 2 discount percentage  
        ///  </summary>  
        /// <remarks>  
        ///PS_MemberLevel2Disc  
        /// </remarks>  
        PS_MemberLevel2Disc = 50,

        /// <summary>  
        /// Client level 1 discount percentage  
        ///  </summary>  
        /// <remarks>  
        ///PS_ClientLevel1Disc  
        /// </remarks>  
        PS_ClientLevel1Disc = 51,

        /// <summary>  
        /// Client level 2 discount percentage  
        ///  </summary>  
        /// <remarks>  
        ///PS_ClientLevel2Disc  
        /// </remarks>  
        PS_ClientLevel2Disc = 52,

        /// <summary>
        /// The PS_ settings from 49 to 56, and 65 and 73, form one group. The discount entries are
        /// described as percentages.
        /// </summary>
        PS_ReferMethod = 53,

        /// <summary>  
        /// Level 1 Discount Act Code  
        ///  </summary>  
        /// <remarks>  
        ///PS_Level1DiscProducts  
        /// </remarks>  
        PS_Level1DiscProducts = 54,

        /// <summary>  
        /// Refer balance $ product code  
        ///  </summary>  
        /// <remarks>  
        ///PS_RefProdCode  
        /// </remarks>  
        PS_RefProdCode = 55,

        /// <summary>  
        /// Refer pay cycle  
        ///  </summary>  
        /// <remarks>  
        ///PS_RefPayCycle  
        /// </remarks>  
        PS_RefPayCycle = 56,

        /// <summary>  
        /// Privilege Level 1 Stuff  
        ///  </summary>  
        /// <remarks>  
        ///PromptPriveLevel1  
        /// </remarks>  
        PromptPriveLevel1 = 57,
        /// <summary>
        /// Privilege prompt levels 1 to 6 use 57 to 62. Levels 7 to 12 continue much later at 169
        /// to 174, so the level number cannot be derived from the code by one offset.
        /// </summary>
        PromptPriveLevel2 = 58,
        PromptPriveLevel3 = 59,
        PromptPriveLevel4 = 60,
        PromptPriveLevel5 = 61,
        PromptPriveLevel6 = 62,
        AutoPopulateShipTo = 63,
        BilledNotShipped = 64,

        /// <summary>  
        /// CSN factor with quoted products  
        ///  </summary>  
        /// <remarks>  
        ///PS_RefOverride  
        /// </remarks>  
        PS_RefOverride = 65,
        TrackPriceChanges = 66,
        RequireAuthCode = 67,
        PSOneClickReferActCode = 68,
        PSOneClickReferReceiptFile = 69,
        NumberOfQuotesToPrint = 70,
        NumberOfClaimsToPrint = 71,

        InvoiceNamePrintOrder = 72,

        PS_RefTracing = 73,
        ToxicityNumberPrompt = 74,
        UserLabelPrompt = 75,
        RequireTaxID = 76,

        /// <summary>  
        /// Restrict showroom PC edit to designations  
        ///  </summary>  
        /// <remarks>  
        ///RestrictAreaEdit  
        /// </remarks>  
        RestrictAreaEdit = 77,

        MultRecpSeqStore = 78,
        ProductFormat = 79,
        UseItemProductsGroup = 80,

        /// <summary>  
        /// Next Deposit number  
        ///  </summary>  
        /// <remarks>  
        ///NextDepositNumber  
        /// </remarks>  
        NextDepositNumber = 81,

        /// <summary>  
        /// SoldTo criteria  
        ///  </summary>  
        /// <remarks>  
        ///SoldToCriteria  
        /// </remarks>  
        SoldToCriteria = 82,

        TelePrompts = 83,
        TeleExtNo = 84,
        StatusPassword = 85,
        ChangeLineLevel = 86,
        DelLineLevel = 87,
        /// <summary>
        /// BidPro codes split across two ranges: 88 to 90, then 131 to 134 with 129 for the user
        /// count. Code 130 is not used.
        /// </summary>
        BidProLicense = 88,
        BidPro1 = 89,
        BidPro2 = 90,
        StoreSpecificPricing = 91,
        OverrideJCPartPay = 92,
        EstDelDateAutoPost = 93,
        ChangeOrderMessage = 94,

        /// <summary>  
        /// Relationship Type, Works in Conjunction with TRSupplier  
        ///  </summary>  
        /// <remarks>  
        ///RelationshipType  
        /// </remarks>  
        RelationshipType = 95,
        /// <summary>
        /// Code 95 works together with TRSupplier at 104, as its own doc comment states.
        /// </summary>
        CustExportType = 96,

        /// <summary>  
        /// Roll Cutting Machine Type  
        ///  </summary>  
        /// <remarks>  
        ///RollCuttingMachine  
        /// </remarks>  
        RollCuttingMachine = 97,
        UsePartialBill = 98,
        PickTktCredChk = 99,
        SetOwnerDate = 100,

        /// <summary>  
        /// Product 1 Name  
        ///  </summary>  
        /// <remarks>  
        ///Products1  
        /// </remarks>  
        Products1 = 101,

        /// <summary>  
        /// Product 2 Name  
        ///  </summary>  
        /// <remarks>  
        ///Products2  
        /// </remarks>  
        Products2 = 102,

        /// <summary>  
        /// Product 3 Name  
        ///  </summary>  
        /// <remarks>  
        ///Products3  
        /// </remarks>  
        Products3 = 103,

        /// <summary>  
        /// Relationship Type Supplier  
        ///  </summary>  
        /// <remarks>  
        ///TRSupplier  
        /// </remarks>  
        TRSupplier = 104,

        /// <summary>
        /// Code 105 is not used between TRSupplier and PickTktOverride.
        /// </summary>
        PickTktOverride = 106,
        ProductDrivenOE = 107,
        ColorCrossoverOE = 108,
        ImportSvcLineNotes = 109,

        /// <summary>  
        /// AVERAGE COMMISSION ON PB  
        ///  </summary>  
        /// <remarks>  
        ///AvgCommOnPB  
        /// </remarks>  
        AvgCommOnPB = 110,
        NegWOLines = 111,
        SchedUserCount = 112,
        /// <summary>
        /// Many modules follow a pattern of a license code, a user count code and sometimes a
        /// sequence number code. Keep all of a module's codes together when reading its setup.
        /// </summary>
        SchedProLicense = 113,
        SchedPro1 = 114,
        SchedPro2 = 115,
        AutoAssignInv = 116,
        FloorCoRefRate = 117,
        ValidateZip = 118,
        ScanSoftwareBarCode = 119,
        StartWOTagged = 120,
        Tele2Format = 121,
        FHALabelPrompt = 122,
        PercentageBilling = 123,
        PercBill_InvPrCode = 124,
        PercBill_SvcPrCode = 125,
        EQU_SalesTaxPrompt = 126,
        EQU_MiscTaxPrompt = 127,
        MatUseStoreName = 128,
        BidProUserCount = 129,
        BidPro3 = 131,
        BidPro4 = 132,
        BidPro5 = 133,
        BidPro6 = 134,
        GLYearEndDate = 135,
        IHOENodeCount = 136,
        NHMSLicense = 137,
        NHMSUserCount = 138,
        DesignCenterCount = 139,
        RLicenseSeqNum = 140,
        Provider2HR = 141,
        Provider2HRActs = 142,
        AllowRollUnit = 143,
        CanadaCheque = 144,
        CGRollNumPrefix = 145,
        LastCGRollNum = 146,
        DefaultStore = 147,
        WindowsAuthentication = 148,
        LockLineTotal = 149,
        UseWorkerNumber = 150,
        AutoIncrementRollNumber = 151,
        MP_HD_MatchType = 152,
        MP_HD_Variance = 153,
        Provider2HRStore = 154,
        MP_HD_RejectVariance = 155,
        PostTaxID = 156,
        ReferMembersOnly = 157,
        PictureDirectory = 158,
        JobCostReferrals = 159,
        ShowRoomManagerSeqNum = 160,
        ShowRoomManagerLicense = 161,
        ShowRoomManagerCnt = 162,
        WA_PO_Status = 163,
        PayHistoryFix_EQU = 164,
        ParCommissionsTieTo = 165,
        Tag_850_PO = 166,
        LockSalesRep = 167,
        ContacOtherPrompt = 168,
        /// <summary>
        /// These continue the privilege prompt levels started at 57.
        /// </summary>
        PromptPriveLevel7 = 169,
        PromptPriveLevel8 = 170,
        PromptPriveLevel9 = 171,
        PromptPriveLevel10 = 172,
        PromptPriveLevel11 = 173,
        PromptPriveLevel12 = 174,
        /// <summary>
        /// This is the SeqNum, License and Cnt triple pattern, as also used by ShowRoomManager,
        /// GateWay and CCAImporter.
        /// </summary>
        PriceRightSeqNum = 175,
        PriceRightLicense = 176,
        PriceRightCnt = 177,
        GateWaySeqNum = 178,
        GateWayLicense = 179,
        GateWayCnt = 180,
        JournalDate = 181,
        GLDate = 182,
        GLInst = 183,
        ActCodeLength = 184,
        CertifiedPayroll = 185,
        RecurDatePrompt = 186,
        StartDatePrompt = 187,
        ExpDatePrompt = 188,
        OrgPDDatePrompt = 189,
        PBDatePrompt = 190,
        ProviderLoad = 191,
        PickTktSelLines = 192,
        EQU_VerifyShipToCity = 193,
        ShowPO_ECUpdates = 194,
        EC_UpdatePromiseDate = 195,
        CCAImporterSeqNum = 196,
        CCAImporterLicense = 197,
        CCAImporterCnt = 198,
        EditSoldToIfJC = 199,
        EC_Allow810Variance = 200,
        StartOfItemPC = 201,
        StartOfServicePC = 202,
        EC_CCGateway = 203,
        LockTaxStatus = 204,
        LockTaxStatusFromCustomer = 205,
        LockSalesRepFromCustomer = 206,
        OrderTypePrompt = 207,
        ServiceTypePrompt = 208,
        ContractTypePrompt = 209,
        /// <summary>
        /// The Req entries from 211 to 214 are separate codes from the prompt codes from 207 to 209
        /// for the same fields.
        /// </summary>
        ERRM = 210,
        AdSource_Req = 211,
        ContractType_Req = 212,
        OrderType_Req = 213,
        ServiceOffering_Req = 214,
        GSTIncluded = 215,
        DisableZENLAVOMail = 216,
        EC_Enable_ASN_Recv = 217,
        RequireEmail = 218,
        CutMachineModelType = 219,
        ImportCustomerType = 220,
        SendPONotesToAP = 221,
        ExtraCommTelePrompts = 222,
        CVCRequired = 223,
        EC_AssociatedProd = 224,
        CMUserCount = 225,
        CMLicense = 226,
        GenPOProducts = 227,
        EC_DisableColorCost = 228,
        EC_ColorCostHeaderDelete = 229,
        DoNotAutoUpdatePrices = 230,
        EC_NewInactives = 231,
        EC_ApplyCostAfterImport = 232,
        DisableRFMSSDFTXT = 233,
        EC_SentinError = 234,
        AllowEditJobType = 235,
        OverrideInventoryDate = 236,
        JobCostCredChk = 237,
        EC_DuplicateInvoice = 238,
        PM_CostToUse = 239,
        ExpPayCodes = 240,
        ExpPayVendor = 241,
        PT_UseAllPromoCost = 242,
        SetMultPayDefaultRecpReg = 243,
        PickTktComment = 244,
        UserReal1Prompt = 245,
        PriceUpdateMethod = 246,
        ProdInactiveDays = 247,
        QuoteInfoChange = 248,
        ClaimForName = 249,
        EC_Delay832 = 250,
        EC_DelayStartTime = 251,
        EC_DelayEndTime = 252,
        EC_DelayImportTag = 253,
        AllAPAbandon = 254,
        MaskCreditCard = 255,
        ProductImportParams = 256,
        EC_ECtoGWMatch = 257,
        ProductImportFilter = 258,
        /// <summary>
        /// Code 259 is not used.
        /// </summary>
        BalanceZeroCostLines = 260,
        ContractPricingLicense = 261,
        ContractPricingUserCount = 262,
        ZENLAVOConnectLicense = 263,
        ZENLAVOConnectUserCount = 264,
        /// <summary>
        /// The HR_ codes from 265 to 279 hold tax year, two state and account pairs, and ten
        /// percentage tax slots, each with its own code.
        /// </summary>
        HR_TaxYear = 265,
        HR_State_1 = 266,
        HR_State_Act_1 = 267,
        HR_State_2 = 268,
        HR_State_Act_2 = 269,
        /// <summary>
        /// The slot number and the code differ by 269. For example, HR_PercTax_1 is 270 and
        /// HR_PercTax_10 is 279.
        /// </summary>
        HR_PercTax_1 = 270,
        HR_PercTax_2 = 271,
        HR_PercTax_3 = 272,
        HR_PercTax_4 = 273,
        HR_PercTax_5 = 274,
        HR_PercTax_6 = 275,
        HR_PercTax_7 = 276,
        HR_PercTax_8 = 277,
        HR_PercTax_9 = 278,
        HR_PercTax_10 = 279,
        /// <summary>
        /// The first of the ten percentage tax rate lines (HR_PercTax_1); rate n + 1 is
        /// PercentageTaxRate1 + n.
        /// </summary>
        PercentageTaxRate1 = HR_PercTax_1,
        EC_MergeHeaderOnly = 280,
        UseReadOnly = 281,
        /// <summary>
        /// The GWC_ codes from 282 to 291 form one group.
        /// </summary>
        GWC_MaxGenerateMinutes = 282,
        GWC_ImportErrorLog = 283,
        GWC_UpdateCost = 284,
        GWC_AddSize = 285,
        GWC_CopyBuySell = 286,
        GWC_NoCostImport = 287,
        GWC_NewInActive = 288,
        GWC_Supplementary = 289,
        GWC_UpdateCollection = 290,
        GWC_UpdateFiber = 291,
        RequiredFieldBehavior = 292,
        EC_AutoUpdateSetupFiles = 293,
        Browse_UseUnderLines = 294,
        Browse_LineSpacing = 295,
        /// <summary>
        /// The CA_ codes from 296 to 299 form one group.
        /// </summary>
        CA_RecycleFeeCode = 296,
        CA_RecycleFeeStores = 297,
        CA_RecycleFeePerSQYD = 298,
        CA_RecycleFeeInitialCalc = 299,
        SalesProMobileLicense = 300,
        SalesProMobileUserCount = 301,
        PostivePayDesFolder = 302,
        PostivePayFTPURL = 303,
        PostivePayUserName = 304,
        PostivePayPsd = 305,
        /// <summary>
        /// Labels 306 to 308 pair with account codes 309 to 311 by position. Label1 goes with
        /// ActCode1, 3 numbers apart.
        /// </summary>
        ExtraCostingLabel1 = 306,
        ExtraCostingLabel2 = 307,
        ExtraCostingLabel3 = 308,
        ExtraCostingActCode1 = 309,
        ExtraCostingActCode2 = 310,
        ExtraCostingActCode3 = 311,
        CountryCode = 312,
        GracePeriodStartDate = 313,
        EC_DLWS_CN_User = 314,
        EC_UniversalMatClass = 315,
        TransferUnCostedRolls = 316,
        OpsConnectLicense = 317,
        OpsConnectUserCount = 318,
        BatchInvAllocationLicense = 319,
        BatchInvAllocationUserCount = 320,
        ProductImportExportLicense = 321,
        ProductImportExportUserCount = 322,
        CustomerImportExportLicense = 323,
        CustomerImportExportUserCount = 324,
        EC_ISCitrix = 325,
        NewZealandPayrollAccounts = 326,
        NewZealandESCT = 327,
        ItemConsolidationCosting = 328,
        LineComm_Quote = 329,
        AllowTransferUnCosted = 330,
        OverheadPercByLine = 331,
        MeasureMobileAPILicense = 332,
        MeasureMobileAPICount = 333,
        WebAPILicense = 334,
        WebAPICount = 335,
		PricingTaggingLicense = 336,
		PricingTaggingCount = 337,
        InventoryMoveLicense = 338,
        HeaSeqNumToLock = 339,
        EstSeqNumToLock = 340,
        PT_IgnoreBuilder_MinPriceCode = 341,
		InstallerTimeTrackerLicense = 342,
		InstallerTimeTrackerUserCount = 343,
		AllowSolratec = 344,
		KillBackupCheck = 345,
		JournalXFerFlag = 346,
		TimeClockLicense = 347,
		TimeClockUserCount = 348,
		BatchJobCostOn = 349,
		EnterpriseManagerLicense = 350,
		PreparePayrollLock = 351,
        CanadianEFTFileNumber = 352,
        ShowOldTaxCert = 353,
        Cabinet2020License = 354,

        /// <summary>
        /// The company and store text codes sit in a separate 900 block. A loop over the main range
        /// from 0 to 354 will not reach them.
        /// </summary>
        CompanyName = 902,
        StoreName = 911 ,
        StoreAddress1 = 912,
        StoreAddress2 = 913,
        StoreAddress3 = 914,
        StorePhone = 915 
    }
}
