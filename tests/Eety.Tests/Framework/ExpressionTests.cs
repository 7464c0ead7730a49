using System;
using System.Collections.Generic;
using Framework;
using Framework.Expressions;
using Xunit;

namespace Eety.Tests.Framework
{
    public class ExpressionTests
    {
        private sealed class Row : Dictionary<string, object>, IIndexable<object, string>
        {
            object IIndexable<object, string>.this[string index]
            {
                get { return TryGetValue(index, out var v) ? v : null; }
                set { this[index] = value; }
            }
        }

        [Fact]
        public void FormulaWritesTheExpressionValueIntoItsVariable()
        {
            var row = new Row { ["a"] = 6, ["b"] = 7 };
            var a = new IndexerValue<int, string>(row, "a");
            var b = new IndexerValue<int, string>(row, "b");
            var product = new BinaryExpression<int, int, int>(ArithmeticBinaryOperatorLocator<int, int, int>.Multiply, a, b);
            var formula = new Formula<int>(new IndexerValue<int, string>(row, "c"),
                new BinaryExpression<int, int, int>(ArithmeticBinaryOperatorLocator<int, int, int>.Addition, product, new Literal<int>(1)));

            formula.Evaluate();

            Assert.Equal(43, row["c"]);
            Assert.True(formula.Updated);
        }

        [Fact]
        public void FormulaReenteredBeforeItFinishesIsACycle()
        {
            var row = new Row();
            Formula<int> formula = null;
            formula = new Formula<int>(new IndexerValue<int, string>(row, "x"), () => new CycleExpression(() => formula));

            Assert.Throws<Exception>(() => formula.Evaluate());
        }

        private sealed class CycleExpression : Expression<int>
        {
            private readonly Func<Formula<int>> _Formula;
            public CycleExpression(Func<Formula<int>> formula) { _Formula = formula; }
            public override int Value { get { _Formula().Evaluate(); return 0; } }
        }

        [Fact]
        public void StringExpressionConvertsTypedCellsAndConcatenates()
        {
            var row = new Row { ["name"] = "Ada", ["year"] = 1815 };
            var name = new StringIndexerValue<string>(row, "name");
            var concat = new BinaryExpression<string, string, string>(string.Concat, name,
                new BinaryExpression<string, string, string>(string.Concat, new Literal<string>(" "), new StringIndexerValue<string>(row, "year")));
            var expression = new StringExpression(new StringIndexerValue<string>(row, "full"), concat);

            expression.Evaluate();

            Assert.Equal("Ada 1815", row["full"]);
        }

        [Fact]
        public void PowerConvertsThroughDoubleAndConditionalPicksABranch()
        {
            Assert.Equal(1024, ArithmeticBinaryOperatorLocator<int, int, int>.Power(2, 10));
            var less = new BooleanBinaryExpression<int, int>((x, y) => x < y, new Literal<int>(3), new Literal<int>(2));
            Assert.Equal(2, new ConditionalExpression<int>(less, new Literal<int>(1), new Literal<int>(2)).Value);
        }
    }
}
