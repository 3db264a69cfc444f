using System.Data.SqlClient;
using Xunit;
using Zenlavo.BusinessLogic.ECommerce.Importer;
using Zenlavo.Contexts.EC;
using Zenlavo.Model;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Repositories;
using Zenlavo.Utility;

namespace Zenlavo.Tests.BusinessLogic.ECommerce
{
    [Collection("Database")]
    public class ECImportTests
    {
        /// <summary>
        /// The import runs one at a time: the procedure it builds answers whether another import holds
        /// the marker table, and the marker's drop at the end of a run frees it.
        /// </summary>
        [Fact]
        public void TheImportRunningCheckLetsOneImportRunAtATime()
        {
            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                context.ECTempTableRepo.DropECVerifyImportRunningSP();
                context.ECTempTableRepo.CreateECVerifyImportRunningStoredProcedure();
                context.ECTempTableRepo.DropECImportRunningTempTable();

                Assert.False(context.IsImportAlreadyRunning());
                Assert.True(context.IsImportAlreadyRunning());
                context.ECTempTableRepo.DropECImportRunningTempTable();
                Assert.False(context.IsImportAlreadyRunning());
                context.ECTempTableRepo.DropECImportRunningTempTable();
            }
        }

        /// <summary>
        /// The import after a price file's download: the file's cost per square yard becomes the cost of
        /// the roll it matches in the price list, and the imported file is cleared.
        /// </summary>
        [Fact]
        public void AnImportedPriceFileGivesTheMatchedProductItsCost()
        {
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "EC MILLS", ECUniqueID = "EC-U-2" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, FOBPoint = "DALTON", EntryType = 5 }.Save(true));
            Saved.Check(new PriceEc { PriceListSeqNum = product.SeqNum, SenderID = "ECSENDER2", AcctNum = "ACCT-2" }.Save(true));
            ColorDesc color = new ColorDesc { SeqNum = product.SeqNum, ColorDescription = "SLATE" };
            Saved.Check(color.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = color.ColorSeqNum }.Save(true));
            Saved.Check(new SKU { ColorSeqNum = color.ColorSeqNum, SkuValue = "EC-SKU-2" }.Save(true));
            EC_832Product header = new EC_832Product { SenderID = "ECSENDER2", AccountNum = "ACCT-2", ECUniqueID = "EC-U-2", VersionType = "0",
                GS_Date = new Date(2031, 3, 2), GS_Time = new Time(9, 30, 0) };
            Saved.Check(header.Save(true));
            Saved.Check(new EC_832Color { ProdSeqNum = header.SeqNum, SKU = "EC-SKU-2" }.Save(true));
            Saved.Check(new EC_832ProdCost { ProdSeqNum = header.SeqNum, FOB = "DALTON", UnitPrice = 14.25f, UOM = "SY", Quantity = "1" }.Save(true));

            EcommerceImportParameters parameters = EcommerceImportParameters.Get();
            parameters.ImportProcessType = ECImportProcessType.After832Download;
            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                new ECImportStrategy(context, parameters).ImportToProducts(ECImportProcessType.After832Download);
            }

            Assert.Equal(14.25, Assert.Single(ProdCost.GetForPriceListSeqNum(product.SeqNum)).Cost);
            Assert.Equal(0, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[EC_832Product] WHERE [ECUniqueID]=@P1", "EC-U-2"));
        }

        /// <summary>
        /// The steps of ECImportStrategy.ImportToProducts that run here, in its order, on a small
        /// price file for a roll in the price list: the carton cost is dropped, the new backing,
        /// fiber and type join the reference files, and the file is matched to the product its costs
        /// update.
        /// </summary>
        [Fact]
        public void APriceFileIsCleanedAddsItsReferenceDataAndIsMatchedToTheProductItUpdates()
        {
            // A roll in the price list: SKU EC-SKU-1 from sender ECSENDER, account ACCT-1, FOB DALTON.
            PriceList product = new PriceList { Pr_Code = "1", Supplier = "EC MILLS", ECUniqueID = "EC-U-1" };
            Saved.Check(product.Save(true));
            Saved.Check(new ProdAdd { PriceListSeqNum = product.SeqNum, FOBPoint = "DALTON", EntryType = 5 }.Save(true));
            Saved.Check(new PriceEc { PriceListSeqNum = product.SeqNum, SenderID = "ECSENDER", AcctNum = "ACCT-1" }.Save(true));
            ColorDesc color = new ColorDesc { SeqNum = product.SeqNum, ColorDescription = "SAND" };
            Saved.Check(color.Save(true));
            Saved.Check(new ColorAdd { PriceListSeqNum = product.SeqNum, ColorSeqNum = color.ColorSeqNum }.Save(true));
            Saved.Check(new SKU { ColorSeqNum = color.ColorSeqNum, SkuValue = "EC-SKU-1" }.Save(true));

            // The price file: the style with a new backing, fiber and type, its colour and a cost per
            // square yard and per carton.
            EC_832Product header = new EC_832Product { SenderID = "ECSENDER", AccountNum = "ACCT-1", ECUniqueID = "EC-U-1", VersionType = "0",
                GS_Date = new Date(2031, 3, 2), GS_Time = new Time(9, 30, 0), Backing = "EC TEST BACKING", Pid_PrimComp = "EC TEST FIBER", Pid_Type = "EC TEST TYPE" };
            Saved.Check(header.Save(true));
            Saved.Check(new EC_832Color { ProdSeqNum = header.SeqNum, SKU = "EC-SKU-1" }.Save(true));
            Saved.Check(new EC_832ProdCost { ProdSeqNum = header.SeqNum, FOB = "DALTON", UnitPrice = 12.5f, UOM = "SY", Quantity = "1" }.Save(true));
            Saved.Check(new EC_832ProdCost { ProdSeqNum = header.SeqNum, FOB = "DALTON", UnitPrice = 300f, UOM = "CA", Quantity = "1" }.Save(true));

            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                ECTempTableRepository staging = context.ECTempTableRepo;
                context.CleanUpPalletandCartonCost();
                context.InsertBackingRecordsFromNewEC832ProductData();
                context.InsertStyleTypeRecordsFromNewEC832ProductData();
                context.InsertFiberTypeRecordsFromNewEC832ProductData();
                staging.GatherProductsInformation();
                staging.CreateECIMPDistinctFOBTable();
                staging.CreateECIMPDistinctFOBRecords();
                staging.CreateECIMPECInfoTable();
                staging.CreateECIMPECImportedTable();
                staging.CreateEC_IMP_ECInFoRecords(false, false);
                staging.CreateECIMPDupsTable();
                staging.CreateECIMPDupsRecords();
                staging.CreateECIMPInsertTable();
                staging.CreateECIMPInsertTableRecords();
                staging.CreateECIMPAddNumTable();
                staging.CreateECIMPAddNumRecords();
                staging.GatherProductsInformation();
                staging.CreateECIMPUpdateTable();
                staging.CreateECIMPUpdateRecords();

                Assert.Empty(context.GetECIMPInsertTableRecords());
                EC_IMP_UpdateTable update = Assert.Single(context.GetAllUnprocessedUpdateRecords());
                Assert.Equal((header.SeqNum, product.SeqNum, "DALTON"), (update.ProdSeqNum, update.ECIMPProdInfoSeqNum, update.FOB));
            }
            Assert.Equal(1, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[Backing] WHERE [Backing]=@P1", "EC TEST BACKING"));
            Assert.Equal(1, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[Fiber] WHERE [Fiber]=@P1", "EC TEST FIBER"));
            Assert.Equal(1, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[StyleType] WHERE [Style]=@P1", "EC TEST TYPE"));
            Assert.Equal(0, TestSql.Scalar("SELECT COUNT(*) FROM [dbo].[EC_832ProdCost] WHERE [UOM]=@P1", "CA"));
        }

        /// <summary>An import whose steps cannot reach the database is reported as an error, not as a finished import.</summary>
        [Fact]
        public void AnImportThatCannotReachTheDatabaseIsAnError()
        {
            EcommerceImportParameters parameters = EcommerceImportParameters.Get();
            parameters.ImportProcessType = ECImportProcessType.After832Download;
            using (ECProductImportContext context = new ECProductImportContext(new UnitOfWork()))
            {
                ECImportStrategy strategy = new ECImportStrategy(context, parameters);
                Assert.ThrowsAny<SqlException>(() => TestSql.Unreachable(() => { strategy.ImportToProducts(ECImportProcessType.After832Download); return 0; }));
            }
        }
    }
}
