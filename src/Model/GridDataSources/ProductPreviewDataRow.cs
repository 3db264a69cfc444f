/*
 * Builds the rows for a product preview grid: List runs one SELECT over the price list table,
 * left-joined to ProdAdd, RollAdd and PriceEc. It lets the ProductFind add its filter, then turns
 * each result row into a ProductPreviewDataRow. The constructor reads columns by position, so the
 * SELECT column order and the constructor's ordinals must change together. Store captions come
 * from a store dictionary loaded once per query and handed to every row.
 */
using Zenlavo.Database;
using Zenlavo.Model.Find.Product;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{
  public class ProductPreviewDataRow
  {
    /// <summary>
    /// Expects a reader positioned on a row from List's SELECT and reads ordinals 0 through 25. A
    /// wrong ordinal or a type mismatch throws, which List turns into an empty result.
    /// </summary>
    public ProductPreviewDataRow(SqlDataReader r, Dictionary<int, StoreDisplay> inStoreDCT)
    {
      Store = r.GetInt32(0);
      ProductCode = r.GetString(1);
      PrivateStyle = r.GetString(2);
      SupplierStyle = r.GetString(3);
      ItemNum = r.GetString(4);
      Supplier = r.GetString(5);
      Manufacturer = r.GetString(6);
      RollCost = r.GetDouble(7);
      CutCost = r.GetDouble(8);
      TransDate = Date.DateFromString(r.GetString(9));
      Units = r.GetString(10);
      SerialNumber = r.GetString(11);
      ToxicityNumber = SqlHelper.GetString(r, 12, "");
      FreeText = r.GetString(13);
      Weight = r.GetDouble(14);
      RollLength = r.GetDouble(15);
      RollWidth = r.GetDouble(16);
      // FOBPoint comes from ProdAdd without COALESCE, so a price list row with no ProdAdd row
      // gives null here. SqlHelper with a fallback is used because GetString throws on a database
      // null.
      FreightOnBoardPoint = SqlHelper.GetString(r, 17, "");
      SenderId = r.GetString(18);
      AccountNumber = r.GetString(19);
      SeqNum = r.GetInt32(20);
      // Status and entry type come from the ProdAdd left join. A price list row with no ProdAdd
      // row yields nulls here, which fall back to the defaults.
      Status = Utilities.ConvertType<StatusFlag>(SqlHelper.GetByte(r, 21, 0), StatusFlag.Active);
      EntryType = Utilities.ConvertType<EntryTypeFlag>(SqlHelper.GetByte(r, 22, 0), EntryTypeFlag.Imported);
      // Both dates fall back to an empty string before parsing, for the same missing ProdAdd row.
      InputDate = Date.DateFromString(SqlHelper.GetString(r, 23, ""));
      CancelDate = Date.DateFromString(SqlHelper.GetString(r, 24, ""));
      Collection = SqlHelper.GetString(r, 25, "");

      // The store number becomes long and short captions through the dictionary that List loaded
      // once for the whole result.
      StoreDisplay storeDisplay =
        StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false);
      StoreCaptionLong = storeDisplay.StoreCaptionLong;
      StoreCaptionShort = storeDisplay.StoreCaptionShort;
    }

    public int Store { get; set; }
    public string ProductCode { get; set; }
    public string PrivateStyle { get; set; }
    public string SupplierStyle { get; set; }
    public string ItemNum { get; set; }
    public string Supplier { get; set; }
    public string Manufacturer { get; set; }
    public double RollCost { get; set; }
    public double CutCost { get; set; }
    public Date TransDate { get; set; }
    public string Units { get; set; }
    public string SerialNumber { get; set; }
    public string ToxicityNumber { get; set; }
    public string FreeText { get; set; }
    public double Weight { get; set; }
    public double RollLength { get; set; }
    public double RollWidth { get; set; }
    public string FreightOnBoardPoint { get; set; }
    public string SenderId { get; set; }
    public string AccountNumber { get; set; }
    public int SeqNum { get; set; }
    public StatusFlag Status { get; set; }
    public EntryTypeFlag EntryType { get; set; }
    public Date InputDate { get; set; }
    public Date CancelDate { get; set; }
    public string Collection { get; set; }
    public string StoreCaptionLong { get; set; }
    public string StoreCaptionShort { get; set; }

    /// <summary>
    /// Returns an empty list on any exception, including a null productFind, so a caller cannot
    /// tell a failed query from a search with no matches.
    /// </summary>
    public static List<ProductPreviewDataRow> List(ProductFind productFind)
    {
      List<ProductPreviewDataRow> rstRet = new List<ProductPreviewDataRow>();
      try
      {
        // The command is stored on productFind so BuildFilter can work on it, and the using
        // disposes it once the reader is done. productFind still holds the disposed command
        // afterwards.
        using (productFind.SqlCommand = DbLogon.SqlCommand)
        {
          // DISTINCT collapses identical rows that the three left joins can produce when a price
          // list row matches several add-on rows.
          productFind.SqlCommand.CommandText =
            "SELECT DISTINCT [PriceList].[Store_Code], "
            + " [PriceList].[Pr_Code], "
            + " [PriceList].[Private_Style], "
            + " [PriceList].[Supplier_Style], "
            + " [PriceList].[StyleNum], "
            + " [PriceList].[Supplier], "
            + " [PriceList].[Manufacturer], "
            + " [PriceList].[Roll_Price], "
            + " [PriceList].[Cut_Price], "
            + " [PriceList].[TransDate], "
            + " [PriceList].[Units], "
            + " [PriceList].[SerialNo], "
            + " COALESCE([RollAdd].[ToxicityNum],'') as [ToxicityNum], "
            + " [PriceList].[FreeText_], "
            + " COALESCE([RollAdd].[Weight], 0) as [Weight], "
            + " COALESCE([RollAdd].[RollLength], '') AS [RollLength], "
            + " COALESCE([RollAdd].[RollWidth], '') AS [RollWidth], "
            + " [ProdAdd].[FOBPoint], "
            + " COALESCE([PriceEc].[SenderId], '')  AS [SenderId], "
            + " COALESCE([PriceEc].[AcctNum], '') AS [AccountNumber], "
            + " [PriceList].[SeqNum], "
            + " [ProdAdd].[Status], [ProdAdd].[EntryType], [ProdAdd].[InputDate],  "
            + " [ProdAdd].[CancelDate], [ProdAdd].[Collection]  "
            + " FROM [PriceList] WITH(NOLOCK) "
            + " LEFT OUTER JOIN [ProdAdd] WITH(NOLOCK) "
            + " ON [PriceList].[SeqNum] = [ProdAdd].[PriceListSeqNum] "
            + " LEFT OUTER JOIN [RollAdd] WITH(NOLOCK) "
            + " ON [PriceList].[Seqnum] = [RollAdd].[PriceListSeqNum] "
            + " LEFT OUTER JOIN [PriceEc] WITH(NOLOCK) "
            + " ON [PriceList].[SeqNum] = [PriceEc].[PriceListSeqnum] "
            + " ";
          // Called after the base SELECT text is set and before ExecuteReader, so whatever the
          // filter adds is in place when the command runs.
          productFind.BuildFilter(false);

          var storeDct = StoreResolver.GetStoresDct();

          using (SqlDataReader reader = productFind.SqlCommand.ExecuteReader())
          {
            while (reader.Read())
            {
              rstRet.Add(new ProductPreviewDataRow(reader, storeDct));
            }
          }
        }
      }
      catch (Exception)
      {
        rstRet = new List<ProductPreviewDataRow>();
      }
      return rstRet;
    }
  }
}
