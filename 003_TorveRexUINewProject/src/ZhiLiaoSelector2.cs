namespace TorveRex.UI.NewProject
{
    /// <summary>
    /// The material selector used when the material service is a mirror (ShowZhiLiaoIP holds
    /// "mirror"): the synced list of the code, titled by the code since the mirror gives no node
    /// text.
    /// </summary>
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector
    {
    }
}
