/*
 * Loads purchase order lines for a grid. Query runs one SELECT over PurOrder, with left joins to
 * Header, Inv_SKU, Supplier and E855Lines and several count subqueries, and lets the
 * PurchaseOrderFind add its filter. It then maps each reader row into a PurchaseOrderDataRow. Rows
 * are built only by the private reader constructor. That constructor first chains to the default
 * constructor, which gives every property an empty, zero or -1 value, and then overwrites them by
 * column position, so the SELECT list order and the reader indexes must stay in step. Store
 * captions come from a dictionary fetched once per query and shared by every row. Rows compare and
 * hash by SeqNum alone.
 */
using Zenlavo.Communication;
using Zenlavo.Communication.Center;
using Zenlavo.Database;
using Zenlavo.Model.Common;
using Zenlavo.Model.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;
using Zenlavo.Resolvers;
using Zenlavo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zenlavo.Model.GridDataSources
{

    #region Global Declarations
    public partial class PurchaseOrderDataRow : ICommunicationsCounts
    {
        /// <summary>
        /// Gives every property a non-null starting value so grid binding sees empty strings, zeros
        /// or Unkown/Unknown enums rather than nulls; dates alone start as null.
        /// </summary>
        private PurchaseOrderDataRow()
        {
            SeqNum = 0;
            PoNumber = "";
            PoLine = 0;
            OrderDate = null;
            Store = 0;
            ProductCode = "";
            Supplier = "";
            Manufacturer = "";
            Status = PurchaseOrderStatus.Unkown;
            PrivateSupplier = "";
            PrivateStyle = "";
            PrivateColor = "";
            StyleItem = "";
            ColorDescription = "";
            Units = "";
            PoLength = 0;
            AmountOrdered = 0;
            AmountReceived = 0;
            OrderedBy = "";
            TakenBy = "";
            ReferenceNumber = "";
            QuotedPrice = 0;
            TotalCost = 0;
            MeasureDate = null;
            PromiseDate = null;
            RollItemNumber = "";
            ItemSeqNum = 0;
            SideMark = "";
            Comments = "";
            SerialNumber = "";
            Collection = "";
            PrivateCollection = "";
            SKU = "";
            ManfacturerSKU = "";
            OrderPromiseDate = null;
            FOBPoint = "";
            Builder = "";
            SubDivision = "";
            Block = "";
            Lot = "";
            // Notes, remarks and attachments counts start at 0. Contacts, PDF history, order
            // tracking and interoffice mail start at -1; of those four, the reader constructor
            // overwrites only HasInterofficeMail.
            HasNotes = 0;
            HasRemarks = 0;
            HasAttachments = 0;
            HasContacts = -1;
            HasPDFHistory = -1;
            HasOrderTracking = -1;
            HasInterofficeMail = -1;
            StoreCaptionLong = "";
            StoreCaptionShort = "";
            PrivateInventoryNumber = "";
            SupplierColorNumber = "";
            SupplierInfoPhone = "";
            SupplierInfoAccountNumber = "";
            SupplierInfoEmail = "";
            Salesperson1 = "";
            Salesperson2 = "";
            ReserveContractNumber = "";
            RequestedShipDate = null;
            InventoryType = InventoryType.Unknown;
        }

        /// <summary>
        /// Maps one row of the Query SELECT by ordinal, so each index here must match that column's
        /// position in the SELECT list. The chain to this() leaves the defaults in place for
        /// properties not read here. GetString and the other typed getters throw on a database
        /// NULL, which is why the joined columns in the query are wrapped in COALESCE.
        /// </summary>
        private PurchaseOrderDataRow(SqlDataReader rs, Dictionary<int, StoreDisplay> inStoreDCT)
            : this()
        {
            // Column 8 (status) is skipped here and read below, once OrderedBy and TakenBy have
            // been set.
            SeqNum = rs.GetInt32(0);
            PoNumber = rs.GetString(1);
            PoLine = rs.GetInt32(2);
            OrderDate = Date.DateFromString(rs.GetString(3));
            Store = rs.GetInt32(4);
            ProductCode = rs.GetString(5);
            Supplier = rs.GetString(6);
            Manufacturer = rs.GetString(7);
            PrivateSupplier = rs.GetString(9);
            PrivateStyle = rs.GetString(10);
            PrivateColor = rs.GetString(11);
            StyleItem = rs.GetString(12);
            ColorDescription = rs.GetString(13);
            Units = rs.GetString(14);
            PoLength = rs.GetDouble(15);
            AmountOrdered = rs.GetDouble(16);
            AmountReceived = rs.GetDouble(17);
            OrderedBy = rs.GetString(18);
            TakenBy = rs.GetString(19);
            // Must run after OrderedBy, TakenBy, PoNumber and PoLine are assigned, because the
            // status helper takes them together with the raw status text from column 8.
            Status = PurchaseOrderStatusHelper.GetStatus(rs.GetString(8), OrderedBy, TakenBy, PoNumber, PoLine);
            ReferenceNumber = rs.GetString(20);
            QuotedPrice = rs.GetDouble(21);
            // Derived rather than read: AmountOrdered times QuotedPrice, rounded to 2 places. For
            // example, 4 units at 2.1234 give 8.4936, stored as 8.49.
            TotalCost = MathHelper.Round(AmountOrdered * QuotedPrice, 2);
            // Comes from the Header join and is coalesced to an empty string when no matching
            // header row exists, so an unmatched PO line still parses.
            MeasureDate = Date.DateFromString(rs.GetString(22));
            PromiseDate = Date.DateFromString(rs.GetString(23));
            RollItemNumber = rs.GetString(24);
            ItemSeqNum = rs.GetInt32(25);
            SideMark = rs.GetString(26);
            Comments = rs.GetString(27);
            SerialNumber = rs.GetString(28);
            Collection = rs.GetString(29);
            PrivateCollection = rs.GetString(30);
            // Columns 31 to 38 come from the Inv_SKU join and are empty strings when no SKU row
            // matched.
            SKU = rs.GetString(31);
            ManfacturerSKU = rs.GetString(32);
            OrderPromiseDate = Date.DateFromString(rs.GetString(33));
            FOBPoint = rs.GetString(34);
            Builder = rs.GetString(35);
            SubDivision = rs.GetString(36);
            Block = rs.GetString(37);
            Lot = rs.GetString(38);
            // Columns 39, 40, 41 and 43 are COUNT(*) subqueries keyed on this line's SeqNum or PO
            // number, so each holds a count, with 0 meaning none.
            HasNotes = rs.GetInt32(39);
            HasRemarks = rs.GetInt32(40);
            HasAttachments = rs.GetInt32(41);
            HasInterofficeMail = rs.GetInt32(43);
            // Captions are resolved from the numeric Store through the shared dictionary that
            // Query built once, instead of being read from a column.
            StoreCaptionLong = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false).StoreCaptionLong;
            StoreCaptionShort = StoreResolver.ResolveDisplayStore(Store, inStoreDCT, false).StoreCaptionShort;
            // Column 44 is ItemNum when the product code is '01' or '02', and PrivStyleNum
            // otherwise.
            PrivateInventoryNumber = rs.GetString(44);
            SupplierColorNumber = rs.GetString(45);
            SupplierInfoPhone = rs.GetString(46);
            SupplierInfoAccountNumber = rs.GetString(47);
            SupplierInfoEmail = rs.GetString(48);
            Salesperson1 = rs.GetString(49);
            Salesperson2 = rs.GetString(50);
            ReserveContractNumber = rs.GetString(51);
            // Column 52 is an integer date coalesced to 0 when no Inv_SKU row matched.
            RequestedShipDate = Date.DateFromInt(rs.GetInt32(52), true);
            // Derived from the product code through ProdCode.InvType, not read from the result
            // set.
            InventoryType = ProdCode.InvType(ProductCode);
        }
        #endregion

        #region Fields
        public int SeqNum
        {
            get;
            private set;
        }

        public string PoNumber
        {
            get;
            private set;
        }

        public int PoLine
        {
            get;
            private set;
        }

        public Date OrderDate
        {
            get;
            private set;
        }

        public int Store
        {
            get;
            private set;
        }

        public string ProductCode
        {
            get;
            private set;
        }

        public string Supplier
        {
            get;
            private set;
        }

        public string Manufacturer
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the value derived by PurchaseOrderStatusHelper from the raw status text plus the
        /// ordered-by, taken-by, PO number and PO line values.
        /// </summary>
        public PurchaseOrderStatus Status
        {
            get;
            private set;
        }

        public string PrivateSupplier
        {
            get;
            private set;
        }

        public string PrivateStyle
        {
            get;
            private set;
        }

        public string PrivateColor
        {
            get;
            private set;
        }

        public string StyleItem
        {
            get;
            private set;
        }

        public string ColorDescription
        {
            get;
            private set;
        }

        public string Units
        {
            get;
            private set;
        }

        public double PoLength
        {
            get;
            private set;
        }

        public double AmountOrdered
        {
            get;
            private set;
        }

        public double AmountReceived
        {
            get;
            private set;
        }

        public string OrderedBy
        {
            get;
            private set;
        }

        public string TakenBy
        {
            get;
            private set;
        }

        public string ReferenceNumber
        {
            get;
            private set;
        }

        public double QuotedPrice
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the two-decimal product of AmountOrdered and QuotedPrice set in the reader
        /// constructor; it is never read from the database.
        /// </summary>
        public double TotalCost
        {
            get;
            private set;
        }

        public Date MeasureDate
        {
            get;
            private set;
        }

        public Date PromiseDate
        {
            get;
            private set;
        }

        public string RollItemNumber
        {
            get;
            private set;
        }

        public int ItemSeqNum
        {
            get;
            private set;
        }

        public string SideMark
        {
            get;
            private set;
        }

        public string Comments
        {
            get;
            private set;
        }

        public string SerialNumber
        {
            get;
            private set;
        }

        public string Collection
        {
            get;
            private set;
        }

        public string PrivateCollection
        {
            get;
            private set;
        }

        public string SKU
        {
            get;
            private set;
        }

        public string ManfacturerSKU
        {
            get;
            private set;
        }

        public Date OrderPromiseDate
        {
            get;
            private set;
        }

        public string FOBPoint
        {
            get;
            private set;
        }

        public string Builder
        {
            get;
            private set;
        }

        public string SubDivision
        {
            get;
            private set;
        }

        public string Block
        {
            get;
            private set;
        }

        public string Lot
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds a count of related records, or -1 where the reader constructor leaves the default
        /// untouched.
        /// </summary>
        public int HasNotes
        {
            get;
            private set;
        }

        public int HasRemarks
        {
            get;
            private set;
        }

        public int HasAttachments
        {
            get;
            private set;
        }

        public int HasContacts
        {
            get;
            private set;
        }

        public int HasPDFHistory
        {
            get;
            private set;
        }

        public int HasOrderTracking
        {
            get;
            private set;
        }

        public int HasInterofficeMail
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike most properties, the setter is public, so callers can replace the caption after
        /// loading.
        /// </summary>
        public string StoreCaptionLong
        {
            get;
            set;
        }

        public string StoreCaptionShort
        {
            get;
            set;
        }

        public string PrivateInventoryNumber
        {
            get;
            private set;
        }

        public string SupplierColorNumber
        {
            get;
            private set;
        }

        public string SupplierInfoPhone
        {
            get;
            private set;
        }

        public string SupplierInfoAccountNumber
        {
            get;
            private set;
        }
        public string SupplierInfoEmail
        {
            get;
            private set;
        }

        public string Salesperson1
        {
            get;
            private set;
        }

        public string Salesperson2
        {
            get;
            private set;
        }

        public string ReserveContractNumber
        {
            get;
            private set;
        }

        public Date RequestedShipDate
        {
            get;
            private set;
        }

        /// <summary>
        /// Publicly settable; the reader constructor fills it from ProductCode.
        /// </summary>
        public InventoryType InventoryType
        {
            get; set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Used to Display Data on Screen
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The grid shows the formatted combination of PO number and line, not SeqNum.
            return PurOrder.FormatPurchaseOrderNumber(PoNumber, PoLine);
        }
        #endregion

        #region EqualsOverride
        /// <summary>
        /// Identity is SeqNum alone, so two rows with the same SeqNum are equal even if every other
        /// value differs. A null or any other type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is PurchaseOrderDataRow && ((PurchaseOrderDataRow)obj).SeqNum == SeqNum)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the same single key that Equals compares, so equal rows land in the same
            // bucket of a hash set or dictionary.
            return SeqNum.GetHashCode();
        }
        #endregion
    }

    #region Static Functions
    public partial class PurchaseOrderDataRow : ICommunicationsCounts
    {
        /// <summary>
        /// Returns a new list on every call. When the find's filter is inactive, no query is
        /// executed and the list is empty.
        /// </summary>
        public static List<PurchaseOrderDataRow> Query(PurchaseOrderFind poFind)
        {
            List<PurchaseOrderDataRow> uninvList = new List<PurchaseOrderDataRow>();
            try
            {
                // The command is stored on poFind so that BuildFilter can act on it, and it is
                // disposed when this block ends.
                using (poFind.SqlCommand = DbLogon.SqlCommand)
                {
                    poFind.SqlCommand.CommandText = @"SELECT [PurOrder].[SeqNum],[PurOrder].[PoNum],[PurOrder].[PoLine],[PurOrder].[OrderDate],
                                          [PurOrder].[Store_Loc],[PurOrder].[Pr_Code],[PurOrder].[Supplier],[PurOrder].[Manufacturer],
                                          [PurOrder].[Status],[PurOrder].[PrivLabelCo],[PurOrder].[PrivateStyle],
                                          [PurOrder].[PrivateColor],[PurOrder].[StyleItem],[PurOrder].[ColorDesc],
                                          [PurOrder].[Units],[PurOrder].[PoLength],[PurOrder].[AmtOrdered],
                                          [PurOrder].[AmtRecevied],[PurOrder].[OrderedBy],[PurOrder].[TakenBy],[PurOrder].[RefNum],
                                          [PurOrder].[QuotedPrice],COALESCE([Header].[MeasureDate],''),[PurOrder].[PromiseDate],
                                          [PurOrder].[ItemNum],[PurOrder].[ItemSeqNum],[PurOrder].[SideMark],
                                          [PurOrder].[Comments],[PurOrder].[SerialNo],[PurOrder].[Collection],[PurOrder].[PrivCollection],COALESCE([Inv_SKU].[Sku], ''),
                                          COALESCE([Inv_SKU].[Manf_SKU], ''),COALESCE([Header].[Prom_Date],''),COALESCE([Inv_SKU].[FOBPoint], ''),
                                          COALESCE([Inv_SKU].[Builder], ''),COALESCE([Inv_SKU].[SubDivision], ''),COALESCE([Inv_SKU].[Block], ''),
                                          COALESCE([Inv_SKU].[Lot], ''),
                                          (SELECT CAST(COUNT(*) AS int) FROM [dbo].[Comments] WITH(NOLOCK) WHERE ([FileCode]='029' AND [RecSeqNum]=[PurOrder].[SeqNum])),
                                          (SELECT CAST(COUNT(*) AS int) FROM [dbo].[CMNOTES] WITH(NOLOCK) WHERE [RelatedTable]=12 AND [RelatedTableID]=[PurOrder].[SeqNum]),
                                          (SELECT CAST(COUNT(*) AS int) FROM [dbo].[ZENLAVOPict] WITH(NOLOCK) WHERE [InvType]=26 AND [ParamOne] = [PurOrder].[SeqNum]),
                                          (SELECT CAST(COUNT(*) AS int) FROM [dbo].[CMCNTCTS] WITH(NOLOCK) WHERE [RelatedTable]=12 AND [RelatedTableID]=[PurOrder].[SeqNum]),
                                          (SELECT CAST(COUNT(*) AS int) FROM [dbo].[RFMSMAIL] WITH(NOLOCK) WHERE [TableName]='PurOrder' AND [Key1]='PO' AND [RelatedTableID]=0 AND [Key2]=[PurOrder].[PoNum] AND [Key3]=1),
                                          CASE WHEN [PurOrder].[Pr_Code] IN('01','02') THEN [PurOrder].[ItemNum] ELSE [PurOrder].[PrivStyleNum] END, [PurOrder].[SupColorNum],
                                          COALESCE(S.[Payee_Cont_Phone], ''),COALESCE(S.[Account_No], ''),COALESCE(S.[Email], ''),COALESCE([Header].[Salesman1], ''),COALESCE([Header].[Salesman2], ''),COALESCE([Inv_SKU].[Reserve_Num], ''),COALESCE([Inv_SKU].[ReqShipDate],0) 
                                          FROM [dbo].[PurOrder] WITH(NOLOCK) 
                                          LEFT OUTER JOIN [dbo].[Header] WITH(NOLOCK) ON [PurOrder].[PoNum]=[Header].[Inv_Num] AND [Header].[Inv_Type] in ('','L','W')
                                          LEFT OUTER JOIN [dbo].[Inv_SKU] WITH(NOLOCK) ON [PurOrder].[ItemSeqNum]= [Inv_SKU].[Seq_Num] AND [Inv_SKU].[Item_Num] = 
                                            CASE WHEN dbo.InvType([PurOrder].[Pr_Code]) = 'R' THEN [PurOrder].[ItemNum]
                                                 WHEN dbo.InvType([PurOrder].[Pr_Code]) = 'I' THEN [PurOrder].[PrivStyleNum]
                                                 ELSE [PurOrder].[PoNum] + Right('0000' + cast([PurOrder].[PoLine] as VarChar(4)),4) 
                                            END
                                          LEFT OUTER JOIN [dbo].[Supplier] S WITH(NOLOCK) ON [PurOrder].[Supplier] = S.[Supplier]
                                          LEFT OUTER JOIN [E855Lines] On [PurOrder].[PONum] = [E855Lines].[PONum] AND [PurOrder].[POLine] = [E855Lines].[POLine]";

                    // Runs after the base SELECT text is in place and before FilterActive is
                    // checked, so the check sees the filter state this call produced.
                    poFind.BuildFilter(false);

                    if (poFind.FilterActive)
                    {
                        // Fetched once per query and passed to every row, so store captions are
                        // resolved without a lookup per row.
                        Dictionary<int, StoreDisplay> storeDCT = StoreResolver.GetStoresDct();
                        using (SqlDataReader rs = poFind.SqlCommand.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                uninvList.Add(new PurchaseOrderDataRow(rs, storeDCT));
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                // Any exception, including one raised partway through reading, discards the rows
                // already collected, so the caller receives an empty list either way.
                uninvList = new List<PurchaseOrderDataRow>();
            }

            return uninvList;
        }
    }
    #endregion
}
