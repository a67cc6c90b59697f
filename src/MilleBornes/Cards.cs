/*
 * Models one card by its CardType and classifies it by group, exact type, distance value and
 * standard copy count, and maps each hazard to its remedy and safety and each remedy back to its
 * hazard. Deck builds the full set of cards as a list, shuffles it in place and deals them in
 * order through a cursor, marking each dealt card as Handed. The copy counts the Deck constructor
 * adds match CardNormalCount type by type, and CardMemory relies on CardNormalCount to work out
 * how many cards remain.
 */
using System;

namespace MilleBornes
{
	/// <summary>
	/// Summary description for Cards.
	/// </summary>

	public class Card
	{
		/// <summary>
		/// Members of each group are numbered consecutively and the group properties such as
		/// isDistance test ranges of these values, so a new type must go inside its group's range;
		/// NOTHING at -1 falls in no group.
		/// </summary>
		public enum CardType
		{
			NOTHING					=-1,
			DISTANCE_CARD_25		= 0,
			DISTANCE_CARD_50		= 1,
			DISTANCE_CARD_75		= 2,
			DISTANCE_CARD_100		= 3,
			DISTANCE_CARD_200		= 4,            
            
			HAZARD_CARD_ACCIDENT	= 5,
			HAZARD_CARD_FLAT_TIRE   = 6,
			HAZARD_CARD_OUT_OF_GAS	= 7,
			HAZARD_CARD_SPEED_LIMIT = 8,
			HAZARD_CARD_STOP		= 9,

			REMEDY_CARD_REPAIR		= 10,
			REMEDY_CARD_SPARE_TIRE	= 11,
			REMEDY_CARD_GASOLINE	= 12,
			REMEDY_CARD_END_OF_LIMIT= 13,
			REMEDY_CARD_ROLL		= 14,

			SAFETY_CARD_DRIVING_ACE	= 15,
			SAFETY_CARD_PUNCTURE_PROOF	= 16,
			SAFETY_CARD_EXTRA_TANK	= 17,
			SAFETY_CARD_RIGHT_OF_WAY=18,
		}
        
        /// <summary>
        /// Weight for a card that can never help, such as a remedy whose hazard has no copies left
        /// unplayed, so it ranks above every other weight and is discarded first.
        /// </summary>
        public const int MOST_USELESS = 999;

		/// <summary>
		/// Set only by the constructor; every classification property reads just this field.
		/// </summary>
		CardType type;
		/// <summary>
		/// Starts false and is set to true by Deck.getFirst when the card is dealt.
		/// </summary>
		bool onhand = false;
        /// <summary>
        /// Starts at 0; within Card only the Useless setter changes it.
        /// </summary>
        int uselessWeight = 0;

		public Card(CardType type)
		{			
			this.type = type;
		}

		public CardType Type { get { return type; } }

		public override string ToString()
		{
			return type.ToString();
		}
		
		public bool Handed
		{
			get
			{
				return onhand;
			}
			set
			{
				onhand = value;
			}
		}

		#region Some group of card types

		public bool isDistance
		{
			get
			{
				// Relies on DISTANCE_CARD_25 to DISTANCE_CARD_200 being the contiguous values 0 to
				// 4.
				return ((type>=CardType.DISTANCE_CARD_25) && (type<=CardType.DISTANCE_CARD_200));
			}
		}

		public bool isHazard
		{
			get
			{
				return ((type>=CardType.HAZARD_CARD_ACCIDENT) && (type<=CardType.HAZARD_CARD_STOP));
			}
		}

		public bool isRemedy
		{
			get
			{
				return ((type>=CardType.REMEDY_CARD_REPAIR) && (type<=CardType.REMEDY_CARD_ROLL));
			}
		}

		public bool isSafety
		{
			get
			{
				return ((type>=CardType.SAFETY_CARD_DRIVING_ACE) && (type<=CardType.SAFETY_CARD_RIGHT_OF_WAY));
			}
		}

