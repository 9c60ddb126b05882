/*
 * Builds the application's interface texts in memory. GetLanguage creates a new LanguageEntity on
 * each call, attaches a German and an English LanguageGroupEntity, and fills both with fixed
 * strings for buttons, labels, tooltips, status lines and messages around gear and shaft creation
 * in CATIA V5. Nothing is read from files or from the factory inherited from BaseDao, so the
 * result depends on no earlier call and no stored state. The constructor only forwards its
 * parameter to BaseDao.
 */
using System.Runtime.CompilerServices;
using DataAccess.Dao.Base;
using DataAccess.Entity.Configuration;

namespace DataAccess.Dao.Configuration {
    /// <summary>
    /// It inherits BaseDao for the common constructor, yet GetLanguage reads no inherited member,
    /// so the factory held by the base plays no part in the texts returned.
    /// </summary>
    public class LanguageDao : BaseDao, ILanguageDao {
        #region Constructor

        /// <summary>
        /// Forwards the parameter to BaseDao, which reads parameter.DaoFactory at once; passing
        /// null therefore fails with a NullReferenceException during construction, before
        /// GetLanguage can ever be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LanguageDao(BaseDaoParameter parameter) : base(parameter) {}

        #endregion

        #region Methods

        /// <summary>
        ///   Die Methode GetLanguage liefert die Lokalisierung für die Anwendung. 
        /// </summary>
        /// <returns> LocalizationEntity. </returns>
        /// <remarks> </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LanguageEntity GetLanguage() {
            // Every object below is created inside this call, so each call builds its own entity
            // and two groups; nothing is cached between calls.
            var localizationEntity = new LanguageEntity();

            // Two groups are built, one per language: de receives the German texts and en the
            // English ones, and both are attached to Groups, de first, before any text is
            // assigned.
            LanguageGroupEntity de = new LanguageGroupEntity();
            LanguageGroupEntity en = new LanguageGroupEntity();
            localizationEntity.Groups.Add(de);
            localizationEntity.Groups.Add(en);

