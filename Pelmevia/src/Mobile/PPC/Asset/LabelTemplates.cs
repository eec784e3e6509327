using System.Windows.Forms;
using Pelmevia.Mobile.PPC.Utility;
namespace  Pelmevia.Mobile.PPC.Asset
{
	/// <summary>
	/// Summary description for LabelTemplates.
	/// </summary>
	public class LabelTemplates: System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds components created by the designer so Dispose can release them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		public LabelTemplates()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			mainMenu1 = new MainMenu();


			this.Menu = mainMenu1;
			// 
			// LabelTemplates
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi ;
			this.Text = "LabelTemplates";
			this.AutoScroll = true;
			

		}
			
		#endregion
	}
		
}
