/*
 * Counts how many cards of each type have been recorded, keyed by Card.CardType, and turns those
 * counts into a weight per type. Remain and Percent compare each count with Card.CardNormalCount,
 * so each weight depends on how many copies of a type are still unrecorded. Memory must be called
 * once per card for the counts to stay right.
 */
using System;
using System.Collections;

namespace MilleBornes
{
	/// <summary>
	/// Summary description for CardMemory.  
	/// Устанавливаем соответствие типа карты
	/// (в качестве ключа) и количество использованных 
	/// таких карт (в качестве значения)
	/// </summary>
	public class CardMemory : Hashtable
	{
		public int CardCount(Card c)
		{
			return CardCount(c.Type);
		}

		public int CardCount(Card.CardType ct)
		{
			// The Hashtable indexer yields null for a type never recorded, which is read as zero;
			// keys are boxed CardType values, so all cards of one type share one entry.
			object o = this[ct];
			if (o==null) return 0;
			return (int)o;
		}

		public void Memory(Card c)
		{
			int n = CardCount(c);
			// Stores the count plus one, so recording three DISTANCE_CARD_50 cards leaves their
			// entry at 3.
			this[c.Type] = n+1;
		}

		public override string ToString()
		{
			return		"DISTANCE_CARD " + 
				"\r\n 25 = " + CardCount(Card.CardType.DISTANCE_CARD_25) +
				"\r\n 50 = " + CardCount(Card.CardType.DISTANCE_CARD_50) +
				"\r\n 75 = " + CardCount(Card.CardType.DISTANCE_CARD_75) +
				"\r\n 100 = " + CardCount(Card.CardType.DISTANCE_CARD_100) +
				"\r\n 200 = " + CardCount(Card.CardType.DISTANCE_CARD_200) +
				"\r\nHAZARD_CARD "+
				"\r\n OUT_OF_GAS = " + CardCount(Card.CardType.HAZARD_CARD_OUT_OF_GAS) +
				"\r\n FLAT_TIRE = " + CardCount(Card.CardType.HAZARD_CARD_FLAT_TIRE) +
				"\r\n ACCIDENT = " + CardCount(Card.CardType.HAZARD_CARD_ACCIDENT) +
				"\r\n SPEED_LIMIT = " + CardCount(Card.CardType.HAZARD_CARD_SPEED_LIMIT) +
				"\r\n STOP = " + CardCount(Card.CardType.HAZARD_CARD_STOP) +
				"\r\nREMEDY_CARD "+
				"\r\n GASOLINE = " + CardCount(Card.CardType.REMEDY_CARD_GASOLINE) +
				"\r\n SPARE_TIRE = " + CardCount(Card.CardType.REMEDY_CARD_SPARE_TIRE) +
				"\r\n REPAIR = " + CardCount(Card.CardType.REMEDY_CARD_REPAIR) +
				"\r\n END_OF_LIMIT = " + CardCount( Card.CardType.REMEDY_CARD_END_OF_LIMIT) +
				"\r\n ROLL = " + CardCount(Card.CardType.REMEDY_CARD_ROLL) +
				"\r\nSAFETY_CARD "+
				"\r\n EXTRA_TANK = " + CardCount(Card.CardType.SAFETY_CARD_EXTRA_TANK) +
				"\r\n PUNCTURE_PROOF = " + CardCount(Card.CardType.SAFETY_CARD_PUNCTURE_PROOF) +
				"\r\n DRIVING_ACE = " + CardCount(Card.CardType.SAFETY_CARD_DRIVING_ACE) +
				"\r\n RIGHT_OF_WAY = " + CardCount(Card.CardType.SAFETY_CARD_RIGHT_OF_WAY) +
				"\r\n";
		}

		private int Percent(Card.CardType ct)
		{
			// Share of copies still unrecorded, truncated by the int cast: DISTANCE_CARD_25 has 10
			// copies, so with 3 recorded Remain is 7 and this gives 70.
			return ((int)(100.0 * Remain(ct) / Card.CardNormalCount(ct)));
		}

		private int Remain(Card.CardType ct)
		{
			return Card.CardNormalCount(ct)-CardCount(ct);
		}

		public int Weight(Card.CardType ct)
		{
			switch (ct)
			{
				case Card.CardType.DISTANCE_CARD_25:
					// Smaller distance cards get a bonus on top of their percentage: with 7 of 10
					// DISTANCE_CARD_25 unrecorded this returns 70 + 40 = 110.
					return Percent(ct)+40;
				case Card.CardType.DISTANCE_CARD_50:
					return Percent(ct)+20;
				case Card.CardType.DISTANCE_CARD_75:
					return Percent(ct)+10;
				case Card.CardType.DISTANCE_CARD_100:
					return Percent(ct);
				case Card.CardType.DISTANCE_CARD_200:
					return 0;
				case Card.CardType.HAZARD_CARD_FLAT_TIRE:
				case Card.CardType.HAZARD_CARD_OUT_OF_GAS:
				case Card.CardType.HAZARD_CARD_ACCIDENT:
				case Card.CardType.HAZARD_CARD_SPEED_LIMIT:
				case Card.CardType.HAZARD_CARD_STOP:
				{
					int rt = Remain(Card.GetRemedyForAccident(ct)); // remedy count
					int rf =Remain(ct);
					if (rt>0)
					{
						// Integer math, with rf the unrecorded hazards and rt the unrecorded
						// matching remedies: with all 6 SPARE_TIRE and all 3 FLAT_TIRE unrecorded,
						// 100 - 300/6 gives 50.
						return 100-100*rf/rt;
					}
					else return -100;
				}
				case Card.CardType.REMEDY_CARD_REPAIR:
				case Card.CardType.REMEDY_CARD_SPARE_TIRE:
				case Card.CardType.REMEDY_CARD_GASOLINE:
				case Card.CardType.REMEDY_CARD_END_OF_LIMIT:
				case Card.CardType.REMEDY_CARD_ROLL:
				{
					int rt =Remain(ct);
					int rf = Remain(Card.GetAccidentForRemedy(ct));
					if (rt>0)
					{
						// With no copies of the matching hazard left the remedy gets MOST_USELESS;
						// otherwise, with 4 GASOLINE and 2 OUT_OF_GAS left, 100 - 200/4 gives 50.
						if (rf>0)
							return 100-100*rf/rt;
						else return Card.MOST_USELESS;
					}
					else return -100;
				}
				case Card.CardType.SAFETY_CARD_DRIVING_ACE:
				case Card.CardType.SAFETY_CARD_PUNCTURE_PROOF:
				case Card.CardType.SAFETY_CARD_EXTRA_TANK:
				case Card.CardType.SAFETY_CARD_RIGHT_OF_WAY:
					// Every safety card returns -100, the same value a hazard or remedy gets when
					// rt is 0.
					return -100;
			}
			throw new Exception("unknown CardType -> "+ct);
		}
	}
}
