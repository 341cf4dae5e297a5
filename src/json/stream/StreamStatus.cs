using Newtonsoft.Json;
using System;
using libEvnenix.helpers;
#if NETCOREAPP
using Console = libEvnenix.helpers.CrestronConsoleBackport;
#endif

namespace libEvnenix.json.stream {
    /// <summary>
    /// libEvnenix.json.stream.StreamStatus is a parent data structure
    /// for recursively serializing/deserializing a complete MidraJSON 
	/// Stream Status report.
    /// </summary>
    /// <remarks>This class is newtonsoft compatible.</remarks>
	public class StreamStatus {

		public GeneralProps props { get; set; }
		public Audio audio { get; set; }
		public Video video { get; set; }

	}
}
