// Stand-in for Unity's JsonUtility, handing on to Newtonsoft.Json with Unity's rules: public and [SerializeField] fields only, no properties, no engine object references.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        sealed class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                for (Type type = objectType; type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
                {
                    members.InsertRange(0, type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => Cloner.IsSerialized(f) && !typeof(Object).IsAssignableFrom(f.FieldType)));
                }

                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                property.Ignored = false;
                return property;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? string.Empty : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        /// <summary>
        /// Newtonsoft accepts any JSON the target type allows, including a top-level array or a
        /// MonoBehaviour or ScriptableObject type. Unity's FromJson throws for these and takes only
        /// plain classes and structs.
        /// </summary>
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);

        /// <summary>Fills the fields of an existing object (a MonoBehaviour or ScriptableObject too) from the JSON.</summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
    }
}
