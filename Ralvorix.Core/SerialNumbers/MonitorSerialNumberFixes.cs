/*
 * Rebuilds monitor serial numbers from a decoded serial, a hex serial and the model, choosing the
 * rule by manufacturer code. Each rule first checks that its inputs are present and otherwise
 * returns the serial as given. Some rules splice the hex text into the serial, some decode it into
 * characters, and some only insert or drop a character. No rule throws on blank input.
 */
using System;
using System.Linq;

namespace Ralvorix.Core.SerialNumbers
{
    public class MonitorSerialNumberFixes
    {
        /// <summary>
        /// Models whose serials get the ET prefix. They are matched by substring after upper-casing
        /// the model.
        /// </summary>
        private static readonly string[] acerModelsET = { "A221HQL", "A221PHQL", "A231HL", "AL1716",
            "AL2051", "B193", "B243HL", "G195W", "K222HQL", "P226HQV", "S220H", "S231HL", "S240HL", "S242HL",
            "V173", "V193", "V223", "V226HQL", "V233H", "V243H", "V276HL", "X193W", "X223W" };

        /// <summary>
        /// Models whose serials get the MM prefix. They are checked only when no ET rule matched.
        /// </summary>
        private static readonly string[] acerModelsMM = { "AL1916", "B223WL", "B226WL", "B246HL", "G226HQL", "G236HL",
            "G245HQL", "G246HL", "G246HYL", "G237HL", "G276HL", "H257HU", "K242HL", "K246HYL", "S235HL",
            "V176L", "V195WL", "V196L", "V206HQL", "V246HQL", "V246HL", "V276HL" };

        /// <summary>
        /// Codes that match no case, null included, return the serial unchanged.
        /// </summary>
        public static string FixSerial(string serial, string serialHex, string manufacturerCode, string model)
        {
            switch (manufacturerCode)
            {
                case "ACR": return fixSerialAcer(model, serial, serialHex);
                case "PKB": return fixSerialPkb(serial, serialHex);
                case "SAM": return fixSerialSamsung(model, serial, serialHex);
                case "ENC": return fixSerialEnc(serial, serialHex);
                case "LEN": return fixSerialLenovo(model, serial);
                case "PHL": return fixSerialPhillips(model, serial);
                default: return serial;
            }
        }

        private static string fixSerialAcer(string model, string serial, string serialHex)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                return serial; //Use default serial
            }

            // Splicing needs at least 12 characters, because it reads the first 8 and then 4 more
            // starting at index 8.
            if (string.IsNullOrWhiteSpace(serial) || serial.Length < 12)
            {
                return serial; //Use default serial
            }

            // A hex value of eight zeros is treated the same as a missing one.
            if (string.IsNullOrWhiteSpace(serialHex) || serialHex == "00000000")
            {
                return serial; //Leave serial untouched
            }

            // Any model starting with AL also takes the ET branch. A model matching neither list
            // is returned unchanged.
            if (model.ToUpperInvariant().StartsWith("AL") || acerModelsET.Any(m => model.ToUpperInvariant().Contains(m)))
            {
                // Layout: prefix, first 8 characters, the whole hex text, then characters 8 to 11,
                // and anything past 12 is dropped. For example, "ABCDEFGH1234" with "0A1B2C3D"
                // becomes "ETABCDEFGH0A1B2C3D1234".
                serial = "ET" + serial.Substring(0, 8) + serialHex + serial.Substring(8, 4);
            }
            else if (acerModelsMM.Any(m => model.ToUpperInvariant().Contains(m)))
            {
                serial = "MM" + serial.Substring(0, 8) + serialHex + serial.Substring(8, 4);
            }

            return serial;
        }

        private static string fixSerialPkb(string serial, string serialHex)
        {
            if (string.IsNullOrWhiteSpace(serial) || serial.Length < 12)
            {
                return serial; //Use default serial
            }

            if (string.IsNullOrWhiteSpace(serialHex) || serialHex == "00000000")
            {
                return serial; //Leave serial untouched
            }

            // Applies the same ET splice as the Acer rule, but without any model check.
            serial = "ET" + serial.Substring(0, 8) + serialHex + serial.Substring(8, 4);

            return serial;
        }

        private static string fixSerialSamsung(string model, string serial, string serialHex)
        {
            if (string.IsNullOrWhiteSpace(model))
            {
                return serial; //Use default serial
            }

            if (string.IsNullOrWhiteSpace(serial))
            {
                return serial; //Finding a serial for Samsung doesn't make any sense
            }

            if (string.IsNullOrWhiteSpace(serialHex) || serialHex == "00000000")
            {
                return serial; //Leave serial untouched
            }

            // Only models matching this pattern, anywhere in the upper-cased name, get a prefix.
            // Other models keep their serial.
            if (System.Text.RegularExpressions.Regex.IsMatch(model.ToUpperInvariant(), @"S24[A-Z][0-9]50"))
            {
                string eigensn = "";
                // Reads the hex two digits at a time, and a trailing odd digit is ignored.
                for (int i = 0; i + 1 < serialHex.Length; i += 2)
                {
                    string myhex = serialHex.Substring(i, 2);
                    int charCode;
                    // A pair such as 41 parses to 65 and is appended as the character with code
                    // 65. A pair that fails to parse leaves charCode at 0, and zero pairs add
                    // nothing.
                    int.TryParse(myhex, System.Globalization.NumberStyles.HexNumber, null, out charCode);
                    if (charCode > 0)
                        eigensn += (char)charCode;
                }
                // The decoded characters go in front of the existing serial, which is kept whole.
                serial = eigensn + serial;
            }

            return serial;
        }

        private static string fixSerialEnc(string serial, string serialHex)
        {
            // The hex text replaces the serial only when the serial is blank and the hex is
            // neither blank nor all zeros.
            if (string.IsNullOrWhiteSpace(serial) &&
                !string.IsNullOrWhiteSpace(serialHex) &&
                serialHex != "00000000")
            {
                serial = serialHex;
            }

            return serial;
        }

        private static string fixSerialLenovo(string model, string serial)
        {
            if (!string.IsNullOrWhiteSpace(serial) &&
                !string.IsNullOrWhiteSpace(model) &&
                model.ToUpperInvariant().Contains("LT1952P"))
            {
                // Drops the first character for the matching model.
                serial = serial.Substring(1);
            }

            return serial;
        }

        private static string fixSerialPhillips(string model, string serial)
        {
            if (!string.IsNullOrWhiteSpace(serial) && serial.Length > 3 &&
                !string.IsNullOrWhiteSpace(model) &&
                model.ToUpperInvariant().Contains("221S6LCB"))
            {
                // Inserts 'A' after the third character, so "ABC123" becomes "ABCA123". The length
                // check keeps a non-empty tail.
                string front = serial.Substring(0, 3);
                string back = serial.Substring(3);

                serial = front + 'A' + back;
            }

            return serial;
        }
    }
}
