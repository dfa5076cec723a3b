namespace AlvorioWinLib.Common.Entity
{
    /// <summary>
    /// One function of the program as the menu bar and toolbar offer it: its code, its label and,
    /// for functions loaded by reflection, the assembly and full class name of its form.
    /// </summary>
    public class EpModule
    {
        public string ModuleCode = "";
        public string ModuleName = "";
        public string AssemblyName_Form = "";
        public string FullClassName_Form = "";
    }
}
