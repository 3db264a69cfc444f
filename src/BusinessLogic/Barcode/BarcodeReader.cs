/*
 * Classifies a scanned barcode string and fills a BarcodeInfo with the price list, color and
 * product code it resolves to. BarcodeReader.Read trims asterisks and picks a type from an
 * uppercase first letter, which it then strips. A code without that letter is typed by lookups in
 * InventoryBarcodeMaster and BarCode instead. Read then dispatches to one Process method per type.
 * These query the database through fresh commands from Database.DbLogon and chain into shared
 * helpers (GetPricingInfoFromColor, GetColorSeqNumFromPriceListSeqNum, GetPCFromSeqNums), each
 * writing back into the same BarcodeInfo. BarcodeTypeHelper separately maps stored type codes to
 * BarcodeType.
 */
using Zenlavo.Utility;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;
using System.Data.SqlClient;
using System;
using System.Linq;

namespace Zenlavo.BusinessLogic.Barcode
{
    public static class BarcodeTypeHelper
    {
        /// <summary>
        /// Maps a stored type code to a BarcodeType by exact match; null, empty or whitespace input
        /// gives Unknown.
        /// </summary>
        public static BarcodeType FromString(string barcodeType)
        {
            var ret = BarcodeType.Unknown;

            if (!string.IsNullOrWhiteSpace(barcodeType))
            {
                switch (barcodeType)
                {
                    case "C":
                        ret = BarcodeType.CCASpecial;
                        break;
                    case "P":
                        ret = BarcodeType.PricingColor;
                        break;
                    case "S":
                        ret = BarcodeType.Sample;
                        break;
                    case "I":
                        ret = BarcodeType.ItemInventory;
                        break;
                    case "R":
                        ret = BarcodeType.ZenlavoBarcode;
                        break;
                    case "RBCUPC":
                        ret = BarcodeType.ZenlavoBarcodeUPC;
                        break;
                    case "BarcodeFile":
                        ret = BarcodeType.BarcodeFile;
                        break;
                    case "PC":
                        ret = BarcodeType.PriceList;
                        break;
                    default:
                        {
                            // Any other code starting with an uppercase letter counts as a buying
                            // group, so "CX" gives BuyingGroup although "C" alone gives
                            // CCASpecial; "9A" gives Unknown.
                            if (barcodeType[0] >= 'A' && barcodeType[0] <= 'Z')
                            {
                                ret = BarcodeType.BuyingGroup;
                            }
                            else
                            {
                                ret = BarcodeType.Unknown;
                            }
                        }
                        break;
                }
            }

            return ret;
        }
    }

