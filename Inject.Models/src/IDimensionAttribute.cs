namespace Inject.Models
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Framework.Converters;

    /// <summary>
    /// A dimension attribute is enumerable over all its values, and the bound-taking members
    /// restrict work to the range between a lower and an upper bound.
    /// </summary>
    public interface IDimensionAttribute : IEnumerable
    {
        /// <summary>
        /// Gets the unique attribute identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        /// <value>The name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the type of the attribute.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// Gets the size of the attribute or minus one for variable length
        /// attributes.
        /// </summary>
        int Length { get; }

        /// <summary>
        /// Gets the current value for the dimensional context.
        /// </summary>
        object Current { get; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        object Default { get; }

        /// <summary>
        /// Gets the first value.
        /// </summary>
        object First { get; }

        /// <summary>
        /// Gets the last value.
        /// </summary>
        object Last { get; }

        /// <summary>
        /// Gets the property types which control attribute's interaction with 
        /// a formatter.
        /// </summary>
        IEnumerable<Type> PropertyTypes { get; }

        /// <summary>
        /// Gets the display formats.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> DisplayFormats { get; }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        IConverter GetConverter();

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="bound">The bound.</param>
        object GetValue(IBound bound);

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <param name="lower">The lower.</param>
        /// <param name="upper">The upper.</param>
        int GetSize(IBound lower, IBound upper);

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format.</param>
        string ToString(object value, string format);

        /// <summary>
        /// Gets the series.
        /// </summary>
        /// <param name="lower">The lower.</param>
        /// <param name="upper">The upper.</param>
        ISeries GetSeries(IBound lower, IBound upper);

        /// <summary>
        /// Creates the editable form of a bound, used by bound view models to expose their Value.
        /// </summary>
        IBoundAdapter CreateBoundAdapter(IBound bound);
    }

    /// <summary>
    /// Typed variant whose enumeration yields values of T instead of object.
    /// </summary>
    public interface IDimensionAttribute<T> : IDimensionAttribute,
        IEnumerable<T>
    {
        /// <summary>
        /// Enumerates only the values between the two bounds, rather than the whole attribute.
        /// </summary>
        IEnumerator<T> GetEnumerator(IBound lower, IBound upper);
    }
}
