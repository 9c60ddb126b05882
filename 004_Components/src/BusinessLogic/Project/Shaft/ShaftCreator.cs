/*
 * Builds a shaft part in CATIA V5 from a ShaftDataEntity and can export its calculation data to a
 * file that is then linked to the part as a design table. All CATIA work goes through one
 * GearCatiaProvider, which is built from the language, status and logging callbacks the caller
 * passes in. Callers set PartName and the export properties, call Validate and then CreateShaft.
 * CreateShaft does not call Validate itself. Progress is reported at 5, 90 and 100 percent.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BusinessLogic.Common;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Gear;
using DataAccess.Entity.Project.Shaft;
using Microsoft.VisualBasic.CompilerServices;

#endregion

namespace BusinessLogic.Project.Shaft
{
    /// <summary>
    /// ShaftCreator uses CATIA from BusinessLogic: the shaft counterpart of GearCreator, through the
    /// same provider. The outline is revolved about its axis in a new part.
    /// </summary>
    public class ShaftCreator
    {
        private readonly ShaftDataEntity _shaft;
        private readonly LanguageResources _language;
        private readonly Action<int, string> _statusUpdate;
        /// <summary>
        /// Shared by every public method. The connection lives in the provider, so
        /// TryConnectToCatia, Validate and CreateShaft all work on the same session.
        /// </summary>
        private readonly GearCatiaProvider _catia;

        /// <summary>
        /// Validate replaces this with a new list on each call, so a list it returned earlier is
        /// not changed by later calls.
        /// </summary>
        private List<ErrorItem> _validationErrors;

        private bool _ShouldExportCalculationData;
        private string _ExportCalculationFullFileName;

        public ShaftCreator(ShaftDataEntity shaftDataEntity, ShaftCreatorParameter parameter)
        {
            _validationErrors = new List<ErrorItem>();
            _shaft = shaftDataEntity;
            _language = parameter.Language;
            _statusUpdate = parameter.StatusUpdate;

            // The provider takes a GearCreatorParameter, so the four values the shaft parameter
            // supplies are copied into a new one.
            var catiaParameter = new GearCreatorParameter();
            catiaParameter.Language = parameter.Language;
            catiaParameter.StatusUpdate = parameter.StatusUpdate;
            catiaParameter.UserMessage = parameter.UserMessage;
            catiaParameter.LogEvent = parameter.LogEvent;
            _catia = new GearCatiaProvider(catiaParameter);
        }

        /// <summary>
        /// Returns true at once when already connected. Otherwise it returns the result of one
        /// connect attempt.
        /// </summary>
        public bool TryConnectToCatia()
        {
            if (_catia.IsConnectedToCatia())
            {
                return true;
            }

            return _catia.ConnectToCatia();
        }

        /// <summary>
        /// Passes the request straight to the provider and does not try to connect first.
        /// </summary>
        public string GetCatiaVersion()
        {
            return _catia.GetCatiaVersion();
        }

        /// <summary>
        /// Gathers every problem instead of stopping at the first. For example, no CATIA session,
        /// an empty outline and export switched on with no file name give three errors. An empty
        /// list means all checks passed.
        /// </summary>
        public IList<ErrorItem> Validate()
        {
            _validationErrors = new List<ErrorItem>();

            // Connection is attempted only when not already connected, so a Validate that passes
            // leaves the provider connected.
            if (!_catia.IsConnectedToCatia() && !_catia.ConnectToCatia())
            {
                AddValidationError(_language.MessagePleaseStartCATIAV5First);
            }

            // Without an outline there is nothing to revolve.
            if (_shaft.Outline.Count == 0)
            {
                // _shaft.Outline must not be null. An empty outline adds one error whose two
                // messages are joined on separate lines.
                AddValidationError(_language.ShaftCouldNotBeCreated + Environment.NewLine + _language.LabelShaftGeometry);
            }

            // The file name is checked only when export is switched on. A name made only of
            // whitespace counts as missing.
            if (ShouldExportCalculationData && string.IsNullOrWhiteSpace(ExportCalculationFullFileName))
            {
                AddValidationError(_language.MessageNoFileForCalculation);
            }

            return _validationErrors;
        }

        private void AddValidationError(string message)
        {
            _validationErrors.Add(ErrorItem.CreateError(message));
        }

        /// <summary>
        /// Any failure stops the run with a ShaftCreatorException; features already created stay
        /// in the part.
        /// </summary>
        public void CreateShaft()
        {
            try
            {
                // Switched on before any CATIA work and switched back off in the finally block,
                // whether the run succeeds or throws.
                _catia.TryApplyCatiaAutoMode(true);

                SetStatusMessageProgress(5);
                // The body is built before the export, so a body failure stops the run before any
                // calculation file is written.
                CreateShaftBody();

                SetStatusMessageProgress(90);
                CreateExportCalculationData();

                SetStatusMessageProgress(100);
            }
            catch (ShaftCreatorException exception)
            {
                // A step has already wrapped this with a more specific message, so it is rethrown
                // unchanged. This catch must stay above the general one, or the exception would be
                // wrapped a second time.
                ProjectData.SetProjectError(exception);
                throw;
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception for the Visual Basic Err object before it
                // is wrapped.
                ProjectData.SetProjectError(ex);
                // Failures outside the two steps, such as from TryApplyCatiaAutoMode(true) or the
                // status callback, get the general could-not-be-created message.
                throw new ShaftCreatorException(_language.ShaftCouldNotBeCreated, ex);
            }
            finally
            {
                // Runs after a failure too, so a failed run does not leave auto mode on.
                _catia.TryApplyCatiaAutoMode(false);
            }
        }

        private void CreateShaftBody()
        {
            try
            {
                // CreateNewPart is called on every run before the body is created under PartName.
                _catia.CreateNewPart();
                _catia.CreateMainBodyShaft(PartName, _shaft.Outline);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Either call failing gives the same message: the general line with the
                // body-failure line under it.
                throw new ShaftCreatorException(_language.ShaftCouldNotBeCreated + Environment.NewLine + _language.MessageFailedToCreateBody, ex);
            }
        }

        private void CreateExportCalculationData()
        {
            try
            {
                // With export off nothing is written and no design table is created.
                if (ShouldExportCalculationData)
                {
                    // As for gears: in-memory content is written as UTF-16, else the source file
                    // is copied; the target is linked as a design table.
                    if (!string.IsNullOrWhiteSpace(_shaft.CalculationFileContent))
                    {
                        File.WriteAllText(ExportCalculationFullFileName, _shaft.CalculationFileContent, Encoding.Unicode);
                    }
                    else if (!string.IsNullOrWhiteSpace(_shaft.CalculationFile) && File.Exists(_shaft.CalculationFile))
                    {
                        // overwrite: true replaces an existing target instead of throwing an
                        // IOException.
                        File.Copy(_shaft.CalculationFile, ExportCalculationFullFileName, overwrite: true);
                    }

                    // This is also reached when there is neither content nor an existing source
                    // file; nothing is written, and the table still points at the target path.
                    // With PartName "Shaft1" and CalculationData "Calculation data", the table is
                    // named "Shaft1_Calculation data".
                    _catia.CreateDesignTable(ExportCalculationFullFileName, PartName + "_" + _language.CalculationData, _language.FentaNiaName + "-" + _language.CalculationData + " " + ExportCalculationFullFileName);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // Any failure in writing, copying or creating the table ends with the
                // export-failed message. Appending "" leaves that message unchanged.
                throw new ShaftCreatorException(_language.MessageExportOfCalculationFileFailed + "", ex);
            }
        }

        /// <summary>
        /// Reads and writes through to the entity, so setting it changes the ShaftDataEntity given
        /// to the constructor.
        /// </summary>
        public string PartName
        {
            get { return _shaft.PartName; }
            set { _shaft.PartName = value; }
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

        private void SetStatusMessageProgress(int iPercent)
        {
            // Every step shows the same create-shaft tooltip text, and only the percentage
            // changes. _statusUpdate is called with no null check, so the parameter must supply a
            // callback.
            _statusUpdate(iPercent, _language.TooltipButtonCreateShaft);
        }
    }
}
