/*
 * Builds tables by applying cards in order and scores them with Game.TurnScore, whose bonuses
 * depend on the scored table, the opposing table and whether the deck is empty.
 */
using System;
using MilleBornes;
using Xunit;
using T = MilleBornes.Card.CardType;

namespace SmartMilleBornes.Tests
{
	public class ScoreTests
	{
		private static Table Played(params T[] cards)
		{
			Table t = new Table();
			foreach (T c in cards)
				t.applyCard(new Card(c));
			return t;
		}

		[Fact]
		public void TurnScoreAddsEveryBonusItEarns()
		{
			Deck deck = new Deck();
			Table own = Played(T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100,
				T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100,
				T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.SAFETY_CARD_DRIVING_ACE, T.SAFETY_CARD_EXTRA_TANK,
				T.SAFETY_CARD_PUNCTURE_PROOF, T.SAFETY_CARD_RIGHT_OF_WAY);
			own.CoupFourre = 2;
			// 1000 + 400 + 400 + 300 + 600 + 0 + 300 + 500 gives 3500 while cards remain in the
			// deck.
			Game.TurnScore s = new Game.TurnScore(own, new Table(), deck);

			Assert.Equal(1000, s.Miles);
			Assert.Equal(400, s.CompleteTurn);
			Assert.Equal(400, s.Safeties);
			Assert.Equal(300, s.AllSafeties);
			Assert.Equal(600, s.CoupFourre);
			Assert.Equal(0, s.DelayedAction);
			Assert.Equal(300, s.SafeTrip);
			Assert.Equal(500, s.ShutOut);
			Assert.Equal(3500, s.Score);

			while (deck.getFirst() != null)
			{
			}
			// Emptying the deck after construction turns DelayedAction to 300 and the score to
			// 3800, so these properties read the deck when asked.
			Assert.Equal(300, s.DelayedAction);
			Assert.Equal(3800, s.Score);
		}

		[Fact]
		public void TurnScoreWithholdsBonusesNotEarned()
		{
			Deck deck = new Deck();
			while (deck.getFirst() != null)
			{
			}
			Table enemy = Played(T.DISTANCE_CARD_25);
			Table own = Played(T.DISTANCE_CARD_200, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100,
				T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100, T.DISTANCE_CARD_100,
				T.DISTANCE_CARD_100, T.SAFETY_CARD_EXTRA_TANK);
			// The 200 plus eight 100s make 1000; 1000 + 400 + 100 + 300 gives 1800, and with the
			// enemy at 25 miles ShutOut is 0.
			Game.TurnScore s = new Game.TurnScore(own, enemy, deck);
			Assert.Equal(400, s.CompleteTurn);
			Assert.Equal(100, s.Safeties);
			Assert.Equal(0, s.AllSafeties);
			Assert.Equal(0, s.CoupFourre);
			Assert.Equal(300, s.DelayedAction);
			Assert.Equal(0, s.SafeTrip);
			Assert.Equal(0, s.ShutOut);
			Assert.Equal(1800, s.Score);

			// Scored from the enemy side, 25 miles earns no end-of-trip bonus and the score is
			// just the 25.
			Game.TurnScore shortOfTheEnd = new Game.TurnScore(enemy, own, deck);
			Assert.Equal(0, shortOfTheEnd.CompleteTurn);
			Assert.Equal(0, shortOfTheEnd.DelayedAction);
			Assert.Equal(0, shortOfTheEnd.SafeTrip);
			Assert.Equal(25, shortOfTheEnd.Score);
		}
	}
}
