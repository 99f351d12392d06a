/*
 * Search filter holding a free-text term and an account id.
 */
namespace Share.Paginate
{
    public class BaseFilter
    {
        public string SearchText { get; set; }
        public string AccountId { get; set; }
    }
}
