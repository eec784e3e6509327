using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pelmevia.PinningButtonControl
{
    public partial class PinningButton : UserControl
    {
        /// <summary>
        /// Tracks which picture Pin or UnPin last showed; starts unpinned and is not changed by
        /// clicks.
        /// </summary>
        private bool bIsPinned = false;
        /// <summary>
        /// Set by a left press on this control and cleared by leaving it, so a release only counts
        /// as a click after a press that stayed inside.
        /// </summary>
        private bool bIsClicked = false;
        // propagate the Clicked event
        public event RoutedEventHandler Click;

        public PinningButton()
        {
            // Required to initialize variables
            InitializeComponent();

            // Raises Click on left release, in addition to the inner button's own Click, so one
            // press may reach handlers twice.
            this.MouseLeftButtonUp += new MouseButtonEventHandler(Throw_Click);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(LeftMouseIsDown);
            this.MouseLeave += new MouseEventHandler(MouseLeft);
            ToolTipService.SetToolTip(pinButton, "Click this button to keep this value.");

        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var pinupimage = (FrameworkElement)GetTemplateChild("PinUp");
            var pindownimage = (FrameworkElement)GetTemplateChild("PinDown");

            if (pinupimage != null)
            {
                pinupimage.Visibility = Visibility.Visible;
            }
            if (pindownimage != null)
            {
                pindownimage.Visibility = Visibility.Collapsed;
            }
            // Resets the flag together with imagePinUp and imagePinDown, so after a new template the
            // flag and the shown picture agree.
            UnPin();
        }

        // Some default event called when pinning button is clicked
        private void pinButton_Click(object sender, RoutedEventArgs e)
        {
                if ( Click != null)
                    Click(this,e);
        }
        private void LeftMouseIsDown(object sender, MouseButtonEventArgs e)
        {
            bIsClicked = true;
        }
        private void MouseLeft(object sender, MouseEventArgs e)
        {
            bIsClicked = false;
        }
        private void Throw_Click(object sender, MouseButtonEventArgs e)
        {
            if (( Click != null) && (bIsClicked  == true))
            {
                Click(this, new RoutedEventArgs());
                // Cleared after raising so a second release without a new press raises nothing;
                // without a Click handler it stays set.
                bIsClicked = false;
            }
        }
        // "Pin" - show the pinned image
        public void Pin()
        {
            // update the control - the visibility of the image back so it's displayed right
            if (imagePinUp != null)
            {
                imagePinUp.Visibility = Visibility.Collapsed;
            }
            if (imagePinDown != null)
            {
                imagePinDown.Visibility = Visibility.Visible;
            }
            bIsPinned = true;
        }
        // "UnPin" - show the unpinned image
        public void UnPin()
        {
            // update the control - the visibility of the image back so it's displayed right
            if (imagePinUp != null)
            {
                imagePinUp.Visibility = Visibility.Visible;
            }
            if (imagePinDown != null)
            {
                imagePinDown.Visibility = Visibility.Collapsed;
            }
            bIsPinned = false;
        }
        /// <summary>
        /// Reports the last Pin or UnPin call, not the visible picture.
        /// </summary>
        public bool IsPinned()
        {
            return bIsPinned;
        }
    }
}
