/*
 * Plain data holder for three settable string properties, with no validation or logic.
 */
namespace libEvnenix.json.stream
{
    public class GeneralProps
    {
        public string mode { get; set; }

        public string status { get; set; }

        public string urlAndKey { get; set; }
    }
}
