/*
 * Static text helpers for transliterating umlauts, splitting words at capitals, joining sequences,
 * making names safe for files, formatting and parsing numbers by culture (with an optional "="
 * formula prefix), finding unique numbered names and spelling text out. The methods keep no state
 * and do not depend on each other. GetNumberedName hands its work to TextNumberedNaming. The
 * spelling methods look up one word per character in SpellingAlphabet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Components.MathExt;

namespace Components.SystemExt
{
    public sealed class TextConverter
    {
        /// <summary>
        /// The private constructor stops the class from being instantiated, since every member is
        /// static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        TextConverter()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReplaceUmlauts(string text)
        {
            // A null text gives an empty builder, so null input returns an empty string; "Müßig"
            // becomes "Muessig".
            StringBuilder value = new StringBuilder(text);

            value.Replace("Ä", "Ae");
            value.Replace("Ö", "Oe");
            value.Replace("Ü", "Ue");
            value.Replace("ä", "ae");
            value.Replace("ö", "oe");
            value.Replace("ü", "ue");
            value.Replace("ß", "ss");

            return value.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string InsertSpaceBeforeUppercase(string text)
        {
            // http://www.regular-expressions.info/dotnet.html
            string regExForUpperCaseCharacters = @"[A-Z]";
            // Only ASCII A-Z matches, so umlauts get no space, and a leading capital gets one too:
            // "HelloWorld" becomes " Hello World".
            return Regex.Replace(text, regExForUpperCaseCharacters, " $0");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ItemsToList(IEnumerable list, string delimiter)
        {
            string result;
            StringBuilder stringBuilder = new StringBuilder();
            // The flag puts the delimiter only between items, so [1, 2, 3] with ", " gives "1, 2,
            // 3"; a null list gives an empty string.
            bool firstItem = true;

            try
            {
                if (list != null)
                {
                    foreach (object current in list)
                    {
                        if (firstItem)
                        {
                            stringBuilder.Append(current);
                            firstItem = false;
                        }
                        else
                        {
                            stringBuilder.Append(delimiter).Append(current);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while enumerating is recorded and then cleared in the Visual
                // Basic error state, and a fixed message replaces the partial list.
                ProjectData.SetProjectError(ex);
                result = "Error generating the list of values.";
                ProjectData.ClearProjectError();
                return result;
            }

            result = stringBuilder.ToString();

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CommaSeparate<T, TU>(IEnumerable<T> source, Func<T, TU> func)
        {
            {
                // Each projected value is turned into text with ToString and joined by a plain
                // comma with no space, so [1, 2] with x => x * 10 gives "10,20".
                return string.Join(",", source.Select((s) => func(s).ToString()).ToArray());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveInvalidFileNameChars(string text, bool allowSpace)
        {
            StringBuilder result = new StringBuilder(text);
            // The set depends on the running platform; on Windows it contains ':', so "a:b c" with
            // allowSpace false gives "ab_c".
            char[] invalidChars = Path.GetInvalidFileNameChars();

            for (int index = 0; index < invalidChars.Length; index++)
            {
                char item = invalidChars[index];
                result.Replace(Conversions.ToString(item), "");
            }

            if (!allowSpace)
                result.Replace(" ", "_");

            return result.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertValueToString(object value, string format)
        {
            string result;

            // The checks run in order: null gives "", and a non-blank format takes priority over
            // every type rule. Int and decimal are grouped with no decimals, so 1234567 gives
            // "1,234,567" in en-US. Double and float get two decimals, so 3.14159 gives "3.14".
            // Any other type, long included, uses ToString.
            if (value == null)
            {
                result = "";
            }
            else if (!string.IsNullOrWhiteSpace(format))
            {
                result = string.Format(CultureInfo.CurrentCulture, format, value);
            }
            else if (value is int || value is decimal)
            {
                result = string.Format(CultureInfo.CurrentCulture, "{0:#,0}", value);
            }
            else if (value is double || value is float)
            {
                result = string.Format(CultureInfo.CurrentCulture, "{0:#0.00}", value);
            }
            else
            {
                result = value.ToString();
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertStringToDouble(string value)
        {
            double result;
            Type tType = typeof(double);

            // When the culture's currency decimal separator is ".", commas are turned into periods
            // so "1,5" parses as 1.5; "1,000" then also reads as 1.0.
            if (Operators.CompareString(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator, ".", false) == 0)
            {
                // Special solution to support usage of "," and "."
                value = value.Replace(",", ".");
            }

            // A null value throws here or in the Replace above; a leading "=" marks a formula.
            if (value.ToString().StartsWith("=", StringComparison.CurrentCulture))
            {
                // evaluate mathematical string like  "=20*(5+7)"
                try
                {
                    // Every "=" and group separator is removed before the term is checked and
                    // evaluated, so in de-DE "=1.000*2" is passed on as "1000*2".
                    string mathString = value.ToString().Replace("=", "").Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, "");

                    if (ExpressionCalculatorCodeDom.IsValidTerm(mathString))
                    {
                        value = ExpressionCalculatorCodeDom.ExecuteTerm(mathString);
                    }
                }
                catch (ArgumentException ex)
                {
                    // An ArgumentException from the evaluation is discarded, and the parse below
                    // gets the text as it was before.
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            if (tType == typeof(int) || tType == typeof(decimal))
            {
                if (!double.TryParse(value.ToString().Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator, ""), out var tOut))
                {
                    result = 0.0;
                }
                else
                {
                    result = Convert.ToInt32(tOut);
                }
            }
            else if (tType == typeof(double) || tType == typeof(float))
            {
                // Parses with the current culture; text that is not a number yields 0.0.
                if (!double.TryParse(value, out var tOut2))
                {
                    result = 0.0;
                }
                else
                {
                    result = tOut2;
                }
            }
            else
            {
                result = 0.0;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNumberedName(string defaultName, IEnumerable<string> existingNames, bool fillNumberGaps = false)
        {
            string result;

            try
            {
                // A null existingNames makes ToList throw, and the handler below then returns
                // defaultName unchanged.
                TextNumberedNaming textNumberedNaming = new TextNumberedNaming(defaultName, existingNames.ToList());
                result = textNumberedNaming.GetNumberedName(fillNumberGaps);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                result = defaultName;
                ProjectData.ClearProjectError();
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Truncate(string value, int maxLength)
        {
            string result;

            if (string.IsNullOrEmpty(value))
            {
                result = value;
            }
            else
            {
                // Null or empty input is returned as is. "Hello" with 3 gives "Hel", and a
                // negative maxLength makes Substring throw ArgumentOutOfRangeException.
                result = (value.Length <= maxLength) ? value : value.Substring(0, maxLength);
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpellingAlphabetNato(string input)
        {
            StringBuilder natoLetters = new StringBuilder();

            foreach (char value in input.ToCharArray())
            {
                // Each word is followed by a space, so the result ends in a space and empty input
                // gives "".
                natoLetters.Append(SpellingAlphabet.GetNatoWord(value));
                natoLetters.Append(" ");
            }

            return natoLetters.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSpellingAlphabetGerman(string input)
        {
            StringBuilder germanWords = new StringBuilder();

            foreach (char value in input.ToCharArray())
            {
                // Same pattern as the NATO version, using the German word list.
                germanWords.Append(SpellingAlphabet.GetGermanWord(value));
                germanWords.Append(" ");
            }

            return germanWords.ToString();
        }
    }
}
