using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Model;
using System;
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
