/*
 * Declares the basic create, read, update and delete operations a data provider offers for item
 * type T.
 */
using System.Collections.Generic;
using LiteDB;
using Share;

namespace DataProvider.IDataProviders
{
    public interface IBaseDataProvider<T>
    {
        public void Update(T request);
        public void Insert(T request);
        public void Delete(T request);
        public void DeleteMany(List<T> list);
        public T GetById(string id);
        public List<T> GetAll();
    }
}
