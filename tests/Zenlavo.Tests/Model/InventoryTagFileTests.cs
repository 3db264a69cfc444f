/*
 * Checks that CreateTagFile writes a new CSV when none exists at the path. It is run for an item
 * and for a roll, and each file holds a header followed by the tag rows asked for.
 */
using System;
using System.IO;
using Xunit;
using Zenlavo.Model.Common;

namespace Zenlavo.Tests.Model
{
    [Collection("Database")]
    public class InventoryTagFileTests
    {
        /// <summary>
        /// Each call builds a fresh temporary path from a new GUID, so no file is there beforehand
        /// and concurrent runs do not share a file.
        /// </summary>
        private static string NewPath() => Path.Combine(Path.GetTempPath(), "zenlavo-tag-" + Guid.NewGuid().ToString("N") + ".csv");

        [Fact]
        public void ATagFileIsWrittenWhereNoFileWasYetWithAHeaderAndOneRowATag()
        {
            string itemFile = NewPath(), rollFile = NewPath();
            try
            {
                Assert.True(new ItemInventory { Item_Num = "TAG-I1", Style = "TILE" }.CreateTagFile(itemFile, 2, 4.5));
                Assert.True(new RollInventory { Roll_Num = "TAG-R1", Style = "BERBER" }.CreateTagFile(rollFile, 3));

                string[] items = File.ReadAllLines(itemFile), rolls = File.ReadAllLines(rollFile);
                // A header plus one row per tag: 2 item tags give 3 lines, and 3 roll tags give 4.
                Assert.Equal((3, 4), (items.Length, rolls.Length));
                // The inventory number appears in double quotes, and rows 1 and 3 are the first
                // and last tag rows of their files.
                Assert.Contains("\"TAG-I1\"", items[1]);
                Assert.Contains("\"TAG-R1\"", rolls[3]);
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup still runs if a create
                // failed before writing.
                File.Delete(itemFile);
                File.Delete(rollFile);
            }
        }
    }
}
