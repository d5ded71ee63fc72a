/*
 * Wraps Newtonsoft.Json's JsonConvert to turn any object into a JSON string and back, with default
 * serializer settings.
 */
using Newtonsoft.Json;

namespace BrataRen
{
    public static class Json
    {
        public static string Serialize(System.Object anObject)
        {
            return JsonConvert.SerializeObject(anObject);
        }

        public static T Deserialize<T>(string jsonString)
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }
    }
}