            // The German block is tagged "00" and the English block "01"; as string literals the
            // leading zero is part of each tag, so a lookup by name needs these exact
            // two-character values, and "0" or "1" would not match.
            de.GroupName = "00";
            // Key prefixes such as Box, Button, Label, Group, Header, Tooltip, Status and Message
            // group the texts by kind. Only the assigned value is shown, so a key name that
            // describes its text loosely can stay as it is while the value is reworded.
            de.AuxiliaryGeometry = "Hilfsgeometrie";
            // The Box texts come in pairs for face, scale face, shaft and shell: a short
            // confirmation such as "Stirnfläche ausgewählt" for a made selection, and a phrase
            // framed by three dots for the empty state, e.g. "...keine Stirnfläche ausgewählt...".
            de.BoxFaceSelected = "Stirnfläche ausgewählt";
            de.BoxGearDescription = "Zahnrad";
            de.BoxShaftDescription = "Welle";
            de.BoxNoFaceSelected = "...keine Stirnfläche ausgewählt...";
            de.BoxNoFileSelected = "...keine Zieldatei ausgewählt...";
            // BoxNoFileSelected and BoxNoFileSelectedCalculation hold identical text, yet remain
            // two keys, so one can be reworded later without changing the other.
            de.BoxNoFileSelectedCalculation = "...keine Zieldatei ausgewählt...";
            de.BoxNoScaleFaceSelected = "...keine Skalierfläche ausgewählt...";
            de.BoxNoShaftSelected = "...keine Welle ausgewählt...";
            de.BoxNoShellSelected = "...keine Mantelfläche ausgewählt...";
            de.BoxScaleFaceSelected = "Skalierfläche ausgewählt";
            de.BoxShaftSelected = "Welle ausgewählt";
            de.BoxShellSelected = "Mantelfläche ausgewählt";
            // Four captions, Cancel, Create gear, Create shaft and Help, start with an underscore
            // that belongs to the stored text; ButtonLess, ButtonMore and ButtonOk have none, so
            // code that strips or interprets the underscore meets both forms.
            de.ButtonCancel = "_Abbrechen";
            de.ButtonCreateGear = "_Erzeuge Verzahnung";
            de.ButtonCreateShaft = "_Erzeuge Welle";
            de.ButtonHelp = "_Hilfe";
            de.ButtonLess = "Weniger...";
            de.ButtonMore = "Mehr...";
            de.ButtonOk = "OK";
            de.CalculationData = "Berechnungsdaten";
            // The three CatiaStatus texts ask for a face, shaft or shell inside the part; the
            // StatusMessagePleaseSelect keys near the end make the same requests in shorter
            // wording and add the scale face.
            de.CatiaStatusPleaseSelectAFace = "Bitte im Part eine Stirnfläche auswählen";
            de.CatiaStatusPleaseSelectAShaft = "Bitte eine Welle auswählen";
            de.CatiaStatusPleaseSelectAShell = "Bitte im Part eine Mantelfläche auswählen";
            de.CheckAppendCalculation = "Berechnungsdatei hinzufügen";
            // The {0} is a composite-format slot: formatting this text with one argument, e.g.
            // "Welle", yields "Aktuelle Auswahl in CATIA: Welle"; formatting it with no argument
            // throws a FormatException, and showing it unformatted displays the braces literally.
            de.CurrentSelectionInCatiaPlaceholder = "Aktuelle Auswahl in CATIA: {0}";
            // The two default file names carry neither a directory nor an extension and differ
            // only after the shared prefix and underscore: Berechnungsdaten for calculation data,
            // Fertigungsinformationen for manufacturing information.
            de.DefaultFentaNiaCalculationFile = "FentaNia_Berechnungsdaten";
            de.DefaultFentaNiaManufacturingInformation = "FentaNia_Fertigungsinformationen";
            de.ErrorOccurredDuringTheGeometrySelection = "Bei der Geometrieauswahl ist ein Fehler aufgetreten.";
            de.FileSelectSelectTargetForCalculation = "Ziel für Berechnungsdaten auswählen";
            de.FileSelectSelectTargetForManufacturing = "Ziel für Fertigungsinformationen auswählen";
            de.GearCouldNotBeCreated = "Zahnrad konnte nicht erstellt werden.";
            de.ShaftCouldNotBeCreated = "Welle konnte nicht erstellt werden.";
            de.GroupGeometrySelection = "Geometrieauswahl";
            de.GroupInformation = "Informationen";
            de.GroupManufacturingAndCalculationData = "Fertigungs- und Berechnungsdaten ";
            de.GroupSettings = "Einstellungen";
            // HeaderError and MessageHeaderError hold the same word "Fehler", as do HeaderWarning
            // and MessageHeaderWarning with "Warnung"; HeaderInformation has no MessageHeader twin
            // and MessageHeaderAdvice has no Header twin, so the two sets are not interchangeable
            // key for key.
            de.HeaderError = "Fehler";
            de.HeaderGearCreatorShort = "Verzahnungserstellung";
            de.HeaderShaftCreatorShort = "Wellenerstellung";
            de.HeaderInformation = "Informationen";
            // Each long header is the matching short header with one prefix word and a space put
            // in front, for the gear and the shaft creator alike, so rewording a short header
            // means rewording its long form too.
            de.HeaderPriritoGearCreator = "PRIRITO Verzahnungserstellung";
            de.HeaderPriritoShaftCreator = "PRIRITO Wellenerstellung";
            de.HeaderWarning = "Warnung";
            de.HelpFileCouldNotBeOpened = "Die Hilfe konnte nicht geöffnet werden.";
            // This sentence and WeAreSorryAnUnexpectedErrorOccurred at the end of the block both
            // stand alone and end with a period, so they can be shown one after the other as a
            // two-sentence error text.
            de.IfThisHappensAgainPleaseSendABugReport = "Wenn dies erneut geschieht, senden Sie bitte einen Fehlerbericht.";
            de.FentaNiaName = "FentaNia";
            de.LabelCalculationFile = "Berechnungsdatei";
            de.LabelCreateGear = "Zahnrad erstellen";
            de.LabelDescription = "Bezeichnung";
            de.LabelFace = "Stirnfläche";
            // The \r\n inside the value is a carriage return plus line feed, so the label renders
            // on two lines, "Fertigungs-" and then "informationen", with the hyphen kept at the
            // break.
            de.LabelManufacturing = "Fertigungs-\r\ninformationen";
            de.LabelScaleFace = "Skalierfläche";
            de.LabelShaft = "Welle";
            de.LabelShaftGeometry = "Wellengeometrie";
            de.LabelShell = "Mantelfläche";
            de.ManufacturingData = "Fertigungsdaten";
            de.MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation = "Bitte stellen sie sicher, dass in der Skizze der ausgewählten Welle eine Mittellinie (Achse) definiert wurde";
            de.MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser = "CATIA ist nicht bereit. Bitte wiederholen Sie den Vorgang sobald CATIA eingabebereit ist";
            de.MessageCloseApplicationMessage = "Anwendung schließen?";
            de.MessageContinueOperation = "Vorgang dennoch fortsetzen?";
            // The failure messages from here on each name one modelling step, the subtraction
            // body, the circular pattern, the loft, the rib, the auxiliary geometry, the body for
            // the teeth, the tooth form and the base body, so a failure can be reported for the
            // step where it happened.
            de.MessageCreatingBooleanOperationFailed = "Abzugskörper konnte nicht erstellt werden";
            de.MessageCreatingCircularPatternFailed = "Kreismuster konnte nicht erzeugt werden";
            de.MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft = "Loft konnte nicht erzeugt werden. Stellen Sie sicher, dass die ausgewählte Mantel, Stirn- und Skalierfläche sich an der ausgewählten Welle befinden";
            de.MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft = "Rippe konnte nicht erzeugt werden. Stellen Sie sicher, dass die ausgewählte Mantel- und Stirnfläche sich an der ausgewählten Welle befinden";
            de.MessageCreationOfAuxiliary = "Hilfsgeometrie konnte nicht erstellt werden ";
            de.MessageCreationOfBodyForToothSystemFailed = "Körper für Verzahnung konnte nicht erstellt werden";
            de.MessageCreationOfToothSystemFailed = "Zahnform konnte nicht erstellt werden";
            de.MessageCreationOfToothSystemImpossible = "Verzahnungserzeugung nicht möglich";
            de.MessageDoYouReallyWantToCloseApplication = "Möchten Sie die Anwendung wirklich schließen?";
            de.MessageFailedToCreateBody = "Grundkörper konnte nicht erstellt werden";
            de.MessageHeaderAdvice = "Hinweis";
            de.MessageHeaderError = "Fehler";
            de.MessageHeaderWarning = "Warnung";
            // These short noun phrases name helper elements, a line for the extraction direction,
            // lines on face, scale face and shell, a plane for the sketch, a point on the face and
            // the rotation axis, and carry no verb or final punctuation, unlike the messages
            // around them.
            de.MessageLineForToothSystemExtractionDirection = "Linie für Auszugsrichtung der Zahnform";
            de.MessageLineOnFace = "Linee auf Fläche";
            de.MessageLineOnScaleFace = "Linie auf Skalierfläche";
            de.MessageLineOnShell = "Linie auf Mantelfläche";
            // The No...Selected messages cover face, scale face, shaft and shell like the Box
            // placeholders, but as plain sentences without the framing dots; the two NoFile
            // messages separately name the target for calculation data and for manufacturing
            // information.
            de.MessageNoFaceSelected = "Es wurde keine Stirnfläche ausgewählt";
            de.MessageNoFileForCalculation = "Keine Zieldatei für Berechnungsdaten ausgewählt";
            de.MessageNoFileForManufacturing = "Keine Zieldatei für Fertigungsinformationen ausgewählt";
            de.MessageNoScaleFaceSelected = "Es wurde keine Skalierfläche ausgewählt";
            // The two export failures, one for the calculation file and one for manufacturing
            // data, are full sentences with a closing period, in the same form as
            // GearCouldNotBeCreated and ShaftCouldNotBeCreated above.
            de.MessageExportOfCalculationFileFailed = "Export der Berechnungsdatei fehlgeschlagen.";
            de.MessageExportOfManufacturingDataFailed = "Export der Fertigungsdaten ist fehlgeschlagen.";
            de.MessageNoShaftSelected = "Es wurde keine Welle ausgewählt";
            de.MessageNoShellSelected = "Es wurde keine Mantelfläche ausgewählt";
            de.MessageOpeningSketcherFailed = "Sketcher konnte nicht geöffnet werden";
            de.MessageOperationCompleted = "Vorgang wurde erfolgreich abgeschlossen";
            de.MessagePlaneForSketch = "Ebene für Skizze";
            de.MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward = "Bitte bestätigen Sie diesen Dialog mit OK, sobald das neue Part erstellt wurde und CATIA eingabebereit ist";
            de.MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded = "Bitte öffnen Sie zuerst das Dokument, in dem das Zahnrad hinzugefügt werden soll.";
            de.MessagePleaseOpenTheShaftInANewWindowUsingThe = "Bitte stellen Sie sicher, dass die Welle einzeln als Part geöffnet ist";
            de.MessagePleaseOpenTheShaftInANewWindowUsingThe = "Bitte öffnen Sie die Welle in einem neuen Fenster (mit der Funktion 'In neuem Fenster öffnen').";
            de.MessagePleaseStartCATIAV5First = "Bitte starten Sie zunächst CATIA V5";
            de.MessagePointOnFace = "Punkt auf Stirnfläche";
            de.MessageRotationAxis = "Rotationsachse";
            de.MessageSelectedSurfaceIsNotSupported = "Die ausgewählte Fläche wird nicht unterstützt";
            de.MessageSelectionCanceled = "Auswahl abgebrochen";
            de.MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter = "Der ausgewählte Wellenabschnitt besitzt nicht den erforderlichen Durchmesser";
            de.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth = "Die angegebene Verzahnungslänge ist größer als die Länge des ausgewählten Rotationskörperabschnittes";
            // Like CurrentSelectionInCatiaPlaceholder this holds one {0} slot; formatting it with
            // the value 42 gives "Für Verzahnung erforderlich: 42".
            de.NeededValueToAppendGearPlaceholder = "Für Verzahnung erforderlich: {0}";
            // RadioAppendAsFile and RadioAppendAsPartDescription offer a file or the part
            // description as destination, as the TooltipAppendManufacturingInformation pair
            // further down does; RadioAppendOnShaft, RadioNegativeBodyForBooleanOperation and
            // RadioNewPart correspond to the three TooltipOption texts.
            de.RadioAppendAsFile = "als Datei hinzufügen";
            de.RadioAppendAsPartDescription = "als Beschreibung im Part hinzufügen";
            de.RadioAppendOnShaft = "Ankonstruktion";
            de.RadioNegativeBodyForBooleanOperation = "Abzugskörper für boolesch Operation";
            de.RadioNewPart = "Als neues Part";
            // The StatusMessage texts are short progress lines without final punctuation, and
            // StatusReady ends in three dots, the same trailing dots the Box placeholders use.
            de.StatusMessageCreatingGear = "Verzahnung wird erstellt";
            de.StatusMessagePleaseSelectFace = "Bitte Stirnfläche auswählen";
            de.StatusMessagePleaseSelectScaleFace = "Bitte Skaleirfläche auswählen";
            de.StatusMessagePleaseSelectShaft = "Bitte Welle auswählen";
            de.StatusMessagePleaseSelectShell = "Bitte Mantelfläche auswählen";
            de.StatusReady = "Bereit...";
            de.TooltipAppendCalculationFileInCatia = "Berechnungsdatei in CATIA einbinden";
            de.TooltipAppendManufacturingInformationAsFile = "Fertigungsinformationen als Datei anhängen";
            de.TooltipAppendManufacturingInformationInPartDescription = "Fertigungsinformationen in Bauteilbeschreibung einfügen";
            // The four selection tooltips for face, scale face, shaft and shell each end with the
            // same parenthesised hint that ESC cancels the selection.
            de.TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort = "Stirnfläche an bestehender Welle auswählen (Abbrechen mit ESC)";
            de.TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort = "Skalierfläche an bestehender Welle auswählen (Abbrechen mit ESC)";
            de.TooltipBoxSelectShaftPressESCToAbort = "Welle auswählen (Abbrechen mit ESC)";
            de.TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort = "Mantelfläche an bestehender Welle auswählen (Abbrechen mit ESC)";
            de.TooltipButtonAbortDialog = "Dialog beenden";
            de.TooltipButtonCreateGear = "Zahnrad erzeugen";
            de.TooltipButtonCreateShaft = "Welle erzeugen";
            de.TooltipButtonOpenHelp = "Hilfe öffnen";
            de.TooltipFileToSaveManufacturing = "Datei in der die Berechnungsdaten gespeichert werden";
            de.TooltipFileToSaveManufacturingInformation = "Datei in der die Fertigungsinformationen gespeichert werden";
            de.TooltipOptionAppendToothSystemOnExistingShaft = "Verzahnung an bestehendem Bauteil erzeugen ";
            de.TooltipOptionCreateGearAsNegative = "Abzugskörper in neuem Part erzeugen";
            de.TooltipOptionCreateGearInANewPart = "Zahnrad in neuem Part erzeugen";
            de.WeAreSorryAnUnexpectedErrorOccurred = "Es tut uns leid, ein unerwarteter Fehler ist aufgetreten.";
            de.MessageDoYouReallyWantToCloseApplication = "Möchten Sie die Anwendung wirklich schließen?";

