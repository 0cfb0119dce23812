using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Support;

namespace Tests.P003
{
    /// <summary>
    /// Opens a 003 screen as the menu does, finds its controls by name, and answers the file and
    /// folder dialogs that a click opens.
    /// </summary>
    internal static class Screen
    {
        public static T Open<T>() where T : Form, new()
        {
            TestEnvironment.Start();
            T form = new T();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Close(Form form)
        {
            Dialogs.Answer(() => { form.Close(); Application.DoEvents(); }, DialogResult.Yes);
            form.Dispose();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static List<string> Click(Form form, string button, params DialogResult[] answers)
        {
            return Dialogs.Answer(() => Find<Button>(form, button).PerformClick(), answers);
        }

        public static DataGridViewRow Row(DataGridView grid, string 指示書No)
        {
            return grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => (string)r.Cells[0].Value == 指示書No);
        }

        /// <summary>
        /// Runs the action; the file or folder dialog it opens gets the path and is closed with OK,
        /// message boxes are answered with OK. Returns the message box texts. A file dialog is answered
        /// a tick after it shows (Mono's file dialog hangs when closed while it draws the thumbnails
        /// of the pictures in its folder).
        /// </summary>
        public static List<string> Choose(Action action, string path)
        {
            var shown = new HashSet<Form>();
            return Dialogs.Run(action, 50, texts =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                    object dialog = owner == null ? null : owner.GetValue(f);
                    if (dialog is FolderBrowserDialog)
                    {
                        ((FolderBrowserDialog)dialog).SelectedPath = path;
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (dialog is FileDialog && !shown.Add(f))
                    {
                        // The file's folder first: the folder the dialog starts in (its last folder, else
                        // the home's Desktop) may not exist, and Open then only says so.
                        ComboBox name = f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        Button open = f.Controls.OfType<Button>().First(b => b.Text == "Open");
                        name.Text = System.IO.Path.GetDirectoryName(path);
                        open.PerformClick();
                        name.Text = path;
                        open.PerformClick();
                    }
                }
                Dialogs.CloseOpenBoxes(texts, new DialogResult[0]);
            });
        }
    }
}
