/*
 * Checks how CallbackRegister ties callbacks to reply templates and how its parsers take device
 * replies. Each test registers templates, attaches callbacks through parserFn and offers a reply
 * to every parser, as the example program does.
 */
using System;
using System.Collections.Generic;
using libEvnenix.parser;
using Xunit;

namespace libEvnenix.Tests
{
    public class ReplyRoutingTests
    {
        /// <summary>
        /// Offers the reply to every parser and ORs the results, so a single parser taking it makes
        /// the result true. The loop does not stop at the first match.
        /// </summary>
        static bool route(CallbackRegister register, string reply)
        {
            bool taken = false;
            foreach (Parser p in register.parserList)
            {
                taken |= p.retrieveDataResp(reply);
            }
            return taken;
        }

        [Fact]
        public void replyRunsOnlyTheCallbackOfItsTemplate()
        {
            List<ResponseStruct> power = new List<ResponseStruct>();
            List<ResponseStruct> size = new List<ResponseStruct>();
            CallbackRegister register = new CallbackRegister();
            register.addParserTemplate("_?_ID_!_/power/on");
            // Setting parserFn right after addParserTemplate attaches the callback to the template
            // just added, so power.Add serves the power template and size.Add the layer size one.
            register.parserFn = power.Add;
            register.addParserTemplate("_?_SCREEN_!_/layer/_?_LAYER_!_/size");
            register.parserFn = size.Add;

            // The two _?_..._!_ slots capture "3" and "7" as fields. The value object comes out
            // with the @ and $ around 1920 removed.
            Assert.True(route(register, "3/layer/7/size/{\"value\":{\"sizeH\":\"@1920$\"}}"));
            Assert.Empty(power);
            ResponseStruct resp = Assert.Single(size);
            Assert.Equal((2, "3", "7"), ((int)resp.count, resp.getElt(0), resp.getElt(1)));
            Assert.Equal("{\"sizeH\":\"1920\"}", resp.value);

            // power/off matches neither template, so no callback runs and route returns false.
            Assert.False(route(register, "5/power/off"));
            Assert.Empty(power);
            Assert.Single(size);
        }

        [Fact]
        public void templateRegisteredTwiceKeepsOneParserAndNoRegisterClearsTheFlag()
        {
            CallbackRegister register = new CallbackRegister();
            register.addParserTemplate("_?_ID_!_/mode/x");
            register.parserFn = resp => { };
            register.addParserTemplateNoRegister("_?_ID_!_/mode/x");
            register.parserFn = resp => { };
            register.addParserTemplateNoRegister("_?_ID_!_/mode/y");
            register.parserFn = resp => { };

            // Registering the same template twice keeps one parser that holds both callbacks, and
            // its flag stays true from the first registration. A new template added without
            // registering gets false.
            Assert.Equal(2, register.parserList.Count);
            Assert.Equal((2, true), (register.parserList[0].callbackListCount, register.parserList[0].registerForNotification));
            Assert.False(register.parserList[1].registerForNotification);
        }

        [Fact]
        public void throwingCallbackDoesNotStopTheNextAndMissingFieldReadsEmpty()
        {
            List<ResponseStruct> seen = new List<ResponseStruct>();
            CallbackRegister register = new CallbackRegister();
            register.addParserTemplate("_?_ID_!_/mode/x");
            register.parserFn = resp => { throw new InvalidOperationException("handler failed"); };
            register.parserFn = seen.Add;

            // The first callback throws, yet the second still receives the reply. The template has
            // one field, so index 1 reads as an empty string.
            Assert.True(route(register, "4/mode/x"));
            ResponseStruct got = Assert.Single(seen);
            Assert.Equal(("4", ""), (got.getElt(0), got.getElt(1)));
        }
    }
}
