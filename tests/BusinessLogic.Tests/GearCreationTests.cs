/*
 * Builds gears through GearCreator in each construction mode and checks the bodies, sketches and
 * shapes that the registered StandInApplication records in the active part. xUnit creates a new
 * instance for every test. The constructor registers that instance's _cad under CatiaProgId, and
 * Dispose replaces it, so no test sees another test's geometry. Creator writes a tooth-data file
 * from the SpurGear sample, loads it through the DAO and wraps it in a GearCreator. The
 * AppendOnShaft tests first build a shaft part and queue the user's picks. ConnectToPart then runs
 * the connection checks, and the Select calls take the picks in the order they are made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BusinessLogic.Project.Base;
using BusinessLogic.Project.Gear;
using CatiaV5;
using DataAccess.Entity.Project.Gear;
using DataAccess.Entity.Project.Gear.Tooth;
using Xunit;

namespace BusinessLogic.Tests
{
    /// <summary>
    /// Gears built through GearCreator as GearDataContext drives it, against the CATIA stand-in,
    /// which each test registers as the running CAD system.
    /// </summary>
    [Collection(CadCollection)]
    public class GearCreationTests : IDisposable
    {
        /// <summary>
        /// xUnit runs the classes of one collection one after another. This matters because every
        /// test here replaces the object registered under CatiaProgId.
        /// </summary>
        public const string CadCollection = "CAD stand-in";

        private readonly StandInApplication _cad = new StandInApplication();
        private readonly TestApplicationContext _context = new TestApplicationContext();
        /// <summary>
        /// Receives every text that GearCreator reports through the UserMessage callback.
        /// </summary>
        private readonly List<string> _userMessages = new List<string>();

        public GearCreationTests()
        {
            // Registered before the test body runs, so TryConnectToCatia in the creators and
            // providers finds this _cad, and Part and Body read the geometry they build.
            RunningObjects.Register(RunningObjects.CatiaProgId, _cad);
        }

        public void Dispose()
        {
            // Registers a new empty application instead of revoking the registration, so a test
            // that revoked it, such as Connect_FindsRunningCadAndFailsWhenNoneRuns, still leaves a
            // running application for the next test.
            RunningObjects.Register(RunningObjects.CatiaProgId, new StandInApplication());
        }

        /// <summary>
        /// Creator appends these keys to the spur-gear sample, where they override the sample's
        /// keys of the same name and turn it into the bevel-gear data the bevel tests use.
        /// </summary>
        private const string Bevel = "GearTyp=2\nz=23\nb=12\nm=60\ndam=63.5\ndelta=0.55\ny1=45\ny2=62\ndfe=62\ndfi=50\n";

        /// <summary>
        /// The shipped spur gear's tooth-data file with some keys replaced (an appended key wins);
        /// hasReport gives it a report, which text tooth data lack.
        /// </summary>
        private GearCreator Creator(ConstructionModeEnum mode, string changes = "", bool hasReport = true)
        {
            // Each call gets its own temporary directory. The file name has no extension, and
            // DataJobTests shows that such a file is loaded as the text format of key=value lines,
            // so that appending changes works.
            var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Gear");
            // Removing \r leaves the whole file with the same \n line ending that the appended
            // changes use.
            File.WriteAllText(file, File.ReadAllText(SampleData.File("SpurGear")).Replace("\r", "") + changes);
            var tooth = _context.ApplicationServices.DaoFactory.ToothDataDao.Load(file);
            if (hasReport)
            {
                // Set only when hasReport is true. The NewPart test then finds this text in the
                // product's DescriptionRef, while the export test passes false and finds
                // DescriptionRef null.
                tooth.ReportFile = "report\nlines";
            }

            tooth.CalculationFileContent = "calculation";
            // The progress and log callbacks do nothing; only user messages are kept.
            var parameter = new GearCreatorParameter
            {
                Language = _context.ApplicationServices.Language,
                StatusUpdate = (percent, text) => { },
                UserMessage = _userMessages.Add,
                LogEvent = (text, exception) => { }
            };
            // The cylindrical NewPart test reads PartName back as Part.Name.
            return new GearCreator(tooth, parameter) { PartName = "Gear", ConstructionMode = mode };
        }

        /// <summary>
        /// The checks GearDataContext makes before a selection.
        /// </summary>
        private static void ConnectToPart(GearCreator creator)
        {
            // The four checks run in order: connect, find open documents, find an active part
            // document, attach to it. && stops at the first false, and the single Assert.True then
            // fails the test.
            Assert.True(creator.TryConnectToCatia() && creator.HasOpenDocuments() && creator.HasActivePartDocument() && creator.TryConnectToDocument());
        }

        /// <summary>
        /// Read anew on every use, so it always follows the document that is active at that moment,
        /// also after CreateGear.
        /// </summary>
        private StandInPart Part => _cad.Active.PartStandIn;

        /// <summary>
        /// Single throws when no body or more than one body has the name, so every lookup also
        /// asserts that the name is unique.
        /// </summary>
        private StandInBody Body(string name) => Part.BodyList.Single(x => x.Name == name);

        /// <summary>
        /// Likewise asserts that the body holds exactly one shape of type T.
        /// </summary>
        private T Shape<T>(string body) => Body(body).ShapeList.OfType<T>().Single();

        /// <summary>
        /// A part holding a shaft revolved from the given outline lines (H1, V1, H2, V2 each).
        /// </summary>
        private void OpenShaftPart(params double[] outline)
        {
            // Builds the shaft part through GearCatiaProvider before the creator under test
            // connects, so the AppendOnShaft tests find an open part that already contains a
            // shaft.
            var provider = new GearCatiaProvider(new GearCreatorParameter { Language = _context.ApplicationServices.Language });
            provider.ConnectToCatia();
            provider.CreateNewPart();
            var lines = new List<GeometryBaseEntity>();
            // Every four values make one line: start H, start V, end H, end V. An outline whose
            // length is not a multiple of four makes outline[i + 3] throw.
            for (var i = 0; i < outline.Length; i += 4)
            {
                lines.Add(new Line2DEntity { StartPoint = { H = outline[i], V = outline[i + 1] }, EndPoint = { H = outline[i + 2], V = outline[i + 3] } });
            }

            // Shaft is the body name that SelectShaft reports back as "Shaft selected: Shaft".
            provider.CreateMainBodyShaft("Shaft", lines);
        }

        // a shaft of diameter 20 with a seat of diameter 44 (the spur gear's Dk) from H = 15 to 35
        private void OpenSteppedShaftPart() => OpenShaftPart(0, 0, 0, 10, 0, 10, 15, 10, 15, 10, 15, 22, 15, 22, 35, 22, 35, 22, 35, 10, 35, 10, 50, 10, 50, 10, 50, 0, 50, 0, 0, 0);

        /// <summary>
        /// Three cases. First the plain sample, whose pitch 0 means a straight guide. Then z=-20
        /// with pz=300, an inner gear whose blank outline starts at 22. Then pz=300 with
        /// Achse=Wahr, which is sketched on a two-line plane. Both helical cases expect 300 as the
        /// helix pitch.
        /// </summary>
        [Theory]
        [InlineData("", 0, false)]
        [InlineData("z=-20\npz=300\n", 300, true)]
        [InlineData("pz=300\nAchse=Wahr\n", 300, false)]
        public void CylindricalGear_NewPart_RemovesPatternOfSlotsFromTheBlank(string changes, double pitch, bool isInner)
        {
            var creator = Creator(ConstructionModeEnum.NewPart, changes);
            Assert.True(creator.TryConnectToCatia());
            Assert.Empty(creator.Validate());

            creator.CreateGear();

            Assert.Equal("Gear", Part.Name);
            var blank = Shape<StandInShaft>("PartBody");
            // The first line of the blank's outline starts at a different V for the inner gear
            // than for the outer one, so this start shows which blank was built.
            Assert.Equal(isInner ? 22 : 5, blank.SketchStandIn.Elements.OfType<StandInLine2D>().First().Start.V);
            var gearBody = Body("Gear");
            Assert.Equal(16, gearBody.SketchList.Single().Elements.Count);
            // a worm is sketched in its axial plane, a gear in its transverse plane
            Assert.Equal(changes.Contains("Achse"), ((StandInReference)gearBody.SketchList.Single().Support).Target is StandInHybridShapePlane2Lines);
            var slot = Shape<StandInRib>("Gear");
            // Assert.Same compares references: the rib must sweep that very sketch, not an equal
            // copy of it.
            Assert.Same(gearBody.SketchList.Single(), slot.Profile);
            // Pitch 0 expects a straight line through a point as the guide. Otherwise the guide
            // must be a helix whose fourth input is the pitch.
            if (pitch == 0)
            {
                Assert.IsType<StandInHybridShapeLinePtDir>(slot.Guide);
            }
            else
            {
                var helix = Assert.IsType<StandInHybridShapeHelix>(slot.Guide);
                Assert.Equal(pitch, helix.Inputs[3]);
            }

            var pattern = Shape<StandInCircPattern>("Gear");
            Assert.Same(slot, pattern.ItemToCopy);
            // 20 copies, the sample's tooth count Z. z=-20 keeps the count at 20, because a
            // negative z only marks an inner gear.
            Assert.Equal(20, pattern.AngularRepartitionStandIn.InstanceCount);
            // The gear body is removed from the blank body, so the pattern of slots cuts the tooth
            // gaps.
            Assert.Same(gearBody, Shape<StandInRemove>("PartBody").BodyToRemove);
            // The report that Creator set ends up as the product's description.
            Assert.Equal("report\nlines", _cad.Active.ProductStandIn.DescriptionRef);
        }

        [Fact]
        public void BevelGear_NewPart_LoftsSketchToItsScaledCopy()
        {
            // Bevel's keys override the sample's, so the same file yields a bevel gear.
            var creator = Creator(ConstructionModeEnum.NewPart, Bevel);
            Assert.True(creator.TryConnectToCatia());

            creator.CreateGear();

            var sketch = Body("Gear").SketchList.Single();
            var loft = Shape<StandInLoft>("Gear");
            // The first loft section is the sketch itself and the second is its scaled copy.
            var sections = loft.Sections.Targets.ToList();
            Assert.Same(sketch, sections[0]);
            var scaled = Assert.IsType<StandInHybridShapeScaling>(sections[1]);
            Assert.Same(sketch, scaled.Targets.First());
            // For a bevel gear the circular pattern repeats the loft, not a rib.
            Assert.Same(loft, Shape<StandInCircPattern>("Gear").ItemToCopy);
            Assert.Same(Body("Gear"), Shape<StandInRemove>("PartBody").BodyToRemove);

            // step 1 runs along the shell from the corner of shell and scale face and must end on
            // the axis, where ScaleSketch finds the apex; scaled about it, the sketch at the corner
            // of shell and face reaches the scale face's corner
            var step1 = Part.HybridBodyList.Single().ShapeList.OfType<StandInHybridShapeLinePtDir>().First();
            // Inputs[1] of step 1 refers to the shell line, and Inputs[3] is step 1's length along
            // that line.
            var shell = (StandInLine2D)((StandInHybridShape)step1.Inputs[1]).Targets.Single();
            // With these values a fraction t along the shell is the point Start + t·(dh, dv), and
            // t·length is a distance on the shell.
            double dh = shell.End.H - shell.Start.H, dv = shell.End.V - shell.Start.V, length = Math.Sqrt(dh * dh + dv * dv);
            // The fraction where step 1 begins, at the shell's intersection with the scale face.
            var scaleCorner = Corner(step1.Targets.First(), shell);
            // Step 1's length divided by the shell length gives the fractions it covers. Example:
            // a shell of length 10, a step of 5 and a scaleCorner of 0.2 give an apex at 0.7.
            var apex = scaleCorner + (double)step1.Inputs[3] / length;
            var axis = Shape<StandInShaft>("PartBody").SketchStandIn.CenterLineStandIn;
            // The signed distance of the apex point from the center line must be 0 to six
            // decimals, so the apex lies on the axis.
            Assert.Equal(0, Distance(axis, shell.Start.H + apex * dh, shell.Start.V + apex * dv), 6);
            // The sketch's support is built on an intersection whose line meets the shell. Its
            // fraction is the corner of shell and face.
            var faceCorner = Corner(((StandInHybridShape)((StandInReference)sketch.Support).Target).Targets.Last(), shell);
            // Scaling about the apex by the factor Inputs[2] must carry the face corner onto the
            // scale corner. Example: 4 from the apex to the scale corner and 8 from the apex to
            // the face corner need a factor of 0.5, checked to 0.01.
            Assert.Equal((apex - scaleCorner) * length, (double)scaled.Inputs[2] * (apex - faceCorner) * length, 0.01);
        }

        /// <summary>
        /// Where on the shell (0 at its start, 1 at its end) the intersection of the shell with
        /// another line lies.
        /// </summary>
        private static double Corner(object intersection, StandInLine2D shell)
        {
            // The intersection's last target is taken as the line that crosses the shell.
            var line = ((StandInHybridShape)intersection).Targets.Cast<StandInLine2D>().Last();
            // Interpolates the signed distances linearly to find where the distance becomes zero.
            // Example: 2 at the shell's start and -6 at its end give 2 / (2 + 6) = 0.25. A line
            // parallel to the shell has equal distances at both ends, so the denominator is 0.
            return Distance(line, shell.Start.H, shell.Start.V) / (Distance(line, shell.Start.H, shell.Start.V) - Distance(line, shell.End.H, shell.End.V));
        }

        /// <summary>
        /// The signed distance of the point (h, v) from the line.
        /// </summary>
        private static double Distance(StandInLine2D line, double h, double v)
        {
            double dh = line.End.H - line.Start.H, dv = line.End.V - line.Start.V;
            // The cross product of the line direction with the vector to the point, divided by the
            // line length. Example: the line (0,0)-(1,0) and the point (0.5, 2) give (1·2 - 0·0.5)
            // / 1 = 2, positive on the side of larger V.
            return (dh * (v - line.Start.V) - dv * (h - line.Start.H)) / Math.Sqrt(dh * dh + dv * dv);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)] // a cylindrical gear needs no face: its teeth start at the shell's start
        public void CylindricalGear_AppendOnShaft_StartsAtTheSelectedFaceAndCutsTheShaftBody(bool selectsFace)
        {
            OpenSteppedShaftPart();
            var creator = Creator(ConstructionModeEnum.AppendOnShaft);
            // The picks are queued before the Select calls, and each call takes the next one. When
            // selectsFace is false, SelectFace is never called and the third pick stays in the
            // queue.
            _cad.UserPicks.Enqueue(1); // the shaft
            _cad.UserPicks.Enqueue(2); // the second cylindrical face: the seat from H = 15
            _cad.UserPicks.Enqueue(2); // the second planar face: the seat's start at H = 15
            ConnectToPart(creator);
            Assert.Equal("Shaft selected: Shaft", creator.SelectShaft().SelectedItemName);
            Assert.True(creator.SelectShell().HasResult);
            // When selectsFace is false the left side is already true, so || never calls
            // SelectFace.
            Assert.True(!selectsFace || creator.SelectFace().HasResult);
            Assert.Empty(creator.Validate());

            creator.CreateGear();

            // Appending opens no second document: the gear goes into the shaft part.
            Assert.Single(_cad.DocumentList);
            // Both cases give the same axis data with 15, the H where the seat begins. A picked
            // face and the shell's start both lie there.
            Assert.Equal(new double[] { 0, 15, 0, 1, 0, 0, 0, 0, 1 }, Body("Gear").SketchList.Single().AxisData);
            Assert.Same(Body("Gear"), Shape<StandInRemove>("PartBody").BodyToRemove);
            Assert.Equal(20, Shape<StandInCircPattern>("Gear").AngularRepartitionStandIn.InstanceCount);
        }

        [Fact]
        public void BevelGear_AppendOnShaft_UsesSelectedConeAndFaces()
        {
            // face at the large end (radius 21), a 45 degree cone of length 10, the scale face
            OpenShaftPart(0, 0, 0, 21, 0, 21, 7.0710678, 13.9289322, 7.0710678, 13.9289322, 7.0710678, 0, 7.0710678, 0, 0, 0);
            var creator = Creator(ConstructionModeEnum.AppendOnShaft, Bevel);
            foreach (var pick in new[] { 1, 2, 1, 2 })
            {
                _cad.UserPicks.Enqueue(pick); // shaft, cone (second face), large-end face, scale face
            }

            ConnectToPart(creator);
            creator.SelectShaft();
            creator.SelectShell();
            creator.SelectFace();
            creator.SelectScaleFace();
            // The cone runs from (0, 21) to (7.0710678, 13.9289322), 7.071 along each axis, so its
            // length is √(2 · 7.071²) = 10.
            Assert.Equal(10, creator.GetCurrentSectionLength(), 6);
            // The selected face is the line from (0, 0) to (0, 21), so its length is 21.
            Assert.Equal(21, creator.GetCurrentSectionLengthFace(), 6);

            creator.CreateGear();

            // Two sections: the sketch and its scaled copy.
            Assert.Equal(2, Shape<StandInLoft>("Gear").Sections.Inputs.Count);
            Assert.Same(Body("Gear"), Shape<StandInRemove>("PartBody").BodyToRemove);
        }

        [Fact]
        public void NegativeBody_KeepsTheToothGapsAsSeparateBodyAndHidesTheBlank()
        {
            var creator = Creator(ConstructionModeEnum.NegativeBody);
            Assert.True(creator.TryConnectToCatia());

            creator.CreateGear();

            // The blank body is kept but hidden, and no Remove joins it to the gear body, so the
            // tooth gaps stay a separate body.
            Assert.True(Body("PartBody").Hidden);
            Assert.Empty(Body("PartBody").ShapeList.OfType<StandInRemove>());
            Assert.Equal(20, Shape<StandInCircPattern>("Gear").AngularRepartitionStandIn.InstanceCount);
        }

        [Fact]
        public void Validate_ReportsMissingSelectionsExportFilesAndMismatchingShaft()
        {
            OpenSteppedShaftPart();
            var creator = Creator(ConstructionModeEnum.AppendOnShaft);
            var language = _context.ApplicationServices.Language;
            ConnectToPart(creator);
            creator.ShouldExportCalculationData = true;
            // Only errors the user cannot ignore: no shaft is selected yet, and export is asked
            // for without a file name.
            var errors = creator.Validate().Where(x => !x.CanUserIgnoreError).Select(x => x.Message);
            // The no-shaft message follows the general message after a newline, and the
            // missing-file error comes second.
            Assert.Equal(new[] { language.MessageCreationOfToothSystemImpossible + Environment.NewLine + language.MessageNoShaftSelected, language.MessageNoFileForCalculation }, errors);

            _cad.UserPicks.Enqueue(0); // the user cancels
            Assert.True(creator.SelectShaft().CanceledByUser);
            creator.SelectShaft();
            creator.SelectShell(); // the first cylindrical face: diameter 20, length 15
            // Turning export off drops the missing-file error, so only warnings the user may
            // ignore remain.
            creator.ShouldExportCalculationData = false;
            var warnings = creator.Validate();
            Assert.Equal(2, warnings.Count);
            Assert.All(warnings, x => Assert.True(x.CanUserIgnoreError));
            // The selected face has a diameter of 20 while the gear needs 44 (Dk), so the second
            // warning reports the mismatch.
            Assert.Contains(language.MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter, warnings[1].Message);
        }

        [Fact]
        public void Export_WritesCalculationAndManufacturingDataAndLinksThemAsDesignTables()
        {
            // text tooth data carry no report: the manufacturing data are empty
            var creator = Creator(ConstructionModeEnum.NewPart, "", false);
            Assert.True(creator.TryConnectToCatia());
            var folder = Directory.CreateTempSubdirectory().FullName;
            creator.ShouldExportCalculationData = true;
            creator.ExportCalculationFullFileName = Path.Combine(folder, "calculation.txt");
            creator.ShouldExportManufacturingData = true;
            creator.ExportManufacturingFullFileName = Path.Combine(folder, "manufacturing.txt");

            creator.CreateGear();

            // Each export is linked to the part as a design table named after the part, the
            // calculation table first.
            var tables = Part.DesignTables;
            Assert.Equal(new[] { "Gear_Calculation-data", "Gear_Manufacturing-data" }, tables.Select(x => x.Name));
            Assert.Empty(tables[1].Rows);
            // The calculation table points to the file the export wrote.
            Assert.Equal(creator.ExportCalculationFullFileName, tables[0].SheetPath);
            // Without a report the product's description stays null.
            Assert.Null(_cad.Active.ProductStandIn.DescriptionRef);
        }

        [Fact]
        public void Connect_FindsRunningCadAndFailsWhenNoneRuns()
        {
            // The document manager connects through the same registration as the creators.
            var manager = new CatiaV5TestDocumentManager();
            Assert.True(manager.TryConnectToCatia());
            Assert.StartsWith("5.28.0 (", manager.GetCatiaVersion());

            // Once the registration is revoked, every later connection in this test fails. Dispose
            // registers a new application afterwards.
            RunningObjects.Revoke(RunningObjects.CatiaProgId);
            Assert.False(manager.TryConnectToCatia());
            Assert.Contains("CATIA is not running", manager.LastConnectionError);
            var creator = Creator(ConstructionModeEnum.NewPart);
            Assert.False(creator.TryConnectToCatia());
            // Without a connection, Validate reports only that one message, and CreateGear throws
            // instead of building anything.
            Assert.Equal(_context.ApplicationServices.Language.MessagePleaseStartCATIAV5First, creator.Validate().Single().Message);
            Assert.Throws<GearCreatorException>(() => creator.CreateGear());
        }
    }
}