		#endregion

		#region Definite types

		public bool isHazardOutOfGas
		{
			get
			{
				return type == CardType.HAZARD_CARD_OUT_OF_GAS;
			}
		}
		public bool isHazardFlatTire
		{
			get
			{
				return type == CardType.HAZARD_CARD_FLAT_TIRE;
			}
		}
		public bool isHazardAccident
		{
			get
			{
				return type == CardType.HAZARD_CARD_ACCIDENT;
			}
		}
		public bool isHazardSpeedLimit
		{
			get
			{
				return type == CardType.HAZARD_CARD_SPEED_LIMIT;
			}
		}
		public bool isHazardStop
		{
			get
			{
				return type == CardType.HAZARD_CARD_STOP;
			}
		}

		public bool isRemedyGasoline
		{
			get
			{
				return type == CardType.REMEDY_CARD_GASOLINE;
			}
		}
		public bool isRemedySpareTire
		{
			get
			{
				return type == CardType.REMEDY_CARD_SPARE_TIRE;
			}
		}
		public bool isRemedyRepair
		{
			get
			{
				return type == CardType.REMEDY_CARD_REPAIR;
			}
		}
		public bool isRemedyEndOfLimit
		{
			get
			{
				return type == CardType.REMEDY_CARD_END_OF_LIMIT;
			}
		}
		public bool isRemedyRoll
		{
			get
			{
				return type == CardType.REMEDY_CARD_ROLL;
			}
		}

		public bool isSafetyExtraTank
		{
			get
			{
				return type == CardType.SAFETY_CARD_EXTRA_TANK;
			}
		}
		public bool isSafetyPunctureProof
		{
			get
			{
				return type == CardType.SAFETY_CARD_PUNCTURE_PROOF;
			}
		}
		public bool isSafetyDrivingAce
		{
			get
			{
				return type == CardType.SAFETY_CARD_DRIVING_ACE;
			}
		}
		public bool isSafetyRightOfWay
		{
			get
			{
				return type == CardType.SAFETY_CARD_RIGHT_OF_WAY;
			}
		}
		#endregion

		#region Distance

		public int Distance
		{
			get
			{
				if (!isDistance)
				{
					// Thrown for every non-distance type, so isDistance must be true before this
					// is read.
					throw new CardIsNotDistanceException();
				}
				else
				{
					if (type == CardType.DISTANCE_CARD_25) return 25;
					else if (type == CardType.DISTANCE_CARD_50) return 50;
					else if (type == CardType.DISTANCE_CARD_75) return 75;
					else if (type == CardType.DISTANCE_CARD_100) return 100;
					// Only DISTANCE_CARD_200 is left once the four tests above fail, since
					// isDistance has limited the type to the five distance values.
					return 200;
				}
			}
		}
        #endregion

        #region Normal number of card in deck
        public int NormalCount
        {
            get
            {
                return CardNormalCount(Type);
            }
        }
        /// <summary>
        /// Standard copies per type: 46 distance, 18 hazard, 38 remedy and 4 safety cards, 106 in
        /// all, the same counts the Deck constructor adds; NOTHING or an unlisted value throws.
        /// </summary>
        public static int CardNormalCount(CardType ct)
        {
            switch (ct)
            {
                case CardType.DISTANCE_CARD_25:
                case CardType.DISTANCE_CARD_50:
                case CardType.DISTANCE_CARD_75:
                    return 10;
                case CardType.DISTANCE_CARD_100:
                    return 12;
                case CardType.DISTANCE_CARD_200:
                    return 4;
                case CardType.HAZARD_CARD_FLAT_TIRE:
                case CardType.HAZARD_CARD_OUT_OF_GAS:
                case CardType.HAZARD_CARD_ACCIDENT:
                    return 3;
                case CardType.HAZARD_CARD_SPEED_LIMIT:
                    return 4;
                case CardType.HAZARD_CARD_STOP:
                    return 5;
                case CardType.REMEDY_CARD_REPAIR:
                case CardType.REMEDY_CARD_SPARE_TIRE:
                case CardType.REMEDY_CARD_GASOLINE:
                case CardType.REMEDY_CARD_END_OF_LIMIT:
                    return 6;
                case CardType.REMEDY_CARD_ROLL:
                    return 14;
                case CardType.SAFETY_CARD_DRIVING_ACE:
                case CardType.SAFETY_CARD_PUNCTURE_PROOF:
                case CardType.SAFETY_CARD_EXTRA_TANK:
                case CardType.SAFETY_CARD_RIGHT_OF_WAY:
                    return 1;
            }
            throw new Exception("unknown CardType -> " + ct);
        }
        #endregion

