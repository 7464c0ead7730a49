using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Typed model value with a data type and a format style.
    /// </summary>
    public abstract class Value<T> : Member<T>, IValue
        where T : IModelElement, IValue
    {
        public Value()
        {

        }

        protected Value(Value<T> original) : base(original)
        {
            DataType    = original.DataType;
            FormatStyle = original.FormatStyle;
            FormatString = original.FormatString;
        }

        [Stereotype]
        public DataType DataType { get; set; }

        [Stereotype]
        public FormatStyle FormatStyle { get; set; }

        public string FormatString { get; set; }

        /// <summary>
        /// Types cast when equal, or when both are numeric.
        /// </summary>
        public bool CanCastTo(IValue to)
        {
            return to.DataType == DataType ? true : (this.IsNumeric() && to.IsNumeric());
        }

        public abstract ValueType ValueType { get; }
    }
}
