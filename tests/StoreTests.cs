/*
 * Tests DataProviderBase and DatabaseProviderFactory over LiteDB files in the temp folder. The
 * factory keeps one LiteDatabase per path in LiteDatabases, and a provider uses that same
 * instance. ResetConnection puts a new instance in place, and DisposeLiteDatabase removes the
 * entry. The last part races disposals against lookups on one path.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataProvider;
using DataProvider.LiteDbDataProvider;
using LiteDB;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
        public class Note
        {
            /// <summary>
            /// LiteDB maps a property named Id to the document's _id.
            /// </summary>
            public ObjectId Id { get; set; }
            public string Text { get; set; }
        }

        class NoteProvider : DataProviderBase<Note>
        {
            public NoteProvider(string file) : base(file) { }
            public override string CollectionName => "notes";
            public void Add(string text) => Collection.Insert(new Note { Text = text });
            public string[] Texts() => Collection.FindAll().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ProviderWritesReadsAndSurvivesReset()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            var notes = new NoteProvider(file);
            var db = DatabaseProviderFactory.GetDatabase(file);
            // The provider and the factory are expected to share one instance per path.
            Assert.Same(db, notes.GetDataBase());

            notes.Add("first");
            notes.Add("second");
            notes.ResetConnection();

            Assert.NotSame(db, notes.GetDataBase());
            // The instance differs after the reset, yet both inserts are still read from the file.
            Assert.Equal(new[] { "first", "second" }, notes.Texts());

            DatabaseProviderFactory.DisposeLiteDatabase(file);
            // Dispose removes the cache entry, which lets the file be deleted next.
            Assert.False(DatabaseProviderFactory.LiteDatabases.ContainsKey(file));
            File.Delete(file);

            var shared = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // While another thread disposes the same path 20000 times, GetDatabase must never
            // return null.
            var disposer = Task.Run(() => { for (var i = 0; i < 20000; i++) DatabaseProviderFactory.DisposeLiteDatabase(shared); });
            while (!disposer.IsCompleted)
                Assert.NotNull(DatabaseProviderFactory.GetDatabase(shared));
            DatabaseProviderFactory.DisposeLiteDatabase(shared);
        }
    }
}
