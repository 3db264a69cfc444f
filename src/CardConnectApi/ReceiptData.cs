using Newtonsoft.Json;

namespace Zenlavo.CardConnectApi
{
    /// <summary>
    /// Receipt block of a terminal authorization reply, and of a refund request. The library reads
    /// none of its fields.
    /// </summary>
    [JsonObject]
    public class ReceiptData
    {
    }
}
