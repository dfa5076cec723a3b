namespace BrivoFen.Bizlogic.Component
{
    /// <summary>Names of the template's tables.</summary>
    public static class GlobalStringTable
    {
        /// <summary>The template's definition: its version (FileVersionGuid), code and name.</summary>
        public const string AlvorioPingShenDef = "Alvorio_PingShenDef";
    }
}
