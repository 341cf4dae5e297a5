/*
 * Checks that each JSON decoder fills its value object from a device reply body and reports
 * success. Each test creates a decoder, passes one JSON string to deserialize, then compares the
 * returned count and the fields of value, grouped as tuples so one assertion covers several
 * fields. Boolean fields come with a u-prefixed mirror that holds 1 for true and 0 for false, and
 * the tests check both. The last test passes malformed JSON and the literal null to every decoder
 * and expects 0 or null, not an exception.
 */
using System;
using libEvnenix.json.errors;
using libEvnenix.json.images;
using libEvnenix.json.inputs;
using libEvnenix.json.layers;
using libEvnenix.json.monitoring;
using libEvnenix.json.screens;
using libEvnenix.json.stream;
using libEvnenix.json.timers;
using Xunit;

namespace libEvnenix.Tests
{
    public class JsonDecodeTests
    {
        [Fact]
        public void errorReplyGivesCodeAndMessage()
        {
            // ErrorsHandler decodes through a static method that returns the handler, while the
            // value classes are created first and then filled. Both code and message are strings,
            // so "404" is compared as text.
            ErrorsHandler h = ErrorsHandler.deserialize("""{"error":{"code":"404","message":"No such layer"}}""");
            Assert.Equal("404", h.error.code);
            Assert.Equal("No such layer", h.error.message);
        }

        [Fact]
        public void imageStatusFillsFieldsAndMirrors()
        {
            ImageLibraryStatusValue lib = new ImageLibraryStatusValue();
            // deserialize returns 1 when the JSON decoded, and the parsed object is then read from
            // the value field.
            Assert.Equal(1, lib.deserialize("""{"fileName":"logo.png","fileSize":2048,"hashName":"ab12","height":1080,"isUsed":true,"isValid":false,"width":1920}"""));
            Assert.Equal(("logo.png", 2048, "ab12", 1080, 1920), (lib.value.fileName, lib.value.fileSize, lib.value.hashName, lib.value.height, lib.value.width));
            // isUsed true gives uIsUsed 1 and isValid false gives uIsValid 0. The casts to int let
            // the tuple compare against plain integer literals.
            Assert.Equal((true, 1, false, 0), (lib.value.isUsed, (int)lib.value.uIsUsed, lib.value.isValid, (int)lib.value.uIsValid));

            ImageStatusValue img = new ImageStatusValue();
            // Same shape as the library status but with the two flags reversed, so a mirror that
            // did not follow its boolean fails in one of the two cases.
            Assert.Equal(1, img.deserialize("""{"fileName":"bg.jpg","fileSize":512,"hashName":"cd34","height":720,"isUsed":false,"isValid":true,"width":1280}"""));
            Assert.Equal(("bg.jpg", 512, "cd34", 720, 1280), (img.value.fileName, img.value.fileSize, img.value.hashName, img.value.height, img.value.width));
            Assert.Equal((false, 0, true, 1), (img.value.isUsed, (int)img.value.uIsUsed, img.value.isValid, (int)img.value.uIsValid));
        }

        [Fact]
        public void inputStatusFillsFieldsAndMirrors()
        {
            InputControlValue control = new InputControlValue();
            // black and xBlinkLed are true and become 1, freeze is false and becomes 0, and plug
            // stays a string.
            Assert.Equal(1, control.deserialize("""{"black":true,"freeze":false,"plug":"HDMI","xBlinkLed":true}"""));
            Assert.Equal(("HDMI", 1, 0, 1), (control.value.plug, (int)control.value.uBlack, (int)control.value.uFreeze, (int)control.value.uXBlinkLed));

            InputPlugStatusValue plug = new InputPlugStatusValue();
            // fieldFrequency keeps its fraction, 59.94. syncPolH is compared as a boolean, while
            // isValid is checked through its uIsValid mirror.
            Assert.Equal(1, plug.deserialize("""{"currentFormat":"1080p","fieldFrequency":59.94,"isValid":true,"signalWidth":1920,"syncPolH":true}"""));
            Assert.Equal(("1080p", 59.94, 1920, true, 1), (plug.value.currentFormat, plug.value.fieldFrequency, plug.value.signalWidth, plug.value.syncPolH, (int)plug.value.uIsValid));

            InputStatusValue status = new InputStatusValue();
            // ledColor and plug pass through as strings, and isAvailable true shows up as
            // uIsAvailable 1.
            Assert.Equal(1, status.deserialize("""{"isAvailable":true,"ledColor":"green","plug":"DP"}"""));
            Assert.Equal(("green", "DP", 1), (status.value.ledColor, status.value.plug, (int)status.value.uIsAvailable));
        }