        #region Useless card
        public int Useless
        {
            get
            {
                return uselessWeight;
            }
            set
            {
                uselessWeight = value;
            }
        }

        /// <summary>
        /// SPEED_LIMIT and STOP both map to RIGHT_OF_WAY, so this mapping is not one to one; any
        /// non-hazard type throws.
        /// </summary>
        public static CardType GetSafetyForAccident(CardType ct)
        {
            switch (ct)
            {
                case CardType.HAZARD_CARD_ACCIDENT:
                    return CardType.SAFETY_CARD_DRIVING_ACE;
                case CardType.HAZARD_CARD_FLAT_TIRE:
                    return CardType.SAFETY_CARD_PUNCTURE_PROOF;
                case CardType.HAZARD_CARD_OUT_OF_GAS:
                    return CardType.SAFETY_CARD_EXTRA_TANK;
                case CardType.HAZARD_CARD_SPEED_LIMIT:
                case CardType.HAZARD_CARD_STOP:
                    return CardType.SAFETY_CARD_RIGHT_OF_WAY;
            }
            throw new Exception(ct + " is not an Accident Card!");
        }
        /// <summary>
        /// Inverse of GetAccidentForRemedy: each of the five hazards has exactly one remedy, which
        /// CardMemory.Weight uses to compare hazard and remedy counts.
        /// </summary>
        public static CardType GetRemedyForAccident(CardType ct)
        {
            switch (ct)
            {
                case CardType.HAZARD_CARD_ACCIDENT:
                    return CardType.REMEDY_CARD_REPAIR;
                case CardType.HAZARD_CARD_FLAT_TIRE:
                    return CardType.REMEDY_CARD_SPARE_TIRE;
                case CardType.HAZARD_CARD_OUT_OF_GAS:
                    return CardType.REMEDY_CARD_GASOLINE;
                case CardType.HAZARD_CARD_SPEED_LIMIT:
                    return CardType.REMEDY_CARD_END_OF_LIMIT;
                case CardType.HAZARD_CARD_STOP:
                    return CardType.REMEDY_CARD_ROLL;				
            }
            throw new Exception(ct + " is not an Accident Card!");
        }
        /// <summary>
        /// Throws for any type that is not one of the five remedies, including safety and distance
        /// cards.
        /// </summary>
        public static CardType GetAccidentForRemedy(CardType ct)
        {
            switch (ct)
            {
                case CardType.REMEDY_CARD_REPAIR:
                    return CardType.HAZARD_CARD_ACCIDENT;
                case CardType.REMEDY_CARD_SPARE_TIRE:
                    return CardType.HAZARD_CARD_FLAT_TIRE;
                case CardType.REMEDY_CARD_GASOLINE:
                    return CardType.HAZARD_CARD_OUT_OF_GAS;
                case CardType.REMEDY_CARD_END_OF_LIMIT:
                    return CardType.HAZARD_CARD_SPEED_LIMIT;
                case CardType.REMEDY_CARD_ROLL:
                    return CardType.HAZARD_CARD_STOP;
            }
            throw new Exception(ct + " is not an Remedy Card!");
        }
        #endregion
    }

