/*
 * Paging input for GetChatHistories. PageSize defaults to 50 and Page to 0.
 */
namespace Top.Biz.AutoMarketing.Requests
{
    public class GetChatHistoriesRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; } = 50;

        public string AppCode { get; set; }
    }
}
