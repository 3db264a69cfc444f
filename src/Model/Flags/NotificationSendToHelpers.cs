/*
 * Maps each notification recipient choice to the short code stored for it and back, through two
 * GetSendTo overloads chosen by argument type. The listed pairs are one-to-one, so writing a
 * member and reading its code returns that member. Unknown is the fallback both ways and is stored
 * as "", so null, empty or unknown codes read as Unknown. Most codes join a recipient part with a
 * message-type ending from NotificationMessageHelpers: IM for interoffice, EM for e-mail and TM
 * for text.
 */
namespace Zenlavo.Model.Flags {
    public static class NotificationSendToHelpers {
        public static NotificationSendTo GetSendTo(string value) {
            NotificationSendTo result = NotificationSendTo.Unknown;
            // Matching is exact, with no trimming or case folding, so "cem" or "CEM " reads as
            // Unknown.
            switch (value) {
                // The customer and order e-mail codes, "CEM" and "OEM", are the only customer or
                // order codes without a number; every other one names a numbered slot.
                case "CEM":
                    result = NotificationSendTo.CustomerEmail;
                    break;
                // The digit picks one of five customer phone slots, and these slots only have a
                // text form ending in TM, for example "CT3TM" for CustomerTele3Text.
                case "CT1TM":
                    result = NotificationSendTo.CustomerTele1Text;
                    break;
                case "CT2TM":
                    result = NotificationSendTo.CustomerTele2Text;
                    break;
                case "CT3TM":
                    result = NotificationSendTo.CustomerTele3Text;
                    break;
                case "CT4TM":
                    result = NotificationSendTo.CustomerTele4Text;
                    break;
                case "CT5TM":
                    result = NotificationSendTo.CustomerTele5Text;
                    break;
                // These combine the CS1 or CS2 owner code with an ending, so "CS2" plus "EM" gives
                // CustomerSalesperson2Email.
                case "CS1IM":
                    result = NotificationSendTo.CustomerSalesperson1Interoffice;
                    break;
                case "CS2IM":
                    result = NotificationSendTo.CustomerSalesperson2Interoffice;
                    break;
                case "CS1EM":
                    result = NotificationSendTo.CustomerSalesperson1Email;
                    break;
                case "CS2EM":
                    result = NotificationSendTo.CustomerSalesperson2Email;
                    break;
                case "CS1TM":
                    result = NotificationSendTo.CustomerSalesperson1Text;
                    break;
                case "CS2TM":
                    result = NotificationSendTo.CustomerSalesperson2Text;
                    break;
                // Customer contact codes use the parts CCINV and CCSP and have only EM and TM
                // endings, with no interoffice form.
                case "CCINVEM":
                    result = NotificationSendTo.CustomerContactInvoiceEmail;
                    break;
                case "CCINVTM":
                    result = NotificationSendTo.CustomerContactInvoiceText;
                    break;
                case "CCSPEM":
                    result = NotificationSendTo.CustomerContactScheduleProEmail;
                    break;
                case "CCSPTM":
                    result = NotificationSendTo.CustomerContactScheduleProText;
                    break;
                // Order recipients mirror the customer ones with an O prefix: OS1 and OS2 take all
                // three endings, while the order phone slots OT1 and OT2 only take TM.
                case "OEM":
                    result = NotificationSendTo.OrderEmail;
                    break;
                case "OS1IM":
                    result = NotificationSendTo.OrderSalesperson1Interoffice;
                    break;
                case "OS2IM":
                    result = NotificationSendTo.OrderSalesperson2Interoffice;
                    break;
                case "OS1EM":
                    result = NotificationSendTo.OrderSalesperson1Email;
                    break;
                case "OS2EM":
                    result = NotificationSendTo.OrderSalesperson2Email;
                    break;
                case "OS1TM":
                    result = NotificationSendTo.OrderSalesperson1Text;
                    break;
                case "OS2TM":
                    result = NotificationSendTo.OrderSalesperson2Text;
                    break;
                case "OT1TM":
                    result = NotificationSendTo.OrderTele1Text;
                    break;
                case "OT2TM":
                    result = NotificationSendTo.OrderTele2Text;
                    break;
                // The XS1 part matches the ScheduleProSalesperson1 owner code and takes all three
                // endings, while the XT1 and XT2 phone parts only have text forms.
                case "XS1IM":
                    result = NotificationSendTo.ScheduleProSalesperson1Interoffice;
                    break;
                case "XS1EM":
                    result = NotificationSendTo.ScheduleProSalesperson1Email;
                    break;
                case "XS1TM":
                    result = NotificationSendTo.ScheduleProSalesperson1Text;
                    break;
                case "XT1TM":
                    result = NotificationSendTo.ScheduleProTele1Text;
                    break;
                case "XT2TM":
                    result = NotificationSendTo.ScheduleProTele2Text;
                    break;
                // USS and USW match the specific salesperson and specific worker owner codes, and
                // each takes IM, EM or TM.
                case "USSIM":
                    result = NotificationSendTo.SpecificSalespersonInteroffice;
                    break;
                case "USSEM":
                    result = NotificationSendTo.SpecificSalespersonEmail;
                    break;
                case "USSTM":
                    result = NotificationSendTo.SpecificSalespersonText;
                    break;
                case "USWIM":
                    result = NotificationSendTo.SpecificWorkerInteroffice;
                    break;
                case "USWEM":
                    result = NotificationSendTo.SpecificWorkerEmail;
                    break;
                case "USWTM":
                    result = NotificationSendTo.SpecificWorkerText;
                    break;
                // Unknown is also the result for null, since no case matches it.
                default:
                    result = NotificationSendTo.Unknown;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This is the inverse of the method above; both switches must list the same pairs, or a
        /// member missing here writes "" and reads back as Unknown.
        /// </summary>
        public static string GetSendTo(NotificationSendTo value) {
            // Starting from "" covers any member without a case, giving the same code Unknown
            // writes.
            string result = "";
            switch (value) {
                case NotificationSendTo.Unknown:
                    result = "";
                    break;
                case NotificationSendTo.CustomerEmail:
                    result = "CEM";
                    break;
                case NotificationSendTo.CustomerTele1Text:
                    result = "CT1TM";
                    break;
                case NotificationSendTo.CustomerTele2Text:
                    result = "CT2TM";
                    break;
                case NotificationSendTo.CustomerTele3Text:
                    result = "CT3TM";
                    break;
                case NotificationSendTo.CustomerTele4Text:
                    result = "CT4TM";
                    break;
                case NotificationSendTo.CustomerTele5Text:
                    result = "CT5TM";
                    break;
                // Salesperson codes are the owner code followed by the ending:
                // CustomerSalesperson1Interoffice is "CS1" plus "IM".
                case NotificationSendTo.CustomerSalesperson1Interoffice:
                    result = "CS1IM";
                    break;
                case NotificationSendTo.CustomerSalesperson2Interoffice:
                    result = "CS2IM";
                    break;
                case NotificationSendTo.CustomerSalesperson1Email:
                    result = "CS1EM";
                    break;
                case NotificationSendTo.CustomerSalesperson2Email:
                    result = "CS2EM";
                    break;
                case NotificationSendTo.CustomerSalesperson1Text:
                    result = "CS1TM";
                    break;
                case NotificationSendTo.CustomerSalesperson2Text:
                    result = "CS2TM";
                    break;
                case NotificationSendTo.CustomerContactInvoiceEmail:
                    result = "CCINVEM";
                    break;
                case NotificationSendTo.CustomerContactInvoiceText:
                    result = "CCINVTM";
                    break;
                case NotificationSendTo.CustomerContactScheduleProEmail:
                    result = "CCSPEM";
                    break;
                case NotificationSendTo.CustomerContactScheduleProText:
                    result = "CCSPTM";
                    break;
                // OrderEmail is "OEM" and CustomerEmail is "CEM"; only the first letter tells
                // customer and order e-mail apart.
                case NotificationSendTo.OrderEmail:
                    result = "OEM";
                    break;
                case NotificationSendTo.OrderSalesperson1Interoffice:
                    result = "OS1IM";
                    break;
                case NotificationSendTo.OrderSalesperson2Interoffice:
                    result = "OS2IM";
                    break;
                case NotificationSendTo.OrderSalesperson1Email:
                    result = "OS1EM";
                    break;
                case NotificationSendTo.OrderSalesperson2Email:
                    result = "OS2EM";
                    break;
                // Salesperson text codes end in TM like the phone text codes, so "OS1TM" and
                // "OT1TM" differ only in their second letter.
                case NotificationSendTo.OrderSalesperson1Text:
                    result = "OS1TM";
                    break;
                case NotificationSendTo.OrderSalesperson2Text:
                    result = "OS2TM";
                    break;
                case NotificationSendTo.OrderTele1Text:
                    result = "OT1TM";
                    break;
                case NotificationSendTo.OrderTele2Text:
                    result = "OT2TM";
                    break;
                // ScheduleProSalesperson1 has no second-salesperson counterpart in this mapping,
                // unlike the customer and order salesperson codes.
                case NotificationSendTo.ScheduleProSalesperson1Interoffice:
                    result = "XS1IM";
                    break;
                case NotificationSendTo.ScheduleProSalesperson1Email:
                    result = "XS1EM";
                    break;
                case NotificationSendTo.ScheduleProSalesperson1Text:
                    result = "XS1TM";
                    break;
                case NotificationSendTo.ScheduleProTele1Text:
                    result = "XT1TM";
                    break;
                case NotificationSendTo.ScheduleProTele2Text:
                    result = "XT2TM";
                    break;
                // A change to one of these codes must be made in both overloads, since the reading
                // switch above matches the same literal.
                case NotificationSendTo.SpecificSalespersonInteroffice:
                    result = "USSIM";
                    break;
                case NotificationSendTo.SpecificSalespersonEmail:
                    result = "USSEM";
                    break;
                case NotificationSendTo.SpecificSalespersonText:
                    result = "USSTM";
                    break;
                // SpecificWorkerInteroffice is "USW" plus "IM", the same pattern as the specific
                // salesperson codes above.
                case NotificationSendTo.SpecificWorkerInteroffice:
                    result = "USWIM";
                    break;
                case NotificationSendTo.SpecificWorkerEmail:
                    result = "USWEM";
                    break;
                case NotificationSendTo.SpecificWorkerText:
                    result = "USWTM";
                    break;
            }
            return result;
        }
    }
}
