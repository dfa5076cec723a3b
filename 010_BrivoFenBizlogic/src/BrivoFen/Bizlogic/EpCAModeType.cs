namespace BrivoFen.Bizlogic
{
    /// <summary>
    /// How the CA key is reached: not chosen yet, through the browser (IE) or another way; and
    /// which logins CAMode offers: only the local key (none found or its driver missing), only
    /// the head office's scan login (the local key not logged in), or both (the local key
    /// logged in first).
    /// </summary>
    public enum EpCAModeType
    {
        None,
        IE,
        OTHER,
        地方CA未插入或驱动未安装,
        总部扫码地方CA未登录,
        总部扫码地方CA率先登录
    }
}
