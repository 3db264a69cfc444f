/*
 * Looks up the price-list row and color row that match an order line's style, supplier, product
 * code and other attributes, and stores their sequence numbers on the line. The query shape
 * depends on the inventory type and, for items, on whether item product groups are used. Each
 * variant can be narrowed to the owning order's store. Only the first matching row is read, after
 * which the line's product info is reloaded from the new references; if no row matches, the line
 * is left unchanged.
 */
using System.Data.SqlClient;
using Zenlavo.Database;
using Zenlavo.Utility;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Composite;

namespace Zenlavo.BusinessLogic.OrderEntry
{
  public static class LineReference
  {
    /// <summary>
    /// OwningOrder must be set when store-specific pricing is on, since its Store is read then.
    /// </summary>
    public static void SetReferenceInfo(OrderLine inOrderLine)
    {      
      using (SqlCommand command = DbLogon.SqlCommand)
      {
        switch(inOrderLine.InventoryTypeFlag)
        {
          case InventoryType.Roll:

            // Roll rows need a ProdAdd status of 0 and a RollAdd width equal to the line width at
            // 2 decimals, so 12.004 matches 12.00. A row passes with a matching color, or with no
            // color at all when the line's color is TBD.
            command.CommandText = "Select C.SeqNum,D.ColorSeqNum " +
              "From PriceList C  " +
              "Left Outer Join ColorDesc D On @Color = D.PrivateColor and C.SeqNum = D.SeqNum AND D.SeqNum Is Not Null " +
              "Left Outer Join RollAdd E On C.SeqNum = E.PriceListSeqNum " +
              "Left Outer Join ProdAdd F On C.SeqNum = F.PriceListSeqNum " +
              "Where C.Private_Style = @Private_Style AND @Supplier = C.Supplier AND @Pr_Code = C.Pr_Code AND C.SeqNum Is Not Null AND Round(@Width, 2) = Round(E.RollWidth, 2) " +
              " AND F.[Status] = 0 AND (D.ColorSeqNum Is Not Null OR (@TBD_Color = 1 AND D.ColorSeqNum Is Null))";

            SqlHelper.AddWithValue(command, "@Private_Style", inOrderLine.Style);
            SqlHelper.AddWithValue(command, "@Color", inOrderLine.Color);
            SqlHelper.AddWithValue(command, "@Pr_Code", inOrderLine.Pr_Code);
            SqlHelper.AddWithValue(command, "@Supplier", inOrderLine.Supplier);
            SqlHelper.AddWithValue(command, "@Width", inOrderLine.Width);
            // TBD_Color is sent as 1 or 0 so the SQL can test it.
            SqlHelper.AddWithValue(command, "@TBD_Color", inOrderLine.TBD_Color == true ? 1 : 0);

            // With store-specific pricing, rows are limited to the owning order's store.
            if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
            {
              command.CommandText += " AND (C.[Store_Code]=@Store)";              
              SqlHelper.AddWithValue(command, "@Store", inOrderLine.OwningOrder.Store);
            }

            break;

          case InventoryType.Item:

            if (!DbLogon.SystemConfiguration.OrderEntry.UseItemProductsGroup)
            {
              // Without product groups, the line's Roll_Item_Num must equal the price list's
              // PrivStyleNum.
              command.CommandText = "Select C.SeqNum,D.ColorSeqNum " +
                                    "From PriceList C  " +
                                    "Left Outer Join ColorDesc D On @Color = D.PrivateColor and C.SeqNum = D.SeqNum " +
                                    "Left Outer Join ProdAdd E On E.PriceListSeqNum = C.SeqNum " +
                                    "Left Outer Join ColorAdd F On D.ColorSeqNum = F.ColorSeqNum " +
                                    "Where E.[Status] = 0 AND @Private_Style = C.Private_Style AND @Supplier = C.Supplier AND @Pr_Code = C.Pr_Code AND @Units = C.Units AND C.PrivStyleNum = @Roll_Item_Num AND (D.ColorSeqNum Is Not Null OR (@TBD_Color = 1 AND D.ColorSeqNum Is Null)) AND C.SeqNum Is Not Null";

              SqlHelper.AddWithValue(command, "@Private_Style", inOrderLine.Style);
              SqlHelper.AddWithValue(command, "@Color", inOrderLine.Color);
              SqlHelper.AddWithValue(command, "@Supplier", inOrderLine.Supplier);
              SqlHelper.AddWithValue(command, "@Pr_Code", inOrderLine.Pr_Code);
              SqlHelper.AddWithValue(command, "@Units", inOrderLine.Units);
              SqlHelper.AddWithValue(command, "@Roll_Item_Num", inOrderLine.Roll_Item_Num);
              SqlHelper.AddWithValue(command, "@TBD_Color", inOrderLine.TBD_Color == true ? 1 : 0);

              if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
              {
                command.CommandText += " AND (C.[Store_Code]=@Store)";
                SqlHelper.AddWithValue(command, "@Store", inOrderLine.OwningOrder.Store);
              }

            }
            else
            {
              // With product groups, Roll_Item_Num is matched against the color's ColorNum
              // instead, so the color join decides which row is found.
              command.CommandText = "Select C.SeqNum,D.ColorSeqNum " +
                                    "From PriceList C  " +
                                    "Left Outer Join ColorDesc D On @Color = D.PrivateColor and C.SeqNum = D.SeqNum " +
                                    "Left Outer Join ProdAdd E On E.PriceListSeqNum = C.SeqNum " +
                                    "Left Outer Join ColorAdd F On D.ColorSeqNum = F.ColorSeqNum " +
                                    "Where @Private_Style = C.Private_Style AND @Supplier = C.Supplier AND @Pr_Code = C.Pr_Code AND @Units = C.Units AND " +
                                    " E.[Status] = 0 AND F.ColorNum = @Roll_Item_Num AND (D.ColorSeqNum Is Not Null OR (@TBD_Color = 1 AND D.ColorSeqNum Is Null)) AND C.SeqNum Is Not Null";

              SqlHelper.AddWithValue(command, "@Private_Style", inOrderLine.Style);
              SqlHelper.AddWithValue(command, "@Color", inOrderLine.Color);
              SqlHelper.AddWithValue(command, "@Supplier", inOrderLine.Supplier);
              SqlHelper.AddWithValue(command, "@Pr_Code", inOrderLine.Pr_Code);
              SqlHelper.AddWithValue(command, "@Units", inOrderLine.Units);
              SqlHelper.AddWithValue(command, "@Roll_Item_Num", inOrderLine.Roll_Item_Num);
              SqlHelper.AddWithValue(command, "@TBD_Color", inOrderLine.TBD_Color == true ? 1 : 0);

              if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
              {
                command.CommandText += " AND (C.[Store_Code]=@Store)";              
                SqlHelper.AddWithValue(command, "@Store", inOrderLine.OwningOrder.Store);
              }

            }

            break;

          case InventoryType.Service:

            // Services have no color; the second column is a constant 0 so the reader below still
            // sees two columns.
            command.CommandText = "SELECT C.[SeqNum],0 " +
                                   "FROM PriceList C  " +
                                  "Left Outer Join ProdAdd D On C.SeqNum = D.PriceListSeqNum " +
                                  "Where D.[Status] = 0 AND @Private_Style = C.Private_Style AND @Supplier = C.Supplier AND @Pr_Code = C.Pr_Code AND @Units = C.Units AND C.PrivStyleNum = @Roll_Item_Num " +
                                   " AND C.SeqNum Is Not Null";

            SqlHelper.AddWithValue(command, "@Private_Style", inOrderLine.Style);
            SqlHelper.AddWithValue(command, "@Supplier", inOrderLine.Supplier);
            SqlHelper.AddWithValue(command, "@Pr_Code", inOrderLine.Pr_Code);
            SqlHelper.AddWithValue(command, "@Units", inOrderLine.Units);
            SqlHelper.AddWithValue(command, "@Roll_Item_Num", inOrderLine.Roll_Item_Num);

            if (DbLogon.SystemConfiguration.ProductSettings.StoreSpecificPricing)
            {
              command.CommandText += " AND (C.[Store_Code]=@Store)";              
              SqlHelper.AddWithValue(command, "@Store", inOrderLine.OwningOrder.Store);
            }

            break;

          case InventoryType.Unknown:

            // Unknown types return one row of zeros, so the line's PriceListSeqNum is reset to 0
            // and its product info reloaded.
            command.CommandText = "SELECT 0,0";

            break;

        }

        using (SqlDataReader reader = command.ExecuteReader())
        {
          // Only the first row is used; any further matches are left unread.
          if (reader.Read())
          {
            // 0 is passed as the fallback value for each column.
            int priceListSeqNum = SqlHelper.GetInt32(reader, 0, 0);
            int colorSeqNum = SqlHelper.GetInt32(reader, 1, 0);

            inOrderLine.LineExtra.PriceListSeqNum = priceListSeqNum;

            // The color reference is left as it was for TBD colors and for services, whose query
            // gives no real color row.
            if (!inOrderLine.TBD_Color && inOrderLine.InventoryTypeFlag != InventoryType.Service)
            {
                inOrderLine.LineExtra.ColorSeqNum = colorSeqNum;
            }

            // Product info is reloaded after the references change so that it follows the new
            // price-list row.
            inOrderLine.LineProductInfo =  LineProductInfo.Get(inOrderLine);
          }

        }

      }

    }

  }
}
