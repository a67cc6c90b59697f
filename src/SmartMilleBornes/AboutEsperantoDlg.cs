/*
 * Shows a fixed panel of localized text about Esperanto. The constructor builds the labels, then
 * Localize fills the title and description from Locale string keys and replaces the designer's
 * x-spelled motto with one using the accented letter. OK sets the dialog result, and the second
 * menu item shows a message box with a fixed string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MilleBornes;

namespace SmartMilleBornes
{
	public class AboutEsperantoDlg : System.Windows.Forms.Form, System.IDisposable
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lEspDescr;
		private System.Windows.Forms.Label lPorCxiuj;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label lAboutEsperanto;

		public AboutEsperantoDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, because Localize writes to labels created there.
			Localize();
		}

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
			this.lAboutEsperanto = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.lEspDescr = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lPorCxiuj = new System.Windows.Forms.Label();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			// 
			// lAboutEsperanto
			// 
			this.lAboutEsperanto.Font = new System.Drawing.Font("Nina", 11.25F, System.Drawing.FontStyle.Regular);
			this.lAboutEsperanto.ForeColor = System.Drawing.Color.Black;
			this.lAboutEsperanto.Location = new System.Drawing.Point(8, 8);
			this.lAboutEsperanto.Size = new System.Drawing.Size(160, 22);
			this.lAboutEsperanto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "OK";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// lEspDescr
			// 
			this.lEspDescr.Font = new System.Drawing.Font("Nina", 12F, System.Drawing.FontStyle.Bold);
			this.lEspDescr.ForeColor = System.Drawing.Color.Orange;
			this.lEspDescr.Location = new System.Drawing.Point(8, 32);
			this.lEspDescr.Size = new System.Drawing.Size(160, 112);
			this.lEspDescr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(0, 160);
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.Text = "raldanix 2004-2005";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lPorCxiuj
			// 
			this.lPorCxiuj.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Regular);
			this.lPorCxiuj.ForeColor = System.Drawing.Color.Orange;
			this.lPorCxiuj.Location = new System.Drawing.Point(0, 144);
			this.lPorCxiuj.Size = new System.Drawing.Size(168, 16);
			this.lPorCxiuj.Text = "Por cxiuj en La Mondo!";
			this.lPorCxiuj.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "v.1.01";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// AboutEsperantoDlg
			// 
			this.BackColor = System.Drawing.Color.ForestGreen;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lPorCxiuj,
																		  this.label2,
																		  this.lEspDescr,
																		  this.lAboutEsperanto});
			this.Menu = this.mainMenu1;
			this.Text = "AboutEsperantoDlg";
		}
		#endregion

		private void Localize()
		{
			lAboutEsperanto.Text = Locale.GetString("MENU_ABOUT_ESPERANTO");
			lEspDescr.Text = Locale.GetString("ABOUT_ESPERANTO");
			lPorCxiuj.Text = "Por ĉiuj en La Mondo!";
		}
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("15.02.2005 20:35");
		}

		/// <summary>
		/// Disposing through an IDisposable reference runs this explicit implementation, which
		/// forwards to the base Form's parameterless Dispose.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			base.Dispose();
		}
	}
}
