/*
 * Diffs two fixed JSON documents in both output modes. Symbol mode marks changed keys with *,
 * added keys with + and removed keys with -. It recurses into objects and into arrays keyed by
 * index, and leaves out unchanged members such as same.
 */
using JsonCompare;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Gems.Cli.Tests
{
    public class JsonDifferentiatorTests
    {
        private static readonly JToken First = JToken.Parse("{\"x\":1,\"same\":[1,2],\"list\":[1,2],\"gone\":true,\"inner\":{\"a\":1}}");
        private static readonly JToken Second = JToken.Parse("{\"x\":2,\"same\":[1,2],\"list\":[1,3,4],\"new\":\"n\",\"inner\":{\"a\":1,\"b\":2}}");

        [Fact]
        public void SymbolModeMarksEachPropertyAndRecursesIntoObjectsAndArrays()
        {
            var diff = JsonDifferentiator.Differentiate(First, Second, OutputMode.Symbol, false);

            Assert.True(JToken.DeepEquals(JToken.Parse(
                "{\"*x\":2,\"*list\":{\"*1\":3,\"+2\":4},\"-gone\":true,\"*inner\":{\"+b\":2},\"+new\":\"n\"}"), diff));
        }

        [Fact]
        public void DetailedModeGroupsByChange()
        {
            var plain = JsonDifferentiator.Differentiate(First, Second, OutputMode.Detailed, false);
            Assert.Equal(2, (int)plain["Changed"]["x"]);
            // The list grows from two items to three, so index 2 appears under the nested Added
            // group of the changed list.
            Assert.Equal(4, (int)plain["Changed"]["list"]["Added"]["2"]);
            Assert.Equal("n", (string)plain["Added"]["new"]);
            Assert.True((bool)plain["Removed"]["gone"]);
        }
    }
}
