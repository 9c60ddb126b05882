/*
 * Exercises the DAOs of a DaoFactory on sample files in the data folder next to the test binaries.
 * It reads the kiss INI, loads tooth data in the text and GearXml formats, saves and reloads them,
 * and reads the language texts and the user settings. It also checks TextConverter's numbered
 * names. Each test gets its own temporary directory, created in the constructor and deleted with
 * its content in Dispose. Each test runs in the invariant culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Components.ApplicationTemplate;
using Components.SystemExt;
using DataAccess.Entity.Configuration;
using DataAccess.Entity.Project.Gear.Tooth;
using DataAccess.Factory;
using Xunit;

namespace Components.Tests
{
    /// <summary>
    /// The data jobs through the DAOs, built by the DaoFactory as the program does.
    /// </summary>
    public class DataJobTests : IDisposable
    {
        private static readonly string DataDirectory = Path.Combine(AppContext.BaseDirectory, "data");
        private readonly IDaoFactory _factory = new DaoFactory();
        /// <summary>
        /// The GUID makes the directory unique to each test instance.
        /// </summary>
        private readonly string _tempDirectory = Path.Combine(Path.GetTempPath(), "ComponentsTests_" + Guid.NewGuid().ToString("N"));

        public DataJobTests()
        {
            // The text format is read and written in the current culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(_tempDirectory);
        }

        public void Dispose()
        {
            // Deleting recursively also removes the files that the tests saved.
            Directory.Delete(_tempDirectory, true);
        }

        [Fact]
        public void KissIniIsRead()
        {
            var ini = _factory.KissIniDao.GetKissIniContent(Path.Combine(DataDirectory, "kiss.ini"));

            Assert.Equal(1, ini.LanguageSelection);
            Assert.Equal(0, ini.DebugMode);
            Assert.Equal(@"C:\Temp\ZalviZa", ini.DebugPath);
            Assert.EndsWith("ZalviZa.pdf", ini.HelpFullFileName);
            // A missing INI file throws FileNotFoundException instead of giving default values.
            Assert.Throws<FileNotFoundException>(() => _factory.KissIniDao.GetKissIniContent(Path.Combine(_tempDirectory, "missing.ini")));
        }

        [Fact]
        public void ToothDataIsLoadedFromTextFile()
        {
            var tooth = _factory.ToothDataDao.Load(Path.Combine(DataDirectory, "SpurGear"));

            Assert.Equal(GearTypeEnum.Cylindrical, tooth.GearType);
            Assert.Equal(44, tooth.Dk);
            Assert.Equal(44, tooth.D);
            Assert.Equal(20, tooth.Z);
            Assert.Equal(2, tooth.M);
            Assert.False(tooth.IsInner || tooth.IsLeft || tooth.IsWorm);
            // The shape elements keep the file's order: circle, line, spline, circle, spline,
            // line.
            Assert.Equal(new[] { typeof(Circle2DEntity), typeof(Line2DEntity), typeof(Spline2DEntity), typeof(Circle2DEntity), typeof(Spline2DEntity), typeof(Line2DEntity) },
                tooth.ColZahnFormDaten.Select(x => x.GetType()));
            var spline = (Spline2DEntity)tooth.ColZahnFormDaten[2];
            // The third element is a spline with three node vectors, and its end vector starts at
            // H 3.1337.
            Assert.Equal(3, spline.NodeVectors.Count);
            Assert.Equal(3.1337, spline.EndVector.StartPoint.H);
        }

        [Fact]
        public void ToothDataIsLoadedFromGearXmlAndSavedInBothFormats()
        {
            var tooth = _factory.ToothDataDao.Load(Path.Combine(DataDirectory, "SpurGear.GearXml"));
            Assert.Equal(@"C:\Calculation\SpurGear.Z12", tooth.CalculationFile);
            Assert.Equal(6, tooth.ColZahnFormDaten.Count);

            // Saved without an extension and with .GearXml, the two formats; both must reload the
            // same Z, Dk and element types.
            foreach (var fileName in new[] { "Saved", "Saved.GearXml" })
            {
                string fullFileName = Path.Combine(_tempDirectory, fileName);
                _factory.ToothDataDao.Save(fullFileName, tooth);
                var loaded = _factory.ToothDataDao.Load(fullFileName);

                Assert.Equal(tooth.Z, loaded.Z);
                Assert.Equal(tooth.Dk, loaded.Dk);
                Assert.Equal(tooth.ColZahnFormDaten.Select(x => x.GetType()), loaded.ColZahnFormDaten.Select(x => x.GetType()));
                var circle = (Circle2DEntity)loaded.ColZahnFormDaten[0];
                // The first circle's coordinates come back unchanged from both formats.
                Assert.Equal(-1.1129, circle.StartPoint.H);
                Assert.Equal(17.4646, circle.EndPoint.V);
            }

            // A first path with a short extension is cut at the '@' as well.
            tooth.CalculationFile = "Dir1/filename.m@Dir2/filename.mz";
            string shortFileName = Path.Combine(_tempDirectory, "Short.GearXml");
            _factory.ToothDataDao.Save(shortFileName, tooth);
            // The forward slash comes back as a backslash, and everything from the '@' on is
            // dropped.
            Assert.Equal(@"Dir1\filename.m", _factory.ToothDataDao.Load(shortFileName).CalculationFile);

            // A file without a calculation-file reference loads without one.
            tooth.CalculationFile = null;
            string noCalcFileName = Path.Combine(_tempDirectory, "NoCalc.GearXml");
            _factory.ToothDataDao.Save(noCalcFileName, tooth);
            Assert.Null(_factory.ToothDataDao.Load(noCalcFileName).CalculationFile);
        }

        [Fact]
        public void TextFormatRules()
        {
            string fullFileName = Path.Combine(_tempDirectory, "Ring");
            // z=-32 gives Z 32 with IsInner, IstLinks=false still gives IsLeft true, Achse=Falsch
            // gives IsWorm false, and Point=1.5;2 gives one point with H 1.5 and V 2.
            File.WriteAllLines(fullFileName, new[] { "z=-32", "IstLinks=false", "Achse=Falsch", "Point=1.5;2" });

            var tooth = _factory.ToothDataDao.Load(fullFileName);

            Assert.Equal(32, tooth.Z);
            Assert.True(tooth.IsInner);
            Assert.True(tooth.IsLeft);
            Assert.False(tooth.IsWorm);
            Assert.Equal(1.5, Assert.IsType<Point2DEntity>(Assert.Single(tooth.ColZahnFormDaten)).H);

            // Saved in the text format and read again, the inner gear and the point remain.
            string savedFileName = Path.Combine(_tempDirectory, "RingSaved");
            _factory.ToothDataDao.Save(savedFileName, tooth);
            var saved = _factory.ToothDataDao.Load(savedFileName);
            Assert.Equal(32, saved.Z);
            Assert.True(saved.IsInner);
            Assert.Equal(2, Assert.IsType<Point2DEntity>(Assert.Single(saved.ColZahnFormDaten)).V);

            // A spline node with four values is rejected with ArgumentException, and so is an INI
            // file loaded as tooth data.
            File.WriteAllLines(fullFileName, new[] { "SplineNode=1;2;3;4" });
            Assert.Throws<ArgumentException>(() => _factory.ToothDataDao.Load(fullFileName));
            Assert.Throws<ArgumentException>(() => _factory.ToothDataDao.Load(Path.Combine(DataDirectory, "kiss.ini")));
        }

        [Fact]
        public void NumberedNamesAreSuggested()
        {
            // The plain name is free although numbered names of it exist.
            Assert.Equal("Part", TextConverter.GetNumberedName("Part", new[] { "Part 1", "Part 2" }, true));
            // A decimal or an oversized number belongs to the name and is no number.
            Assert.Equal("Part 2.6", TextConverter.GetNumberedName("Part 2.6", new[] { "Part 3" }, true));
            // The oversized number counts as part of the name, so the taken name gets " 1"
            // appended.
            Assert.Equal("Part 99999999999 1", TextConverter.GetNumberedName("Part 99999999999", new[] { "Part 99999999999" }, true));
        }

        [Fact]
        public void LanguageGivesGermanAndEnglishTexts()
        {
            var language = _factory.LanguageDao.GetLanguage();

            // Group 0 holds the German texts and group 1 the English ones.
            Assert.Equal("00", language.Groups[0].GroupName);
            Assert.Equal("_Abbrechen", language.Groups[0].ButtonCancel);
            Assert.Equal("_Cancel", language.Groups[1].ButtonCancel);
            // Every text is set in both languages.
            Assert.All(typeof(LanguageGroupEntity).GetProperties(), p => Assert.All(language.Groups, g => Assert.NotNull(p.GetValue(g))));
        }

        [Fact]
        public void UserSettingsAreSavedInTheDataDirectoryAndReadBack()
        {
            // The settings file lies under the application data directory, outside _tempDirectory.
            // The test deletes it before saving and again in finally so that no file is left
            // behind.
            string settingsFile = Path.Combine(ApplicationNameSettings.ApplicationDataDirectoryFullName, "LocalSettings", "LocalSetting.xml");
            if (File.Exists(settingsFile))
            {
                File.Delete(settingsFile);
            }

            _factory.UserSettingDao.Save(new UserSettingEntity());

            try
            {
                // The saved file is XML with UserSettingEntity as its root element.
                Assert.Contains("<UserSettingEntity", File.ReadAllText(settingsFile));
                Assert.NotNull(_factory.UserSettingDao.GetActiveUserSettings());
            }
            finally
            {
                File.Delete(settingsFile);
            }
        }
    }
}
