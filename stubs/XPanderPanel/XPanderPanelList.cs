// Stand-in for the XPanderPanel library (BSE.Windows.Forms): XPanderPanelList, a stack of
// XPanderPanels of which one at a time is expanded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>
    /// Stacks its visible XPanderPanels from top to bottom in the order they were added. Each
    /// collapsed panel is as high as its caption; the expanded one gets the rest of the height.
    /// Expanding a panel collapses the others.
    /// </summary>
    public partial class XPanderPanelList : System.Windows.Forms.Panel
    {
        private bool _arranging;

        public XPanderPanelList()
        {
            XPanderPanels = new XPanderPanelCollection(this);
        }

        public CaptionStyle CaptionStyle { get; set; }
        public Color GradientBackground { get; set; }
        public PanelColors PanelColors { get; set; }

        /// <summary>The panels of the list (the XPanderPanels among its controls).</summary>
        public XPanderPanelCollection XPanderPanels { get; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            XPanderPanel panel = e.Control as XPanderPanel;
            if (panel != null)
            {
                panel.Dock = DockStyle.None;
                panel.VisibleChanged += PanelVisibleChanged;
                if (panel.Expand)
                    OnPanelExpandChanged(panel);
            }
            base.OnControlAdded(e);
            PerformLayout();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (e.Control is XPanderPanel)
                e.Control.VisibleChanged -= PanelVisibleChanged;
            base.OnControlRemoved(e);
            PerformLayout();
        }

        private void PanelVisibleChanged(object sender, EventArgs e) { PerformLayout(); }

        /// <summary>Called by a panel whose Expand changed: collapses the others when it expanded.</summary>
        internal void OnPanelExpandChanged(XPanderPanel panel)
        {
            if (panel.Expand && !_arranging)
            {
                _arranging = true;
                try
                {
                    foreach (XPanderPanel other in XPanderPanels)
                        if (other != panel)
                            other.Expand = false;
                }
                finally { _arranging = false; }
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Rectangle area = DisplayRectangle;
            List<XPanderPanel> shown = new List<XPanderPanel>();
            foreach (XPanderPanel p in XPanderPanels)
                if (p.ShownInList)
                    shown.Add(p);
            int captions = 0;
            foreach (XPanderPanel p in shown)
                captions += p.CaptionHeight;
            int rest = Math.Max(0, area.Height - captions);
            int y = area.Top;
            foreach (XPanderPanel p in shown)
            {
                int h = p.CaptionHeight + (p.Expand ? rest : 0);
                if (p.Expand)
                    rest = 0;
                p.SetBounds(area.Left, y, area.Width, h);
                y += h;
            }
            foreach (Control c in Controls)
                if (!(c is XPanderPanel))
                    c.SetBounds(area.Left, area.Top, area.Width, area.Height);
        }

        /// <summary>The panels of a list; adding or removing one adds it to or removes it from the list's controls.</summary>
        public partial class XPanderPanelCollection : IEnumerable<XPanderPanel>
        {
            private readonly XPanderPanelList owner;

            internal XPanderPanelCollection(XPanderPanelList owner) { this.owner = owner; }

            private List<XPanderPanel> Panels
            {
                get
                {
                    List<XPanderPanel> list = new List<XPanderPanel>();
                    foreach (Control c in owner.Controls)
                        if (c is XPanderPanel p)
                            list.Add(p);
                    return list;
                }
            }

            public int Count => Panels.Count;

            public XPanderPanel this[int index] => Panels[index];

            public void Add(XPanderPanel panel) { owner.Controls.Add(panel); }

            public void Clear()
            {
                foreach (XPanderPanel p in Panels)
                    owner.Controls.Remove(p);
            }

            public IEnumerator<XPanderPanel> GetEnumerator() { return Panels.GetEnumerator(); }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }
}
