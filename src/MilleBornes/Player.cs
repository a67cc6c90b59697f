/*
 * Holds one seat's hand, its team and opponent tables, and the choices a computer seat makes.
 * MyTurn takes a safety worth playing first, otherwise a move from MoveCard or a hazard from
 * AttackCard, choosing between the last two at random. When MyTurn returns null, Game discards
 * MostUselessCard instead. Lookups return slots in the seven-slot hand, and removeCard leaves a
 * gap there until RearangeHand packs it.
 */
using System;
using System.Collections;

namespace MilleBornes
{
	public class Player
	{
		public delegate void SelectedCardChangedHandler();

		public enum CardDecision
		{
			CARD_DECISION_NONE,
			CARD_DECISION_DROP,
			CARD_DECISION_DISTANCE,
			CARD_DECISION_ATTACK,
			CARD_DECISION_REMEDY,
			CARD_DECISION_SAFETY
		}

		/// <summary>
		/// Added to a card once for each later card of the same type, so with three alike the first
		/// gets +20, the second +10 and the last nothing.
		/// </summary>
		private const int USELESS_ADD_POINT_FOR_REPEATING_CARDS = 10;

		private string name = null;
		private bool isHuman;

		private Card[] hand = new Card[7];
		private Table table;
		private Table enemyTable;
		/// <summary>
		/// Clear replaces this with RandomStrategy, so a strategy must be assigned after
		/// ClearPlayers or Prepare to take effect.
		/// </summary>
		private PlayerGameStrategy pgStrategy = PlayerGameStrategy.PGSRunner;
		private int selectedCard = 0;
		private int playerNum;
		private int teamNum;

		private CardMemory memory = new CardMemory();
		private MoveHistory	history = new MoveHistory();

		public Player(int playerNum, int teamNum, string name, bool isHuman, Table table, Table enemyTable)
		{	
			this.playerNum = playerNum;
			this.teamNum = teamNum;
			this.name = name;
			this.isHuman = isHuman;
			this.table = table;
			this.enemyTable = enemyTable;
		}

		public void assignStrategy(PlayerGameStrategy s) 
		{
			this.pgStrategy = s;
		}

		public PlayerGameStrategy Strategy
		{
			get { return pgStrategy; }
		}

		public void Clear()
		{
			for (int i = 0; i < this.hand.Length; ++i)
				this.hand[i] = null;

			selectedCard = 0;

			memory.Clear();
			history.Clear();

			pgStrategy = PlayerGameStrategy.RandomStrategy;
		}

		public bool IsEmptyHand
		{
			get 
			{
				for (int i = 0; i < this.hand.Length; ++i)
					if (this.hand[i] != null)
						return false;
				return true;
			}
		}

		public Table Table
		{
			get { return table; }
		}

		public Table EnemyTable
		{
			get { return enemyTable; }
		}

		public CardDecision SelectedCardAvailableDecision
		{
			get { return this.AvailableDecision(selectedCard); }
		}

		public int PlayerNum
		{
			get { return playerNum; }
		}

		public int Team
		{
			get { return teamNum; }
		}

		public void Update()
		{
			if (this.SelectedCardChanged != null)
				this.SelectedCardChanged();
		}

		public CardMemory Memory
		{
			get { return memory; }
		}

		public MoveHistory History
		{
			get { return history; }
		}

		/// <summary>
		/// Wraps instead of rejecting: -1 selects the last slot and 7 the first, so stepping cycles
		/// through the hand.
		/// </summary>
		public int SelectedCard
		{
			get { return selectedCard; }
			set
			{
				if (value < 0)
					selectedCard = this.hand.Length - 1;
				else if (value >= this.hand.Length)
					selectedCard = 0;
				else
					selectedCard = value;
				if (this.SelectedCardChanged != null)
					this.SelectedCardChanged();
			}
		}

		public event SelectedCardChangedHandler SelectedCardChanged;

		public string Name
		{
			get { return name; }
		}

		public bool isHumanPlayer
		{
			get { return isHuman; }
		}

