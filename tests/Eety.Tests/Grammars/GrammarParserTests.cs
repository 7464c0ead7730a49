using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Framework;
using Framework.Expressions;
using Inject.Models.Grammars;
using Xunit;

namespace Eety.Tests.Grammars
{
    public class GrammarParserTests
    {
        private sealed class Row : Dictionary<string, object>, IIndexable<object, string>
        {
            object IIndexable<object, string>.this[string index]
            {
                get { return TryGetValue(index, out var v) ? v : null; }
                set { this[index] = value; }
            }
        }

        private static object Evaluate<T>(string text, out IValuable valuable)
        {
            var row = new Row();
            valuable = new GrammarParser().Parse(new IndexerValue<T, string>(row, "x"), text);
            valuable.Evaluate();
            return row["x"];
        }

        [Fact]
        public void FormulaTextIsParsedAndEvaluatedIntoItsVariable()
        {
            IValuable valuable;
            Assert.Equal(7, Evaluate<int>("(1 + 2) * 3 - 4 / 2", out valuable));
            Assert.IsType<Formula<int>>(valuable);
            Assert.Equal(10, Evaluate<int>("2 * 3 >= 6 ? 10 : 20", out valuable));
            Assert.Equal(20, Evaluate<int>("7 % 4 != 3 ? 10 : 20", out valuable));
            Assert.Equal(true, Evaluate<bool>("false || true ? true : false", out valuable));
            Assert.Equal(10, Evaluate<int>("1 < 2 && 3 > 2 ? 10 : 20", out valuable));
            Assert.Equal(20, Evaluate<int>("1 > 2 || 3 < 2 ? 10 : 20", out valuable));
            Assert.Equal(42, Evaluate<int>("42", out valuable));
            Assert.IsType<Constant<int>>(valuable);
            Assert.Equal(42L, Evaluate<long>("42", out valuable));
            Assert.Equal(new DateTime(2020, 1, 2), Evaluate<DateTime>("#2020-01-02#", out valuable));
        }

        [Theory]
        [InlineData("1 +")]
        [InlineData("(1 + 2")]
        [InlineData("1 $ 2")]
        [InlineData("2 > 1 ? 3")]
        public void MalformedFormulaIsReportedByTheParser(string text)
        {
            var parser = new FormulaParser(new CommonTokenStream(new FormulaLexer(new ANTLRStringStream(text))));
            parser.expression();

            Assert.True(parser.HasError);
            Assert.NotEmpty(parser.ErrorMessage);
        }
    }
}
