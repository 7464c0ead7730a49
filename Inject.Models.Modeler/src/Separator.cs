using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Row spanning every row: its single range runs to int.MaxValue.
    /// </summary>
    public abstract class Separator : Row
    {
        protected Separator()
        {
            Ranges.Add(new Range { RangeType = RangeType.Row, UBound = int.MaxValue });
        }

        protected Separator(Separator original) : base(original)
        {

        }

        public override ValueType ValueType
        {
            get { return ValueType.Constant; }
        }
    }
}
