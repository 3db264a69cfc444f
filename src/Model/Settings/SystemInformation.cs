/*
 * Collects installation facts into one object, and the constructor does all the work. It copies
 * values from Zenlavo.Database.DbLogon.SystemConfiguration, runs a series of scalar SQL queries
 * and probes files in ZENLAVODirectory. Optional modules are found in a few ways: copying a
 * license object's Active flag (and sometimes SeatCount and LicenseType), comparing a stored
 * parameter against "0" or a row count against zero, or testing whether an executable exists.
 * Custom tag flags come from reading .cfg files line by line. Some steps rely on earlier ones, so
 * reordering changes results: the file checks need ZENLAVODirectory, and HasSpecialPickingTicket
 * needs SpecialPickingTicketFilename to be queried first.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net.NetworkInformation;
using System.IO;

using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Settings;
using Zenlavo.Utility;

namespace Zenlavo.Model.Settings
{
    /// <summary>
    /// Read-only snapshot of the installation, gathered entirely in the constructor from DbLogon
    /// settings, database queries and files in the ZENLAVO directory. Building one runs several
    /// SQL queries and file checks, so it is not cheap to create.
    /// </summary>
    public class SystemInformation
    {
        /// <summary>
        /// Any exception from a query or a file read leaves the constructor, so no partly filled
        /// instance is ever returned to the caller.
        /// </summary>
        public SystemInformation()
        {
            //--START Directory and UserName from DbLogon
            ZENLAVODirectory = Zenlavo.Database.DbLogon.ZenlavoDir;
            // Set first because the file checks below build their paths from ZENLAVODirectory.
            Username = Zenlavo.Database.DbLogon.Username;
            //--END

            //--START Common
            Country = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.CountryCode.CountryName();
            // Units holds the ToZenlavoString text of the RollGoodUnits setting, not the setting
            // itself.
            Units = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.RollGoodUnits.ToZenlavoString();
            IsEnglishDate = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.UseEnglishDates;

            //Determine buy group membership
            IsBuyingGroup = false;
            // These defaults come before the switch, so a DoNotUse site that passes none of the
            // later checks ends with IsBuyingGroup false and an empty description.
            BuyingGroupDescription = "";
            // The setting is read once into solraTec, so the switch and the later DoNotUse test
            // both see the same value.
            var solraTec = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.UseSolraTec;
            // Any SolraTec setting other than DoNotUse marks the site as a buying group and fixes
            // the description, and the block below is then skipped.
            switch (solraTec)
            {
                // DoNotUse leaves IsBuyingGroup false here, but the site can still become a buying
                // group through the checks after the switch.
                case SolraTec.DoNotUse:
                    UserSolraTecStatus = "Not a SolraTec User";
                    break;
                case SolraTec.Standard:
                    UserSolraTecStatus = "SolraTec Standard - Product Code Discounts";
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "SolraTec User";
                    break;
                // Plus differs from Standard only in the status text; both set the same buying
                // group description.
                case SolraTec.Plus:
                    UserSolraTecStatus = "SolraTec Plus - Customer Level Discounts";
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "SolraTec User";
                    break;
            }

            //This stuff is only a buying group if SolraTec is not set or not available
            if (solraTec == SolraTec.DoNotUse)
            {
                // The four checks that follow run in sequence with no else, so when several match,
                // the last one decides BuyingGroupDescription. For example, FloorCoAvailable and
                // ZenlavoReferral both true leave "ZENLAVO Referral User".
                if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.FloorCoAvailable)
                {
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "FloorCo User";
                }

                if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.FloorClubAvailable)
                {
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "Floor Club User";
                }

                // This membership comes only from rugdeco2.exe being present in ZENLAVODirectory,
                // not from any setting.
                var hasRugDecorEXE = File.Exists(ZENLAVODirectory + @"\rugdeco2.exe");
                if (hasRugDecorEXE)
                {
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "Rug Decor User";
                }

                if (Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.ZenlavoReferral)
                {
                    IsBuyingGroup = true;
                    BuyingGroupDescription = "ZENLAVO Referral User";
                }
            }
            //--END

            //--START Inventory
            LastCGRollNumber = Zenlavo.Database.DbLogon.SystemConfiguration.InventorySettings.NextCGRollNumber();
            //--END

            //--START Accounting
            LastJournalCloseDate = Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.JournalDate;
            LastGLCloseDate = Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.GeneralLedgerDate;
            // AccountCodeLength is copied as stored, with no range check here.
            AccountCodeLength = Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.AccountCodeLength;
            //--END

            //--START Customer
            ZENLAVOCustomerNumber = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.CustomerNumber;
            //--END

            //--START Order Entry
            IsStoreByNumber = Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.StoreByNumber;
            // IsStoreSpecificProducts is read from the StoreSpecificPricing product setting,
            // although it is grouped with the order entry values.
            IsStoreSpecificProducts = Zenlavo.Database.DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing; 
            IsERRM = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.ERRM;
            IsIntegrateInventory = Zenlavo.Database.DbLogon.SystemConfiguration.InventorySettings.IntegrateInventory;
            IsPOIntegration = Zenlavo.Database.DbLogon.SystemConfiguration.InventorySettings.IntegratePO;
            AllowAbandoningPayables = Zenlavo.Database.DbLogon.SystemConfiguration.AccountingSettings.AllowAbandoningPayables;
            IsIntegrateProviderEarnings = Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.IntegrateProviderEarnings;
            //--END

            //--START Store Properties
            StoreName = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.LicenseCompanyName;
            StoreAddress1 = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.Address1;
            StoreAddress2 = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.Address2;
            // StoreAddress3 takes the combined CityStateZip value and StoreTelephone the combined
            // PhoneFax value; neither is split into parts here.
            StoreAddress3 = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.CityStateZip;
            StoreTelephone = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.PhoneFax;
            //--END

            //--START ZENLAVO license & General License
            //Users
            //Count instances (user per computers currently logged in) since last save of ##UC_ZENLAVO_*
            var databaseName = Zenlavo.Database.DbLogon.Database;
            // In SQL LIKE an underscore matches any single character, so each one in the database
            // name is wrapped as [_] to match only a literal underscore. For example, Shop_A
            // becomes Shop[_]A and no longer also matches ShopXA.
            databaseName = databaseName.Replace("_", "[_]");
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // Counts user tables in tempdb whose names fit the pattern. In SQL Server, tables
                // named with ## are global temporary tables visible to every session, so tables
                // created by other connections are counted too. The database name arrives as a
                // parameter and is joined into the pattern on the server.
                sqlCommand.CommandText = "Select Count(Name) From tempdb.dbo.Sysobjects Where Type = 'U' AND Name Like '##UC[_]ZENLAVO[_]%[_]' + @databaseName + '[_]@@%'";
                sqlCommand.Parameters.AddWithValue("@databaseName", databaseName);
                // COUNT yields an int, so the unboxing cast matches the scalar's type.
                CurrentUsers = (int)sqlCommand.ExecuteScalar();
                // After this check CurrentUsers is never below 1.
                if (CurrentUsers == 0)
                {
                    //The current queries for connnected users only seems to show one computer in mixed environments (ZENLAVO5 Scheduling).  So if that is the case, set to 1
                    //Why one, just currently set on this computer, however, it is an active user
                    CurrentUsers = 1;
                }
            }
            
            // Without an OrderEntry license object, ZENLAVOLicenseType, ZENLAVOLicenseStatus and
            // AllowedUsers keep their defaults of null, null and 0.
            var combinedLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.OrderEntry;
            if (combinedLicense != null)
            {
                var licenseType = combinedLicense.LicenseType;
                ZENLAVOLicenseType = licenseType.ToString();
                if (combinedLicense.Active)
                {
                    ZENLAVOLicenseStatus = "ACTIVE LICENSE";
                }
                else
                {
                    ZENLAVOLicenseStatus = "INACTIVE LICENSE";
                }
                // AllowedUsers takes the seat count whether the license is active or not.
                AllowedUsers = combinedLicense.SeatCount;
            }
            // CompanyName comes from MenuReportsCompanyName, a different setting from the
            // LicenseCompanyName used for StoreName.
            CompanyName = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.MenuReportsCompanyName;

            //StoreCodes
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // Only stores whose InActive column is 0 are counted.
                sqlCommand.CommandText = "Select COUNT(*) From dbo.[Store] Where InActive = 0";
                StoreCodes = (int) sqlCommand.ExecuteScalar();
            }

            //BidPro
            var bidProLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.BidPro;
            // The BidPro, ProjectManager and SchedulePro blocks share one shape. An inactive
            // license still supplies its seat count and type, and a null license gives false, 0
            // and null.
            if (bidProLicense != null)
            {
                HasBidPro = bidProLicense.Active;
                BidProUserCount = bidProLicense.SeatCount;
                var licenseType = bidProLicense.LicenseType;
                BidProLicenseType = licenseType.ToString();
            }
            else
            {
                HasBidPro = false;
                BidProUserCount = 0;
                BidProLicenseType = null;
            }

            //ProjectManager
            var projectManagerLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.CMM;
            // The ProjectManager values come from the license entry named CMM.
            if (projectManagerLicense != null)
            {
                HasProjectManager = projectManagerLicense.Active;
                ProjectManagerUserCount = projectManagerLicense.SeatCount;
                var licenseType = projectManagerLicense.LicenseType;
                ProjectManagerLicenseType = licenseType.ToString();
            }
            else
            {
                HasProjectManager = false;
                ProjectManagerUserCount = 0;
                ProjectManagerLicenseType = null;
            }

            //SchedulePro
            var scheduleProLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.SchedulePro;
            if (scheduleProLicense != null)
            {
                HasSchedulePro = scheduleProLicense.Active;
                ScheduleProUserCount = scheduleProLicense.SeatCount;
                var licenseType = scheduleProLicense.LicenseType;
                ScheduleProLicenseType = licenseType.ToString();
            }
            else
            {
                HasSchedulePro = false;
                ScheduleProUserCount = 0;
                ScheduleProLicenseType = null;
            }

            //NHMS
            var nhmsLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.NHMS;
            // NHMS records no license type, only the active flag and the seat count.
            if (nhmsLicense != null)
            {
                HasNHMS = nhmsLicense.Active;
                NHMSUserCount = nhmsLicense.SeatCount;
            }
            else
            {
                HasNHMS = false;
                NHMSUserCount = 0;
            }

            //Batch Inventory Allocation
            HasBatchInventoryAllocation = false;
            // The false preset before the lookup means a null license leaves the flag false. The
            // same preset-then-override pattern repeats for the remaining license flags below.
            var bchLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.BatchInventoryAllocation;
            if (bchLicense != null)
            {
                HasBatchInventoryAllocation = bchLicense.Active;
            }

            //JobCosting
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // One command object serves three queries in turn and only CommandText changes
                // between them, which works because none of the three adds parameters.
                sqlCommand.CommandText = "Select ParameterValue from UserPrivateSetting where ConfigStore = 'BCOE' and ParameterType = 'Authorization' and Parameter = 'BatchJobCostOn'";
                var val = (string)sqlCommand.ExecuteScalar();
                // Any value other than exactly "0" turns the feature on, including a missing row,
                // for which ExecuteScalar returns null. For example, "1" and "Y" both give true.
                if (val != "0")
                {
                    HasBatchJobCosting = true;
                }
                else
                {
                    HasBatchJobCosting = false;
                }

                //Business Insights
                sqlCommand.CommandText = "Select Count(Table_Catalog) from Information_Schema.Tables where Table_Schema = 'RFMSCONNECT' And Table_Name = 'Agent'";
                // Business Insights is detected by an Agent table existing in the schema named in
                // the query, not by a license.
                var val2 = (int)sqlCommand.ExecuteScalar();
                if (val2 > 0)
                {
                    HasBusinessInsights = true;;
                }
                else
                {
                    HasBusinessInsights = false;
                }

                //Gateway
                sqlCommand.CommandText = "Select Count(*) From ProdAdd with (NoLock) where EntryType = 6";
                // Gateway is on when at least one ProdAdd row has EntryType 6. The NoLock hint
                // reads without waiting on locks, so the count can include rows that are not yet
                // committed.
                var val3 = (int)sqlCommand.ExecuteScalar();
                if (val3 > 0)
                {
                    HasGateway = true;
                }
                else
                {
                    HasGateway = false;
                }
            }

            //Crossover
            HasColorCrossover = Zenlavo.Database.DbLogon.SystemConfiguration.OrderEntry.ColorCrossOver;

            //Contract Pricing
            HasContractPricing = false;
            var contractPricingLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.ContractPricing;
            if (contractPricingLicense != null)
            {
                HasContractPricing = contractPricingLicense.Active;
            }

            //Customer Export Import
            HasCustomerImportExport = false;
            // Customer Export Import, Enterprise Manager, Product Import Export, Pricing & Tagging
            // and Direct Deposit are detected only by their executables being in the ZENLAVO
            // directory.
            var hasCustomerExportImportEXE = File.Exists(ZENLAVODirectory + @"\Customer Export Import.exe");
            if (hasCustomerExportImportEXE)
            {
                HasCustomerImportExport = true;
            }

            //Enterprise Manager
            HasEnterpriseManager = false;
            var hasEnterpriseEXE = File.Exists(ZENLAVODirectory + @"\ZENLAVOEnterprise.exe");
            if (hasEnterpriseEXE)
            {
                HasEnterpriseManager = true;
            }

            //Stock Move
            HasInventoryMove = false;
            // Stock move uses the InventoryMove license entry; only its Active flag is kept.
            var inventoryMoveLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.InventoryMove;
            if (inventoryMoveLicense != null)
            {
                HasInventoryMove = inventoryMoveLicense.Active;
            }

            //Product Import Export
            HasProductImportExport = false;
            var hasProductImportEXE = File.Exists(ZENLAVODirectory + @"\Import Products.exe");
            var hasProductEXportEXE = File.Exists(ZENLAVODirectory + @"\Export Products.exe");
            // Either executable on its own is enough to set HasProductImportExport.
            if (hasProductImportEXE || hasProductEXportEXE)
            {
                HasProductImportExport = true;
            }

            //Pricing & Tagging
            HasPricingAndTagging = false;
            var pricingTaggingEXE = File.Exists(ZENLAVODirectory + @"\CCA_Pricing_Tagging.exe");
            if (pricingTaggingEXE)
            {
                HasPricingAndTagging = true;
            }

            //2020 Integration
            Has2020Integration = false;
            var C20License = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.Cabinet2020;
            if (C20License != null)
            {
                Has2020Integration = C20License.Active;
            }

            //SalesPro Mobile
            HasSalesProMobile = false;
            // SalesPro Mobile is the only mobile license here that keeps a seat count;
            // InstallerPro Mobile and the connect and Web API licenses below contribute only their
            // Active flag.
            SalesProMobileUserCount = 0;
            var salesProMobileLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.SalesProMobile;
            if (salesProMobileLicense != null)
            {
                HasSalesProMobile = salesProMobileLicense.Active;
                SalesProMobileUserCount = salesProMobileLicense.SeatCount;
            }

            //InstallerPro Mobile
            HasInstallerProMobile = false;
            var installerProMobileLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.InstallerProMobile;
            if (installerProMobileLicense != null)
            {
                HasInstallerProMobile = installerProMobileLicense.Active;
            }

            //Measure Mobile
            HasMeasureMobile = false;
            var measureMobileLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.MeasureMobileApi;
            if (measureMobileLicense != null)
            {
                HasMeasureMobile = measureMobileLicense.Active;
            }

            //OPS Connect
            HasOPSConnect = false;
            var opsConnectlicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.OpsConnect;
            if (opsConnectlicense != null)
            {
                HasOPSConnect = opsConnectlicense.Active;
            }

            //Property Connect
            HasProperyConnect = false;
            var propertyConnectLicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.PropertyConnect;
            if (propertyConnectLicense != null)
            {
                HasProperyConnect = propertyConnectLicense.Active;
            }

            //Web API
            HasWebAPI = false;
            var webAPILicense = Zenlavo.Database.DbLogon.SystemConfiguration.LicenseSettings.WebApi;
            if (webAPILicense != null)
            {
                HasWebAPI = webAPILicense.Active;
            }
            //--END

            //--START Utilities
            //Direct Deposit
            var hasDirectDepositEXE = File.Exists(ZENLAVODirectory + @"\dd.exe");
            // HasDirectDeposit is assigned in both branches, so unlike the other file checks it
            // has no preset before the test.
            if (hasDirectDepositEXE)
            {
                HasDirectDeposit = true;
            }
            else
            {
                HasDirectDeposit = false;
            }
            //--END

            //--START Other

            //E-Commerce
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                // HasECommerce is true when at least one EComm row has Active = 1.
                sqlCommand.CommandText = "Select Count(*) From EComm Where Active = 1";
                var val = (int) sqlCommand.ExecuteScalar();
                if (val > 0)
                {
                    HasECommerce = true;
                }
                else
                {
                    HasECommerce = false;
                }
            }

            //HyperPay
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select ParameterValue from UserPrivateSetting where ConfigStore = 'AP' and ParameterType = 'Authorization' and Parameter = 'HyperPayOn'";
                var val = (string) sqlCommand.ExecuteScalar();
                // As with BatchJobCostOn, any value other than exactly "0" enables HyperPay, so
                // the setting must hold "0" to read as off.
                if (val != "0")
                {
                    HasHyperPay = true;
                }
                else
                {
                    HasHyperPay = false;
                }
            }

            //Special Picking Ticket
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select ParameterValue from UserPrivateSetting where ConfigStore = 'BCOE' and ParameterType = 'Order Entry' and Parameter = 'Special Pick Tkt'";
                // The raw ParameterValue is kept as the file name. With no matching row it is
                // null, which HasSpecialPickingTicket later reads as no special ticket.
                SpecialPickingTicketFilename = (string) sqlCommand.ExecuteScalar();
            }

            //PIE
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                sqlCommand.CommandText = "Select ParameterValue from UserPrivateSetting where ConfigStore = 'PRODUCTS' and ParameterType = 'Configuration' and Parameter = 'PIE'";
                var val = (string) sqlCommand.ExecuteScalar();
                // PIE follows the same rule: only exactly "0" reads as off.
                if (val != "0")
                {
                    HasPIE = true;
                }
                else
                {
                    HasPIE = false;
                }
            }

            //Inventory Custom Item Tag
            HasCustomItemInventoryTag = false;
            var itemCFGEXE = ZENLAVODirectory + @"\item.cfg";
            if (File.Exists(itemCFGEXE))
            {
                // The whole file is read into memory and each line is judged on its own.
                var lines = File.ReadAllLines(ZENLAVODirectory + @"\item.cfg");
                foreach (var aLine in lines)
                {
                    // Blank lines and lines without a comma are skipped, so only comma-separated
                    // entries are considered.
                    if (!string.IsNullOrWhiteSpace(aLine) && aLine.Contains(','))
                    {
                        var cells = aLine.Split(',');
                        // The first cell loses its first and last characters and is uppercased
                        // before the lookup. For example, in the line "zebraitm.exe",1 the cell
                        // "zebraitm.exe" trims to zebraitm.exe and becomes ZEBRAITM.EXE, which is
                        // one of the listed names and leaves the flag alone. Any entry naming a
                        // program outside the list sets the flag, and no later line clears it.
                        if (!cells[0].Substring(1, cells[0].Length - 2).ToUpper().Inlist("ITEMTAG.EXE", "LANDITEM.EXE", "ELEGANT.EXE", "ENITMTAG.EXE", "ENITMPP.EXE", "ZEBRAITM.EXE", "ENHANCEDITEMTAG.EXE", "ENHANCEDITEMTAG_LTRHD.EXE"))
                        {
                            HasCustomItemInventoryTag = true;
                        }
                    }
                }
            }

            //Inventory Custom Roll Tag
            HasCustomRollInventoryTag = false;
            var rollCFGEXE = ZENLAVODirectory + @"\roll.cfg";
            if (File.Exists(rollCFGEXE))
            {
                var lines = File.ReadAllLines(ZENLAVODirectory + @"\roll.cfg");
                foreach (var aLine in lines)
                {
                    if (!string.IsNullOrWhiteSpace(aLine) && aLine.Contains(','))
                    {
                        var cells = aLine.Split(',');
                        // Roll tags use the same parsing as item.cfg, checked against the roll tag
                        // program names; one entry outside the list is enough to set
                        // HasCustomRollInventoryTag.
                        if (!cells[0].Substring(1, cells[0].Length - 2).ToUpper().Inlist("ROLLTAG.EXE", "PORTTAG.EXE", "LANDTAG.EXE", "ZEBRAROL.EXE", "COREROLLTAG.EXE"))
                        {
                            HasCustomRollInventoryTag = true;
                        }
                    }
                }
            }

            //PO Custom Tag
            HasCustomPurchaseOrderTag = false;
            var poCFGEXE = ZENLAVODirectory + @"\po.cfg";
            if (File.Exists(poCFGEXE))
            {
                var lines = File.ReadAllLines(ZENLAVODirectory + @"\po.cfg");
                foreach (var aLine in lines)
                {
                    if (!string.IsNullOrWhiteSpace(aLine) && aLine.Contains(','))
                    {
                        var cells = aLine.Split(',');
                        // Purchase order tags use the same parsing, checked against the purchase
                        // order print program names.
                        if (!cells[0].Substring(1, cells[0].Length - 2).ToUpper().Inlist("PO_PRINT.EXE", "BIGPO1.EXE", "PO_COND.EXE", "PO_LIST.EXE", "PO_LONG.EXE"))
                        {
                            HasCustomPurchaseOrderTag = true;
                        }
                    }
                }
            }

            //Product Custom Tag
            HasCustomProductTag = false;
            var pTagCFGEXE = ZENLAVODirectory + @"\ptag.cfg";
            if (File.Exists(pTagCFGEXE))
            {
                var lines = File.ReadAllLines(ZENLAVODirectory + @"\ptag.cfg");
                foreach (var aLine in lines)
                {
                    if (!string.IsNullOrWhiteSpace(aLine) && aLine.Contains(','))
                    {
                        var cells = aLine.Split(',');
                        // ptag.cfg has a single standard program, so a plain inequality stands in
                        // place of the Inlist call. Any entry naming a different program sets
                        // HasCustomProductTag.
                        if (cells[0].Substring(1, cells[0].Length - 2).ToUpper() != "RFMSTAGS.EXE")
                        {
                            HasCustomProductTag = true;
                        }
                    }
                }
            }

            //Has specialized pick tickets
            HasSpecialPickingTicket = !string.IsNullOrEmpty(SpecialPickingTicketFilename);

            //Attachment Directory
            AttachmentDirectory = Zenlavo.Database.DbLogon.SystemConfiguration.CommonSettings.AttachmentDirectory;
            //--END

            //--START Electronic Commerce Parameters
            //EDI Directory
            EDIDirectory = Zenlavo.Database.DbLogon.SystemConfiguration.ECSettings.EdiDirectory;
            //--END

            //--START Version Information
            using (var sqlCommand = Zenlavo.Database.DbLogon.SqlCommand)
            {
                //Database Revision
                sqlCommand.CommandText = "Select Top 1 ID From dbchanges Order By ID Desc";
                // DatabaseRevision is the highest ID in dbchanges, found by ordering descending
                // and keeping the top row.
                DatabaseRevision = (int) sqlCommand.ExecuteScalar();
            }

            // VersionNumber comes from the static SystemConfiguration.OrderEntryVersion rather
            // than from the DbLogon instance used everywhere else.
            VersionNumber = SystemConfiguration.OrderEntryVersion;
            // The version date and time are the local last-write time of bcoe.exe, so copying or
            // touching that file changes them.
            var exeModifiedDate = File.GetLastWriteTime(ZENLAVODirectory + @"\bcoe.exe");
            VersionDate = new Date(exeModifiedDate.Date);
            // Date keeps only the calendar day and Time is built from hour, minute and second, so
            // any fraction of a second is dropped.
            VersionTime = new Time(exeModifiedDate.Hour, exeModifiedDate.Minute, exeModifiedDate.Second);
            //--END
        }

        //From DbLogon
        public string Username { get; set; }

        //From Common Settings
        public string Country { get; set; }
        public string Units { get; set; }
        public bool IsEnglishDate { get; set; }

        /// <summary>
        /// Set only inside the switch; it stays null for a SolraTec value outside the three listed
        /// cases.
        /// </summary>
        public string UserSolraTecStatus { get; set; }
        public bool IsBuyingGroup { get; set; }
        public string BuyingGroupDescription { get; set; }

        //From Inventory Settings
        public string LastCGRollNumber { get; set; }

        //From Accounting Settings;
        public Date LastJournalCloseDate{ get; set; }
        public Date LastGLCloseDate { get; set; }
        public int AccountCodeLength { get; set; }

        //From Customer Settings
        public int ZENLAVOCustomerNumber { get; set; }

        //From Order Entry Settings
        public bool IsStoreByNumber { get; set; }
        public bool IsStoreSpecificProducts { get; set; }
        public bool IsERRM { get; set; }
        public bool IsIntegrateInventory { get; set; }
        public bool IsIntegrateProviderEarnings { get; set; }
        public bool IsPOIntegration { get; set; }
        public bool AllowAbandoningPayables { get; set; }

        //From Convenience
        public string StoreName { get; set; }
        public string StoreAddress1 { get; set; }
        public string StoreAddress2 { get; set; }
        public string StoreAddress3 { get; set; }
        public string StoreTelephone { get; set; }

        //From rVersion queries
        public int AllowedUsers { get; set; }
        /// <summary>
        /// The number of matching tempdb tables, raised to 1 when none are found.
        /// </summary>
        public int CurrentUsers{ get; set; }
        /// <summary>
        /// ToString text of the OrderEntry license type, or null when there is no such license.
        /// </summary>
        public string ZENLAVOLicenseType { get; set; }
        public string ZENLAVOLicenseStatus { get; set; }
        /// <summary>
        /// Filled from MenuReportsCompanyName, which can differ from StoreName.
        /// </summary>
        public string CompanyName { get; set; }


        //StoreCount
        public int StoreCodes { get; set; }

        //BidPro
        public bool HasBidPro { get; set; }
        public int BidProUserCount { get; set; }
        public string BidProLicenseType { get; set; }

        //Project Manager
        public bool HasProjectManager { get; set; }
        public int ProjectManagerUserCount { get; set; }
        public string ProjectManagerLicenseType { get; set; }

        //Schedule Pro
        public bool HasSchedulePro { get; set; }
        public int ScheduleProUserCount { get; set; }
        public string ScheduleProLicenseType { get; set; }

        //NHMS
        public bool HasNHMS { get; set; }
        public int NHMSUserCount { get; set; }

        //Batch Installer
        public bool HasBatchInventoryAllocation { get; set; }

        //Batch Job Cost
        public bool HasBatchJobCosting { get; set; }

        //BusinessInsights
        public bool HasBusinessInsights { get; set; }
            
        //Color Crossover/Shading
        public bool HasColorCrossover { get; set; }

        //Contract/Dealer Pricing
        public bool HasContractPricing { get; set; }

        //Customer Export Import
        public bool HasCustomerImportExport { get; set; }

        //Direct Deposit
        public bool HasDirectDeposit { get; set; }

        //ECommerce
        public bool HasECommerce { get; set; }

        //Enterprise Manager
        public bool HasEnterpriseManager { get; set; }

        //Gateway
        public bool HasGateway { get; set; }

        //HyperPay
        public bool HasHyperPay { get; set; }

        //Stock Move
        public bool HasInventoryMove { get; set; }

        //Product Import Export
        public bool HasPIE { get; set; }

        //Pricing & Tagging
        public bool HasPricingAndTagging { get; set; }


        //Product Import Export
        public bool HasProductImportExport { get; set; }
        
        //2020 Integration
        public bool Has2020Integration { get; set; }

        //SalesPro Mobile
        public bool HasSalesProMobile { get; set; }
        public int SalesProMobileUserCount { get; set; }

        //InstallerPro Mobile
        public bool HasInstallerProMobile { get; set; }
        
        //Measure Mobile
        public bool HasMeasureMobile { get; set; }

        //Operations Connect
        public bool HasOPSConnect { get; set; }

        //Property Connect
        public bool HasProperyConnect { get; set; }

        //Web APi
        public bool HasWebAPI { get; set; }

        //Custom Inventory Item Tag
        public bool HasCustomItemInventoryTag { get; set; }

        //Custom Inventory Roll Tag
        public bool HasCustomRollInventoryTag { get; set; }

        //Custom PO Tag
        public bool HasCustomPurchaseOrderTag { get; set; }

        //Custom Product Tag
        public bool HasCustomProductTag { get; set; }

        //Special Picking Ticket
        public bool HasSpecialPickingTicket { get; set; }
        /// <summary>
        /// Null or empty means there is no special picking ticket; HasSpecialPickingTicket is
        /// derived from this value.
        /// </summary>
        public string SpecialPickingTicketFilename { get; set; }

        //Directory properties
        public string ZENLAVODirectory { get; set; }
        public string AttachmentDirectory { get; set; }
        public string EDIDirectory { get; set; }

        //Version properties
        public int DatabaseRevision { get; set; }
        public Version VersionNumber { get; set; }
        /// <summary>
        /// The day part of the last write time of bcoe.exe in ZENLAVODirectory.
        /// </summary>
        public Date VersionDate { get; set; }
        public Time VersionTime { get; set; }
    }
}