            // The last four German texts concern connecting to a running CATIA V5 instance: a
            // retry question, a question offering to register the interface in Windows again, and
            // notices of success and failure. The \r\n in the second text puts that offer on its
            // own line after the statement that no connection was made.
            de.MessageRetry = "Erneut versuchen, eine Verbindung herzustellen?";
            de.MessageRunningCatiaInstanceFoundButNoConnection = "Es wurde eine laufende CATIA V5-Instanz gefunden, es konnte jedoch keine Verbindung zu CATIA V5 hergestellt werden.\r\nMöchten Sie versuchen, die CATIA V5-Schnittstelle erneut in Windows zu registrieren?";
            de.MessageConnectionToCatiaSuccessful = "Verbindung zu CATIA V5 erfolgreich hergestellt.";
            de.MessageConnectionToCatiaFailed = "Verbindung zu CATIA V5 ist fehlgeschlagen.";

            // The English block is assigned the same way under the tag "01"; it shares no values
            // with the German block, so a reworded or newly added key has to be set in both
            // blocks, or the other group keeps the property's initial value.
            en.GroupName = "01";
            en.AuxiliaryGeometry = "auxiliary-geometry";
            en.BoxFaceSelected = "Face selected";
            en.BoxGearDescription = "Gear";
            en.BoxShaftDescription = "Shaft";
            en.BoxNoFaceSelected = "...no face selected...";
            en.BoxNoFileSelected = "...no file selected...";
            en.BoxNoFileSelectedCalculation = "...no file selected...";
            en.BoxNoScaleFaceSelected = "...no scale face selected....";
            en.BoxNoShaftSelected = "...no shaft selected...";
            en.BoxNoShellSelected = "...no shell selected...";
            en.BoxScaleFaceSelected = "Scale Face selected";
            en.BoxShaftSelected = "Shaft selected";
            en.BoxShellSelected = "Shell selected";
            // The English captions carry the underscore on the same four keys as the German ones,
            // so both languages give each button the same caption form.
            en.ButtonCancel = "_Cancel";
            en.ButtonCreateGear = "_Create gear";
            en.ButtonCreateShaft = "_Create shaft";
            en.ButtonHelp = "_Help";
            en.ButtonLess = "Less...";
            en.ButtonMore = "More...";
            en.ButtonOk = "OK";
            en.CalculationData = "Calculation-data";
            en.CatiaStatusPleaseSelectAFace = "Please select a face";
            en.CatiaStatusPleaseSelectAShaft = "Please select a shaft";
            en.CatiaStatusPleaseSelectAShell = "Please select a shell";
            en.CheckAppendCalculation = "Append calculation-file";
            // Formatting with "Shaft" gives "Current selection in CATIA: Shaft"; keeping {0} in
            // both languages lets one format call serve either group.
            en.CurrentSelectionInCatiaPlaceholder = "Current selection in CATIA: {0}";
            en.DefaultFentaNiaCalculationFile = "FentaNia_calculation-file";
            en.DefaultFentaNiaManufacturingInformation = "FentaNia_ manufacturing-information";
            en.ErrorOccurredDuringTheGeometrySelection = "Error occurred during the geometry selection.";
            en.FileSelectSelectTargetForCalculation = "Select target for calculation-information";
            en.FileSelectSelectTargetForManufacturing = "Select target for manufacturing-information";
            en.GearCouldNotBeCreated = "Gear could not be created.";
            en.ShaftCouldNotBeCreated = "Shaft could not be created.";
            en.GroupGeometrySelection = "Geometry-selection";
            en.GroupInformation = "Information";
            en.GroupManufacturingAndCalculationData = "Manufacturing- and calculation-data ";
            en.GroupSettings = "Settings";
            en.HeaderError = "Error";
            en.HeaderGearCreatorShort = "Gear-Creator";
            en.HeaderShaftCreatorShort = "Shaft-Creator";
            en.HeaderInformation = "Information";
            en.HeaderPriritoGearCreator = "PRIRITO Gear-Creator";
            en.HeaderPriritoShaftCreator = "PRIRITO Shaft-Creator";
            en.HeaderWarning = "Warning";
            en.HelpFileCouldNotBeOpened = "The help could not be opened.";
            en.IfThisHappensAgainPleaseSendABugReport = "If this happens again, please send a bug report.";
            en.FentaNiaName = "FentaNia";
            en.LabelCalculationFile = "Calculation-file";
            en.LabelCreateGear = "Create gear";
            en.LabelDescription = "Description";
            en.LabelFace = "Face";
            // As in German, \r\n splits this label after the hyphen, giving "Manufacturing-" and
            // "information" on separate lines.
            en.LabelManufacturing = "Manufacturing-\r\ninformation";
            en.LabelScaleFace = "Scale Face";
            en.LabelShaft = "Shaft";
            en.LabelShaftGeometry = "Shaft-geometry";
            en.LabelShell = "Shell";
            en.ManufacturingData = "Manufacturing-data";
            en.MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation = "An axis had to be defined in the selected shaft using the feature ‘Axis’ in CATIA-sketcher  (See help-document for further information) ";
            en.MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser = "CATIA is not ready. Please retry as soon as CATIA is ready for user-interactions.";
            en.MessageCloseApplicationMessage = "Close Application?";
            en.MessageContinueOperation = "Continue operation?";
            en.MessageCreatingBooleanOperationFailed = "Creating boolean operation failed";
            en.MessageCreatingCircularPatternFailed = "Creating circular pattern failed";
            en.MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft = "Creating loft failed. Possible reason: the selected shell,face or scale face is not selected from the selected shaft.";
            en.MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft = "Creating rib failed. Possible reason: the selected shell or face is not selected from the selected shaft.";
            en.MessageCreationOfAuxiliary = "Creation of auxiliary-geometry failed ";
            en.MessageCreationOfBodyForToothSystemFailed = "Creation of body for tooth system failed";
            en.MessageCreationOfToothSystemFailed = "Creation of tooth system failed";
            en.MessageCreationOfToothSystemImpossible = "Creation of tooth system impossible";
            en.MessageDoYouReallyWantToCloseApplication = "Do you really want to close Application?";
            en.MessageFailedToCreateBody = "Failed to create body";
            en.MessageHeaderAdvice = "Advice";
            en.MessageHeaderError = "Error";
            en.MessageHeaderWarning = "Warning";
            en.MessageLineForToothSystemExtractionDirection = "Line for tooth system extraction direction";
            en.MessageLineOnFace = "Line on Face";
            en.MessageLineOnScaleFace = "Line on scale face";
            en.MessageLineOnShell = "Line on shell";
            en.MessageNoFaceSelected = "No face selected!";
            en.MessageNoFileForCalculation = "No file for calculation-information selected";
            en.MessageNoFileForManufacturing = "No file for manufacturing–information selected";
            en.MessageNoScaleFaceSelected = "No scale face selected!";
            en.MessageExportOfManufacturingDataFailed = "Export of the manufacturing data failed.";
            en.MessageExportOfCalculationFileFailed = "Export of the calculation file failed.";
            en.MessageNoShaftSelected = "No shaft selected!";
            en.MessageNoShellSelected = "No shell selected!";
            en.MessageOpeningSketcherFailed = "Opening sketcher failed";
            en.MessageOperationCompleted = "Operation completed";
            en.MessagePlaneForSketch = "Plane for sketch";
            en.MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward = "Please make sure, that the new CATIA-part is created correctly and click on OK afterward";
            en.MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded = "Please open first the document in which the gear is to be added.";
            en.MessagePleaseOpenTheShaftInANewWindowUsingThe = "Please open the shaft in a new window (using the ‘Open in new window’ function).";
            en.MessagePleaseStartCATIAV5First = "Please start CATIA V5 first";
            en.MessagePointOnFace = "Point on face";
            en.MessageRotationAxis = "Rotation-axis";
            en.MessageSelectedSurfaceIsNotSupported = "Selected surface is not supported";
            en.MessageSelectionCanceled = "Selection canceled ";
            en.MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter = "The selected shaft-diameter does not match to the needed gear-diameter";
            en.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth = "The selected shaft-secment is smaller than gear-width";
            // With the value 42 this becomes "Needed value to append gear: 42".
            en.NeededValueToAppendGearPlaceholder = "Needed value to append gear: {0}";
            en.RadioAppendAsFile = "append as file";
            en.RadioAppendAsPartDescription = "append as part-description";
            en.RadioAppendOnShaft = "Append on shaft";
            en.RadioNegativeBodyForBooleanOperation = "Negative-body for boolean operation";
            en.RadioNewPart = "New part";
            en.StatusMessageCreatingGear = "Creating gear";
            en.StatusMessagePleaseSelectFace = "Please select a face";
            en.StatusMessagePleaseSelectScaleFace = "Please select a scale face";
            en.StatusMessagePleaseSelectShaft = "Please select a shaft";
            en.StatusMessagePleaseSelectShell = "Please select a shell";
            en.StatusReady = "Ready...";
            en.TooltipAppendCalculationFileInCatia = "Append calculation-file in CATIA";
            en.TooltipAppendManufacturingInformationAsFile = "Append manufacturing-information as file";
            en.TooltipAppendManufacturingInformationInPartDescription = "Append manufacturing-information in part-description";
            // The English selection tooltips end in "(Press ESC to abort)", the same hint the
            // German ones give.
            en.TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort = "Select face from existing shaft in CATIA (Press ESC to abort)";
            en.TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort = "Select scale face from existing shaft in CATIA (Press ESC to abort)";
            en.TooltipBoxSelectShaftPressESCToAbort = "Select shaft (Press ESC to abort)";
            en.TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort = "Select shell from existing shaft in CATIA (Press ESC to abort)";
            en.TooltipButtonAbortDialog = "Abort dialog";
            en.TooltipButtonCreateGear = "Create gear";
            en.TooltipButtonCreateShaft = "Create shaft";
            en.TooltipButtonOpenHelp = "Open help-document";
            en.TooltipFileToSaveManufacturing = "File to save calculation-information";
            en.TooltipFileToSaveManufacturingInformation = "File to save manufacturing-information";
            en.TooltipOptionAppendToothSystemOnExistingShaft = "Append tooth system on existing shaft ";
            en.TooltipOptionCreateGearAsNegative = "Create gear as negative-body in a new part (for boolean operations)";
            en.TooltipOptionCreateGearInANewPart = "Create gear in a new part";
            en.WeAreSorryAnUnexpectedErrorOccurred = "We are sorry, an unexpected error occurred.";
            // The closing connection texts parallel the German ones, including the \r\n that puts
            // the re-registration question on its own line.
            en.MessageRetry = "Try again to connect?";
            en.MessageRunningCatiaInstanceFoundButNoConnection = "A running CATIA V5 instance was found, but no connection to CATIA V5 could be established.\r\nDo you want to try to register the CATIA V5 interface again in Windows?";
            en.MessageConnectionToCatiaSuccessful = "Connection to CATIA V5 successful.";
            en.MessageConnectionToCatiaFailed = "Connection to CATIA V5 failed.";
            // Both groups return together in one entity; nothing here reads a culture, a setting
            // or the factory, so choosing between "00" and "01" is left to the caller.
            return localizationEntity;
        }

        #endregion
    }
}
