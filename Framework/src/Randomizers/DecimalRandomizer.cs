/*
 * Yields random decimals from the NextDecimal extension on the inherited Random.
 */
using System;

namespace Framework.Randomizers
{
    /// <summary>
    /// Decimal类型随机器
    /// </summary>
    public class DecimalRandomizer : Randomizer<Decimal>
    {
        protected override Decimal GetValue() { return Random.NextDecimal(); }
    }
}
