/*
 * Works out, once per instance, how each of eight invoice surcharge kinds is grouped on an invoice
 * and which account and sub-account it posts to. The kinds are ship, delivery, fuel, tax, special
 * finish, pallet, advertising and recycling. The constructor first gives every kind the same
 * default, then walks the stored account-code mapping list and overwrites the three values of each
 * kind it finds there. The getters only return these fields, so the object is a snapshot: mapping
 * rows changed after construction are not seen until a new instance is built.
 */
using Zenlavo.Model.Flags;

namespace Zenlavo.BusinessLogic.ECommerce.Costing
{
    /// <summary>
    /// Keeps three settings per charge kind as parallel private fields rather than a keyed
    /// collection. Adding a charge kind therefore needs a new field trio, a default block in the
    /// constructor, a switch case and three getters.
    /// </summary>
    public class AdditionalCharges
    {
        /// <summary>
        /// Grouping, account code and sub-account code for ship charges. The same three-field
        /// pattern repeats for each kind below, and every trio is read only through its getters.
        /// </summary>
        private InvoiceChargeGrouping _shipChargeGrouping;
        private string _shipChargeAccountCode;
        private int _shipChargeSubAccountCode;

        private InvoiceChargeGrouping _deliveryChargeGrouping;
        private string _deliveryChargeAccountCode;
        private int _deliveryChargeSubAccountCode;

        private InvoiceChargeGrouping _fuelChargeGrouping;
        private string _fuelChargeAccountCode;
        private int _fuelChargeSubAccountCode;

        private InvoiceChargeGrouping _taxChargeGrouping;
        private string _taxChargeAccountCode;
        private int _taxChargeSubAccountCode;

        private InvoiceChargeGrouping _specialFinishGrouping;
        private string _specialFinishAccountCode;
        private int _specialFinishSubAccountCode;

        private InvoiceChargeGrouping _palletChargeGrouping;
        private string _palletChargeAccountCode;
        private int _palletChargeSubAccountCode;

        private InvoiceChargeGrouping _advertisingChargeGrouping;
        private string _advertisingChargeAccountCode;
        private int _advertisingChargeSubAccountCode;

        private InvoiceChargeGrouping _recyclingChargeGrouping;
        private string _recyclingChargeAccountCode;
        private int _recyclingChargeSubAccountCode;

        /// <summary>
        /// The defaults are set before the loop because the switch never touches a kind that has no
        /// mapping row. Without them that kind's account code would keep the string field default
        /// of null instead of an empty string.
        /// </summary>
        public AdditionalCharges()
        {
            // Default for an unmapped kind is grouped with freight, an empty account code and
            // sub-account 0. For example, if the mapping list holds only a Fuel row, the other
            // seven kinds all keep these values.
            _shipChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _shipChargeAccountCode = "";
            _shipChargeSubAccountCode = 0;

            _deliveryChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _deliveryChargeAccountCode = "";
            _deliveryChargeSubAccountCode = 0;

            _fuelChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _fuelChargeAccountCode = "";
            _fuelChargeSubAccountCode = 0;

            _taxChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _taxChargeAccountCode = "";
            _taxChargeSubAccountCode = 0;

            _specialFinishGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _specialFinishAccountCode = "";
            _specialFinishSubAccountCode = 0;

            _palletChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _palletChargeAccountCode = "";
            _palletChargeSubAccountCode = 0;

            _advertisingChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _advertisingChargeAccountCode = "";
            _advertisingChargeSubAccountCode = 0;

            _recyclingChargeGrouping = InvoiceChargeGrouping.GroupWithFreight;
            _recyclingChargeAccountCode = "";
            _recyclingChargeSubAccountCode = 0;

            // Every construction reads the whole mapping list. Rows are applied in list order, so
            // when two rows share a DescriptionType the later one wins, and with an empty list all
            // defaults stand.
            foreach (var mapping in Model.Common.EC_ActCodeMap.List())
            {
                // Only the eight listed InvoiceCharges values are handled; a row with any other
                // DescriptionType passes through the switch with no effect.
                switch (mapping.DescriptionType)
                {
                    case InvoiceCharges.Ship:
                        // The stored Mapping value is cast to int and turned into an
                        // InvoiceChargeGrouping by the helper. The account code and sub-account
                        // are copied as stored, so a row's ActCode replaces the empty-string
                        // default whatever its value.
                        _shipChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _shipChargeAccountCode = mapping.ActCode;
                        _shipChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Delivery:
                        _deliveryChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _deliveryChargeAccountCode = mapping.ActCode;
                        _deliveryChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Fuel:
                        _fuelChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _fuelChargeAccountCode = mapping.ActCode;
                        _fuelChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Tax:
                        _taxChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _taxChargeAccountCode = mapping.ActCode;
                        _taxChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.SpecialFinish:
                        _specialFinishGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _specialFinishAccountCode = mapping.ActCode;
                        _specialFinishSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Pallet:
                        _palletChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _palletChargeAccountCode = mapping.ActCode;
                        _palletChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Advertising:
                        _advertisingChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _advertisingChargeAccountCode = mapping.ActCode;
                        _advertisingChargeSubAccountCode = mapping.Sub;
                        break;

                    case InvoiceCharges.Recycling:
                        _recyclingChargeGrouping = InvoiceChargeGroupingHelper.Get((int)mapping.Mapping);
                        _recyclingChargeAccountCode = mapping.ActCode;
                        _recyclingChargeSubAccountCode = mapping.Sub;
                        break;
                }
            }
        }

