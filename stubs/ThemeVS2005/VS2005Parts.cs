// Stand-in for DockPanelSuite's VS2005 theme package (ThemeVS2005), which is not served.
// Caption of tool-window panes and the auto-hide strip, kept plain and small.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>Caption bar of a tool-window pane: caption text and a close mark.</summary>
    internal sealed class VS2005Caption : DockPaneCaptionBase
    {
        private const int CloseSize = 13;
        private bool _closePressed;

        public VS2005Caption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override int MeasureHeight()
        {
            return Math.Max(Font.Height, CloseSize) + 6;
        }

        private bool HasCloseMark
        {
            get { return DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButtonVisible; }
        }

        private Rectangle CloseRect
        {
            get { return new Rectangle(ClientSize.Width - CloseSize - 4, (ClientSize.Height - CloseSize) / 2, CloseSize, CloseSize); }
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool active = DockPane.IsActivated;
            Graphics g = e.Graphics;
            g.Clear(active ? SystemColors.ActiveCaption : SystemColors.Control);
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            Rectangle text = new Rectangle(4, 0, ClientSize.Width - 8 - (HasCloseMark ? CloseSize + 4 : 0), ClientSize.Height);
            TextRenderer.DrawText(g, DockPane.CaptionText, Font, text,
                active ? SystemColors.ActiveCaptionText : SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis |
                TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            if (HasCloseMark)
                VS2005DockPaneStrip.DrawCloseMark(g, CloseRect, DockPane.ActiveContent.DockHandler.CloseButton, false, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Not calling the base class: it would start a drag-and-drop docking operation.
            if (e.Button != MouseButtons.Left) return;
            if (HasCloseMark && CloseRect.Contains(e.Location))
                _closePressed = true;
            else
                DockPane.Activate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool pressed = _closePressed;
            _closePressed = false;
            if (pressed && HasCloseMark && CloseRect.Contains(e.Location))
            {
                DockPane.CloseActiveContent(); // respects CloseButton and HideOnClose
                return;
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>Strips along the DockPanel edges for auto-hidden panes: one text tab per content.</summary>
    internal sealed class VS2005AutoHideStrip : AutoHideStripBase
    {
        private const int Pad = 6;

        public VS2005AutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Control;
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        private static readonly DockState[] Sides =
        {
            DockState.DockTopAutoHide, DockState.DockBottomAutoHide, DockState.DockLeftAutoHide, DockState.DockRightAutoHide
        };

        private static bool IsVertical(DockState side)
        {
            return side == DockState.DockLeftAutoHide || side == DockState.DockRightAutoHide;
        }

        private IEnumerable<KeyValuePair<Tab, Rectangle>> LayoutTabs()
        {
            foreach (DockState side in Sides)
            {
                Rectangle strip = GetTabStripRectangle(side);
                if (strip.IsEmpty) continue;
                bool vertical = IsVertical(side);
                int pos = vertical ? strip.Y : strip.X;
                PaneCollection panes = GetPanes(side);
                for (int p = 0; p < panes.Count; p++)
                {
                    TabCollection tabs = panes[p].AutoHideTabs;
                    for (int t = 0; t < tabs.Count; t++)
                    {
                        Tab tab = tabs[t];
                        int length = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, Font).Width + 2 * Pad;
                        Rectangle r = vertical
                            ? new Rectangle(strip.X, pos, strip.Width, length)
                            : new Rectangle(pos, strip.Y, length, strip.Height);
                        yield return new KeyValuePair<Tab, Rectangle>(tab, r);
                        pos += length + 2;
                    }
                    pos += 8; // space between panes
                }
            }
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
                if (item.Value.Contains(point)) return item.Key.Content;
            return null;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
                if (item.Key == tab) return item.Value;
            return Rectangle.Empty;
        }

        protected override void OnRefreshChanges()
        {
            // The DockPanel sizes this control over its whole client area and relies on Control.Region
            // to keep it to the edge strips. Mono ignores a child control's Region, so the control would
            // hide the dock windows below it; keeping it at the back of the z-order avoids that (the
            // edge strips never overlap the dock windows, which sit inside the DockPanel's padding).
            if (Parent != null && Parent.Controls.GetChildIndex(this) != Parent.Controls.Count - 1)
                SendToBack();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            using (StringFormat centered = new StringFormat(StringFormatFlags.NoWrap))
            {
                centered.Alignment = StringAlignment.Center;
                centered.LineAlignment = StringAlignment.Center;
                foreach (KeyValuePair<Tab, Rectangle> item in LayoutTabs())
                {
                    Rectangle r = item.Value;
                    g.FillRectangle(SystemBrushes.ControlLightLight, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    string text = item.Key.Content.DockHandler.TabText;
                    if (r.Height > r.Width)
                    {
                        // left/right strips: text turned by 90 degrees
                        GraphicsState state = g.Save();
                        g.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
                        g.RotateTransform(90);
                        g.DrawString(text, Font, SystemBrushes.ControlText, new RectangleF(-r.Height / 2f, -r.Width / 2f, r.Height, r.Width), centered);
                        g.Restore(state);
                    }
                    else
                        g.DrawString(text, Font, SystemBrushes.ControlText, r, centered);
                }
            }
        }
    }
}
