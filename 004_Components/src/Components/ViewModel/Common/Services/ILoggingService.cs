/*
 * Declares the logging contract: writing entries from text or exceptions, adding status and system
 * text, and exposing unexpected-error flags and a list of errors.
 */
using System;
using System.Collections.Generic;

namespace Components.ViewModel.Common.Services
{
	public interface ILoggingService
	{
		bool HasUnexpectedErrorOccurred { get; }
		IList<Exception> UnexpectedErrors { get; }

		void AddApplicationStatusText(string message);
		void AddSystemInformationText(string message);

		void WriteLogEntry(string text);
		void WriteLogEntry(Exception ex);
		string CreateLoggingTextWithStatusMessages(string exText);

		bool HasUnexpectedNotCaughtErrorOccurred { get; set; }
	}
}
