/*
 * Grades validation results as information, warning or critical, each with matching Description
 * text.
 */
using System.ComponentModel;

namespace DataAccess.Entity.Common.Messages
{
	public enum ValidationSeverityEnum
	{
		[Description("Information")]
		Information,
		[Description("Warning")]
		Warning,
		[Description("Critical")]
		Critical,
	}
}
