/*
 * Holds the user-facing texts and a set of fixed names in one mutable object whose properties are
 * plain getters and setters over private backing fields. The constructor fills every property with
 * built-in English text and only then stores the application context. Load uses that context to
 * fetch a language object, picks one of its first two groups by index and copies most text
 * properties from that group, replacing the built-in values. The four object-typed properties
 * declared first and the Name properties are assigned only by the constructor, so their values
 * survive every Load. Any caller can overwrite single entries through the public setters, and a
 * later Load overwrites those entries again wherever Load assigns them.
 */
using BusinessLogic.Common.Application;
namespace BusinessLogic.Common.Globalization {
	
	/// <summary>
	/// Beyond the constructor defaults and Load, the class has no behaviour. Nothing here raises a
	/// change notification when a value is replaced. A consumer that copies a text before Load
	/// keeps the old wording until it reads the property again. Each instance carries its own copy
	/// of every text, so two instances can hold different languages at once.
	/// </summary>
	public class LanguageResources {
		/// <summary>
		/// Only Load reads this context, and no other member touches it. It is readonly and
		/// assigned at the end of the constructor, so it cannot change for the life of the
		/// instance. The constructor does not check it for null; a null context only shows up when
		/// Load dereferences it.
		/// </summary>
		private readonly IApplicationContext _appContext;

		// new resources, non-terminology-relevant
		private object _LabelNoStartParameterInfo;
		private object _GroupTools;
		private object _LabelCheckConnectionToCatia;
		private object _LabelCreateTestGearInCatia;

		// terminology-relevant resources
		private string _AuxiliaryGeometry;
		/// <summary>
		/// From here on, each text field starts with the constructor default and is overwritten on
		/// every Load call by the matching member of the chosen group. The value is copied as it
		/// is, so a null or empty member in the group becomes a null or empty text here.
		/// </summary>
		private string _BoxFaceSelected;
		private string _BoxGearDescription;
		private string _BoxShaftDescription;
		private string _BoxNoFaceSelected;
		private string _BoxNoFileSelected;
		private string _BoxNoFileSelectedCalculation;
		private string _BoxNoScaleFaceSelected;
		private string _BoxNoShaftSelected;
		private string _BoxNoShellSelected;
		private string _BoxScaleFaceSelected;
		private string _BoxShaftSelected;
		private string _BoxShellSelected;
		/// <summary>
		/// These are button captions. The defaults contain characters such as the ampersand in
		/// "&amp;Cancel", and those characters are stored and returned exactly as written. No
		/// property in this class trims, escapes or rewrites a value, and Load copies group values
		/// unchanged as well.
		/// </summary>
		private string _ButtonCancel;
		private string _ButtonCreateGear;
		private string _ButtonCreateShaft;
		private string _ButtonHelp;
		private string _ButtonLess;
		private string _ButtonMore;
		private string _ButtonOk;
		private string _CalculationData;
		/// <summary>
		/// The three CatiaStatus fields have the same default wording as the
		/// StatusMessagePleaseSelect fields for face, shaft and shell. They are still separate
		/// fields, each loaded from its own group member, so a group can word them differently.
		/// </summary>
		private string _CatiaStatusPleaseSelectAFace;
		private string _CatiaStatusPleaseSelectAShaft;
		private string _CatiaStatusPleaseSelectAShell;

		/// <summary>
		/// The blank line above does not mark a different section. CheckAppendCalculation and the
		/// fields after it are set by the constructor and replaced by Load in exactly the same way
		/// as the fields before it.
		/// </summary>
		private string _CheckAppendCalculation;
		/// <summary>
		/// The default text of this field, and of NeededValueToAppendGearPlaceholder, contains a
		/// composite-format item {0}. Load replaces the whole string, so after a Load the {0} slot
		/// is present only if the group's text also contains it.
		/// </summary>
		private string _CurrentSelectionInCatiaPlaceholder;
		private string _DefaultFentaNiaCalculationFile;
		private string _DefaultFentaNiaManufacturingInformation;
		private string _ErrorOccurredDuringTheGeometrySelection;
		private string _FileSelectSelectTargetForCalculation;
		private string _FileSelectSelectTargetForManufacturing;
		private string _GearCouldNotBeCreated;
		private string _ShaftCouldNotBeCreated;
		private string _GroupGeometrySelection;
		private string _GroupInformation;
		private string _GroupManufacturingAndCalculationData;
		private string _GroupSettings;
		/// <summary>
		/// HeaderError and HeaderWarning have the same defaults as MessageHeaderError and
		/// MessageHeaderWarning further down, and HeaderInformation has the same default as
		/// GroupInformation. Each of these fields is still filled from its own group member, so the
		/// texts can drift apart once a language is loaded.
		/// </summary>
		private string _HeaderError;
		private string _HeaderGearCreatorShort;
		private string _HeaderShaftCreatorShort;
		private string _HeaderInformation;
		private string _HeaderPriritoGearCreator;
		private string _HeaderPriritoShaftCreator;
		private string _HeaderWarning;
		private string _HelpFileCouldNotBeOpened;
		private string _IfThisHappensAgainPleaseSendABugReport;
		private string _FentaNiaName;
		private string _LabelCalculationFile;
		private string _LabelCreateGear;
		private string _LabelDescription;
		private string _LabelFace;
		private string _LabelManufacturing;
		private string _LabelScaleFace;
		private string _LabelShaft;
		private string _LabelShaftGeometry;
		private string _LabelShell;
		private string _ManufacturingData;
		/// <summary>
		/// Long names like this one repeat the default English wording. After Load, though, the
		/// stored text is whatever the group supplies, so the name may no longer match the text the
		/// property returns.
		/// </summary>
		private string _MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation;
		private string _MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser;
		private string _MessageCloseApplicationMessage;
		private string _MessageContinueOperation;
		private string _MessageCreatingBooleanOperationFailed;
		private string _MessageCreatingCircularPatternFailed;
		private string _MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft;
		private string _MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft;
		private string _MessageCreationOfAuxiliary;
		private string _MessageCreationOfBodyForToothSystemFailed;
		private string _MessageCreationOfToothSystemFailed;
		private string _MessageCreationOfToothSystemImpossible;
		private string _MessageDoYouReallyWantToCloseApplication;
		private string _MessageFailedToCreateBody;
		private string _MessageHeaderAdvice;
		private string _MessageHeaderError;
		private string _MessageHeaderWarning;
		private string _MessageLineForToothSystemExtractionDirection;
		private string _MessageLineOnFace;
		private string _MessageLineOnScaleFace;
		private string _MessageLineOnShell;
		private string _MessageNoFaceSelected;
		private string _MessageNoFileForCalculation;
		private string _MessageNoFileForManufacturing;
		private string _MessageNoScaleFaceSelected;
		private string _MessageNoShaftSelected;
		private string _MessageNoShellSelected;
		private string _MessageOpeningSketcherFailed;
		private string _MessageOperationCompleted;
		private string _MessagePlaneForSketch;
		private string _MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward;
		private string _MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded;
		private string _MessagePleaseOpenTheShaftInANewWindowUsingThe;
		private string _MessagePleaseStartCATIAV5First;
		private string _MessageRetry;
		private string _MessagePointOnFace;
		private string _MessageRotationAxis;
		private string _MessageSelectedSurfaceIsNotSupported;
		private string _MessageSelectionCanceled;
		private string _MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter;
		private string _MessageTheSelectedShaftSecmentIsSmallerThanGearWidth;
		/// <summary>
		/// Unlike the four object fields at the top, Load does overwrite these two object-typed
		/// fields. It assigns group.MessageExportOfCalculationFileFailed and
		/// group.MessageExportOfManufacturingDataFailed to them, so after a Load they hold whatever
		/// object the group returns. The constructor puts plain strings into them.
		/// </summary>
		private object _MessageExportOfCalculationFileFailed;
		private object _MessageExportOfManufacturingDataFailed;
		private string _NeededValueToAppendGearPlaceholder;
		private string _RadioAppendAsFile;
		private string _RadioAppendAsPartDescription;
		private string _RadioAppendOnShaft;
		private string _RadioNegativeBodyForBooleanOperation;
		private string _RadioNewPart;
		private string _StatusMessageCreatingGear;
		private string _StatusMessagePleaseSelectFace;
		private string _StatusMessagePleaseSelectScaleFace;
		private string _StatusMessagePleaseSelectShaft;
		private string _StatusMessagePleaseSelectShell;
		private string _StatusReady;
		private string _TooltipAppendCalculationFileInCatia;
		private string _TooltipAppendManufacturingInformationAsFile;
		private string _TooltipAppendManufacturingInformationInPartDescription;
		private string _TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort;
		private string _TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort;
		private string _TooltipBoxSelectShaftPressESCToAbort;
		private string _TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort;
		private string _TooltipButtonAbortDialog;
		private string _TooltipButtonCreateGear;
		private string _TooltipButtonCreateShaft;
		private string _TooltipButtonOpenHelp;
		private string _TooltipFileToSaveManufacturing;
		private string _TooltipFileToSaveManufacturingInformation;
		private string _TooltipOptionAppendToothSystemOnExistingShaft;
		private string _TooltipOptionCreateGearAsNegative;
		private string _TooltipOptionCreateGearInANewPart;
		private string _WeAreSorryAnUnexpectedErrorOccurred;
		/// <summary>
		/// The default for this field has two sentences separated by \r\n, so it breaks onto two
		/// lines wherever the text is shown with line breaks honoured. A replacement text from the
		/// group keeps or drops that break depending on its own content.
		/// </summary>
		private string _MessageRunningCatiaInstanceFoundButNoConnection;
        /// <summary>
        /// Load overwrites these two, unlike the object fields at the top.
        /// </summary>
        private string _MessageConnectionToCatiaSuccessful;
        private string _MessageConnectionToCatiaFailed;
		/// <summary>
		/// The Name fields are set in the constructor and nowhere else in this class. Load does not
		/// assign them, so they hold the same values for every language index. Only a direct call
		/// to one of their setters can change them.
		/// </summary>
		private string _NameAxis;
		private string _NameMyHybridShapePointCoord3;
		private string _NameMyHybridShapePointCoord4;
		private string _NameMyPointForHelix;
		private string _NameMyHybridShapeLinePocket;
		private string _NameMyHybridShapeLineScale;
		private string _NameMyHybridShapeLineStirn;
		private string _NameMyHybridShapePoint;
		private string _NameMyHybridShapeLineNormal;
		private string _NameMyHybridShapePlaneEquation;
		private string _NameMySlotDir;
		private string _NameMyToothPattern;



