using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Separator row that keeps its break type across clones.
    /// </summary>
    public class Break : Separator
    {
        public Break()
        {

        }

        public Break(Break original) : base(original)
        {
            BreakType = original.BreakType;
        }

        [Stereotype]
        public override RowType RowType
        {
            get { return RowType.Break; }
        }

        [Stereotype]
        public BreakType BreakType { get; set; }

        public new Break Clone()
        {
            return new Break(this);
        }

        protected override Row DoClone()
        {
            return new Break(this);
        }
    }
}
