// Stand-in for the host program's plug-in SDK (XHE.Plugin): the members this plug-in calls, plain,
// so that it builds and runs outside the host.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using XHEPluginsCommon.ForTests;

namespace XHE.Plugin
{
    public abstract class PluginBase
    {
        private readonly TestContentItem[] _testContentItems;

        /// <summary>
        /// The host localises through the resource manager; this stand-in does not use it.
        /// </summary>
        protected PluginBase(ResourceManager resourceManager, TestContentItem[] testContentItems)
        {
            _testContentItems = testContentItems;
        }

        public static Connector _Connector;

        public abstract ICollection<PluginCommandInfo> Commands { get; }

        public abstract string GetFullName(string language);

        public abstract int PluginContentFlags { get; }

        public abstract Task<string> RunCommand(string command, NameValueCollection args);

        /// <summary>
        /// Copies each test content item, found under the folder of the plug-in's assembly, into the
        /// connector's script folder.
        /// </summary>
        protected Task InitTest()
        {
            string pluginFolder = Path.GetDirectoryName(GetType().Assembly.Location);
            foreach (var item in _testContentItems)
            {
                string source = Path.Combine(pluginFolder, item.RelativePath);
                if (!File.Exists(source))
                    throw new FileNotFoundException("Test content item not found", source);
                File.Copy(source, Path.Combine(_Connector.ScriptFolder, Path.GetFileName(item.RelativePath)), true);
            }
            return Task.CompletedTask;
        }
    }

    public class PluginCommandInfo
    {
        public PluginCommandInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Connector
    {
        public Connector(string scriptFolder)
        {
            ScriptFolder = scriptFolder;
        }

        public string ScriptFolder { get; }

        public void AddErrorToDebugPane(string text)
        {
            Console.Error.WriteLine(text);
        }
    }
}
