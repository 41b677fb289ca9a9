/*
 * Extension methods that cut a string at the first or last occurrence of a one-character
 * separator, plus one that capitalises the first character. The cutting methods return the literal
 * "ERROR!" when the separator is not exactly one character, and an empty string when it is absent.
 */
using System;

namespace TorlaNex
{
    internal static class StringExtensions
    {
        public static string BeforeFirst(this string theString, string item)
        {
            if (item.Length != 1) return "ERROR!";

            var p1 = theString.IndexOf(item);
            if (p1 < 0) return "";

            return theString.Substring(0, p1);
        }

        public static string BeforeLast(this string theString, string item)
        {
            if (item.Length != 1) return "ERROR!";

            var p1 = theString.LastIndexOf(item);
            if (p1 < 0) return "";

            return theString.Substring(0,p1);
        }

        public static string AfterFirst(this string theString, string item)
        {
            if (item.Length != 1) return "ERROR!";

            // IndexOf gives -1 when absent, making p1 zero for the check below; for "a.b.c" with
            // "." p1 is 2, giving "b.c".
            var p1 = theString.IndexOf(item) + 1;
            if (p1 <= 0) return "";

            return theString.Substring(p1, theString.Length - p1);
        }


        public static string AfterLast(this string theString, string item)
        {
            if (item.Length != 1) return "ERROR!";

            var p1 = theString.LastIndexOf(item) + 1;
            if (p1 <= 0) return "";

            return theString.Substring(p1, theString.Length - p1);
        }

        public static string FirstLetterToUpper(this string str)
        {
            if (str == null)
                return null;

            if (str.Length > 1)
                return char.ToUpper(str[0]) + str.Substring(1);

            // Strings of length 0 or 1 are simply upper-cased, so "" stays "" and "a" becomes "A".
            return str.ToUpper();
        }
    }
}