	/// <summary>
	/// Holds every card for the whole hand: dealing advances curPos instead of removing items, so
	/// Count stays at the full deck size and dealt cards stay in the list.
	/// </summary>
	public class Deck : System.Collections.ArrayList
	{
		/// <summary>
		/// Index of the next card getFirst returns; cards before it have been dealt.
		/// </summary>
		int curPos;

		public Deck() : base()
		{
			#region Hazard Cards

			for(int i=0;i<3;i++)
			{
				Add(new Card(Card.CardType.HAZARD_CARD_ACCIDENT));
				Add(new Card(Card.CardType.HAZARD_CARD_FLAT_TIRE));
				Add(new Card(Card.CardType.HAZARD_CARD_OUT_OF_GAS));
				Add(new Card(Card.CardType.HAZARD_CARD_SPEED_LIMIT));
				Add(new Card(Card.CardType.HAZARD_CARD_STOP));
			}

			// The loop gives three of each hazard; these extra cards bring SPEED_LIMIT to 4 and
			// STOP to 5, matching CardNormalCount.
			Add(new Card(Card.CardType.HAZARD_CARD_SPEED_LIMIT));
			Add(new Card(Card.CardType.HAZARD_CARD_STOP));
			Add(new Card(Card.CardType.HAZARD_CARD_STOP));

			#endregion

			#region Remedy Cards

			for(int i=0;i<6;i++)
			{
				Add(new Card(Card.CardType.REMEDY_CARD_END_OF_LIMIT));
				Add(new Card(Card.CardType.REMEDY_CARD_GASOLINE));
				Add(new Card(Card.CardType.REMEDY_CARD_REPAIR));
				Add(new Card(Card.CardType.REMEDY_CARD_SPARE_TIRE));
			}

			for(int i=0;i<14;i++)
			{
				Add(new Card(Card.CardType.REMEDY_CARD_ROLL));
			}

			#endregion

			#region Safety Cards

			Add(new Card(Card.CardType.SAFETY_CARD_DRIVING_ACE));
			Add(new Card(Card.CardType.SAFETY_CARD_EXTRA_TANK));
			Add(new Card(Card.CardType.SAFETY_CARD_PUNCTURE_PROOF));
			Add(new Card(Card.CardType.SAFETY_CARD_RIGHT_OF_WAY));

			#endregion
			
			#region Distance Cards

			for(int i=0;i<10;i++)
			{
				Add(new Card(Card.CardType.DISTANCE_CARD_25));
				Add(new Card(Card.CardType.DISTANCE_CARD_50));
				Add(new Card(Card.CardType.DISTANCE_CARD_75));
			}
			
			for(int i=0;i<12;i++)
			{
				Add(new Card(Card.CardType.DISTANCE_CARD_100));
			}
			
			for(int i=0;i<4;i++)
			{
				Add(new Card(Card.CardType.DISTANCE_CARD_200));
			}
			
			#endregion

			// Shuffled before curPos is set to 0, so dealing starts at the first item of the
			// shuffled list.
			Shuffle();

			curPos = 0;
		}

		public void Shuffle()
		{
			// Makes Count * 10 swaps, 1060 for the full deck; ni walks the positions cyclically so
			// each position is swapped ten times, each time with the index returned by Rnd.Next(0,
			// Count).
			for(int i=0; i<this.Count*10; i++)
			{
				int nj = Rnd.Next(0,this.Count);
				
				int ni = i%this.Count;

				Card vi = (Card)this[ni];
				Card vj = (Card)this[nj];

				this[nj] = vi;
				this[ni] = vj;
			}
		}

		public Card getFirst()
		{
			// Returns null once every card has been dealt, the same test isEmpty uses.
			if (curPos >= this.Count) 
			{
				return null;
			}

			// The post-increment returns the card at curPos and then moves the cursor past it.
			Card res = (Card)this[curPos++];
			res.Handed = true;
			return res;
		}

		public bool isEmpty
		{
			get
			{
				return (curPos >= this.Count);
			}
		}
	}
}
