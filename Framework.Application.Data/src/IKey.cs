namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Identity of an item, made from the values of its set's key fields.
    /// </summary>
    public interface IKey : IEquatable<IKey>
    {
    }
}
