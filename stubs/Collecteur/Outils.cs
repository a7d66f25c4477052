// Stand-ins for Milavik.CommonDC and Win32Application: not the real libraries.
using System;

namespace Milavik.CommonDC
{
    public static class IHMTools
    {
        static string s_Info;

        /// <summary>Keeps what the collector's client gave of itself.</summary>
        public static void Init(string info)
        {
            s_Info = info;
        }
    }
}

namespace Win32Application
{
    public static class Win32
    {
        /// <summary>
        /// Windows' window manager isn't here: the request to bring that window to the top is
        /// written to standard error.
        /// </summary>
        public static void BringToTheTop(string title, string className, int cmdShow)
        {
            Console.Error.WriteLine("Win32.BringToTheTop(title=\"{0}\", className=\"{1}\", cmdShow={2})", title, className, cmdShow);
        }
    }
}
