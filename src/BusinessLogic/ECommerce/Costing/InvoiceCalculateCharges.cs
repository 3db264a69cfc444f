/*
 * Sorts an invoice's extra charges (advertising, delivery, fuel, pallet, recycling, shipping,
 * special finish and tax) by their AdditionalCharges grouping. Charges grouped with freight are
 * added onto the invoice freight, and charges on a separate account code are added to ExtraCharge.
 * With a chart of accounts supplied, it also builds an accounts-payable detail line for each
 * positive separate charge, carrying the GST code for its account. For example, freight 50, fuel
 * 10 grouped with freight and pallet 5 on a separate code give Freight 60, ExtraCharge 5 and one
 * AP line of 5.
 */
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Composite;
using Zenlavo.Model.Flags;
using System.Collections.Generic;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    public class InvoiceCalculateCharges
    {
        private static readonly Logger LOG = LogManager.GetLogger(typeof(InvoiceCalculateCharges).FullName);

        private ECInvoice _invoice;
        private int _store;
        private double _freight;
        private double _totalFreightWithAdditions;
        private double _extraCharges;
        private double _tax;
        private AdditionalCharges _additionalCharges;
        private Dictionary<string, ChtActs> _chtActs;
        private List<APDetail> _apDetails;

        /// <summary>
        /// The public constructors chain here first, so any field they do not set keeps its zero or
        /// null default.
        /// </summary>
        private InvoiceCalculateCharges()
        {
            _invoice = null;
            _store = 0;
            _freight = 0;
            _totalFreightWithAdditions = 0;
            _extraCharges = 0;
            _tax = 0;
            _additionalCharges = null;
            _chtActs = null;
            _apDetails = null;
        }
        /// <summary>
        /// Freight starts from the invoice's own freight before the grouped charges are added. Tax
        /// holds the raw tax charge whatever its grouping, and AP lines are built only when a chart
        /// of accounts dictionary is given.
        /// </summary>
        public InvoiceCalculateCharges(ECInvoice invoice, int store, Dictionary<string, ChtActs> ChtAct, bool generateAP = true) : this()
        {
            _invoice = invoice;
            _store = store;
            _additionalCharges = new AdditionalCharges();
            _freight = invoice.Freight;
            _tax = invoice.Tax_Charge;

            _chtActs = ChtAct;

            _freight = CalculateFreight();
            _extraCharges = CalculateExtra();
            if (_chtActs != null)
            {
                _apDetails = GetAPDetails(invoice, store, _chtActs);
            }
        }

        /// <summary>
        /// Used for freight only: _freight and _totalFreightWithAdditions end up with the same
        /// total, while extra charges and AP lines are left unset.
        /// </summary>
        public InvoiceCalculateCharges(ECInvoice invoice)
            : this()
        {

            _freight = invoice.Freight;
            _invoice = invoice;
            _additionalCharges = new AdditionalCharges();

            _totalFreightWithAdditions = CalculateFreight();
        }

        /// <summary>
        /// Adds to _freight instead of starting from zero, so each call adds the grouped charges
        /// again; each constructor calls it once.
        /// </summary>
        public double CalculateFreight()
        {
            _freight += AddFreightCharge(_additionalCharges.AdvertisingChargeGrouping, _invoice.Advertising_Charge);
            _freight += AddFreightCharge(_additionalCharges.DeliveryChargeGrouping, _invoice.Delivery_Charge);
            _freight += AddFreightCharge(_additionalCharges.FuelChargeGrouping, _invoice.Fuel_Charge);
            _freight += AddFreightCharge(_additionalCharges.PalletChargeGrouping, _invoice.Pallet_Charge);
            _freight += AddFreightCharge(_additionalCharges.RecyclingChargeGrouping, _invoice.Recycle_Charge);
            _freight += AddFreightCharge(_additionalCharges.ShipChargeGrouping, _invoice.Ship_Charge);
            _freight += AddFreightCharge(_additionalCharges.SpecialFinishGrouping, _invoice.Special_Finish);
            _freight += AddFreightCharge(_additionalCharges.TaxChargeGrouping, _invoice.Tax_Charge);

            return _freight;
        }

        /// <summary>
        /// Adds to _extraCharges in the same way, and counts charges of any sign whose grouping is
        /// SeperateAccountCode.
        /// </summary>
        public double CalculateExtra()
        {
            _extraCharges += AddExtraCharge(_additionalCharges.AdvertisingChargeGrouping, _invoice.Advertising_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.DeliveryChargeGrouping, _invoice.Delivery_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.FuelChargeGrouping, _invoice.Fuel_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.PalletChargeGrouping, _invoice.Pallet_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.RecyclingChargeGrouping, _invoice.Recycle_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.ShipChargeGrouping, _invoice.Ship_Charge);
            _extraCharges += AddExtraCharge(_additionalCharges.SpecialFinishGrouping, _invoice.Special_Finish);
            _extraCharges += AddExtraCharge(_additionalCharges.TaxChargeGrouping, _invoice.Tax_Charge);

            return _extraCharges;
        }

        public static double TotalFreight(ECInvoice invoice)
        {
            InvoiceCalculateCharges invoiceCalculateCharges = new InvoiceCalculateCharges(invoice);
            return invoiceCalculateCharges._totalFreightWithAdditions;
        }

        /// <summary>
        /// When no chart of accounts was given, it logs an error and returns true with _apDetails,
        /// which is null in that case because neither constructor set it. Otherwise the lines are
        /// rebuilt from the current invoice values.
        /// </summary>
        public (bool, List<APDetail>) GetAPDetails()
        {
            bool error = false;
            List<APDetail> apDetails = new List<APDetail>();

            if(_chtActs == null)
            {
                error = true;
                LOG.Error("Chart of Accounts dictionary is null");
            }
            else
            {
                _apDetails = GetAPDetails(_invoice, _store, _chtActs);
            }

            apDetails = _apDetails;

            return (error, apDetails);
        }

        public double Freight { get { return _freight; } }
        public double TotalFreightWithAdditions { get { return _totalFreightWithAdditions; } }
        public double ExtraCharge { get { return _extraCharges; } }
        public double Tax { get { return _tax; } }


        /// <summary>
        /// A grouping other than GroupWithFreight adds nothing, so a charge counts toward freight
        /// or extra only if its grouping is one of those two values.
        /// </summary>
        private double AddFreightCharge(InvoiceChargeGrouping grouping, double charge)
        {
            double addAmount = 0;
            if (grouping == InvoiceChargeGrouping.GroupWithFreight)
            {
                addAmount = charge;
            }
            return addAmount;
        }

        private double AddExtraCharge(InvoiceChargeGrouping grouping, double charge)
        {
            double addAmount = 0;
            if (grouping == InvoiceChargeGrouping.SeperateAccountCode)
            {
                addAmount = charge;
            }
            return addAmount;
        }

        /// <summary>
        /// The lines come out in a fixed order: advertising, delivery, fuel, pallet, ship, special
        /// finish, recycling, tax. A zero or negative charge gets no line even though
        /// CalculateExtra still counts it.
        /// </summary>
        private List<APDetail> GetAPDetails(ECInvoice invoice, int store, Dictionary<string, ChtActs> chtActs)
        {
            List<APDetail> apDetails = new List<APDetail>();
            APDetail tmp = null;

            tmp = CreateAdditionalChargeAPDetail(invoice.Advertising_Charge, _additionalCharges.AdvertisingChargeGrouping, _additionalCharges.AdvertisingChargeAccountCode, _additionalCharges.AdvertisingChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Delivery_Charge, _additionalCharges.DeliveryChargeGrouping, _additionalCharges.DeliveryChargeAccountCode, _additionalCharges.DeliveryChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Fuel_Charge, _additionalCharges.FuelChargeGrouping, _additionalCharges.FuelChargeAccountCode, _additionalCharges.FuelChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Pallet_Charge, _additionalCharges.PalletChargeGrouping, _additionalCharges.PalletChargeAccountCode, _additionalCharges.PalletChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Ship_Charge, _additionalCharges.ShipChargeGrouping, _additionalCharges.ShipChargeAccountCode, _additionalCharges.ShipChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Special_Finish, _additionalCharges.SpecialFinishGrouping, _additionalCharges.SpecialFinishAccountCode, _additionalCharges.SpecialFinishSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Recycle_Charge, _additionalCharges.RecyclingChargeGrouping, _additionalCharges.RecyclingChargeAccountCode, _additionalCharges.RecyclingChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            tmp = CreateAdditionalChargeAPDetail(invoice.Tax_Charge, _additionalCharges.TaxChargeGrouping, _additionalCharges.TaxChargeAccountCode, _additionalCharges.TaxChargeSubAccountCode, store, chtActs);
            if (tmp != null) { apDetails.Add(tmp); }

            return apDetails;
        }

        private static APDetail CreateAdditionalChargeAPDetail(double charge, InvoiceChargeGrouping chargeGrouping, string ActCode, int SubCode, int Store, Dictionary<string, ChtActs> chtActs)
        {
            APDetail apDetail = null;
            if (charge > 0 && chargeGrouping == InvoiceChargeGrouping.SeperateAccountCode)
            {
                apDetail = new APDetail();
                apDetail.Act = ActCode;
                apDetail.Sub = SubCode;
                apDetail.Amt = charge;
                apDetail.Store_Loc = Store;
                // The GST code is looked up only after the account code is set on the line, and it
                // is 0 when the account is not in the dictionary.
                apDetail.GSTCodeSeqNum = GetGSTCode(apDetail.Act, chtActs);
            }
            return apDetail;
        }

        /// <summary>
        /// A missing account is logged as a warning and not treated as an error, so the AP line is
        /// still produced with GST code 0.
        /// </summary>
        private static int GetGSTCode(string actCode, Dictionary<string, ChtActs> chtActs)
        {
            int gstCode = 0;
            ChtActs temp;

            if (chtActs.TryGetValue(actCode, out temp))
            {
                gstCode = temp.GSTCodeSeqNum;
            }
            else
            {
                LOG.Warn($"The account code, {actCode}, is not in the Chart of Accounts Dictionary");
            }

            return gstCode;
        }
    }
}
