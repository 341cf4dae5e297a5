using Newtonsoft.Json;
using System;
using libEvnenix.helpers;
#if NETCOREAPP
using Console = libEvnenix.helpers.CrestronConsoleBackport;
#endif

namespace libEvnenix.json.stream {
    public class StreamStatusValue {

        public StreamStatus value;

        public ushort deserialize(string toParse) {
            try {
                this.value = Newtonsoft.Json.JsonConvert.DeserializeObject<StreamStatus>(toParse);
                if (value != null) {
                    return 1;
                }
            } catch(Exception ex) {
                TdLogger.err("Cannot deserialize StreamStatusValue. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + ex.Message);
            }
            return 0;
        }
    }
}
