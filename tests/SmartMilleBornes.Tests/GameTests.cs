/*
 * Drives a Game with no window through its events: Join records who makes each decision, counts
 * coup fourres and finished hands, and the tests plant hands and drain the deck to force
 * end-of-hand cases, then call HumanTurn for seat 0 and check which seats moved, whose turn it is
 * and when EndGame fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilleBornes;
using Xunit;

namespace SmartMilleBornes.Tests
{
	public class GameTests
	{
		private Game game;
		private List<string> moves = new List<string>();
		private int ends;
		private int coupFourres;

		private void Join(Game g)
		{
			game = g;
			g.UpdateGame += delegate { };
			// Only the deciding player's name is kept, so the tests compare seat order, not cards.
			g.AnimateDecision += (p, c, d) => moves.Add(p.Name);
			g.AnimateCoupFourre += () => coupFourres++;
			g.EndGame += () => ends++;
		}

		private static void SetHand(Player p, params Card.CardType[] types)
		{
			// Slots past the given types are set to null, so SetHand(p) with no types empties the
			// hand.
			for (int i = 0; i < p.Hand.Length; ++i)
				p.Hand[i] = i < types.Length ? new Card(types[i]) : null;
		}

		[Fact]
		public void EveryHandOpensOneSeatOnAndPlaysToItsEnd()
		{
			Join(new Game());
			// Six hands show the opening seat rotating: hand 0 expects PLAYER1, hand 3 PLAYER4,
			// hand 4 wraps to PLAYER1 again and hand 5 gives PLAYER2.
			for (int hand = 0; hand < 6; ++hand)
			{
				moves.Clear();
				if (hand == 0)
					game.NewGame();
				else
					game.ContinueGame();
				// Loops while EndGame has not fired for this hand; 200 turns is the guard against
				// a hand that never ends.
				for (int turn = 0; ends == hand; ++turn)
				{
					Assert.True(turn < 200);
					game[0].SelectedCard = 0;
					game.HumanTurn(game[0]);
				}
				Assert.Equal(hand + 1, ends);
				Assert.Equal("PLAYER" + (hand % 4 + 1), moves[0]);
			}
		}

		[Fact]
		public void CoupFourreGivesTheTurnToTheDefender()
		{
			Join(new Game(true));
			game.NewGame();
			game[0].Hand[0] = new Card(Card.CardType.HAZARD_CARD_SPEED_LIMIT);
			game[0].SelectedCard = 0;
			game[1].Hand[3] = new Card(Card.CardType.SAFETY_CARD_RIGHT_OF_WAY);

			game.HumanTurn(game[0]);

			Assert.Equal(1, coupFourres);
			Assert.Equal(2, game.TurnPlayer);
			Assert.True(game.TableTwo.hasRightOfWay);
			Assert.False(game.TableTwo.SpeedLimited);
			Assert.Equal(1, game.TableTwo.CoupFourre);
			Assert.Equal("!SAFETY_CARD_RIGHT_OF_WAY", game[1].History[0].Msg);
			Assert.Equal(7, game[1].Hand.Count(c => c != null));
		}

		[Fact]
		public void ComputerLeftWithNoCardAfterASafetyPassesTheTurnOnce()
		{
			Join(new Game());
			game.NewGame();
			// Calls getFirst until it returns null, leaving no card to draw.
			while (game.Deck.getFirst() != null)
			{
			}
			SetHand(game[0], Card.CardType.DISTANCE_CARD_25, Card.CardType.DISTANCE_CARD_25);
			SetHand(game[1], Card.CardType.SAFETY_CARD_RIGHT_OF_WAY);
			SetHand(game[2], Card.CardType.DISTANCE_CARD_25, Card.CardType.DISTANCE_CARD_25);
			SetHand(game[3], Card.CardType.DISTANCE_CARD_25, Card.CardType.DISTANCE_CARD_25);
			game[0].SelectedCard = 0;
			moves.Clear();

			game.HumanTurn(game[0]);

			Assert.Equal(new[] { "PLAYER1", "PLAYER2", "PLAYER3", "PLAYER4" }, moves);
			Assert.True(game.IsHumanTurn);
			Assert.Equal(1, game.TurnPlayer);
		}

		[Fact]
		public void HandEndsOnlyWhenEverySeatHasPlayedOut()
		{
			Join(new Game());
			game.NewGame();
			while (game.Deck.getFirst() != null)
			{
			}
			Card.CardType[] five = Enumerable.Repeat(Card.CardType.DISTANCE_CARD_25, 5).ToArray();
			SetHand(game[0], five);
			SetHand(game[1]);
			SetHand(game[2], five);
			SetHand(game[3], five);

			// At most five human turns are allowed, one per card in the human's hand.
			for (int turn = 0; ends == 0; ++turn)
			{
				Assert.True(turn < 5);
				game[0].SelectedCard = 0;
				game.HumanTurn(game[0]);
			}
			Assert.All(new[] { game[0], game[2], game[3] }, p => Assert.True(p.IsEmptyHand));
		}
	}
}
