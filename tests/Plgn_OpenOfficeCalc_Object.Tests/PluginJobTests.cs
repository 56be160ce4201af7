/*
 * Checks the plug-in as a whole. Each of its 24 advertised commands must be answered, and InitTest
 * must restore the sample book after it is deleted. The 24 exported workflow activities must carry
 * resource-based display names and run through WorkflowInvoker against the same file.
 */
using System.Activities;
using System.IO;
using System.Linq;
using System.Resources;
using PeldeTro.Plgn.OpenOfficeCalcPlugin.CellsCategory;
using Xunit;

namespace Plgn_OpenOfficeCalc_Object.Tests
{
    public class PluginJobTests : Workbook
    {
        [Fact]
        public void ServesEveryAdvertisedCommandAndCopiesSample()
        {
            Assert.Equal(24, Plugin.Commands.Count);
            foreach (var command in Plugin.Commands)
                Assert.NotEqual("command not found", Run(command.Name));
            Assert.Equal("command not found", Run("Get_Cell"));

            File.Delete(Book);
            // InitTest answers an empty string and copies SampleData.ods back, so get_cell works
            // again.
            Assert.Equal("", Run("InitTest"));
            Assert.Equal("Apple", Run("get_cell", "path=SampleData.ods", "row=2", "col=1"));
        }

        [Fact]
        public void ActivitiesAreExportedNamedAndRun()
        {
            var activities = Container.GetExportedValues<Activity>().ToList();
            var resources = new ResourceManager("Plgn_OpenOfficeCalc_Object.Properties.Resources", typeof(GetCell).Assembly);
            Assert.Equal(24, activities.Count);
            foreach (var activity in activities)
                Assert.Equal("OpenOfficeCalc:" + resources.GetString("ActivityDisplayName_" + activity.GetType().Name), activity.DisplayName);

            bool changed = WorkflowInvoker.Invoke(new CellChangeByPosition { Path = Book, CellPosition = "A3", CellContent = "Plum" });
            Assert.True(changed);
            Assert.Equal("Plum", WorkflowInvoker.Invoke(new GetCell { Path = Book, Row = 3, Col = 1 }));
        }
    }
}
