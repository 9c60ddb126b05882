/*
 * Starts ProjectService from command-line arguments given to TestApplicationContext and checks
 * which project item InitializeProject creates. -gear with a GearXml file gives a gear project.
 * -shaft with a ShaftXml file gives a shaft project. -shaft without a file gives the empty
 * project. The gear test also passes -kissini and checks that the INI's language selection reaches
 * the language texts.
 */
using System.IO;
using BusinessLogic.Project.Empty;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using Xunit;

namespace BusinessLogic.Tests
{
    public class ProjectStartTests
    {
        [Fact]
        public void GearAndKissIniParameters_GiveGearProjectInTheIniLanguage()
        {
            // The parser accepts an INI path only with a backslash in it; here it is in the file name.
            var iniFile = Path.Combine(Directory.CreateTempSubdirectory().FullName, @"kiss\kiss.ini");
            File.Copy(SampleData.File("kiss.ini"), iniFile);
            var context = new TestApplicationContext("ZalviZa.exe", "-gear", SampleData.File("SpurGear.GearXml"), "-kissini", iniFile);
            // The texts are loaded before the project starts. The assertions below show that the
            // INI's LanguageSelection of 1 yields the English text.
            context.ApplicationServices.Language.Load(0);

            context.ApplicationServices.ProjectService.InitializeProject();

            var gear = Assert.IsType<GearProjectItem>(context.ApplicationServices.ProjectService.CurrentProject);
            Assert.Equal(20, gear.Tooth.Z);
            Assert.Equal(1, context.ApplicationServices.UserSettingsService.KissIni.LanguageSelection);
            Assert.Equal("Shaft could not be created.", context.ApplicationServices.Language.ShaftCouldNotBeCreated);
        }

        [Fact]
        public void ShaftParameter_GivesShaftProject_AndNoDataFileTheEmptyProject()
        {
            var shaftContext = new TestApplicationContext("ZalviZa.exe", "-shaft", SampleData.File("ShaftTest1.ShaftXml"));
            shaftContext.ApplicationServices.ProjectService.InitializeProject();
            var shaft = Assert.IsType<ShaftProjectItem>(shaftContext.ApplicationServices.ProjectService.CurrentProject);
            Assert.NotEmpty(shaft.ShaftData.Outline);

            // -shaft without a data file falls back to EmptyProjectItem instead of failing.
            var emptyContext = new TestApplicationContext("ZalviZa.exe", "-shaft");
            emptyContext.ApplicationServices.ProjectService.InitializeProject();
            Assert.IsType<EmptyProjectItem>(emptyContext.ApplicationServices.ProjectService.CurrentProject);
        }
    }
}
