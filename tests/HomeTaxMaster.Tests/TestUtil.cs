using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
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

        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int to);
        [DllImport("libc")] static extern int open(string path, int flags, int mode);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>
        /// Runs action with the process's standard output, which the programs it starts share, going to a file, until
        /// done holds for what was written there (10 seconds at most); returns it.
        /// </summary>
        public static string Output(Action action, Func<string, bool> done)
        {
            string path = Path.GetTempFileName();
            Console.Out.Flush();
            int saved = dup(1), file = open(path, 577, 420); // O_WRONLY | O_CREAT | O_TRUNC, 0644
            dup2(file, 1);
            close(file);
            try
            {
                action();
                var until = DateTime.Now.AddSeconds(10);
                while (!done(File.ReadAllText(path)) && DateTime.Now < until) System.Threading.Thread.Sleep(50);
                return File.ReadAllText(path);
            }
            finally
            {
                Console.Out.Flush();
                dup2(saved, 1);
                close(saved);
                File.Delete(path);
            }
        }
    }
}
