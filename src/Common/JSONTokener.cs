/*
 * Parses JSON text by recursive descent over one string, with a single cursor, pos, shared by
 * every reader. nextValue skips whitespace, branches on the first character and hands off to
 * readObject, readArray, nextString or readLiteral. These call nextValue again for nested values,
 * so one call consumes one complete value and leaves pos just after it. Objects come back as
 * Hashtable, arrays as ArrayList, and strings may use single or double quotes. syntaxError adds
 * the cursor position to each FormatException it builds.
 */
using System.Collections;
using System.Globalization;
using System.Text;

namespace Common
{
    public class JSONTokener
    {
        public Hashtable nameValuePairs;

        private string @in;

        /// <summary>
        /// pos is the index of the next unread character. Every reader advances it and nothing
        /// resets it, so repeated nextValue calls read successive values from the same text.
        /// </summary>
        private int pos;

        /// <summary>
        /// The constructor keeps the text and reads nothing yet; nameValuePairs stays null until it is
        /// assigned.
        /// </summary>
        public JSONTokener(string @in)
        {
            this.@in = @in;
        }

        /// <summary>
        /// Reads the next value: an object as a Hashtable, an array as an ArrayList, a string, a
        /// number (long, or double with a fraction or exponent), true, false or null.
        /// </summary>
        public object nextValue()
        {
            int c = nextClean();
            switch (c)
            {
                case -1:
                    throw syntaxError("End of input");
                case '{':
                    return readObject();
                case '[':
                    return readArray();
                case '\'':
                case '"':
                    return nextString((char)c);
                default:
                    // Steps back over the character nextClean consumed, so readLiteral sees the
                    // literal from its first character.
                    pos--;
                    return readLiteral();
            }
        }

        /// <summary>
        /// Reads up to the given closing quote, which is consumed, and resolves the backslash escapes.
        /// </summary>
        public string nextString(char quote)
        {
            StringBuilder builder = new StringBuilder();
            while (pos < @in.Length)
            {
                char c = @in[pos++];
                if (c == quote)
                {
                    return builder.ToString();
                }
                if (c == '\\')
                {
                    // A backslash as the last character leaves no escape to read, so the loop ends
                    // and the string is reported unterminated.
                    if (pos == @in.Length)
                    {
                        break;
                    }
                    builder.Append(readEscape(@in[pos++]));
                }
                else
                {
                    builder.Append(c);
                }
            }
            throw syntaxError("Unterminated string");
        }

        private char readEscape(char escaped)
        {
            switch (escaped)
            {
                case 'u':
                    if (pos + 4 > @in.Length)
                    {
                        throw syntaxError("Unterminated escape sequence");
                    }
                    pos += 4;
                    return (char)int.Parse(@in.Substring(pos - 4, 4), NumberStyles.HexNumber);
                case 't':
                    return '\t';
                case 'b':
                    return '\b';
                case 'n':
                    return '\n';
                case 'r':
                    return '\r';
                case 'f':
                    return '\f';
                // Unlisted escapes such as \", \\ and \/ yield the escaped character itself, and
                // so does any other letter: \q yields q.
                default:
                    return escaped;
            }
        }

        private Hashtable readObject()
        {
            Hashtable result = new Hashtable();
            if (nextClean() == '}')
            {
                return result;
            }
            // Steps back over the non-brace character so that nextValue rereads it as the start of
            // the first key.
            pos--;
            while (true)
            {
                object name = nextValue();
                if (nextClean() != ':')
                {
                    throw syntaxError("Expected ':' after " + name);
                }
                // Keys can be any value and are turned into strings: a null key becomes "null",
                // true becomes "True" and 12 becomes "12". A repeated key overwrites the earlier
                // entry.
                result[name == null ? "null" : name.ToString()] = nextValue();
                int c = nextClean();
                if (c == '}')
                {
                    return result;
                }
                if (c != ',')
                {
                    throw syntaxError("Unterminated object");
                }
            }
        }

        private ArrayList readArray()
        {
            ArrayList result = new ArrayList();
            if (nextClean() == ']')
            {
                return result;
            }
            pos--;
            while (true)
            {
                // A trailing comma, as in [1,], makes nextValue meet ']' as a literal. The literal
                // is empty, so parsing throws "Expected literal value".
                result.Add(nextValue());
                int c = nextClean();
                if (c == ']')
                {
                    return result;
                }
                if (c != ',')
                {
                    throw syntaxError("Unterminated array");
                }
            }
        }

        private object readLiteral()
        {
            int start = pos;
            // A literal runs until a brace, bracket, colon, comma, semicolon, quote or whitespace
            // character, so in {"a":12} the literal 12 stops at '}'.
            while (pos < @in.Length && "{}[]:,;\"' \t\r\n".IndexOf(@in[pos]) < 0)
            {
                pos++;
            }
            string literal = @in.Substring(start, pos - start);
            if (literal.Length == 0)
            {
                throw syntaxError("Expected literal value");
            }
            if (literal == "null")
            {
                return null;
            }
            if (literal == "true" || literal == "false")
            {
                return literal == "true";
            }
            long integer;
            double number;
            // Text without '.', 'e' or 'E' is tried as a long first: "-7" gives long -7. "1e3"
            // goes straight to double and gives 1000. "99999999999999999999" overflows long and
            // comes back as the double 1e20.
            if (literal.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && long.TryParse(literal, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out integer))
            {
                return integer;
            }
            if (!double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                throw syntaxError("Unexpected literal " + literal);
            }
            return number;
        }

        private int nextClean()
        {
            while (pos < @in.Length)
            {
                char c = @in[pos++];
                if (c != ' ' && c != '\t' && c != '\r' && c != '\n')
                {
                    return c;
                }
            }
            // -1 cannot match any char (0 to 65535), so it marks end of input. nextValue reports
            // it as "End of input"; in the object and array readers it is not a valid delimiter,
            // so they throw an unterminated error.
            return -1;
        }

        private System.FormatException syntaxError(string message)
        {
            // pos is the index just after the last consumed character. For "[1 2]" the error reads
            // "Unterminated array at character 4", because the '2' at index 3 has been read.
            return new System.FormatException(message + " at character " + pos);
        }
    }
}
