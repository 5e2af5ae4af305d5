/*
 * Holds a start and a stop as unparsed strings; SerializeUtil stores them under "a" and "b" and
 * leaves out null ones.
 */
using com.nordenia.lib.lang;
using com.nordenia.lib.util;
namespace renvalio.prirator.sdk.viewer {
    public class TimeSpan {
        public static string TYPE = "TS";
        public string start;
        public string stop;
        public TimeSpan(string start, string stop) {
            this.start = start;
            this.stop = stop;
        }
        public override string ToString() {
 return "[TimeSpan:start=" + start + ",stop=" + stop + "]";
        }
    }
}
