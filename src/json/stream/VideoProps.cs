using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using libEvnenix.helpers;
#if NETCOREAPP
using Console = libEvnenix.helpers.CrestronConsoleBackport;
#endif

namespace libEvnenix.json.stream {
	public class VideoProps {
		
		/// <value> Property <c>bitrate</c> refers to the video bitrate in the data stream.</value>
		public int bitrate { get; set; }

		/// <value> Property <c>uHdcpWarning</c> numeric form of hdcpWarning (1 or 0).
		/// This is a 16bit unsigned int.</value>
		public ushort uHdcpWarning { get; set; }

		/// <value> Property <c>_hdcpWarning</c> the boolean value behind the hdcpWarning property.
		/// </value>
		public bool _hdcpWarning { get; set; }

		/// <value> Property <c>hdcpWarning</c> Wrapper for _hdcpWarning and uHdcpWarning.</value>
		public bool hdcpWarning {
			get { return _hdcpWarning; }
			set {
				_hdcpWarning = value;
				uHdcpWarning = (ushort)(value ? 1 : 0);
			}
		}

		public string profile { get; set; }

		/// <value> Property <c>source</c> the source Id of the incoming stream.</value>
		public string source { get; set; }
		
		public IList<string> sourceValidity { get; set; }

	}
}
