/*
 * Collects the metadata that drives a UI screen: named input parameters, named group-and-sort
 * choices, free-form system values, and a generated text outline of a model class with a sample
 * JSON body. Callers fill a UIController through its Add methods. Each Add method writes to a
 * dictionary and throws on a key that is already present.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zenlavo.Settings.Legacy;

namespace Zenlavo.JsonModel
{
    /// <summary>
    /// Class for storing parameters which drive the UI
    /// </summary>
    public class GroupSort
    {
        /// <summary>
        /// Created with the object and exposed get-only, so callers can add entries but cannot
        /// replace the list.
        /// </summary>
        private List<string> _subGroups = new List<string>();
        public List<string> SubGroups
        {
            get
            {
                return this._subGroups;
            }
        }

        private List<string> _sortOrders = new List<string>();
        public List<string> SortOrders
        {
            get
            {
                return this._sortOrders;
            }
        }
    }

    public class Parameter
    {
        public string DataType { get; set; }

        public string Label { get; set; }

        public object DefaultValue { get; set; }

        public int? MaxLength { get; set; }

        public Dictionary<int, string> Choices { get; set; }
    }

    /// <summary>
    /// Class for storing parameters which drive the UI
    /// </summary>
    public class UIController
    {
        [JsonProperty]
        public Dictionary<string, Parameter> Parameters { get; private set; }

        [JsonProperty]
        public Dictionary<string, GroupSort> GroupSorts { get; private set; }

        [JsonProperty]
        public Dictionary<string, object> SystemData { get; private set; }

        [JsonProperty]
        public string ClassDefinition { get; private set; } // Class defn for the method

        [JsonProperty]
        public string ClassDefinitionJSon { get; private set; } // Class JSon for the method

        /// <summary>
        /// Starts all three dictionaries empty so the Add methods never meet null. ClassDefinition
        /// and ClassDefinitionJSon stay null until AddClassDefinition runs.
        /// </summary>
        [JsonConstructor]
        public UIController()
        {
            Parameters = new Dictionary<string, Parameter>();
            GroupSorts = new Dictionary<string, GroupSort>();
            SystemData = new Dictionary<string, object>();
        }


        public void AddParameter(string displayValue, string dataColumn, string dataType, object defaultValue = null,
            int? maxLength = null, Dictionary<int, string> choices = null)
        {
            Parameter param = new Parameter();

            param.DataType = dataType;
            param.Label = displayValue;
            param.DefaultValue = defaultValue;
            param.MaxLength = maxLength;
            param.Choices = choices;

            // Dictionary.Add throws if dataColumn is already present or is null.
            Parameters.Add(dataColumn, param);
        }

        public void AddGroupSort(string displayName, string groupColumns, string sortColumns)
        {
            GroupSort sort = new GroupSort();

            // Split keeps spaces and empty pieces: "Name, Date" gives "Name" and " Date", and an
            // empty string gives one empty entry. A null argument throws.
            foreach (string group in groupColumns.Split(','))
            {
                sort.SubGroups.Add(group);
            }

            foreach (string order in sortColumns.Split(','))
            {
                sort.SortOrders.Add(order);
            }

            this.GroupSorts.Add(displayName, sort);
        }

        public void AddSystemData(string key, object value)
        {
            this.SystemData.Add(key, value);
        }

        public void AddClassDefinition(object inClass, string elementName)
        {
            string newLine = Environment.NewLine;
            StringBuilder classProperties = new StringBuilder(10000);

            PropertyInfo[] props = inClass.GetType().GetProperties();

            // The class name is inClass.ToString() with the namespace prefix removed, which
            // matches the type name only when ToString is not overridden.
            classProperties.Append("public class " + inClass.ToString().Replace(inClass.GetType().Namespace + ".", "") + newLine);
            classProperties.Append("{" + newLine);

            foreach (PropertyInfo property in props)
            {
                var attributes = property.CustomAttributes;

                // skip properties marked with JsonIgnore
                bool prop = true;

                foreach (CustomAttributeData attrib in attributes)
                {
                    // Matches by full type name, so only Json.NET's JsonIgnore hides a property.
                    if (attrib.AttributeType.FullName == "Newtonsoft.Json.JsonIgnoreAttribute")
                    {
                        prop = false;
                        break;
                    }
                }

                if (prop)
                {
                    string propLine;

                    // Strips the type's own namespace. Generic types still carry bracketed,
                    // assembly-qualified arguments in FullName, which the replacements below turn
                    // into C# syntax.
                    propLine = "public " + property.PropertyType.FullName.Replace(property.PropertyType.Namespace + ".", "") + " " + property.Name + " {get; set;}" + newLine;

                    if (propLine.Contains("ValueRange"))
                    {
                        propLine = propLine.Replace("`1[[Zenlavo.Model.Types.", "<");
                        // Has an effect only when the type argument carries exactly this assembly
                        // suffix; otherwise the bracketed form stays in the line.
                        propLine = propLine.Replace(", Zenlavo.Model, Version=22.0.0.32239, Culture=neutral, PublicKeyToken=null]]", ">");
                    }

                    if (propLine.Contains("Nullable`1[["))
                    {
                        propLine = propLine.Replace("Nullable`1[[", "");
                        // For int?, removing "System." leaves Nullable`1[[Int32, mscorlib, ...]].
                        // Once the prefix is gone, the cut from the first comma through ]] becomes
                        // ?, giving Int32?.
                        string garbage = propLine.Substring(propLine.IndexOf(","), ((propLine.IndexOf("]]") + 2) - propLine.IndexOf(",")));

                        propLine = propLine.Replace(garbage, "?");
                    }

                    if (propLine.Contains("List`1[[System."))
                    {
                        propLine = propLine.Replace("List`1[[System.", "List<");
                        // For List<string>, the cut runs from the comma after String to the
                        // closing ]], giving List<String>.
                        string garbage = propLine.Substring(propLine.IndexOf(","), ((propLine.IndexOf("]]") + 2) - propLine.IndexOf(",")));

                        propLine = propLine.Replace(garbage, ">");
                    }

                    if (propLine.Contains("Dictionary`2[[System."))
                    {
                        propLine = propLine.Replace("Dictionary`2[[System.", "Dictionary<");
                        // For Dictionary<string, int>, this cut joins the two type names with a
                        // comma. The next cut removes the second assembly name up to the first
                        // period of its version. The last cut replaces everything from that period
                        // through ]] with >, giving Dictionary<String,Int32>.
                        string garbage = propLine.Substring(propLine.IndexOf(","), ((propLine.IndexOf(",[System.") + 9) - propLine.IndexOf(",")));

                        propLine = propLine.Replace(garbage, ",");

                        garbage = propLine.Substring(propLine.IndexOf(", mscorlib"), propLine.IndexOf(".") - propLine.IndexOf(", mscorlib"));

                        propLine = propLine.Replace(garbage, "");

                        garbage = propLine.Substring(propLine.IndexOf("."), ((propLine.IndexOf("]]") + 2) - propLine.IndexOf(".")));
                        propLine = propLine.Replace(garbage, ">");
                    }

                    classProperties.Append(propLine);
                }
            }

            classProperties.Append("}" + newLine);

            ClassDefinition = classProperties.ToString();

            StringBuilder sb = new StringBuilder(10000);

            // Places the serialized object under elementName, next to a fixed user entry.
            // elementName is written into the JSON text exactly as given.
            sb.Append("{\"user\" : \"username\",\"" + elementName + "\" : ");

            sb.Append(JsonConvert.SerializeObject(inClass) + "}");

            ClassDefinitionJSon = sb.ToString();
        }
    }
}
