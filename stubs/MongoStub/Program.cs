// Stand-in for a MongoDB server, which no reachable registry serves: an in-memory server on
// 127.0.0.1:27017 that answers the driver's handshake and the drop, insert and find commands of
// MongoCRUD over the wire protocol (OP_QUERY and OP_MSG). Its arguments name a database, a
// collection and a JSON file of documents that it loads into that collection at start.
using System.Net;
using System.Net.Sockets;
using System.Text;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

var collections = new Dictionary<string, List<BsonDocument>>();
if (args.Length == 3)
    Insert(args[0] + "." + args[1], BsonSerializer.Deserialize<BsonArray>(File.ReadAllText(args[2])));
var listener = new TcpListener(IPAddress.Loopback, 27017);
listener.Start();
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Serve(client));
}

async Task Serve(TcpClient client)
{
    using var stream = client.GetStream();
    var header = new byte[16];
    while (await stream.ReadAtLeastAsync(header, 16, false) == 16)
    {
        var body = new byte[BitConverter.ToInt32(header, 0) - 16];
        await stream.ReadExactlyAsync(body);
        var reader = new BinaryReader(new MemoryStream(body));
        int opCode = BitConverter.ToInt32(header, 12);
        reader.ReadInt32();
        byte[] prefix;
        BsonDocument reply;
        if (opCode == 2004)
        {
            // OP_QUERY: a command on "db.$cmd", answered by OP_REPLY with one document.
            string ns = ReadCString(reader);
            reader.ReadInt64();
            reply = Run(ns.Split('.')[0], ReadDocument(reader));
            prefix = new byte[20];
            prefix[16] = 1;
            opCode = 1;
        }
        else
        {
            // OP_MSG: a kind-0 section holds the command, kind-1 sections hold its document lists.
            BsonDocument command = null, lists = new BsonDocument();
            while (reader.BaseStream.Position < body.Length)
            {
                if (reader.ReadByte() == 0)
                {
                    command = ReadDocument(reader);
                    continue;
                }
                long end = reader.BaseStream.Position + reader.ReadInt32();
                var documents = new BsonArray();
                lists[ReadCString(reader)] = documents;
                while (reader.BaseStream.Position < end)
                    documents.Add(ReadDocument(reader));
            }
            reply = Run(command["$db"].AsString, command.Merge(lists));
            prefix = new byte[5];
        }
        byte[] document = reply.ToBson();
        var message = new MemoryStream();
        var writer = new BinaryWriter(message);
        writer.Write(16 + prefix.Length + document.Length);
        writer.Write(0);
        writer.Write(BitConverter.ToInt32(header, 4));
        writer.Write(opCode);
        writer.Write(prefix);
        writer.Write(document);
        await stream.WriteAsync(message.ToArray());
    }
}

BsonDocument Run(string database, BsonDocument command)
{
    string name = command.GetElement(0).Name;
    string ns = database + "." + command[0];
    lock (collections)
    {
        switch (name.ToLowerInvariant())
        {
            case "ismaster":
            case "hello":
                return new BsonDocument { { "ismaster", true }, { "helloOk", true }, { "minWireVersion", 0 }, { "maxWireVersion", 21 },
                    { "maxBsonObjectSize", 16777216 }, { "maxMessageSizeBytes", 48000000 }, { "maxWriteBatchSize", 100000 }, { "ok", 1 } };
            case "drop":
                collections.Remove(ns);
                return new BsonDocument("ok", 1);
            case "insert":
                return new BsonDocument { { "n", Insert(ns, command["documents"].AsBsonArray) }, { "ok", 1 } };
            case "find":
                var found = new BsonArray(collections.GetValueOrDefault(ns) ?? new List<BsonDocument>());
                return new BsonDocument { { "cursor", new BsonDocument { { "firstBatch", found }, { "id", 0L }, { "ns", ns } } }, { "ok", 1 } };
            default:
                return new BsonDocument { { "ok", 0 }, { "errmsg", "no such command: " + name }, { "code", 59 } };
        }
    }
}

// Keeps the documents, each given an ObjectId _id where it has none, as the server does.
int Insert(string ns, BsonArray documents)
{
    if (!collections.TryGetValue(ns, out var collection))
        collections[ns] = collection = new List<BsonDocument>();
    foreach (BsonDocument document in documents)
    {
        if (!document.Contains("_id"))
            document.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
        collection.Add(document);
    }
    return documents.Count;
}

BsonDocument ReadDocument(BinaryReader reader)
{
    int size = reader.ReadInt32();
    reader.BaseStream.Position -= 4;
    return BsonSerializer.Deserialize<BsonDocument>(reader.ReadBytes(size));
}

string ReadCString(BinaryReader reader)
{
    var bytes = new List<byte>();
    for (byte b; (b = reader.ReadByte()) != 0;)
        bytes.Add(b);
    return Encoding.UTF8.GetString(bytes.ToArray());
}
