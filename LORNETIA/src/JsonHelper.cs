using Newtonsoft.Json;

namespace LORNETIA
{
    /// <summary>
    /// Turns an object into the JSON text that is posted to the server.
    /// </summary>
    public static class JsonHelper
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
