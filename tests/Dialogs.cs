using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Renlaza.Tests
{
    /// <summary>
    /// Answers the modal dialogs the configurator opens while a test drives it: a message box gets
    /// Answer and its text is kept in Messages; any other dialog is handed to OnDialog.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Timer timer = new Timer { Interval = 100 };
        // Weak, so that a closed dialog can be collected while the test goes on.
        private readonly ConditionalWeakTable<Form, object> handled = new ConditionalWeakTable<Form, object>();

        public List<string> Messages { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.OK;
        public Action<Form> OnDialog { get; set; }

        public Dialogs()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Private);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(form));
                        form.DialogResult = Answer;
                    }
                    else if (OnDialog != null && !handled.TryGetValue(form, out _))
                    {
                        handled.Add(form, null);
                        // Run from a timer of its own, so this one is free to answer the message
                        // boxes it opens.
                        Form dialog = form;
                        Timer once = new Timer { Interval = 1 };
                        once.Tick += (s, a) =>
                        {
                            once.Dispose();
                            OnDialog(dialog);
                        };
                        once.Start();
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Calls a private member of the program as its own events do.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Private).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Private).GetValue(target);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
