using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModLauncher.Tests
{
    /// <summary>
    /// A temporary game folder laid from stubs/game and the launcher's own mods files, made the
    /// working folder for as long as the test runs.
    /// </summary>
    internal sealed class GameFolder : IDisposable
    {
        private readonly string m_strPreviousDirectory = Environment.CurrentDirectory;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "ModLauncherTest-" + Guid.NewGuid().ToString("N"));

        public GameFolder([CallerFilePath] string strThisFile = "")
        {
            string strRepository = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(strThisFile), "..", ".."));
            copyFolder(Path.Combine(strRepository, "stubs", "game"), Root);
            copyFolder(Path.Combine(strRepository, "src", "mods"), Path.Combine(Root, "mods"));
            Directory.CreateDirectory(Path.Combine(Root, "mods", "origin"));
            Environment.CurrentDirectory = Root;
            Notices.Clear();
        }

        public string this[string strRelativePath]
        {
            get { return Path.Combine(Root, strRelativePath.Replace('\\', '/')); }
        }

        /// <summary>
        /// Every file below the folder with its bytes, to tell that nothing changed.
        /// </summary>
        public Dictionary<string, string> Snapshot()
        {
            return Directory.GetFiles(Root, "*", SearchOption.AllDirectories)
                .ToDictionary(f => f.Substring(Root.Length), f => Convert.ToBase64String(File.ReadAllBytes(f)));
        }

        /// <summary>
        /// Cuts a data.xml off after its first file element, as an interrupted copy leaves it.
        /// </summary>
        public void CutAfterFirstFile(string strRelativePath)
        {
            string strText = File.ReadAllText(this[strRelativePath]);
            File.WriteAllText(this[strRelativePath], strText.Substring(0, strText.IndexOf("</file>") + "</file>".Length));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_strPreviousDirectory;
            Directory.Delete(Root, true);
        }

        private static void copyFolder(string strSource, string strDestination)
        {
            Directory.CreateDirectory(strDestination);
            foreach (string strFile in Directory.GetFiles(strSource))
                File.Copy(strFile, Path.Combine(strDestination, Path.GetFileName(strFile)));
            foreach (string strFolder in Directory.GetDirectories(strSource))
                copyFolder(strFolder, Path.Combine(strDestination, Path.GetFileName(strFolder)));
        }
    }

    /// <summary>
    /// Runs forms on a thread of their own, clicks and hovers their controls as the mouse would,
    /// and reads the notice that FadingMessageBox showed last.
    /// </summary>
    internal static class Ui
    {
        public static void Run(Action action)
        {
            Exception exception = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { exception = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the form did not finish");
            if (exception != null)
                throw new TargetInvocationException(exception);
        }

        public static T Find<T>(Form form, string strName) where T : Control
        {
            return (T)form.Controls[strName];
        }

        /// <summary>
        /// Raises the event of the named control ("Click", "MouseHover", "MouseLeave") through its
        /// protected On-method, so the handler runs as the designer wired it.
        /// </summary>
        public static void Raise(Form form, string strName, string strEvent)
        {
            Control control = form.Controls[strName];
            typeof(Control).GetMethod("On" + strEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        public static string Label(Form form, string strName)
        {
            return form.Controls[strName].Text;
        }
    }

    internal static class Notices
    {
        private static readonly FieldInfo s_fiAlive = field("isAlive");
        private static readonly FieldInfo s_fiTitle = field("_title");
        private static readonly FieldInfo s_fiMessage = field("_message");

        public static string Title { get { return (string)s_fiTitle.GetValue(null); } }
        public static string Message { get { return (string)s_fiMessage.GetValue(null); } }

        /// <summary>
        /// A notice that is still showing drops every new one, so this waits until it has faded.
        /// </summary>
        public static void Clear()
        {
            Thread.Sleep(200);
            while ((bool)s_fiAlive.GetValue(null))
                Thread.Sleep(100);
            s_fiTitle.SetValue(null, null);
            s_fiMessage.SetValue(null, null);
        }

        private static FieldInfo field(string strName)
        {
            return typeof(FadingMessageBox).GetField(strName, BindingFlags.Static | BindingFlags.NonPublic);
        }
    }
}