		/// <summary>
		/// Every property is assigned through its public setter before the context is stored. The
		/// instance is therefore fully populated and usable before Load is ever called. Calling
		/// Load is needed only to switch the terminology texts to a group from the language data.
		/// </summary>
		public LanguageResources(IApplicationContext appContext) {
			// The setter of this object-typed property receives a string here. Its getter later
			// returns that same reference typed as object, and callers convert it back as needed.
			LabelNoStartParameterInfo = "The application was run without correct startup parameters. Please start the interface via the corresponding functions from FentaNia.";
			GroupTools = "Tools";
			LabelCheckConnectionToCatia = "Check Connection to CATIA V5";
			LabelCreateTestGearInCatia = "Create Test Gear in CATIA V5";

			// Every assignment from here to the two connection messages has a counterpart in Load.
			// Callers see these values only until the first Load runs. After that, a fresh
			// instance is the only way to get the constructor wording back for these properties.
			AuxiliaryGeometry = "auxiliary-geometry";
			BoxFaceSelected = "Face selected";
			BoxGearDescription = "Gear";
			BoxShaftDescription = "Shaft";
			BoxNoFaceSelected = "...no face selected...";
			BoxNoFileSelected = "...no file selected...";
			// This default is the same text as BoxNoFileSelected. The two properties are
			// nonetheless loaded from separate group members, so they can differ after Load.
			BoxNoFileSelectedCalculation = "...no file selected...";
			BoxNoScaleFaceSelected = "...no scale face selected....";
			BoxNoShaftSelected = "...no shaft selected...";
			BoxNoShellSelected = "...no shell selected...";
			BoxScaleFaceSelected = "Scale Face selected";
			BoxShaftSelected = "Shaft selected";
			BoxShellSelected = "Shell selected";
			// The button defaults keep their ampersands as part of the stored string. Whatever
			// reads these captions receives the character verbatim.
			ButtonCancel = "&Cancel";
			ButtonCreateGear = "&Create gear";
			ButtonCreateShaft = "&Create shaft";
			ButtonHelp = "&Help";
			ButtonLess = "Less...";
			ButtonMore = "More...";
			ButtonOk = "OK";
			CalculationData = "Calculation-data";
			CatiaStatusPleaseSelectAFace = "Please select a face";
			CatiaStatusPleaseSelectAShaft = "Please select a shaft";
			CatiaStatusPleaseSelectAShell = "Please select a shell";
			CheckAppendCalculation = "Append calculation-file";
			// The {0} in this text is a composite-format item. Passing the text to string.Format
			// with one argument puts that argument where {0} stands, and the rest of the text
			// stays as written.
			CurrentSelectionInCatiaPlaceholder = "Current selection in CATIA: {0}";
			DefaultFentaNiaCalculationFile = "FentaNia_calculation-file";
			DefaultFentaNiaManufacturingInformation = "FentaNia_ manufacturing-information";
			ErrorOccurredDuringTheGeometrySelection = "Error occurred during the geometry selection.";
			FileSelectSelectTargetForCalculation = "Select target for calculation-information";
			FileSelectSelectTargetForManufacturing = "Select target for manufacturing-information";
			GearCouldNotBeCreated = "Gear could not be created.";
			ShaftCouldNotBeCreated = "Shaft could not be created.";
			GroupGeometrySelection = "Geometry-selection";
			GroupInformation = "Information";
			// This default ends in a space, which is stored and returned as it stands. Neither the
			// setter nor Load trims values, so trailing spaces also survive from group texts.
			GroupManufacturingAndCalculationData = "Manufacturing- and calculation-data ";
			GroupSettings = "Settings";
			HeaderError = "Error";
			HeaderGearCreatorShort = "Gear-Creator";
			HeaderShaftCreatorShort = "Shaft-Creator";
			HeaderInformation = "Information";
			HeaderPriritoGearCreator = "PRIRITO Gear-Creator";
			HeaderPriritoShaftCreator = "PRIRITO Shaft-Creator";
			HeaderWarning = "Warning";
			HelpFileCouldNotBeOpened = "The help could not be opened.";
			IfThisHappensAgainPleaseSendABugReport = "If this happens again, please send a bug report.";
			FentaNiaName = "FentaNia";
			LabelCalculationFile = "Calculation-file";
			LabelCreateGear = "Create gear";
			LabelDescription = "Description";
			LabelFace = "Face";
			// The embedded \r\n splits this label into "Manufacturing-" on the first line and
			// "information" on the second wherever line breaks are rendered.
			LabelManufacturing = "Manufacturing-\r\ninformation";
			LabelScaleFace = "Scale Face";
			LabelShaft = "Shaft";
			LabelShaftGeometry = "Shaft-geometry";
			LabelShell = "Shell";
			ManufacturingData = "Manufacturing-data";
			// The property name describes this default sentence, but the name is only an
			// identifier. Load replaces the sentence with the group's text without checking it
			// against the name.
			MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation = "An axis had to be defined in the selected shaft using the feature ‘Axis’ in CATIA-sketcher  (See help-document for further information) ";
			MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser = "CATIA is not ready. Please retry as soon as CATIA is ready for user-interactions.";
			MessageCloseApplicationMessage = "Close Application?";
			MessageContinueOperation = "Continue operation?";
			MessageCreatingBooleanOperationFailed = "Creating boolean operation failed";
			MessageCreatingCircularPatternFailed = "Creating circular pattern failed";
			MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft = "Creating loft failed. Possible reason: the selected shell,face or scale face is not selected from the selected shaft.";
			MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft = "Creating rib failed. Possible reason: the selected shell or face is not selected from the selected shaft.";
			MessageCreationOfAuxiliary = "Creation of auxiliary-geometry failed ";
			MessageCreationOfBodyForToothSystemFailed = "Creation of body for tooth system failed";
			MessageCreationOfToothSystemFailed = "Creation of tooth system failed";
			MessageCreationOfToothSystemImpossible = "Creation of tooth system impossible";
			MessageDoYouReallyWantToCloseApplication = "Do you really want to close Application?";
			MessageFailedToCreateBody = "Failed to create body";
			MessageHeaderAdvice = "Advice";
			// This default, "Error", is the same as HeaderError. In the same way,
			// MessageHeaderWarning below has the same default as HeaderWarning.
			MessageHeaderError = "Error";
			MessageHeaderWarning = "Warning";
			MessageLineForToothSystemExtractionDirection = "Line for tooth system extraction direction";
			MessageLineOnFace = "Line on Face";
			MessageLineOnScaleFace = "Line on scale face";
			MessageLineOnShell = "Line on shell";
			MessageNoFaceSelected = "No face selected!";
			MessageNoFileForCalculation = "No file for calculation-information selected";
			MessageNoFileForManufacturing = "No file for manufacturing–information selected";
			MessageNoScaleFaceSelected = "No scale face selected!";
			MessageNoShaftSelected = "No shaft selected!";
			MessageNoShellSelected = "No shell selected!";
			MessageOpeningSketcherFailed = "Opening sketcher failed";
			MessageOperationCompleted = "Operation completed";
			MessagePlaneForSketch = "Plane for sketch";
			MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward = "Please make sure, that the new CATIA-part is created correctly and click on OK afterward";
			MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded = "Please open first the document in which the gear is to be added.";
			MessagePleaseOpenTheShaftInANewWindowUsingThe = "Please open the shaft in a new window (using the ‘Open in new window’ function).";
			MessagePleaseStartCATIAV5First = "Please start CATIA V5 first.";
			// The default here is a question asking whether to connect again, even though the
			// property is named MessageRetry. The text is stored under this name as it stands.
			MessageRetry = "Try again to connect?";
			MessagePointOnFace = "Point on face";
			MessageRotationAxis = "Rotation-axis";
			MessageSelectedSurfaceIsNotSupported = "Selected surface is not supported";
			MessageSelectionCanceled = "Selection canceled ";
			MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter = "The selected shaft-diameter does not match to the needed gear-diameter";
			MessageTheSelectedShaftSecmentIsSmallerThanGearWidth = "The selected shaft-secment is smaller than gear-width";
			// This object-typed property receives a string from the constructor. It is later
			// overwritten by Load, unlike the four object properties assigned at the start of the
			// constructor.
			MessageExportOfCalculationFileFailed = "Export of the calculation file failed.";
			MessageExportOfManufacturingDataFailed = "Export of the manufacturing data failed.";
			// This default also holds a composite-format item. For example, string.Format on this
			// text with the argument 42 yields "Needed value to append gear: 42".
			NeededValueToAppendGearPlaceholder = "Needed value to append gear: {0}";
			RadioAppendAsFile = "append as file";
			RadioAppendAsPartDescription = "append as part-description";
			RadioAppendOnShaft = "Append on shaft";
			RadioNegativeBodyForBooleanOperation = "Negative-body for boolean operation";
			RadioNewPart = "New part";
			StatusMessageCreatingGear = "Creating gear";
			// The face, shaft and shell prompts in this block have the same defaults as the
			// CatiaStatus properties assigned above. Load fills both sets independently.
			StatusMessagePleaseSelectFace = "Please select a face";
			StatusMessagePleaseSelectScaleFace = "Please select a scale face";
			StatusMessagePleaseSelectShaft = "Please select a shaft";
			StatusMessagePleaseSelectShell = "Please select a shell";
			StatusReady = "Ready...";
			TooltipAppendCalculationFileInCatia = "Append calculation-file in CATIA";
			TooltipAppendManufacturingInformationAsFile = "Append manufacturing-information as file";
			TooltipAppendManufacturingInformationInPartDescription = "Append manufacturing-information in part-description";
			TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort = "Select face from existing shaft in CATIA (Press ESC to abort)";
			TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort = "Select scale face from existing shaft in CATIA (Press ESC to abort)";
			TooltipBoxSelectShaftPressESCToAbort = "Select shaft (Press ESC to abort)";
			TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort = "Select shell from existing shaft in CATIA (Press ESC to abort)";
			TooltipButtonAbortDialog = "Abort dialog";
			TooltipButtonCreateGear = "Create gear";
			TooltipButtonCreateShaft = "Create shaft";
			TooltipButtonOpenHelp = "Open help-document";
			TooltipFileToSaveManufacturing = "File to save manufacturing-information";
			// This default is the same text as TooltipFileToSaveManufacturing on the line before.
			// Each property still takes its own group member in Load.
			TooltipFileToSaveManufacturingInformation = "File to save manufacturing-information";
			TooltipOptionAppendToothSystemOnExistingShaft = "Append tooth system on existing shaft ";
			TooltipOptionCreateGearAsNegative = "Create gear as negative-body in a new part (for boolean operations)";
			TooltipOptionCreateGearInANewPart = "Create gear in a new part";
			WeAreSorryAnUnexpectedErrorOccurred = "We are sorry, an unexpected error occurred.";
			// The \r\n puts the question on its own line, after the sentence that states what was
			// found.
			MessageRunningCatiaInstanceFoundButNoConnection = "A running CATIA V5 instance was found, but no connection to CATIA V5 could be established.\r\nDo you want to try to register the CATIA V5 interface again in Windows?";
            // These two connection messages are the last texts that Load also replaces. Everything
            // assigned after them keeps its constructor value.
            MessageConnectionToCatiaSuccessful = "Connection to CATIA V5 successful.";
            MessageConnectionToCatiaFailed = "Connection to CATIA V5 failed.";

			// The values from here on are fixed names rather than display texts. No code in this
			// class localises them, so they stay the same for every language index passed to Load.
			NameAxis = "RotationAxis";
			NameMyHybridShapePointCoord3 = "Point1";
			NameMyHybridShapePointCoord4 = "Point2";
			NameMyPointForHelix = "PointSlotStart";
			NameMyHybridShapeLinePocket = "ShapeLine";
			NameMyHybridShapeLineScale = "ScaleLine";
			NameMyHybridShapeLineStirn = "FrontLine";
			NameMyHybridShapePoint = "Center";
			NameMyHybridShapeLineNormal = "LineNormal";
			NameMyHybridShapePlaneEquation = "Plane";
			NameMySlotDir = "SlotDirection";
			NameMyToothPattern = "ToothPattern";
			// The context is stored last; no assignment above reads it, so this order changes
			// nothing for the defaults. Load depends on this field being set, which construction
			// guarantees before Load can be called.
			_appContext = appContext;
		}

