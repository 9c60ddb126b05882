/*
 * Checks that a term calling anything besides Math is rejected by IsValidTerm, and that
 * ExecuteTerm throws ArgumentException for it.
 */
using System;
using Components.MathExt;
using Xunit;

namespace Components.Tests
{
    public class ExpressionTermTests
    {
        [Fact]
        public void ATermWithOtherCallsThanMathIsRefusedBeforeItIsCompiled()
        {
            Assert.False(ExpressionCalculatorCodeDom.IsValidTerm("Environment.ProcessorCount * 2"));
            Assert.Throws<ArgumentException>(() => ExpressionCalculatorCodeDom.ExecuteTerm("Environment.ProcessorCount * 2"));
        }
    }
}
