/*
 * Maps a layer's source reply read from JSON: props.inputNum names the input as a string, and
 * color.props carries red, green and blue integers. LayerSourceValue.deserialize fills value and
 * returns 1 on success, 0 otherwise.
 */
using System;

using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace libEvnenix.json.layers
{
    public class LayerSourceProps
    {
        string _inputNum;

        public string inputNum { get { return _inputNum; } set { _inputNum = value; } }
    }

    public class LayerSourceColorProps
    {
        int _blue;
        int _green;
        int _red;

        public int blue { get { return _blue; } set { _blue = value; } }
        public int green { get { return _green; } set { _green = value; } }
        public int red { get { return _red; } set { _red = value; } }
    }

    public class LayerSourceColor
    {
        LayerSourceColorProps _props;

        public LayerSourceColorProps props { get { return _props; } set { _props = value; } }
    }

    /// <summary>
    /// For {"props":{"inputNum":"3"}}, props.inputNum is "3" and color stays null, so callers must
    /// check each level before reading it.
    /// </summary>
    public class LayerSource
    {
        LayerSourceProps _props;
        LayerSourceColor _color;

        public LayerSourceProps props { get { return _props; } set { _props = value; } }

        public LayerSourceColor color { get { return _color; } set { _color = value; } }

    }

    public class LayerSourceValue
    {
        LayerSource _value;
        public LayerSource value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// Json.NET writes through the value property. On an exception the previous value stays, on
        /// JSON null it becomes null, and in both cases 0 is returned.
        /// </summary>
        public UInt16 deserialize(string toParse)
        {
            try
            {
                value = JsonConvert.DeserializeObject<LayerSource>(toParse);
                if (value != null) return 1;
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize LayerSource. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }
    }
}
