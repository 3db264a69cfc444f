/*
 * Checks every table model in the library's assembly against the database schema. The column names
 * of each table are read from INFORMATION_SCHEMA.COLUMNS. Reflection then finds each type with a
 * static string TABLE field and collects its static CN_ string constants, each of which names a
 * column. Every missing table or column is gathered, and all of them are reported in one failure
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Xunit;
using Zenlavo.Database;

namespace Zenlavo.Tests.Database
{
    /// <summary>The schema against the library's table models.</summary>
    [Collection("Database")]
    public class SchemaTests
    {
        private const BindingFlags Static = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

        [Fact]
        public void EveryTableModelsTableHasTheColumnsItsConstantsName()
        {
            Dictionary<string, HashSet<string>> columns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            using (SqlCommand cmd = DbLogon.SqlCommand)
            {
                cmd.CommandText = "SELECT [TABLE_NAME],[COLUMN_NAME] FROM INFORMATION_SCHEMA.COLUMNS";
                using (SqlDataReader rs = cmd.ExecuteReader())
                {
                    while (rs.Read())
                    {
                        // Both the table map and the column sets compare case-insensitively, so
                        // names match whatever case the models use.
                        if (!columns.TryGetValue(rs.GetString(0), out HashSet<string> names))
                            columns.Add(rs.GetString(0), names = new HashSet<string>(StringComparer.OrdinalIgnoreCase));
                        names.Add(rs.GetString(1));
                    }
                }
            }

            Type[] types;
            // If some types fail to load, the ones that did load are still checked.
            try { types = typeof(DbLogon).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }

            List<string> missing = new List<string>();
            foreach (Type type in types.OrderBy(t => t.FullName))
            {
                // DeclaredOnly means a type counts as a model only through its own TABLE field,
                // not one it inherits. The CN_ constants below are gathered with FlattenHierarchy,
                // so inherited column names are checked as well.
                FieldInfo table = type.GetField("TABLE", Static | BindingFlags.DeclaredOnly);
                // a model whose CreateTable makes its table at run time has no table in the schema
                if (table == null || table.FieldType != typeof(string) || type.GetMethod("CreateTable", Static, null, Type.EmptyTypes, null) != null)
                    continue;
                List<string> names = type.GetFields(Static | BindingFlags.FlattenHierarchy)
                    .Where(f => f.Name.StartsWith("CN_") && f.FieldType == typeof(string))
                    .Select(f => (string)f.GetValue(null)).ToList();
                // A model with no CN_ constants has no columns to check, so it is skipped.
                if (names.Count == 0)
                    continue;
                string tableName = (string)table.GetValue(null);
                if (!columns.TryGetValue(tableName, out HashSet<string> present))
                    missing.Add(type.FullName + ": no table " + tableName);
                else if (names.Any(n => !present.Contains(n)))
                    missing.Add(type.FullName + ": " + tableName + " lacks " + string.Join(", ", names.Where(n => !present.Contains(n)).Distinct()));
            }
            Assert.True(missing.Count == 0, string.Join(Environment.NewLine, missing));
        }
    }
}
