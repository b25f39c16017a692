using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Does a host's part in the tests: shows controls on a form under Xvfb, clicks and types with
/// real X events (xdotool), and answers the modal message boxes the controls open.
/// </summary>
static class Host
{
    static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();
    static Thread ui;

    /// <summary>
    /// Runs a test on the one thread that owns every window, as a host's UI thread does; Mono's
    /// X11 driver loses timers and events when forms come and go on xunit's pool threads.
    /// </summary>
    public static void Run(Action test)
    {
        lock (work)
        {
            if (ui == null)
            {
                ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
                ui.IsBackground = true;
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
            }
        }
        Exception failure = null;
        using (ManualResetEvent done = new ManualResetEvent(false))
        {
            work.Add(() =>
            {
                try { test(); }
                catch (Exception e) { failure = e; }
                finally { done.Set(); }
            });
            done.WaitOne();
        }
        if (failure != null)
            throw new Exception(failure.Message, failure);
    }

    public static Form Show(params Control[] controls)
    {
        Form f = new Form();
        f.StartPosition = FormStartPosition.Manual;
        f.Location = new Point(0, 0);
        f.Size = new Size(700, 500);
        int y = 0;
        foreach (Control c in controls)
        {
            c.Location = new Point(10, 10 + y);
            y += c.Height + 10;
            f.Controls.Add(c);
        }
        f.Show();
        PointAt(f);
        Pump(100);
        return f;
    }

    /// <summary>
    /// The control of that name anywhere inside parent.
    /// </summary>
    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true)[0];
    }

    static Control marshal;

    /// <summary>
    /// Runs the thread's message loop for ms milliseconds, and on until any dialog opened
    /// meanwhile has closed. A loop is needed rather than Application.DoEvents, which under Mono
    /// skips the controls' PreProcessMessage. The loop is woken from another thread rather than
    /// by a Forms timer, which Mono's nested loops can leave unfired.
    /// </summary>
    public static void Pump(int ms = 200)
    {
        if (marshal == null)
        {
            marshal = new Control();
            marshal.CreateControl();
        }
        List<Form> before = new List<Form>(OpenForms());
        DateTime giveUp = DateTime.Now.AddSeconds(20);
        using (ApplicationContext loop = new ApplicationContext())
        {
            Action check = null;
            Action later = () => ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(ms);
                marshal.BeginInvoke(check);
            });
            check = () =>
            {
                foreach (Form f in OpenForms())
                    if (f.Modal && f.Visible && !before.Contains(f) && DateTime.Now < giveUp)
                    {
                        later();
                        return;
                    }
                loop.ExitThread();
            };
            later();
            Application.Run(loop);
        }
    }

    /// <summary>
    /// Shows the dialog modally and does the steps inside its message loop; returns its result.
    /// The thread's UI culture, which the language tests change, is put back afterwards.
    /// </summary>
    public static DialogResult Drive(Form dialog, Action steps)
    {
        Exception failure = null;
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
        t.Interval = 300;
        t.Tick += delegate
        {
            t.Stop();
            try
            {
                PointAt(dialog);
                steps();
            }
            catch (Exception e) { failure = e; }
            if (dialog.Visible && dialog.DialogResult == DialogResult.None) dialog.DialogResult = DialogResult.Abort;
        };
        t.Start();
        CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
        DialogResult result = dialog.ShowDialog();
        Thread.CurrentThread.CurrentUICulture = culture;
        t.Dispose();
        if (failure != null) throw new Exception("steps failed", failure);
        return result;
    }

    public static void Xdotool(string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            p.WaitForExit();
        Pump();
    }

    /// <summary>
    /// With no window manager X gives the keyboard to the window under the pointer, and Mono
    /// activates the form that gets it.
    /// </summary>
    static void PointAt(Control c)
    {
        Point s = c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
        Xdotool(string.Format("mousemove {0} {1}", s.X, s.Y));
        c.Focus();
        Pump(100);
    }

    public static void Click(Control c, Point p)
    {
        Point s = c.PointToScreen(p);
        Xdotool(string.Format("mousemove {0} {1} click 1", s.X, s.Y));
    }

    public static void Click(Control c)
    {
        Click(c, new Point(c.Width / 2, c.Height / 2));
    }

    public static void Type(Control c, string text)
    {
        PointAt(c);
        Xdotool("type --delay 40 '" + text + "'");
    }

    public static void Key(Control c, string key)
    {
        PointAt(c);
        Xdotool("key " + key);
    }

    /// <summary>
    /// Raises Activated as a window manager would when it gives the form the focus: under Xvfb
    /// with no window manager Mono never does.
    /// </summary>
    public static void Activate(Form f)
    {
        typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// What the screen shows of the control.
    /// </summary>
    public static Bitmap Snap(Control c)
    {
        c.Refresh();
        Pump();
        Bitmap bmp = new Bitmap(c.Width, c.Height);
        using (Graphics g = Graphics.FromImage(bmp))
            g.CopyFromScreen(c.PointToScreen(Point.Empty), Point.Empty, c.Size);
        return bmp;
    }

    public static bool Near(Color a, Color b)
    {
        return Math.Abs(a.R - b.R) < 40 && Math.Abs(a.G - b.G) < 40 && Math.Abs(a.B - b.B) < 40;
    }

    /// <summary>
    /// Runs act and answers each message box it opens, with the button of that result or by
    /// closing it; returns "caption|text" for each.
    /// </summary>
    public static List<string> AnswerMessageBoxes(Action act, DialogResult answer = DialogResult.None)
    {
        List<string> seen = new List<string>();
        System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
        t.Interval = 50;
        t.Tick += delegate
        {
            foreach (Form f in new List<Form>(OpenForms()))
            {
                if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(f.Text + "|" + text.GetValue(f));
                Button button = null;
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text.Replace("&", "") == answer.ToString()) button = (Button)c;
                if (button != null) button.PerformClick();
                else f.Close();
            }
        };
        t.Start();
        try { act(); Pump(); }
        finally { t.Stop(); t.Dispose(); }
        return seen;
    }

    static IEnumerable<Form> OpenForms()
    {
        foreach (Form f in Application.OpenForms) yield return f;
    }
}
