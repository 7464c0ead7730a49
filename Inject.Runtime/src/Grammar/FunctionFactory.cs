using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Expressions;
using Linq = System.Linq.Expressions;

namespace Inject.Runtime.Grammar
{
    /// <summary>
    /// Operand kinds a formula function takes.
    /// </summary>
    [Flags]
    public enum ArgumentType
    {
        Number = 1,
        Decimal = 2,
        String = 4,
        DateTime = 8,
        TimeSpan = 16
    }

    /// <summary>
    /// How a string expression calls a function.
    /// </summary>
    public enum FunctionCall
    {
        Unary,
        Addition,
        Constant,
        Subtraction
    }

    /// <summary>
    /// The functions formulas and string expressions may call, by name: Math methods for numbers,
    /// properties of dates, time spans and strings, and string trimming and casing.
    /// </summary>
    public sealed class FunctionFactory
    {
        private static readonly FunctionFactory _Instance = new FunctionFactory();

        private readonly Dictionary<string, ArgumentType> _Functions = new Dictionary<string, ArgumentType>();

        public static FunctionFactory Instance
        {
            get { return _Instance; }
        }

        private FunctionFactory()
        {
            Add(ArgumentType.Number | ArgumentType.Decimal, "Abs", "Sign");
            Add(ArgumentType.Decimal, "Round", "Floor", "Ceiling", "Truncate", "Sqrt", "Exp", "Log", "Log10", "Sin", "Cos", "Tan");
            Add(ArgumentType.DateTime, "Year", "Month", "Day", "Hour", "Minute", "Second", "DayOfYear", "DayOfWeek", "Week");
            Add(ArgumentType.TimeSpan, "Days", "Hours", "Minutes", "Seconds", "TotalDays", "TotalHours", "TotalMinutes", "TotalSeconds");
            Add(ArgumentType.String, "Length", "Trim", "LTrim", "RTrim", "ToLower", "ToUpper");
        }

        private void Add(ArgumentType type, params string[] names)
        {
            foreach (var name in names)
                _Functions.Add(name, type);
        }

        public bool IsFunction(string name)
        {
            return _Functions.ContainsKey(name);
        }

        public ArgumentType GetArgumentType(string name)
        {
            return _Functions[name];
        }

        public FunctionCall GetFunctionCall(string name)
        {
            return FunctionCall.Unary;
        }

        public Expression<TResult> Create<TResult>(string name, Expression<TResult> operand)
        {
            return Create<TResult, TResult>(name, operand);
        }

        /// <summary>
        /// The function's result is converted to TResult, so Abs of an integer can feed a decimal
        /// formula, or written as text for a string expression; a function the operand type lacks
        /// throws here.
        /// </summary>
        public Expression<TResult> Create<TOperand, TResult>(string name, Expression<TOperand> operand)
        {
            var x = Linq.Expression.Parameter(typeof(TOperand), "x");
            Linq.Expression body;
            var math = typeof(Math).GetMethod(name, new[] { typeof(TOperand) });
            if (math != null)
                body = Linq.Expression.Call(math, x);
            else if (name == "Week")
                return new DateTimeToNumericFunction<TOperand, TResult>(name, operand);
            else if (name == "LTrim" || name == "RTrim")
                body = Linq.Expression.Call(x, name == "LTrim" ? "TrimStart" : "TrimEnd", null, Linq.Expression.Constant(new char[0]));
            else if (typeof(TOperand).GetProperty(name) != null)
                body = Linq.Expression.Property(x, name);
            else
                body = Linq.Expression.Call(x, typeof(TOperand).GetMethod(name, Type.EmptyTypes));
            if (typeof(TResult) == typeof(string) && body.Type != typeof(string))
                body = Linq.Expression.Call(body, "ToString", null);
            else if (body.Type != typeof(TResult))
                body = Linq.Expression.Convert(body, typeof(TResult));
            return new UnaryExpression<TOperand, TResult>(Linq.Expression.Lambda<Func<TOperand, TResult>>(body, x).Compile(), operand);
        }
    }
}
