namespace BrivoFen.UI.MIREVEX
{
    /// <summary>Called back by frmEditInstructions after a note is saved (frmFrame_CanShuSZ.SetLabel shows it).</summary>
    public delegate void SetLabelHandler();
}
