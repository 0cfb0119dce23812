using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Support
{
    /// <summary>
    /// Answers the message boxes that an action shows, so that no test waits on a dialog.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Runs the action on this thread; each message box it shows is answered with the next of
        /// the answers (the last one repeats). Returns the texts of the message boxes, in order.
        /// </summary>
        public static List<string> Answer(Action action, params DialogResult[] answers)
        {
            return Run(action, 30, texts => CloseOpenBoxes(texts, answers));
        }

        /// <summary>
        /// Runs the action on this thread while a timer calls onTick every interval ms, with the
        /// list that collects the message box texts. Returns that list.
        /// </summary>
        public static List<string> Run(Action action, int interval, Action<List<string>> onTick)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = interval };
            timer.Tick += (s, e) => onTick(texts);
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Closes the message boxes that are open now (also from another thread's loop).
        /// </summary>
        public static void CloseOpenBoxes(List<string> texts, DialogResult[] answers)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name != "MessageBoxForm" || !form.Visible) continue;
                DialogResult answer = answers.Length == 0 ? DialogResult.OK
                    : answers[Math.Min(texts.Count, answers.Length - 1)];
                lock (texts) texts.Add(MessageText(form));
                if (form.InvokeRequired) form.BeginInvoke((Action)(() => form.DialogResult = answer));
                else form.DialogResult = answer;
            }
        }

        private static string MessageText(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? form.Text : (string)field.GetValue(form);
        }
    }
}
