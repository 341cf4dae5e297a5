/*
 * Describes a screen control as read from nested JSON and parses it with
 * ScreenControlValue.deserialize. The expected shape is an object with props {group, label}, fader
 * {props {xFadeIn, xFadeOut}}, preview {props {mode, wireFrame}} and size {props {mode, sizeH,
 * sizeV}}. Each wrapper class holds only the props object of its part. Newtonsoft.Json builds the
 * whole tree in one call and creates an inner object only when its key is present, so any level
 * can be null after a successful parse. deserialize returns 1 when the top-level object exists,
 * and 0 on a JSON null or on a caught, logged exception.
 */
using System;

namespace libEvnenix.json.screens
{
    /// <summary>
    /// Top-level props. Both strings are taken as sent and are null when their key is absent.
    /// </summary>
    public class ScreenControlProps
    {
        private string _group;
        /// <summary>
        /// group
        /// </summary>
        public string group
        {
            get
            {
                return _group;
            }
            set
            {
                _group = value;
            }
        }

        private string _label;
        /// <summary>
        /// label
        /// </summary>
        public string label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }
    }

    /// <summary>
    /// These flags are plain bools with no 0/1 ushort copy, unlike the flag classes in the other
    /// parsers, so a caller that needs a ushort must convert them itself.
    /// </summary>
    public class ScreenControlFaderProps
    {
        private bool _xFadeIn;
        /// <summary>
        /// xFadeIn
        /// </summary>
        public bool xFadeIn
        {
            get
            {
                return _xFadeIn;
            }
            set
            {
                _xFadeIn = value;
            }
        }

        private bool _xFadeOut;
        /// <summary>
        /// xFadeOut
        /// </summary>
        public bool xFadeOut
        {
            get
            {
                return _xFadeOut;
            }
            set
            {
                _xFadeOut = value;
            }
        }
    }

    /// <summary>
    /// Wrapper for the fader key. Its props is null when the JSON fader object has no props key.
    /// </summary>
    public class ScreenControlFader
    {
        private ScreenControlFaderProps _props;
        /// <summary>
        /// props
        /// </summary>
        public ScreenControlFaderProps props
        {
            get
            {
                return _props;
            }
            set
            {
                _props = value;
            }
        }
    }

    /// <summary>
    /// mode and wireFrame are kept as strings, and the code checks them against no allowed values.
    /// </summary>
    public class ScreenControlPreviewProps
    {
        private string _mode;
        /// <summary>
        /// mode
        /// </summary>
        public string mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        private string _wireFrame;
        /// <summary>
        /// wireFrame
        /// </summary>
        public string wireFrame
        {
            get
            {
                return _wireFrame;
            }
            set
            {
                _wireFrame = value;
            }
        }
    }

    public class ScreenControlPreview
    {
        private ScreenControlPreviewProps _props;
        /// <summary>
        /// props
        /// </summary>
        public ScreenControlPreviewProps props
        {
            get
            {
                return _props;
            }
            set
            {
                _props = value;
            }
        }
    }


    /// <summary>
    /// Carries its own mode string next to signed 16-bit sizes. A size outside -32768..32767 fails
    /// the whole ScreenControl parse, not just this part.
    /// </summary>
    public class ScreenControlSizeProps
    {
        private string _mode;
        /// <summary>
        /// mode
        /// </summary>
        public string mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }
        private short _sizeH;
        /// <summary>
        /// sizeH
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
        /// sizeV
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


    public class ScreenControlStatusSize
    {
        private ScreenControlSizeProps _props;
        /// <summary>
        /// props
        /// </summary>
        public ScreenControlSizeProps props
        {
            get
            {
                return _props;
            }
            set
            {
                _props = value;
            }
        }
    }



    /// <summary>
    /// Root of the tree. Reading value.size.props.sizeH needs size and props checked for null
    /// first, because {"props": {"label": "A"}} parses with fader, preview and size all null.
    /// </summary>
    public class ScreenControl
    {
        private ScreenControlProps _props;
        /// <summary>
        /// props
        /// </summary>
        public ScreenControlProps props
        {
            get
            {
                return _props;
            }
            set
            {
                _props = value;
            }
        }
        private ScreenControlFader _fader;
        /// <summary>
        /// fader
        /// </summary>
        public ScreenControlFader fader
        {
            get
            {
                return _fader;
            }
            set
            {
                _fader = value;
            }
        }
      
        private ScreenControlPreview _preview;
        /// <summary>
        /// preview
        /// </summary>
        public ScreenControlPreview preview
        {
            get
            {
                return _preview;
            }
            set
            {
                _preview = value;
            }
        } 

        private ScreenControlStatusSize _size;
        /// <summary>
        /// size
        /// </summary>
        public ScreenControlStatusSize size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }
    }

    public class ScreenControlValue
    {
        private ScreenControl _value;

        public ScreenControl value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Any successful parse replaces value as a whole, so inner objects from an earlier parse
        /// do not survive: a second message without fader leaves value.fader null. A JSON null or
        /// an exception returns 0, and after an exception value keeps the previously parsed
        /// control.
        /// </summary>
        public ushort deserialize(string toParse)
        {
            try
            {
                value = Newtonsoft.Json.JsonConvert.DeserializeObject<ScreenControl>(toParse);
                if (value != null)
                {
                    return 1;
                }
            }
            catch (Exception e)
            {
                TdLogger.err("Cannot deserialize ScreenControl. toParse= " + toParse);
                TdLogger.err("Deserialize Exception is: " + e.Message);
            }
            return 0;
        }

    }
}
