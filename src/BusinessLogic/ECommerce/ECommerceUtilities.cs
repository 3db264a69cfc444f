using System;
using NLog;
using Zenlavo.Model.Common;
using Zenlavo.Model.Flags;

/***************************************************************** 
* Developer Notes: 
*  Add records to the database for missing unit of measures.  
* Since it's unlikely that we will identify a record in the table by its code, we will not check the combination.
* *************************************************************/
namespace Zenlavo.BusinessLogic.ECommerce
{
    /// <summary>
    /// Makes sure every B2B unit-of-measure type has a matching UnitOfMeasure record.
    /// </summary>
    public class ECommerceUtilities
    {
        // private/local logger
        private static readonly Logger LOG = LogManager.GetLogger(typeof(ECommerceUtilities).FullName);

        /// <summary>
        /// create unit of measure records for the database if the code doesn't exist in the database
        /// </summary>
        public static void AddEcommerceUomListToDatabase()
        {
            bool exists = false;
            //get the list from the database
            var uomlist = UnitOfMeasure.List();                
            //iterate through the enum
            foreach (fcB2BUOMType type in Enum.GetValues(typeof(fcB2BUOMType)))
            {
                // Unknown is never written as a unit of measure.
                if (type != fcB2BUOMType.Unknown)
                {
                    exists = false;
                    //if the uom code doesn't exist in the database then add it
                    foreach (var item in uomlist)
                    {
                        // Matching is by code only, and the comparison is exact and
                        // case-sensitive.
                        if (fcB2BUOMHelper.Get(type) == item.Code)
                        {
                            exists = true;
                            break;
                        }
                    }

                    //Save if the uom code is not present.
                    if (!exists)
                    {
                        var item = new UnitOfMeasure
                        {
                            Code = fcB2BUOMHelper.Get(type),
                            Description = fcB2BUOMHelper.GetDesc(type)
                        };

                        item.Save(false);                        
                    }
                }
            }
        }
    }
}
