/*
 * Shows a borderless, maximized form covered by one stretched picture from the form's resources.
 * On Load, the picture box is fitted to the window's client area so the image fills the screen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SmartMilleBornes
{
	/// <summary>
	/// Summary description for SplashForm.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		#region Fields
		private System.Windows.Forms.PictureBox pictureBox;
		#endregion Fields

		#region Constructors
		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
			}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashForm));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Size = new System.Drawing.Size(176, 224);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox.ParentChanged += new System.EventHandler(this.pictureBox_ParentChanged);
			// 
			// SplashForm
			// 
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ClientSize = new System.Drawing.Size(176, 220);
			this.Controls.Add(this.pictureBox);
			this.Text = "SplashForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.SplashForm_Load);

		}
		#endregion
		private void pictureBox_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

		private void SplashForm_Load(object sender, System.EventArgs e)
		{
			// Maximizing again before reading ClientSize makes the picture fit the maximized
			// window rather than the designer's 176 by 220 size.
			WindowState = FormWindowState.Maximized;
			pictureBox.Top = 0;
			pictureBox.Left = 0;
			pictureBox.Width = ClientSize.Width;
			pictureBox.Height = ClientSize.Height;

			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		}

		/// <summary>
		/// Its EventHandler signature lets it be subscribed directly to an event, which then closes
		/// the splash.
		/// </summary>
		public void KillMe(Object o, EventArgs e)
		{
			Close();
		}
		#endregion Methods
	}
}
