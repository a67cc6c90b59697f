/*
 * Checks the rule engine without a Game: Table answers which hazards, remedies, safeties and
 * distances it accepts as cards are applied in order, Player.AvailableDecision maps each hand slot
 * to a play against its own and the enemy table, and MyTurn, MostUselessCard and CardMemory.Weight
 * pin the computer's choices and scores. State carries only along one test's sequence of applyCard
 * calls.
 */
using System;
using MilleBornes;
using Xunit;
using T = MilleBornes.Card.CardType;
using D = MilleBornes.Player.CardDecision;

namespace SmartMilleBornes.Tests
{
	public class RulesTests
	{
		private static Card C(T type)
		{
			return new Card(type);
		}

		/// <summary>
		/// Builds a PLAYER2 on the given tables and adds the cards in order, so slot indices follow
		/// the argument order.
		/// </summary>
		private static Player Computer(Table own, Table enemy, params T[] hand)
		{
			Player p = new Player(2, 2, "PLAYER2", false, own, enemy);
			foreach (T t in hand)
				p.addHand(C(t));
			return p;
		}

		[Fact]
		public void TableTakesHazardsRemediesAndDistanceByTheRules()
		{
			Table t = new Table();
			// A fresh table is stopped: only a roll starts it, stop and accident have nothing to
			// hit, yet a speed limit may still be played.
			Assert.False(t.canMove);
			Assert.True(t.canApplyRemedyCard(C(T.REMEDY_CARD_ROLL)));
			Assert.False(t.canApplyRemedyCard(C(T.REMEDY_CARD_REPAIR)));
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_STOP)));
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_ACCIDENT)));
			Assert.True(t.canApplyHazardCard(C(T.HAZARD_CARD_SPEED_LIMIT)));
			Assert.False(t.canApplyDistanceCard(C(T.DISTANCE_CARD_25)));

			// With an empty battle pile only end of limit goes on a speed limit, and no roll is
			// allowed after right of way.
			Table limited = new Table();
			limited.applyCard(C(T.HAZARD_CARD_SPEED_LIMIT));
			Assert.True(limited.canApplyRemedyCard(C(T.REMEDY_CARD_END_OF_LIMIT)));
			Assert.False(limited.canApplyRemedyCard(C(T.REMEDY_CARD_GASOLINE)));
			limited.applyCard(C(T.SAFETY_CARD_RIGHT_OF_WAY));
			Assert.False(limited.canApplyRemedyCard(C(T.REMEDY_CARD_ROLL)));

			t.applyCard(C(T.REMEDY_CARD_ROLL));
			Assert.True(t.canMove);
			Assert.True(t.canApplyHazardCard(C(T.HAZARD_CARD_STOP)));
			Assert.False(t.canApplyRemedyCard(C(T.REMEDY_CARD_ROLL)));

			t.applyCard(C(T.HAZARD_CARD_SPEED_LIMIT));
			Assert.True(t.SpeedLimited);
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_SPEED_LIMIT)));
			Assert.False(t.canApplyDistanceCard(C(T.DISTANCE_CARD_75)));
			Assert.True(t.canApplyDistanceCard(C(T.DISTANCE_CARD_50)));
			Assert.True(t.canApplyRemedyCard(C(T.REMEDY_CARD_END_OF_LIMIT)));
			t.applyCard(C(T.REMEDY_CARD_END_OF_LIMIT));
			Assert.False(t.SpeedLimited);

			t.applyCard(C(T.DISTANCE_CARD_200));
			t.applyCard(C(T.DISTANCE_CARD_200));
			Assert.False(t.canApplyDistanceCard(C(T.DISTANCE_CARD_200)));
			for (int i = 0; i < 5; ++i)
				t.applyCard(C(T.DISTANCE_CARD_100));
			t.applyCard(C(T.DISTANCE_CARD_50));
			// 400 from the 200s, 500 from five 100s and 50 more give 950; a 50 then reaches
			// exactly 1000 while a 75 would overshoot to 1025 and is refused.
			Assert.Equal(950, t.Distance);
			Assert.True(t.canApplyDistanceCard(C(T.DISTANCE_CARD_50)));
			Assert.False(t.canApplyDistanceCard(C(T.DISTANCE_CARD_75)));

			t.applyCard(C(T.HAZARD_CARD_ACCIDENT));
			Assert.False(t.canMove);
			// MoveDeziredCard names the remedy the table waits for, here repair for the accident.
			Assert.Equal(T.REMEDY_CARD_REPAIR, t.MoveDeziredCard);
			Assert.True(t.canApplyRemedyCard(C(T.REMEDY_CARD_REPAIR)));
			Assert.False(t.canApplyRemedyCard(C(T.REMEDY_CARD_ROLL)));
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_FLAT_TIRE)));

			// A safety over its own hazard cancels it, but without right of way a roll is still needed.
			t.applyCard(C(T.SAFETY_CARD_DRIVING_ACE));
			Assert.True(t.isInvalidBattleCard);
			Assert.False(t.canMove);
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_ACCIDENT)));
			// The driving ace makes the accident unplayable but leaves other hazards such as flat
			// tire open.
			Assert.True(t.canApplyHazardCard(C(T.HAZARD_CARD_FLAT_TIRE)));
			Assert.Equal(T.REMEDY_CARD_ROLL, t.MoveDeziredCard);
			t.applyCard(C(T.SAFETY_CARD_RIGHT_OF_WAY));
			Assert.True(t.canMove);
			Assert.False(t.canApplyRemedyCard(C(T.REMEDY_CARD_ROLL)));
		}

		[Fact]
		public void RightOfWayCancelsAStopAndASpeedLimit()
		{
			Table t = new Table();
			t.applyCard(C(T.REMEDY_CARD_ROLL));
			t.applyCard(C(T.HAZARD_CARD_SPEED_LIMIT));
			t.applyCard(C(T.HAZARD_CARD_STOP));
			Assert.False(t.canMove);

			t.applyCard(C(T.SAFETY_CARD_RIGHT_OF_WAY));
			// Right of way flags both the stop and the speed limit as invalid, so the table moves
			// at full speed: 100 is accepted and a new limit refused.
			Assert.True(t.isInvalidBattleCard);
			Assert.True(t.isInvalidSpeedLimitCard);
			Assert.True(t.canMove);
			Assert.False(t.SpeedLimited);
			Assert.True(t.canApplyDistanceCard(C(T.DISTANCE_CARD_100)));
			Assert.False(t.canApplyHazardCard(C(T.HAZARD_CARD_SPEED_LIMIT)));
		}

		[Fact]
		public void AvailableDecisionFollowsBothTables()
		{
			Table own = new Table(), enemy = new Table();
			Player p = new Player(1, 1, "PLAYER1", true, own, enemy);
			foreach (T t in new T[] { T.DISTANCE_CARD_100, T.HAZARD_CARD_STOP, T.REMEDY_CARD_ROLL, T.SAFETY_CARD_EXTRA_TANK, T.REMEDY_CARD_REPAIR })
				p.addHand(C(t));

			// Both tables fresh and stopped: the distance card and the stop can only be dropped,
			// the roll is a remedy, the safety is played, and repair has nothing to fix.
			Assert.Equal(D.CARD_DECISION_DROP, p.AvailableDecision(0));
			Assert.Equal(D.CARD_DECISION_DROP, p.AvailableDecision(1));
			Assert.Equal(D.CARD_DECISION_REMEDY, p.AvailableDecision(2));
			Assert.Equal(D.CARD_DECISION_SAFETY, p.AvailableDecision(3));
			Assert.Equal(D.CARD_DECISION_DROP, p.AvailableDecision(4));
			// Slot 5 is empty after five cards and slot 7 lies past the hand, both giving NONE.
			Assert.Equal(D.CARD_DECISION_NONE, p.AvailableDecision(5));
			Assert.Equal(D.CARD_DECISION_NONE, p.AvailableDecision(7));

			own.applyCard(C(T.REMEDY_CARD_ROLL));
			enemy.applyCard(C(T.REMEDY_CARD_ROLL));
			// Once both tables roll, distance and stop become playable and the roll falls back to
			// DROP.
			Assert.Equal(D.CARD_DECISION_DISTANCE, p.AvailableDecision(0));
			Assert.Equal(D.CARD_DECISION_ATTACK, p.AvailableDecision(1));
			Assert.Equal(D.CARD_DECISION_DROP, p.AvailableDecision(2));
		}

		[Fact]
		public void ComputerPlaysASafetyFirstThenWhatMovesItThenAnAttack()
		{
			Table own = new Table(), enemy = new Table();
			Player p = Computer(own, enemy, T.DISTANCE_CARD_100, T.REMEDY_CARD_ROLL, T.SAFETY_CARD_RIGHT_OF_WAY);
			// With a safety in hand it is chosen ahead of the roll and the distance.
			Assert.Equal(T.SAFETY_CARD_RIGHT_OF_WAY, p.MyTurn.Type);

			Player stopped = Computer(new Table(), enemy, T.DISTANCE_CARD_100, T.REMEDY_CARD_ROLL);
			Assert.Equal(T.REMEDY_CARD_ROLL, stopped.MyTurn.Type);
			Assert.Null(Computer(new Table(), enemy, T.DISTANCE_CARD_100).MyTurn);

			own.applyCard(C(T.SAFETY_CARD_RIGHT_OF_WAY));
			// Right of way on the table lets it move, so distance is chosen next.
			Assert.Equal(T.DISTANCE_CARD_100, p.MyTurn.Type);

			enemy.applyCard(C(T.REMEDY_CARD_ROLL));
			// The 25 cannot go on a stopped table while the enemy now rolls, so the stop is the
			// pick.
			Assert.Equal(T.HAZARD_CARD_STOP, Computer(new Table(), enemy, T.DISTANCE_CARD_25, T.HAZARD_CARD_STOP).MyTurn.Type);
		}

		[Fact]
		public void MostUselessCardDiscardsDeadCardsThenEarlierDuplicates()
		{
			Table own = new Table();
			own.applyCard(C(T.DISTANCE_CARD_200));
			own.applyCard(C(T.DISTANCE_CARD_200));
			Player p = Computer(own, new Table(), T.SAFETY_CARD_EXTRA_TANK, T.DISTANCE_CARD_200, T.DISTANCE_CARD_100);
			// At 400 miles a third 200 cannot be played and scores 999, the highest here, so slot
			// 1 is returned; the safety scores -100.
			Assert.Equal(1, p.MostUselessCard);
			Assert.Equal(999, p.Hand[1].Useless);
			Assert.Equal(-100, p.Hand[0].Useless);

			Player q = Computer(new Table(), new Table(), T.DISTANCE_CARD_100, T.DISTANCE_CARD_75, T.DISTANCE_CARD_75);
			// Of the two 75s the earlier scores 101 against 91, and the 100 scores 92, so slot 1
			// is returned; an empty hand returns -1.
			Assert.Equal(1, q.MostUselessCard);
			Assert.Equal(101, q.Hand[1].Useless);
			Assert.Equal(91, q.Hand[2].Useless);
			Assert.Equal(92, q.Hand[0].Useless);

			Assert.Equal(-1, Computer(own, new Table()).MostUselessCard);
		}

		[Fact]
		public void MemoryWeightRanksCardsByWhatIsLeft()
		{
			CardMemory m = new CardMemory();
			// A fresh memory gives these weights; after three 100s are remembered the weight of
			// 100 reads 75.
			Assert.Equal(140, m.Weight(T.DISTANCE_CARD_25));
			Assert.Equal(0, m.Weight(T.DISTANCE_CARD_200));
			Assert.Equal(-100, m.Weight(T.SAFETY_CARD_DRIVING_ACE));
			for (int i = 0; i < 3; ++i)
				m.Memory(C(T.DISTANCE_CARD_100));
			Assert.Equal(75, m.Weight(T.DISTANCE_CARD_100));

			for (int i = 0; i < 4; ++i)
				m.Memory(C(T.REMEDY_CARD_REPAIR));
			m.Memory(C(T.HAZARD_CARD_ACCIDENT));
			m.Memory(C(T.HAZARD_CARD_ACCIDENT));
			// Two remembered accidents give accident weight 50; after a third, repair reads
			// Card.MOST_USELESS.
			Assert.Equal(50, m.Weight(T.HAZARD_CARD_ACCIDENT));
			m.Memory(C(T.HAZARD_CARD_ACCIDENT));
			Assert.Equal(Card.MOST_USELESS, m.Weight(T.REMEDY_CARD_REPAIR));
		}
	}
}
