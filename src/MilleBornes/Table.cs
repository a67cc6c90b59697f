/*
 * Tracks one player's tableau: the top cards of the battle and speed piles, the last distance
 * card, four safety flags, total distance and how many 200 cards were played. applyCard updates
 * this state for each played card, and the canApply methods and desired-card properties read it to
 * decide which cards may go on this table or would help it. When a safety covers the current
 * hazard, the hazard card stays in place and an invalid flag is set; a later hazard or remedy on
 * the same pile clears it. Clear resets everything between hands.
 */
using System;
using System.Collections;

namespace MilleBornes
{
	/// <summary>
	/// Summary description for Table.
	/// </summary>
	public class Table
	{
		Card battleCard = null;
		Card speedLimitCard = null;
		Card distanceCard = null;

		/// <summary>
		/// True while the battle card is a hazard already covered by a safety; applyCard sets it
		/// and resets it whenever a new battle card is played.
		/// </summary>
		bool invalidBattleCard = false;
		bool invalidSpeedLimitCard = false;

		public bool isInvalidBattleCard
		{
			get
			{
				return invalidBattleCard;
			}
		}

		public bool isInvalidSpeedLimitCard
		{
			get
			{
				return invalidSpeedLimitCard;
			}
		}

		int coupFourreCount = 0;
		public bool isSpeedLimit = false;
		public bool hasExtraTank = false;
		public bool hasPunctureProof = false;
		public bool hasDrivingAce = false;
		public bool hasRightOfWay = false;
		
		int distance = 0;
		int distance200Uses = 0;

		public Card BattleCard
		{
			get
			{
				return battleCard;
			}
			set
			{
				battleCard = value;
			}
		}

		public Card SpeedLimitCard
		{
			get
			{
				return speedLimitCard;
			}
			set
			{
				speedLimitCard = value;
			}
		}

		public Card DistanceCard
		{
			get
			{
				return distanceCard;
			}
			set
			{
				distanceCard = value;
			}
		}
		
		#region Definite types

		public bool isHazardOutOfGas
		{
			get
			{
				return (battleCard!=null)&&(battleCard.isHazardOutOfGas);
			}
		}
		public bool isHazardFlatTire
		{
			get
			{
				return (battleCard!=null)&&(battleCard.isHazardFlatTire);
			}
		}
		public bool isHazardAccident
		{
			get
			{
				return (battleCard!=null)&&(battleCard.isHazardAccident);
			}
		}
		public bool isHazardStop
		{
			get
			{
				return battleCard!=null && battleCard.isHazardStop;
			}
		}
		public bool isRemedyRoll
		{
			get
			{
				return battleCard!=null && battleCard.isRemedyRoll;
			}
		}

		public bool canMove
		{
			get
			{
				bool rollbattle = (battleCard!=null) && (battleCard.isRemedyRoll);
				// coveredhazard and go both require hasRightOfWay, so without RIGHT_OF_WAY only a
				// ROLL on the battle pile lets the player move.
				bool coveredhazard = (battleCard!=null) && battleCard.isHazard && isInvalidBattleCard && hasRightOfWay;
				bool go = (battleCard==null || battleCard.isHazardStop || battleCard.isRemedy) && hasRightOfWay;
				return (rollbattle || coveredhazard || go);
			}
		}

		public Card.CardType MoveDeziredCard
		{
			get
			{
				// Bearing the battle card in hands
				if (battleCard!=null)
				{
					// A hazard whose matching safety is on the table needs no remedy, so these
					// tests fall through to the ROLL check below.
					if (battleCard.isHazardAccident && !hasDrivingAce) return Card.CardType.REMEDY_CARD_REPAIR;
					if (battleCard.isHazardFlatTire && !hasPunctureProof) return Card.CardType.REMEDY_CARD_SPARE_TIRE;
					if (battleCard.isHazardOutOfGas && !hasExtraTank) return Card.CardType.REMEDY_CARD_GASOLINE;
				
					if ((battleCard.isHazardStop ||
						battleCard.isRemedy && !battleCard.isRemedyRoll || invalidBattleCard) && !hasRightOfWay) 					
						return Card.CardType.REMEDY_CARD_ROLL;
				}
				else
				{
					// Bearing no cards on the table
					if (!hasRightOfWay) return Card.CardType.REMEDY_CARD_ROLL;
				}
				
				// Reached when none of the tests above matches, for example with ROLL on the
				// battle pile.
				return Card.CardType.NOTHING;
			}
		}

