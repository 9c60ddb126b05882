using System.IO;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Empty;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using DataAccess.Entity.Project.Gear.Tooth;
using Xunit;

namespace BusinessLogic.Tests
{
    public class ProjectStartTests
    {
        [Fact]
        public void LanguageLoad_ZeroGivesGermanAndOneEnglishTexts()
        {
            var language = new LanguageResources(new TestApplicationContext());

            language.Load(0);
            Assert.Equal("Welle konnte nicht erstellt werden.", language.ShaftCouldNotBeCreated);
            Assert.Equal("_Abbrechen", language.ButtonCancel);

            language.Load(1);
            Assert.Equal("Shaft could not be created.", language.ShaftCouldNotBeCreated);
            Assert.Equal("Connection to CATIA V5 failed.", language.MessageConnectionToCatiaFailed);
        }

        [Fact]
        public void GearAndKissIniParameters_GiveGearProjectInTheIniLanguage()
        {
            var directory = Directory.CreateTempSubdirectory().FullName;
            var toothFile = Path.Combine(directory, "spur.GearXml");
            // The parser accepts an INI path only with a backslash in it; here it is in the file name.
            var iniFile = Path.Combine(directory, @"kiss\KISS.ini");
            File.WriteAllText(iniFile, "[SETUP]\r\nDISPLAYLANGUAGE=0\r\n");
            var context = new TestApplicationContext("ZalviZa.exe", "-gear", toothFile, "-kissini", iniFile);
            context.ApplicationServices.DaoFactory.ToothDataDao.Save(toothFile, new ToothDataEntity { Z = 23, B = 12.5 });

            context.ApplicationServices.ProjectService.InitializeProject();

            var gear = Assert.IsType<GearProjectItem>(context.ApplicationServices.ProjectService.CurrentProject);
            Assert.Equal(23, gear.Tooth.Z);
            Assert.Equal(0, context.ApplicationServices.UserSettingsService.KissIni.LanguageSelection);
            Assert.Equal("Welle konnte nicht erstellt werden.", context.ApplicationServices.Language.ShaftCouldNotBeCreated);
        }

        [Fact]
        public void ShaftParameter_GivesShaftProject_AndNoDataFileTheEmptyProject()
        {
            var shaftContext = new TestApplicationContext("ZalviZa.exe", "-shaft", SampleData.ShaftFile);
            shaftContext.ApplicationServices.ProjectService.InitializeProject();
            var shaft = Assert.IsType<ShaftProjectItem>(shaftContext.ApplicationServices.ProjectService.CurrentProject);
            Assert.NotEmpty(shaft.ShaftData.Outline);

            var emptyContext = new TestApplicationContext("ZalviZa.exe", "-shaft");
            emptyContext.ApplicationServices.ProjectService.InitializeProject();
            Assert.IsType<EmptyProjectItem>(emptyContext.ApplicationServices.ProjectService.CurrentProject);
        }
    }
}
