/*
 * Converts InvoiceCharges members to and from charge names such as "ShipCharge" and "TaxCharge".
 * Get(string) accepts each name in exactly two spellings: the mixed-case form that
 * Get(InvoiceCharges) writes, and an all-upper-case form. So a written name always reads back as
 * the same member. Any other casing, such as "shipcharge" or "Shipcharge", and null or empty text
 * give Unknown.
 */
namespace Zenlavo.Model.Flags
{
    public static class InvoiceChargeshelper
    {
        public static string Get(InvoiceCharges value)
        {
            // Unknown and any value without a case both give the empty string, which Get(string)
            // turns back into Unknown.
            string charge = "";
            switch (value)
            {
                case InvoiceCharges.Ship:
                    charge = "ShipCharge";
                    break;
                case InvoiceCharges.Delivery:
                    charge = "DeliveryCharge";
                    break;
                case InvoiceCharges.Fuel:
                    charge = "FuelCharge";
                    break;
                case InvoiceCharges.Tax:
                    charge = "TaxCharge";
                    break;
                // Unlike the other listed members, SpecialFinish is written without a "Charge"
                // suffix, so it is matched only as "SpecialFinish" or "SPECIALFINISH".
                case InvoiceCharges.SpecialFinish:
                    charge = "SpecialFinish";
                    break;
                case InvoiceCharges.Pallet:
                    charge = "PalletCharge";
                    break;
                case InvoiceCharges.Advertising:
                    charge = "AdvertisingCharge";
                    break;
                case InvoiceCharges.Recycling:
                    charge = "RecyclingCharge";
                    break;
                case InvoiceCharges.Unknown:
                    charge = "";
                    break;
                default:
                    charge = "";
                    break;
            }
            return charge;
        }

        public static InvoiceCharges Get(string value)
        {
            InvoiceCharges charges = InvoiceCharges.Unknown;
            switch (value)
            {
                // Each pair of labels shares one body. Adding a charge therefore means adding both
                // spellings here and the mixed-case one in Get(InvoiceCharges).
                case "ShipCharge":
                case "SHIPCHARGE":
                    charges = InvoiceCharges.Ship;
                    break;
                case "DeliveryCharge":
                case "DELIVERYCHARGE":
                    charges = InvoiceCharges.Delivery;
                    break;
                case "FuelCharge":
                case "FUELCHARGE":
                    charges = InvoiceCharges.Fuel;
                    break;
                case "TaxCharge":
                case "TAXCHARGE":
                    charges = InvoiceCharges.Tax;
                    break;
                case "SpecialFinish":
                case "SPECIALFINISH":
                    charges = InvoiceCharges.SpecialFinish;
                    break;
                case "PalletCharge":
                case "PALLETCHARGE":
                    charges = InvoiceCharges.Pallet;
                    break;
                case "AdvertisingCharge":
                case "ADVERTISINGCHARGE":
                    charges = InvoiceCharges.Advertising;
                    break;
                case "RecyclingCharge":
                case "RECYCLINGCHARGE":
                    charges = InvoiceCharges.Recycling;
                    break;
                default:
                    charges = InvoiceCharges.Unknown;
                    break;
            }
            return charges;

        }
    }
}
