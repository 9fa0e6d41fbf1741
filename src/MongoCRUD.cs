using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Driver;

namespace MongoDBCRUD
{
    /// <summary>
    /// Reads and writes the collections of one database on the default MongoDB server (localhost:27017).
    /// </summary>
    public class MongoCRUD
    {
        private readonly IMongoDatabase db;

        public MongoCRUD(string databaseName)
        {
            db = new MongoClient().GetDatabase(databaseName);
        }

        public void DropCollect(string table)
        {
            db.DropCollection(table);
        }

        public void InsertRecord<T>(string table, T record)
        {
            db.GetCollection<T>(table).InsertOne(record);
        }

        public List<T> LoadRecords<T>(string table)
        {
            return db.GetCollection<T>(table).Find(new BsonDocument()).ToList();
        }
    }
}
