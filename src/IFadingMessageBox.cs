/*
 * Declares a message box that is shown and then fades out after a given time, optionally with an
 * icon.
 */
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;

namespace ModLauncher
{
    public interface IFadingMessageBox
    {
        void ShowAndFade(string message, string title, double TimeToFade);
        void ShowAndFade(string message, string title, double TimeToFade, FadingMessageBox.FadingMessageBoxIcon icon);
    }
}