		/// <summary>
		/// Memorises the card and puts it in the first free slot. The hand must have one, because
		/// the loop ends at hand.Length when every slot is filled.
		/// </summary>
		public void addHand(Card c)
		{
			if (c == null)
				return;

			memory.Memory(c);

			int i;
			for (i = 0; i < this.hand.Length; ++i)
			{
				if (this.hand[i] == null)
					break;
			}
			this.hand[i] = c;
		}
		
		/// <summary>
		/// Packs cards to the front in their order, each empty slot taking the nearest later card;
		/// for example [A, -, B, -, C] becomes [A, B, C, -, -].
		/// </summary>
		public void RearangeHand()
		{
			for (int i = 0; i < this.hand.Length; ++i)
				for (int j = i + 1; j < this.hand.Length; ++j)
				{
					Card card0 = this.hand[i];
					Card card1 = this.hand[j];
					if (card0 == null && card1 != null)
					{
						this.hand[j] = null;
						this.hand[i] = card1;
					}
				}
		}

		public Card discardOneFromHand()
		{
			int i = this.MostUselessCard;
			if (i != -1)
				return removeCard(i);
			return null;
		}

		
		public Card[] Hand 
		{
			get { return hand; }
		}

		/// <summary>
		/// Writes a score into each card's Useless field and returns the slot with the highest
		/// score, with the earlier slot winning ties, or -1 for an empty hand. The base score is
		/// this seat's memory weight for the card type.
		/// </summary>
		public int MostUselessCard 
		{
			get 
			{
				//Set USELESS
				
				int i;
				Card card;
				for (i = 0; i < this.hand.Length; ++i)
				{
					card = this.hand[i];
					if (card != null)
					{
						int useless = this.Memory.Weight(card.Type);
						if (card.isDistance)
						{
							++useless;	
							// MOST_USELESS marks a card that can never help: a 200 that may not be
							// played, or a distance that would overshoot 1000. For example, at 925 a
							// 100 card gets MOST_USELESS.
							if (card.Distance == 200 && !this.table.canUseDistance200)
								useless =  Card.MOST_USELESS; // Sa sert a rien
							else if (card.Distance > (1000 - this.table.Distance))
								useless =  Card.MOST_USELESS; // Ya du move
						}
						else if (card.isHazard)
						{
							// Prevent Driving Safety
							if (card.isHazardAccident && this.enemyTable.hasDrivingAce)
								useless = Card.MOST_USELESS;

							// Prevent PunctureProof safety
							else if (card.isHazardFlatTire && this.enemyTable.hasPunctureProof)
								useless = Card.MOST_USELESS;

							// Prevent ExtraTank safety
							else if (card.isHazardOutOfGas && this.enemyTable.hasExtraTank)
								useless = Card.MOST_USELESS;

							// Prevent RightOfWay safety
							else if ((card.isHazardStop || card.isHazardSpeedLimit) && this.enemyTable.hasRightOfWay)
								useless = Card.MOST_USELESS;
								
						}
						else if (card.isRemedy)
						{
							// A remedy is useless once the matching safety is on this table or in
							// this hand.
							if (card.isRemedyRepair && (this.table.hasDrivingAce || this.getCardByType(Card.CardType.SAFETY_CARD_DRIVING_ACE) != -1))
								useless = Card.MOST_USELESS;
							else if (card.isRemedySpareTire && (this.table.hasPunctureProof || this.getCardByType(Card.CardType.SAFETY_CARD_PUNCTURE_PROOF) != -1))
								useless = Card.MOST_USELESS;
							else if (card.isRemedyGasoline && (this.table.hasExtraTank || this.getCardByType(Card.CardType.SAFETY_CARD_EXTRA_TANK) != -1))
								useless = Card.MOST_USELESS;
							else if ((card.isRemedyRoll || card.isRemedyEndOfLimit) && (this.table.hasRightOfWay || this.getCardByType(Card.CardType.SAFETY_CARD_RIGHT_OF_WAY) != -1))
								useless = Card.MOST_USELESS;
						}

						card.Useless = useless;
					}
				}

				// Not many safe cards same, Not very classy but works :-/

				int j;
				Card card0;
				int k;
				Card card1;
				for (j = 0; j < this.hand.Length; ++j)
				{
					card0 = this.hand[j];
					if (card0 != null)
					{
						for (k = j + 1; k < this.hand.Length; ++k)
						{
							card1 = this.hand[k];
							if (card1 != null)
								if (card0.Type == card1.Type)
									card0.Useless += Player.USELESS_ADD_POINT_FOR_REPEATING_CARDS;
						}
					}
				}
				
				// Aray ok set.
				
				int max = -100;
				int index = -1;

				// Only a score above max replaces it, so cards scoring -100 or less are never
				// picked.
				for (int i2 = 0; i2 < this.hand.Length; ++i2)
				{
					Card card2 = this.hand[i2];
					if (card2 != null)
						if (card2.Useless > max)
						{
							max = card2.Useless;
							index = i2;
						}
				}

				return index;
			}
		}