		/// <summary>
		/// Each call fetches the language data afresh through the context and overwrites every
		/// terminology property in the same order as the constructor. Calling Load with 0 and then
		/// with 1 switches texts each time, because the values come from the groups rather than
		/// from earlier state. Assignments run one after another, so an exception partway through
		/// leaves the earlier properties already replaced and the later ones unchanged.
		/// </summary>
		public void Load(int languageIndex) {
			// The language object is fetched through the context chain on every call; this class
			// neither caches it nor keeps the group after Load returns. A null link anywhere in
			// that chain throws before any property is changed.
			var language = _appContext.ApplicationServices.DaoFactory.LanguageDao.GetLanguage();
			// Only 0 selects Groups[0]. Any other value, for example 1, 2 or -1, selects
			// Groups[1]. A nonzero index therefore needs the language data to contain a second
			// group, and an index above 1 never reaches a third group.
			var group = languageIndex == 0 ? language.Groups[0] : language.Groups[1];

			// This is the first read of the chosen group. If group is null, this line throws
			// before any property has been overwritten, so the instance keeps all of its earlier
			// texts.
			AuxiliaryGeometry = group.AuxiliaryGeometry;
			BoxFaceSelected = group.BoxFaceSelected;
			BoxGearDescription = group.BoxGearDescription;
			BoxShaftDescription = group.BoxShaftDescription;
			BoxNoFaceSelected = group.BoxNoFaceSelected;
			BoxNoFileSelected = group.BoxNoFileSelected;
			BoxNoFileSelectedCalculation = group.BoxNoFileSelectedCalculation;
			BoxNoScaleFaceSelected = group.BoxNoScaleFaceSelected;
			BoxNoShaftSelected = group.BoxNoShaftSelected;
			BoxNoShellSelected = group.BoxNoShellSelected;
			BoxScaleFaceSelected = group.BoxScaleFaceSelected;
			BoxShaftSelected = group.BoxShaftSelected;
			BoxShellSelected = group.BoxShellSelected;
			ButtonCancel = group.ButtonCancel;
			ButtonCreateGear = group.ButtonCreateGear;
			ButtonCreateShaft = group.ButtonCreateShaft;
			ButtonHelp = group.ButtonHelp;
			ButtonLess = group.ButtonLess;
			ButtonMore = group.ButtonMore;
			ButtonOk = group.ButtonOk;
			CalculationData = group.CalculationData;
			CatiaStatusPleaseSelectAFace = group.CatiaStatusPleaseSelectAFace;
			CatiaStatusPleaseSelectAShaft = group.CatiaStatusPleaseSelectAShaft;
			CatiaStatusPleaseSelectAShell = group.CatiaStatusPleaseSelectAShell;

			// This assignment and the ones after it continue the same copy; the blank line above
			// does not begin a separate step.
			CheckAppendCalculation = group.CheckAppendCalculation;
			// The group's text replaces the placeholder whole. A format call on the result later
			// works as intended only if the group text brings its own {0} item.
			CurrentSelectionInCatiaPlaceholder = group.CurrentSelectionInCatiaPlaceholder;
			DefaultFentaNiaCalculationFile = group.DefaultFentaNiaCalculationFile;
			DefaultFentaNiaManufacturingInformation = group.DefaultFentaNiaManufacturingInformation;
			ErrorOccurredDuringTheGeometrySelection = group.ErrorOccurredDuringTheGeometrySelection;
			FileSelectSelectTargetForCalculation = group.FileSelectSelectTargetForCalculation;
			FileSelectSelectTargetForManufacturing = group.FileSelectSelectTargetForManufacturing;
			GearCouldNotBeCreated = group.GearCouldNotBeCreated;
			ShaftCouldNotBeCreated = group.ShaftCouldNotBeCreated;
			GroupGeometrySelection = group.GroupGeometrySelection;
			GroupInformation = group.GroupInformation;
			GroupManufacturingAndCalculationData = group.GroupManufacturingAndCalculationData;
			GroupSettings = group.GroupSettings;
			HeaderError = group.HeaderError;
			HeaderGearCreatorShort = group.HeaderGearCreatorShort;
			HeaderShaftCreatorShort = group.HeaderShaftCreatorShort;
			HeaderInformation = group.HeaderInformation;
			HeaderPriritoGearCreator = group.HeaderPriritoGearCreator;
			HeaderPriritoShaftCreator = group.HeaderPriritoShaftCreator;
			HeaderWarning = group.HeaderWarning;
			HelpFileCouldNotBeOpened = group.HelpFileCouldNotBeOpened;
			IfThisHappensAgainPleaseSendABugReport = group.IfThisHappensAgainPleaseSendABugReport;
			FentaNiaName = group.FentaNiaName;
			LabelCalculationFile = group.LabelCalculationFile;
			LabelCreateGear = group.LabelCreateGear;
			LabelDescription = group.LabelDescription;
			LabelFace = group.LabelFace;
			LabelManufacturing = group.LabelManufacturing;
			LabelScaleFace = group.LabelScaleFace;
			LabelShaft = group.LabelShaft;
			LabelShaftGeometry = group.LabelShaftGeometry;
			LabelShell = group.LabelShell;
			ManufacturingData = group.ManufacturingData;
			// Long-named properties are copied exactly like short ones, each from the group member
			// with the same name.
			MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation = group.MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation;
			MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser = group.MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser;
			MessageCloseApplicationMessage = group.MessageCloseApplicationMessage;
			MessageContinueOperation = group.MessageContinueOperation;
			MessageCreatingBooleanOperationFailed = group.MessageCreatingBooleanOperationFailed;
			MessageCreatingCircularPatternFailed = group.MessageCreatingCircularPatternFailed;
			MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft = group.MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft;
			MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft = group.MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft;
			MessageCreationOfAuxiliary = group.MessageCreationOfAuxiliary;
			MessageCreationOfBodyForToothSystemFailed = group.MessageCreationOfBodyForToothSystemFailed;
			MessageCreationOfToothSystemFailed = group.MessageCreationOfToothSystemFailed;
			MessageCreationOfToothSystemImpossible = group.MessageCreationOfToothSystemImpossible;
			MessageDoYouReallyWantToCloseApplication = group.MessageDoYouReallyWantToCloseApplication;
			MessageFailedToCreateBody = group.MessageFailedToCreateBody;
			MessageHeaderAdvice = group.MessageHeaderAdvice;
			MessageHeaderError = group.MessageHeaderError;
			MessageHeaderWarning = group.MessageHeaderWarning;
			MessageLineForToothSystemExtractionDirection = group.MessageLineForToothSystemExtractionDirection;
			MessageLineOnFace = group.MessageLineOnFace;
			MessageLineOnScaleFace = group.MessageLineOnScaleFace;
			MessageLineOnShell = group.MessageLineOnShell;
			MessageNoFaceSelected = group.MessageNoFaceSelected;
			MessageNoFileForCalculation = group.MessageNoFileForCalculation;
			MessageNoFileForManufacturing = group.MessageNoFileForManufacturing;
			MessageNoScaleFaceSelected = group.MessageNoScaleFaceSelected;
			MessageNoShaftSelected = group.MessageNoShaftSelected;
			MessageNoShellSelected = group.MessageNoShellSelected;
			MessageOpeningSketcherFailed = group.MessageOpeningSketcherFailed;
			MessageOperationCompleted = group.MessageOperationCompleted;
			MessagePlaneForSketch = group.MessagePlaneForSketch;
			MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward = group.MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward;
			MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded = group.MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded;
			MessagePleaseOpenTheShaftInANewWindowUsingThe = group.MessagePleaseOpenTheShaftInANewWindowUsingThe;     
			MessagePleaseStartCATIAV5First = group.MessagePleaseStartCATIAV5First;
			MessageRetry = group.MessageRetry;
			MessagePointOnFace = group.MessagePointOnFace;
			MessageRotationAxis = group.MessageRotationAxis;
			MessageSelectedSurfaceIsNotSupported = group.MessageSelectedSurfaceIsNotSupported;
			MessageSelectionCanceled = group.MessageSelectionCanceled;
			MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter = group.MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter;
			MessageTheSelectedShaftSecmentIsSmallerThanGearWidth = group.MessageTheSelectedShaftSecmentIsSmallerThanGearWidth;
			// This and the next line are the only object-typed properties that Load assigns. The
			// group members are stored as objects, so a caller reading them gets whatever type the
			// group returns.
			MessageExportOfCalculationFileFailed = group.MessageExportOfCalculationFileFailed;
			MessageExportOfManufacturingDataFailed = group.MessageExportOfManufacturingDataFailed;
			NeededValueToAppendGearPlaceholder = group.NeededValueToAppendGearPlaceholder;
			RadioAppendAsFile = group.RadioAppendAsFile;
			RadioAppendAsPartDescription = group.RadioAppendAsPartDescription;
			RadioAppendOnShaft = group.RadioAppendOnShaft;
			RadioNegativeBodyForBooleanOperation = group.RadioNegativeBodyForBooleanOperation;
			RadioNewPart = group.RadioNewPart;
			StatusMessageCreatingGear = group.StatusMessageCreatingGear;
			StatusMessagePleaseSelectFace = group.StatusMessagePleaseSelectFace;
			StatusMessagePleaseSelectScaleFace = group.StatusMessagePleaseSelectScaleFace;
			StatusMessagePleaseSelectShaft = group.StatusMessagePleaseSelectShaft;
			StatusMessagePleaseSelectShell = group.StatusMessagePleaseSelectShell;
			StatusReady = group.StatusReady;
			TooltipAppendCalculationFileInCatia = group.TooltipAppendCalculationFileInCatia;
			TooltipAppendManufacturingInformationAsFile = group.TooltipAppendManufacturingInformationAsFile;
			TooltipAppendManufacturingInformationInPartDescription = group.TooltipAppendManufacturingInformationInPartDescription;
			TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort = group.TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort;
			TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort = group.TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort;
			TooltipBoxSelectShaftPressESCToAbort = group.TooltipBoxSelectShaftPressESCToAbort;
			TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort = group.TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort;
			TooltipButtonAbortDialog = group.TooltipButtonAbortDialog;
			TooltipButtonCreateGear = group.TooltipButtonCreateGear;
			TooltipButtonCreateShaft = group.TooltipButtonCreateShaft;
			TooltipButtonOpenHelp = group.TooltipButtonOpenHelp;
			TooltipFileToSaveManufacturing = group.TooltipFileToSaveManufacturing;
			TooltipFileToSaveManufacturingInformation = group.TooltipFileToSaveManufacturingInformation;
			TooltipOptionAppendToothSystemOnExistingShaft = group.TooltipOptionAppendToothSystemOnExistingShaft;
			TooltipOptionCreateGearAsNegative = group.TooltipOptionCreateGearAsNegative;
			TooltipOptionCreateGearInANewPart = group.TooltipOptionCreateGearInANewPart;
			WeAreSorryAnUnexpectedErrorOccurred = group.WeAreSorryAnUnexpectedErrorOccurred;
			MessageRunningCatiaInstanceFoundButNoConnection = group.MessageRunningCatiaInstanceFoundButNoConnection;
            MessageConnectionToCatiaSuccessful = group.MessageConnectionToCatiaSuccessful;
            // Load ends here. It has not touched LabelNoStartParameterInfo, GroupTools,
            // LabelCheckConnectionToCatia, LabelCreateTestGearInCatia or any Name property, so
            // those keep their constructor values or any value set through their setters.
            MessageConnectionToCatiaFailed = group.MessageConnectionToCatiaFailed;
		}

