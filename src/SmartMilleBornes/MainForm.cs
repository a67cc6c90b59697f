using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MilleBornes;

namespace SmartMilleBornes
{
	/// <summary>
	/// The main window: both teams' tables, the human's hand and the computer players' moves.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form, ILocalized
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miGame;
		private System.Windows.Forms.MenuItem miNewGame;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miInfo;
		private System.Windows.Forms.MenuItem miAboutGame;
		private System.Windows.Forms.MenuItem miPlayer1;
		private System.Windows.Forms.MenuItem miPlayer2;
		private System.Windows.Forms.MenuItem miPlayer3;
		private System.Windows.Forms.MenuItem miPlayer4;
		private System.Windows.Forms.MenuItem miAboutEsperanto;
		private System.Windows.Forms.MenuItem miLanguage;
		private System.Windows.Forms.MenuItem miRU;
		private System.Windows.Forms.MenuItem miEN;
		private System.Windows.Forms.MenuItem miEO;
		private System.Windows.Forms.Label lHumanTable;
		private System.Windows.Forms.Label lCompTable;
		private System.Windows.Forms.Label lHand;
		private System.Windows.Forms.Label lMoves;
		private Game game;
		/// <summary>
		/// The moves shown since the human's last turn.
		/// </summary>
		private System.Text.StringBuilder moves = new System.Text.StringBuilder();

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			game = new Game();
			game.BeginGame += new Game.BeginGameHandler(game_BeginGame);
			game.EndGame += new Game.EndGameHandler(game_EndGame);
			game.UpdateGame += new Game.UpdateGameHandler(UpdateBoard);
			game.AnimateDecision += new Game.AnimateDecisionHandler(game_AnimateDecision);
			game.AnimateCoupFourre += new Game.AnimateCoupFourreHandler(game_AnimateCoupFourre);
			game.BeginHumanTurn += new Game.BeginHumanTurnHandler(UpdateBoard);
			game.EndHumanTurn += new Game.EndHumanTurnHandler(UpdateBoard);
			game[0].SelectedCardChanged += new Player.SelectedCardChangedHandler(UpdateBoard);

