/*
 * Collects debug text about a game and shows it in a multiline text box: the strategy name of the
 * players at indexes 1 to 3, then each deck card whose Handed flag is false. The OK menu item sets
 * the dialog result and disposes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MilleBornes;

namespace SmartMilleBornes
{
	public class AboutDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;

		public AboutDlg(Game g)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			System.Text.StringBuilder b = new System.Text.StringBuilder();
			// Only indexes 1, 2 and 3 are read, and each player's Strategy must be non-null or
			// reading Name throws.
			for(int i=1; i<4; i++) {
				Player p = g[i];
				b.Append("Player ").Append(i).Append(":").Append(p.Strategy.Name).Append("\r\n");
			}
			if( g.Deck != null ) {
				b.Append("===== Deck:\r\n");
				// The printed number is the card's position in the whole deck, so skipped handed
				// cards leave gaps: if card 1 is handed, the lines read 0, 2, 3.
				for(int i=0; i<g.Deck.Count; i++) {
					Card c=(Card)g.Deck[i];
					if( c.Handed == false )
						b.Append(i).Append(':').Append(c.Type).Append("\r\n");
				}
			}
			textBox1.Text = b.ToString();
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Multiline = true;
			this.textBox1.Size = new System.Drawing.Size(160, 168);
			this.textBox1.Text = "";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "OK";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// AboutDlg
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox1});
			this.Menu = this.mainMenu1;
			this.Text = "AboutDlg";
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Dispose();
		}


	}
}
