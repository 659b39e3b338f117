/*
 * Left-pads a string with a fixed character up to a target length and leaves longer strings alone.
 */
namespace Ralvorix.Core.Converters.Strings
{
    public class PadLeadingCharacterConverter : IConverter<string>
    {
        private readonly int length;
        private readonly char character;

        public PadLeadingCharacterConverter(char character, int length)
        {
            this.character = character;
            this.length = length;
        }

        public string Convert(string s)
        {
            if (s == null) return null;

            // If s is already at or over the length, missingLength is zero or negative and the
            // loop does not run. For example, length 5 with '0' turns "42" into "00042".
            int missingLength = length - s.Length;

            for (int i = 0; i < missingLength; i++)
            {
                s = character + s;
            }

            return s;
        }
    }
}
