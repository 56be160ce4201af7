// Does the host's part, and no more: composes the plug-in with MEF, then runs one command
// (RunCommand) or one workflow activity (WorkflowInvoker) with name=value arguments.
//   dotnet run --project example                                  name and commands
//   dotnet run --project example -- get_cell path=Book.ods row=2 col=1
//   dotnet run --project example -- GetCell Path=Book.ods Row=2 Col=1
using System;
using System.Activities;
using System.Collections.Specialized;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using XHE.Plugin;
using XHEPluginsCommon;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // Composes the exports of the plug-in assembly, which is loaded by name. The container is
        // disposed when Main returns, so the plug-in and the activities are used only inside Main.
        using var container = new CompositionContainer(new AssemblyCatalog(Assembly.Load("Plgn_OpenOfficeCalc_Object")));
        // GetExportedValue throws unless exactly one PluginBase export exists.
        var plugin = container.GetExportedValue<PluginBase>();
        var activities = container.GetExportedValues<Activity>();
        // _Connector is a static field that all plug-in code shares, so it is set before any
        // command runs. FileTools joins relative paths to its ScriptFolder, here the current
        // directory.
        PluginBase._Connector = new Connector(Directory.GetCurrentDirectory());

        if (args.Length == 0)
        {
            Console.WriteLine(plugin.GetFullName(""));
            foreach (var command in plugin.Commands)
                Console.WriteLine(command.Name);
            return 0;
        }

        // Each argument after the first is split at its first '=' only, so "cell_content=a=b"
        // gives the value "a=b". An argument without '=' gives a null value.
        var pairs = args.Skip(1).Select(a => a.Split('=', 2)).ToList();
        // Activity type names such as GetCell are matched exactly and case-sensitively. Any other
        // first argument, such as get_cell, goes to RunCommand.
        var activity = activities.FirstOrDefault(a => a.GetType().Name == args[0]);
        if (activity == null)
        {
            var nameValues = new NameValueCollection();
            foreach (var pair in pairs)
                nameValues[pair[0]] = pair.ElementAtOrDefault(1);
            Console.WriteLine(await plugin.RunCommand(args[0], nameValues));
            return 0;
        }

        foreach (var pair in pairs)
        {
            // Property names are matched case-sensitively, so Row=2 works but row=2 throws.
            var property = activity.GetType().GetProperty(pair[0]) ?? throw new ArgumentException("Unknown argument " + pair[0]);
            var valueType = property.PropertyType.GetGenericArguments()[0];
            // The text is converted with invariant culture to the wrapper's one type argument,
            // then wrapped. For example, Row=2 becomes 2 and then new InArgument<int>(2).
            property.SetValue(activity, Activator.CreateInstance(property.PropertyType, Convert.ChangeType(pair.ElementAtOrDefault(1), valueType, CultureInfo.InvariantCulture)));
        }
        var resultType = activity.GetType().BaseType.GetGenericArguments()[0];
        // Invoke is closed over the result type at run time. A call through reflection wraps any
        // exception in TargetInvocationException.
        var invoke = typeof(WorkflowInvoker).GetMethod(nameof(WorkflowInvoker.Invoke)).MakeGenericMethod(resultType);
        try
        {
            Console.WriteLine(StringObjectConverter.convert_to_string(invoke.Invoke(null, new object[] { activity })));
        }
        catch (TargetInvocationException e)
        {
            // Only the inner message is printed, such as the list of unset required arguments, and
            // the exit code is 1.
            Console.Error.WriteLine(e.InnerException.Message);
            return 1;
        }
        return 0;
    }
}
