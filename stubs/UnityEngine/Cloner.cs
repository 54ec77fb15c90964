// Stand-in for Unity's Instantiate: clones a GameObject hierarchy with its components' serialized fields, pointing references inside the hierarchy at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }

            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var map = new Dictionary<Object, Object>();
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var clones = new Dictionary<Object, Object>();
            GameObject root = CloneObject(source, null, clones);
            foreach (var pair in clones.Where(p => p.Key is Component).ToList())
            {
                CopyFields(pair.Key, pair.Value, clones);
            }

            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.Attach(parent);
            }
            else
            {
                Scenes.AddRoot(root, Scenes.Active);
            }

            if (worldPositionStays)
            {
                root.transform.position = source.transform.position;
                root.transform.rotation = source.transform.rotation;
            }

            foreach (MonoBehaviour mb in clones.Values.OfType<MonoBehaviour>())
            {
                Lifecycle.Track(mb);
            }

            Lifecycle.RefreshHierarchy(root);
            return clones[original];
        }

        static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> clones)
        {
            var clone = new GameObject(source.name, false) { tag = source.tag, activeSelfValue = source.activeSelf };
            clones[source] = clone;
            clones[source.transform] = clone.transform;
            foreach (Component component in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                clones[component] = copy;
            }

            if (parent != null)
            {
                clone.transform.Attach(parent);
            }

            foreach (Transform child in source.transform.children)
            {
                CloneObject(child.gameObject, clone.transform, clones);
            }

            return clone;
        }

        /// <summary>Copies the fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        static void CopyFields(object source, object target, Dictionary<Object, Object> clones, int depth = 0)
        {
            for (Type type = source.GetType(); type != null && type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field) && IsSerializable(field.FieldType))
                    {
                        field.SetValue(target, CloneValue(field.GetValue(source), clones, depth));
                    }
                }
            }
        }

        /// <summary>
        /// As Unity's serializer does, gives null serialized fields an empty value: "" for strings,
        /// empty arrays and lists, new instances of [Serializable] classes (to a depth of 7).
        /// </summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            for (Type type = target.GetType(); type != null && type != typeof(Object) && type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type fieldType = field.FieldType;
                    if (!IsSerialized(field) || !IsSerializable(fieldType) || field.GetValue(target) != null
                        || fieldType.IsValueType || typeof(Object).IsAssignableFrom(fieldType) || fieldType.IsAbstract || depth > 7)
                    {
                        continue;
                    }

                    object value = fieldType == typeof(string) ? string.Empty
                        : fieldType.IsArray ? Array.CreateInstance(fieldType.GetElementType(), 0)
                        : Create(fieldType);
                    field.SetValue(target, value);
                    if (!(value is string) && !(value is IEnumerable))
                    {
                        FillDefaults(value, depth + 1);
                    }
                }
            }
        }

        static object Create(Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : FormatterServices.GetUninitializedObject(type);

        internal static bool IsSerialized(FieldInfo field) =>
            !field.IsInitOnly && !field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField), true));

        static bool IsSerializable(Type type)
        {
            // Arrays and lists nest to any depth here; Unity's serializer skips nested containers
            // such as int[][] or List<List<int>>.
            if (type.IsArray)
            {
                return IsSerializable(type.GetElementType());
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializable(type.GetGenericArguments()[0]);
            }

            // Every value type counts here; Unity serializes only primitives, enums, its own
            // built-in structs and [Serializable] structs.
            return type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type));
        }

        static object CloneValue(object value, Dictionary<Object, Object> clones, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return clones.TryGetValue(obj, out Object clone) ? clone : obj;
                case string _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CloneValue(array.GetValue(i), clones, depth), i);
                    }

                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(CloneValue(item, clones, depth));
                    }

                    return listCopy;
            }

            Type type = value.GetType();
            if (type.IsValueType || depth > 10)
            {
                return type.IsValueType ? value : null;
            }

            object copy = Create(type);
            CopyFields(value, copy, clones, depth + 1);
            return copy;
        }
    }
}
