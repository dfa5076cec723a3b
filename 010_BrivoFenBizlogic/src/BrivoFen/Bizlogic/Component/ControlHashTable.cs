namespace BrivoFen.Bizlogic.Component
{
    /// <summary>Class names of the pages and dialogs opened through ControlMethod.GetFormFromHash.</summary>
    public static class ControlHashTable
    {
        public const string frmBiaoDuanList = "frmBiaoDuanList";
    }
}
