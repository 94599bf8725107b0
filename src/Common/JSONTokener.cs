using System.Collections;

namespace Common
{
    public class JSONTokener
    {
        public Hashtable nameValuePairs;

        /// <summary>
        /// The constructor stores nothing, so nameValuePairs stays null until it is assigned.
        /// </summary>
        public JSONTokener(string @in)
        {
        }

        public object nextValue() { return null; }

        public string nextString(char quote) { return null; }
    }
}
