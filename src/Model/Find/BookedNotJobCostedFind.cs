/*
 * Filters report rows by store and by a range of Del_Date, built either empty or from a JSON
 * model. The store and date range conditions are added through the base filter helpers.
 */
using System.Collections.Generic;
using Zenlavo.JsonModel.Find;
using Zenlavo.Model.Flags;
using Zenlavo.Model.Types;

namespace Zenlavo.Model.Find
{
    public class BookedNotJobCostedFind : AbstractReportFindFilter
    {
        public List<int> Stores { get; set; }
        public ValueRange<Date> BookedDate { get; set; }

        public BookedNotJobCostedFind()
        {
            Stores = new List<int>();
            BookedDate = new ValueRange<Date>();
        }

        /// <summary>
        /// The lists and range from the JSON model are taken as they are, not copied, so later
        /// changes to the model change this filter too.
        /// </summary>
        public BookedNotJobCostedFind(BookedNotJobCostedFindJsonModel findJson)
        {
            Stores = findJson.Stores;
            BookedDate = findJson.BookedDate;
        }

        /// <summary>
        /// Reset sets both options to null, while the parameterless constructor sets them to empty
        /// values.
        /// </summary>
        public override void Reset()
        {
            Stores = null;
            BookedDate=null;
        }

        protected override void ApplyFilters()
        {
            // Store visibility All is passed here, unlike the OrderEntry visibility used by the AR
            // statement filter.
            ApplyFilteredStores("[Header].[Store]", Stores, StoreVisibleType.All);
            
            AddRangeClause("[Header].[Del_Date]", BookedDate);
        }

        
    }
 }
