using Share.Paginate;

namespace Share
{
    /// <summary>
    /// Search filter extended with page number, page count, page size, page index and total row
    /// count.
    /// </summary>
    public class PagingFilter : BaseFilter
    {
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
        public int RowsPerPage { get; set; }
        public int PageIndex { get; set; }
        public int TotalRows { get; set; }
    }
}
