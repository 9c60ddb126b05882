/*
 * Turns an exception and its chain of inner exceptions into one multi-line text for a log.
 * GetFullExceptionText first collects the chain with the innermost exception first. It then writes
 * all the messages, followed by a "Stack Trace" section that gives each message and stack trace.
 * When an exception in the chain is a SqlException or a DBConcurrencyException, one of the two
 * private helpers appends extra details after its trace. The private constructor leaves only the
 * static members usable.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Common.Logging
{
    public sealed class ExceptionStringBuilder
    {
        private ExceptionStringBuilder() { }

        public static string GetFullExceptionText(Exception ex)
        {
            StringBuilder output = new StringBuilder();
            // ex must not be null, because the loop reads current.InnerException without a check.
            List<Exception> list = new List<Exception>();
            {
                Exception current = ex;
                int depth = 0;
                // The chain is capped at 100 exceptions: depth reaches 100 after the 100th insert
                // and the loop stops, so any deeper inner exceptions are left out.
                do
                {
                    // Inserting at index 0 reverses the chain. For an exception A with inner B,
                    // whose inner is C, the list ends as [C, B, A], so the root cause is printed
                    // first.
                    list.Insert(0, current);
                    if (current.InnerException == null)
                        break;
                    current = current.InnerException;
                    depth += 1;
                }
                while (depth <= 99);
            }
            foreach (Exception item in list)
            {
                output.AppendLine(item.Message);
                output.AppendLine("");
            }
            output.AppendLine("");
            output.AppendLine("");
            output.AppendLine("");
            output.AppendLine("Stack Trace");
            // This second pass repeats each message so that its stack trace and any database
            // details can be read as one block.
            foreach (Exception item in list)
            {
                output.AppendLine(item.Message);
                output.AppendLine(item.StackTrace);
                output.AppendLine("");
                if (item is SqlException)
                    output.AppendLine(GetErrorSqlException((SqlException)item));
                if (item is System.Data.DBConcurrencyException)
                    output.AppendLine(GetErrorDbConcurrencyException((System.Data.DBConcurrencyException)item));
                output.AppendLine("");
                output.AppendLine("");
                output.AppendLine("");
            }
            return output.ToString();
        }

        private static string GetErrorSqlException(SqlException item)
        {
            StringBuilder output = new StringBuilder();
            output.AppendLine("Details of SqlClient.SqlException");
            output.AppendLine(item.Message);
            // The exception-level number, server and line are written first, then the same fields
            // for every SqlError in Errors, because one SqlException can carry several server
            // errors.
            output.AppendLine("Error Number:" + Conversions.ToString(item.Number));
            output.AppendLine("Server:" + item.Server);
            output.AppendLine("Line:" + Conversions.ToString(item.LineNumber));
            foreach (SqlError sqlError in item.Errors)
            {
                output.AppendLine(sqlError.Message);
                output.AppendLine("Error Number:" + Conversions.ToString(sqlError.Number));
                output.AppendLine("Server:" + sqlError.Server);
                output.AppendLine("Line:" + Conversions.ToString(sqlError.LineNumber));
            }
            return output.ToString();
        }

        private static string GetErrorDbConcurrencyException(System.Data.DBConcurrencyException item)
        {
            StringBuilder output = new StringBuilder();
            output.AppendLine("Details of DBConcurrencyException");
            // RowError is written only when a row is attached and flagged with errors. RowCount is
            // always written.
            if ((item.Row != null) && (item.Row.HasErrors == true))
                output.AppendLine(item.Row.RowError);
            output.AppendLine("RowCount: " + Conversions.ToString(item.RowCount));
            return output.ToString();
        }
    }
}
