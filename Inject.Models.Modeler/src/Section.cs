/*
 * A titled separator row whose row type is Section. The typed Clone and the Row-level DoClone both
 * build a new Section through the copy constructor, which copies Title after the base Separator
 * copy.
 */
using System.Xml.Serialization;
using Framework;

namespace Inject.Models.Modeler
{
    public class Section : Separator, ICloneable<Section>
    {
        [Stereotype]
        public override RowType RowType { get { return RowType.Section; } }

        public string Title { get; set; }

        public Section()
        {
        }

        public Section(Section original) : base(original)
        {
            Title = original.Title;
        }

        #region ICloneable<Section> Members

        public new Section Clone()
        {
            return new Section(this);
        }

        #endregion

        #region ICloneable Members

        protected override Row DoClone()
        {
            return new Section(this);
        }

        #endregion
    }
}
