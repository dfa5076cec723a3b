// Stand-in for the hidden-string lookup that Alvorio.Data calls (StringResources.ResourceLookup).
// The strings are hidden from readers; nothing is decoded here: every lookup gives an empty string,
// so what is built from these strings (provider names, file-path connection strings) is empty.
namespace StringResources
{
    public static class ResourceLookup
    {
        public static string GetString(int index)
        {
            return string.Empty;
        }
    }
}
