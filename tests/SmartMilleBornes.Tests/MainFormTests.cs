/*
 * Exercises MainForm and its dialogs end to end: each test builds the form, whose constructor
 * already deals a game, pulls the private Game out with Ui.Field, drives it with simulated key
 * presses and menu clicks, and reads label texts back. Modal dialogs are answered by Ui.Modal,
 * whose check callback runs while the dialog is open and must close it with a menu click. Locale
 * is shared static state, so tests that switch language put Russian back afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MilleBornes;
using Xunit;

namespace SmartMilleBornes.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void StartDealsTheHumanAHand()
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				Assert.True(game.IsHumanTurn);
				Assert.All(game[0].Hand, c => Assert.NotNull(c));
				Assert.Contains(game[0].Hand[0].ToString(), Ui.Text(form, "lHand"));
			}
		}

		[Fact]
		public void KeysSelectAndPlayACardOntoTheTable()
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				Card ace = new Card(Card.CardType.SAFETY_CARD_DRIVING_ACE);
				game[0].Hand[2] = ace;

				// Selection is at slot 0 after dealing, so two Right presses reach the planted ace
				// in slot 2.
				Ui.Press(form, Keys.Right);
				Ui.Press(form, Keys.Right);
				Assert.Equal(2, game[0].SelectedCard);
				Ui.Press(form, Keys.Enter);

				Assert.True(game.TableOne.hasDrivingAce);
				Assert.DoesNotContain(ace, game[0].Hand);
				Assert.True(game.IsHumanTurn);
				Assert.Contains("DRIVING ACE - True", Ui.Text(form, "lHumanTable"));
			}
		}

		/// <summary>
		/// Plays from the keyboard until the hand ends, then reads the dialog's three screens and
		/// deals the next hand from it.
		/// </summary>
		[Fact]
		public void EndOfHandShowsTheScoresAndDealsTheNextHand()
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				bool ended = false;
				int human = 0, comp = 0;
				Ui.Modal<EndGameDialog>(delegate
				{
					// Presses Left past slots with no legal play and Enter otherwise; the dialog
					// opens inside one of these presses, and ended, set by the check, stops the
					// loop once that press returns, with 1000 presses as the guard.
					for (int i = 0; i < 1000 && !ended; ++i)
						Ui.Press(form, game[0].SelectedCardAvailableDecision == Player.CardDecision.CARD_DECISION_NONE ? Keys.Left : Keys.Enter);
				}, delegate(EndGameDialog dialog)
				{
					ended = true;
					// The dialog's first screen shows the human team's hand score, the second the
					// computer team's, the third the totals.
					AssertScore(dialog, game.TurnHumanScore);
					Ui.Click(dialog, 0);
					AssertScore(dialog, game.TurnCompScore);
					Ui.Click(dialog, 0);
					human = game.TotalHumanScore;
					comp = game.TotalCompScore;
					Assert.Equal(human.ToString(), Ui.Text(dialog, "lHumanTotalScore"));
					Assert.Equal(comp.ToString(), Ui.Text(dialog, "lCompTotalScore"));
					// Totals began at zero in this first hand, so together they equal the two hand
					// scores.
					Assert.Equal(game.TurnHumanScore.Score + game.TurnCompScore.Score, human + comp);
					Assert.Equal(Locale.GetString("MENU_NEW_TURN"), dialog.Menu.MenuItems[0].Text);
					// The new turn item deals the next hand and closes the dialog, after which
					// ShowModal re-enables the form.
					Ui.Click(dialog, 0);
				});

				Assert.True(form.Enabled);
				Assert.True(game.IsHumanTurn);
				// The next hand clears the hand scores but keeps the totals.
				Assert.Null(game.TurnHumanScore);
				Assert.Equal(human, game.TotalHumanScore);
				Assert.Equal(comp, game.TotalCompScore);
				Assert.All(game[0].Hand, c => Assert.NotNull(c));
			}
		}

		private static void AssertScore(EndGameDialog dialog, Game.TurnScore score)
		{
			Assert.Equal(score.Miles.ToString(), Ui.Text(dialog, "lMiles"));
			Assert.Equal(Bonus(score.CompleteTurn), Ui.Text(dialog, "l1000MilesBonus"));
			Assert.Equal(Bonus(score.Safeties), Ui.Text(dialog, "lSafeties"));
			Assert.Equal(Bonus(score.AllSafeties), Ui.Text(dialog, "lAllSafetiesBonus"));
			Assert.Equal(Bonus(score.CoupFourre), Ui.Text(dialog, "lCoupFourre"));
			Assert.Equal(Bonus(score.DelayedAction), Ui.Text(dialog, "lDelayedAction"));
			Assert.Equal(Bonus(score.SafeTrip), Ui.Text(dialog, "lSafeTrip"));
			Assert.Equal(Bonus(score.ShutOut), Ui.Text(dialog, "lShutOut"));
			Assert.Equal(score.Score.ToString(), Ui.Text(dialog, "lTotal"));
		}

		private static string Bonus(int points)
		{
			// Zero bonuses show as a dash: 0 gives "-", 300 gives "300".
			return points > 0 ? points.ToString() : "-";
		}

		/// <summary>
		/// Both totals past 5000: 5200 against 4800 names the human team, an equal 5100 names
		/// nobody; the dialog is built without being shown, and two clicks step to the result
		/// screen.
		/// </summary>
		[Theory]
		[InlineData(5200, 4800, "LABEL_HUMAN_WIN")]
		[InlineData(5100, 5100, "LABEL_NOBODY_WIN")]
		public void ResultsPast5000NameTheWinnerAndOfferANewGame(int human, int comp, string result)
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				game.TotalHumanScore = human;
				game.TotalCompScore = comp;
				EndGameDialog dialog = new EndGameDialog(form, game);
				Ui.Click(dialog, 0);
				Ui.Click(dialog, 0);

				Assert.Equal(Locale.GetString(result), Ui.Text(dialog, "lResult"));
				Assert.Equal(Locale.GetString("MENU_NEW_GAME"), dialog.Menu.MenuItems[0].Text);
				Assert.Equal(Locale.GetString("MENU_EXIT"), dialog.Menu.MenuItems[1].Text);

				// On the result screen item 0 starts a new game, which disposes the dialog and
				// zeroes both totals.
				Ui.Click(dialog, 0);
				Assert.True(dialog.IsDisposed);
				Assert.Equal(0, game.TotalHumanScore);
				Assert.Equal(0, game.TotalCompScore);
			}
		}

		[Fact]
		public void AboutDlgListsStrategiesAndTheCardsLeftInTheDeck()
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				Ui.Modal<AboutDlg>(() => Ui.Field<MenuItem>(form, "miAboutGame").PerformClick(), delegate(AboutDlg dialog)
				{
					string[] lines = Ui.Text(dialog, "textBox1").Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
					Assert.Equal("Player 1:" + game[1].Strategy.Name, lines[0]);
					// Every deck card not yet dealt gets its own line and four more non-empty
					// lines make up the rest; the first line names the strategy of game[1] as
					// Player 1.
					Assert.Equal(game.Deck.Cast<Card>().Count(c => !c.Handed), lines.Length - 4);
					Assert.DoesNotContain("0:" + ((Card)game.Deck[0]).Type, lines);
					Ui.Click(dialog, 0);
				});
			}
		}

		[Fact]
		public void AboutPlayerDlgShowsTheSeatsHandAndHistory()
		{
			using (MainForm form = new MainForm())
			{
				Game game = Ui.Field<Game>(form, "game");
				game[0].Hand[0] = new Card(Card.CardType.DISTANCE_CARD_25);
				// One human card is played first; PLAYER2's history is later expected to be
				// non-empty.
				Ui.Press(form, Keys.Enter);
				Player p = game[1];
				Ui.Modal<AboutPlayerDlg>(() => Ui.Field<MenuItem>(form, "miPlayer2").PerformClick(), delegate(AboutPlayerDlg dialog)
				{
					string text = Ui.Text(dialog, "textBox1");
					Assert.StartsWith("PLAYER2-2\r\nhuman=False", text);
					foreach (Card c in p.Hand.Where(c => c != null))
						Assert.Contains(c.Type + " (", text);
					// Item 1 switches the text box to the history, item 0 closes the dialog.
					Ui.Click(dialog, 1);
					Assert.NotEqual("", p.History.ToString());
					Assert.Equal(p.History.ToString(), Ui.Text(dialog, "textBox1"));
					Ui.Click(dialog, 0);
				});
			}
		}

		[Fact]
		public void AboutEsperantoDlgShowsItsTextFromStrings()
		{
			using (MainForm form = new MainForm())
			{
				Ui.Modal<AboutEsperantoDlg>(() => Ui.Field<MenuItem>(form, "miAboutEsperanto").PerformClick(), delegate(AboutEsperantoDlg dialog)
				{
					Assert.Equal(Locale.GetString("ABOUT_ESPERANTO"), Ui.Text(dialog, "lEspDescr"));
					Ui.Click(dialog, 0);
				});
			}
		}

		[Fact]
		public void LanguageMenuSwitchesTheTexts()
		{
			using (MainForm form = new MainForm())
			{
				try
				{
					Ui.Field<MenuItem>(form, "miEN").PerformClick();
					Assert.Equal("Game", form.Menu.MenuItems[0].Text);
					Assert.Contains("Human Team:", Ui.Text(form, "lHumanTable"));
					using (EndGameDialog dialog = new EndGameDialog(form, Ui.Field<Game>(form, "game")))
					{
						// The dialog is never shown, so Localize is called directly to read its
						// English title.
						dialog.Localize();
						Assert.Equal("Results", dialog.Text);
					}
					Ui.Field<MenuItem>(form, "miEO").PerformClick();
					Assert.Equal("Ludo", form.Menu.MenuItems[0].Text);
				}
				finally
				{
					// Restored in finally because Locale is static and later tests, run one at a
					// time, expect Russian texts.
					Ui.Field<MenuItem>(form, "miRU").PerformClick();
				}
				Assert.Equal("Игра", form.Menu.MenuItems[0].Text);
			}
		}

		[Fact]
		public void GetStringFallsBackToTheUntaggedKey()
		{
			// Under the default Russian locale TITLE_MAIN still yields Mille Bornes while
			// MENU_NEW_GAME is translated.
			Assert.Equal("Mille Bornes", Locale.GetString("TITLE_MAIN"));
			Assert.Equal("Новая игра", Locale.GetString("MENU_NEW_GAME"));
			Locale.SetLocale(Locale.EN);
			try
			{
				Assert.Equal("New game", Locale.GetString("MENU_NEW_GAME"));
			}
			finally
			{
				Locale.SetLocale(Locale.RU);
			}
		}
	}
}
