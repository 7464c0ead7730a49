namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a tupel of an item.
    /// </summary>
    public interface IAtom : IEquatable<IAtom>, ICloneable<IAtom>
    {
        /// <summary>
        /// Identifies the property that this value belongs to.
        /// </summary>
        Guid Key { get; }

        object Value { get; set; }
    }
}
