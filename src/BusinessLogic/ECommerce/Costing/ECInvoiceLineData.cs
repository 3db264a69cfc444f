/*
 * Turns e-commerce invoice details into read-only line records that the auto-matcher compares with
 * inventory. The inventory type comes from the SKU rather than from the detail. Quantity is
 * converted into matching units: square-foot roll lines are recomputed from their dimensions, and
 * carton item lines are multiplied by a buy conversion read from the database each time the
 * property is read. GetLineData builds the list and gives null, not an empty list, when there are
 * no details.
 */
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using Zenlavo.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    public class ECInvoiceLineData
    {
        private string _senderID;
        private double _quantity;
        private double _unitPrice;
        private int _sequenceNumber;
        private string _unitOfMeasure;
        private double _length;
        private double _width;
        private string _supplierRollNumber;
        private string _sku;
        private InventoryType _inventoryType;

        /// <summary>
        /// Defaults to empty strings and the Unknown type, so Quantity on such an object returns
        /// the raw quantity without any conversion.
        /// </summary>
        public ECInvoiceLineData()
        {
            _senderID = "";
            _quantity = 0;
            _unitPrice = 0;
            _sequenceNumber = 0;
            _unitOfMeasure = "";
            _length = 0;
            _width = 0;
            _supplierRollNumber = "";
            _sku = "";
            _inventoryType = InventoryType.Unknown;
        }

        /// <summary>
        /// The inventory type is worked out from the detail's SKU by the model's SKU helper and is
        /// not copied from the detail.
        /// </summary>
        public ECInvoiceLineData(string SenderID, ECInvoiceDetail details)
            : this()
        {
            _senderID = SenderID;
            _quantity = details.Qty;
            _unitPrice = details.Unit_Price;
            _sequenceNumber = details.Seq_Num;
            _unitOfMeasure = details.UOM;
            _length = details.Length;
            _width = details.Width;
            _supplierRollNumber = details.SuppRoll_Num;
            _sku = details.SKU;
            _inventoryType = Zenlavo.Model.Common.SKU.GetInventoryTypeFromSku(_sku);
        }

        /// <summary>
        /// Takes every value directly, including the inventory type, so no SKU lookup is done and
        /// the conversions in Quantity depend on the type passed in.
        /// </summary>
        public ECInvoiceLineData(string S, double Q, double U, int SN, string UOM, double L, double W, string SRN, string sku, InventoryType inv)
            : this()
        {
            _senderID = S;
            _quantity = Q;
            _unitPrice = U;
            _sequenceNumber = SN;
            _unitOfMeasure = UOM;
            _length = L;
            _width = W;
            _supplierRollNumber = SRN;
            _sku = sku;
            _inventoryType = inv;
        }

        public string SenderID { get { return _senderID; } }
        /// <summary>
        /// The stored quantity is ignored for a roll line in SF: for example 12 by 15 gives 180 / 9
        /// = 20. A CT item line is multiplied by the buy conversion, so 3 cartons at 24 give 72.
        /// Every other unit or type returns the stored quantity as is.
        /// </summary>
        public double Quantity
        {
            get
            {
                double returnValue = _quantity;
                if (_inventoryType == InventoryType.Roll)
                {
                    if (_unitOfMeasure == "SF")
                    {
                        returnValue = ((Length * Width) / 9);
                    }
                }

                if (_inventoryType == InventoryType.Item)
                {
                    if (_unitOfMeasure == "CT")
                    {
                        // This runs a database query on every read of the property for carton item
                        // lines.
                        returnValue = (GetItemBuyConversion(Sku)) * _quantity;
                    }
                }
                return returnValue;
            }
        }

        public double UnitPrice { get { return _unitPrice; } }
        public int SequenceNumber { get { return _sequenceNumber; } }
        public string UnitOfMeasure { get { return _unitOfMeasure; } }
        public double Length { get { return _length; } }
        public double Width { get { return _width; } }
        public string SupplierRollNumber { get { return _supplierRollNumber; } }
        public string Sku { get { return _sku; } }
        public InventoryType InvType { get { return _inventoryType; } }


        /// <summary>
        /// A null or empty detail list gives null; PreparePending treats null and empty the same
        /// way.
        /// </summary>
        public static List<ECInvoiceLineData> GetLineData(string senderID, List<ECInvoiceDetail> invoiceDetails)
        {
            List<ECInvoiceLineData> returnValue = null;
            if (invoiceDetails != null && invoiceDetails.Count > 0)
            {
                returnValue = new List<ECInvoiceLineData>();

                foreach (ECInvoiceDetail eid in invoiceDetails)
                {
                    returnValue.Add(new ECInvoiceLineData(senderID, eid));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads only the first row returned. It prefers the ColorDesc conversion and falls back to
        /// the ProdAdd conversion when the first is zero. When there are no rows, or both values
        /// are zero, it returns 1 so that the quantity is left unchanged.
        /// </summary>
        private static double GetItemBuyConversion(string inSKU)
        {
            double retVal = 0;
            using (SqlCommand cmd = Zenlavo.Database.DbLogon.SqlCommand)
            {
                SqlHelper.AddWithValue(cmd, "@sku", inSKU);
                SqlHelper.AddWithValue(cmd, "@active", 0);

                // The Status filter in the WHERE clause is on the outer-joined ProdAdd table, so a
                // SKU with no ProdAdd row matching @active returns no rows and gets the default of
                // 1.
                cmd.CommandText = "Select ColorDesc.BuyConversion, ProdAdd.BuyConversion From SKU with (NoLock) Left outer join ColorDesc with(NoLock) on ColorDesc.ColorSeqNum = SKU.ColorSeqNum Left outer join ProdAdd with(NoLock) on ProdAdd.PriceListSeqNum = ColorDesc.SeqNum Where Sku.[Sku] = @sku and ProdAdd.[Status] = @active";

                using (SqlDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    if (reader.HasRows)
                    {
                        reader.Read();
                        retVal = reader.GetDouble(0);

                        if (retVal == 0)
                        {
                            retVal = reader.GetDouble(1);
                        }
                    }
                }

                if (retVal == 0)
                {
                    retVal = 1;
                }
            }
            return retVal;
        }
    }
}
