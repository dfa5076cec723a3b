namespace BrivoFen.Bizlogic
{
    /// <summary>How the CA key is reached: not chosen yet, through the browser (IE) or another way.</summary>
    public enum EpCAModeType
    {
        None,
        IE,
        OTHER
    }
}