		/// <summary>
		/// This is the first of the four object-typed properties. The getter returns the stored
		/// reference without conversion, so callers that need a string must convert it themselves.
		/// </summary>
		public object LabelNoStartParameterInfo {
			get { return _LabelNoStartParameterInfo; }
			set { _LabelNoStartParameterInfo = value; }
		}

		public object GroupTools {
			get { return _GroupTools; }
			set { _GroupTools = value; }
		}

		public object LabelCheckConnectionToCatia {
			get { return _LabelCheckConnectionToCatia; }
			set { _LabelCheckConnectionToCatia = value; }
		}

		public object LabelCreateTestGearInCatia {
			get { return _LabelCreateTestGearInCatia; }
			set { _LabelCreateTestGearInCatia = value; }
		}

		/// <summary>
		/// All string properties from here on work the same way: the getter returns the backing
		/// field and the setter stores the value without validation. That includes null, which
		/// later readers then receive.
		/// </summary>
		public string AuxiliaryGeometry {
			get { return _AuxiliaryGeometry; }
			set { _AuxiliaryGeometry = value; }
		}

		public string BoxFaceSelected {
			get { return _BoxFaceSelected; }
			set { _BoxFaceSelected = value; }
		}

		public string BoxGearDescription {
			get { return _BoxGearDescription; }
			set { _BoxGearDescription = value; }
		}

