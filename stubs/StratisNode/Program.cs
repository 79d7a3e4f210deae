// Stand-in for a Stratis node: listens on the loopback URL it is given and keeps balances and NFT owners
// in the JSON ledger file it is given, read and written at each request. It answers only what the
// game asks: an address's balance, the ids of a collection that an address owns, and a mint.
// Usage: StratisNode URL LEDGER, e.g. StratisNode http://localhost:5000/ ledger.json
// Ledger: {"balances": {"ADDRESS": 10}, "owners": {"CONTRACT": {"ID": "ADDRESS"}}}
using System.Net;
using System.Text;
using System.Text.Json.Nodes;

public static class Program
{
    public static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(args[0]);
        listener.Start();
        Console.WriteLine("listening on " + args[0]);
        while (true)
        {
            var context = listener.GetContext();
            var ledger = File.Exists(args[1]) ? JsonNode.Parse(File.ReadAllText(args[1])).AsObject() : new JsonObject();
            var answer = Answer(context.Request, ledger);
            File.WriteAllText(args[1], ledger.ToJsonString());
            context.Response.StatusCode = answer == null ? 404 : 200;
            var body = Encoding.UTF8.GetBytes(answer?.ToJsonString() ?? "null");
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    static JsonNode Answer(HttpListenerRequest request, JsonObject ledger)
    {
        var balances = (ledger["balances"] ??= new JsonObject()).AsObject();
        var owners = (ledger["owners"] ??= new JsonObject()).AsObject();
        string path = request.Url.AbsolutePath;
        if (path.EndsWith("/balance"))
            return Balance(balances, request.QueryString["address"]);
        if (path.EndsWith("/nft/owned"))
        {
            var ids = owners[request.QueryString["contract"]]?.AsObject()
                .Where(o => (string)o.Value == request.QueryString["address"]).Select(o => int.Parse(o.Key));
            return new JsonArray((ids ?? Enumerable.Empty<int>()).Select(id => (JsonNode)id).ToArray());
        }
        if (path.EndsWith("/nft/mint") && request.HttpMethod == "POST")
        {
            var mint = JsonNode.Parse(new StreamReader(request.InputStream).ReadToEnd());
            string address = (string)mint["address"], id = mint["id"].ToString();
            var owned = (owners[(string)mint["contract"]] ??= new JsonObject()).AsObject();
            decimal price = (decimal)mint["price"], balance = (decimal)Balance(balances, address);
            if (owned.ContainsKey(id) || balance < price)
                return false;
            balances[address] = balance - price;
            owned[id] = address;
            return true;
        }
        return null;
    }

    // An address that the ledger doesn't hold has nothing.
    static JsonNode Balance(JsonObject balances, string address)
    {
        return balances[address]?.DeepClone() ?? 0m;
    }
}