		public Card.CardType[] StopDeziredCards
		{
			get
			{
				ArrayList al = new ArrayList();

				// SPEED_LIMIT is offered only while no limit is in force and RIGHT_OF_WAY is
				// absent.
				if (!hasRightOfWay && !isSpeedLimit)
					al.Add(Card.CardType.HAZARD_CARD_SPEED_LIMIT);
				
				// The three main hazards are offered when the battle pile holds a non-hazard card,
				// or whenever RIGHT_OF_WAY is present, each only if its safety is missing and that
				// same hazard is not already showing.
				if ((battleCard != null && !battleCard.isHazard) || hasRightOfWay)
				{
					if (!hasExtraTank && !isHazardOutOfGas) 
						al.Add(Card.CardType.HAZARD_CARD_OUT_OF_GAS);
					if (!hasPunctureProof && !isHazardFlatTire) 
						al.Add(Card.CardType.HAZARD_CARD_FLAT_TIRE);
					if (!hasDrivingAce && !isHazardAccident) 
						al.Add(Card.CardType.HAZARD_CARD_ACCIDENT);
				}

				if (battleCard!=null && (!battleCard.isHazardStop) && !hasRightOfWay && isRemedyRoll) 
					al.Add(Card.CardType.HAZARD_CARD_STOP);

				Card.CardType[] res = new Card.CardType[al.Count];
				for(int i=0; i<al.Count; i++)
				{
					res[i] = (Card.CardType)al[i];
				}

				return res;
			}
		}

		#endregion

		#region Move scores

		public bool canUseDistance200
		{
			get
			{
				// At most two DISTANCE_CARD_200 per table; applyCard counts them and Clear resets
				// the count.
				return (distance200Uses<2);
			}
		}

		public int Distance200Uses
		{
			get
			{
				return distance200Uses;
			}
		}

		public int Distance
		{
			get
			{
				return distance;
			}
		}
		/// <summary>
		/// Adds to distance without touching distanceCard or distance200Uses, unlike applyCard.
		/// </summary>
		public void Move(int dDistance)
		{
			distance += dDistance;
		}

		#endregion

		public void Clear()
		{
			distance = 0;
			distance200Uses = 0;
			hasDrivingAce = false;
			hasExtraTank = false;
			hasPunctureProof = false;
			hasRightOfWay = false;
			isSpeedLimit = false;
			battleCard = null;
			speedLimitCard = null;
			distanceCard = null;
			invalidBattleCard = false;
			invalidSpeedLimitCard = false;
			coupFourreCount = 0;
		}

		public int CoupFourre
		{
			get
			{
				return coupFourreCount;
			}
			set
			{
				coupFourreCount = value;
			}
		}

		public override string ToString()
		{
			return			"BATTLE CARD: " + this.BattleCard +
				"\r\nLIMIT CARD: " + this.SpeedLimitCard +
				"\r\nSPEED PILE: "  + isSpeedLimit +
				"\r\nSAFETY PILE:"  +
				"\r\n\tEXTRA TANK - " + hasExtraTank +
				"\r\n\tPUNCTURE PROOF - " + hasPunctureProof +
				"\r\n\tDRIVING ACE - " + hasDrivingAce +
				"\r\n\tRIGHT OF WAY - " + hasRightOfWay +
				"\r\nDISTANCE: " + distance;
		}