		public string BoxShaftDescription {
			get { return _BoxShaftDescription; }
			set { _BoxShaftDescription = value; }
		}

		public string BoxNoFaceSelected {
			get { return _BoxNoFaceSelected; }
			set { _BoxNoFaceSelected = value; }
		}

		public string BoxNoFileSelected {
			get { return _BoxNoFileSelected; }
			set { _BoxNoFileSelected = value; }
		}

		public string BoxNoFileSelectedCalculation {
			get { return _BoxNoFileSelectedCalculation; }
			set { _BoxNoFileSelectedCalculation = value; }
		}

		public string BoxNoScaleFaceSelected {
			get { return _BoxNoScaleFaceSelected; }
			set { _BoxNoScaleFaceSelected = value; }
		}

		public string BoxNoShaftSelected {
			get { return _BoxNoShaftSelected; }
			set { _BoxNoShaftSelected = value; }
		}

		public string BoxNoShellSelected {
			get { return _BoxNoShellSelected; }
			set { _BoxNoShellSelected = value; }
		}

		public string BoxScaleFaceSelected {
			get { return _BoxScaleFaceSelected; }
			set { _BoxScaleFaceSelected = value; }
		}

		public string BoxShaftSelected {
			get { return _BoxShaftSelected; }
			set { _BoxShaftSelected = value; }
		}

		public string BoxShellSelected {
			get { return _BoxShellSelected; }
			set { _BoxShellSelected = value; }
		}

		/// <summary>
		/// The setter accepts any replacement caption, and a later Load overwrites it again with
		/// the group's ButtonCancel text.
		/// </summary>
		public string ButtonCancel {
			get { return _ButtonCancel; }
			set { _ButtonCancel = value; }
		}

