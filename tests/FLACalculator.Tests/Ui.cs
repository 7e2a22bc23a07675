using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FLACalculator.Tests
{
    /// <summary>
    /// Reaches the forms' private parts and docks tests the way New log does.
    /// </summary>
    static class Ui
    {
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        public static Form1 ShowForm1()
        {
            var form1 = new Form1();
            form1.Show();
            return form1;
        }

        public static frmTest Dock(Form1 form1, int idTest, string name, FLACalculations calculations, Color color, bool visible = true)
        {
            var f = new frmTest(name) { flaCalculations = calculations.Copy(), IdTest = idTest, GpuColor = color };
            f.Show(Get<DockPanel>(form1, "dockPanelMain"));
            f.TestVisible = visible;
            return f;
        }

        /// <summary>
        /// Answers the next modal windows (message boxes, dialogs) once each is shown: handle
        /// gets the window and returns the result it is closed with.
        /// </summary>
        public static Timer Answer<T>(int count, Func<T, DialogResult> handle) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T box = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (box == null)
                    return;
                if (--count == 0)
                    timer.Dispose();
                box.DialogResult = handle(box);
            };
            timer.Start();
            return timer;
        }

        public static void Answer(DialogResult result, int count = 1)
        {
            Answer<Form>(count, box => result);
        }
    }
}
