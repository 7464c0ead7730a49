using Framework.Application.Infrastructure;
using Framework.Messaging;
using CommonServiceLocator;
using System;
using System.Collections;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Editing view over a Bound; values default by index type when none is set.
    /// </summary>
    public class BoundAdapter : IBoundAdapter
    {
        readonly Bound _Bound;

        public BoundAdapter(IBound item)
        {
            // Any IBound that is not a Bound gives a null Bound, and every member then throws.
            _Bound = item as Bound;
        }

        protected Bound Bound { get { return _Bound; } }

        public virtual object Value
        {
            get { return Bound.Value != null ? Bound.Value: GetDefaultValue(); }
            // A change is broadcast under the bound's Uid; the comparison is by reference, so
            // boxed equal values still broadcast.
            set 
            {
                if (Bound.Value != value)
                {
                    Bound.Value = value;

                    ServiceLocator.Current.GetInstance<IMediator>().Broadcast(Bound.Uid, Bound);
                }
            }
        }

        /// <summary>
        /// Writes are ignored; the actual value is always derived.
        /// </summary>
        public virtual object Actual
        {
            get { return Bound.Value != null ? Bound.Actual : GetDefaultValue(); }
            set { }
        }

        /// <summary>
        /// Relative indexes run from -(Length-1) to 0 for the lower bound and 0 to Length-1 for the
        /// upper; for Length 5, lower is -4..0, upper 0..4. The other non-actual case runs the
        /// opposite way.
        /// </summary>
        public object First
        {
            get        
            {
                if (Bound.IndexType == IndexType.Absolute)
                {
                    return Bound.DimensionAttribute.First;
                }
                else if (Bound.IndexType == IndexType.Relative)
                {
                    return Bound.BoundType == BoundType.Lower ? -Bound.DimensionAttribute.Length + 1 : 0;                    
                }

                return Bound.BoundType == BoundType.Lower ? 0 : -(Bound.DimensionAttribute.Length - 1);
            }
        }

        public object Last
        {
            get
            {
                if (Bound.IndexType == IndexType.Absolute)
                {
                    return Bound.DimensionAttribute.Last;
                }
                else if (Bound.IndexType == IndexType.Relative)
                {
                    return Bound.BoundType == BoundType.Lower ? 0 : Bound.DimensionAttribute.Length - 1;                  
                }

                return Bound.BoundType == BoundType.Lower ? -(Bound.DimensionAttribute.Length - 1) : 0;
            }
        }

        public IEnumerable Values
        {
            get { return Bound.DimensionAttribute; }
        }

        /// <summary>
        /// Index types default to 0; actual values use the attribute's default.
        /// </summary>
        private object GetDefaultValue()
        {
            return Bound.IndexType == IndexType.Absolute ? Bound.DimensionAttribute.Default : 0;
        }

        public Type TargetType
        {
            get { return Bound.IndexType == IndexType.Absolute ? Bound.DimensionAttribute.Type : typeof(int); }
        }
    }
}
