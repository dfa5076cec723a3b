using BrivoFen.Bizlogic.Common;

namespace BrivoFen.Bizlogic.Component
{
    public partial class GlobalCache
    {
        /// <summary>
        /// True when the program offers only the bill's ceiling-price filing (setting IsOnlyQDFB
        /// "1"): the tender's checks and body are then left out.
        /// </summary>
        public bool IsOnlyQDFB()
        {
            return Frame_Config.GetConfigValue("IsOnlyQDFB") == "1";
        }

    }
}
