// Stand-in for the string decryptor that an obfuscator puts into the program's assembly (compiled into
// it from here). It decodes nothing: each hidden string is shown as a token made of the letter S and
// the number's digits, so -538658036 gives "S538658036".
using System;
using System.Globalization;

internal static class StringDecryptor
{
    internal static string DecodeString(int number)
    {
        return "S" + Math.Abs((long)number).ToString(CultureInfo.InvariantCulture);
    }
}
