/*
 * Holds, as settable properties, what is needed to call a parser loaded by reflection: its
 * assembly, type and an instance to invoke on. It also keeps MethodInfo handles for date, time,
 * time-with-seconds, unit-of-measure and down-time parsing, a second assembly, an interface type,
 * truck send, save and receive paths, and an image URL. It does no work itself.
 */
using System;
using System.Reflection;

namespace TxObjects {
    public class parser {
        public parser() {
        }

        public Assembly parserAssembly { get; set; }

        public Type parserClass { get; set; }

        public object parserClassInstance { get; set; }

        public TxOBC.InterfaceType type { get; set; }

        public string truckSendPath { get; set; }

        public string truckSavePath { get; set; }

        public string truckReceivePath { get; set; }

        public string truckImageURL { get; set; }

        public MethodInfo dateParser { get; set; }

        public MethodInfo timeParser { get; set; }

        public MethodInfo timeParserWithSeconds { get; set; }

        public MethodInfo uomParser { get; set; }

        public MethodInfo downTimeParser { get; set; }

        public Assembly interfaceAssembly { get; set; }
    }
}