		public string ButtonCreateGear {
			get { return _ButtonCreateGear; }
			set { _ButtonCreateGear = value; }
		}

		public string ButtonCreateShaft {
			get { return _ButtonCreateShaft; }
			set { _ButtonCreateShaft = value; }
		}

		public string ButtonHelp {
			get { return _ButtonHelp; }
			set { _ButtonHelp = value; }
		}

		public string ButtonLess {
			get { return _ButtonLess; }
			set { _ButtonLess = value; }
		}

		public string ButtonMore {
			get { return _ButtonMore; }
			set { _ButtonMore = value; }
		}

		public string ButtonOk {
			get { return _ButtonOk; }
			set { _ButtonOk = value; }
		}

		public string CalculationData {
			get { return _CalculationData; }
			set { _CalculationData = value; }
		}

		public string CatiaStatusPleaseSelectAFace {
			get { return _CatiaStatusPleaseSelectAFace; }
			set { _CatiaStatusPleaseSelectAFace = value; }
		}

		public string CatiaStatusPleaseSelectAShaft {
			get { return _CatiaStatusPleaseSelectAShaft; }
			set { _CatiaStatusPleaseSelectAShaft = value; }
		}

		public string CatiaStatusPleaseSelectAShell {
			get { return _CatiaStatusPleaseSelectAShell; }
			set { _CatiaStatusPleaseSelectAShell = value; }
		}

		public string CheckAppendCalculation {
			get { return _CheckAppendCalculation; }
			set { _CheckAppendCalculation = value; }
		}

		/// <summary>
		/// The returned text is either the constructor default with its {0} item or the group text
		/// copied by Load. The property itself does no formatting.
		/// </summary>
		public string CurrentSelectionInCatiaPlaceholder {
			get { return _CurrentSelectionInCatiaPlaceholder; }
			set { _CurrentSelectionInCatiaPlaceholder = value; }
		}

		public string DefaultFentaNiaCalculationFile {
			get { return _DefaultFentaNiaCalculationFile; }
			set { _DefaultFentaNiaCalculationFile = value; }
		}

		public string DefaultFentaNiaManufacturingInformation {
			get { return _DefaultFentaNiaManufacturingInformation; }
			set { _DefaultFentaNiaManufacturingInformation = value; }
		}

		public string ErrorOccurredDuringTheGeometrySelection {
			get { return _ErrorOccurredDuringTheGeometrySelection; }
			set { _ErrorOccurredDuringTheGeometrySelection = value; }
		}

		public string FileSelectSelectTargetForCalculation {
			get { return _FileSelectSelectTargetForCalculation; }
			set { _FileSelectSelectTargetForCalculation = value; }
		}

		public string FileSelectSelectTargetForManufacturing {
			get { return _FileSelectSelectTargetForManufacturing; }
			set { _FileSelectSelectTargetForManufacturing = value; }
		}

		public string GearCouldNotBeCreated {
			get { return _GearCouldNotBeCreated; }
			set { _GearCouldNotBeCreated = value; }
		}

		public string ShaftCouldNotBeCreated {
			get { return _ShaftCouldNotBeCreated; }
			set { _ShaftCouldNotBeCreated = value; }
		}

		public string GroupGeometrySelection {
			get { return _GroupGeometrySelection; }
			set { _GroupGeometrySelection = value; }
		}

		public string GroupInformation {
			get { return _GroupInformation; }
			set { _GroupInformation = value; }
		}

		public string GroupManufacturingAndCalculationData {
			get { return _GroupManufacturingAndCalculationData; }
			set { _GroupManufacturingAndCalculationData = value; }
		}

		public string GroupSettings {
			get { return _GroupSettings; }
			set { _GroupSettings = value; }
		}

		/// <summary>
		/// This is separate from MessageHeaderError, although both default to "Error". Changing one
		/// through its setter leaves the other as it was.
		/// </summary>
		public string HeaderError {
			get { return _HeaderError; }
			set { _HeaderError = value; }
		}

		public string HeaderGearCreatorShort {
			get { return _HeaderGearCreatorShort; }
			set { _HeaderGearCreatorShort = value; }
		}

		public string HeaderShaftCreatorShort {
			get { return _HeaderShaftCreatorShort; }
			set { _HeaderShaftCreatorShort = value; }
		}

		public string HeaderInformation {
			get { return _HeaderInformation; }
			set { _HeaderInformation = value; }
		}

		public string HeaderPriritoGearCreator {
			get { return _HeaderPriritoGearCreator; }
			set { _HeaderPriritoGearCreator = value; }
		}

		public string HeaderPriritoShaftCreator {
			get { return _HeaderPriritoShaftCreator; }
			set { _HeaderPriritoShaftCreator = value; }
		}

		public string HeaderWarning {
			get { return _HeaderWarning; }
			set { _HeaderWarning = value; }
		}

		public string HelpFileCouldNotBeOpened {
			get { return _HelpFileCouldNotBeOpened; }
			set { _HelpFileCouldNotBeOpened = value; }
		}

		public string IfThisHappensAgainPleaseSendABugReport {
			get { return _IfThisHappensAgainPleaseSendABugReport; }
			set { _IfThisHappensAgainPleaseSendABugReport = value; }
		}

		public string FentaNiaName {
			get { return _FentaNiaName; }
			set { _FentaNiaName = value; }
		}

		public string LabelCalculationFile {
			get { return _LabelCalculationFile; }
			set { _LabelCalculationFile = value; }
		}

		public string LabelCreateGear {
			get { return _LabelCreateGear; }
			set { _LabelCreateGear = value; }
		}

		public string LabelDescription {
			get { return _LabelDescription; }
			set { _LabelDescription = value; }
		}

		public string LabelFace {
			get { return _LabelFace; }
			set { _LabelFace = value; }
		}

		/// <summary>
		/// This can return text containing \r\n, as the constructor default does. Callers that need
		/// a single line must handle the break themselves.
		/// </summary>
		public string LabelManufacturing {
			get { return _LabelManufacturing; }
			set { _LabelManufacturing = value; }
		}

		public string LabelScaleFace {
			get { return _LabelScaleFace; }
			set { _LabelScaleFace = value; }
		}

		public string LabelShaft {
			get { return _LabelShaft; }
			set { _LabelShaft = value; }
		}

		public string LabelShaftGeometry {
			get { return _LabelShaftGeometry; }
			set { _LabelShaftGeometry = value; }
		}

		public string LabelShell {
			get { return _LabelShell; }
			set { _LabelShell = value; }
		}

		public string ManufacturingData {
			get { return _ManufacturingData; }
			set { _ManufacturingData = value; }
		}

		public string MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation {
			get {
				return _MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation;
			}
			set { _MessageAnAxisHadToBeDefinedInTheSelectedShaftUsingTheFeatureAxisInCATIAsketcherSeeHelpDocumentForFurtherInformation = value; }
		}

		public string MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser {
			get { return _MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser; }
			set { _MessageCATIAIsNotReadyPleaseRetryAsSoonAsCATIAIsReadyForUser = value; }
		}

		public string MessageCloseApplicationMessage {
			get { return _MessageCloseApplicationMessage; }
			set { _MessageCloseApplicationMessage = value; }
		}

		public string MessageContinueOperation {
			get { return _MessageContinueOperation; }
			set { _MessageContinueOperation = value; }
		}

		public string MessageCreatingBooleanOperationFailed {
			get { return _MessageCreatingBooleanOperationFailed; }
			set { _MessageCreatingBooleanOperationFailed = value; }
		}

		public string MessageCreatingCircularPatternFailed {
			get { return _MessageCreatingCircularPatternFailed; }
			set { _MessageCreatingCircularPatternFailed = value; }
		}