		public void applyCard(Card card)
		{
			// Distance cards take the final else branch; every other card lands on the battle
			// pile, the speed pile or a safety flag.
			if (!card.isDistance)
			{
				if (card.isHazard)
				{
					if (card.isHazardSpeedLimit) 
					{
						invalidSpeedLimitCard = false;
						isSpeedLimit = true;
						speedLimitCard = card;
					}
					else 
					{
						invalidBattleCard = false;
						battleCard = card;
					}
				}
				else if (card.isRemedy)
				{
					if (card.isRemedyEndOfLimit) 
					{
						invalidSpeedLimitCard = false;
						isSpeedLimit = false;
						// END_OF_LIMIT stays as the speed pile top card, which canApplyHazardCard
						// accepts as room for a new SPEED_LIMIT.
						speedLimitCard = card;
					}
					else
					{
						invalidBattleCard = false;
						battleCard = card;
					}
				}
				else if (card.isSafety)
				{
					if (card.isSafetyDrivingAce) 
					{
						if (battleCard!=null && battleCard.isHazardAccident)
							invalidBattleCard = true;
						hasDrivingAce = true;
					}
					else if(card.isSafetyExtraTank)
					{
						if (battleCard!=null && battleCard.isHazardOutOfGas)
							invalidBattleCard = true;
						hasExtraTank = true;
					}
					else if(card.isSafetyPunctureProof)
					{
						if (battleCard!=null && battleCard.isHazardFlatTire)
							invalidBattleCard = true;
						hasPunctureProof = true;
					}
					else if(card.isSafetyRightOfWay)
					{
						// RIGHT_OF_WAY covers both piles: a STOP on the battle pile and any active
						// speed limit are marked invalid.
						if (battleCard!=null && battleCard.isHazardStop)
							invalidBattleCard = true;
						if (isSpeedLimit)
							invalidSpeedLimitCard=true;
						hasRightOfWay = true;
					}
				}
				else
				{
					// или ошибка в колоде, или появились новые типы карт
					throw new Exception("Что мля за карта такая - "+card+" ?");
				}
			}
			else
			{
				// For example, 75 on a distance of 925 gives 1000; only a 200 card raises
				// distance200Uses.
				distance += card.Distance;
				if (card.Distance == 200)
					distance200Uses++;

				distanceCard = card;
			}
		}

		public bool SpeedLimited
		{
			get
			{
				// A limit counts only while no RIGHT_OF_WAY has been played and the limit was not
				// covered.
				return isSpeedLimit && !hasRightOfWay && !invalidSpeedLimitCard;
			}
		}

		public bool canApplyDistanceCard(Card card)
		{
			// card must be a distance card, since Card.Distance throws for any other type once
			// this first test passes.
			if (!canMove) return false;
			else if (SpeedLimited && card.Distance>50) return false;
			else if (card.Distance == 200 && !canUseDistance200) return false;

			// The total may reach exactly 1000 but not pass it: at 950 a 50 card is allowed and a
			// 75 card is not.
			return (this.Distance + card.Distance <= 1000);
		}

