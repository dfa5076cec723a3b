namespace BrivoFen.Bizlogic
{
    public partial class ZBContext
    {
        /// <summary>
        /// The folder of a region's own bill check (the schemas ComFunction.CheckQDXML reads);
        /// "" when the region has none, and the bill goes through the XSD check instead.
        /// </summary>
        public string QDHandAreaPath = "";
    }
}
