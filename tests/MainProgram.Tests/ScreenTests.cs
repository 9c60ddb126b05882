/*
 * Drives the screens' view models directly with a TestApplicationContext built from a command
 * line. Results are observed through the MvvmLight default Messenger, the CAD application
 * registered in RunningObjects, and the view models' bound properties. Every test that registers
 * on Messenger.Default unregisters before asserting, because that messenger is shared
 * process-wide. Non-public steps are invoked by reflection wherever the public command would start
 * an asynchronous path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using BusinessLogic.Tests;
using CatiaV5;
using Components.ViewModel.Messages;
using DataAccess.Entity.Project.Gear;
using GalaSoft.MvvmLight.Messaging;
using MainProgram.Common.ExceptionHandler;
using MainProgram.Common.Messages;
using MainProgram.MainWindow.Components.Empty;
using MainProgram.MainWindow.Components.Gear;
using Xunit;

namespace MainProgram.Tests
{
    /// <summary>
    /// The screens' view models on the paths that need no WPF runtime (dialog requests carry WPF
    /// types, so the paths that ask the user are followed through the code instead).
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Sample inputs come from a data folder next to the test assembly.
        /// </summary>
        private static string SampleFile(string name) => Path.Combine(AppContext.BaseDirectory, "data", name);

        [Fact]
        public void EmptyScreen_ExplainsTheStartAndCancelAsksToClose()
        {
            var vm = new EmptyProjectDataContext(new TestApplicationContext("ZalviZa.exe", "-debug"));
            var closeRequests = 0;
            // Counts the close requests. The handler is unregistered right after the command, so
            // later sends do not reach it.
            Messenger.Default.Register<CloseApplicationMessage>(this, m => closeRequests++);

            vm.CancelCommand.Execute(null);
            Messenger.Default.Unregister(this);

            Assert.StartsWith("The application was run without correct startup parameters.", vm.StartupInfoText);
            // Each argument is followed by a space, hence the space before the closing
            // parenthesis.
            Assert.EndsWith("(ZalviZa.exe -debug )", vm.StartupInfoText);
            Assert.Equal(1, closeRequests);
        }

        [Fact]
        public void EmptyScreen_CreatesTheEmbeddedTestGearsAndShaftInTheCadPart()
        {
            var cad = new StandInApplication();
            // Registered under the CAD program ID before the view model exists. DocumentList then
            // records each part the steps below create.
            RunningObjects.Register(RunningObjects.CatiaProgId, cad);
            var vm = new EmptyProjectDataContext(new TestApplicationContext("ZalviZa.exe"));

            // The steps that CreateTestGearsExecute hands to the async provider, once connected.
            foreach (var step in new[] { "BeforeRunTest", "RunTestAsync" })
            {
                // Invoked synchronously and in order, without the async provider or its connection
                // step.
                typeof(EmptyProjectDataContext).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null);
            }

            var parts = cad.DocumentList.Select(x => x.PartStandIn).ToList();
            // Five gears then one shaft, in creation order; the indices 0 to 5 below rely on that
            // order.
            Assert.Equal(new[] { "DemoGear_1", "DemoGear_2", "DemoGear_3", "DemoGear_4", "DemoGear_5", "Demoshaft_1" }, parts.Select(x => x.get_Name()));
            var descriptions = parts.Select(x => string.Join("\n", x.Describe())).ToList();
            // The bevel gear is lofted, the cylindrical ones slotted; each tooth gap is patterned.
            Assert.Contains("Loft", descriptions[0]);
            Assert.All(descriptions.Skip(1).Take(4), x => Assert.Contains("Rib Slot", x));
            Assert.All(descriptions.Take(5), x => Assert.Contains("CircPattern", x));
            Assert.Contains("Shaft Demoshaft_1", descriptions[5]);
        }

        [Fact]
        public void GearScreen_ShowsTheNeededGeometryPerConstructionModeAndChainsTheSelections()
        {
            var context = new TestApplicationContext("ZalviZa.exe", "-gear", SampleFile("SpurGear.GearXml"));
            // As ApplicationViewModel starts the project.
            context.ApplicationServices.ProjectService.InitializeProject();
            var vm = new GearDataContext(context);

            Assert.False(vm.IsGeometrySelectionNeeded);
            // In the default mode no geometry selection is needed, and the values 20 and 44 come
            // from the sample gear, formatted with three decimals in the current culture. The
            // length text starts with a line break.
            Assert.Equal("\r\n" + 20.ToString("F3"), vm.ShaftLengthNeededText);
            Assert.Equal(44.ToString("F3"), vm.ShaftDiameterNeededText);

            vm.SelectedConstructionMode = ConstructionModeEnum.AppendOnShaft;

            Assert.True(vm.IsGeometrySelectionNeeded);
            // In AppendOnShaft the diameter text shows 0, with 44 in parentheses on a new line.
            Assert.Equal(0.ToString("F3") + " \r\n(" + 44.ToString("F3") + ")", vm.ShaftDiameterNeededText);
            Assert.True(vm.SelectShaftCommand.CanExecute(null));
            // Shell selection opens only once a shaft is selected, and face selection stays closed
            // after only the shaft.
            Assert.False(vm.SelectShellCommand.CanExecute(null));
            vm.IsShaftSelected = true;
            Assert.True(vm.SelectShellCommand.CanExecute(null));
            Assert.False(vm.SelectFaceCommand.CanExecute(null));

            vm.GearDescription = "  ";
            // A blank description is replaced by the language's default text.
            Assert.Equal(vm.Language.BoxGearDescription, vm.GearDescription);
        }

        [Fact]
        public void ErrorDialog_TitleFollowsTheSeverityAndCloseReachesTheDialog()
        {
            var context = new TestApplicationContext("ZalviZa.exe");
            // Loads language 1 so that HeaderWarning has the text the title check compares
            // against.
            context.ApplicationServices.Language.Load(1);
            var warning = new ErrorDialogViewModel(context, new ErrorMessage(new IOException("disk"), "Help file could not be opened.", TraceEventType.Warning));
            // An empty details string gives HasDetails false, while the warning's exception gives
            // it details.
            var error = new ErrorDialogViewModel(context, new ErrorMessage("", "failed", TraceEventType.Critical));
            bool? closed = null;
            // As ErrorDialog registers: with its view model as token.
            Messenger.Default.Register<CloseRequestMessage>(this, warning, m => closed = m.Result);

            // The error's view model is not the registered token, so its close leaves closed null.
            // Only the warning's close delivers Result true.
            error.CloseExecute();
            Assert.Null(closed);
            warning.CloseExecute();
            Messenger.Default.Unregister(this);

            Assert.True(closed);
            Assert.True(warning.IsWarning);
            Assert.Equal(context.ApplicationServices.Language.HeaderWarning, warning.WindowTitle);
            Assert.True(warning.HasDetails);
            Assert.True(error.IsError);
            Assert.False(error.HasDetails);
        }
    }
}
