/*
 * Turns one JSON object describing an image file into an ImageLibraryStatus through
 * ImageLibraryStatusValue.deserialize, which stores the result in its public value field and
 * reports success as a ushort 1 or 0. Newtonsoft.Json fills each public property whose name
 * matches a JSON key and leaves the rest at their defaults. A missing width therefore reads as 0
 * and a missing fileName as null. The two flags are each kept twice, as a bool and as a 0/1
 * ushort, and only the bool setters keep each pair in step.
 */
using System;

namespace libEvnenix.json.images
{
    public class ImageLibraryStatus
    {
        private string _fileName;
        /// <summary>
        /// fileName
        /// </summary>
        public string fileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        private int _fileSize;
        /// <summary>
        /// fileSize
        /// </summary>
        public int fileSize
        {
            get
            {
                return _fileSize;
            }
            set
            {
                _fileSize = value;
            }
        }

        private string _hashName;
        /// <summary>
        /// hashName
        /// </summary>
        public string hashName
        {
            get
            {
                return _hashName;
            }
            set
            {
                _hashName = value;
            }
        }

        private int _height;
        /// <summary>
        /// height
        /// </summary>
        public int height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Written by the isUsed setter. A JSON key uIsUsed also lands here directly, and then
        /// isUsed is left untouched.
        /// </summary>
        private ushort _uIsUsed;
        /// <summary>
        /// isUsed
        /// </summary>
        public ushort uIsUsed
        {
            get
            {
                return _uIsUsed;
            }
            set
            {
                _uIsUsed = value;
            }
        }

        /// <summary>
        /// isUsed parse object
        /// </summary>
        public bool _isUsed { get; set; }
        /// <summary>
        /// Deserializing isUsed: true calls this setter, giving _isUsed = true and uIsUsed = 1, and
        /// false gives 0. A JSON key _isUsed binds to the public auto-property above instead and
        /// leaves uIsUsed unchanged.
        /// </summary>
        public bool isUsed
        {
            get { return _isUsed; }
            set
            {
                _isUsed = value;
                uIsUsed = (ushort)(_isUsed ? 1 : 0);
            }
        }

        private ushort _uIsValid;
        /// <summary>
        /// isValid
        /// </summary>
        public ushort uIsValid
        {
            get
            {
                return _uIsValid;
            }
            set
            {
                _uIsValid = value;
            }
        }

        /// <summary>
        /// isValid parse object
        /// </summary>
        public bool _isValid { get; set; }
        public bool isValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                uIsValid = (ushort)(_isValid ? 1 : 0);
            }
        }

        private int _width;
        /// <summary>
        /// width
        /// </summary>
        public int width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }
    }

    public class ImageLibraryStatusValue
    {
        public ImageLibraryStatus value;

        /// <summary>
        /// Returns 1 only when the parse produced an object. A JSON null literal returns 0 without
        /// logging. Any exception is caught, logged with the raw input and also returns 0. After an
        /// exception, value keeps whatever it held before, because the assignment never runs.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<ImageLibraryStatus>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize ImageLibraryStatus. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
