// Stand-in for the obfuscator's hidden-string store tbar.bl. It decodes nothing and holds no
// text of its own: bcz(id) returns the entry for id from Tablo, which whoever runs the code fills
// (the stand-in portal under stubs/Portal does so on start).
using System.Collections.Generic;

namespace tbar
{
    public static class bl
    {
        public static readonly Dictionary<int, string> Tablo = new Dictionary<int, string>();

        public static string bcz(int id)
        {
            return Tablo[id];
        }
    }
}
