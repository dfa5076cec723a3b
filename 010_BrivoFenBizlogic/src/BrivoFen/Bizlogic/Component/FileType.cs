namespace BrivoFen.Bizlogic.Component
{
    /// <summary>The documents of a project; the values are the template's FileType codes.</summary>
    public enum FileType
    {
        ZBDocument = 2,
        DYDocument = 3,
        BYDocument = 5
    }
}
