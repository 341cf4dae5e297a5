/*
 * Wraps the audio properties object of a deserialized stream status report.
 */
using libEvnenix.helpers;

namespace libEvnenix.json.stream {
	public class Audio {

		public AudioProps props { get; set; }

	}
}
