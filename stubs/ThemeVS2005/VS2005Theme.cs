// Stand-in for DockPanelSuite's VS2005 theme package (ThemeVS2005), which is not served.
// Plain, small implementation: only what DockPanel 3.1.1 needs to show and close contents.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>A minimal theme that sets every extender factory DockPanelSuite 3.1.1 requires.</summary>
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            Skin = new DockPanelSkin();
            // ColorPalette, ImageService and PaintingService stay null: the 3.1.1 core copes with a
            // null palette (it keeps the DockPanel's own colours) and only the tool strip extender uses them.
            DockPanelExtender x = Extender;
            Factories f = new Factories();
            x.DockPaneFactory = f;
            x.FloatWindowFactory = f;
            x.DockWindowFactory = f;
            x.DockPaneCaptionFactory = f;
            x.DockPaneStripFactory = f;
            x.AutoHideStripFactory = f;
            x.AutoHideWindowFactory = f;
            x.DockPaneSplitterControlFactory = f;
            x.WindowSplitterControlFactory = f;
            x.DockIndicatorFactory = f;
            x.DockOutlineFactory = f;
            x.PaneIndicatorFactory = f;
            x.PanelIndicatorFactory = f;
        }

        private sealed class Factories :
            DockPanelExtender.IDockPaneFactory,
            DockPanelExtender.IFloatWindowFactory,
            DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory,
            DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPane CreateDockPane(IDockContent content, DockState visibleState, bool show)
            { return new Pane(content, visibleState, show); }
            public DockPane CreateDockPane(IDockContent content, FloatWindow floatWindow, bool show)
            { return new Pane(content, floatWindow, show); }
            public DockPane CreateDockPane(IDockContent content, DockPane previousPane, DockAlignment alignment, double proportion, bool show)
            { return new Pane(content, previousPane, alignment, proportion, show); }
            public DockPane CreateDockPane(IDockContent content, Rectangle floatWindowBounds, bool show)
            { return new Pane(content, floatWindowBounds, show); }

            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane)
            { return new Float(dockPanel, pane); }
            public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
            { return new Float(dockPanel, pane, bounds); }

            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            { return new Window(dockPanel, dockState); }

            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new VS2005Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new VS2005DockPaneStrip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new VS2005AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }

            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
            { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
            /// <summary>
            /// The outline made here draws nothing, and both indicators below are hidden and report
            /// DockStyle.None from HitTest, so a dragged content is never docked anywhere. The
            /// library's VS2005 theme, unlike this stub, shows docking guides and an outline of the
            /// drop target while dragging.
            /// </summary>
            public DockOutlineBase CreateDockOutline() { return new NullOutline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new NullIndicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new NullIndicator(); }
        }

        // DockPane, FloatWindow, DockWindow and AutoHideWindowControl only have protected (or
        // otherwise not directly usable) constructors, so the factories use these thin subclasses.
        private sealed class Pane : DockPane
        {
            public Pane(IDockContent c, DockState s, bool show) : base(c, s, show) { }
            public Pane(IDockContent c, FloatWindow w, bool show) : base(c, w, show) { }
            public Pane(IDockContent c, DockPane p, DockAlignment a, double prop, bool show) : base(c, p, a, prop, show) { }
            public Pane(IDockContent c, Rectangle r, bool show) : base(c, r, show) { }
        }

        private sealed class Float : FloatWindow
        {
            public Float(DockPanel panel, DockPane pane) : base(panel, pane) { }
            public Float(DockPanel panel, DockPane pane, Rectangle bounds) : base(panel, pane, bounds) { }
        }

        private sealed class Window : DockWindow
        {
            public Window(DockPanel panel, DockState state) : base(panel, state) { }
        }

        private sealed class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel panel) : base(panel) { }
        }

        /// <summary>Splitter of a dock window; the program docks only documents, so it never drags.</summary>
        private sealed class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost _host;
            public WindowSplitter(ISplitterHost host) { _host = host; }

            protected override int SplitterSize
            {
                get { return _host.DockPanel.Theme.Measures.SplitterSize; }
            }

            /// <summary>
            /// StartDrag does nothing in this stub, so dock-window splitters cannot be dragged. In
            /// the library's VS2005 theme, dragging a splitter resizes the windows beside it.
            /// </summary>
            protected override void StartDrag() { }
        }

        /// <summary>Drag-and-drop docking is not offered: the outline draws nothing.</summary>
        private sealed class NullOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        /// <summary>Invisible dock target: never reports a hit, so a drop never docks anywhere.</summary>
        private sealed class NullIndicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator, DockPanel.IHitTest
        {
            public NullIndicator() { Size = new Size(1, 1); Visible = false; }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    GraphicsPath path = new GraphicsPath();
                    path.AddRectangle(ClientRectangle);
                    return path;
                }
            }

            public DockStyle Status { get; set; }
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
        }
    }
}
