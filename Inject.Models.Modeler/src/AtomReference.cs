namespace Inject.Models.Modeler
{
    /// <summary>
    /// Immutable reference to a variable, optionally indexed; the single-argument form has no
    /// reference type and index 0.
    /// </summary>
    public class AtomReference
    {
        readonly ReferenceType  _ReferenceType;
        readonly IVariable      _Variable;
        readonly int            _Index;

        public AtomReference(IVariable variable, ReferenceType referenceType, int reference)
        {
            _ReferenceType  = referenceType;
            _Variable       = variable;
            _Index          = reference;
        }

        public AtomReference(IVariable variable) : this(variable, ReferenceType.None, 0)
        {
        
        }

        public ReferenceType ReferenceType
        {
            get { return _ReferenceType;      }
        }

        public IVariable Variable
        {
            get { return _Variable;     }
        }

        public int Index
        {
            get { return _Index;        }
        }
    }
}
