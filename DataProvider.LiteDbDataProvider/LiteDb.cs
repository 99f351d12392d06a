/*
 * Holds process-wide static state: a LiteDatabase instance and a numeric init time.
 */
using LiteDB;
namespace DataProvider.LiteDbDataProvider
{
    public class LiteDb
    {
        public static long initTime = 0;

        public static LiteDatabase DB { get; set; }
    }
}
