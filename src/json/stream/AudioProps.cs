using System;
using libEvnenix.helpers;
#if NETCOREAPP
using Console = libEvnenix.helpers.CrestronConsoleBackport;
#endif

namespace libEvnenix.json.stream {
	public class AudioProps {

		/// <summary>
		/// The bitrate of the audio component of the stream
		/// </summary>
		public int bitrate { get; set; }

		public string source { get; set; }

		public string sourcePair { get; set; }

	}
}
