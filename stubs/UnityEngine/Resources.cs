// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a JSON file in the current folder,
// and Resources, read from JSON files in the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number)
                ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }

    /// <summary>
    /// Resources/&lt;path&gt;.json holds a ScriptableObject's serialized fields, a prefab as
    /// { "ComponentType": { fields }, "ChildName": { the child in the same form } }, or a TextAsset's
    /// text. A prefab with no file is a blank placeholder: a GameObject with the asked component.
    /// </summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        static readonly JsonSerializer s_serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new SerializedFieldResolver(),
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new GameObjectConverter() },
        });

        public static T Load<T>(string path) where T : Object
        {
            if (!s_loaded.TryGetValue(path, out Object asset))
            {
                asset = LoadFile(path, typeof(T));
                s_loaded[path] = asset;
            }
            if (asset is GameObject prefab && typeof(Component).IsAssignableFrom(typeof(T)))
            {
                // When the prefab lacks the asked component, the stub adds it and fills its empty
                // fields, so Load never gives null for a component type; Unity's Resources.Load
                // gives null when the prefab has no such component.
                if (prefab.GetComponent(typeof(T)) == null)
                {
                    prefab.AddComponent(typeof(T));
                    FillBlanks(prefab, 0);
                }
                return (T)(Object)prefab.GetComponent(typeof(T));
            }
            return asset as T;
        }

        public static void UnloadUnusedAssets()
        {
            // Unity's UnloadUnusedAssets returns an AsyncOperation and frees only assets that
            // nothing references; here the whole cache is dropped at once, so the next Load of any
            // path reads its file again and returns a new object.
            s_loaded.Clear();
            Debug.Log("Resources.UnloadUnusedAssets");
        }

        static Object LoadFile(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            string name = Path.GetFileName(path);
            if (!File.Exists(file))
            {
                // Unity's Resources.Load gives null for any path it cannot find; here only
                // non-component types get null.
                return typeof(Component).IsAssignableFrom(type) ? new GameObject(name, false) : null;
            }
            string text = File.ReadAllText(file);
            if (type == typeof(TextAsset))
            {
                return new TextAsset(text) { name = name };
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                asset.name = name;
                s_serializer.Populate(new StringReader(text), asset);
                return asset;
            }
            return Build(new GameObject(name, false), JObject.Parse(text));
        }

        /// <summary>
        /// A property named after a component type adds that component with its fields; any other
        /// name is a child object of that name, written in the same form.
        /// </summary>
        static GameObject Build(GameObject gameObject, JObject json)
        {
            foreach (JProperty property in json.Properties())
            {
                Type componentType = typeof(Object).Assembly.GetTypes().FirstOrDefault(t => t.Name == property.Name && !t.IsNested);
                if (componentType == null)
                {
                    Build(new GameObject(property.Name, false), (JObject)property.Value).transform.SetParent(gameObject.transform);
                }
                else
                {
                    s_serializer.Populate(property.Value.CreateReader(), gameObject.AddComponent(componentType));
                }
            }
            FillBlanks(gameObject, 0);
            return gameObject;
        }

        /// <summary>
        /// Serialized GameObject and component fields left empty get blank child objects, so the
        /// scripts find the parts they drive.
        /// </summary>
        static void FillBlanks(GameObject gameObject, int depth)
        {
            foreach (Component component in gameObject.m_components.Where(c => !(c is Transform)))
            {
                foreach (FieldInfo field in EngineHost.SerializedFields(component.GetType()))
                {
                    Type type = field.FieldType;
                    object value = field.GetValue(component);
                    if (value is GameObject part && part.transform.parent == null)
                    {
                        part.name ??= field.Name;
                        part.transform.SetParent(gameObject.transform);
                    }
                    else if (value == null && type == typeof(GameObject))
                    {
                        GameObject blank = new GameObject(field.Name, false);
                        blank.transform.SetParent(gameObject.transform);
                        field.SetValue(component, blank);
                    }
                    else if (value == null && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && depth < 3)
                    {
                        GameObject child = new GameObject(field.Name, false);
                        child.transform.SetParent(gameObject.transform);
                        field.SetValue(component, type == typeof(Transform) ? child.transform : child.AddComponent(type));
                        FillBlanks(child, depth + 1);
                    }
                    else if (value == null && type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
                    {
                        field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                    }
                }
            }
        }

        class SerializedFieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = EngineHost.SerializedFields(objectType)
                    .Where(f => !typeof(Component).IsAssignableFrom(f.FieldType)).ToList<MemberInfo>();
                if (typeof(Object).IsAssignableFrom(objectType) && !typeof(Component).IsAssignableFrom(objectType))
                {
                    members.Add(typeof(Object).GetProperty(nameof(Object.name)));
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }

        /// <summary>
        /// A GameObject field in a prefab file is written { "active": false } and becomes a child.
        /// </summary>
        class GameObjectConverter : JsonConverter<GameObject>
        {
            public override bool CanWrite { get { return false; } }

            public override GameObject ReadJson(JsonReader reader, Type objectType, GameObject existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                JObject json = JObject.Load(reader);
                GameObject gameObject = new GameObject((string)json["name"], false);
                gameObject.SetActive((bool?)json["active"] ?? true);
                return gameObject;
            }

            public override void WriteJson(JsonWriter writer, GameObject value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
