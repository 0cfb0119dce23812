using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Support;

namespace Tests.P006
{
    /// <summary>
    /// Answers the windows that the sales list and the balance sheet open modally: each open form
    /// whose type name has a handler is handed to it once (the save dialog's window is
    /// "DialogForm"), and message boxes get the answers, as Dialogs.Answer does.
    /// </summary>
    internal static class SalesListDialogs
    {
        public static List<string> Run(Action action, Dictionary<string, Action<Form>> handlers, params DialogResult[] answers)
        {
            var handled = new HashSet<Form>();
            return Dialogs.Run(action, 50, texts =>
            {
                Dialogs.CloseOpenBoxes(texts, answers);
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    Action<Form> handler;
                    if (!form.Visible || handled.Contains(form) || !handlers.TryGetValue(form.GetType().Name, out handler)) continue;
                    handled.Add(form);
                    // Run from the message loop, not inside the tick, so that the timer goes on
                    // answering what the handler opens.
                    form.BeginInvoke(handler, form);
                }
            });
        }

        /// <summary>
        /// Runs the step again (three times at most) while the file it should write is missing:
        /// under Xvfb a modal window now and then closes before the timer has answered it.
        /// </summary>
        public static List<string> Retry(string path, Func<List<string>> step)
        {
            List<string> texts = step();
            for (int i = 0; i < 2 && path != null && !System.IO.File.Exists(path); i++)
            {
                texts = step();
            }
            return texts;
        }

        /// <summary>
        /// Types the path into the save dialog and saves, or cancels it when the path is null.
        /// </summary>
        public static Action<Form> SaveAs(string path)
        {
            return form =>
            {
                object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                if (path != null)
                {
                    // Into the file's folder first: the folder the dialog starts in (its last folder,
                    // else the home's Desktop) may not exist, and Save then only says so.
                    object view = Field<object>(dialog, "mwfFileView");
                    view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) })
                        .Invoke(view, new object[] { null, System.IO.Path.GetDirectoryName(path) });
                    Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                }
                Field<Button>(dialog, path == null ? "cancelButton" : "openSaveButton").PerformClick();
            };
        }

        private static T Field<T>(object dialog, string name)
        {
            return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
