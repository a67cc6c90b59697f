/*
 * Shows debug details of one Player in a scrolling text box, with a single menu item that toggles
 * between two views. The constructor stores the player and renders the About view: name, team,
 * human flag, strategy, each non-null hand card with its Useless value, and memory. The toggle
 * item shows History, then rewires its own Click handler and caption so that the next click
 * returns to About. OK clears the player reference and disposes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MilleBornes;

namespace SmartMilleBornes
{
	public class AboutPlayerDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Set by the constructor and read by both views.
		/// </summary>
		private Player p=null;

		public AboutPlayerDlg(Player p)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.p = p;
			showAbout();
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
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
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Multiline = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(160, 168);
			this.textBox1.Text = "";
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "History";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_ClickHistory);
			// 
			// AboutPlayerDlg
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox1});
			this.Menu = this.mainMenu1;
			this.Text = "AboutPlayerDlg";
		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			p = null;
			this.Dispose();
		}
		private void showAbout() {
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Append(p.Name).Append("-").Append(p.Team).Append("\r\n");
			b.Append("human=").Append(p.isHumanPlayer).Append("\r\n");
			b.Append("strategy=").Append(p.Strategy.Name).Append("\r\n");
			
			b.Append("Hand:\r\n");
			// Hand may hold null slots, and those are skipped.
			foreach(Card c in p.Hand) {
				if( c != null)
					b.Append(c.Type).Append(" (").Append(c.Useless).Append(")\r\n");
			}
			b.Append("=====\r\n");
			b.Append("Memory:\r\n");
			b.Append( p.Memory.ToString() ).Append("\r\n");
			textBox1.Text = b.ToString();
		}
		private void showHistory() {
			textBox1.Text = p.History.ToString();
		}

		private void menuItem2_ClickAbout(object sender, System.EventArgs e)
		{
			showAbout();
			// Removing a new delegate for the same method unsubscribes the existing one, so one
			// handler stays attached and clicks alternate About, History, About.
			menuItem2.Click -= new EventHandler(menuItem2_ClickAbout);
			menuItem2.Click += new EventHandler(menuItem2_ClickHistory);
			menuItem2.Text = "History";
		}

		private void menuItem2_ClickHistory(object sender, System.EventArgs e)
		{
			showHistory();			
			menuItem2.Click -= new EventHandler(menuItem2_ClickHistory);
			menuItem2.Click += new EventHandler(menuItem2_ClickAbout);
			menuItem2.Text = "About";
		}
	}
}
