// Stand-in for the hidden-string lookups that the decompiled code calls (ZS.Decode.qZdWvqGMnV and
// l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV). The strings are hidden from readers; nothing is
// decoded here: every lookup gives an empty string, so whatever is compared with or built from them
// (area names, versions, messages, paths) is empty.
namespace ZS
{
    public static class Decode
    {
        public static string qZdWvqGMnV(int index)
        {
            return string.Empty;
        }
    }
}

namespace l2vD8Fitdl8qSVEp19
{
    public static class mEqmoE9UxRmX9ogcto
    {
        public static string qZdWvqGMnV(int index)
        {
            return string.Empty;
        }
    }
}
