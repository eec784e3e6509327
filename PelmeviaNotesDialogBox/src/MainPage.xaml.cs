/*
 * Shows a notes string in a text box inside a themed child window. The constructor applies
 * implicit styles, builds the controls, exposes them through three properties and loads the given
 * notes. OK and Cancel set DialogResult, and Cancel also empties the text. The first focus event
 * moves focus into the text box once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Theming;


namespace Pelmevia.NotesDialogBox
{
    public partial class NotesDialogBoxContent : ChildWindow, INotesDialogBoxContent
    {
        /// <summary>
        /// Starts true and is cleared by the first GotFocus, so later focus changes inside the
        /// window are not pulled back to the text box.
        /// </summary>
        private bool m_bFirstTime;
        public TextBox NotesTextBox 
        { 
            get; 
            set; 
        }
         public Button NotesOKButton 
        { 
            get; 
            set; 
        }
         public Button NotesCancelButton 
        { 
            get; 
            set; 
        }
        public NotesDialogBoxContent(string sNotes)
        {
            ImplicitStyleManager.UseApplicationResources = true;
            ImplicitStyleManager.SetApplyMode(this,
                   ImplicitStylesApplyMode.Auto);
            ImplicitStyleManager.Apply(this);

            this.InitializeComponent();

            // Apply the style defined for the current theme
            this.Style = Application.Current.Resources["ChileWindowStyle"] as Style;
            m_bFirstTime = true;

            // These assignments must follow InitializeComponent, which creates txtNotes and the
            // buttons; before it the properties would hold null.
            this.NotesTextBox = txtNotes;
            this.NotesOKButton = OKButton;
            this.NotesCancelButton = CancelButton;
            
            txtNotes.Text = sNotes;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            // Callers that read NotesTextBox after Cancel see an empty string instead of the
            // discarded edits.
            txtNotes.Text = string.Empty;
        }

        private void ChildWindow_GotFocus(object sender, RoutedEventArgs e)
        {
            if (m_bFirstTime)
            {
                txtNotes.Focus();
                m_bFirstTime = false;
            }
        }
    }
}
