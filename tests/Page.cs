using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DBDocumentation;
using ObjectHelper;
using Xunit;

// The generator keeps the database name and the output folder in static fields, so its calls
// must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBDocumentation.Tests
{
    /// <summary>
    /// Runs the generator for one object of the database "Shop" into a fresh folder and reads
    /// back what it wrote.
    /// </summary>
    static class Page
    {
        public static Dictionary<string, string> WriteAll(BaseDbObject obj, params Dependency[] dependencies)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                DbDocumentationGenerator.GenerateObjectDocumentationFile(obj, "Shop", dir, dependencies);
                return Directory.GetFiles(dir).ToDictionary(Path.GetFileName, File.ReadAllText);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The one page written for obj, which must be named fileName.
        /// </summary>
        public static string Write(BaseDbObject obj, string fileName, params Dependency[] dependencies)
        {
            var files = WriteAll(obj, dependencies);
            Assert.Equal(new[] { fileName }, files.Keys);
            return files[fileName];
        }

        /// <summary>
        /// A table row as the generator writes it, one cell a value.
        /// </summary>
        public static string Row(params object[] cells)
        {
            var nl = Environment.NewLine;
            return "<tr>" + nl + string.Concat(cells.Select(c => "<td>" + nl + c + nl + "</td>" + nl)) + "</tr>";
        }

        public static string Title(string objectTypesName, string objectName)
        {
            return "<title>Shop - " + objectTypesName + " - " + objectName + "</title>";
        }
    }
}
