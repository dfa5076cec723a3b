namespace BrivoFen.Bizlogic.Component
{
    public partial class GlobalCache
    {
        /// <summary>Starts a progress display in the status bar at nought (the variant's final-file page).</summary>
        public void OnInitProcessBar(string stepInfo, string message, int maxVal)
        {
            OnInitProcessBar(stepInfo, message, maxVal, 0);
        }
    }
}
