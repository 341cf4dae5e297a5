/*
 * Holds two small JSON parsers for a layer: LayerPositionValue reads a {posH, posV} object and
 * LayerSizeValue reads a {sizeH, sizeV} object, each into its own value property. Both work the
 * same way. They replace value with the newly parsed object and return 1, or return 0 when the
 * JSON is null or cannot be parsed. Absent keys leave the matching coordinate at 0, so a real 0
 * cannot be told apart from a missing field.
 */
using System;

namespace libEvnenix.json.layers
{
    public class LayerPositionProps
    {
        /// <summary>
        /// Signed 16-bit, so negative offsets are allowed. A JSON value outside -32768..32767 makes
        /// the whole parse fail.
        /// </summary>
        private short _posH;
        /// <summary>
        /// Horizontal position
        /// </summary>
        public short posH
        {
            get
            {
                return _posH;
            }
            set
            {
                _posH = value;
            }
        }
        private short _posV;
        /// <summary>
        /// Vertical position
        /// </summary>
        public short posV
        {
            get
            {
                return _posV;
            }
            set
            {
                _posV = value;
            }
        }
    }

    public class LayerSizeProps
    {
        /// <summary>
        /// Horizontal size
        /// </summary>
        private short _sizeH;
        public short sizeH
        {
            get
            {
                return _sizeH;
            }
            set
            {
                _sizeH = value;
            }
        }
        private short _sizeV;
        /// <summary>
        /// Vertical size
        /// </summary>
        public short sizeV
        {
            get
            {
                return _sizeV;
            }
            set
            {
                _sizeV = value;
            }
        }
    }

    public class LayerPositionValue
    {
        private LayerPositionProps _value;

        public LayerPositionProps value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// A failed parse logs the input and returns 0 without clearing value, so a caller that
        /// ignores the return keeps reading the previous position.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<LayerPositionProps>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize LayerPosition. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }

    public class LayerSizeValue
    {
        private LayerSizeProps _value;

        public LayerSizeProps value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Unknown keys are ignored by default, so {"sizeH": 10, "x": 1} parses with sizeH = 10 and
        /// sizeV = 0 and returns 1.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<LayerSizeProps>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize LayerSize. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }

    }
}
