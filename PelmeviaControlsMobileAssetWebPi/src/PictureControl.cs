/*
 * A XAML user control that shows either a text label for a locally loaded picture or a Telerik
 * HTML placeholder pointing at a picture URI, switching which is visible through three write-only
 * properties; whichever setter runs last decides the display.
 */
namespace Pelmevia.Controls.MobileAsset.Web.PictureControl
{
    using System;
    using System.Windows.Controls;

    public partial class PictureControl : UserControl
    {
        public PictureControl()
        {
            // The setters below use the fields assigned here, so this must run before any property
            // is set.
            InitializeComponent();
        }

        public Uri SourceUri
        {
            set
            {
                this.lblLocal.Visibility = System.Windows.Visibility.Collapsed;
                this.RadHtmlPlaceholderPicture.Visibility = System.Windows.Visibility.Visible;
                this.RadHtmlPlaceholderPicture.SourceUrl = value;
            }
        }

        public bool LoadFromLocal
        {
            set
            {
                // False leaves both visibilities unchanged, so it cannot undo an earlier true;
                // only setting SourceUri shows the placeholder again.
                if (value == true)
                {
                    this.lblLocal.Visibility = System.Windows.Visibility.Visible;
                    this.RadHtmlPlaceholderPicture.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        public bool RemovePicture
        {
            set
            {
                if (value == true)
                {
                    this.lblLocal.Visibility = System.Windows.Visibility.Collapsed;
                    this.RadHtmlPlaceholderPicture.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        #region Initialize Component

        /// <summary>
        /// The _contentLoaded flag turns repeated calls into no-ops, so the XAML is loaded and its
        /// elements looked up once.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/PictureControl;component/PictureControl.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.lblLocal = ((System.Windows.Controls.TextBlock)(this.FindName("lblLocal")));
            this.RadHtmlPlaceholderPicture = ((Telerik.Windows.Controls.RadHtmlPlaceholder)(this.FindName("RadHtmlPlaceholderPicture")));
        }

        #endregion Initialize Component
    }
}