		public string MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft {
			get {
				return _MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft;
			}
			set { _MessageCreatingLoftFailedPossibleReasonTheSelectedShellFaceOrScaleFaceIsNotSelectedFromTheSelectedShaft = value; }
		}

		public string MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft {
			get {
				return _MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft;
			}
			set { _MessageCreatingRibFailedPossibleReasonTheSelectedShellOrFaceIsNotSelectedFromTheSelectedShaft = value; }
		}

		public string MessageCreationOfAuxiliary {
			get { return _MessageCreationOfAuxiliary; }
			set { _MessageCreationOfAuxiliary = value; }
		}

		public string MessageCreationOfBodyForToothSystemFailed {
			get { return _MessageCreationOfBodyForToothSystemFailed; }
			set { _MessageCreationOfBodyForToothSystemFailed = value; }
		}

		public string MessageCreationOfToothSystemFailed {
			get { return _MessageCreationOfToothSystemFailed; }
			set { _MessageCreationOfToothSystemFailed = value; }
		}

		public string MessageCreationOfToothSystemImpossible {
			get { return _MessageCreationOfToothSystemImpossible; }
			set { _MessageCreationOfToothSystemImpossible = value; }
		}

		public string MessageDoYouReallyWantToCloseApplication {
			get { return _MessageDoYouReallyWantToCloseApplication; }
			set { _MessageDoYouReallyWantToCloseApplication = value; }
		}

		public string MessageFailedToCreateBody {
			get { return _MessageFailedToCreateBody; }
			set { _MessageFailedToCreateBody = value; }
		}

		public string MessageHeaderAdvice {
			get { return _MessageHeaderAdvice; }
			set { _MessageHeaderAdvice = value; }
		}

		public string MessageHeaderError {
			get { return _MessageHeaderError; }
			set { _MessageHeaderError = value; }
		}

		public string MessageHeaderWarning {
			get { return _MessageHeaderWarning; }
			set { _MessageHeaderWarning = value; }
		}

		public string MessageLineForToothSystemExtractionDirection {
			get { return _MessageLineForToothSystemExtractionDirection; }
			set { _MessageLineForToothSystemExtractionDirection = value; }
		}

		public string MessageLineOnFace {
			get { return _MessageLineOnFace; }
			set { _MessageLineOnFace = value; }
		}

		public string MessageLineOnScaleFace {
			get { return _MessageLineOnScaleFace; }
			set { _MessageLineOnScaleFace = value; }
		}

		public string MessageLineOnShell {
			get { return _MessageLineOnShell; }
			set { _MessageLineOnShell = value; }
		}

		public string MessageNoFaceSelected {
			get { return _MessageNoFaceSelected; }
			set { _MessageNoFaceSelected = value; }
		}

		public string MessageNoFileForCalculation {
			get { return _MessageNoFileForCalculation; }
			set { _MessageNoFileForCalculation = value; }
		}

		public string MessageNoFileForManufacturing {
			get { return _MessageNoFileForManufacturing; }
			set { _MessageNoFileForManufacturing = value; }
		}

		public string MessageNoScaleFaceSelected {
			get { return _MessageNoScaleFaceSelected; }
			set { _MessageNoScaleFaceSelected = value; }
		}

		public string MessageNoShaftSelected {
			get { return _MessageNoShaftSelected; }
			set { _MessageNoShaftSelected = value; }
		}

		public string MessageNoShellSelected {
			get { return _MessageNoShellSelected; }
			set { _MessageNoShellSelected = value; }
		}

		public string MessageOpeningSketcherFailed {
			get { return _MessageOpeningSketcherFailed; }
			set { _MessageOpeningSketcherFailed = value; }
		}

		public string MessageOperationCompleted {
			get { return _MessageOperationCompleted; }
			set { _MessageOperationCompleted = value; }
		}

		public string MessagePlaneForSketch {
			get { return _MessagePlaneForSketch; }
			set { _MessagePlaneForSketch = value; }
		}

		public string MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward {
			get {
				return _MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward;
			}
			set { _MessagePleaseMakeSureThatTheNewCatiaPartIsCreatedCorrectlyAndClickOnOKAfterward = value; }
		}

		public string MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded {
			get { return _MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded; }
			set { _MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded = value; }
		}

		public string MessagePleaseOpenTheShaftInANewWindowUsingThe {
			get { return _MessagePleaseOpenTheShaftInANewWindowUsingThe; }
			set { _MessagePleaseOpenTheShaftInANewWindowUsingThe = value; }
		}

		public string MessagePleaseStartCATIAV5First {
			get { return _MessagePleaseStartCATIAV5First; }
			set { _MessagePleaseStartCATIAV5First = value; }
		}

		/// <summary>
		/// This returns the connection question stored under this name, not a retry count or a
		/// flag.
		/// </summary>
		public string MessageRetry {
			get { return _MessageRetry; }
			set { _MessageRetry = value; }
		}

		public string MessagePointOnFace {
			get { return _MessagePointOnFace; }
			set { _MessagePointOnFace = value; }
		}

		public string MessageRotationAxis {
			get { return _MessageRotationAxis; }
			set { _MessageRotationAxis = value; }
		}

		public string MessageSelectedSurfaceIsNotSupported {
			get { return _MessageSelectedSurfaceIsNotSupported; }
			set { _MessageSelectedSurfaceIsNotSupported = value; }
		}

		public string MessageSelectionCanceled {
			get { return _MessageSelectionCanceled; }
			set { _MessageSelectionCanceled = value; }
		}

		public string MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter {
			get { return _MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter; }
			set { _MessageTheSelectedShaftDiameterDoesNotMatchToTheNeededGearDiameter = value; }
		}

		public string MessageTheSelectedShaftSecmentIsSmallerThanGearWidth {
			get { return _MessageTheSelectedShaftSecmentIsSmallerThanGearWidth; }
			set { _MessageTheSelectedShaftSecmentIsSmallerThanGearWidth = value; }
		}

		/// <summary>
		/// Values here come either from the constructor as strings or from Load as whatever the
		/// group member holds. Both arrive through this setter typed as object.
		/// </summary>
		public object MessageExportOfCalculationFileFailed {
			get { return _MessageExportOfCalculationFileFailed; }
			set { _MessageExportOfCalculationFileFailed = value; }
		}

		public object MessageExportOfManufacturingDataFailed {
			get { return _MessageExportOfManufacturingDataFailed; }
			set { _MessageExportOfManufacturingDataFailed = value; }
		}

		public string NeededValueToAppendGearPlaceholder {
			get { return _NeededValueToAppendGearPlaceholder; }
			set { _NeededValueToAppendGearPlaceholder = value; }
		}

		public string RadioAppendAsFile {
			get { return _RadioAppendAsFile; }
			set { _RadioAppendAsFile = value; }
		}

		public string RadioAppendAsPartDescription {
			get { return _RadioAppendAsPartDescription; }
			set { _RadioAppendAsPartDescription = value; }
		}

		public string RadioAppendOnShaft {
			get { return _RadioAppendOnShaft; }
			set { _RadioAppendOnShaft = value; }
		}

		public string RadioNegativeBodyForBooleanOperation {
			get { return _RadioNegativeBodyForBooleanOperation; }
			set { _RadioNegativeBodyForBooleanOperation = value; }
		}

		public string RadioNewPart {
			get { return _RadioNewPart; }
			set { _RadioNewPart = value; }
		}

		public string StatusMessageCreatingGear {
			get { return _StatusMessageCreatingGear; }
			set { _StatusMessageCreatingGear = value; }
		}

