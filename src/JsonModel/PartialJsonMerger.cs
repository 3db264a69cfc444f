using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Zenlavo.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Zenlavo.JsonModel
{
    /// <summary>
    /// Performs a merge deserialize into a JsonModel object.
    /// </summary>
    public static partial class PartialJsonMerger
    {
        /// <summary>
        /// Builds T through its [JsonConstructor] and merges the named child object into it;
        /// returns null or default when the section is absent, empty or not a JSON object.
        /// </summary>
        public static T DeserializeMergeFromParameters<T>(JObject parametersJObject, string paramName) where T : IPartialJsonMergeable
        {
            object returnObject = null;
            JObject paramObject = null;

            if (!string.IsNullOrWhiteSpace(paramName))
            {
                // Lookup ignores case; a value that is not a JSON object becomes null through the
                // "as" cast.
                paramObject = parametersJObject.GetValue(paramName, StringComparison.OrdinalIgnoreCase) as JObject;
            }
            else
            {
                // With no name given, the whole parameters object is merged.
                paramObject = parametersJObject;
            }

            if (paramObject != null && paramObject.Count > 0)
            {
                // T needs a constructor marked [JsonConstructor] that takes no arguments; without
                // one nothing is created and the result is null.
                object tempObject = CreateFromJsonConstructor(typeof(T));

                if (tempObject != null && tempObject is IPartialJsonMergeable)
                {
                    // The temporary instance acts as a factory, so the object finally returned may
                    // differ from the one just built.
                    returnObject = ((IPartialJsonMergeable)tempObject).GetJsonModelInstance(paramObject);

                    if (returnObject != null)
                    {
                        DeserializeMergeWorker(returnObject, paramObject);
                    }
                }
            }

            return (T)returnObject;
        }

        /// <summary>
        /// Overlays the properties present in data onto target and leaves the others as they were
        /// loaded. A nested object, or list of objects, whose type is IPartialJsonMergeable is first
        /// fetched through its own GetJsonModelInstance and merged the same way; any other value is
        /// read whole. Names match as Json.NET matches them (JsonProperty names, case ignored).
        /// </summary>
        private static void DeserializeMergeWorker(object target, JObject data)
        {
            JsonSerializer serializer = JsonSerializer.CreateDefault();
            JsonObjectContract contract = serializer.ContractResolver.ResolveContract(target.GetType()) as JsonObjectContract;
            if (contract == null)
            {
                return;
            }

            foreach (JProperty jProperty in data.Properties())
            {
                JsonProperty property = contract.Properties.GetClosestMatchProperty(jProperty.Name);
                if (property == null || property.Ignored || !property.Writable)
                {
                    continue;
                }

                Type type = property.PropertyType;
                Type itemType = type.IsGenericType ? type.GetGenericArguments()[0] : null;
                Type listType = itemType != null ? typeof(List<>).MakeGenericType(itemType) : null;

                if (jProperty.Value is JObject childData && typeof(IPartialJsonMergeable).IsAssignableFrom(type))
                {
                    property.ValueProvider.SetValue(target, MergeChild(type, childData, serializer));
                }
                else if (jProperty.Value is JArray array && listType != null && typeof(IPartialJsonMergeable).IsAssignableFrom(itemType) && type.IsAssignableFrom(listType))
                {
                    IList list = (IList)Activator.CreateInstance(listType);
                    foreach (JToken item in array)
                    {
                        list.Add(item is JObject itemData ? MergeChild(itemType, itemData, serializer) : item.ToObject(itemType, serializer));
                    }
                    property.ValueProvider.SetValue(target, list);
                }
                else
                {
                    property.ValueProvider.SetValue(target, ReadValue(property, jProperty.Value, serializer));
                }
            }
        }

        /// <summary>
        /// Reads one value through the converter the property names (ZenlavoEnumConverter,
        /// ZenlavoDateConverter ...), as Json.NET would, or plainly when it names none.
        /// </summary>
        private static object ReadValue(JsonProperty property, JToken token, JsonSerializer serializer)
        {
            if (property.Converter == null || !property.Converter.CanRead)
            {
                return token.ToObject(property.PropertyType, serializer);
            }

            using (JsonReader reader = token.CreateReader())
            {
                reader.Read();
                return property.Converter.ReadJson(reader, property.PropertyType, null, serializer);
            }
        }

        /// <summary>
        /// The stored instance that data names, merged with data; when the type finds none, data is
        /// read whole.
        /// </summary>
        private static object MergeChild(Type type, JObject data, JsonSerializer serializer)
        {
            object child = (CreateFromJsonConstructor(type) as IPartialJsonMergeable)?.GetJsonModelInstance(data);
            if (child == null)
            {
                return data.ToObject(type, serializer);
            }

            DeserializeMergeWorker(child, data);
            return child;
        }

        private static ConstructorInfo GetJsonConstructor(Type type)
        {
            ConstructorInfo returnConstructor = null;

            //  Gets the JsonConstructor for a specific .NET type.
            if (type != null)
            {
                // Non-public constructors are searched too, so a private [JsonConstructor] still
                // works.
                ConstructorInfo[] ctors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

                foreach (ConstructorInfo ctor in ctors)
                {
                    //Need to search for Attributes in the constructor.
                    JsonConstructorAttribute attr = ctor.GetCustomAttribute<JsonConstructorAttribute>();

                    if (attr != null)
                    {
                        // The first marked constructor found wins.
                        returnConstructor = ctor;
                        break;
                    }
                }
            }

            return returnConstructor;
        }

        private static object CreateFromJsonConstructor(Type type)
        {
            object returnObj = null;

            //Gets a json constructor
            ConstructorInfo ctor = GetJsonConstructor(type);

            if (ctor != null)
            {
                //Execute the custom logic in the constructor. Returns the newly instantiated object.
                returnObj = ctor.Invoke(null);
            }

            return returnObj;
        }
    }
}
