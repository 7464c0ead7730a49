/*
 * Extends a DateTime enumerator with MovePrev for stepping backward.
 */
using System;
using System.Collections.Generic;

namespace Framework.Enumerators
{
    public interface IDateTimeEnumerator : IEnumerator<DateTime>
    {
        bool MovePrev();
    }
}