        [Fact]
        public void layerStatusFillsNestedProps()
        {
            LayerBorderValue border = new LayerBorderValue();
            // style is a JSON array and is compared item by item as a string array. The numeric
            // fields are cast to int to match the integer literals.
            Assert.Equal(1, border.deserialize("""{"opacity":80,"radius":4,"sizeH":2,"sizeV":3,"style":["solid","dashed"]}"""));
            Assert.Equal((80, 4, 2, 3), ((int)border.value.opacity, (int)border.value.radius, (int)border.value.sizeH, (int)border.value.sizeV));
            Assert.Equal(new[] { "solid", "dashed" }, border.value.style);

            LayerPositionValue position = new LayerPositionValue();
            // A posH of -10 decodes unchanged, so the position fields take signed values.
            Assert.Equal(1, position.deserialize("""{"posH":-10,"posV":20}"""));
            Assert.Equal((-10, 20), ((int)position.value.posH, (int)position.value.posV));

            LayerSizeValue size = new LayerSizeValue();
            Assert.Equal(1, size.deserialize("""{"sizeH":640,"sizeV":480}"""));
            Assert.Equal((640, 480), ((int)size.value.sizeH, (int)size.value.sizeV));

            LayerSourceValue source = new LayerSourceValue();
            // The layer source nests objects two levels deep: props holds inputNum, and color
            // holds its own props with the red, green and blue channels.
            Assert.Equal(1, source.deserialize("""{"props":{"inputNum":"IN_2"},"color":{"props":{"red":255,"green":128,"blue":7}}}"""));
            Assert.Equal("IN_2", source.value.props.inputNum);
            Assert.Equal((255, 128, 7), (source.value.color.props.red, source.value.color.props.green, source.value.color.props.blue));
        }

        [Fact]
        public void borderStyleMatchesBySubstring()
        {
            LayerBorderValue border = new LayerBorderValue();
            border.deserialize("""{"style":["solid","dashed"]}""");
            // hasStyle returns 1 when a listed style contains the argument, so "dash" matches
            // "dashed". "dotted" matches nothing and gives 0.
            Assert.Equal(1, border.hasStyle("dash"));
            Assert.Equal(0, border.hasStyle("dotted"));
            // This reply has no style, and hasStyle("solid") then gives 0. Each deserialize
            // therefore replaces the earlier value instead of merging into it.
            border.deserialize("""{"opacity":80}""");
            Assert.Equal(0, border.hasStyle("solid"));
        }

        [Fact]
        public void monitoringWidgetFillsFlagsPositionAndSize()
        {
            MonitoringWidgetStatusValue widget = new MonitoringWidgetStatusValue();
            Assert.Equal(1, widget.deserialize("""{"isDuplicated":true,"isEnabled":false,"isOverlapped":true,"posH":10,"posV":20,"sizeH":300,"sizeV":200}"""));
            MonitoringWidgetStatus w = widget.value;
            // Each of the three flags is checked next to its u-prefixed mirror: true gives 1,
            // false gives 0.
            Assert.Equal((true, 1, false, 0, true, 1), (w.isDuplicated, (int)w.uIsDuplicated, w.isEnabled, (int)w.uIsEnabled, w.isOverlapped, (int)w.uIsOverlapped));
            Assert.Equal((10, 20, 300, 200), ((int)w.posH, (int)w.posV, (int)w.sizeH, (int)w.sizeV));
        }

        [Fact]
        public void screenControlAndSizeFillSections()
        {
            ScreenControlValue control = new ScreenControlValue();
            // One reply fills four sections, each with its own props object: group and label, the
            // fader flags, the preview modes, and the size mode with its dimensions.
            Assert.Equal(1, control.deserialize("""{"props":{"group":"G1","label":"Main"},"fader":{"props":{"xFadeIn":true,"xFadeOut":false}},"preview":{"props":{"mode":"ON","wireFrame":"OFF"}},"size":{"props":{"mode":"CUSTOM","sizeH":1920,"sizeV":1080}}}"""));
            ScreenControl c = control.value;
            Assert.Equal(("G1", "Main"), (c.props.group, c.props.label));
            Assert.Equal((true, false), (c.fader.props.xFadeIn, c.fader.props.xFadeOut));
            Assert.Equal(("ON", "OFF"), (c.preview.props.mode, c.preview.props.wireFrame));
            Assert.Equal(("CUSTOM", 1920, 1080), (c.size.props.mode, (int)c.size.props.sizeH, (int)c.size.props.sizeV));

            ScreenSizeValue size = new ScreenSizeValue();
            // Screen size is compared without casts, with 7680 by 4320 passing through unchanged.
            Assert.Equal(1, size.deserialize("""{"sizeH":7680,"sizeV":4320}"""));
            Assert.Equal((7680, 4320), (size.value.sizeH, size.value.sizeV));
        }