		public bool canApplyHazardCard(Card card)
		{
			// With an empty battle pile, STOP is never allowed and the three main hazards need
			// RIGHT_OF_WAY.
			if (battleCard == null)
			{
				switch(card.Type)
				{
					case Card.CardType.HAZARD_CARD_ACCIDENT:
					case Card.CardType.HAZARD_CARD_FLAT_TIRE:
					case Card.CardType.HAZARD_CARD_OUT_OF_GAS:
						return hasRightOfWay;
					case Card.CardType.HAZARD_CARD_SPEED_LIMIT:
						return (!hasRightOfWay && (speedLimitCard==null || speedLimitCard.isRemedyEndOfLimit) && (!invalidSpeedLimitCard));
					case Card.CardType.HAZARD_CARD_STOP:
						return false;						
				}
			}
			else
			{
				// An uncovered hazard on the battle pile leaves only SPEED_LIMIT possible; other
				// hazards reach the final return false.
				if (battleCard.isHazard)
				{
					if (card.isHazardSpeedLimit) 
					{
						if (invalidSpeedLimitCard) return false; 
						return (!hasRightOfWay && (speedLimitCard==null || speedLimitCard.isRemedyEndOfLimit) && (!invalidSpeedLimitCard));
					}
					else if (invalidBattleCard)
					{
						switch(card.Type)
						{
							case Card.CardType.HAZARD_CARD_ACCIDENT:
								return (!hasDrivingAce); 
							case Card.CardType.HAZARD_CARD_FLAT_TIRE:
								return (!hasPunctureProof);
							case Card.CardType.HAZARD_CARD_OUT_OF_GAS:
								return (!hasExtraTank);
							case Card.CardType.HAZARD_CARD_STOP:
								return (!hasRightOfWay && battleCard.Type == Card.CardType.REMEDY_CARD_ROLL) ;
						}
					}
				}
				else
				{
					// A remedy on the battle pile allows any hazard whose safety is missing; STOP
					// also needs ROLL on top.
					switch(card.Type)
					{
						case Card.CardType.HAZARD_CARD_ACCIDENT:
							return (!hasDrivingAce); 
						case Card.CardType.HAZARD_CARD_FLAT_TIRE:
							return (!hasPunctureProof);
						case Card.CardType.HAZARD_CARD_OUT_OF_GAS:
							return (!hasExtraTank);
						case Card.CardType.HAZARD_CARD_SPEED_LIMIT:
							return (!hasRightOfWay && (speedLimitCard==null || speedLimitCard.isRemedyEndOfLimit));
						case Card.CardType.HAZARD_CARD_STOP:
							return (!hasRightOfWay && battleCard.Type == Card.CardType.REMEDY_CARD_ROLL) ;
					}
				}
			}
			return false;
		}

		public bool canApplyRemedyCard(Card card)
		{
			if (battleCard != null)
			{
				// Each remedy must match the hazard on the battle pile and its safety must be
				// missing, since a safety already cures that hazard.
				switch (card.Type)
				{
					case Card.CardType.REMEDY_CARD_REPAIR:
						return (!hasDrivingAce && battleCard.isHazardAccident);
					case Card.CardType.REMEDY_CARD_SPARE_TIRE:
						return (!hasPunctureProof && battleCard.isHazardFlatTire);
					case Card.CardType.REMEDY_CARD_GASOLINE:
						return (!hasExtraTank && battleCard.isHazardOutOfGas);
					case Card.CardType.REMEDY_CARD_END_OF_LIMIT:
						return (!hasRightOfWay && speedLimitCard!=null && speedLimitCard.isHazardSpeedLimit);
					case Card.CardType.REMEDY_CARD_ROLL:
						// ROLL restarts the player after STOP, after any remedy other than ROLL,
						// or over a hazard already covered by its safety.
						if (!hasRightOfWay)
						{
							if (battleCard.isHazardStop) return true;
							if (battleCard.isRemedy && !battleCard.isRemedyRoll) return true;
							if (battleCard.isHazardAccident && hasDrivingAce) return true;
							if (battleCard.isHazardFlatTire && hasPunctureProof) return true;
							if (battleCard.isHazardOutOfGas && hasExtraTank) return true;						
						}
						return false;
				}
			}
			else
			{
				// With an empty battle pile, ROLL is the only way to start without RIGHT_OF_WAY.
				if (!hasRightOfWay && card.isRemedyRoll) return true;
			}
			// With an empty battle pile only end of limit goes on a speed limit hazard.
			if (card.isRemedyEndOfLimit && !hasRightOfWay && speedLimitCard!=null && speedLimitCard.isHazardSpeedLimit) return true;

			return false;
		}

	}
}
