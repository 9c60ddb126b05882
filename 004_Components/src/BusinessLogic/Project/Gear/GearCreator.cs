/*
 * Builds a gear model in a CAD session through GearCatiaProvider, using the tooth data from a
 * ToothDataEntity that is wrapped in a ToothItem. A caller first connects to the session and
 * document, then picks geometry (shaft, shell, face, scale face); each pick sets a flag that
 * Validate reads. The caller then sets the construction mode and export options, calls Validate,
 * and finally calls CreateGear. CreateGear runs a fixed sequence of modelling steps and reports
 * progress through the status callback. Each step turns any failure into a GearCreatorException
 * with a localized message, and CAD auto mode is switched off again however the run ends.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using BusinessLogic.Common;
using BusinessLogic.Common.Globalization;
using DataAccess.Entity.Project.Gear;
using DataAccess.Entity.Project.Gear.Tooth;
using Microsoft.VisualBasic.CompilerServices;

#endregion

namespace BusinessLogic.Project.Gear
{
    /// <summary>
    /// GearCreator uses CATIA from BusinessLogic
    /// </summary>
    public class GearCreator
    {
        /// <summary>
        /// Wraps the entity passed to the constructor; the private Tooth property reads the entity
        /// back through it, and it also supplies the CalculateFrontSideLength values used for bevel
        /// gears.
        /// </summary>
        private readonly ToothItem _toothItem;
        private readonly LanguageResources _language;
        /// <summary>
        /// Progress callback taking a percentage and a message; SetStatusMessageProgress calls it
        /// without a null check.
        /// </summary>
        private readonly Action<int, string> _statusUpdate;
        /// <summary>
        /// The single gateway to the CAD session; every connection, selection, geometry and export
        /// call goes through it, and it also holds the measured lengths and diameter of the current
        /// selection.
        /// </summary>
        private readonly GearCatiaProvider _catia;

        /// <summary>
        /// Selection flags set by the Select* methods and read by
        /// ValidateConstructionModeSelection; ResetGeometrySelection clears the shaft, shell and
        /// face flags when a connection attempt fails.
        /// </summary>
        private bool _isShellSelected;
        private bool _isFaceSelected;
        private bool _isScaleFaceSelected;
        private bool _isShaftSelected;
        /// <summary>
        /// Replaced with a new list on every Validate call, so messages from an earlier validation
        /// never carry over.
        /// </summary>
        private List<ErrorItem> _validationErrors;

        /// <summary>
        /// Plain backing fields for the public options below; the caller sets them before Validate
        /// and CreateGear, and both methods read them.
        /// </summary>
        private ConstructionModeEnum _ConstructionMode;
        private bool _ShouldExportCalculationData;
        private string _ExportCalculationFullFileName;
        private bool _ShouldExportManufacturingData;
        private string _ExportManufacturingFullFileName;

        /// <summary>
        /// _toothItem must be assigned before the gear type is checked, because the Tooth property
        /// reads through it. The provider's selection filter is chosen once here, so a later change
        /// to the entity's gear type does not change the filter.
        /// </summary>
        public GearCreator(ToothDataEntity toothDataEntity, GearCreatorParameter parameter)
        {
            _validationErrors = new List<ErrorItem>();
            _language = parameter.Language;
            _statusUpdate = parameter.StatusUpdate;
            _catia = new GearCatiaProvider(parameter);
            _toothItem = new ToothItem(toothDataEntity);

            if (Tooth.GearType == GearTypeEnum.Bevel)
            {
                _catia.ApplyBevelSelectionFilter();
            }
            else
            {
                _catia.ApplyCylindricalSelectionFilter();
            }
        }

        /// <summary>
        /// Returns true at once if the provider is already connected. Otherwise it tries to
        /// connect, and on failure clears the geometry flags so that a later Validate asks for new
        /// selections.
        /// </summary>
        public bool TryConnectToCatia()
        {
            if (_catia.IsConnectedToCatia())
            {
                return true;
            }

            var connected = _catia.ConnectToCatia();
            if (!connected)
            {
                ResetGeometrySelection();
            }

            return connected;
        }

        public bool HasOpenDocuments()
        {
            return _catia.HasOpenDocuments();
        }

        public bool HasActivePartDocument()
        {
            return _catia.HasActivePartDocument();
        }

        /// <summary>
        /// Same pattern as TryConnectToCatia, but at document level: an existing document
        /// connection counts as success, and a failed attempt clears the geometry selection flags.
        /// </summary>
        public bool TryConnectToDocument()
        {
            if (_catia.IsConnectedDocument())
            {
                return true;
            }

            var connected = _catia.ConnectToCatiaDocument();

            if (!connected)
            {
                ResetGeometrySelection();
            }

            return connected;
        }

        /// <summary>
        /// Never throws; any exception from the provider is recorded in the Visual Basic Err state
        /// and cleared at once, and the method then returns an empty string.
        /// </summary>
        public string GetCatiaProcessName()
        {
            try
            {
                if (_catia != null)
                {
                    return _catia.GetCatiaProcessName();
                }
            }
            catch (Exception exception)
            {
                // SetProjectError followed directly by ClearProjectError leaves no error pending
                // in the Visual Basic runtime state, so the failure is swallowed completely.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }

            return "";
        }

        /// <summary>
        /// Runs four checks in a fixed order and collects errors and warnings in one list. A caller
        /// can tell them apart through the ErrorItem created by AddValidationError or
        /// AddValidationWarning.
        /// </summary>
        public IList<ErrorItem> Validate()
        {
            _validationErrors = new List<ErrorItem>();

            // As a side effect this may open a new connection to the CAD session, which CreateGear
            // later relies on.
            ValidateCatia();

            ValidateConstructionModeSelection();

            ValidateAppendOnShaft();

            ValidateFileExport();

            return _validationErrors;
        }

        /// <summary>
        /// Only adds an error when the connection is missing and a fresh connection attempt also
        /// fails.
        /// </summary>
        private void ValidateCatia()
        {
            if (!_catia.IsConnectedToCatia())
            {
                if (!_catia.ConnectToCatia())
                {
                    AddValidationError(_language.MessagePleaseStartCATIAV5First);
                }
            }
        }

        /// <summary>
        /// Only AppendOnShaft needs selections. The else-if chain reports just the first missing
        /// item, in the order shaft, shell, face, scale face, and the face and scale-face checks
        /// apply to bevel gears only.
        /// </summary>
        private void ValidateConstructionModeSelection()
        {
            if (ConstructionMode == ConstructionModeEnum.AppendOnShaft)
            {
                if (!_isShaftSelected)
                {
                    AddValidationError(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageNoShaftSelected);
                }
                else if (!_isShellSelected)
                {
                    AddValidationError(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageNoShellSelected);
                }
                else if (_isFaceSelected == false & Tooth.GearType == GearTypeEnum.Bevel)
                {
                    AddValidationError(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageNoFaceSelected);
                }
                else if (_isScaleFaceSelected == false & Tooth.GearType == GearTypeEnum.Bevel)
                {
                    AddValidationError(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageNoScaleFaceSelected);
                }
            }
        }

        /// <summary>
        /// An export that is switched on needs a file name that is not empty or whitespace; an
        /// export that is switched off never needs one.
        /// </summary>
        private void ValidateFileExport()
        {
            if (ShouldExportManufacturingData && string.IsNullOrWhiteSpace(ExportManufacturingFullFileName))
            {
                AddValidationError(_language.MessageNoFileForManufacturing);
            }

            if (ShouldExportCalculationData && String.IsNullOrWhiteSpace(ExportCalculationFullFileName))
            {
                AddValidationError(_language.MessageNoFileForCalculation);
            }
        }

        /// <summary>
        /// Every mismatch found here is added as a warning, not an error, and each comparison
        /// allows a tolerance of 0.01.
        /// </summary>
        private void ValidateAppendOnShaft()
        {
            if (ConstructionMode == ConstructionModeEnum.AppendOnShaft)
            {
                if (Tooth.GearType == GearTypeEnum.Bevel)
                {
                    // Example: with Tooth.B = 20 and SelectedShaftLength = 19.995, 20 > 20.005 is
                    // false, so no warning is added; with SelectedShaftLength = 19.98 the warning
                    // is added.
                    if ((Tooth.B > _catia.SelectedShaftLength + 0.01))
                    {
                        AddValidationWarning(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth);
                    }

                    // CalculateFrontSideLength takes its argument by ref, so the side code has to
                    // be held in a local variable; the same variable is reused for the next call.
                    var side = 2;
                    if (_toothItem.CalculateFrontSideLength(ref side) > _catia.SelectionFaceLength + 0.01)
                    {
                        AddValidationWarning(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth);
                    }

                    side = 3;
                    if (_toothItem.CalculateFrontSideLength(ref side) > _catia.SelectionScaleFaceLength + 0.01)
                    {
                        AddValidationWarning(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth);
                    }
                }
                else
                {
                    if (Tooth.B > _catia.SelectedShaftLength + 0.01)
                    {
                        AddValidationWarning(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth);
                    }

                    // Warns unless Tooth.Dk lies strictly between SelectedShaftDiameter − 0.01 and
                    // + 0.01. Example: for a diameter of 50, a Dk of 50.005 passes, while a Dk of
                    // 50.02 or 49.99 adds a warning.
                    if (!(Tooth.Dk < _catia.SelectedShaftDiameter + 0.01) | !(Tooth.Dk > _catia.SelectedShaftDiameter - 0.01))
                    {
                        AddValidationWarning(_language.MessageCreationOfToothSystemImpossible + Environment.NewLine + _language.MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter);
                    }
                }
            }
        }

        private void AddValidationError(string message)
        {
            _validationErrors.Add(ErrorItem.CreateError(message));
        }

        private void AddValidationWarning(string message)
        {
            _validationErrors.Add(ErrorItem.CreateWarning(message));
        }

        /// <summary>
        /// Steps run in dependency order: body, axis, auxiliary geometry, sketch, profile, guide
        /// curve, the negative tooth along that curve, pattern, merge, then exports. A failed step
        /// stops the run. A GearCreatorException passes through unchanged, while any other
        /// exception is wrapped in a generic one.
        /// </summary>
        public void CreateGear()
        {
            try
            {
                PrepareCatia();

                // Percentages rise monotonically; the auxiliary geometry steps report their own
                // values between 15 and 30.
                SetStatusMessageProgress(2);
                CreateCylinder();

                SetStatusMessageProgress(5);
                CreateGearBody();

                SetStatusMessageProgress(10);
                CreateRotationAxis();

                SetStatusMessageProgress(15);
                CreateAuxiliaryGeometry();

                SetStatusMessageProgress(30);
                CreateSketch();

                SetStatusMessageProgress(40);
                CreateToothProfile();

                SetStatusMessageProgress(50);
                CreateToothGuideCurve();

                SetStatusMessageProgress(60);
                CreateNegativeToothOnGuideCurve();

                SetStatusMessageProgress(70);
                CreateCircularPattern();

                SetStatusMessageProgress(80);
                CreateMergeWithShaft();

                SetStatusMessageProgress(90);
                CreateExportCalculationData();

                SetStatusMessageProgress(95);
                CreateExportManufacturingData();

                SetStatusMessageProgress(100);
                AfterCreate();
            }
            catch (GearCreatorException exception)
            {
                ProjectData.SetProjectError(exception);
                throw;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException("An unexpected error has occurred.", ex);
            }
            finally
            {
                // Runs even when a step throws, so the auto mode turned on by PrepareCatia is
                // always turned off again.
                _catia.TryApplyCatiaAutoMode(false);
            }
        }

        private void PrepareCatia()
        {
            _catia.TryApplyCatiaAutoMode(true);
        }

        /// <summary>
        /// AppendOnShaft creates no new part or body and builds on the shaft the user selected
        /// instead.
        /// </summary>
        private void CreateCylinder()
        {
            try
            {
                if (ConstructionMode == ConstructionModeEnum.NewPart)
                {
                    CreateCylinderForPositiveGear();
                }
                else if (ConstructionMode == ConstructionModeEnum.NegativeBody)
                {
                    CreateCylinderForNegativeGear();
                }
                else if (ConstructionMode == ConstructionModeEnum.AppendOnShaft)
                {
                    //leave empty
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageFailedToCreateBody, ex);
            }
        }

        /// <summary>
        /// For inner gears Dk is passed before Di, while other cylindrical gears pass Di before Dk.
        /// Bevel gears get a cone body built from the whole entity. The final false marks this as
        /// the positive variant.
        /// </summary>
        private void CreateCylinderForPositiveGear()
        {
            _catia.CreateNewPart();

            if (Tooth.IsInner)
            {
                _catia.CreateMainBodyCylinder(Tooth.PartName, Tooth.Dk, Tooth.Di, Tooth.B, false);
            }
            else if (Tooth.GearType == GearTypeEnum.Bevel)
            {
                _catia.CreateMainBodyConeCylinder(Tooth.PartName, Tooth, false);
            }
            else
            {
                _catia.CreateMainBodyCylinder(Tooth.PartName, Tooth.Di, Tooth.Dk, Tooth.B, false);
            }
        }

        /// <summary>
        /// Mirrors CreateCylinderForPositiveGear with the same branches and argument orders; only
        /// the last argument is true.
        /// </summary>
        private void CreateCylinderForNegativeGear()
        {
            _catia.CreateNewPart();

            if (Tooth.IsInner)
            {
                _catia.CreateMainBodyCylinder(Tooth.PartName, Tooth.Dk, Tooth.Di, Tooth.B, true);
            }
            else if (Tooth.GearType == GearTypeEnum.Bevel)
            {
                _catia.CreateMainBodyConeCylinder(Tooth.PartName, Tooth, true);
            }
            else
            {
                _catia.CreateMainBodyCylinder(Tooth.PartName, Tooth.Di, Tooth.Dk, Tooth.B, true);
            }
        }

        private void CreateGearBody()
        {
            try
            {
                _catia.CreateGearBody(Tooth.PartName);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfBodyForToothSystemFailed, ex);
            }
        }

        /// <summary>
        /// Only bevel gears pass Tooth.Y1 to the axis; all other gear types pass 0.
        /// </summary>
        private void CreateRotationAxis()
        {
            try
            {
                if (Tooth.GearType == GearTypeEnum.Bevel)
                {
                    _catia.CreateAxisRevolution(Tooth.GearType, Tooth.Y1);
                }
                else
                {
                    _catia.CreateAxisRevolution(Tooth.GearType, 0);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + _language.MessageRotationAxis, ex);
            }
        }

        private void CreateAuxiliaryGeometry()
        {
            if (Tooth.GearType == GearTypeEnum.Bevel)
            {
                CreateAuxiliaryGeometryForBevelGear();
            }
            else
            {
                CreateAuxiliaryGeometryForCylindricalGear();
            }
        }

        /// <summary>
        /// Runs four bevel steps in order; each step reports its own progress and its own localized
        /// failure message.
        /// </summary>
        private void CreateAuxiliaryGeometryForBevelGear()
        {
            CreateAuxiliaryGeometryBevelShell();

            SetStatusMessageProgress(16);
            CreateAuxiliaryGeometryBevelLineOnFace();

            SetStatusMessageProgress(18);
            CreateAuxiliaryGeometryBevelLineOnScaleFace();

            SetStatusMessageProgress(20);
            CreateAuxiliaryGeometryBevelSketchPlane();

            SetStatusMessageProgress(22);
        }

        private void CreateAuxiliaryGeometryBevelShell()
        {
            try
            {
                // For AppendOnShaft the provider first derives its bevel values from the existing
                // shaft, before any auxiliary geometry is built from them.
                if (ConstructionMode == ConstructionModeEnum.AppendOnShaft)
                {
                    _catia.CalculateValuesForBevelGearAppendOnExistingShaft(Tooth);
                }

                var side = 4;
                _catia.CreateAuxiliaryGeometryBevelGear(1, _toothItem.CalculateFrontSideLength(ref side));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessageLineOnScaleFace + ")", ex);
            }
        }

        private void CreateAuxiliaryGeometryBevelLineOnFace()
        {
            try
            {
                var side = 1;
                _catia.CreateAuxiliaryGeometryBevelGear(2, _toothItem.CalculateFrontSideLength(ref side));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessageLineOnShell + ")", ex);
            }
        }

        /// <summary>
        /// This step passes 0 as the length instead of a value from CalculateFrontSideLength.
        /// </summary>
        private void CreateAuxiliaryGeometryBevelLineOnScaleFace()
        {
            try
            {
                _catia.CreateAuxiliaryGeometryBevelGear(3, 0);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessageLineOnFace + ")", ex);
            }
        }

        private void CreateAuxiliaryGeometryBevelSketchPlane()
        {
            try
            {
                _catia.CreatePlaneTangentForSketchBevel();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessagePlaneForSketch + ")", ex);
            }
        }

        /// <summary>
        /// Builds a line, then a point, then a normal line and the sketch plane;
        /// CreatePlaneForSketch also gets the worm flag.
        /// </summary>
        private void CreateAuxiliaryGeometryForCylindricalGear()
        {
            CreateAuxiliaryGeometryCylindricalLineOnShaft();

            SetStatusMessageProgress(16);
            CreateAuxiliaryGeometryCylindricalPointForPlane();

            SetStatusMessageProgress(18);
            CreateAuxiliaryGeometryCylindricalSketchPlane();

            SetStatusMessageProgress(20);
        }

        private void CreateAuxiliaryGeometryCylindricalLineOnShaft()
        {
            try
            {
                _catia.CreateLineForPocketDir();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessageLineOnShell + ")", ex);
            }
        }

        private void CreateAuxiliaryGeometryCylindricalPointForPlane()
        {
            try
            {
                _catia.CreatePointForPlane();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessagePointOnFace + ")", ex);
            }
        }

        private void CreateAuxiliaryGeometryCylindricalSketchPlane()
        {
            try
            {
                _catia.CreateLineNormal();
                _catia.CreatePlaneForSketch(Tooth.IsWorm);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessagePlaneForSketch + ")", ex);
            }
        }

        /// <summary>
        /// Must follow the auxiliary geometry, which ends with the sketch plane for either gear
        /// type.
        /// </summary>
        private void CreateSketch()
        {
            try
            {
                _catia.CreateSketch();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageOpeningSketcherFailed, ex);
            }
        }

        private void CreateToothProfile()
        {
            try
            {
                // Draws the profile from the entity's ColZahnFormDaten collection into the sketch
                // that was just opened.
                _catia.CreateToothProfile(Tooth.ColZahnFormDaten);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfToothSystemFailed, ex);
            }
        }

        /// <summary>
        /// A Pz below 1e-7 in absolute value counts as zero and gives a straight path: bevel gears
        /// scale the sketch, and cylindrical gears get a line of length Tooth.B. Any other value
        /// gives a helix with the handedness from Tooth.IsLeft.
        /// </summary>
        private void CreateToothGuideCurve()
        {
            try
            {
                if (Math.Abs(Tooth.Pz) < 0.0000001)
                {
                    if (Tooth.GearType == GearTypeEnum.Bevel)
                    {
                        // For any gear type other than bevel or cylindrical, no guide curve is
                        // created in this zero-Pz branch.
                        _catia.ScaleSketch();
                    }
                    else if (Tooth.GearType == GearTypeEnum.Cylindrical)
                    {
                        _catia.CreateLineForSlot(Tooth.B);
                    }
                }
                else
                {
                    double additionalLength;
                    if (Tooth.IsWorm)
                    {
                        // Worms extend the helix by the sum of the sketch's extreme X values.
                        // Example: B = 30, SketchMaxX = 4, SketchMinX = −1 gives a helix length of
                        // 33.
                        additionalLength = _catia.SketchMaxX + _catia.SketchMinX;
                    }
                    else
                    {
                        additionalLength = 0;
                    }

                    _catia.CreateHelixForSlot(Tooth.B + additionalLength, Tooth.Pz, Tooth.IsLeft);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreationOfAuxiliary + " (" + _language.MessageLineForToothSystemExtractionDirection + ")", ex);
            }
        }

        /// <summary>
        /// Bevel gears get a loft and cylindrical gears a slot along the guide curve; for any other
        /// gear type nothing is created here.
        /// </summary>
        private void CreateNegativeToothOnGuideCurve()
        {
            if (Tooth.GearType == GearTypeEnum.Bevel)
            {
                CreateNegativeToothOnGuideCurveBevel();
            }
            else if (Tooth.GearType == GearTypeEnum.Cylindrical)
            {
                CreateNegativeToothOnGuideCurveCylindrical();
            }
        }

        private void CreateNegativeToothOnGuideCurveBevel()
        {
            try
            {
                _catia.CreateLoft();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft, ex);
            }
        }

        private void CreateNegativeToothOnGuideCurveCylindrical()
        {
            try
            {
                _catia.CreateSlot("Slot");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft, ex);
            }
        }

        /// <summary>
        /// When Tooth.Z is 1, the single cut tooth stays as it is; for any other value the pattern
        /// repeats it Z times, and the third argument is true only for bevel gears.
        /// </summary>
        private void CreateCircularPattern()
        {
            // only create circular pattern feature, if gear has more than one tooth
            if (Tooth.Z != 1)
            {
                try
                {
                    if (Tooth.GearType == GearTypeEnum.Bevel)
                    {
                        _catia.CreateCircularPattern(Tooth.Z, _language.NameMyToothPattern, true);
                    }
                    else
                    {
                        _catia.CreateCircularPattern(Tooth.Z, _language.NameMyToothPattern, false);
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    throw new GearCreatorException(_language.MessageCreatingCircularPatternFailed, ex);
                }
            }
        }

        private void CreateMergeWithShaft()
        {
            // NegativeBody keeps the tooth body as a separate negative. NewPart and AppendOnShaft
            // both go through CreateNegativeGear.
            if (ConstructionMode != ConstructionModeEnum.NegativeBody)
            {
                try
                {
                    // Runs the boolean step on the part named by Tooth.PartName; any failure is
                    // reported as a failed boolean operation.
                    _catia.CreateNegativeGear(Tooth.PartName);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    throw new GearCreatorException(_language.MessageCreatingBooleanOperationFailed, ex);
                }
            }
        }

        /// <summary>
        /// Writes the calculation file first and then links that file to the part as a design
        /// table, so the file must exist before CreateDesignTable runs.
        /// </summary>
        private void CreateExportCalculationData()
        {
            try
            {
                if (ShouldExportCalculationData)
                {
                    CreateExportCalculationFile(Tooth.CalculationFile, ExportCalculationFullFileName);
                    // The table is named PartName + "_" + the localized CalculationData text, and
                    // its description ends with the target path.
                    _catia.CreateDesignTable(ExportCalculationFullFileName, Tooth.PartName + "_" + (_language.CalculationData), _language.FentaNiaName + "-" + (_language.CalculationData) + " " + ExportCalculationFullFileName);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageExportOfCalculationFileFailed + "", ex);
            }
        }

        /// <summary>
        /// In-memory content takes priority and is written as UTF-16, replacing any existing file.
        /// Only when that content is empty is the source file copied, with overwrite. If neither is
        /// available, no file is written.
        /// </summary>
        private void CreateExportCalculationFile(string sourceFile, string targetFile)
        {
            if (!String.IsNullOrWhiteSpace(Tooth.CalculationFileContent))
            {
                File.WriteAllText(targetFile, Tooth.CalculationFileContent, Encoding.Unicode);
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(sourceFile) && File.Exists(sourceFile))
                {
                    File.Copy(sourceFile, targetFile, overwrite: true);
                }
            }
        }

        /// <summary>
        /// With export on, the report text goes to a file that becomes a design table; with export
        /// off, the report text is attached to the part as its description instead.
        /// </summary>
        private void CreateExportManufacturingData()
        {
            try
            {
                if (ShouldExportManufacturingData)
                {
                    CreateExportFile(Tooth.ReportFile, ExportManufacturingFullFileName);

                    // Unlike the calculation table, this description has no "-" between the two
                    // localized texts.
                    _catia.CreateDesignTable(ExportManufacturingFullFileName, Tooth.PartName + "_" + _language.ManufacturingData, _language.FentaNiaName + _language.ManufacturingData + " " + ExportManufacturingFullFileName);
                }
                else
                {
                    _catia.AddPartDescription(Tooth.ReportFile);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageExportOfManufacturingDataFailed + "", ex);
            }
        }

        private void CreateExportFile(string strText, string strFile)
        {
            // Turns each bare "\n" into Environment.NewLine and leaves existing "\r\n" pairs
            // alone; on Windows "a\nb\r\nc" becomes "a\r\nb\r\nc". A null text makes Regex.Replace
            // throw, and the caller wraps that exception.
            strText = Regex.Replace(strText, "(?<!\r)\n", Environment.NewLine);
            // Uses File.WriteAllText's default UTF-8 encoding, unlike the UTF-16 calculation file,
            // and replaces any existing file.
            File.WriteAllText(strFile, strText);
        }

        private void AfterCreate()
        {
            // Turns auto mode off after a successful run; the finally block in CreateGear does the
            // same again, so this also covers the path without errors.
            _catia.TryApplyCatiaAutoMode(false);
        }

        /// <summary>
        /// Reads and writes straight through to the wrapped entity, so a new name is used by every
        /// later CAD call that takes Tooth.PartName.
        /// </summary>
        public string PartName
        {
            get { return Tooth.PartName; }
            set { Tooth.PartName = value; }
        }

        public ConstructionModeEnum ConstructionMode
        {
            get { return _ConstructionMode; }
            set { _ConstructionMode = value; }
        }

        public bool ShouldExportCalculationData
        {
            get { return _ShouldExportCalculationData; }
            set { _ShouldExportCalculationData = value; }
        }

        public string ExportCalculationFullFileName
        {
            get { return _ExportCalculationFullFileName; }
            set { _ExportCalculationFullFileName = value; }
        }

        public bool ShouldExportManufacturingData
        {
            get { return _ShouldExportManufacturingData; }
            set { _ShouldExportManufacturingData = value; }
        }

        public string ExportManufacturingFullFileName
        {
            get { return _ExportManufacturingFullFileName; }
            set { _ExportManufacturingFullFileName = value; }
        }

        /// <summary>
        /// Cancellation is returned as a result with CanceledByUser set, not thrown. Only an
        /// exception from the provider becomes a GearCreatorException, and that exception also
        /// carries the cancellation message.
        /// </summary>
        public GeometrySelectionResult SelectShaft()
        {
            var result = new GeometrySelectionResult();

            try
            {
                // Conversions.ToBoolean applies Visual Basic conversion rules to whatever the
                // provider returns.
                _isShaftSelected = Conversions.ToBoolean(_catia.SelectShaft());
                if (_isShaftSelected)
                {
                    result.SelectedItemName = _language.BoxShaftSelected + ": " + _catia.AxisShapeName;
                    result.HasResult = true;
                }
                else
                {
                    result.Message = _language.MessageSelectionCanceled;
                    result.SelectedItemName = _language.BoxNoShaftSelected;
                    result.CanceledByUser = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageSelectionCanceled, ex);
            }

            return result;
        }

        /// <summary>
        /// Same result pattern as SelectShaft; the flag it sets is one of those that
        /// ValidateConstructionModeSelection requires for AppendOnShaft.
        /// </summary>
        public GeometrySelectionResult SelectShell()
        {
            var result = new GeometrySelectionResult();
            try 
            {
                _isShellSelected = _catia.SelectShell();
                if (_isShellSelected)
                {
                    result.SelectedItemName = _language.BoxShellSelected;
                    result.HasResult = true;
                }
                else
                {
                    result.SelectedItemName = _language.BoxNoShellSelected;
                    result.CanceledByUser = true;
                    result.Message = _language.MessageSelectionCanceled;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageSelectionCanceled, ex);
            }

            return result;
        }

        /// <summary>
        /// Sets the scale-face flag, which Validate only checks for bevel gears in AppendOnShaft
        /// mode.
        /// </summary>
        public GeometrySelectionResult SelectScaleFace()
        {
            var result = new GeometrySelectionResult();
            try 
            {
                _isScaleFaceSelected = _catia.SelectScaleFace();
                if (_isScaleFaceSelected)
                {
                    result.SelectedItemName = _language.BoxScaleFaceSelected;
                    result.HasResult = true;
                }
                else
                {
                    result.SelectedItemName = _language.BoxNoScaleFaceSelected;
                    result.CanceledByUser = true;
                    result.Message = _language.MessageSelectionCanceled;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageSelectionCanceled, ex);
            }

            return result;
        }

        /// <summary>
        /// The selection call depends on gear type, but both paths set the same face flag and fill
        /// the result the same way.
        /// </summary>
        public GeometrySelectionResult SelectFace()
        {
            var result = new GeometrySelectionResult();
            try 
            {
                if (Tooth.GearType == GearTypeEnum.Bevel)
                {
                    _isFaceSelected = _catia.SelectFaceBevel();
                }
                else
                {
                    _isFaceSelected = _catia.SelectFace();
                }
                if (_isFaceSelected == false)
                {
                    result.SelectedItemName = _language.BoxNoFaceSelected;
                    result.CanceledByUser = true;
                    result.Message = _language.MessageSelectionCanceled;
                }
                else
                {
                    result.SelectedItemName = _language.BoxFaceSelected;
                    result.HasResult = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw new GearCreatorException(_language.MessageSelectionCanceled, ex);
            }

            return result;
        }

        private void ResetGeometrySelection()
        {
            _isShaftSelected = false;
            _isShellSelected = false;
            _isFaceSelected = false;
        }

        public string GetCatiaVersion()
        {
            return _catia.GetCatiaVersion();
        }

        /// <summary>
        /// This and the following getters return the same needed and current quantities that
        /// ValidateAppendOnShaft compares, so a caller can show the values behind a warning.
        /// </summary>
        public double GetNeededSectionLength()
        {
            return Tooth.B;
        }

        public double GetCurrentSectionLength()
        {
            return _catia.SelectedShaftLength;
        }

        public double GetNeededDiameter()
        {
            return Tooth.Dk;
        }

        public double GetCurrentDiameter()
        {
            return _catia.SelectedShaftDiameter;
        }

        /// <summary>
        /// Needed face length for bevel gears, worked out with the same side code 2 that
        /// ValidateAppendOnShaft compares against SelectionFaceLength.
        /// </summary>
        public double GetNeededSectionLengthFace()
        {
            var side = 2;
            return _toothItem.CalculateFrontSideLength(ref side);
        }

        public double GetCurrentSectionLengthFace()
        {
            return _catia.SelectionFaceLength;
        }

        /// <summary>
        /// Uses side code 3, matching the check against SelectionScaleFaceLength in
        /// ValidateAppendOnShaft.
        /// </summary>
        public double GetNeededSectionLengthScale()
        {
            var side = 3;
            return _toothItem.CalculateFrontSideLength(ref side);
        }

        public double GetCurrentSectionLengthScale()
        {
            return _catia.SelectionScaleFaceLength;
        }

        /// <summary>
        /// Always sends the same localized creating-gear message; only the percentage changes.
        /// </summary>
        private void SetStatusMessageProgress(int iPercent)
        {
            _statusUpdate(iPercent, _language.StatusMessageCreatingGear);
        }

        /// <summary>
        /// Every use of Tooth reads the entity again from _toothItem, so changes to the entity,
        /// such as PartName, are seen at once.
        /// </summary>
        private ToothDataEntity Tooth
        {
            get { return _toothItem.UnderlyingEntity; }
        }
    }
}
