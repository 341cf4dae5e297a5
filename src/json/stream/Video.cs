/*
 * Wraps the video properties object of a deserialized stream status report.
 */
using libEvnenix.helpers;

namespace libEvnenix.json.stream {
	public class Video {

		public VideoProps props { get; set; }

	}
}
