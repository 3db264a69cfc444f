/*
 * Builds and removes per-database work tables and one stored procedure for an EC product import,
 * mostly by running raw SQL through commands taken from DbLogon.SqlCommand. Every table name is a
 * bracketed identifier with the database name as a suffix, so several databases on one server each
 * get their own set. Most Create methods drop their table first and then create it, and some fill
 * it at once with INSERT ... SELECT from the live tables. Several tables feed later ones, so order
 * matters: InActiveSKU before ActiveDups, both before CompleteInActive, and ProductsInfo before
 * Duplicates. The EC_IMP_ and EC_ColorCostChange calls hand table work to those classes' own
 * static methods.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Utility;
using System.Data.SqlClient;

namespace Zenlavo.Repositories {
  public class ECTempTableRepository {
    /// <summary>
    /// The database name is used only to build table names; it is pasted into the SQL text as is,
    /// not passed as a parameter.
    /// </summary>
    public ECTempTableRepository(ECProductImportContext dbContext, string databaseName) {
      DatabaseName = databaseName;
      DbContext = dbContext;
    }

    /// <summary>
    /// Suffix for every table name below, e.g. "Main" makes EcDropsTempTableName "[EC_Drops_Main]".
    /// </summary>
    private string DatabaseName { get; set; }

    private ECProductImportContext DbContext { get; set; }

    /// <summary>
    /// Each name property rebuilds its string on every read from the current DatabaseName, so
    /// Create, Drop and the stored procedure text all agree on the same name.
    /// </summary>
    public string ActiveDupsTempTableName {
      get { return $"[ActiveDups_{ DatabaseName }]"; }
    }

    public string CompleteInActiveTempTableName {
      get { return $"[CompleteInActive_{ DatabaseName }]"; }
    }
    
    public string CurrentProductTempTableName {
      get { return $"[CurrentProduct_{ DatabaseName }]"; }
    }

    public string DistinctHeaderTempTableName {
      get { return $"[DistinctHeader_{ DatabaseName }]"; }
    }

    public string DuplicatesTempTableName {
      get { return $"[Duplicates_{ DatabaseName }]"; }
    }

    public string DupliclatesECTempTableName {
      get { return $"[Dupliclates_EC_{ DatabaseName }]"; }
    }

    public string EcColorMoveTempTableName {
      get { return $"[EC_ColorMove_{ DatabaseName }]"; }
    }

    public string EcDropsTempTableName {
      get { return $"[EC_Drops_{ DatabaseName }]"; }
    }

    public string EcErrorCostTempTableName {
      get { return $"[EC_ErrorCost_{ DatabaseName }]"; }
    }

    public string EcErrorCost2TempTableName {
      get { return $"[EC_ErrorCost2_{ DatabaseName }]"; }
    }

    public string EcErrorUpdateTempTableName {
      get { return $"[EC_ErrorUpdate_{ DatabaseName }]"; }
    }

    public string EcHeaderOnlyDeleteListTempTableName {
      get { return $"[EC_HeaderOnlyDeleteList_{ DatabaseName }]"; }
    }

    /// <summary>
    /// The only name that begins with "##"; DropTempTableIfExists treats names starting with "#" or
    /// "[#" as living in tempdb, and the stored procedure below looks it up there too.
    /// </summary>
    public string EcImportRunningTempTableName {
      get { return $"[##EC_ImportRunning_{ DatabaseName }]"; }
    }

    public string EcListNoColorTempTableName {
      get { return $"[EC_ListNoColor_{ DatabaseName }]"; }
    }

    public string EcMultiMoveTempTableName {
      get { return $"[EC_MultiMoveTemp_{ DatabaseName }]"; }
    }

    public string EcPrimaryFileTempTableName {
      get { return $"[Primary_File_{ DatabaseName }]"; }
    }

    public string EcProdInFoPTempTableName {
      get { return $"[EC_ProdInFoP_{ DatabaseName }]"; }
    }

    public string EcProductsListTempTableName {
      get { return $"[EC_ProductsList_{ DatabaseName }]"; }
    }

    public string EcUniqueDeleteTempTableName {
      get { return $"[EC_UniqueDelete_{ DatabaseName }]"; }
    }

    public string FindDuplicates1TempTableName {
      get { return $"[FindDuplicate_1_{ DatabaseName }]"; }
    }

    public string HeaderAssocListTempTableName {
      get { return $"[HeaderAssocList_{ DatabaseName }]"; }
    }

    public string HeaderExistsTempTableName {
      get { return $"[HeaderExists_{ DatabaseName }]"; }
    }

    public string HeaderImportTempTableName {
      get { return $"[HeaderImport_{ DatabaseName }]"; }
    }

    public string InActiveSKUTempTableName {
      get { return $"[InActiveSKU_{ DatabaseName }]"; }
    }

    public string ProductsInfoTempTableName {
      get { return $"[ProductsInfo_{ DatabaseName }]"; }
    }

    /// <summary>
    /// Creates a procedure that returns 0 after creating the ImportRunning table when that table is
    /// missing, and returns 1 when it already exists, so the first caller can tell it started the
    /// import. The table name is fixed into the procedure text when it is created, so the procedure
    /// is tied to this DatabaseName. CREATE PROCEDURE raises an error if the procedure already
    /// exists, so DropECVerifyImportRunningSP must run before this is called again.
    /// </summary>
    public void CreateECVerifyImportRunningStoredProcedure() {
      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE PROCEDURE [dbo].[EC_VerifyImportRunning] @Result INT OUTPUT
        AS
        IF OBJECT_ID('tempdb.dbo.{ EcImportRunningTempTableName }') IS NULL
          BEGIN
            CREATE TABLE dbo.{ EcImportRunningTempTableName } (
              [SeqNum] INT IDENTITY(1,1) NOT NULL
            );
  
            SET @Result = (SELECT 0)
          END
        ELSE
          SET @Result = (SELECT 1)
        SELECT @Result";

        // @Result is both the OUTPUT parameter and, through the final SELECT, a one-row result
        // set; ExecuteNonQuery here only creates the procedure and does not run it.
        cmd.ExecuteNonQuery();
      }
    }

    public void CreateAllTempTables() {
    }

    /// <summary>
    /// Drop then create, so the table is rebuilt on every call.
    /// </summary>
    public void CreateECColorCostChangeTempTable() {
      EC_ColorCostChange.DropTable();
      EC_ColorCostChange.CreateTable();
    }

    public void CreateECColorMoveTempTable() {
      // CREATE TABLE fails if the table already exists, so each Create method drops it first; this
      // makes the methods safe to call again within a run.
      DropECColorMoveTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcColorMoveTempTableName } (
          [SeqNum] [INT] IDENTITY(1, 1) NOT NULL, 
          [ColorNum] [INT] NOT NULL DEFAULT (0) )";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Only the empty structure is made here; SysID is the identity column, while ColorSeqNum and
    /// SeqNum default to 0 and are filled elsewhere.
    /// </summary>
    public void CreateECMultiMoveTempTable() {
      DropECMultiMoveTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcMultiMoveTempTableName } (
          [SysID] [INT] IDENTITY(1, 1) NOT NULL,
          [ColorSeqNum] [INT] NOT NULL DEFAULT (0),
          [SeqNum] [INT] NOT NULL DEFAULT (0) )";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Dates are kept as 8-character text and costs as REAL, with matching EC_ and Prod_ column
    /// pairs so the two sides of a cost can sit in one row.
    /// </summary>
    public void CreateECErrorCost2TempTable() {
      DropECErrorCost2TempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE [dbo].{ EcErrorCost2TempTableName } ( 
        [SeqNum] [INT] IDENTITY(1,1) NOT NULL,
        [EC_SeqNum] [INT],
        [EC_CostSeqNum] [INT],
        [EC_DateFrom] [VARCHAR](8),
        [EC_DateTo] [VARCHAR](8),
        [EC_Cost] [REAL],
        [Prod_PriceSeqNum] [INT],
        [Prod_DateFrom] [VARCHAR](8),
        [Prod_DateTo] [VARCHAR](8),
        [Prod_Cost] [REAL]) ";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Collects each non-empty sku whose price list has ProdAdd status 1. For example, sku X on
    /// list 10 (status 1) and on list 20 (status 0) gives one row (X, 10).
    /// </summary>
    public void CreateInActiveSKUTempTable() {
      DropInActiveSKUTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { InActiveSKUTempTableName } (
        [SeqNum] [INT] IDENTITY(1,1) NOT NULL,
        [Sku] VARCHAR(48) NOT NULL,
        [PriceListSeqNum] INT NOT NULL DEFAULT(0))";

        cmd.ExecuteNonQuery();

        // The WHERE on C.[Status] drops rows where the outer joins found no match, since NULL = 1
        // is not true, so these joins act like inner joins here.
        cmd.CommandText = $@"
          INSERT INTO { InActiveSKUTempTableName } ([Sku],[PriceListSeqNum])
          SELECT A.[Sku], C.[PriceListSeqNum]
          FROM Sku A WITH (NOLOCK) 
          LEFT OUTER JOIN ColorAdd B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) 
          LEFT OUTER JOIN ProdAdd C WITH (NOLOCK) ON (C.[PriceListSeqNum] = B.[PriceListSeqNum]) 
          WHERE A.[Sku] <> '' AND C.[Status] = 1";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Must run after CreateInActiveSKUTempTable, because it reads that table.
    /// </summary>
    public void CreateActiveDupsTempTable() {
      DropActiveDupsTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { ActiveDupsTempTableName } (
        [SeqNum] [INT] IDENTITY(1,1) NOT NULL,
        [Sku] VARCHAR(200) NOT NULL,
        [PriceListSeqNum] INT NOT NULL DEFAULT(0))";

        cmd.ExecuteNonQuery();

        // Keeps skus that sit on a status 0 list and also appear among the status 1 skus. With the
        // example above, X on list 20 is added as (X, 20).
        cmd.CommandText = $@"
          INSERT INTO { ActiveDupsTempTableName } ([Sku],[PriceListSeqNum])
          SELECT A.[Sku], C.[PriceListSeqNum] 
          FROM Sku A WITH (NOLOCK) 
          LEFT OUTER JOIN ColorAdd B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) 
          LEFT OUTER JOIN ProdAdd C WITH (NOLOCK) ON (C.[PriceListSeqNum] = B.[PriceListSeqNum]) 
          WHERE A.[Sku] <> '' AND C.[Status] = 0 AND A.[Sku] IN (SELECT [Sku] FROM { InActiveSKUTempTableName } WITH (NOLOCK) )";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Reads both InActiveSKU and ActiveDups, so both must be built first.
    /// </summary>
    public void CreateCompleteInActiveTempTable() {
      DropCompleteInactiveTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { CompleteInActiveTempTableName } (
        [SeqNum] [INT] IDENTITY(1,1) NOT NULL,
        [PriceListSeqNum] INT NOT NULL)";

        cmd.ExecuteNonQuery();

        // A price list is kept only when none of its skus appear in ActiveDups. Continuing the
        // example, list 10 is excluded because X is also on list 20. [PriceListSeqNum] is declared
        // NOT NULL in InActiveSKU, so the NOT IN subquery cannot meet a NULL that would empty the result.
        cmd.CommandText = $@"
          INSERT INTO { CompleteInActiveTempTableName } ([PriceListSeqNum])
          SELECT DISTINCT([PriceListSeqNum])  
          FROM { InActiveSKUTempTableName }  WITH (NOLOCK) 
          WHERE [PriceListSeqNum] NOT IN (SELECT [PriceListSeqNum] FROM { InActiveSKUTempTableName } WITH (NOLOCK) WHERE [Sku] IN (SELECT [Sku] FROM { ActiveDupsTempTableName } WITH (NOLOCK) ))";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Lists color skus whose product has a dropped date.
    /// </summary>
    public void CreateECDropsTempTable() {
      DropECDropsTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcDropsTempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [Sku] VARCHAR(48) NOT NULL,
        [SeqNum] INT NOT NULL DEFAULT(0))";

        cmd.ExecuteNonQuery();

        // A NULL droppeddate, or no matching product row, fails the <> '' test, so only rows with
        // a non-empty date are kept.
        cmd.CommandText = $@"
          INSERT INTO { EcDropsTempTableName } ([Sku],[SeqNum])
          SELECT A.[Sku], B.[SeqNum] 
          FROM EC_832Color A WITH (NOLOCK) 
          LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[SeqNum]) 
          WHERE B.[droppeddate] <> '' ";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Only the structure is made; DLSeqNum rows are added elsewhere.
    /// </summary>
    public void CreateECHeaderOnlyDeleteList() {
      DropHeaderOnlyDeleteListTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcHeaderOnlyDeleteListTempTableName } (
        [SeqNum] INT IDENTITY(1,1) NOT NULL,
        [DLSeqNum] INT NOT NULL DEFAULT(0) )";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Gathers one row per price list, color and sku for ProdAdd entries of type 5 whose ProdAdd
    /// and ColorAdd status is not 1; CreateDuplicatesTempTable reads this table.
    /// </summary>
    public void CreateProductsInfoTempTable() {
      DropProductsInfoTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { ProductsInfoTempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [Store_Code] [INT] NOT NULL,
        [SenderID] VARCHAR(15) NOT NULL DEFAULT(''),
        [AcctNum] VARCHAR(30) NOT NULL DEFAULT(''),
        [FobPoint] VARCHAR(80) NOT NULL DEFAULT(''),
        [Sku] VARCHAR(48) NOT NULL DEFAULT(''),
        [SeqNum] INT NOT NULL,
        [ColorSeqNum] INT NOT NULL DEFAULT(0))";

        cmd.ExecuteNonQuery();

        // A list with three colors of two skus each yields six rows; rows with an empty sku, or
        // with no ColorAdd or Sku match, are filtered out by the WHERE.
        cmd.CommandText = $@"
        INSERT INTO { ProductsInfoTempTableName } ([Store_Code],[SenderID],[AcctNum],[FobPoint],[Sku],[SeqNum],[ColorSeqNum])
        SELECT A.[Store_Code], C.[SenderID], C.[AcctNum], B.[FobPoint], E.[Sku], A.[SeqNum], D.[ColorSeqNum]  
        FROM PriceList A WITH (NOLOCK)
        LEFT OUTER JOIN ProdAdd B WITH (NOLOCK) ON (A.[SeqNum] = B.[PriceListSeqNum])
        LEFT OUTER JOIN PriceEC C WITH (NOLOCK) ON (A.[SeqNum] = C.[PriceListSeqNum])
        LEFT OUTER JOIN ColorAdd D WITH (NOLOCK) ON (A.[SeqNum] = D.[PriceListSeqNum])
        LEFT OUTER JOIN Sku E WITH (NOLOCK) ON (D.[ColorSeqNum] = E.[ColorSeqNum])
        WHERE B.[EntryType] = 5 AND E.[Sku] <> '' AND B.[Status] <> 1 AND D.[Status] <> 1";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Must run after CreateProductsInfoTempTable.
    /// </summary>
    public void CreateDuplicatesTempTable() {
      DropDuplicatesTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { DuplicatesTempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [Store_Code] [INT] NOT NULL,
        [SenderID] VARCHAR(15) NOT NULL,
        [AcctNum] VARCHAR(30) NOT NULL,
        [FobPoint] VARCHAR(80) NOT NULL,
        [Sku] VARCHAR(48) NOT NULL,
        [C1] INT NOT NULL)";

        cmd.ExecuteNonQuery();

        // Groups ProductsInfo by store, sender, account, FOB point and sku and keeps groups seen
        // more than once. For example, two rows with store 3 and the same other four values give
        // one row with C1 = 2; a single row gives none.
        cmd.CommandText = $@"
        INSERT INTO { DuplicatesTempTableName } ([Store_Code],[SenderID],[AcctNum],[FobPoint],[Sku],[C1])
        SELECT A.[Store_Code], A.[SenderID], A.[AcctNum], A.[FobPoint], A.[Sku], Count(*) AS [C1]  
        FROM { ProductsInfoTempTableName } A WITH (NOLOCK)
        GROUP BY A.[Store_Code], A.[SenderID], A.[AcctNum], A.[FobPoint], A.[Sku]
        HAVING COUNT(*) > 1";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Lists every combination of product, FOB and color sku from the EC_832 tables.
    /// </summary>
    public void CreateFindDuplicate1TempTable() {
      DropFindDuplicates1TempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { FindDuplicates1TempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [SeqNum] [INT] NOT NULL,
        [SenderID] VARCHAR(15) NOT NULL DEFAULT(''),
        [AccountNum] VARCHAR(30) NOT NULL DEFAULT(''),
        [Fob] VARCHAR(80) NOT NULL DEFAULT(''),
        [Sku] VARCHAR(48) NOT NULL DEFAULT(''))";

        cmd.ExecuteNonQuery();

        // COALESCE turns a missing cost or color into '' so the NOT NULL columns accept the row. A
        // product with no cost or color rows still gives one row with blank Fob and Sku, and one
        // with 2 FOBs and 3 colors gives up to 6 rows.
        cmd.CommandText = $@"
        INSERT INTO { FindDuplicates1TempTableName } ([SeqNum],[SenderID],[AccountNum],[Fob],[Sku])
        SELECT Distinct A.[SeqNum], A.[SenderID], A.[AccountNum], COALESCE(B.[Fob],''), COALESCE(C.[Sku],'') 
        FROM EC_832Product A WITH (NOLOCK)
        LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
        LEFT OUTER JOIN EC_832Color C WITH (NOLOCK) ON (A.[SeqNum] = C.[ProdSeqNum])";

        cmd.ExecuteNonQuery();
      }
    }

    public void CreateECIMPChangeRptTable() {
      EC_IMP_Change_Rpt.DropTable();
      EC_IMP_Change_Rpt.CreateTable();
    }

    public void CreateECIMPECInfoTable() {
      EC_IMP_ECInfo.DropTable();
      EC_IMP_ECInfo.CreateTable();
    }

    /// <summary>
    /// Both flags are passed straight to EC_IMP_ECInfo.CreateRecords.
    /// </summary>
    public void CreateEC_IMP_ECInFoRecords(bool ECDisableColorCost, bool isProcessingTaggedRecords) {
      EC_IMP_ECInfo.CreateRecords(ECDisableColorCost, isProcessingTaggedRecords);
    }

    public void CreateECIMPECImportedTable() {
      EC_IMP_ECImported.DropTable();
      EC_IMP_ECImported.CreateTable();
    }

    /// <summary>
    /// Adds one row whose ProdSeqNum is the given dlSeqNum; the false argument is passed to Save as
    /// is.
    /// </summary>
    public void AddECIMPECImportedRecord(int dlSeqNum) {

      EC_IMP_ECImported imp = new EC_IMP_ECImported {
        ProdSeqNum = dlSeqNum
      };
      imp.Save(false);
    }

    public void CreateECIMPDupsTable() {
      EC_IMP_Dups.DropTable();
      EC_IMP_Dups.CreateTable();
    }

    public void CreateECIMPDupsRecords() {
      EC_IMP_Dups.CreateRecords();
    }

    public void CreateECIMPInsertTable() {
      EC_IMP_InsertTable.DropTable();
      EC_IMP_InsertTable.CreateTable();
    }

    public void CreateECIMPInsertTableRecords() {
      EC_IMP_InsertTable.CreateRecords();
    }

    public void CreateECIMPUpdateTable() {
      EC_IMP_UpdateTable.DropTable();
      EC_IMP_UpdateTable.CreateTable();
    }

    public void CreateECIMPUpdateRecords() {
      EC_IMP_UpdateTable.CreateRecords();
    }

    /// <summary>
    /// Uses this class's own drop wrapper instead of calling EC_IMP_AddNum.DropTable directly; both
    /// lead to the same call.
    /// </summary>
    public void CreateECIMPAddNumTable() {
      DropECIMPAddNumTable();
      EC_IMP_AddNum.CreateTable();
    }

    public void CreateECIMPAddNumRecords() {
      EC_IMP_AddNum.CreateRecords();
    }

    /// <summary>
    /// Rebuilds the product information table and fills it in one step, in the order drop, create,
    /// fill.
    /// </summary>
    public void GatherProductsInformation() {
      EC_IMP_ProdInfo.DropTable();
      EC_IMP_ProdInfo.CreateTable();
      EC_IMP_ProdInfo.CreateRecords();
    }

    /// <summary>
    /// Unlike the other EC_IMP_ Create methods, this calls CreateTable with no drop before it;
    /// DropECIMPDistinctFOBTable is the separate drop.
    /// </summary>
    public void CreateECIMPDistinctFOBTable() {
      EC_IMP_DistinctFOB.CreateTable();
    }

    public void CreateECIMPDistinctFOBRecords() {
      EC_IMP_DistinctFOB.CreateRecords();
    }
    
    public void ImportRptSetup() {
      CreateECIMPChangeRptTable();
    }

    /// <summary>
    /// Lists active (status 0) type 5 price lists with a non-empty EC unique ID, with their sender,
    /// account and FOB point, optionally for one store only.
    /// </summary>
    public void CreateECProductsListTable(int? storeNumber = null) {
      DropECProductsListTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcProductsListTempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [SeqNum] [INT] NOT NULL,
        [ECUniqueID] VARCHAR(48) NOT NULL,
        [SenderID] VARCHAR(15) NOT NULL DEFAULT(''),
        [AcctNum] VARCHAR(30) NOT NULL DEFAULT(''),
        [FobPoint] VARCHAR(80) NOT NULL DEFAULT(''))";

        cmd.ExecuteNonQuery();

        // The store filter is added to the text only when storeNumber has a value, and the
        // matching parameter only then too. For example, 12 adds "AND A.[Store_Code] = @StoreCode"
        // with 12 bound, while null leaves every store in.
        cmd.CommandText = $@"
        INSERT INTO { EcProductsListTempTableName } ([SeqNum],[ECUniqueID],[SenderID],[AcctNum],[FobPoint])
        SELECT DISTINCT A.[SeqNum], A.[ECuniqueID], B.[SenderID], B.[AcctNum], C.[FobPoint] 
        FROM Pricelist A WITH (NOLOCK)
        LEFT OUTER JOIN PriceEC B WITH (NOLOCK) ON (A.[SeqNum] = B.[PriceListSeqnum])
        LEFT OUTER JOIN ProdAdd C WITH (NOLOCK) ON (A.[SeqNum] = C.[PriceListSeqnum])
        WHERE C.[Status] = 0 AND C.[EntryType] = 5 AND A.[ECuniqueID] <> '' {(storeNumber.HasValue ? "AND A.[Store_Code] = @StoreCode" : "")}";

        if (storeNumber.HasValue) {
          cmd.AddWithValue("@StoreCode", storeNumber.Value);
        }

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Lists EC products that have cost rows but no color rows, choosing one of four queries from
    /// the two flags; senderId and accountNumber are used only when isStoreSpecific is true.
    /// </summary>
    public void CreateECListNoColorTable(bool isStoreSpecific, bool isOnlyTaggedRecords, string senderId = null, string accountNumber = null) {
      DropECListNoColorTempTable();

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        CREATE TABLE { EcListNoColorTempTableName } (
        [SysId] [INT] IDENTITY(1,1) NOT NULL,
        [SeqNum] [INT] NOT NULL,
        [SenderID] VARCHAR(15) NOT NULL,
        [AccountNum] VARCHAR(30) NOT NULL,
        [ECUniqueID] VARCHAR(48) NOT NULL,
        [Fob] VARCHAR(80) NOT NULL DEFAULT(''), 
        [VersionType] VARCHAR(15) NOT NULL DEFAULT(''))";

        cmd.ExecuteNonQuery();

        // Store-specific queries limit rows to one sender and account; tagged queries add A.[Tag]
        // = 1. Apart from those filters the four queries are the same.
        if (isStoreSpecific) {
          if (isOnlyTaggedRecords) {
            cmd.CommandText = $@"
            INSERT INTO { EcListNoColorTempTableName } ([SeqNum],[SenderID],[AccountNum],[ECUniqueID],[Fob],[VersionType])
            SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], A.[ECUniqueID], B.[Fob], A.[VersionType] 
            FROM EC_832Product A WITH (NOLOCK)
            LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum]) 
            WHERE A.[SeqNum] NOT IN ( 
	            SELECT DISTINCT [ProdSeqnum] 
	            FROM EC_832Color WITH (NOLOCK)) 
            AND [ECUniqueID] <> ''
            AND A.[SeqNum] IN (
	            SELECT DISTINCT [ProdSeqnum] 
	            FROM EC_832ProdCost WITH (NOLOCK)) 
            AND A.[Tag] = 1 AND A.[SenderId] = @SenderId AND A.[AccountNum] = @AccountNumber";

          } else {
            cmd.CommandText = $@"
            INSERT INTO { EcListNoColorTempTableName } ([SeqNum],[SenderID],[AccountNum],[ECUniqueID],[Fob],[VersionType])
            SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], A.[ECUniqueID], B.[Fob], A.[VersionType]
            FROM EC_832Product A WITH (NOLOCK)
            LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
            WHERE A.[SeqNum] NOT IN ( 
	            SELECT DISTINCT [ProdSeqnum] 
	            FROM EC_832Color WITH (NOLOCK)) 
            AND [ECUniqueID] <> ''
            AND A.[SeqNum] IN (
            	SELECT DISTINCT [ProdSeqnum] 
            	FROM EC_832ProdCost WITH (NOLOCK)) 
            AND A.[SenderId] = @SenderId AND A.[AccountNum] = @AccountNumber";
          }
          
          // Only the store-specific texts contain @SenderId and @AccountNumber, so the parameters
          // are bound only in this branch.
          cmd.AddWithValue("@SenderId", senderId);
          cmd.AddWithValue("@AccountNumber", accountNumber);

        } else if (isOnlyTaggedRecords) {
          cmd.CommandText = $@"
            INSERT INTO { EcListNoColorTempTableName } ([SeqNum],[SenderID],[AccountNum],[ECUniqueID],[Fob],[VersionType])
            SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], A.[ECUniqueID], B.[Fob], A.[VersionType] 
            FROM EC_832Product A WITH (NOLOCK)
            LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
            WHERE A.[SeqNum] NOT IN ( 
            	SELECT DISTINCT [ProdSeqnum] 
            	FROM EC_832Color WITH (NOLOCK)) 
            AND [ECUniqueID] <> ''
            AND A.[SeqNum] IN (
            	SELECT DISTINCT [ProdSeqnum] 
            	FROM EC_832ProdCost WITH (NOLOCK)) 
            AND A.[Tag] = 1";
        } else {
          // With neither flag set, every product that has cost rows and no color rows is listed. A
          // product with two different Fob values gives two rows, because DISTINCT removes only
          // rows that match in every column.
          cmd.CommandText = $@"
            INSERT INTO { EcListNoColorTempTableName } ([SeqNum],[SenderID],[AccountNum],[ECUniqueID],[Fob],[VersionType])
            SELECT DISTINCT A.[SeqNum], A.[SenderID], A.[AccountNum], A.[ECUniqueID], B.[Fob], A.[VersionType] 
            FROM EC_832Product A WITH (NOLOCK)
            LEFT OUTER JOIN EC_832ProdCost B WITH (NOLOCK) ON (A.[SeqNum] = B.[ProdSeqNum])
            WHERE A.[SeqNum] NOT IN ( 
            	SELECT DISTINCT [ProdSeqnum] 
            	FROM EC_832Color WITH (NOLOCK)) 
            AND [ECUniqueID] <> ''
            AND A.[SeqNum] in (
            	SELECT DISTINCT [ProdSeqnum] 
            	FROM EC_832ProdCost WITH (NOLOCK))";
        }
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Drops a table only if a user table (type N'U') of that name exists, so calling it for a
    /// missing table does nothing.
    /// </summary>
    public void DropTempTableIfExists(string tableName) {
      
      using (SqlCommand cmd = DbLogon.SqlCommand) {
        
        // Temporary table names are looked up in tempdb.
        string objectName = tableName.StartsWith("[#") || tableName.StartsWith("#") ? $"tempdb.dbo.{ tableName }" : tableName;
        cmd.CommandText = $"IF OBJECT_ID(N'{ objectName }', N'U') IS NOT NULL DROP TABLE { tableName }; ";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Checks sys.objects for a procedure (type 'P') of that name first, so dropping a missing
    /// procedure does nothing.
    /// </summary>
    public void DropStoredProcedureIfExists(string procedureName) {

      using (SqlCommand cmd = DbLogon.SqlCommand) {
        cmd.CommandText = $@"
        IF EXISTS (SELECT * FROM sys.objects WHERE [TYPE] = 'P' AND OBJECT_ID = OBJECT_ID('{ procedureName }'))
          BEGIN
            DROP PROCEDURE { procedureName };
          END";

        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Each Drop wrapper below removes one named table through DropTempTableIfExists.
    /// </summary>
    public void DropActiveDupsTempTable() {
      DropTempTableIfExists(ActiveDupsTempTableName);
    }

    public void DropECColorMoveTempTable() {
      DropTempTableIfExists(EcColorMoveTempTableName);
    }

    public void DropCompleteInactiveTempTable() {
      DropTempTableIfExists(CompleteInActiveTempTableName);
    }

    public void DropCurrentProductTempTable() {
      DropTempTableIfExists(CurrentProductTempTableName);
    }

    public void DropDistinctHeaderTempTable() {
      DropTempTableIfExists(DistinctHeaderTempTableName);
    }

    public void DropDuplicatesTempTable() {
      DropTempTableIfExists(DuplicatesTempTableName);
    }

    public void DropDupliclatesECTempTable() {
      DropTempTableIfExists(DupliclatesECTempTableName);
    }

    public void DropECDropsTempTable() {
      DropTempTableIfExists(EcDropsTempTableName);
    }

    public void DropECErrorCostTempTable() {
      DropTempTableIfExists(EcErrorCostTempTableName);
    }

    public void DropECErrorCost2TempTable() {
      DropTempTableIfExists(EcErrorCost2TempTableName);
    }

    public void DropErrorUpdateTempTable() {
      DropTempTableIfExists(EcErrorUpdateTempTableName);
    }

    public void DropHeaderOnlyDeleteListTempTable() {
      DropTempTableIfExists(EcHeaderOnlyDeleteListTempTableName);
    }

    public void DropECImportRunningTempTable() {
      DropTempTableIfExists(EcImportRunningTempTableName);
    }

    public void DropECListNoColorTempTable() {
      DropTempTableIfExists(EcListNoColorTempTableName);
    }

    public void DropECMultiMoveTempTable() {
      DropTempTableIfExists(EcMultiMoveTempTableName);
    }

    public void DropECPrimaryFileTempTable() {
      DropTempTableIfExists(EcPrimaryFileTempTableName);
    }

    public void DropECProdInfoTempTable() {
      DropTempTableIfExists(EcProdInFoPTempTableName);
    }

    public void DropECProductsListTempTable() {
      DropTempTableIfExists(EcProductsListTempTableName);
    }

    public void DropECUniqueDeleteTempTable() {
      DropTempTableIfExists(EcUniqueDeleteTempTableName);
    }

    public void DropFindDuplicates1TempTable() {
      DropTempTableIfExists(FindDuplicates1TempTableName);
    }

    public void DropHeaderAssocListTempTableName() {
      DropTempTableIfExists(HeaderAssocListTempTableName);
    }

    public void DropHeaderExistsTempTable() {
      DropTempTableIfExists(HeaderExistsTempTableName);
    }

    public void DropHeaderImportTempTable() {
      DropTempTableIfExists(HeaderImportTempTableName);
    }

    public void DropInActiveSKUTempTable() {
      DropTempTableIfExists(InActiveSKUTempTableName);
    }

    public void DropProductsInfoTempTable() {
      DropTempTableIfExists(ProductsInfoTempTableName);
    }

    /// <summary>
    /// Clears 14 of the per-database tables, including ImportRunning, so EC_VerifyImportRunning
    /// will report 0 again on its next call. ColorMove, ProductsInfo, Duplicates, FindDuplicate_1
    /// and the header tables are not in this list and have to be dropped through their own methods.
    /// </summary>
    public void DropAllECTempTables() {
      DropECMultiMoveTempTable();
      DropECUniqueDeleteTempTable();
      DropInActiveSKUTempTable();
      DropActiveDupsTempTable();
      DropCompleteInactiveTempTable();
      DropECDropsTempTable();
      DropErrorUpdateTempTable();
      DropECProdInfoTempTable();
      DropECErrorCostTempTable();
      DropECErrorCost2TempTable();
      DropECProductsListTempTable();
      DropECListNoColorTempTable();
      DropECImportRunningTempTable();
      DropHeaderOnlyDeleteListTempTable();
    }

    /// <summary>
    /// The EC_IMP_ and EC_ColorCostChange drops below call the static DropTable of each class.
    /// </summary>
    public void DropECIMPAddNumTable() {
      EC_IMP_AddNum.DropTable();
    }

    public void DropECIMPColorAddTable() {
      EC_IMP_ColorAdd.DropTable();
    }

    public void DropECIMPColorDescTable() {
      EC_IMP_ColorDesc.DropTable();
    }

    public void DropECIMPDistinctFOBTable() {
      EC_IMP_DistinctFOB.DropTable();
    }

    public void DropECIMPDupsTable() {
      EC_IMP_Dups.DropTable();
    }

    public void DropECIMPECInfoTable() {
      EC_IMP_ECInfo.DropTable();
    }

    public void DropECIMPInsertTable() {
      EC_IMP_InsertTable.DropTable();
    }

    public void DropECIMPProdInfoTable() {
      EC_IMP_ProdInfo.DropTable();
    }

    public void DropECIMPSKUTable() {
      EC_IMP_SKU.DropTable();
    }

    public void DropECIMPUpdateTable() {
      EC_IMP_UpdateTable.DropTable();
    }

    public void DropECIMPECImportedTable() {
      EC_IMP_ECImported.DropTable();
    }

    public void DropECColorCostChangeTable() {
      EC_ColorCostChange.DropTable();
    }

    /// <summary>
    /// The name is schema-qualified and bracketed, matching the name used in
    /// CreateECVerifyImportRunningStoredProcedure.
    /// </summary>
    public void DropECVerifyImportRunningSP() {
      DropStoredProcedureIfExists("[dbo].[EC_VerifyImportRunning]");
    }
  }
}
