/*
 * Shows end-of-turn results on one form in three stages: the human turn's score table, then the
 * computer's, then both running totals. The constructor shows stage 1, and each Continue click
 * raises the stage and redraws through UpdateInfo. At stage 3 the panel is hidden and the menu
 * handlers are rewired: if either total has reached 5000 the menu offers New Game and Exit,
 * otherwise New Turn and New Game. Choosing a new turn or a new game disposes the dialog and hands
 * control back to the owner form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MilleBornes;

namespace SmartMilleBornes
{
    /// <summary>
    /// Summary description for Results.
    /// </summary>
    public class EndGameDialog : System.Windows.Forms.Form, ILocalized
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lMiles;
        private System.Windows.Forms.Label l1000MilesBonus;
        private System.Windows.Forms.Label lAllSafetiesBonus;
        private System.Windows.Forms.Label lSafeties;
        private System.Windows.Forms.Label lCoupFourre;
        private System.Windows.Forms.Label lDelayedAction;
        private System.Windows.Forms.Label lSafeTrip;
        private System.Windows.Forms.Label lShutOut;
        private System.Windows.Forms.Label lTotal;
        private System.Windows.Forms.Label lTitle;
        /// <summary>
        /// Only read here, for the per-turn TurnScore tables and the two running totals; this form
        /// never changes it.
        /// </summary>
        private Game game;
        private System.Windows.Forms.Label lHumanTotalScore;
        private System.Windows.Forms.Label lCompTotalScore;
        private System.Windows.Forms.Label lResult;
        private System.Windows.Forms.Label lShutOutLabel;
        private System.Windows.Forms.Label lSafeTripLabel;
        private System.Windows.Forms.Label lDelayedActionLabel;
        private System.Windows.Forms.Label lCoupFourreLabel;
        private System.Windows.Forms.Label lAllSafetiesBonusLabel;
        private System.Windows.Forms.Label lSafetiesLabel;
        private System.Windows.Forms.Label l1000MilesBonusLabel;
        private System.Windows.Forms.Label lMilesLabel;
        private System.Windows.Forms.Label lHumanTeamLabel;
        private System.Windows.Forms.Label lTotalScoreLabel1;
        private System.Windows.Forms.Label lComputerTeamLabel;
        private System.Windows.Forms.Label lTotalScoreLabel2;
        private System.Windows.Forms.MenuItem miContinue;
        private System.Windows.Forms.MenuItem miNew;
        /// <summary>
        /// Only menuItemContinue_Click changes this. It cannot go past 3 because stage 3 unhooks
        /// that handler from miContinue.
        /// </summary>
        private int stage = 1; // 1 - human turn results , 2 - computer results , 3 - information about turn
        /// <summary>
        /// After the dialog disposes itself, this form is called to start the next turn or a new
        /// game.
        /// </summary>
        private MainForm owner;

        /// <summary>
        /// Creates new form end game dialog
        /// </summary>
        /// <param name="game">Current game</param>
        public EndGameDialog(MainForm owner, Game game)
        {
            // Must run before UpdateInfo, which writes to labels that only exist once this has
            // created them.
            InitializeComponent();

            this.game = game;
            this.owner = owner;

            // Stage is still 1 here, so the dialog opens on the human team's table.
            UpdateInfo();

        }
        /// <summary>
        /// Update information displayed on screen
        /// according current state of the turn and the game
        /// </summary>
        private void UpdateInfo()
        {
            if (stage == 1)
            {
                // human turn
                lTitle.Text = Locale.GetString("LABEL_HUMAN_TEAM");
                UpdateTableInfo(game.TurnHumanScore);
                return;
            }
            if (stage == 2)
            {
                // computer turn
                lTitle.Text = Locale.GetString("LABEL_COMPUTER_TEAM");
                UpdateTableInfo(game.TurnCompScore);
                return;
            }
            if (stage == 3)
            {
                // information
                panel1.Visible = false;
                lTitle.Text = Locale.GetString("LABEL_TURN_RESULTS");
                lHumanTotalScore.Text = game.TotalHumanScore.ToString();
                lCompTotalScore.Text = game.TotalCompScore.ToString();

                // check is game is done
                if (game.TotalHumanScore >= 5000
                    || game.TotalCompScore >= 5000)
                {
                    // The tie and winner checks only run once a total has reached 5000. For
                    // example, 5100 against 4900 is a human win, 5000 against 5000 is nobody, and
                    // 4900 against 4800 skips this block.
                    if (game.TotalHumanScore == game.TotalCompScore)
                    {
                        lResult.Text =
                            Locale.GetString("LABEL_NOBODY_WIN");
                    }
                    else
                        if (game.TotalHumanScore > game.TotalCompScore)
                    {
                        lResult.Text =
                            Locale.GetString("LABEL_HUMAN_WIN");
                    }
                    else
                    {
                        lResult.Text =
                            Locale.GetString("LABEL_COMPUTER_WIN");
                    }
                    // replace menu items -  they would
                    // to create new game or exit
                    miContinue.Text = Locale.GetString("MENU_NEW_GAME");
                    // Each -= comes before its +=, so every item keeps a single handler. Removing
                    // the Continue handler also stops stage from going past 3.
                    miContinue.Click -= new EventHandler(menuItemContinue_Click);
                    miContinue.Click += new EventHandler(menuItemNewGame_Click);
                    miNew.Text = Locale.GetString("MENU_EXIT");
                    // The designer attached the new-turn handler to miNew, so it is swapped here
                    // for exit.
                    miNew.Click -= new EventHandler(menuItemNewTurn_Click);
                    miNew.Click += new EventHandler(menuItemExit_Click);
                    return;
                }
                // No one has reached 5000 yet, so Continue now starts the next turn and miNew
                // starts a whole new game.
                miContinue.Text = Locale.GetString("MENU_NEW_TURN");
                miContinue.Click -= new EventHandler(menuItemContinue_Click);
                miContinue.Click += new EventHandler(menuItemNewTurn_Click);
                miNew.Text = Locale.GetString("MENU_NEW_GAME");
                miNew.Click -= new EventHandler(menuItemNewTurn_Click);
                miNew.Click += new EventHandler(menuItemNewGame_Click);
                miNew.Enabled = true;
            }
        }
        /// <summary>
        /// Update information in the scorecard according 
        /// to TurnScore object
        /// </summary>
        /// <param name="score">Turn statistic table</param>
        private void UpdateTableInfo(Game.TurnScore score)
        {
            // A null table leaves the labels unchanged, either the designer's "0" or the computer
            // table still showing the human stage's numbers.
            if (score != null)
            {
                lMiles.Text = score.Miles.ToString();
                // Bonus rows print "-" when the value is zero or below, for example 0 gives "-"
                // and 300 gives "300". Miles and the total always print as numbers.
                l1000MilesBonus.Text =
                    score.CompleteTurn > 0 ? score.CompleteTurn.ToString() : "-";
                lSafeties.Text =
                    score.Safeties > 0 ? score.Safeties.ToString() : "-";
                lAllSafetiesBonus.Text =
                    score.AllSafeties > 0 ? score.AllSafeties.ToString() : "-";
                lCoupFourre.Text =
                    score.CoupFourre > 0 ? score.CoupFourre.ToString() : "-";
                lDelayedAction.Text =
                    score.DelayedAction > 0 ? score.DelayedAction.ToString() : "-";
                lSafeTrip.Text =
                    score.SafeTrip > 0 ? score.SafeTrip.ToString() : "-";
                lShutOut.Text =
                    score.ShutOut > 0 ? score.ShutOut.ToString() : "-";
                lTotal.Text = score.Score.ToString();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lTitle = new System.Windows.Forms.Label();
            miContinue = new System.Windows.Forms.MenuItem();
            mainMenu1 = new System.Windows.Forms.MainMenu();
            miNew = new System.Windows.Forms.MenuItem();
            panel1 = new System.Windows.Forms.Panel();
            lShutOutLabel = new System.Windows.Forms.Label();
            lSafeTripLabel = new System.Windows.Forms.Label();
            lDelayedActionLabel = new System.Windows.Forms.Label();
            lCoupFourreLabel = new System.Windows.Forms.Label();
            lAllSafetiesBonusLabel = new System.Windows.Forms.Label();
            lSafetiesLabel = new System.Windows.Forms.Label();
            l1000MilesBonusLabel = new System.Windows.Forms.Label();
            lMilesLabel = new System.Windows.Forms.Label();
            lTotal = new System.Windows.Forms.Label();
            lShutOut = new System.Windows.Forms.Label();
            lSafeTrip = new System.Windows.Forms.Label();
            lDelayedAction = new System.Windows.Forms.Label();
            lCoupFourre = new System.Windows.Forms.Label();
            lAllSafetiesBonus = new System.Windows.Forms.Label();
            lSafeties = new System.Windows.Forms.Label();
            l1000MilesBonus = new System.Windows.Forms.Label();
            lMiles = new System.Windows.Forms.Label();
            lHumanTeamLabel = new System.Windows.Forms.Label();
            lTotalScoreLabel1 = new System.Windows.Forms.Label();
            lComputerTeamLabel = new System.Windows.Forms.Label();
            lTotalScoreLabel2 = new System.Windows.Forms.Label();
            lHumanTotalScore = new System.Windows.Forms.Label();
            lCompTotalScore = new System.Windows.Forms.Label();
            lResult = new System.Windows.Forms.Label();
            // 
            // lTitle
            // 
            this.lTitle.Font = new System.Drawing.Font("Nina", 9.75F, System.Drawing.FontStyle.Bold);
            this.lTitle.ForeColor = System.Drawing.Color.Gold;
            this.lTitle.Location = new System.Drawing.Point(8, 0);
            this.lTitle.Size = new System.Drawing.Size(160, 32);
            this.lTitle.Text = "Human Team Results";
            this.lTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // miContinue
            // 
            this.miContinue.Text = "CONTINUE";
            this.miContinue.Click += new System.EventHandler(this.menuItemContinue_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.miContinue);
            this.mainMenu1.MenuItems.Add(this.miNew);
            // 
            // miNew
            // 
            this.miNew.Text = "NEW TURN";
            this.miNew.Click += new System.EventHandler(this.menuItemNewTurn_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGreen;
            this.panel1.Controls.Add(this.lShutOutLabel);
            this.panel1.Controls.Add(this.lSafeTripLabel);
            this.panel1.Controls.Add(this.lDelayedActionLabel);
            this.panel1.Controls.Add(this.lCoupFourreLabel);
            this.panel1.Controls.Add(this.lAllSafetiesBonusLabel);
            this.panel1.Controls.Add(this.lSafetiesLabel);
            this.panel1.Controls.Add(this.l1000MilesBonusLabel);
            this.panel1.Controls.Add(this.lMilesLabel);
            this.panel1.Controls.Add(this.lTotal);
            this.panel1.Controls.Add(this.lShutOut);
            this.panel1.Controls.Add(this.lSafeTrip);
            this.panel1.Controls.Add(this.lDelayedAction);
            this.panel1.Controls.Add(this.lCoupFourre);
            this.panel1.Controls.Add(this.lAllSafetiesBonus);
            this.panel1.Controls.Add(this.lSafeties);
            this.panel1.Controls.Add(this.l1000MilesBonus);
            this.panel1.Controls.Add(this.lMiles);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Size = new System.Drawing.Size(176, 152);
            // 
            // lShutOutLabel
            // 
            this.lShutOutLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lShutOutLabel.Location = new System.Drawing.Point(8, 120);
            this.lShutOutLabel.Size = new System.Drawing.Size(144, 16);
            this.lShutOutLabel.Text = "Shut-Out:";
            // 
            // lSafeTripLabel
            // 
            this.lSafeTripLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lSafeTripLabel.Location = new System.Drawing.Point(8, 104);
            this.lSafeTripLabel.Size = new System.Drawing.Size(128, 22);
            this.lSafeTripLabel.Text = "Safe Trip:";
            // 
            // lDelayedActionLabel
            // 
            this.lDelayedActionLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lDelayedActionLabel.Location = new System.Drawing.Point(8, 88);
            this.lDelayedActionLabel.Size = new System.Drawing.Size(128, 22);
            this.lDelayedActionLabel.Text = "Delayed Action:";
            // 
            // lCoupFourreLabel
            // 
            this.lCoupFourreLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lCoupFourreLabel.Location = new System.Drawing.Point(8, 72);
            this.lCoupFourreLabel.Size = new System.Drawing.Size(128, 22);
            this.lCoupFourreLabel.Text = "Coup Fourre:";
            // 
            // lAllSafetiesBonusLabel
            // 
            this.lAllSafetiesBonusLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lAllSafetiesBonusLabel.Location = new System.Drawing.Point(8, 56);
            this.lAllSafetiesBonusLabel.Size = new System.Drawing.Size(128, 22);
            this.lAllSafetiesBonusLabel.Text = "All Safeties Bonus:";
            // 
            // lSafetiesLabel
            // 
            this.lSafetiesLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lSafetiesLabel.Location = new System.Drawing.Point(8, 40);
            this.lSafetiesLabel.Size = new System.Drawing.Size(128, 22);
            this.lSafetiesLabel.Text = "Safeties:";
            // 
            // l1000MilesBonusLabel
            // 
            this.l1000MilesBonusLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.l1000MilesBonusLabel.Location = new System.Drawing.Point(8, 24);
            this.l1000MilesBonusLabel.Size = new System.Drawing.Size(128, 16);
            this.l1000MilesBonusLabel.Text = "Complete Trip Bonus";
            // 
            // lMilesLabel
            // 
            this.lMilesLabel.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lMilesLabel.Location = new System.Drawing.Point(8, 8);
            this.lMilesLabel.Size = new System.Drawing.Size(128, 22);
            this.lMilesLabel.Text = "Miles:";
            // 
            // lTotal
            // 
            this.lTotal.Font = new System.Drawing.Font("Nina", 9F, System.Drawing.FontStyle.Bold);
            this.lTotal.ForeColor = System.Drawing.Color.Red;
            this.lTotal.Location = new System.Drawing.Point(109, 136);
            this.lTotal.Size = new System.Drawing.Size(64, 22);
            this.lTotal.Text = "0";
            this.lTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lShutOut
            // 
            this.lShutOut.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lShutOut.ForeColor = System.Drawing.Color.Yellow;
            this.lShutOut.Location = new System.Drawing.Point(131, 120);
            this.lShutOut.Size = new System.Drawing.Size(40, 22);
            this.lShutOut.Text = "0";
            this.lShutOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lSafeTrip
            // 
            this.lSafeTrip.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lSafeTrip.ForeColor = System.Drawing.Color.Yellow;
            this.lSafeTrip.Location = new System.Drawing.Point(83, 104);
            this.lSafeTrip.Size = new System.Drawing.Size(88, 22);
            this.lSafeTrip.Text = "0";
            this.lSafeTrip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lDelayedAction
            // 
            this.lDelayedAction.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lDelayedAction.ForeColor = System.Drawing.Color.Yellow;
            this.lDelayedAction.Location = new System.Drawing.Point(123, 88);
            this.lDelayedAction.Size = new System.Drawing.Size(48, 22);
            this.lDelayedAction.Text = "0";
            this.lDelayedAction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lCoupFourre
            // 
            this.lCoupFourre.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lCoupFourre.ForeColor = System.Drawing.Color.Yellow;
            this.lCoupFourre.Location = new System.Drawing.Point(123, 72);
            this.lCoupFourre.Size = new System.Drawing.Size(48, 22);
            this.lCoupFourre.Text = "0";
            this.lCoupFourre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lAllSafetiesBonus
            // 
            this.lAllSafetiesBonus.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lAllSafetiesBonus.ForeColor = System.Drawing.Color.Yellow;
            this.lAllSafetiesBonus.Location = new System.Drawing.Point(115, 56);
            this.lAllSafetiesBonus.Size = new System.Drawing.Size(56, 22);
            this.lAllSafetiesBonus.Text = "0";
            this.lAllSafetiesBonus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lSafeties
            // 
            this.lSafeties.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lSafeties.ForeColor = System.Drawing.Color.Yellow;
            this.lSafeties.Location = new System.Drawing.Point(83, 40);
            this.lSafeties.Size = new System.Drawing.Size(88, 22);
            this.lSafeties.Text = "0";
            this.lSafeties.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // l1000MilesBonus
            // 
            this.l1000MilesBonus.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.l1000MilesBonus.ForeColor = System.Drawing.Color.Yellow;
            this.l1000MilesBonus.Location = new System.Drawing.Point(115, 24);
            this.l1000MilesBonus.Size = new System.Drawing.Size(56, 22);
            this.l1000MilesBonus.Text = "0";
            this.l1000MilesBonus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lMiles
            // 
            this.lMiles.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Regular);
            this.lMiles.ForeColor = System.Drawing.Color.Yellow;
            this.lMiles.Location = new System.Drawing.Point(67, 8);
            this.lMiles.Size = new System.Drawing.Size(104, 16);
            this.lMiles.Text = "0";
            this.lMiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lHumanTeamLabel
            // 
            this.lHumanTeamLabel.ForeColor = System.Drawing.Color.LimeGreen;
            this.lHumanTeamLabel.Location = new System.Drawing.Point(8, 32);
            this.lHumanTeamLabel.Size = new System.Drawing.Size(152, 22);
            this.lHumanTeamLabel.Text = "Human Team:";
            // 
            // lTotalScoreLabel1
            // 
            this.lTotalScoreLabel1.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lTotalScoreLabel1.Location = new System.Drawing.Point(16, 56);
            this.lTotalScoreLabel1.Size = new System.Drawing.Size(88, 22);
            this.lTotalScoreLabel1.Text = "Total Score:";
            // 
            // lComputerTeamLabel
            // 
            this.lComputerTeamLabel.ForeColor = System.Drawing.Color.Orange;
            this.lComputerTeamLabel.Location = new System.Drawing.Point(8, 88);
            this.lComputerTeamLabel.Size = new System.Drawing.Size(152, 22);
            this.lComputerTeamLabel.Text = "Computer Team:";
            // 
            // lTotalScoreLabel2
            // 
            this.lTotalScoreLabel2.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lTotalScoreLabel2.Location = new System.Drawing.Point(16, 112);
            this.lTotalScoreLabel2.Size = new System.Drawing.Size(96, 22);
            this.lTotalScoreLabel2.Text = "Total Score:";
            // 
            // lHumanTotalScore
            // 
            this.lHumanTotalScore.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lHumanTotalScore.ForeColor = System.Drawing.Color.White;
            this.lHumanTotalScore.Location = new System.Drawing.Point(80, 56);
            this.lHumanTotalScore.Size = new System.Drawing.Size(72, 22);
            this.lHumanTotalScore.Text = "0";
            this.lHumanTotalScore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lCompTotalScore
            // 
            this.lCompTotalScore.Font = new System.Drawing.Font("Nina", 8.25F, System.Drawing.FontStyle.Bold);
            this.lCompTotalScore.ForeColor = System.Drawing.Color.White;
            this.lCompTotalScore.Location = new System.Drawing.Point(88, 112);
            this.lCompTotalScore.Size = new System.Drawing.Size(64, 22);
            this.lCompTotalScore.Text = "0";
            this.lCompTotalScore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lResult
            // 
            this.lResult.Font = new System.Drawing.Font("Nina", 9.75F, System.Drawing.FontStyle.Bold);
            this.lResult.ForeColor = System.Drawing.Color.Red;
            this.lResult.Location = new System.Drawing.Point(8, 152);
            this.lResult.Size = new System.Drawing.Size(160, 22);
            this.lResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // EndGameDialog
            // 
            this.BackColor = System.Drawing.Color.DarkGreen;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lTitle);
            this.Controls.Add(this.lResult);
            this.Controls.Add(this.lCompTotalScore);
            this.Controls.Add(this.lHumanTotalScore);
            this.Controls.Add(this.lTotalScoreLabel2);
            this.Controls.Add(this.lComputerTeamLabel);
            this.Controls.Add(this.lTotalScoreLabel1);
            this.Controls.Add(this.lHumanTeamLabel);
            this.Menu = this.mainMenu1;
            this.Text = "Results";
            this.Load += new System.EventHandler(this.EndGameDialog_Load);
        }
        #endregion

        /// <summary>
        /// Stage 1 moves to the computer table (2), and stage 2 moves to the totals (3).
        /// </summary>
        private void menuItemContinue_Click(object sender, System.EventArgs e)
        {
            stage++;
            UpdateInfo();
        }

        private void menuItemNewTurn_Click(object sender, System.EventArgs e)
        {
            // The dialog is disposed before control returns to the owner, so it does not stay open
            // behind the next turn.
            Dispose();
            owner.ContinueGame();
        }

        private void menuItemNewGame_Click(object sender, System.EventArgs e)
        {
            // Same order as a new turn: close this dialog, then let the owner reset the game.
            Dispose();
            owner.NewGame();
        }


        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            // Only reachable after the game-over branch has wired miNew to this handler.
            System.Windows.Forms.Application.Exit();
        }

        private void EndGameDialog_Load(object sender, System.EventArgs e)
        {
            // Runs after the constructor's UpdateInfo. It leaves lTitle alone, so the stage-1
            // title stays, and it resets the menu texts to Continue and New Turn, which match
            // stage 1.
            Localize();
        }

        public void Localize()
        {
            Text = Locale.GetString("TITLE_RESULTS");
            lMilesLabel.Text =
                Locale.GetString("LABEL_MILES");
            l1000MilesBonusLabel.Text =
                Locale.GetString("LABEL_COMPLETE_TRIP_BONUS");
            lSafetiesLabel.Text =
                Locale.GetString("LABEL_SAFETIES");
            lAllSafetiesBonusLabel.Text =
                Locale.GetString("LABEL_ALL_SAFETIES");
            lCoupFourreLabel.Text =
                Locale.GetString("LABEL_COUP_FOURRE");
            lDelayedActionLabel.Text =
                Locale.GetString("LABEL_DELAYED_ACTION");
            lSafeTripLabel.Text =
                Locale.GetString("LABEL_SAFE_TRIP");
            lShutOutLabel.Text =
                Locale.GetString("LABEL_SHUT_OUT");
            lHumanTeamLabel.Text =
                Locale.GetString("LABEL_HUMAN_TEAM_X");
            lComputerTeamLabel.Text =
                Locale.GetString("LABEL_COMPUTER_TEAM_X");
            // A chained assignment gives both total-score captions the same localized string.
            lTotalScoreLabel1.Text =
                lTotalScoreLabel2.Text =
                Locale.GetString("LABEL_TOTAL_SCORE");
            miContinue.Text =
                Locale.GetString("MENU_CONTINUE");
            miNew.Text =
                Locale.GetString("MENU_NEW_TURN");
        }
    }
}
