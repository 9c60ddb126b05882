/*
 * Turns an exception and its inner exceptions into one report text. GetFullExceptionText collects
 * the chain innermost first and writes all messages. It then writes a Stack Trace section with
 * each message and trace. For SqlException and DBConcurrencyException it adds database details
 * from the two private helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace Components.SystemExt
{
	public sealed class ExceptionTextBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ExceptionTextBuilder()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetFullExceptionText(Exception ex)
		{
			StringBuilder stringBuilder = new StringBuilder();
			List<Exception> list = new List<Exception>();
			// ex must not be null. Inserting at the front reverses the chain so the root cause
			// comes first. The loop stops after 100 exceptions, leaving out any deeper ones.
			Exception innerException = ex;
			int depth = 0;
			do
			{
				list.Insert(0, innerException);
				if (innerException.InnerException == null)
				{
					break;
				}
				innerException = innerException.InnerException;
				depth = checked(depth + 1);
			}
			while (depth <= 99);
			foreach (Exception current in list)
			{
				stringBuilder.AppendLine(current.Message);
				stringBuilder.AppendLine("");
			}
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine("");
			stringBuilder.AppendLine("Stack Trace");
			foreach (Exception current in list)
			{
				stringBuilder.AppendLine(current.Message);
				// An exception that was never thrown has no stack trace, so only a blank line is
				// appended.
				stringBuilder.AppendLine(current.StackTrace);
				stringBuilder.AppendLine("");
				if (current is SqlException)
				{
					stringBuilder.AppendLine(ExceptionTextBuilder.GetErrorSqlException((SqlException)current));
				}
				if (current is DBConcurrencyException)
				{
					stringBuilder.AppendLine(ExceptionTextBuilder.GetErrorDbConcurrencyException((DBConcurrencyException)current));
				}
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine("");
				stringBuilder.AppendLine("");
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetErrorSqlException(SqlException item)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Details of SqlClient.SqlException");
			stringBuilder.AppendLine(item.Message);
			stringBuilder.AppendLine("Error Number:" + Conversions.ToString(item.Number));
			stringBuilder.AppendLine("Server:" + item.Server);
			stringBuilder.AppendLine("Line:" + Conversions.ToString(item.LineNumber));
			// Each SqlError in the collection is written with its own number, server and line
			// after the exception's summary. The try/finally disposes the enumerator as foreach
			// would.
			IEnumerator enumerator = item.Errors.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					SqlError sqlError = (SqlError)enumerator.Current;
					stringBuilder.AppendLine(sqlError.Message);
					stringBuilder.AppendLine("Error Number:" + Conversions.ToString(sqlError.Number));
					stringBuilder.AppendLine("Server:" + sqlError.Server);
					stringBuilder.AppendLine("Line:" + Conversions.ToString(sqlError.LineNumber));
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetErrorDbConcurrencyException(DBConcurrencyException item)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("Details of DBConcurrencyException");
			// RowError is written only when the failed row is known and has errors; RowCount is
			// always reported.
			if (item.Row != null && item.Row.HasErrors)
			{
				stringBuilder.AppendLine(item.Row.RowError);
			}
			stringBuilder.AppendLine("RowCount: " + Conversions.ToString(item.RowCount));
			return stringBuilder.ToString();
		}
	}
}