			Localize();
			NewGame();
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			SplashForm splash = new SplashForm();
			splash.Show();
			Application.DoEvents();
			MainForm main = new MainForm();
			main.Shown += new EventHandler(splash.KillMe);
			Application.Run(main);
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
			this.miGame = new System.Windows.Forms.MenuItem();
			this.miNewGame = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.miInfo = new System.Windows.Forms.MenuItem();
			this.miAboutGame = new System.Windows.Forms.MenuItem();
			this.miPlayer1 = new System.Windows.Forms.MenuItem();
			this.miPlayer2 = new System.Windows.Forms.MenuItem();
			this.miPlayer3 = new System.Windows.Forms.MenuItem();
			this.miPlayer4 = new System.Windows.Forms.MenuItem();
			this.miAboutEsperanto = new System.Windows.Forms.MenuItem();
			this.miLanguage = new System.Windows.Forms.MenuItem();
			this.miRU = new System.Windows.Forms.MenuItem();
			this.miEN = new System.Windows.Forms.MenuItem();
			this.miEO = new System.Windows.Forms.MenuItem();
			this.lHumanTable = new System.Windows.Forms.Label();
			this.lCompTable = new System.Windows.Forms.Label();
			this.lHand = new System.Windows.Forms.Label();
			this.lMoves = new System.Windows.Forms.Label();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.miGame);
			this.mainMenu1.MenuItems.Add(this.miInfo);
			this.mainMenu1.MenuItems.Add(this.miLanguage);
			// 
			// miGame
			// 
			this.miGame.MenuItems.Add(this.miNewGame);
			this.miGame.MenuItems.Add(this.miExit);
			// 
			// miNewGame
			// 
			this.miNewGame.Click += new System.EventHandler(this.miNewGame_Click);
			// 
			// miExit
			// 
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// miInfo
			// 
			this.miInfo.MenuItems.Add(this.miAboutGame);
			this.miInfo.MenuItems.Add(this.miPlayer1);
			this.miInfo.MenuItems.Add(this.miPlayer2);
			this.miInfo.MenuItems.Add(this.miPlayer3);
			this.miInfo.MenuItems.Add(this.miPlayer4);
			this.miInfo.MenuItems.Add(this.miAboutEsperanto);
			// 
			// miAboutGame
			// 
			this.miAboutGame.Click += new System.EventHandler(this.miAboutGame_Click);
			// 
			// miPlayer1
			// 
			this.miPlayer1.Text = "PLAYER1";
			this.miPlayer1.Click += new System.EventHandler(this.miPlayer_Click);
			// 
			// miPlayer2
			// 
			this.miPlayer2.Text = "PLAYER2";
			this.miPlayer2.Click += new System.EventHandler(this.miPlayer_Click);
			// 
			// miPlayer3
			// 
			this.miPlayer3.Text = "PLAYER3";
			this.miPlayer3.Click += new System.EventHandler(this.miPlayer_Click);
			// 
			// miPlayer4
			// 
			this.miPlayer4.Text = "PLAYER4";
			this.miPlayer4.Click += new System.EventHandler(this.miPlayer_Click);
			// 
			// miAboutEsperanto
			// 
			this.miAboutEsperanto.Click += new System.EventHandler(this.miAboutEsperanto_Click);
			// 
			// miLanguage
			// 
			this.miLanguage.MenuItems.Add(this.miRU);
			this.miLanguage.MenuItems.Add(this.miEN);
			this.miLanguage.MenuItems.Add(this.miEO);
			// 
			// miRU
			// 
			this.miRU.Text = "RU";
			this.miRU.Click += new System.EventHandler(this.miLanguage_Click);
			// 
			// miEN
			// 
			this.miEN.Text = "EN";
			this.miEN.Click += new System.EventHandler(this.miLanguage_Click);
			// 
			// miEO
			// 
			this.miEO.Text = "EO";
			this.miEO.Click += new System.EventHandler(this.miLanguage_Click);
			// 
			// lHumanTable
			// 
			this.lHumanTable.ForeColor = System.Drawing.Color.LimeGreen;
			this.lHumanTable.Location = new System.Drawing.Point(8, 8);
			this.lHumanTable.Size = new System.Drawing.Size(300, 200);
			// 
			// lCompTable
			// 
			this.lCompTable.ForeColor = System.Drawing.Color.Orange;
			this.lCompTable.Location = new System.Drawing.Point(316, 8);
			this.lCompTable.Size = new System.Drawing.Size(400, 200);
			// 
			// lHand
			// 
			this.lHand.ForeColor = System.Drawing.Color.White;
			this.lHand.Location = new System.Drawing.Point(8, 216);
			this.lHand.Size = new System.Drawing.Size(300, 200);
			// 
			// lMoves
			// 
			this.lMoves.ForeColor = System.Drawing.Color.Yellow;
			this.lMoves.Location = new System.Drawing.Point(316, 216);
			this.lMoves.Size = new System.Drawing.Size(400, 200);
			// 
			// MainForm
			// 
			this.BackColor = System.Drawing.Color.DarkGreen;
			this.ClientSize = new System.Drawing.Size(724, 424);
			this.Controls.Add(this.lHumanTable);
			this.Controls.Add(this.lCompTable);
			this.Controls.Add(this.lHand);
			this.Controls.Add(this.lMoves);
			this.Menu = this.mainMenu1;
			this.Text = "MainForm";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
		}
		#endregion

		/// <summary>
		/// The game redraws the board through UpdateGame once it reaches the human's turn.
		/// </summary>
		public void NewGame()
		{
			game.NewGame();
		}

		public void ContinueGame()
		{
			moves.Length = 0;
			game.ContinueGame();
		}

		public void Localize()
		{
			Text = Locale.GetString("TITLE_MAIN");
			miGame.Text = Locale.GetString("MENU_GAME");
			miNewGame.Text = Locale.GetString("MENU_NEW_GAME");
			miExit.Text = Locale.GetString("MENU_EXIT");
			miInfo.Text = Locale.GetString("MENU_INFO");
			miAboutGame.Text = Locale.GetString("MENU_ABOUT_GAME");
			miAboutEsperanto.Text = Locale.GetString("MENU_ABOUT_ESPERANTO");
			miLanguage.Text = Locale.GetString("MENU_LANGUAGE");
			UpdateBoard();
		}

		/// <summary>
		/// Shows the tables, the totals, the human's hand with the selected slot marked, the last
		/// discard and the moves since the human's last turn.
		/// </summary>
		private void UpdateBoard()
		{
			lHumanTable.Text = Locale.GetString("LABEL_HUMAN_TEAM_X") + "\r\n" + game.TableOne +
				"\r\n" + Locale.GetString("LABEL_TOTAL_SCORE") + " " + game.TotalHumanScore;
			lCompTable.Text = Locale.GetString("LABEL_COMPUTER_TEAM_X") + "\r\n" + game.TableTwo +
				"\r\n" + Locale.GetString("LABEL_TOTAL_SCORE") + " " + game.TotalCompScore;

			Player human = game[0];
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Append(human.Name).Append(":\r\n");
			for (int i = 0; i < human.Hand.Length; ++i)
				b.Append(i == human.SelectedCard ? "> " : "   ").Append(human.Hand[i]).Append("\r\n");
			b.Append(human.SelectedCardAvailableDecision).Append("\r\n\r\n");
			b.Append(Locale.GetString("LABEL_DROP")).Append(" ").Append(game.DropCard);
			lHand.Text = b.ToString();
			lMoves.Text = moves.ToString();
		}

		private void game_BeginGame()
		{
			moves.Length = 0;
		}

		/// <summary>
		/// Shown modally, so no card is played and no hand is scored again while it is open; its
		/// menu calls ContinueGame or NewGame.
		/// </summary>
		private void game_EndGame()
		{
			game.IsHumanTurn = false;
			UpdateBoard();
			ShowModal(new EndGameDialog(this, game));
		}

		/// <summary>
		/// The dialogs close by disposing themselves, and Mono then leaves this window disabled and
		/// the keys with the disposed dialog. Mono's Application.Exit from a dialog closes this
		/// window but leaves the program's message loop running, so the program ends here.
		/// </summary>
		private void ShowModal(Form dialog)
		{
			dialog.ShowDialog();
			if (IsDisposed)
				Environment.Exit(0);
			Enabled = true;
			Focus();
		}

		private void game_AnimateDecision(Player p, Card c, Player.CardDecision decision)
		{
			moves.Append(p.Name).Append(": ").Append(c).Append(" (").Append(decision).Append(")\r\n");
		}

		private void game_AnimateCoupFourre()
		{
			moves.Append("*** ").Append(Locale.GetString("LABEL_COUP_FOURRE")).Append("\r\n");
		}

		/// <summary>
		/// Left and Right move the selection through the seven slots; Enter plays the selected card
		/// on the human's turn.
		/// </summary>
		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Player human = game[0];
			if (e.KeyCode == Keys.Left)
				human.SelectedCard = human.SelectedCard - 1;
			else if (e.KeyCode == Keys.Right)
				human.SelectedCard = human.SelectedCard + 1;
			else if (e.KeyCode == Keys.Enter && game.IsHumanTurn &&
				human.SelectedCardAvailableDecision != Player.CardDecision.CARD_DECISION_NONE)
			{
				moves.Length = 0;
				game.HumanTurn(human);
			}
		}

		private void miNewGame_Click(object sender, System.EventArgs e)
		{
			NewGame();
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void miAboutGame_Click(object sender, System.EventArgs e)
		{
			ShowModal(new AboutDlg(game));
		}

		private void miPlayer_Click(object sender, System.EventArgs e)
		{
			int seat = Array.IndexOf(new MenuItem[] { miPlayer1, miPlayer2, miPlayer3, miPlayer4 }, sender);
			ShowModal(new AboutPlayerDlg(game[seat]));
		}

		private void miAboutEsperanto_Click(object sender, System.EventArgs e)
		{
			ShowModal(new AboutEsperantoDlg());
		}

		private void miLanguage_Click(object sender, System.EventArgs e)
		{
			if (sender == miEN)
				Locale.SetLocale(Locale.EN);
			else if (sender == miEO)
				Locale.SetLocale(Locale.EO);
			else
				Locale.SetLocale(Locale.RU);
			Localize();
		}
	}
}
