/*
 * Parses one NMEA 0183 text sentence given to the constructor and exposes its talker, sentence
 * code, comma-separated fields and typed readings for GGA, VTG, HDT, MWV and MWD sentences. The
 * constructor strips non-printable characters, then Parse checks the lead character and the
 * optional "*hh" checksum before splitting the fields, and the result is kept in OK. The typed
 * accessors index Parameters directly, so callers should check OK and Code first; field 0 holds
 * the "$GPGGA"-style address, so indices match NMEA field numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NavLib.Formatting;

namespace NavLib.NMEA
{
    public class NMEA
    {
        private const String _hexMap = "0123456789ABCDEF";

        private bool _ok;
        private string _talker;
        private string _code;
        private List<NMEAParameter> _parameters;


        private string _rawText;

        public bool OK
        {
            get { return _ok; }
        }

        public string Talker
        {
            get { return _talker; }
        }
        public string Code
        {
            get { return _code; }
        }
        public List<NMEAParameter> Parameters
        {
            get { return _parameters; }
        }

        public double GGA_Latitude
        {
            get
            {
                // Any value other than "N", including an empty field, yields a southern (negative)
                // latitude.
                if (Parameters[3].Data == "N")
                { return DegreesLat(Parameters[2]); }
                else { return -DegreesLat(Parameters[2]); }
            }
        }
        public double GGA_Longitude
        {
            get
            {
                if (Parameters[5].Data == "E")
                { return DegreesLon(Parameters[4]); }
                else { return -DegreesLon(Parameters[4]); }
            }
        }
        public string GGA_Time
        {
            get
            {
                // Takes the hhmmss prefix, so "123519.00" becomes "12:35:19" and fractional
                // seconds are dropped.
                return Parameters[1].Data.Substring(0, 2) + ":" + Parameters[1].Data.Substring(2, 2) + ":" + Parameters[1].Data.Substring(4, 2);
            }
        }

        public double VTG_SOG
        {
            get
            {
                return Convert.ToDouble(Parameters[5].Data, CultureInfo.InvariantCulture);
            }
        }
        public double VTG_COG
        {
            get
            {
                return Convert.ToDouble(Parameters[1].Data, CultureInfo.InvariantCulture);
            }
        }
        public double HDT_Heading
        {
            get
            {
                return Convert.ToDouble(Parameters[1].Data, CultureInfo.InvariantCulture);
            }
        }

        public string MWV_Reference
        {
            get
            {
                return Parameters[2].Data;
            }
        }
        public double MWV_WindSpeed
        {
            get
            {
                // K KM/H, N KTS, M M/S
                double speed = Convert.ToDouble(Parameters[3].Data, CultureInfo.InvariantCulture);

                // Normalises to metres per second, for example 36 km/h becomes 10 and 10 knots
                // becomes about 5.14.
                switch (Parameters[4].Data)
                {
                    case "K":
                        return speed / 3.6;
                    case "N":
                        return (speed / 3.6) * 1.852;
                    case "M":
                        return speed;
                }

                // An unrecognised unit letter gives -1 instead of a speed.
                return -1;
            }
        }
        public double MWV_WindDirection
        {
            get
            {
                // This is relative to the ships head
                return Convert.ToDouble(Parameters[1].Data, CultureInfo.InvariantCulture);
            }
        }

        public double MWD_WindDirection
        {
            get
            {
                // This is transposed for north
                return Convert.ToDouble(Parameters[1].Data, CultureInfo.InvariantCulture);
            }
        }
        public double MWD_WindSpeed
        {
            get
            {
                return Convert.ToDouble(Parameters[7].Data, CultureInfo.InvariantCulture);
            }
        }

        public NMEA(string d)
        {
            // Runs before Parse so that trailing CR/LF cannot shift the checksum position, which
            // is read from the last three characters.
            _rawText = filterCharacters(d);
            _parameters = new List<NMEAParameter>();

            _ok = Parse();
        }

        private bool Parse()
        {
            try
            {
                // Parse it if it's NMEA
                if (_rawText.Substring(0, 1) != "$" && _rawText.Substring(0, 1) != "!")
                { return false; }

                // Compare and check to see if we're not properly terminated or don't have a checksum
                if (_rawText.Contains("*"))
                {
                    // A '*' that is not exactly three characters from the end rejects the
                    // sentence; sentences without any '*' skip checksum validation entirely.
                    if (_rawText.Substring(_rawText.Length - 3, 1) != "*")
                    { return false; }

                    // Check to see if we have a Valid checksum
                    int check = IntFromHex(_rawText.Substring(_rawText.Length - 2, 2));
                    // IntFromHex returns -1 for lowercase or non-hex digits, which never equals a
                    // checksum in 0..255, so such sentences fail.
                    if (check != Checksum(_rawText))
                    { return false; }
                }

                // Break the input into its parameter parts
                foreach (string param in _rawText.Substring(0, _rawText.Length - (_rawText.Contains("*") ? 3 : 0)).Split(','))
                { _parameters.Add(new NMEAParameter(param)); }

                // Now fix the Sentence to Talker & code correctly
                // See if it's a 3 Talker, "PGRMC" type message

                if (_parameters[0].Data.Length == 6 && _parameters[0].Data[1] == 'P')
                {
                    _talker = _rawText.Substring(1, 1);
                    _code = _rawText.Substring(2, 3);
                }
                else
                {
                    _talker = _rawText.Substring(1, 2);
                    _code = _rawText.Substring(3, 3);
                }

                return true;
            }
            catch (Exception)
            { return false; /* bad format, get out of here */}
        }

        private string filterCharacters(string s)
        {
            string result = "";
            foreach (char c in s)
            {
                // Keeps only characters 32 to 127, so control characters including CR and LF are
                // removed.
                if (c > 31 && c < 128) result += c;
            }
            return result;
        }

        private int Checksum(string sentence)
        {
            int result = 0;
            // XORs every character after the leading '$' or '!' up to the '*', three from the end.
            // The sentence text must therefore still end in "*hh".
            for (int i = 1, j = sentence.Length - 3; i < j; i++) { result ^= sentence[i]; }

            // The mask keeps the result in one byte so that it can be compared with the two-digit
            // hex value.
            return result & 0xFF;
        }

        private int IntFromHex(string hex)
        {
            // Only uppercase digits are in the map, so "4f" gives -1 while "4F" gives 79.
            int result = _hexMap.IndexOf(hex.Substring(0, 1));
            if (result == -1) return -1;

            result = result * 16;
            int temp = _hexMap.IndexOf(hex.Substring(1, 1));
            if (temp == -1) return -1;

            result = result + temp;
            return result;
        }

        private double DegreesLat(NMEAParameter param)
        {
            // Latitude uses two degree digits, so "4807.038" gives 48 + 7.038/60, about 48.1173
            // degrees.
            return StringHelper.LocalizedStringToDouble(param.Data.Substring(0, 2)) + StringHelper.LocalizedStringToDouble(param.Data.Substring(2)) / 60.0f;
        }

        private double DegreesLon(NMEAParameter param)
        {
            // Longitude uses three degree digits, so "01131.000" gives 11 + 31/60, about 11.5167
            // degrees.
            return StringHelper.LocalizedStringToDouble(param.Data.Substring(0, 3)) + StringHelper.LocalizedStringToDouble(param.Data.Substring(3)) / 60.0f;
        }

        public override string ToString()
        {
            // Returns the filtered text, not the exact string passed to the constructor.
            return _rawText;
        }
    }
}