		/// <summary>
		/// Removes the chosen card without packing the hand. A Rnd.Next(100) draw above
		/// PrcBtwAttackAndGo picks the move, so a higher value makes attacks more likely.
		/// </summary>
		public Card MyTurn
		{
			get
			{
				int safety = this.SafetyCard;
				if (safety != -1)
					return this.removeCard(safety);

				int move = this.MoveCard;
				int attack = this.AttackCard;

				if (move != -1 && attack != -1)
				{
					if (Rnd.Next(100) > this.pgStrategy.PrcBtwAttackAndGo)
						return removeCard(move);

					else
						return removeCard(attack);
				}
				else if (move != -1)
				{
					return removeCard(move);
				}
				else if (attack != -1)
					return removeCard(attack);

				return null;
			}
		}

		/// <summary>
		/// Largest distance card the table accepts, with the earlier slot winning ties; it does not
		/// test canMove, which its callers check.
		/// </summary>
		public int BestMoveCard
		{
			get
			{
				int val = -1;
				int dec = 0;

				for (int i = 0; i < hand.Length; ++i)
				{
					Card card = this.hand[i];
					if (card != null && card.isDistance && card.Distance > dec && table.canApplyDistanceCard(card))
					{
						dec = card.Distance;
						val = i;
					}
				}

				return val;
			}
		}

		/// <summary>
		/// When speed limited below 950 and holding End of Limit, the seat picks at random between
		/// that remedy and its best distance. Otherwise it plays the best distance if it can move,
		/// or else the card named by MoveDeziredCard, or returns -1.
		/// </summary>
		public int MoveCard
		{
			get
			{
				int endOfLimit = this.getCardByType(Card.CardType.REMEDY_CARD_END_OF_LIMIT);
				int bestMove = this.BestMoveCard;
				if (this.table.SpeedLimited && this.table.Distance < 950 && endOfLimit != -1)
				{
					if (this.table.canMove && bestMove != -1)
					{
						if (Rnd.Next(100) > this.pgStrategy.PrcEndLimitAndGo)
							return bestMove;
						else 
							return endOfLimit;
					}
					else
						return endOfLimit;
				}
				else if (this.table.canMove && bestMove != -1)
					return bestMove;
				

				Card.CardType deziredCard = this.table.MoveDeziredCard;
				int move = this.getCardByType(deziredCard);

				return move;
			}
		}

		/// <summary>
		/// With no battle card, only Right of Way passes here. Against a hazard not marked invalid,
		/// the matching safety always passes, and Right of Way passes against a speed limit or on a
		/// draw above 30. After that, Right of Way passes when Roll is wanted or on a draw above
		/// 60, and any safety passes once either table is past 600.
		/// </summary>
		private bool isGoodToUseSafety(Card c)
		{
			if (table.BattleCard == null)
			{
				if (c.isSafetyRightOfWay)
					return true;
			}
			else if (table.BattleCard.isHazard && !table.isInvalidBattleCard)
			{
				Card.CardType safetyCard = Card.GetSafetyForAccident(table.BattleCard.Type);
			
				if (safetyCard == c.Type)
					return true;

				if (c.isSafetyRightOfWay)
				{
					if (table.BattleCard.isHazardSpeedLimit)
						return true;

					if (Rnd.Next(100) > 30)
						return true;
				}
			}

			if (table.MoveDeziredCard == Card.CardType.REMEDY_CARD_ROLL && c.isSafetyRightOfWay)
				return true;

			if (c.isSafetyRightOfWay && Rnd.Next(100) > 60)
				return true;

			if (this.enemyTable.Distance > 600 || this.table.Distance > 600)
				return true;
		
			return false;
		}

