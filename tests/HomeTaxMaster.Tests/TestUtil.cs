using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace HomeTaxMaster.Tests
{
    /// <summary>
    /// Reaches the private controls and handlers of a form, as a user would through the screen.
    /// </summary>
    static class TestUtil
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            var method = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(owner, args);
        }

        /// <summary>
        /// Runs action while every message box that it opens is answered with OK; returns their texts.
        /// </summary>
        public static string[] AnswerMessageBoxes(Action action)
        {
            var texts = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Field<string>(form, "msgbox_text"));
                        form.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts.ToArray();
        }
    }
}
