namespace BrivoFen.Bizlogic.Component
{
    /// <summary>A module without a window of its own: the main window runs it by its module code.</summary>
    public interface IRunner
    {
        void RunModule();
    }
}
