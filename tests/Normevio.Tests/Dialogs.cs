/*
 * Lets a test answer a modal form before it opens. A WinForms timer ticks every 100 ms, including
 * inside the modal message loop, finds the first open form that matches, stops itself and then
 * acts on it once.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Normevio.Tests
{
    static class Dialogs
    {
        // Acts on the first open form that matches, from inside the modal loop that shows it.
        public static Timer When(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        public static void Close<T>(DialogResult result, Action before = null) where T : Form
        {
            When(f => f is T, f =>
            {
                if (before != null)
                    before();
                // Setting DialogResult on a modal form ends its ShowDialog with that result. The
                // before action runs first, so it can change the state that a retry will see.
                f.DialogResult = result;
            });
        }
    }
}
