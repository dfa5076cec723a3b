using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Finding pages: by class name from the form list, or among the controls shown.</summary>
    public static partial class ControlMethod
    {
        private static readonly Dictionary<string, BaseForm> forms = new Dictionary<string, BaseForm>();

        /// <summary>
        /// The form of the class name in GlobalCache.UIList: the one made before while it is not
        /// disposed, else a new one. Null when the list has no window class of that name.
        /// </summary>
        public static BaseForm GetFormFromHash(string name)
        {
            BaseForm form;
            if (forms.TryGetValue(name, out form) && !form.IsDisposed)
                return form;
            Type type;
            if (!GlobalCache.Instance.UIList.TryGetValue(name, out type) || !typeof(BaseForm).IsAssignableFrom(type))
                return null;
            // A page made for a mark (frmHelp(string)) gets its name as the mark.
            form = (BaseForm)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : Activator.CreateInstance(type, name));
            forms[name] = form;
            return form;
        }

        /// <summary>The control below parent named or typed name; a page shown by its panel counts.</summary>
        public static Control FindControl(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                Control page = child.Tag as BaseForm;
                if (Matches(child, name))
                    return child;
                if (page != null && Matches(page, name))
                    return page;
                Control found = FindControl(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The same search as FindControl, for a page's cache name ("frm" + chapter id).</summary>
        public static Control FindControlName(Control parent, string name)
        {
            return FindControl(parent, name);
        }

        private static bool Matches(Control control, string name)
        {
            return control.Name == name || control.GetType().Name == name;
        }
    }
}
