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
        private const int MinTabWidth = 80; // tabs shrink down to this before some are scrolled away
        private const int ListWidth = 18;   // the "all tabs" button shown when not all tabs fit

        private int _first;             // first tab shown when not all tabs fit
        private int _hoverClose = -1;   // tab index whose close mark is under the mouse
        private int _pressedClose = -1; // tab index whose close mark got the mouse down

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
        /// Tab rectangles in client coordinates (Rectangle.Empty for a tab that is not shown).
        /// Tabs shrink when space is short; if even that is not enough, the strip scrolls so that the
        /// active tab is shown, and <paramref name="listButton"/> gets the "all tabs" button.
        /// </summary>
        private Rectangle[] LayoutTabs(out Rectangle listButton)
        {
            listButton = Rectangle.Empty;
            int count = Tabs.Count;
            Rectangle[] rects = new Rectangle[count];
            if (count == 0) return rects;

            int[] widths = new int[count];
            int total = 0;
            for (int i = 0; i < count; i++)
            {
                string text = Tabs[i].Content.DockHandler.TabText ?? string.Empty;
                widths[i] = TextRenderer.MeasureText(text, Font).Width + 2 * Pad + (HasCloseMark(i) ? CloseSize + 2 : 0);
                total += widths[i] + Gap;
            }

            int top = IsDocument ? 3 : 0;
            int height = Math.Max(1, ClientSize.Height - 3);
            int available = ClientSize.Width - Gap;
            if (total > available)
            {
                int shrunk = 0;
                for (int i = 0; i < count; i++)
                {
                    widths[i] = Math.Min(widths[i], Math.Max(MinTabWidth, (int)((long)widths[i] * available / total) - Gap));
                    shrunk += widths[i] + Gap;
                }
                if (shrunk > available)
                {
                    available -= ListWidth;
                    listButton = new Rectangle(ClientSize.Width - ListWidth, top, ListWidth, height);
                    int active = Tabs.IndexOf(DockPane.ActiveContent);
                    _first = Math.Max(0, Math.Min(_first, count - 1));
                    if (active >= 0)
                    {
                        if (active < _first) _first = active;
                        while (_first < active && Span(widths, _first, active) > available) _first++;
                    }
                    while (_first > 0 && Span(widths, _first - 1, count - 1) <= available) _first--;
                }
                else
                    _first = 0;
            }
            else
                _first = 0;

            int x = Gap;
            for (int i = _first; i < count; i++)
            {
                if (i > _first && x + widths[i] > available + Gap) break; // the rest are not shown
                rects[i] = new Rectangle(x, top, widths[i], height);
                x += widths[i] + Gap;
            }
            return rects;
        }

        private static int Span(int[] widths, int from, int to)
        {
            int sum = 0;
            for (int i = from; i <= to; i++) sum += widths[i] + Gap;
            return sum;
        }

        private Rectangle[] LayoutTabs()
        {
            Rectangle ignored;
            return LayoutTabs(out ignored);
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
            Invalidate(); // the layout always scrolls to the active tab
        }

        protected override void OnRefreshChanges()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle listButton;
            Rectangle[] rects = LayoutTabs(out listButton);
            IDockContent active = DockPane.ActiveContent;

            // the line between the strip and the content
            int lineY = IsDocument ? ClientSize.Height - 1 : 0;
            g.DrawLine(SystemPens.ControlDark, 0, lineY, ClientSize.Width, lineY);

            for (int i = 0; i < rects.Length; i++)
            {
                Rectangle r = rects[i];
                if (r.IsEmpty) continue;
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
                    DrawCloseMark(g, CloseRect(r), content.DockHandler.CloseButton, i == _hoverClose, selected);
            }

            if (!listButton.IsEmpty)
            {
                int cx = listButton.X + listButton.Width / 2, cy = listButton.Y + listButton.Height / 2;
                g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 4, cy - 2), new Point(cx + 5, cy - 2), new Point(cx, cy + 3) });
            }
        }

        internal static void DrawCloseMark(Graphics g, Rectangle box, bool enabled, bool hot, bool strong)
        {
            if (hot && enabled)
            {
                g.FillRectangle(SystemBrushes.ControlLight, box);
                g.DrawRectangle(SystemPens.ControlDark, box.X, box.Y, box.Width - 1, box.Height - 1);
            }
            Color color = !enabled ? SystemColors.GrayText : (strong || hot ? SystemColors.ControlText : SystemColors.ControlDark);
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

        private void ShowTabList(Rectangle listButton)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Font = Font;
            for (int i = 0; i < Tabs.Count; i++)
            {
                IDockContent content = Tabs[i].Content;
                ToolStripMenuItem item = new ToolStripMenuItem(content.DockHandler.TabText);
                item.Checked = content == DockPane.ActiveContent;
                item.Click += delegate
                {
                    if (DockPane.DisplayingContents.Contains(content))
                        ChangeSelection(delegate { DockPane.ActiveContent = content; });
                };
                menu.Items.Add(item);
            }
            menu.Closed += delegate
            {
                if (IsHandleCreated && !IsDisposed) BeginInvoke(new MethodInvoker(menu.Dispose)); // after the item's Click
                else menu.Dispose();
            };
            menu.Show(this, new Point(listButton.Right, listButton.Bottom), ToolStripDropDownDirection.BelowLeft);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Rectangle listButton;
                LayoutTabs(out listButton);
                if (listButton.Contains(e.Location))
                {
                    ShowTabList(listButton);
                    return;
                }
                int close = HitTestClose(e.Location);
                if (close >= 0)
                {
                    _pressedClose = close; // closed on mouse up, like a button
                    return;
                }
            }
            if (e.Button == MouseButtons.Middle)
            {
                int index = HitTest(e.Location);
                if (index >= 0) CloseTab(index);
                return;
            }
            ChangeSelection(delegate { base.OnMouseDown(e); }); // the base class selects the clicked tab
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            int pressed = _pressedClose;
            _pressedClose = -1;
            if (pressed >= 0 && e.Button == MouseButtons.Left)
            {
                if (HitTestClose(e.Location) == pressed)
                    CloseTab(pressed);
                _hoverClose = -1;
                Invalidate();
                return;
            }
            base.OnMouseUp(e); // right click shows the content's TabPageContextMenu, if any
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int hover = HitTestClose(e.Location);
            if (hover != _hoverClose)
            {
                _hoverClose = hover;
                Invalidate();
            }
            // No drag-and-drop docking in this stand-in: the base class would start a docking drag here.
            if (e.Button != MouseButtons.Left)
                base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_hoverClose != -1)
            {
                _hoverClose = -1;
                Invalidate();
            }
        }
    }
}
