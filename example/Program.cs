using System;
using libEvnenix.Connection;
using libEvnenix.parser;

namespace libEvnenix.example
{
    /// <summary>
    /// Does the control program's part: registers each template given as an argument, then hands
    /// every line of standard input, as a device reply, to each parser. With "wake" first, it
    /// wakes the device instead: wake mac broadcastAddress port count.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 5 && args[0] == "wake")
            {
                WoL.macAddress = args[1];
                WoL.WakeUp(args[2], int.Parse(args[3]), int.Parse(args[4]));
                return;
            }

            CallbackRegister register = new CallbackRegister();
            foreach (string template in args)
            {
                register.addParserTemplate(template);
                register.parserFn = resp =>
                {
                    Console.WriteLine("template: " + template);
                    for (ushort i = 0; i < resp.count; i++)
                    {
                        Console.WriteLine("field " + (i + 1) + ": " + resp.getElt(i));
                    }
                    Console.WriteLine("value: " + resp.value);
                };
            }

            string reply;
            while ((reply = Console.ReadLine()) != null)
            {
                bool taken = false;
                foreach (Parser p in register.parserList)
                {
                    taken |= p.retrieveDataResp(reply);
                }
                if (!taken)
                {
                    Console.WriteLine("no match");
                }
            }
        }
    }
}
