// Stand-in for the hidden-string lookup StringTable.Get(n) that 008's frmNewZB.Designer.cs (the new-project
// form's designer code) calls from namespace BrivoFen.UI without a using of its own: the class sits in
// the global namespace, as the obfuscator's lookup classes do. Nothing is decoded: every lookup gives
// an empty string, so the fonts, control names, texts and grid bindings built from them are empty.
public static class StringTable
{
    public static string Get(int index)
    {
        return string.Empty;
    }
}
