/*
 * Picks the text for one ScheduleProMapFields field out of an order Header. Sold-to fields come
 * from the customer name and address properties, and ship-to fields come from the job name and
 * address properties. Name fields split the stored name with Customer.Split and use its first two
 * elements. Combined address fields join two lines with a slash. A null header, or a field with no
 * case, gives "".
 */
using Zenlavo.Model.Common;
using System;

namespace Zenlavo.Model.Flags
{
    public static class ScheduleProMapFieldsHelper
    {
        /// <summary>
        /// The result is whatever the header property holds, so if that property is null, the
        /// result is null too. The starting "" only survives when the header is null or the field
        /// is not listed.
        /// </summary>
        public static string GetMapValue(Header inHeader, ScheduleProMapFields inMapID)
        {
            string result = "";

            if (inHeader != null)
            {
                switch (inMapID)
                {
                    case ScheduleProMapFields.SoldToFirstNameLastName:
                        // The name array is indexed at 0 and 1, so Customer.Split must return at
                        // least two elements. Otherwise indexing throws IndexOutOfRangeException.
                        // Element 0 is used as the first name and element 1 as the last name.
                        string[] custName = Customer.Split(inHeader.Cust_Name);
                        result = $"{custName[0]} {custName[1]}";
                        break;
                    case ScheduleProMapFields.SoldToLastNameFirstName:
                        custName = Customer.Split(inHeader.Cust_Name);
                        // The last-then-first form uses a comma with no space, giving something
                        // like "Smith,Ann". The first-then-last form on the previous case uses a
                        // single space.
                        result = $"{custName[1]},{custName[0]}";
                        break;
                    case ScheduleProMapFields.SoldToFirstName:
                        custName = Customer.Split(inHeader.Cust_Name);
                        result = custName[0];
                        break;
                    case ScheduleProMapFields.SoldToLastName:
                        custName = Customer.Split(inHeader.Cust_Name);
                        result = custName[1];
                        break;
                    case ScheduleProMapFields.SoldToAddress1:
                        result = inHeader.Cust_Addr1;
                        break;
                    case ScheduleProMapFields.SoldToAddress2:
                        result = inHeader.Cust_Addr2;
                        break;
                    case ScheduleProMapFields.SoldToAddress1Address2:
                        if (!String.IsNullOrWhiteSpace(inHeader.Cust_Addr1) && !String.IsNullOrWhiteSpace(inHeader.Cust_Addr2))
                            result = $"{inHeader.Cust_Addr1}/{inHeader.Cust_Addr2}";
                        else if (String.IsNullOrWhiteSpace(inHeader.Cust_Addr2))
                            result = inHeader.Cust_Addr1;
                        else
                            result = inHeader.Cust_Addr2;
                        break;
                    case ScheduleProMapFields.SoldToCity:
                        result = inHeader.Cust_City;
                        break;
                    case ScheduleProMapFields.SoldToState:
                        result = inHeader.Cust_State;
                        break;
                    case ScheduleProMapFields.SoldToZip:
                        result = inHeader.Cust_Zip;
                        break;
                    case ScheduleProMapFields.ShipToFirstNameLastName:
                        // Ship-to names are split from Job_Name with the same Customer.Split call
                        // and the same two-element requirement as the sold-to names.
                        custName = Customer.Split(inHeader.Job_Name);
                        result = $"{custName[0]} {custName[1]}";
                        break;
                    case ScheduleProMapFields.ShipToLastNameFirstName:
                        custName = Customer.Split(inHeader.Job_Name);
                        result = $"{custName[1]},{custName[0]}";
                        break;
                    case ScheduleProMapFields.ShipToFirstName:
                        custName = Customer.Split(inHeader.Job_Name);
                        result = custName[0];
                        break;
                    case ScheduleProMapFields.ShipToLastName:
                        custName = Customer.Split(inHeader.Job_Name);
                        result = custName[1];
                        break;
                    case ScheduleProMapFields.ShipToAddress1:
                        result = inHeader.JobAddr1;
                        break;
                    case ScheduleProMapFields.ShipToAddress2:
                        result = inHeader.JobAddr2;
                        break;
                    case ScheduleProMapFields.ShipToAddress1Address2:
                        // The same three-way join as the sold-to address, applied here to JobAddr1
                        // and JobAddr2.
                        if (!String.IsNullOrWhiteSpace(inHeader.JobAddr1) && !String.IsNullOrWhiteSpace(inHeader.JobAddr2))
                            result = $"{inHeader.JobAddr1}/{inHeader.JobAddr2}";
                        else if (String.IsNullOrWhiteSpace(inHeader.JobAddr2))
                            result = inHeader.JobAddr1;
                        else
                            result = inHeader.JobAddr2;
                        break;
                    case ScheduleProMapFields.ShipToCity:
                        result = inHeader.Job_City;
                        break;
                    case ScheduleProMapFields.ShipToState:
                        result = inHeader.Job_State;
                        break;
                    case ScheduleProMapFields.ShipToZip:
                        result = inHeader.Job_Zip;
                        break;
                    // The PO number comes from LongPONum.
                    case ScheduleProMapFields.PONumber:
                        result = inHeader.LongPONum;
                        break;
                    case ScheduleProMapFields.JobNumber:
                        result = inHeader.JobNumber;
                        break;
                    case ScheduleProMapFields.Telephone1:
                        result = inHeader.Telephone1;
                        break;
                    case ScheduleProMapFields.Telephone2:
                        result = inHeader.Telephone2;
                        break;
                    // A field with no case leaves the result at "".
                    default:
                        break;
                }
            }

            return result;
        }
    }
}
