// Stand-in for the PlayFab SDK's JSON helper (namespace PlayFab.Json): JsonWrapper over
// System.Text.Json. The local server (PlayFabClientAPI) keeps its state with it; the game only
// imports the namespace (MyPlayFabUtil.cs).
using System.Text.Json;

namespace PlayFab.Json
{
    public static class JsonWrapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        public static string SerializeObject(object obj)
        {
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options);
        }

        public static T DeserializeObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
