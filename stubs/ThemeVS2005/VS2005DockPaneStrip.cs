// Stand-in for DockPanelSuite's VS2005 theme package (ThemeVS2005), which is not served.
// Tab strip of a dock pane: one tab per content (TabText), a small close mark on document tabs.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    internal sealed class VS2005DockPaneStrip : DockPaneStripBase
    {
        private const int Gap = 2;          // space before the first tab and between tabs
        private const int Pad = 8;          // horizontal text padding inside a tab
        private const int CloseSize = 13;   // the close mark's square

        public VS2005DockPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Control;
        }

        private bool IsDocument { get { return Appearance == DockPane.AppearanceStyle.Document; } }

        private bool HasCloseMark(int index)
        {
            return IsDocument && Tabs[index].Content.DockHandler.CloseButtonVisible;
        }

        protected override int MeasureHeight()
        {
            return Math.Max(Font.Height, CloseSize) + 9;
        }

        /// <summary>
        /// Tab rectangles in client coordinates. When the tabs do not fit, they all shrink alike.
        /// </summary>
        private Rectangle[] LayoutTabs()
        {
            int count = Tabs.Count;
            Rectangle[] rects = new Rectangle[count];
            int[] widths = new int[count];
            int total = 0;
            for (int i = 0; i < count; i++)
            {
                string text = Tabs[i].Content.DockHandler.TabText ?? string.Empty;
                widths[i] = TextRenderer.MeasureText(text, Font).Width + 2 * Pad + (HasCloseMark(i) ? CloseSize + 2 : 0);
                total += widths[i] + Gap;
            }

            int available = ClientSize.Width - Gap;
            int x = Gap;
            for (int i = 0; i < count; i++)
            {
                int width = total > available ? (int)((long)widths[i] * available / total) - Gap : widths[i];
                rects[i] = new Rectangle(x, IsDocument ? 3 : 0, Math.Max(1, width), Math.Max(1, ClientSize.Height - 3));
                x += width + Gap;
            }
            return rects;
        }

        private static Rectangle CloseRect(Rectangle tab)
        {
            return new Rectangle(tab.Right - Pad / 2 - CloseSize, tab.Y + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        protected override int HitTest(Point point)
        {
            Rectangle[] rects = LayoutTabs();
            for (int i = 0; i < rects.Length; i++)
                if (rects[i].Contains(point)) return i;
            return -1;
        }

        private int HitTestClose(Point point)
        {
            int index = HitTest(point);
            if (index < 0 || !HasCloseMark(index)) return -1;
            return CloseRect(LayoutTabs()[index]).Contains(point) ? index : -1;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            int index = Tabs.IndexOf(tab);
            return index < 0 ? Rectangle.Empty : LayoutTabs()[index];
        }

        public override GraphicsPath GetOutline(int index)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle[] rects = LayoutTabs();
            if (index >= 0 && index < rects.Length && !rects[index].IsEmpty)
                path.AddRectangle(RectangleToScreen(rects[index]));
            return path;
        }

        protected override void EnsureTabVisible(IDockContent content)
        {
            Invalidate(); // every tab is always shown
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle[] rects = LayoutTabs();
            IDockContent active = DockPane.ActiveContent;

            // the line between the strip and the content
            int lineY = IsDocument ? ClientSize.Height - 1 : 0;
            g.DrawLine(SystemPens.ControlDark, 0, lineY, ClientSize.Width, lineY);

            for (int i = 0; i < rects.Length; i++)
            {
                Rectangle r = rects[i];
                IDockContent content = Tabs[i].Content;
                bool selected = content == active;

                if (selected)
                {
                    g.FillRectangle(SystemBrushes.Window, r);
                    g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height);
                    if (IsDocument && DockPane.IsActiveDocumentPane)
                        g.FillRectangle(SystemBrushes.Highlight, r.X, r.Y, r.Width, 2);
                }
                else
                {
                    g.DrawLine(SystemPens.ControlDark, r.Right, r.Y + 4, r.Right, r.Bottom - 4);
                }

                Rectangle textRect = new Rectangle(r.X + Pad, r.Y, r.Width - 2 * Pad, r.Height);
                if (HasCloseMark(i))
                    textRect.Width -= CloseSize + 2;
                TextRenderer.DrawText(g, content.DockHandler.TabText, Font, textRect,
                    selected ? SystemColors.ControlText : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis |
                    TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);

                if (HasCloseMark(i))
                    DrawCloseMark(g, CloseRect(r), content.DockHandler.CloseButton, selected);
            }
        }

        internal static void DrawCloseMark(Graphics g, Rectangle box, bool enabled, bool strong)
        {
            Color color = !enabled ? SystemColors.GrayText : (strong ? SystemColors.ControlText : SystemColors.ControlDark);
            using (Pen pen = new Pen(color, 1.6f))
            {
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int m = 3;
                g.DrawLine(pen, box.X + m, box.Y + m, box.Right - m - 1, box.Bottom - m - 1);
                g.DrawLine(pen, box.Right - m - 1, box.Y + m, box.X + m, box.Bottom - m - 1);
                g.SmoothingMode = old;
            }
        }

        /// <summary>
        /// Runs a selection change inside DockPanel.SuspendLayout(true)/ResumeLayout(true, true), as
        /// DockContent.Show does, so the DockPanel refreshes ActiveContent/ActiveDocument afterwards.
        /// On Mono (no focus hooks, no WM_MOUSEACTIVATE for child controls) only that updates them.
        /// </summary>
        private void ChangeSelection(Action change)
        {
            DockPanel panel = DockPane.DockPanel;
            panel.SuspendLayout(true);
            try
            {
                change();
                if (!DockPane.IsDisposed && DockPane.ActiveContent != null)
                    DockPane.Activate();
            }
            finally
            {
                panel.ResumeLayout(true, true);
            }
        }

        /// <summary>Closes a tab's content unless its CloseButton is off (HideOnClose hides it instead).</summary>
        private void CloseTab(int index)
        {
            if (index < 0 || index >= Tabs.Count || !Tabs[index].Content.DockHandler.CloseButton) return;
            // TryCloseTab: DockPane.CloseContent (DockHandler.Close, or Hide with HideOnClose), then
            // selects the neighbouring tab.
            ChangeSelection(delegate { TryCloseTab(index); });
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            int close = e.Button == MouseButtons.Left ? HitTestClose(e.Location) : -1;
            if (close >= 0)
                CloseTab(close);
            else
                ChangeSelection(delegate { base.OnMouseDown(e); }); // the base class selects the clicked tab
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // No drag-and-drop docking in this stand-in: the base class would start a docking drag here.
            if (e.Button != MouseButtons.Left)
                base.OnMouseMove(e);
        }
    }
}
