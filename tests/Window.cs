using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace WindowsFormsApplication_AirSet.Tests
{
    /// <summary>
    /// Drives FrmMain as Program starts it: shown, clicked, and pumped until a condition holds.
    /// </summary>
    public static class Window
    {
        /// <summary>
        /// A new window on a new simulated programmer, after the start's firmware query.
        /// </summary>
        public static FrmMain Start()
        {
            CH9326DLL.Programmer = new SimulatedProgrammer();
            FrmMain main = new FrmMain();
            main.Show();
            WaitFor(() => Status(main).StartsWith("Programmer Firmware Version"));
            return main;
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.Less(watch.ElapsedMilliseconds, 15000, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static string Status(FrmMain main)
        {
            return Field<Label>(main, "label_NFC_STATUS").Text;
        }

        public static T Page<T>(FrmMain main) where T : Form
        {
            return Field<Panel>(main, "panel_home").Controls.OfType<T>().Single();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a tool strip button and, where it ends a read or write, waits until the
        /// buttons are enabled again.
        /// </summary>
        public static void Click(FrmMain main, string button)
        {
            Field<ToolStripButton>(main, button).PerformClick();
            WaitFor(() => Field<ToolStripButton>(main, "toolStripBtn_Read").Enabled && Field<ToolStripButton>(main, "toolStripBtn_Write").Enabled);
        }

        /// <summary>
        /// Clicks a button that opens Mono's file dialog, and answers it with path.
        /// </summary>
        public static void ClickWithFile(FrmMain main, string button, string path)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer() { Interval = 300 };
            answer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().Last();
                if (dialog == main)
                {
                    return;
                }
                answer.Stop();
                ComboBox name = All(dialog).OfType<ComboBox>().First(c => !c.Text.StartsWith("("));
                name.Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            answer.Start();
            Field<ToolStripButton>(main, button).PerformClick();
            answer.Dispose();
        }

        private static Control[] All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }
    }
}
