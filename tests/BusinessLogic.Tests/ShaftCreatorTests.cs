/*
 * Runs ShaftCreator in the order the shaft screen uses it: connect, settings, Validate,
 * CreateShaft. The constructor registers a StandInApplication under CatiaProgId for each test. The
 * ShaftTest1 sample is loaded through a new DaoFactory, the callbacks do nothing, and the language
 * is LanguageResources(null). The tests inspect the part that CreateShaft leaves in the active
 * document.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Shaft;
using CatiaV5;
using DataAccess.Entity.Project.Shaft;
using DataAccess.Factory;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>
    /// ShaftCreator as the shaft screen calls it: connect, settings, Validate, CreateShaft.
    /// </summary>
    public class ShaftCreatorTests
    {
        private readonly StandInApplication _catia = new StandInApplication();

        public ShaftCreatorTests()
        {
            RunningObjects.Register(RunningObjects.CatiaProgId, _catia);
        }

        private static ShaftCreator CreateCreator(ShaftDataEntity shaft)
        {
            var parameter = new ShaftCreatorParameter { Language = new LanguageResources(null), StatusUpdate = (percent, text) => { }, UserMessage = text => { }, LogEvent = (text, ex) => { } };
            return new ShaftCreator(shaft, parameter);
        }

        private static ShaftDataEntity LoadSample()
        {
            return new DaoFactory().ShaftDataDao.Load(SampleData.File("ShaftTest1.ShaftXml"));
        }

        [Fact]
        public void CreateShaft_RevolvesTheOutlineInANewPart()
        {
            var creator = CreateCreator(LoadSample());
            Assert.True(creator.TryConnectToCatia());
            creator.PartName = "Shaft_7";
            Assert.Empty(creator.Validate());

            creator.CreateShaft();

            var part = _catia.Active.PartStandIn;
            Assert.Equal("Shaft_7", part.Name);
            var shaft = Assert.IsType<StandInShaft>(Assert.Single(part.BodyList[0].ShapeList));
            var sketch = shaft.SketchStandIn;
            // The start and end points of every line that is not construction geometry, so the
            // center line is left out.
            var outline = sketch.Elements.OfType<StandInLine2D>().Where(x => !x.Construction).SelectMany(x => new[] { x.Start, x.End }).ToList();
            // Ten sketch elements besides the center line.
            Assert.Equal(10, sketch.Elements.Count(x => x != sketch.CenterLineStandIn));
            // The outline spans 100 along H, its largest V is a radius of 20, and at the steps at
            // H 30 and 70 the smallest radius is 15.
            Assert.Equal(100, outline.Max(x => x.H) - outline.Min(x => x.H));
            Assert.Equal(40, 2 * outline.Max(x => x.V));
            Assert.Equal(30, 2 * outline.Where(x => x.H == 30 || x.H == 70).Min(x => x.V));
            // The ends of the center line have V values that sum to 0, so it lies symmetric about
            // V 0.
            Assert.Equal(0, sketch.CenterLineStandIn.Start.V + sketch.CenterLineStandIn.End.V);
            // No export was asked for, so the part has no design table.
            Assert.Empty(part.DesignTables);
        }

        [Fact]
        public void CreateShaft_ExportsTheCalculationDataAsDesignTable()
        {
            var shaftData = LoadSample();
            var creator = CreateCreator(shaftData);
            creator.ShouldExportCalculationData = true;
            // With export on but no file name set yet, Validate returns exactly one entry.
            Assert.Single(creator.Validate());
            creator.ExportCalculationFullFileName = Path.Combine(Directory.CreateTempSubdirectory().FullName, "calculation.txt");

            creator.CreateShaft();

            // The file is read back as UTF-16 (Encoding.Unicode) and must equal the shaft's
            // calculation content.
            Assert.Equal(shaftData.CalculationFileContent, File.ReadAllText(creator.ExportCalculationFullFileName, Encoding.Unicode));
            var table = Assert.Single(_catia.Active.PartStandIn.DesignTables);
            Assert.Equal(creator.ExportCalculationFullFileName, table.SheetPath);
        }

        [Fact]
        public void WithoutCatiaOrOutline_ValidateGivesErrors_AndCreateShaftFails()
        {
            // Revoked first so that TryConnectToCatia fails. The finally block registers a new
            // application for the tests that follow.
            RunningObjects.Revoke(RunningObjects.CatiaProgId);
            try
            {
                var language = new LanguageResources(null);
                var creator = CreateCreator(new ShaftDataEntity());

                Assert.False(creator.TryConnectToCatia());
                var errors = creator.Validate();
                // Two errors: no running application, listed first, and the empty ShaftDataEntity.
                Assert.Equal(2, errors.Count(x => !x.CanUserIgnoreError));
                Assert.Equal(language.MessagePleaseStartCATIAV5First, errors[0].Message);
                var exception = Assert.Throws<ShaftCreatorException>(() => creator.CreateShaft());
                Assert.StartsWith(language.ShaftCouldNotBeCreated, exception.Message);
            }
            finally
            {
                RunningObjects.Register(RunningObjects.CatiaProgId, new StandInApplication());
            }
        }
    }
}
