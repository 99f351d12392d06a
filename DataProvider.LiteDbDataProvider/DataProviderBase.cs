/*
 * Provides generic LiteDB data access for documents of type T. Each read of Collection asks
 * DatabaseProviderFactory for the database keyed by ConnectionString. It then opens the collection
 * named by CollectionName, creating ObjectId auto-ids. ResetConnection asks the same factory to
 * reset the database for that string.
 */
using LiteDB;
using LiteDB.Engine;
using NLog;
using System;
using System.Dynamic;

namespace DataProvider.LiteDbDataProvider
{
    public class DataProviderBase<T>
    {

        // 用于Reset的委托
        private Action ResetConnectionAction { get; set; }

        /// <summary>
        /// Because static fields of a generic class exist once per closed type, each distinct T
        /// gets its own logger field.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 数据库访问类
        /// </summary>
        /// <param name="db"></param>
        public DataProviderBase(LiteDatabase db = null, string connectionString = "", Action resetConnection = null)
        {
            Database = db;
            ConnectionString = connectionString;
            ResetConnectionAction = resetConnection;
        }

        /// <summary>
        /// Only the connection string is stored; Database and ResetConnectionAction stay null.
        /// </summary>
        public DataProviderBase(string connectionString = "")
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// 全局使用的DB类
        /// </summary>
        public LiteDatabase Database { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        public virtual string CollectionName => string.Empty;

        /// <summary>
        /// 表操作对象
        /// </summary>
        protected ILiteCollection<T> Collection => GetDataBase()
            .GetCollection<T>(CollectionName, BsonAutoId.ObjectId);

        /// <summary>
        /// Empty hook that subclasses override to declare indexes on the collection.
        /// </summary>
        protected virtual void EnsureIndexes(ILiteCollection<T> col)
        {
            // 子类override实现
        }

        /// <summary>
        /// 获取数据库对象LiteDatabase
        /// </summary>
        /// <returns></returns>
        public ILiteDatabase GetDataBase(int method = 0)
        {
            return GetDatabaseFromFactory();
        }

        /// <summary>
        /// 通过工厂类获取数据库对象LiteDatabase
        /// </summary>
        /// <returns></returns>
        public ILiteDatabase GetDatabaseFromFactory()
        {
            // ConnectionString is the only key this class passes to the factory.
            return DatabaseProviderFactory.GetDatabase(ConnectionString);
        }

        /// <summary>
        /// 重置数据库.
        /// </summary>
        public void ResetConnection()
        {
            // Failures are logged and swallowed, so callers get no signal when a reset fails.
            try
            {
                DatabaseProviderFactory.ResetDatabase(ConnectionString);
            }
            catch(Exception ex)
            {
                logger.Error("ResetConnection", ex);
            }
        }
    }
}
