using Newtonsoft.Json;

namespace BrataRen
{
    /// <summary>
    /// Thin wrappers around Json.NET's default settings.
    /// </summary>
    public static class Json
    {
        public static string Serialize(System.Object anObject)
        {
            string text = JsonConvert.SerializeObject(anObject);
            return text;
        }

        public static T Deserialize<T>(string jsonString)
        {
            T returnValue = JsonConvert.DeserializeObject<T>(jsonString);
            return returnValue;
        }
    }
}
