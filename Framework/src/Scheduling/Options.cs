/*
 * Holds three flags and a casing choice. The constructor sets ThrowExceptionOnParseError and
 * DayOfWeekStartIndexZero to true, Verbose to false, and CasingType to Sentence.
 */
namespace Framework.Scheduling {
    public class Options {
        public Options() {
            ThrowExceptionOnParseError = true;
            CasingType = CasingTypeEnum.Sentence;
            Verbose = false;
            DayOfWeekStartIndexZero = true;
        }
        public bool ThrowExceptionOnParseError { get; set; }
        public CasingTypeEnum CasingType { get; set; }
        public bool Verbose { get; set; }
        public bool DayOfWeekStartIndexZero { get; set; }
    }
}
