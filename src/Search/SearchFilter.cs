/*
 * Holds the parameters of one search request (search text, context, sort field and order, and a
 * cap on results), defaulting to context "All" and 1000 results. Clone returns a member-wise copy.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Search
{
    public class SearchFilter : ObservableObject
    {
        public string SearchString { get; set; }
        public string Context { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public int SearchMaxResults { get; set; }

        public SearchFilter(string searchString = "", string context = "All", string sortBy = "", string sortOrder = "", int searchMaxResults = 1000)
        {
            SearchString = searchString;
            Context = context;
            SortBy = sortBy;
            SortOrder = sortOrder;
            SearchMaxResults = searchMaxResults;
        }

        /// <summary>
        /// MemberwiseClone copies every field. All of them are strings or an int, so setting a
        /// property on the copy leaves this filter unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
