// Stand-in for the host program's plug-in SDK (XHE.Plugin.Tools, XHEPluginsCommon): the members
// this plug-in calls, plain, so that it builds and runs outside the host.
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using XHE.Plugin;
using XHEPluginsCommon.Attributes;

namespace XHE.Plugin.Tools
{
    public static class FileTools
    {
        /// <summary>
        /// Null stays null, a rooted path stays as it is, a relative one is joined to the script folder.
        /// </summary>
        public static Task<string> GetFullPathFromScriptFolder(string path, Connector connector, FilePathAttribute attribute)
        {
            if (path == null || Path.IsPathRooted(path))
                return Task.FromResult(path);
            return Task.FromResult(Path.Combine(connector.ScriptFolder, path));
        }
    }
}

namespace XHEPluginsCommon
{
    public static class StringObjectConverter
    {
        public static T convert_from_string<T>(string value)
        {
            if (value == null)
                return default(T);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public static string convert_to_string(object value)
        {
            if (value is bool b)
                return b ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }
    }
}

namespace XHEPluginsCommon.ForTests
{
    public class TestContentItem
    {
        public TestContentItem(string relativePath)
        {
            RelativePath = relativePath;
        }

        public string RelativePath { get; }
    }

    public static class TestContentItemFactory
    {
        public static TestContentItem CreateManualItem(string relativePath)
        {
            return new TestContentItem(relativePath);
        }
    }
}
