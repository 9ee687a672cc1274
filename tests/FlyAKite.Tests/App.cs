using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlyAKiteTests
{
    /// <summary>
    /// Starts the program the way StartupForm.Main and its Run button do, and ends it through the
    /// run window's File > Exit.
    /// </summary>
    public sealed class App : IDisposable
    {
        public StartupForm Startup;
        public RunForm Run;

        public App(int maxFlights = 1000)
        {
            new Global();
            Global.parmsDone = true;
            Startup = new StartupForm();
            Startup.Show();
            Get<TextBox>(Startup, "textBoxMaxFlights").Text = maxFlights.ToString();
            Click(Startup, "buttonRun");
            Run = Global.objRunForm;
        }

        public string Pane { get { return Global.runTextOut.Text; } }

        public void Key(Keys key)
        {
            Call(Run, "richTextOut_KeyDown", Run, new KeyEventArgs(key));
        }

        /// <summary>Writes a data file, names it as the data file and presses F7.</summary>
        public void Load(string name, string text)
        {
            File.WriteAllText(name, text);
            Common.dataFile = name;
            Key(Keys.F7);
        }

        public T Open<T>(Keys key) where T : Form
        {
            Key(key);
            return Application.OpenForms.OfType<T>().Last();
        }

        public void Dispose()
        {
            Common.running = false;
            if (!Run.IsDisposed && Global.runFormUp) Call(Run, "menuItemExit_Click", Run, EventArgs.Empty);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close();
            if (!Startup.IsDisposed) Startup.Dispose();
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Label(Control parent, string name)
        {
            return Get<Label>(parent, name).Text;
        }

        /// <summary>Types text into textBox+field and tells whether button+field then accepts it.</summary>
        public static bool Accepts(Control form, string field, string text)
        {
            Get<TextBox>(form, "textBox" + field).Text = text;
            return Get<Button>(form, "button" + field).Enabled;
        }

        public static void Click(Control parent, string name)
        {
            Get<Button>(parent, name).PerformClick();
        }

        public static object Field(object target, string name)
        {
            Type t = target.GetType();
            while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) t = t.BaseType;
            return t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(target, args);
        }

        /// <summary>Pumps window messages, so timers tick, for the given time.</summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// Runs act on the first open form that fits once a modal loop pumps messages, as a user
        /// would act on a dialog the program shows.
        /// </summary>
        public static void WhenShown(Func<Form, bool> fits, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && fits(x));
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            timer.Start();
        }
    }
}
