using System;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Plgn_OpenOfficeCalc_Object.ODF;
using XHE.Plugin;
using Xunit;

// The connector is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    /// <summary>
    /// The plug-in composed by MEF as the host composes it, with the connector on a fresh folder
    /// holding a copy of the sample workbook.
    /// </summary>
    public abstract class Workbook : IDisposable
    {
        public static readonly CompositionContainer Container =
            new CompositionContainer(new AssemblyCatalog(typeof(Plgn_OpenOfficeCalc_Object).Assembly));

        protected readonly string Folder = Directory.CreateTempSubdirectory("calc-tests").FullName;
        protected string Book => Path.Combine(Folder, "SampleData.ods");

        protected Workbook()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "SampleData.ods"), Book);
            PluginBase._Connector = new Connector(Folder);
        }

        protected static PluginBase Plugin => Container.GetExportedValue<PluginBase>();

        /// <summary>
        /// Runs a command with name=value arguments.
        /// </summary>
        protected static string Run(string command, params string[] arguments)
        {
            var args = new NameValueCollection();
            foreach (var pair in arguments.Select(a => a.Split('=', 2)))
                args[pair[0]] = pair[1];
            return Plugin.RunCommand(command, args).GetAwaiter().GetResult();
        }

        protected Table Sheet(string name = "Sheet1") => new Spreadsheet(Book)[name];

        public void Dispose() => Directory.Delete(Folder, true);
    }
}
