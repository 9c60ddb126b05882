/*
 * Ranks user warnings as error, warning or information, each tagged with a Description attribute
 * holding its text.
 */
using System.ComponentModel;

namespace Components.ViewModel.Messages
{
	public enum WarnUserMessageType
	{
		[Description("MessageType: ErrorMessage")]
		ErrorMessage,
		[Description("MessageType: WarningMessage")]
		WarningMessage,
		[Description("MessageType: InformationMessage")]
		InformationMessage
	}
}
