/*
 * Holds an image's status read from JSON and keeps 0/1 ushort copies of its two flags beside the
 * booleans. ImageStatusValue.deserialize parses a string into its value field and reports success
 * as 1 or 0.
 */
using System;

using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace libEvnenix.json.images
{
    public class ImageStatus
    {
        string _fileName;
        int _fileSize;
        string _hashName;
        int _height;
        ushort _uIsUsed;
        bool m_isUsed;
        ushort _uIsValid;
        bool m_isValid;
        int _width;

        public string fileName { get { return _fileName; } set { _fileName = value; } }
        public int fileSize { get { return _fileSize; } set { _fileSize = value; } }
        public string hashName { get { return _hashName; } set { _hashName = value; } }
        public int height { get { return _height; } set { _height = value; } }
        public ushort uIsUsed { get { return _uIsUsed; } set { _uIsUsed = value; } }
        public bool _isUsed { get { return m_isUsed; } set { m_isUsed = value; } }
        /// <summary>
        /// Only this setter refreshes uIsUsed. JSON {"isUsed":true} sets uIsUsed to 1, while
        /// writing _isUsed or uIsUsed directly leaves the other unchanged; isValid works the same
        /// way.
        /// </summary>
        public bool isUsed
        {
            get { return _isUsed; }
            set { _isUsed = value; uIsUsed = (ushort)(_isUsed ? 1 : 0); }
        }
        public ushort uIsValid { get { return _uIsValid; } set { _uIsValid = value; } }
        public bool _isValid { get { return m_isValid; } set { m_isValid = value; } }
        public bool isValid
        {
            get { return _isValid; }
            set { _isValid = value; uIsValid = (ushort)(_isValid ? 1 : 0); }
        }
        public int width { get { return _width; } set { _width = value; } }
    }

    public class ImageStatusValue
    {
        public ImageStatus value;
        public UInt16 deserialize(string toParse)
        {
            // A thrown exception leaves value as it was before the call, and a JSON null sets it
            // to null; both return 0.
            try
            {
                value = JsonConvert.DeserializeObject<ImageStatus>(toParse);
                if (value != null) return 1;
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize ImageStatus. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
