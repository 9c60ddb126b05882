/*
 * Evaluates arithmetic terms given as text by compiling them as Visual Basic code in memory and
 * calling the result. Both public entry points share one lazily created provider and parameter
 * set. Each normalises the term with PrepareTerm, rejects anything other than numbers, operators
 * and System.Math members with IsArithmeticTerm, and then compiles a small class around it.
 * IsValidTerm only compiles, while ExecuteTerm also runs the code and returns its value as text.
 * Dispose releases the provider, and the next call creates a fresh one.
 */
using System;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Components.MathExt
{
	public sealed class ExpressionCalculatorCodeDom
	{
		private static CodeDomProvider _provider;

		private static CompilerParameters _compilerParameters;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ExpressionCalculatorCodeDom()
		{
		}

		/// <summary>
		/// Order matters: commas become decimal points before semicolons become argument commas, so
		/// "Max(1,5; 2)" turns into "Max(1.5,2)". Swapping the two steps would turn every argument
		/// separator into a decimal point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string PrepareTerm(string term)
		{
			term = term.Replace(" ", "");
			term = term.Replace(",", ".");
			term = term.Replace(";", ",");
			term = term.Replace("\"", "");
			term = term.Replace("\r\n", "");
			return term;
		}

		// The term is compiled and run as code: only numbers, operators, brackets, argument commas and
		// the members of System.Math may stand in it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsArithmeticTerm(string term)
		{
			// Words that start right after a digit or dot, such as the e in 1e5, are skipped.
			// Every other word must name a public static member of System.Math, matched without
			// regard to case as Visual Basic does.
			foreach (Match word in Regex.Matches(term, @"(?<![0-9.])[A-Za-z_]\w*"))
			{
				if (typeof(Math).GetMember(word.Value, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).Length == 0)
				{
					return false;
				}
			}
			return Regex.IsMatch(term, @"^[\w.,+\-*/\\^()]*$");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsValidTerm(string term)
		{
			if (ExpressionCalculatorCodeDom._provider == null)
			{
				ExpressionCalculatorCodeDom._provider = new VBCodeProvider();
				ExpressionCalculatorCodeDom._compilerParameters = new CompilerParameters();
			}
			term = ExpressionCalculatorCodeDom.PrepareTerm(term);
			if (!ExpressionCalculatorCodeDom.IsArithmeticTerm(term))
			{
				return false;
			}
			bool result;
			// Imports System.Math lets terms call Sqrt or Max unqualified. The term becomes the
			// return expression of Calc, so any syntax error in it shows up as a compiler error
			// and the method returns false.
			string source = "Imports System.Math" + Environment.NewLine + "Public Class Calculate" + Environment.NewLine + "Public Shared Function Calc() As String" + Environment.NewLine + "Return " + term + Environment.NewLine + "End Function" + Environment.NewLine + "End Class";
			ExpressionCalculatorCodeDom._compilerParameters.GenerateExecutable = false;
			ExpressionCalculatorCodeDom._compilerParameters.GenerateInMemory = true;
			if (ExpressionCalculatorCodeDom._provider.CompileAssemblyFromSource(ExpressionCalculatorCodeDom._compilerParameters, new string[]
			{
				source
			}).Errors.Count == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ExecuteTerm(string term)
		{
			if (ExpressionCalculatorCodeDom._provider == null)
			{
				ExpressionCalculatorCodeDom._provider = new VBCodeProvider();
				ExpressionCalculatorCodeDom._compilerParameters = new CompilerParameters();
			}
			term = ExpressionCalculatorCodeDom.PrepareTerm(term);
			if (!ExpressionCalculatorCodeDom.IsArithmeticTerm(term))
			{
				throw new ArgumentException("Expression could not be calculated " + term);
			}
			string result;
			string source = "Imports System.Math" + Environment.NewLine + "Public Class Calculate" + Environment.NewLine + "Public Shared Function Calc() As String" + Environment.NewLine + "Return " + term + Environment.NewLine + "End Function" + Environment.NewLine + "End Class";
			ExpressionCalculatorCodeDom._compilerParameters.GenerateExecutable = false;
			ExpressionCalculatorCodeDom._compilerParameters.GenerateInMemory = true;
			CompilerResults compilerResults = ExpressionCalculatorCodeDom._provider.CompileAssemblyFromSource(ExpressionCalculatorCodeDom._compilerParameters, new string[]
			{
				source
			});
			if (compilerResults.Errors.Count == 0)
			{
				// Each call compiles a new in-memory assembly, and the value is fetched by late
				// binding on a new Calculate instance; for example "2^3" returns "8".
				result = Conversions.ToString(NewLateBinding.LateGet(compilerResults.CompiledAssembly.CreateInstance("Calculate"), null, "Calc", new object[0], null, null, null));
			}
			else
			{
				throw new ArgumentException("Expression could not be calculated " + term);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Dispose()
		{
			if (ExpressionCalculatorCodeDom._provider != null)
			{
				ExpressionCalculatorCodeDom._provider.Dispose();
			}
			ExpressionCalculatorCodeDom._provider = null;
			ExpressionCalculatorCodeDom._compilerParameters = null;
		}
	}
}
