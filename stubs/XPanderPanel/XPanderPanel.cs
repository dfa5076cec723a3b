// Stand-in for the XPanderPanel library (BSE.Windows.Forms): XPanderPanel, one collapsible
// section of an XPanderPanelList.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    /// <summary>
    /// A collapsible section. In an XPanderPanelList the list sizes it: expanded it takes the
    /// room the other captions leave, collapsed it is as high as its caption. A click on the
    /// caption expands it (the list then collapses the others) and raises ExpandClick.
    /// </summary>
    public partial class XPanderPanel : BasePanel
    {
        private bool _hot, _pressed;

        public XPanderPanel()
        {
            CustomColors = new CustomXPanderPanelColors();
            Expand = false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomXPanderPanelColors CustomColors { get; }

        /// <summary>
        /// The visibility set on the panel itself; Visible is also false while the list is
        /// not shown yet, which must not take the panel out of the list's layout.
        /// </summary>
        internal bool ShownInList { get; private set; } = true;

        protected override void SetVisibleCore(bool value)
        {
            ShownInList = value;
            base.SetVisibleCore(value);
        }

        /// <summary>Raised when the user clicks the caption, after the panel has expanded.</summary>
        public event EventHandler<EventArgs> ExpandClick;

        protected override void OnExpandChanged()
        {
            XPanderPanelList list = Parent as XPanderPanelList;
            if (list != null)
                list.OnPanelExpandChanged(this);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            bool hot = CaptionRectangle.Contains(e.Location);
            if (hot != _hot) { _hot = hot; Invalidate(CaptionRectangle); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hot = _pressed = false;
            Invalidate(CaptionRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _pressed = e.Button == MouseButtons.Left && CaptionRectangle.Contains(e.Location);
            Invalidate(CaptionRectangle);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool click = _pressed && CaptionRectangle.Contains(e.Location);
            _pressed = false;
            Invalidate(CaptionRectangle);
            if (!click)
                return;
            Expand = true;
            ExpandClick?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomXPanderPanelColors c = CustomColors;
            using (Brush b = new SolidBrush(c.BackColor.IsEmpty ? BackColor : c.BackColor))
                e.Graphics.FillRectangle(b, ClientRectangle);
            bool flat = (Parent as XPanderPanelList)?.CaptionStyle == CaptionStyle.Flat;
            if (_pressed)
                PaintCaption(e.Graphics, c.CaptionPressedGradientBegin, c.CaptionPressedGradientEnd, c.CaptionSelectedText, c.BorderColor, c.CaptionExpandIcon);
            else if (_hot)
                PaintCaption(e.Graphics, c.CaptionSelectedGradientBegin, c.CaptionSelectedGradientEnd, c.CaptionSelectedText, c.BorderColor, c.CaptionExpandIcon);
            else if (Expand && !c.CaptionCheckedGradientBegin.IsEmpty)
                PaintCaption(e.Graphics, c.CaptionCheckedGradientBegin, c.CaptionCheckedGradientEnd, c.CaptionSelectedText, c.BorderColor, c.CaptionExpandIcon);
            else if (flat)
                PaintCaption(e.Graphics, c.FlatCaptionGradientBegin, c.FlatCaptionGradientEnd, c.CaptionText, c.BorderColor, c.CaptionExpandIcon);
            else
                PaintCaption(e.Graphics, c.CaptionGradientBegin, c.CaptionGradientEnd, c.CaptionText, c.BorderColor, c.CaptionExpandIcon);
            base.OnPaint(e);
        }
    }
}
