/*
 * Reads NMEA lines from standard input until input ends and parses each one with NMEA. For a
 * rejected line it prints "not OK" with the raw text. Otherwise it prints the talker and code,
 * followed by the decoded values for the five codes the switch knows. Decoding runs inside a try,
 * so a failure prints the exception message instead of ending the loop. Any other code prints only
 * its talker and code.
 */
using System;
using NavLib.NMEA;

namespace NmeaExample
{
    /// <summary>
    /// Reads NMEA sentences from standard input and prints what NavLib makes of each.
    /// </summary>
    class Program
    {
        static void Main()
        {
            string line;
            // ReadLine returns null at end of input, which ends the loop; an empty line is still
            // parsed, and the tests show that empty text is not OK.
            while ((line = Console.ReadLine()) != null)
            {
                NMEA sentence = new NMEA(line);
                // A rejected sentence is never decoded, so none of the field properties below are
                // read for it.
                if (!sentence.OK)
                {
                    Console.WriteLine("not OK: " + line);
                    continue;
                }
                Console.Write("OK talker " + sentence.Talker + " code " + sentence.Code);
                try
                {
                    // Code is the part after the talker, e.g. "GGA" from "$GPGGA"; a code not
                    // listed here adds nothing to the line.
                    switch (sentence.Code)
                    {
                        case "GGA":
                            Console.Write(" time " + sentence.GGA_Time + " latitude " + sentence.GGA_Latitude + " longitude " + sentence.GGA_Longitude);
                            break;
                        case "VTG":
                            Console.Write(" course " + sentence.VTG_COG + " speed " + sentence.VTG_SOG + " kn");
                            break;
                        case "HDT":
                            Console.Write(" heading " + sentence.HDT_Heading);
                            break;
                        case "MWV":
                            // MWV_WindSpeed is already converted to m/s; the tests show it is -1
                            // for an unknown unit letter.
                            Console.Write(" wind angle " + sentence.MWV_WindDirection + " reference " + sentence.MWV_Reference + " speed " + sentence.MWV_WindSpeed + " m/s");
                            break;
                        case "MWD":
                            Console.Write(" wind direction " + sentence.MWD_WindDirection + " speed " + sentence.MWD_WindSpeed + " m/s");
                            break;
                    }
                }
                catch (Exception e)
                {
                    // The decoding properties index the fields without checks.
                    Console.Write(" cannot decode: " + e.Message);
                }
                // Ends the line begun by the Write calls in every case, including after a decoding
                // exception.
                Console.WriteLine();
            }
        }
    }
}