        [Fact]
        public void streamStatusFillsAudioAndVideoProps()
        {
            StreamStatusValue stream = new StreamStatusValue();
            // A stream reply splits into general props plus audio and video sections. The url with
            // its slashes and the sourceValidity array pass through as given.
            Assert.Equal(1, stream.deserialize("""{"props":{"mode":"RTMP","status":"LIVE","urlAndKey":"rtmp://host/key"},"audio":{"props":{"bitrate":128,"source":"IN_1","sourcePair":"1-2"}},"video":{"props":{"bitrate":6000,"hdcpWarning":true,"profile":"main","source":"IN_3","sourceValidity":["IN_1","IN_3"]}}}"""));
            StreamStatus s = stream.value;
            Assert.Equal(("RTMP", "LIVE", "rtmp://host/key"), (s.props.mode, s.props.status, s.props.urlAndKey));
            Assert.Equal((128, "IN_1", "1-2"), (s.audio.props.bitrate, s.audio.props.source, s.audio.props.sourcePair));
            // hdcpWarning true is checked both as the boolean and as its uHdcpWarning mirror, 1.
            Assert.Equal((6000, true, 1, "main", "IN_3"), (s.video.props.bitrate, s.video.props.hdcpWarning, (int)s.video.props.uHdcpWarning, s.video.props.profile, s.video.props.source));
            Assert.Equal(new[] { "IN_1", "IN_3" }, s.video.props.sourceValidity);
        }

        [Fact]
        public void timerControlFillsFieldsAndMirrors()
        {
            TimerControlValue timer = new TimerControlValue();
            // timeOffset is -60, which checks that signed values decode.
            Assert.Equal(1, timer.deserialize("""{"countdownDuration":300,"currentTimeMode":"COUNTDOWN","label":"T1","timeOffset":-60,"type":"TIMER","unitMode":"HMS","xPause":false,"xStart":true,"xStop":true}"""));
            TimerControl t = timer.value;
            Assert.Equal((300, "COUNTDOWN", "T1", -60, "TIMER", "HMS"), (t.countdownDuration, t.currentTimeMode, t.label, t.timeOffset, t.type, t.unitMode));
            // Each of the three x-prefixed flags has a uix-prefixed mirror: xPause false gives 0,
            // and xStart and xStop true give 1.
            Assert.Equal((false, 0, true, 1, true, 1), (t.xPause, (int)t.uixPause, t.xStart, (int)t.uixStart, t.xStop, (int)t.uixStop));
        }

        [Fact]
        public void badJsonGivesZeroAndNull()
        {
            // An error reply cut off after its first key makes ErrorsHandler.deserialize return
            // null.
            Assert.Null(ErrorsHandler.deserialize("{\"error\":"));
            // Each decoder's deserialize is taken as a Func<string, ushort>, so all fourteen
            // decoders share one loop, each on a fresh instance.
            Func<string, ushort>[] decoders =
            {
                new ImageLibraryStatusValue().deserialize, new ImageStatusValue().deserialize,
                new InputControlValue().deserialize, new InputPlugStatusValue().deserialize, new InputStatusValue().deserialize,
                new LayerBorderValue().deserialize, new LayerPositionValue().deserialize, new LayerSizeValue().deserialize,
                new LayerSourceValue().deserialize, new MonitoringWidgetStatusValue().deserialize,
                new ScreenControlValue().deserialize, new ScreenSizeValue().deserialize,
                new StreamStatusValue().deserialize, new TimerControlValue().deserialize,
            };
            foreach (Func<string, ushort> decode in decoders)
            {
                // JSON cut off after a key must give 0.
                Assert.Equal((ushort)0, decode("{\"sizeH\":"));
                // The literal null is valid JSON but holds no object, and it must also give 0.
                Assert.Equal((ushort)0, decode("null"));
            }
        }
    }
}