		/// <summary>
		/// The checks draw random numbers, so two reads can return different slots.
		/// </summary>
		private int SafetyCard
		{
			get { 
				for (int i = 0; i < this.hand.Length; ++i)
				{
					Card card = this.hand[i];
					if (card != null && card.isSafety && isGoodToUseSafety(card))
						return i; 
				}
				return -1;
			}
		}
				
		/// <summary>
		/// The index steps back after each removal so the entry shifted into place is checked too.
		/// </summary>
		public Card.CardType[] removeUseless(Card.CardType[] types)
		{
			ArrayList ary = new ArrayList(types);

			for (int j = 0; j < ary.Count; ++j)
			{
				Card.CardType t = (Card.CardType) ary[j];
				int i = this.getCardByType(t);

				if (i == -1)
					ary.RemoveAt(j--);
			}

			Card.CardType[] ret = new Card.CardType[ary.Count];
			for (int i = 0; i < ary.Count; ++i)
				ret[i] = (Card.CardType) ary[i];

			return ret;
		}


		/// <summary>
		/// The order of StopDeziredCards sets the priority. hand[i] always finds a card, because
		/// removeUseless kept only the types the hand holds.
		/// </summary>
		public int AttackCard
		{
			get 
			{
				Card.CardType[] deziredCards = this.removeUseless(this.enemyTable.StopDeziredCards);

				ArrayList ary = new ArrayList(deziredCards);

				for (int j = 0; j < ary.Count; ++j)
				{
					Card.CardType t = (Card.CardType) ary[j];
					int i = this.getCardByType(t);
					
					Card card = this.hand[i];

					if (!this.enemyTable.canApplyHazardCard(card))
						ary.RemoveAt(j--);
				}

				Card.CardType[] types = new Card.CardType[ary.Count];
				for (int i = 0; i < ary.Count; ++i)
					types[i] = (Card.CardType) ary[i];

				if (types.Length > 0)
					return this.getCardByType(types[0]);
	
				return -1;
			}
		}

		public int getCardByType(Card.CardType type) 
		{
			for (int i = 0; i < this.hand.Length; ++i)
			{
				Card card = this.hand[i];
				if (card != null && card.Type == type)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Leaves a null gap; use takeCard or RearangeHand when later slots must stay packed.
		/// </summary>
		public Card removeCard(int i)
		{
			Card card = this.hand[i];
			this.hand[i] = null;
			return card;
		}

		/// <summary>
		/// Any held card that cannot be played gets DROP, so it can at least be discarded.
		/// </summary>
		public CardDecision AvailableDecision(int i)
		{
			if (i < 0 || i >= this.hand.Length)
				return CardDecision.CARD_DECISION_NONE;

			Card card = this.hand[i];

			if (card == null)
				return CardDecision.CARD_DECISION_NONE;

			if (card.isDistance)
			{
				if (this.table.canMove && this.table.canApplyDistanceCard(card))
					return CardDecision.CARD_DECISION_DISTANCE;
			}
			else if (card.isHazard)
			{
				if (this.enemyTable.canApplyHazardCard(card))
					return CardDecision.CARD_DECISION_ATTACK;
			}
			else if (card.isRemedy)
			{
				if (this.table.canApplyRemedyCard(card))
					return CardDecision.CARD_DECISION_REMEDY;
			}
			else if (card.isSafety)
			{
				return CardDecision.CARD_DECISION_SAFETY;
			}
			return CardDecision.CARD_DECISION_DROP;
		}

		public void prepareTurn(Deck deck)
		{
			RearangeHand();
			addHand(deck.getFirst());
			Update();
		}

		/// <summary>
		/// Packing shifts later cards down, so SelectedCard and any index taken earlier may then
		/// point to another card.
		/// </summary>
		public Card takeCard(int index)
		{
			Card ret = removeCard(index);
			RearangeHand();
			return ret;
		}

		public int isCoupFourre(Card.CardType attackType)
		{
			Card.CardType safetyType = Card.GetSafetyForAccident(attackType);

			return getCardByType(safetyType);
		}
	}
}
