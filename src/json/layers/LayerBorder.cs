/*
 * Parses a border description (opacity, radius, two sizes and a list of style strings) from JSON
 * into LayerBorderValue.value and answers style queries against it. deserialize must have
 * succeeded before hasStyle is called, since hasStyle reads value.style without checking value for
 * null. Results are reported as ushort 1 or 0 rather than bool.
 */
using System;
using System.Collections.Generic;

namespace libEvnenix.json.layers
{
    public class LayerBorder
    {
        private ushort _opacity;
        /// <summary>
        /// Opacity
        /// </summary>
        public ushort opacity
        {
            get
            {
                return _opacity;
            }
            set
            {
                _opacity = value;
            }
        }
      
        private ushort _radius;

        /// <summary>
        /// Radius
        /// </summary>
        public ushort radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }
      
        /// <summary>
        /// Signed 16-bit, so a JSON number outside -32768..32767 makes deserialization throw and
        /// deserialize return 0.
        /// </summary>
        private short _sizeH;
        /// <summary>
        /// Horizontal size
        /// </summary>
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
      
        private List<string> _style;
        /// <summary>
        /// Style
        /// </summary>
        public List<string> style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

    }

    public class LayerBorderValue
    {
        private LayerBorder _value;

        public LayerBorder value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// This is a substring test over every entry. With style ["solid-thin", "dashed"],
        /// hasStyle("solid") and hasStyle("thin") both return 1, and hasStyle("dotted") returns 0.
        /// A null or empty style list returns 0. The loop does not stop at the first hit, but the
        /// result is the same.
        /// </summary>
        public ushort hasStyle(string theStyle)
        {
            ushort retVal = 0;
            if (value.style != null && value.style.Count > 0)
            {
                for (int i = 0; i < value.style.Count; i++)
                {
                    if(value.style[i].Contains(theStyle))
                    {
                        retVal = 1;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same contract as the other parsers: 1 for a non-null result, and 0 for a JSON null or
        /// for a caught and logged exception, after which value is left as it was.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<LayerBorder>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize LayerBorder. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }

    }
}
