using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Forms of one test must not meet another test's forms or message loop.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace birdcall.Tests
{
    /// <summary>
    /// Drives forms as a user would: reaches their designer fields and handlers, and answers the
    /// modal dialogs (message boxes, ShowDialog forms) that open meanwhile.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(field, All);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, All).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// The text of a dialog: a message box's message, or a form's caption.
        /// </summary>
        public static string DialogText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", All);
            return fi != null ? (string)fi.GetValue(f) : f.Text;
        }

        /// <summary>
        /// Runs the action; each modal dialog that opens is handed to answer (which may fill it in)
        /// and closed with the result it returns; for None it stays open and is asked again on the
        /// next tick. Gives the texts of the dialogs, in the order they opened.
        /// </summary>
        public static List<string> WithDialogs(Action action, Func<Form, DialogResult> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> known = new HashSet<Form>();
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Modal && f.Visible && !f.IsDisposed)
                    {
                        if (known.Add(f))
                        {
                            seen.Add(DialogText(f));
                        }
                        DialogResult r = answer == null ? DialogResult.OK : answer(f);
                        if (r != DialogResult.None)
                        {
                            f.DialogResult = r;
                        }
                    }
                }
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
            return seen;
        }
    
        /// <summary>
        /// Chooses a path in a file or folder dialog as a user would, and OKs any other dialog;
        /// gives what an answer of WithDialogs returns for it.
        /// </summary>
        public static DialogResult Choose(Form dialog, string path)
        {
            FieldInfo fi = dialog.GetType().GetField("owner", All);
            if (fi == null)
            {
                return DialogResult.OK;
            }
            object owner = fi.GetValue(dialog);
            FileDialog fd = owner as FileDialog;
            if (fd != null)
            {
                Get<ComboBox>(fd, "fileNameComboBox").Text = path;
                Get<Button>(fd, "openSaveButton").PerformClick();
                return DialogResult.None;
            }
            ((FolderBrowserDialog)owner).SelectedPath = path;
            return DialogResult.OK;
        }
    }

    /// <summary>
    /// Base of the test classes that open forms: what a test left open is closed after it, its
    /// unsaved changes dropped, so no later test meets it.
    /// </summary>
    public abstract class FormTests : IDisposable
    {
        public virtual void Dispose()
        {
            Ui.WithDialogs(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.IsDisposed)
                    {
                        f.Close();
                    }
                }
            }, d => DialogResult.No);
        }
    }
}
