using System;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// Marks a plug-in class of the bid tool for the shell, which finds it by Code: a module code
    /// ("M_NewFile", "M_ExpQD": the shell's menu functions) or an area code ("23", "362": the
    /// class is that area's own version of the page its name gives). IsOverride: it replaces the
    /// shell's standard class for that code. Written [TBUIAttribute(...)] or [TBUI(...)].
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TBUIAttribute : Attribute
    {
        public TBUIAttribute(string code, bool isOverride)
        {
            Code = code;
            IsOverride = isOverride;
        }

        public string Code { get; private set; }

        public bool IsOverride { get; private set; }
    }
}
