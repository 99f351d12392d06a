namespace Share.Paginate
{
    /// <summary>
    /// Holds the row counts used for paging.
    /// </summary>
    public class Paginator
    {
        /// <summary>
        /// Gets or sets the total rows.
        /// </summary>
        /// <value>
        /// The total rows.
        /// </value>
        public long TotalRows { get; set; }

        /// <summary>
        /// Gets or sets all rows.
        /// </summary>
        /// <value>
        /// All rows.
        /// </value>
        public long AllRows { get; set; }

    }
}
