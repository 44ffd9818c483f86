// Shared by the device-service stand-ins of this assembly: the app's data folder on the phone
// (environment variable TORTELIN_DADOS, default ~/.tortelin) and a JSON key/value file in it.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    static class AppData
    {
        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("TORTELIN_DADOS");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify), ".tortelin");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }
    }

    // Read and written whole on each call, so it always follows the current data folder.
    sealed class JsonStore
    {
        static readonly JsonSerializerSettings Reading = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        readonly string name;

        public JsonStore(string name) => this.name = name;

        string FilePath => Path.Combine(AppData.Folder, name);

        JObject Load() => File.Exists(FilePath) ? JsonConvert.DeserializeObject<JObject>(File.ReadAllText(FilePath), Reading) : new JObject();

        void Save(JObject values) => File.WriteAllText(FilePath, values.ToString());

        public T Get<T>(string key, T defaultValue)
        {
            lock (this) return Load().TryGetValue(key, out var value) ? value.ToObject<T>() : defaultValue;
        }

        public void Set<T>(string key, T value)
        {
            lock (this)
            {
                var values = Load();
                values[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Save(values);
            }
        }

        public void Clear()
        {
            lock (this) Save(new JObject());
        }
    }
}
