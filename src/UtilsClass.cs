using System;
using System.Text;

namespace IPPHONE4WINDOWS
{
    public static class UtilsClass
    {
        //перекодирует строку, прочитанную в кодировке From, в кодировку To
        public static string DecodeString(string Str, Encoding From, Encoding To)
        {
            return To.GetString(Encoding.Convert(From, To, From.GetBytes(Str)));
        }

        //оставляет в номере только то, что можно набрать: цифры, '*', '#' и '+' в начале
        public static string FormatNumber(string Number)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in Number.Trim())
            {
                if ((c >= '0' && c <= '9') || c == '*' || c == '#' || (c == '+' && sb.Length == 0))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