    public static class BarcodeReader
    {
        /// <summary>
        /// Blank input, or input of only one or two digits, returns the BarcodeInfo as constructed,
        /// without any database lookup.
        /// </summary>
        public static BarcodeInfo Read(string barcode)
        {
            var ret = new BarcodeInfo();

            if (!string.IsNullOrWhiteSpace(barcode))
            {
                // Digit-only codes of length one or two are skipped; any code with a non-digit, or
                // longer than two characters, goes on. For example "12" is ignored but "123" and
                // "X1" are read.
                if (!IsDigitsOnly(barcode) || barcode.Length > 2)
                {
                    // Only leading and trailing asterisks are removed, so "*C123*" becomes "C123".
                    ret.Barcode = barcode.Trim(new char[] { '*' });

                    // An uppercase first letter selects the type and is stripped from Barcode, so
                    // "P1234" becomes Pricing with Barcode "1234".
                    if (ret.Barcode[0] >= 'A' && ret.Barcode[0] <= 'Z')
                    {
                        if (ret.Barcode[0] == 'C')
                        {
                            ret.BarcodeType = BarcodeType.CCASpecial;
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                        else if (ret.Barcode[0] == 'P')
                        {
                            ret.BarcodeType = BarcodeType.Pricing;
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                        else if (ret.Barcode[0] == 'S')
                        {
                            ret.BarcodeType = BarcodeType.Sample;
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                        else if (ret.Barcode[0] == 'I')
                        {
                            ret.BarcodeType = BarcodeType.ItemInventory;
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                        else if (ret.Barcode[0] == 'R')
                        {
                            ret.BarcodeType = BarcodeType.ZenlavoBarcode;
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                        else
                        {
                            // Any other uppercase letter is kept as the buying group prefix;
                            // "X555" gives BuyingGroup "X" and Barcode "555".
                            ret.BarcodeType = BarcodeType.BuyingGroup;
                            ret.BuyingGroup = ret.Barcode[0].ToString();
                            ret.Barcode = ret.Barcode.Substring(1, ret.Barcode.Length - 1);
                        }
                    }
                    else
                    {
                        // A code without an uppercase first letter is checked as a UPC in
                        // InventoryBarcodeMaster, then in the BarCode table, and otherwise falls
                        // back to PriceList.
                        using (var cmd = Database.DbLogon.SqlCommand)
                        {
                            cmd.CommandText =
                                "SELECT COUNT(*) " +
                                "FROM [dbo].[InventoryBarcodeMaster] WITH(NOLOCK) " +
                                "WHERE [UPC]=@P1"
                                ;
                            SqlHelper.AddWithValue(cmd, "@P1", ret.Barcode);
                            if (SqlHelper.ExecuteScalar<int>(cmd) != 0)
                            {
                                ret.BarcodeType = BarcodeType.ZenlavoBarcodeUPC;
                            }

                            if (ret.BarcodeType == BarcodeType.Unknown)
                            {
                                // The @P1 parameter added above is reused here with the same
                                // barcode value.
                                cmd.CommandText =
                                    "SELECT COUNT(*) " +
                                    "FROM [dbo].[BarCode] WITH(NOLOCK) " +
                                    "WHERE [Barcode]=@P1"
                                    ;
                                
                                if (SqlHelper.ExecuteScalar<int>(cmd) != 0)
                                {
                                    ret.BarcodeType = BarcodeType.BarcodeFile;
                                }
                            }

                            if (ret.BarcodeType == BarcodeType.Unknown)
                            {
                                ret.BarcodeType = BarcodeType.PriceList;
                            }
                        }
                    }

                    // IsValid is set true before processing, so that a failed color lookup in
                    // GetPricingInfoFromColor on the Pricing, Sample and BuyingGroup paths can
                    // still set it false.
                    ret.IsValid = true;

                    // BuyingGroup has no case of its own and reaches ProcessBuyingGroup through
                    // default.
                    switch (ret.BarcodeType)
                    {
                        case BarcodeType.CCASpecial:
                            ProcessCCASpecial(ret);
                            break;
                        case BarcodeType.Pricing:
                            ProcessPricing(ret);
                            break;
                        case BarcodeType.Sample:
                            ProcessSample(ret);
                            break;
                        case BarcodeType.ItemInventory:
                            ProcessItemSysRefNum(ret);
                            break;
                        case BarcodeType.ZenlavoBarcode:
                            ProcessZENLAVOBarcode(ret);
                            break;
                        case BarcodeType.ZenlavoBarcodeUPC:
                            ProcessZENLAVOBarcodeUPC(ret);
                            break;
                        case BarcodeType.BarcodeFile:
                            ProcessBarFileUPC(ret);
                            break;
                        case BarcodeType.PriceList:
                            ProcessPC(ret);
                            break;
                        default:
                            ProcessBuyingGroup(ret);
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Resolves a CCA special: "123/45" is split into private style "123" and private color
        /// "45" and matched on both, while text without '/' is matched on style alone. Only price
        /// lists whose ProdAdd status is 0 qualify, and only the first row read is used.
        /// </summary>
        private static void ProcessCCASpecial(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                if (barcodeInfo.Barcode.Contains('/'))
                {
                    var barcodeItem = barcodeInfo.Barcode.Split(new char[] { '/' });
                    
                    barcodeInfo.PrivateStyleNumber = barcodeItem[0];
                    barcodeInfo.PrivateColorNumber = barcodeItem[1];
                    
                    cmd.CommandText =
                        "Select A.Seqnum, C.ColorSeqNum, A.Pr_Code " +
                        "From Pricelist A " +
                        "Join ProdAdd B On A.SeqNum = B.PriceListSeqNum " +
                        "Join ColorAdd C On A.SeqNum = C.PriceListSeqNum " +
                        "Where A.PrivStyleNum = @PrivStyleNum and C.PrivColorNum = @PrivColorNum " +
                        "And B.Status = 0"
                        ;

                    SqlHelper.AddWithValue(cmd, "@PrivStyleNum", barcodeInfo.PrivateStyleNumber);
                    SqlHelper.AddWithValue(cmd, "@PrivColorNum", barcodeInfo.PrivateColorNumber);
                }
                else
                {
                    barcodeInfo.PrivateStyleNumber = barcodeInfo.Barcode;
                    
                    // The style-only query selects a literal 0 as the color, so the fallback below
                    // chooses one.
                    cmd.CommandText = "Select A.Seqnum,0,A.Pr_Code " +
                        "From Pricelist A " +
                        "Join ProdAdd B On A.SeqNum = B.PriceListSeqNum " +
                        "Where A.PrivStyleNum = @PrivStyleNum " +
                        "And B.Status = 0"
                        ;

                    SqlHelper.AddWithValue(cmd, "@PrivStyleNum", barcodeInfo.PrivateStyleNumber);
                }

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        barcodeInfo.PriceListSeqNum = reader.GetInt32(0);
                        barcodeInfo.ColorSeqNum = reader.GetInt32(1);
                        barcodeInfo.ProductCode = reader.GetString(2);
                    }
                }

                // A zero color, as the style-only query always gives, is replaced by the first
                // ColorDesc color for the price list.
                if(barcodeInfo.ColorSeqNum == 0)
                {
                    GetColorSeqNumFromPriceListSeqNum(barcodeInfo);
                }
            }
        }

        /// <summary>
        /// Barcode has already lost its leading 'P'. A following 'C' marks a price list seq num:
        /// "PC250" gives PriceListSeqNum 250, then its first color and, only if one exists, its
        /// product code. Any other text is taken as a color seq num and the type becomes
        /// PricingColor.
        /// </summary>
        private static void ProcessPricing(BarcodeInfo barcodeInfo)
        {
            if (barcodeInfo.Barcode[0] == 'C')
            {
                // A non-numeric tail after 'C' leaves price list, color and product code
                // untouched.
                if (int.TryParse(barcodeInfo.Barcode.Substring(1), out int ret))
                {
                    barcodeInfo.PriceListSeqNum = ret;
                    if (GetColorSeqNumFromPriceListSeqNum(barcodeInfo))
                    {
                        GetPCFromSeqNums(barcodeInfo);
                    }
                }
            }
            else
            {
                barcodeInfo.BarcodeType = BarcodeType.PricingColor;

                GetPricingInfoFromColor(barcodeInfo, barcodeInfo.Barcode);
            }
        }

        /// <summary>
        /// Sample scans take their color from SampInv. The barcode text is the sample's SeqNum,
        /// so GetPricingInfoFromColor is given the SampInv color, not that text.
        /// </summary>
        private static void ProcessSample(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 [RFMSCOLORSEQNUM] FROM [dbo].[SampInv] WITH(NOLOCK) WHERE (SeqNum = @SeqNum)";
                SqlHelper.AddWithValue(cmd, "@SeqNum", barcodeInfo.Barcode);
                barcodeInfo.ColorSeqNum = SqlHelper.ExecuteScalar<int>(cmd);
            }

            GetPricingInfoFromColor(barcodeInfo, barcodeInfo.ColorSeqNum.ToString());
        }

        /// <summary>
        /// Resolves an "I" barcode to an ItemInventory SystemRefNum, then copies that row's price
        /// list, color and product code.
        /// </summary>
        private static void ProcessItemSysRefNum(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                //if the item has been used and is back in stock... use that item. Otherwise get the most recent SystemRefNum
                cmd.CommandText = 
                    "Select SystemRefNum " +
                    "From ItemInventory " +
                    "Where SystemRefNum = @SystemRefNum " +
                    "Union " +
                    "Select Child " +
                    "From InvLinkTable A " +
                    "Join ItemInventory B On A.Child = B.SystemRefNum " +
                    "Where ProdType = 'I' AND Parent = @SystemRefNum and Round(Qty_Avail,3) > 0.0 " +
                    "Order By SystemRefNum Desc"
                    ;
                SqlHelper.AddWithValue(cmd, "@SystemRefNum", barcodeInfo.Barcode);
                // With the descending order, the scalar is the highest SystemRefNum among the
                // scanned one and its linked item children with quantity available.
                barcodeInfo.SystemRefNum = SqlHelper.ExecuteScalar<int>(cmd);
            }

            // Zero means nothing matched, and the detail query is skipped.
            if (barcodeInfo.SystemRefNum > 0)
            {
                using (var cmd = Database.DbLogon.SqlCommand)
                {
                    cmd.CommandText =
                        "Select SystemRefNum, " +
                        "PriceListSeqNum, " +
                        "ColorSeqNum, " +
                        "Pr_Code " +
                        "From ItemInventory " +
                        "Where SystemRefNum = @SystemRefNum"
                        ;
                    SqlHelper.AddWithValue(cmd, "@SystemRefNum", barcodeInfo.SystemRefNum);
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        { 
                            if(barcodeInfo.SystemRefNum == reader.GetInt32(0))
                            {
                                barcodeInfo.PriceListSeqNum = reader.GetInt32(1);
                                barcodeInfo.ColorSeqNum = reader.GetInt32(2);
                                barcodeInfo.ProductCode = reader.GetString(3);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves an "R" barcode through the ZENLAVOBarCode table. When more than one inventory
        /// row shares the barcode, the newest SystemRefNum supplies the price list.
        /// </summary>
        private static void ProcessZENLAVOBarcode(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = 
                    "Select Count(*) " +
                    "From ItemInventory " +
                    "Where SystemRefNum In (Select SystemRefNum From ZENLAVOBarCode Where ZENLAVOBarCode = @ZENLAVOBarcode)"
                    ;
                SqlHelper.AddWithValue(cmd, "@ZENLAVOBarcode", barcodeInfo.Barcode);
                // The barcode is resolved further only if at least one ItemInventory row is linked
                // to it.
                if(SqlHelper.ExecuteScalar<int>(cmd) > 0)
                {
                    // A non-numeric barcode still continues. ZenlavoBarCode is just left at its
                    // default.
                    if (int.TryParse(barcodeInfo.Barcode, out int ret))
                    {
                        barcodeInfo.ZenlavoBarCode = ret;
                    }

                    // The @ZENLAVOBarcode parameter carries over from the count query above.
                    cmd.CommandText = 
                        "Select PricelistSeqNum " +
                        "From ItemInventory " +
                        "Where SystemRefNum " +
                        "IN (Select Top 1 SystemRefNum From ZENLAVOBarCode Where ZENLAVOBarCode = @ZENLAVOBarcode Order By SystemRefNum Desc)"
                        ;
                    barcodeInfo.PriceListSeqNum = SqlHelper.ExecuteScalar<int>(cmd);

                    // The product code is looked up only for a nonzero price list; no color is
                    // looked up on this path.
                    if(barcodeInfo.PriceListSeqNum != 0)
                    {
                        GetPCFromSeqNums(barcodeInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Reads code, product code and item number for a UPC from InventoryBarcodeMaster and marks
        /// it IsZenlavoBCUPC. ProcessPC then runs with ProductCode already set, so it skips parsing
        /// the barcode text and uses Item_Num as the item number.
        /// </summary>
        private static void ProcessZENLAVOBarcodeUPC(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText =
                    "SELECT [ZENLAVOBarCode],[PR_Code],[Item_Num] " +
                    "FROM [dbo].[InventoryBarcodeMaster] " +
                    "WHERE [UPC]=@UPC"
                    ;
                SqlHelper.AddWithValue(cmd, "@UPC", barcodeInfo.Barcode);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        barcodeInfo.ZenlavoBarCode = reader.GetInt32(0);
                        barcodeInfo.ProductCode = reader.GetString(1);
                        barcodeInfo.RollItemNum = reader.GetString(2);
                        barcodeInfo.IsZenlavoBCUPC = true;

                        ProcessPC(barcodeInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a BarCode-table UPC to a product code and roll number; a row whose BarCode
        /// column is null is ignored. The code is stored as a byte and padded to two digits, so 5
        /// becomes "05". No price list is looked up here.
        /// </summary>
        private static void ProcessBarFileUPC(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText =
                    "SELECT [PR_Code],[Roll_Num],[BarCode] " +
                    "FROM [dbo].[BarCode] " +
                    "WHERE [BarCode]=@BarCode"
                    ;
                SqlHelper.AddWithValue(cmd, "@BarCode", barcodeInfo.Barcode);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read() && !reader.IsDBNull(2))
                    {
                        barcodeInfo.IsBarUPC = true;
                        barcodeInfo.ProductCode = reader.GetByte(0).ToString("D2");
                        barcodeInfo.RollItemNum = reader.GetString(1);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a price list from a product code plus a roll, item or service number. Without a
        /// product code the barcode is parsed: "01R1234" gives code "01" and RollItemNum "R1234";
        /// "01ST42" gives code "01" and service contract 42, leaving RollItemNum unset.
        /// </summary>
        private static void ProcessPC(BarcodeInfo barcodeInfo)
        {
            var serviceContracts = 0; //non zero means it is a service contract

            try
            {
                if (string.IsNullOrWhiteSpace(barcodeInfo.ProductCode))
                {
                    //First two characters of barcodeInfo.Barcode are the ProdCode
                    barcodeInfo.ProductCode = barcodeInfo.Barcode.Substring(0, 2);

                    //Second section contains item/roll num or serviceContract#
                    if (barcodeInfo.Barcode.Substring(2, 2) != "ST" || !int.TryParse(barcodeInfo.Barcode.Substring(4), out serviceContracts))
                    {
                        barcodeInfo.RollItemNum = barcodeInfo.Barcode.Substring(2);
                    }
                }

                // The product code's inventory type picks the table: rolls by Roll_Num, items by
                // the newest SystemRefNum for code and item number, services by the contract
                // number as a PriceList SeqNum.
                if (ProdCode.InvType(barcodeInfo.ProductCode) == InventoryType.Roll)
                {
                    using (var cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT [PriceListSeqNum] FROM [dbo].[RollInventory] WHERE [Roll_Num]=@RollNum";
                        SqlHelper.AddWithValue(cmd, "@RollNum", barcodeInfo.RollItemNum);
                        barcodeInfo.PriceListSeqNum = SqlHelper.ExecuteScalar<int>(cmd);
                    }
                }
                else if (ProdCode.InvType(barcodeInfo.ProductCode) == InventoryType.Item)
                {
                    using (var cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT TOP 1 [PriceListSeqNum] FROM [dbo].[ItemInventory] WHERE [Pr_Code]=@Pr_Code AND [Item_Num]=@Item_Num ORDER BY [SystemRefNum] DESC";
                        SqlHelper.AddWithValue(cmd, "@Pr_Code", barcodeInfo.ProductCode);
                        SqlHelper.AddWithValue(cmd, "@Item_Num", barcodeInfo.RollItemNum);
                        barcodeInfo.PriceListSeqNum = SqlHelper.ExecuteScalar<int>(cmd);
                    }
                }
                else if (ProdCode.InvType(barcodeInfo.ProductCode) == InventoryType.Service)
                {
                    using (var cmd = Database.DbLogon.SqlCommand)
                    {
                        cmd.CommandText = "SELECT [SeqNum] FROM [dbo].[PriceList] WHERE [SeqNum]=@SeqNum";
                        // A service code whose contract number was not parsed looks up SeqNum 0.
                        SqlHelper.AddWithValue(cmd, "@SeqNum", serviceContracts);
                        barcodeInfo.PriceListSeqNum = SqlHelper.ExecuteScalar<int>(cmd);
                    }
                }

                // A color is looked up only once a price list has been found.
                if (barcodeInfo.PriceListSeqNum != 0)
                {
                    GetColorSeqNumFromPriceListSeqNum(barcodeInfo);
                }
            }
            catch(Exception)
            {
                // Any exception, such as Substring on a barcode shorter than four characters,
                // clears roll number, price list and color but leaves ProductCode as already set.
                barcodeInfo.RollItemNum = "";
                barcodeInfo.PriceListSeqNum = 0;
                barcodeInfo.ColorSeqNum = 0;
            }
        }

        /// <summary>
        /// Looks up BuyGroup by the prefix letter and the rest of the barcode. A nonzero
        /// ZENLAVOCode is then used as the color seq num for GetPricingInfoFromColor, and a zero
        /// one leaves the pricing fields unset.
        /// </summary>
        private static void ProcessBuyingGroup(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [ZENLAVOCode] FROM [dbo].[BuyGroup] WHERE [Prefix]=@Prefix AND [GroupCode]=@GroupCode";
                SqlHelper.AddWithValue(cmd, "@Prefix", barcodeInfo.BuyingGroup);
                SqlHelper.AddWithValue(cmd, "@GroupCode", barcodeInfo.Barcode);
                barcodeInfo.ZenlavoCode = SqlHelper.ExecuteScalar<int>(cmd);

                if(barcodeInfo.ZenlavoCode != 0)
                {
                    var functionInputString = barcodeInfo.ZenlavoCode.ToString();
                    //Not sure why pad left. this was old code originally documented as, "Format twelve digits with leading zero pad"
                    if (functionInputString.Length < 12)
                    {
                        functionInputString.PadLeft(12, ' ');
                    }

                    GetPricingInfoFromColor(barcodeInfo, functionInputString);
                }
            }
        }

        /// <summary>
        /// Returns true only when every character is '0' to '9'; an empty string gives false.
        /// </summary>
        private static bool IsDigitsOnly(string str)
        {
            var ret = true;

            if(string.IsNullOrEmpty(str))
            {
                ret = false;
            }

            foreach (var c in str)
            {
                if (c < '0' || c > '9')
                {
                    ret = false;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Loads price list, color and product code for a color seq num, requiring status 0 in both
        /// ProdAdd and ColorAdd. Numeric input replaces ColorSeqNum; other input leaves the current
        /// ColorSeqNum as the key. With no match the fields are cleared and IsValid becomes false,
        /// the only place this class sets it false.
        /// </summary>
        private static void GetPricingInfoFromColor(BarcodeInfo barcodeInfo, string functionInputString)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText =
                    "Select PRI.SeqNum as PriceListSeqNum, " +
                    "COL.ColorSeqNum as ColorSeqNum, " +
                    "PRI.Pr_Code as PC " +
                    "FROM ColorDesc as COL " +
                    "Join ColorAdd as CAD ON CAD.ColorSeqNum = COL.ColorSeqNum " +
                    "Join PriceList as PRI ON PRI.SeqNum = COL.SeqNum " +
                    "Join ProdAdd as PRA ON PRA.PriceListSeqNum = PRI.SeqNum " +
                    "Where COL.ColorSeqNum = @ColorSeqNum And PRA.Status = 0 And CAD.Status = 0"
                    ;
                if (int.TryParse(functionInputString, out int temp1))
                {
                    barcodeInfo.ColorSeqNum = int.Parse(functionInputString);
                }

                SqlHelper.AddWithValue(cmd, "@ColorSeqNum", barcodeInfo.ColorSeqNum);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        barcodeInfo.PriceListSeqNum = reader.GetInt32(0);
                        barcodeInfo.ColorSeqNum = reader.GetInt32(1);
                        barcodeInfo.ProductCode = reader.GetString(2);
                    }
                    else
                    {
                        barcodeInfo.PriceListSeqNum = 0;
                        barcodeInfo.ColorSeqNum = 0;
                        barcodeInfo.ProductCode = "";
                        barcodeInfo.IsValid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the first color by PrivateColor for PriceListSeqNum in ColorSeqNum and returns
        /// whether it is nonzero; ProcessPricing uses that to decide whether to fetch the product
        /// code.
        /// </summary>
        private static bool GetColorSeqNumFromPriceListSeqNum(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT TOP 1 [ColorSeqNum] FROM [ColorDesc] WITH(NOLOCK) WHERE [SeqNum]=@SeqNum ORDER BY [PrivateColor]";
                SqlHelper.AddWithValue(cmd, "@SeqNum", barcodeInfo.PriceListSeqNum);
                barcodeInfo.ColorSeqNum = SqlHelper.ExecuteScalar<int>(cmd);
            }

            return barcodeInfo.ColorSeqNum != 0;
        }

        /// <summary>
        /// Sets ProductCode to the Pr_Code of the PriceList row whose SeqNum is PriceListSeqNum.
        /// </summary>
        private static void GetPCFromSeqNums(BarcodeInfo barcodeInfo)
        {
            using (var cmd = Database.DbLogon.SqlCommand)
            {
                cmd.CommandText = "Select Pr_Code From PriceList Where SeqNum = @PriceListSeqNum";
                SqlHelper.AddWithValue(cmd, "@PriceListSeqNum", barcodeInfo.PriceListSeqNum);
                barcodeInfo.ProductCode = SqlHelper.ExecuteScalar<string>(cmd, "");
            }
        }
    }
}
