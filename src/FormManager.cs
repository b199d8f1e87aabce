/*
 * Holds one start-up form and one management form, created once and reused by every show and hide
 * call; constructing the context shows the start-up form straight away.
 */
using System.Windows.Forms;

namespace ModLauncher
{
    public class FormManager : ApplicationContext
    {
        private Form1 m_fManageForm = null;
        private StartUpForm m_sufStartForm = null;

        public FormManager ()
        {
            initialise();
        }

        private void initialise ()
        {
            m_fManageForm = new Form1();
            m_sufStartForm = new StartUpForm();
            ShowStartup();
        }

        public void ShowStartup ()
        {
            // ShowDialog is modal, so this returns only after the dialog closes, and that includes
            // the call made from the constructor.
            m_sufStartForm.ShowDialog();
        }

        public void HideStartup ()
        {
            m_sufStartForm.Hide();
        }

        public void ShowManageForm ()
        {
            m_fManageForm.ShowDialog();
        }

        public void HideManageForm ()
        {
            m_fManageForm.Hide();
        }
    }
}
