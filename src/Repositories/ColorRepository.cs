/*
 * Turns rows of the EC_832Color staging table for one download product into Color records on a
 * price-list product, refreshes existing colors from the EC_IMP_* tables, and copies picture URLs
 * into ProdURL. Add first backfills blank private color names and numbers. It then takes one of
 * two paths. The color-move path skips SKUs already on the product or listed in a shared global
 * temp table. The normal path first gathers SKUs to treat as existing. Both create paths read
 * every row, save each Color, then call AddPictures, and Update also ends with AddPictures. Each
 * method works through its own DbLogon.SqlCommand, which is disposed when the method ends.
 */
using Zenlavo.Contexts.EC;
using Zenlavo.Database;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Zenlavo.Repositories
{
    public class ColorRepository
    {
        public ColorRepository(ECProductImportContext dbContext)
        {
            DbContext = dbContext;
        }
        public ECProductImportContext DbContext { get; set; }
        private string DatabaseName { get; set; }
        /// <summary>
        /// Name of a SQL Server global temporary table (the ## prefix makes it visible to other
        /// sessions). It is rebuilt from DatabaseName on every read, so each database name gets its
        /// own table, and the color-move query reads its ColorNum column to skip staging rows.
        /// </summary>
        private string _ecMultiMoveTempTableName { get { return $"[##EC_MultiMoveTemp_{DatabaseName}]"; } }
        #region Add
        /// <summary>
        /// Returns the colors created for price-list product prodSeqNum from download product
        /// dlSeqNum. inColorMove picks the path, and copyBuyToSell is passed on to decide whether
        /// SellConversion mirrors BuyConversion.
        /// </summary>
        public List<Zenlavo.Model.Composite.Color> Add(int dlSeqNum, int prodSeqNum, string senderID, bool inColorMove, bool copyBuyToSell)
        {
            List<Zenlavo.Model.Composite.Color> retVal;
            Date today = new Date(DateTime.Today);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                SqlHelper.AddWithValue(cmd, "@DLSeqNum", dlSeqNum);
                // Backfills blank private names and numbers from the PID values before any color
                // is read, so the create methods copy the PID name instead of an empty PrivColor.
                // Rows whose PrivColor is already set are left alone.
                cmd.CommandText = "UPDATE [dbo].[Ec_832Color] SET [PrivColor] = [Pid_ColorName] WHERE [ProdSeqNum] = @DLSeqNum and [PrivColor] = '' ";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "UPDATE [dbo].[Ec_832Color] SET [PrivColorNum] = [Pid_ColorNum] WHERE [ProdSeqNum] = @DLSeqNum and [PrivColorNum] = '' ";
                cmd.ExecuteNonQuery();
                // Drops @DLSeqNum so the lookups below start with only their own parameters.
                cmd.Parameters.Clear();
                if (inColorMove)
                {
                    retVal = CreateColorFromEC832Color_ColorMove(prodSeqNum, dlSeqNum, senderID, copyBuyToSell);
                }
                else
                {
                    SqlHelper.AddWithValue(cmd, "@PSN", prodSeqNum);
                    cmd.CommandText = "SELECT [Store_Code] FROM Pricelist WHERE [SeqNum] = @PSN";
                    // These scalar lookups feed the SKU filter below. When no row matches,
                    // ExecuteScalar returns null, which Convert turns into 0 or an empty string
                    // rather than throwing.
                    int storeCode = Convert.ToInt32(cmd.ExecuteScalar());
                    cmd.CommandText = "SELECT [FobPoint] FROM ProdAdd WHERE [PricelistSeqnum] = @PSN";
                    string fobPoint = Convert.ToString(cmd.ExecuteScalar());
                    cmd.Parameters.Clear();
                    SqlHelper.AddWithValue(cmd, "@SN", dlSeqNum);
                    cmd.CommandText = "SELECT [SenderID] FROM EC_832Product WHERE [SeqNum] = @SN";
                    string dlSenderID = Convert.ToString(cmd.ExecuteScalar());
                    cmd.CommandText = "SELECT [AccountNum] FROM EC_832Product WHERE [SeqNum] = @SN";
                    string accountNumber = Convert.ToString(cmd.ExecuteScalar());
                    // The SKU query needs both the price-list and the download keys, so the
                    // parameter set is rebuilt from scratch.
                    cmd.Parameters.Clear();
                    SqlHelper.AddWithValue(cmd, "@PSN", prodSeqNum);
                    SqlHelper.AddWithValue(cmd, "@DLSN", dlSeqNum);
                    SqlHelper.AddWithValue(cmd, "@Blank", string.Empty);
                    SqlHelper.AddWithValue(cmd, "@StoreCode", storeCode);
                    SqlHelper.AddWithValue(cmd, "@Active", 1);
                    SqlHelper.AddWithValue(cmd, "@FOB", fobPoint);
                    SqlHelper.AddWithValue(cmd, "@ActNum", accountNumber);
                    SqlHelper.AddWithValue(cmd, "@SID", dlSenderID);
                    SqlHelper.AddWithValue(cmd, "@Date", today);
                    // Unions two sets. The first is SKUs in this download whose ColorAdd or
                    // ProdAdd is not active (Status not 1) for the same sender, account, FOB point
                    // and store. The second is every SKU already attached to the product's
                    // ColorDesc rows. UNION also drops duplicates, so each SKU appears once in the
                    // list.
                    cmd.CommandText = "SELECT A.[SKU] FROM EC_832Color A WITH (NOLOCK) LEFT OUTER JOIN EC_832Product B WITH (NOLOCK) ON (A.[ProdSeqNum] = B.[SeqNum]) LEFT OUTER JOIN SKU C WITH (NOLOCK) ON (A.[SKU] = C.[Sku]) LEFT OUTER JOIN ColorAdd D WITH (NOLOCK) ON (C.[ColorSeqNum] = D.[ColorSeqNum]) LEFT OUTER JOIN PriceEC E WITH (NOLOCK) ON (D.[PriceListSeqNum] = E.[PriceListSeqNum]) LEFT OUTER JOIN ProdAdd F WITH (NOLOCK) ON (D.[PriceListSeqNum] = F.[PriceListSeqNum]) LEFT OUTER JOIN Pricelist G WITH (NOLOCK) ON (D.[PriceListSeqNum] = G.[SeqNum]) WHERE A.[ProdSeqNum] = @DLSN AND E.[SenderID] = @SID AND E.[AcctNum] = @ActNum AND F.[FobPoint] = @FOB AND G.[Store_Code] = @StoreCode AND (F.[Status] <> @Active OR D.[Status] <> @Active) UNION SELECT [SKU]  FROM SKU WITH (NOLOCK) LEFT OUTER JOIN ColorDesc WITH (NOLOCK) ON (SKU.[ColorSeqNum] = ColorDesc.[ColorSeqNum]) WHERE ColorDesc.[SeqNum] = @PSN ";
                    cmd.CommandTimeout = 600;
                    List<string> existingSKUList = new List<string>();
                    // The collected SKUs go to CreateColorFromEC832Color, which builds its [Sku]
                    // clause from them.
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string sku = reader.GetString(0);
                            existingSKUList.Add(sku);
                        }
                    }
                    retVal = CreateColorFromEC832Color(prodSeqNum, dlSeqNum, senderID, existingSKUList, copyBuyToSell);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Creates and saves one Color for each EC_832Color row of download dlSeqNum, narrowed by a
        /// [Sku] clause built from existingSKUList, then copies pictures. The returned list holds
        /// the saved objects.
        /// </summary>
        public List<Zenlavo.Model.Composite.Color> CreateColorFromEC832Color(int prodSeqNum, int dlSeqNum, string senderID, List<string> existingSKUList, bool copyBuyToSell)
        {
            List<Zenlavo.Model.Composite.Color> retVal = new List<Zenlavo.Model.Composite.Color>();
            Zenlavo.Model.Composite.Color column;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT A.[PrivColor], A.[Pid_ColorName], A.[RecoveryFee], A.[Pid_ColorNum], A.[PrivColorNum], A.[DroppedDate], A.[SKU], A.[UPC], A.[ManufPartNum], A.[SellingUnit_Qty] FROM EC_832Color A WITH (NOLOCK) WHERE A.[ProdSeqNum] = @DLSN ";
                cmd.CommandTimeout = 600;
                SqlHelper.AddWithValue(cmd, "@DLSN", dlSeqNum);
                // AddSqlInClause appends the [Sku] condition to the SELECT. An empty list is
                // replaced by a single empty string, so the clause always has at least one value
                // to bind.
                if (existingSKUList.Count > 0) { SqlHelper.AddSqlInClause<string>(cmd, "@SKU", "[Sku]", existingSKUList, true, true); }
                else { SqlHelper.AddSqlInClause<string>(cmd, "@SKU", "[Sku]", new List<string>() { string.Empty }, true, true); }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row starts from Color.Get(0) and is marked as entered by
                        // e-commerce. ColorType 0 and the status from StatusHelper.Get(false) are
                        // the same for every imported color.
                        column = Zenlavo.Model.Composite.Color.Get(0);
                        column.EditByEntryType = EntryTypeFlag.ECommerce;
                        column.PriceListSeqNum = prodSeqNum;
                        column.PrivateColor = reader.GetString(0);
                        column.ColorDescription = reader.GetString(1);
                        column.RecoveryFee = reader.GetDouble(2);
                        column.ColorNum = reader.GetString(3);
                        column.PrivColorNum = reader.GetString(4);
                        column.ColorType = 0;
                        column.StatusFlag = StatusHelper.Get(false);
                        // DroppedDate arrives as text and is parsed into the inactive date.
                        column.InActiveDate = Date.DateFromString(reader.GetString(5));
                        column.TransDate = new Date();
                        column.SkuValue = reader.GetString(6);
                        column.UPC = reader.GetString(7);
                        column.SenderID = senderID;
                        column.Manf_SKU = reader.GetString(8);
                        // SellingUnit_Qty is stored as text, so it is trimmed before conversion;
                        // for example " 12 " gives 12.0.
                        column.BuyConversion = Utilities.ConvertType<double>(reader.GetString(9).Trim(), 0);
                        // Without copyBuyToSell, SellConversion keeps whatever Color.Get(0) gave
                        // it.
                        if (copyBuyToSell) { column.SellConversion = column.BuyConversion; }
                        retVal.Add(column);
                    }
                }
                // All rows are read before any Save, so no save runs while the reader is still
                // open.
                foreach (Zenlavo.Model.Composite.Color item in retVal)
                {
                    item.Save(false);
                }
            }
            // AddPictures runs after the saves because its INSERT only picks staging rows whose
            // SKU is found in SKU and is linked through ColorDesc to prodSeqNum.
            AddPictures(prodSeqNum, dlSeqNum);
            return retVal;
        }
        /// <summary>
        /// Color-move variant of CreateColorFromEC832Color with the same mapping and saving, but
        /// rows are chosen by exclusion instead of by a supplied SKU list.
        /// </summary>
        public List<Zenlavo.Model.Composite.Color> CreateColorFromEC832Color_ColorMove(int prodSeqNum, int dlSeqNum, string senderID, bool copyBuyToSell)
        {
            List<Zenlavo.Model.Composite.Color> retVal = new List<Zenlavo.Model.Composite.Color>();
            Zenlavo.Model.Composite.Color column;
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                // Keeps staging rows whose SKU is not already on any of the product's colors and
                // whose SeqNum is not in the global temp table. Blank SKUs on the product side are
                // ignored. The table name is interpolated because SQL Server cannot take a table
                // name as a parameter, while the numeric keys stay parameters.
                cmd.CommandText = $@"
        SELECT [PrivColor],[Pid_ColorName],[EC_832Color].[RecoveryFee],[Pid_ColorNum],[PrivColorNum],[DroppedDate],[SKU],[UPC],[ManufPartNum],[SellingUnit_Qty] 
        FROM EC_832Color WITH (NOLOCK) 
        WHERE [ProdSeqNum] = @DLSeqNum AND SKU NOT IN ( 
	        SELECT B.[Sku] 
	        FROM ColorDesc A WITH (NOLOCK)  
	        LEFT OUTER JOIN Sku B ON (A.[ColorSeqNum] = B.[ColorSeqNum])
	        WHERE B.[Sku] <> '' AND A.[SeqNum] = @ProdSeqNum) 
        AND EC_832Color.SeqNum NOT IN (
	        SELECT [ColorNum] 
	        FROM {_ecMultiMoveTempTableName} WITH (NOLOCK) )";
                SqlHelper.AddWithValue(cmd, "@DLSeqNum", dlSeqNum);
                SqlHelper.AddWithValue(cmd, "@ProdSeqNum", prodSeqNum);
                cmd.CommandTimeout = 600;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each field below is filled exactly as in CreateColorFromEC832Color, so
                        // the two mappings have to be kept in step.
                        column = Zenlavo.Model.Composite.Color.Get(0);
                        column.EditByEntryType = EntryTypeFlag.ECommerce;
                        column.PriceListSeqNum = prodSeqNum;
                        column.PrivateColor = reader.GetString(0);
                        column.ColorDescription = reader.GetString(1);
                        column.RecoveryFee = reader.GetDouble(2);
                        column.ColorNum = reader.GetString(3);
                        column.PrivColorNum = reader.GetString(4);
                        column.ColorType = 0;
                        column.StatusFlag = StatusHelper.Get(false);
                        column.InActiveDate = Date.DateFromString(reader.GetString(5));
                        column.TransDate = new Date();
                        column.SkuValue = reader.GetString(6);
                        column.UPC = reader.GetString(7);
                        column.SenderID = senderID;
                        column.Manf_SKU = reader.GetString(8);
                        // As in the normal path, SellingUnit_Qty is text; blank or non-numeric
                        // values become 0.
                        column.BuyConversion = Utilities.ConvertType<double>(reader.GetString(9).Trim(), 0);
                        if (copyBuyToSell) { column.SellConversion = column.BuyConversion; }
                        retVal.Add(column);
                    }
                }
                // Saving waits until the reader is disposed, as in the normal path.
                foreach (Zenlavo.Model.Composite.Color item in retVal)
                {
                    item.Save(false);
                }
            }
            // Pictures are copied after the saves for the same reason as in
            // CreateColorFromEC832Color.
            AddPictures(prodSeqNum, dlSeqNum);
            return retVal;
        }
        /// <summary>
        /// Pushes values from EC_IMP_COLORDESC, EC_IMP_COLORADD and EC_IMP_SKU onto the ColorDesc,
        /// ColorAdd and Sku rows with the same ColorSeqNum, then copies pictures. The statements
        /// carry no product or dlSeqNum filter, so they touch every row present in those import
        /// tables.
        /// </summary>
        public void Update(Product product, int dlSeqNum, bool canCopyBuyToSell)
        {
            Date today = new Date(DateTime.Today);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandTimeout = 600;
                // When the product has an e-commerce ID, the ColorDesc text and the ColorAdd
                // ColorNum are kept. Otherwise they are also overwritten from the import tables.
                if (!string.IsNullOrEmpty(product.ECProductID.Trim()))
                {
                    // RecoveryFee changes only when the import value is positive: an import of 0
                    // against a current 2.50 keeps 2.50, while an import of 3.00 replaces it.
                    // SellConversion is set only when canCopyBuyToSell is true.
                    cmd.CommandText = "UPDATE dbo.ColorDesc SET [RecoveryFee] = (CASE WHEN B.[RecoveryFee] > 0 THEN B.[RecoveryFee] ELSE A.[RecoveryFee] END), [BuyConversion] = B.[SellingUnitQty] " +
                        (canCopyBuyToSell ? ", [SellConversion] = B.[SellingUnitQty] " : "") +
                        "FROM dbo.ColorDesc A WITH (NOLOCK) LEFT OUTER JOIN EC_IMP_COLORDESC B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) WHERE B.[ColorSeqNum] IS NOT NULL ";
                    cmd.ExecuteNonQuery();
                    // Copies DroppedDate into InActiveDate and stamps TransDate with today's date
                    // as text, for every ColorAdd row that has an import row.
                    cmd.CommandText = "UPDATE dbo.ColorAdd SET [InActiveDate] = (SELECT A.[DroppedDate] FROM EC_IMP_COLORADD A WITH (NOLOCK) WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum]), [TransDate] = @TodayDate WHERE EXISTS (    SELECT A.[ColorSeqNum]    FROM EC_IMP_COLORADD A WITH (NOLOCK)    WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum] )";
                    SqlHelper.AddWithValue(cmd, "@TodayDate", today.ToString());
                    cmd.ExecuteNonQuery();
                    // Clears @TodayDate because the Sku update takes no parameters; it is added
                    // again for the status update.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "UPDATE dbo.Sku SET [UPC] = (SELECT A.[DLUPC] FROM EC_IMP_SKU A WITH (NOLOCK) WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum]), [Manf_SKU] = (SELECT A.[ManufPartNum] FROM EC_IMP_SKU A WITH (NOLOCK) WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum]) WHERE EXISTS (    SELECT A.[ColorSeqNum]    FROM EC_IMP_SKU A WITH (NOLOCK)    WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum])";
                    cmd.ExecuteNonQuery();
                    // Sets Status 1 on imported colors whose inactive date is set and is today or
                    // earlier. This branch uses <= and the other branch uses <, so a color dropped
                    // today is flagged here but not there.
                    cmd.CommandText = "UPDATE dbo.ColorAdd SET [Status] = 1  WHERE EXISTS (    SELECT A.[ColorSeqNum]    FROM EC_IMP_COLORADD A WITH (NOLOCK)    WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum]) AND [InActiveDate] <= @TodayDate AND [InactiveDate] <> '' ";
                    SqlHelper.AddWithValue(cmd, "@TodayDate", today.ToString());
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Same as the branch above, plus the ColorDesc text taken from Pid_ColorName.
                    cmd.CommandText = "UPDATE dbo.ColorDesc SET [ColorDesc] = B.[Pid_ColorName], [RecoveryFee] = (CASE WHEN B.[RecoveryFee] > 0 THEN B.[RecoveryFee] ELSE A.[RecoveryFee] END), [BuyConversion] = B.[SellingUnitQty] " +
                        (canCopyBuyToSell ? ", [SellConversion] = B.[SellingUnitQty] " : "") +
                        "FROM dbo.ColorDesc A WITH (NOLOCK) LEFT OUTER JOIN EC_IMP_COLORDESC B WITH (NOLOCK) ON (A.[ColorSeqNum] = B.[ColorSeqNum]) WHERE B.[ColorSeqNum] IS NOT NULL ";
                    cmd.ExecuteNonQuery();
                    // Also overwrites ColorNum from PIDColorNum, together with the same
                    // InActiveDate and TransDate updates.
                    cmd.CommandText = "UPDATE dbo.ColorAdd SET [ColorNum] = (SELECT A.[PIDColorNum] FROM EC_IMP_COLORADD A WITH (NOLOCK) WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum]), [InActiveDate] = (SELECT A.[DroppedDate] FROM EC_IMP_COLORADD A WITH (NOLOCK) WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum]), [TransDate] = @TodayDate WHERE EXISTS (    SELECT A.[ColorSeqNum]    FROM EC_IMP_COLORADD A WITH (NOLOCK)    WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum] )";
                    SqlHelper.AddWithValue(cmd, "@TodayDate", today.ToString());
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText = "UPDATE dbo.Sku SET [UPC] = (SELECT A.[DLUPC] FROM EC_IMP_SKU A WITH (NOLOCK) WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum]), [Manf_SKU] = (SELECT A.[ManufPartNum] FROM EC_IMP_SKU A WITH (NOLOCK) WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum]) WHERE Exists (    SELECT A.[ColorSeqNum]    FROM EC_IMP_SKU A WITH (NOLOCK)    WHERE A.[ColorSeqNum] = SKU.[ColorSeqNum] )";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE dbo.ColorAdd SET [Status] = 1 WHERE EXISTS (SELECT A.[ColorSeqNum] FROM EC_IMP_COLORADD A WITH (NOLOCK) WHERE A.[ColorSeqNum] = ColorAdd.[ColorSeqNum]) AND [InActiveDate] < @TodayDate AND [InactiveDate] <> '' ";
                    SqlHelper.AddWithValue(cmd, "@TodayDate", today.ToString());
                    cmd.ExecuteNonQuery();
                }
            }
            // Pictures are copied for the product's SeqNum whichever branch ran.
            AddPictures(product.SeqNum, dlSeqNum);
        }
        /// <summary>
        /// Inserts ProdURL rows, using Observation as the Description, for pictures on staging
        /// colors of dlSeqNum whose SKU belongs to a color of product prodSeqNum. URLs already
        /// stored for any color of that product are skipped, and colors without a picture drop out
        /// through the URL IS NOT NULL test. For example, a color with pictures A and B, where A is
        /// already in ProdURL, adds only B.
        /// </summary>
        public void AddPictures(int prodSeqNum, int dlSeqNum)
        {
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "INSERT INTO dbo.ProdURL ([ColorSeqNum], [Description], [URL]) SELECT D.[ColorSeqNum], B.[Observation], B.[URL] FROM EC_832Color A WITH (NOLOCK) LEFT OUTER JOIN EC_832Pict B WITH (NOLOCK) ON (A.[SeqNum] = B.[ColorSeqNum]) LEFT OUTER JOIN SKU C WITH (NOLOCK) ON (A.[SKU] = C.[SKU]) LEFT OUTER JOIN ColorDesc D WITH (NOLOCK) ON (C.[ColorSeqNum] = D.[ColorSeqNum]) WHERE A.[ProdSeqNum] = @DSN AND D.[SeqNum] = @PSN AND B.[URL] NOT IN (    SELECT PU.[URL]    FROM ProdURL PU WITH (NOLOCK)    LEFT OUTER JOIN ColorDesc CD WITH (NOLOCK) ON (CD.[ColorSeqNum] = PU.[ColorSeqNum])    WHERE CD.[SeqNum] = @PSN ) AND B.[Url] IS NOT NULL ";
                SqlHelper.AddWithValue(cmd, "@PSN", prodSeqNum);
                SqlHelper.AddWithValue(cmd, "@DSN", dlSeqNum);
                cmd.CommandTimeout = 600;
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
