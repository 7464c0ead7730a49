using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Members are read-only by default; the setter ignores writes.
    /// </summary>
    public abstract class Member<T> : ModelElement<T> where T : IModelElement
    {
        protected Member(Member<T> member) : base(member)
        {

        }

        protected Member()
        {

        }

        public virtual bool IsReadOnly
        {
            get {  return true; }
            set  {          }
        }
    }
}
