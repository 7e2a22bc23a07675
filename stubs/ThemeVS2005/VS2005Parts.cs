// Stand-in for DockPanelSuite's VS2005 theme package (ThemeVS2005), which is not served.
// Caption of tool-window panes and the auto-hide strip: the program docks only documents, so
// both stay plain.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>Caption bar of a tool-window pane: its caption text.</summary>
    internal sealed class VS2005Caption : DockPaneCaptionBase
    {
        public VS2005Caption(DockPane pane) : base(pane)
        {
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 6;
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.Control);
            TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle, SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>Strips along the DockPanel edges for auto-hidden panes; nothing is auto-hidden here.</summary>
    internal sealed class VS2005AutoHideStrip : AutoHideStripBase
    {
        public VS2005AutoHideStrip(DockPanel panel) : base(panel)
        {
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        protected override IDockContent HitTest(Point point)
        {
            return null;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            return Rectangle.Empty;
        }

        protected override void OnRefreshChanges()
        {
            // The DockPanel sizes this control over its whole client area and relies on Control.Region
            // to keep it to the edge strips. Mono ignores a child control's Region, so the control would
            // hide the dock windows below it; keeping it at the back of the z-order avoids that.
            if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                SendToBack();
            Invalidate();
        }
    }
}
