namespace BrivoFen_UI.Code
{
    /// <summary>The detailed review's ways of counting valid bids (ParameterSet.PWS values).</summary>
    public static class PWSType
    {
        public const string 筑龙换算分法 = "1";
        public const string 智联招标 = "2";
        public const string 众和智诚 = "3";
    }

    /// <summary>The parts' codes as the pages rename them (PingBiao_PFD.PFDType).</summary>
    public static class PFDType
    {
        public const string 技术标 = "2";
        public const string 商务标 = "3";
    }
}