		public string StatusMessagePleaseSelectFace {
			get { return _StatusMessagePleaseSelectFace; }
			set { _StatusMessagePleaseSelectFace = value; }
		}

		public string StatusMessagePleaseSelectScaleFace {
			get { return _StatusMessagePleaseSelectScaleFace; }
			set { _StatusMessagePleaseSelectScaleFace = value; }
		}

		public string StatusMessagePleaseSelectShaft {
			get { return _StatusMessagePleaseSelectShaft; }
			set { _StatusMessagePleaseSelectShaft = value; }
		}

		public string StatusMessagePleaseSelectShell {
			get { return _StatusMessagePleaseSelectShell; }
			set { _StatusMessagePleaseSelectShell = value; }
		}

		/// <summary>
		/// The constructor default is "Ready...", and Load replaces it like the other status texts.
		/// </summary>
		public string StatusReady {
			get { return _StatusReady; }
			set { _StatusReady = value; }
		}

		public string TooltipAppendCalculationFileInCatia {
			get { return _TooltipAppendCalculationFileInCatia; }
			set { _TooltipAppendCalculationFileInCatia = value; }
		}

		public string TooltipAppendManufacturingInformationAsFile {
			get { return _TooltipAppendManufacturingInformationAsFile; }
			set { _TooltipAppendManufacturingInformationAsFile = value; }
		}

		public string TooltipAppendManufacturingInformationInPartDescription {
			get { return _TooltipAppendManufacturingInformationInPartDescription; }
			set { _TooltipAppendManufacturingInformationInPartDescription = value; }
		}

		public string TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort {
			get { return _TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort; }
			set { _TooltipBoxSelectFaceFromExistingShaftInCATIAPressESCToAbort = value; }
		}

		public string TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort {
			get { return _TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort; }
			set { _TooltipBoxSelectScaleFaceFromExistingShaftInCATIAPressESCToAbort = value; }
		}

		public string TooltipBoxSelectShaftPressESCToAbort {
			get { return _TooltipBoxSelectShaftPressESCToAbort; }
			set { _TooltipBoxSelectShaftPressESCToAbort = value; }
		}

		public string TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort {
			get { return _TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort; }
			set { _TooltipBoxSelectShellFromExistingShaftInCATIAPressESCToAbort = value; }
		}

		public string TooltipButtonAbortDialog {
			get { return _TooltipButtonAbortDialog; }
			set { _TooltipButtonAbortDialog = value; }
		}

		public string TooltipButtonCreateGear {
			get { return _TooltipButtonCreateGear; }
			set { _TooltipButtonCreateGear = value; }
		}

		public string TooltipButtonCreateShaft {
			get { return _TooltipButtonCreateShaft; }
			set { _TooltipButtonCreateShaft = value; }
		}

		public string TooltipButtonOpenHelp {
			get { return _TooltipButtonOpenHelp; }
			set { _TooltipButtonOpenHelp = value; }
		}

		public string TooltipFileToSaveManufacturing {
			get { return _TooltipFileToSaveManufacturing; }
			set { _TooltipFileToSaveManufacturing = value; }
		}

		/// <summary>
		/// Each of these two tooltip properties keeps its own backing field, so setting this one
		/// leaves TooltipFileToSaveManufacturing unchanged.
		/// </summary>
		public string TooltipFileToSaveManufacturingInformation {
			get { return _TooltipFileToSaveManufacturingInformation; }
			set { _TooltipFileToSaveManufacturingInformation = value; }
		}

		public string TooltipOptionAppendToothSystemOnExistingShaft {
			get { return _TooltipOptionAppendToothSystemOnExistingShaft; }
			set { _TooltipOptionAppendToothSystemOnExistingShaft = value; }
		}

		public string TooltipOptionCreateGearAsNegative {
			get { return _TooltipOptionCreateGearAsNegative; }
			set { _TooltipOptionCreateGearAsNegative = value; }
		}

		public string TooltipOptionCreateGearInANewPart {
			get { return _TooltipOptionCreateGearInANewPart; }
			set { _TooltipOptionCreateGearInANewPart = value; }
		}

		public string WeAreSorryAnUnexpectedErrorOccurred {
			get { return _WeAreSorryAnUnexpectedErrorOccurred; }
			set { _WeAreSorryAnUnexpectedErrorOccurred = value; }
		}

		public string MessageRunningCatiaInstanceFoundButNoConnection {
			get { return _MessageRunningCatiaInstanceFoundButNoConnection; }
			set { _MessageRunningCatiaInstanceFoundButNoConnection = value; }
		}

		/// <summary>
		/// This is replaced by Load, unlike the object-typed properties at the top of the class.
		/// </summary>
		public string MessageConnectionToCatiaSuccessful {
			get { return _MessageConnectionToCatiaSuccessful; }
			set { _MessageConnectionToCatiaSuccessful = value; }
		}

		public string MessageConnectionToCatiaFailed {
			get { return _MessageConnectionToCatiaFailed; }
			set { _MessageConnectionToCatiaFailed = value; }
		}

		/// <summary>
		/// The Name properties can be changed after construction only through these setters,
		/// because Load never assigns them.
		/// </summary>
		public string NameAxis {
			get { return _NameAxis; }
			set { _NameAxis = value; }
		}

		/// <summary>
		/// This starts as "Point1", and NameMyHybridShapePointCoord4 below starts as "Point2". Both
		/// keep those values across every Load call.
		/// </summary>
		public string NameMyHybridShapePointCoord3 {
			get { return _NameMyHybridShapePointCoord3; }
			set { _NameMyHybridShapePointCoord3 = value; }
		}

		public string NameMyHybridShapePointCoord4 {
			get { return _NameMyHybridShapePointCoord4; }
			set { _NameMyHybridShapePointCoord4 = value; }
		}
		
		/// <summary>
		/// The default here is "PointSlotStart". It is set once by the constructor and kept for the
		/// life of the instance unless this setter is called.
		/// </summary>
		public string NameMyPointForHelix {
			get { return _NameMyPointForHelix; }
			set { _NameMyPointForHelix = value; }
		}

		public string NameMyHybridShapeLinePocket {
			get { return _NameMyHybridShapeLinePocket; }
			set { _NameMyHybridShapeLinePocket = value; }
		}

		public string NameMyHybridShapeLineScale {
			get { return _NameMyHybridShapeLineScale; }
			set { _NameMyHybridShapeLineScale = value; }
		}

		public string NameMyHybridShapeLineStirn {
			get { return _NameMyHybridShapeLineStirn; }
			set { _NameMyHybridShapeLineStirn = value; }
		}

		public string NameMyHybridShapePoint {
			get { return _NameMyHybridShapePoint; }
			set { _NameMyHybridShapePoint = value; }
		}

		public string NameMyHybridShapeLineNormal {
			get { return _NameMyHybridShapeLineNormal; }
			set { _NameMyHybridShapeLineNormal = value; }
		}

		public string NameMyHybridShapePlaneEquation {
			get { return _NameMyHybridShapePlaneEquation; }
			set { _NameMyHybridShapePlaneEquation = value; }
		}

		public string NameMySlotDir {
			get { return _NameMySlotDir; }
			set { _NameMySlotDir = value; }
		}

		/// <summary>
		/// This is the last Name property. Like the others in this group, its value is set by the
		/// constructor and is independent of the language index passed to Load.
		/// </summary>
		public string NameMyToothPattern {
			get { return _NameMyToothPattern; }
			set { _NameMyToothPattern = value; }
		}
	}
}