        /// <summary>
        /// Each kind has read-only getters with no setters, so callers see the values fixed in the
        /// constructor and cannot change a charge's posting on this instance.
        /// </summary>
        public InvoiceChargeGrouping ShipChargeGrouping
        {
            get
            {
                return _shipChargeGrouping;
            }
        }

        /// <summary>
        /// An unmapped kind returns an empty string here, not null, so an empty-string check tells
        /// callers no account was configured.
        /// </summary>
        public string ShipChargeAccountCode
        {
            get
            {
                return _shipChargeAccountCode;
            }
        }

        public int ShipChargeSubAccountCode
        {
            get
            {
                return _shipChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping DeliveryChargeGrouping
        {
            get
            {
                return _deliveryChargeGrouping;
            }
        }

        public string DeliveryChargeAccountCode
        {
            get
            {
                return _deliveryChargeAccountCode;
            }
        }

        public int DeliveryChargeSubAccountCode
        {
            get
            {
                return _deliveryChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping FuelChargeGrouping
        {
            get
            {
                return _fuelChargeGrouping;
            }
        }

        public string FuelChargeAccountCode
        {
            get
            {
                return _fuelChargeAccountCode;
            }
        }

        public int FuelChargeSubAccountCode
        {
            get
            {
                return _fuelChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping TaxChargeGrouping
        {
            get
            {
                return _taxChargeGrouping;
            }
        }

        public string TaxChargeAccountCode
        {
            get
            {
                return _taxChargeAccountCode;
            }
        }

        public int TaxChargeSubAccountCode
        {
            get
            {
                return _taxChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping SpecialFinishGrouping
        {
            get
            {
                return _specialFinishGrouping;
            }
        }

        public string SpecialFinishAccountCode
        {
            get
            {
                return _specialFinishAccountCode;
            }
        }

        public int SpecialFinishSubAccountCode
        {
            get
            {
                return _specialFinishSubAccountCode;
            }
        }

        public InvoiceChargeGrouping PalletChargeGrouping
        {
            get
            {
                return _palletChargeGrouping;
            }
        }

        public string PalletChargeAccountCode
        {
            get
            {
                return _palletChargeAccountCode;
            }
        }

        public int PalletChargeSubAccountCode
        {
            get
            {
                return _palletChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping AdvertisingChargeGrouping
        {
            get
            {
                return _advertisingChargeGrouping;
            }
        }

        public string AdvertisingChargeAccountCode
        {
            get
            {
                return _advertisingChargeAccountCode;
            }
        }

        public int AdvertisingChargeSubAccountCode
        {
            get
            {
                return _advertisingChargeSubAccountCode;
            }
        }

        public InvoiceChargeGrouping RecyclingChargeGrouping
        {
            get
            {
                return _recyclingChargeGrouping;
            }
        }

        public string RecyclingChargeAccountCode
        {
            get
            {
                return _recyclingChargeAccountCode;
            }
        }

        /// <summary>
        /// Sub-account codes are plain ints, so 0 is both the default and a value a mapping row
        /// could store. The getter alone cannot tell an unmapped kind from one mapped to
        /// sub-account 0.
        /// </summary>
        public int RecyclingChargeSubAccountCode
        {
            get
            {
                return _recyclingChargeSubAccountCode;
            }
        }
    }
}
