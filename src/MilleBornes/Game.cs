/*
 * Drives a four-seat game in which seats 1 and 3 share tableOne, seats 2 and 4 share tableTwo, and
 * in normal play only seat 1 is human. NewGame or ContinueGame deals through Prepare and calls
 * NextTurn. NextTurn checks for the end of the hand, lets a defender answer an attack with a coup
 * fourre, skips empty hands and draws for the next seat. It then either runs ComputerTurn or
 * raises BeginHumanTurn and waits for HumanTurn. Computer turns chain by recursion through
 * NextTurn and ComputerTurn until a human seat comes up or EndOfGame adds the hand's scores to the
 * running totals.
 */
using System;

namespace MilleBornes
{
	public class Game
	{
		public delegate void BeginGameHandler();
		public delegate void EndGameHandler();
		public delegate void UpdateGameHandler();
		public delegate void AnimateDecisionHandler(Player p, Card c, Player.CardDecision decision);
		public delegate void AnimateCoupFourreHandler();
		public delegate void BeginHumanTurnHandler();
		public delegate void EndHumanTurnHandler();

		private Deck deck;
		/// <summary>
		/// Seat numbers in turnPlayer are 1-based, while the array starts at 0, so seat n is
		/// players[n - 1].
		/// </summary>
		private Player[] players;

		private Table tableOne = new MilleBornes.Table();
		private Table tableTwo = new MilleBornes.Table();

		private Card dropCard = null;

		/// <summary>
		/// Starts at -1 so the first Clear makes it 0; it counts hands and picks the opening seat
		/// in Prepare.
		/// </summary>
		private int queryTurn = -1;
		private int turnNumber = 0;
		private int turnPlayer = 0;
		private int totalCScore = 0;
		private int totalHScore = 0;
		/// <summary>
		/// Counts seats skipped in a row for an empty hand; any card played or discarded resets it
		/// to 0.
		/// </summary>
		private int emptyHands = 0;
		/// <summary>
		/// Remembers whether the last seat served was human, so EndHumanTurn fires once when
		/// control passes to a computer seat, not on every computer turn.
		/// </summary>
		private bool isHumanTurn = true;

		private TurnScore turnCScore;
		private TurnScore turnHScore;

		public Game() : this(false)
		{	
		}

		public Game(bool test)
		{
			if (test)
			{
				// Every seat is flagged human here, so NextTurn raises BeginHumanTurn for each
				// seat and never runs ComputerTurn on its own.
				players = new Player[]  {
	              new Player(1, 1, "PLAYER1", true, tableOne, tableTwo),
	              new Player(2, 2, "PLAYER2", true, tableTwo, tableOne),
	              new Player(3, 1, "PLAYER3", true, tableOne, tableTwo),
	              new Player(4, 2, "PLAYER4", true, tableTwo, tableOne) };
			}
			else
			{
				players = new Player[] {
	              new Player(1, 1, "PLAYER1", true, tableOne, tableTwo),
	              new Player(2, 2, "PLAYER2", false, tableTwo, tableOne),
	              new Player(3, 1, "PLAYER3", false, tableOne, tableTwo),
	              new Player(4, 2, "PLAYER4", false, tableTwo, tableOne) };
			}
		}

		public void Clear()
		{
			this.deck = new Deck();
			turnNumber = 0;
			turnPlayer = 0;
			this.dropCard = null;
			this.emptyHands = 0;
			this.queryTurn++;
			turnCScore = null;
			turnHScore = null;
		}

		public Player this[int pos]
		{
			get { return players[pos]; }
		}

		public void ClearPlayers()
		{
			this.Clear();
			tableOne.Clear();
			tableTwo.Clear();
			for (int i = 0; i < this.players.Length; ++i)
				this.players[i].Clear();
		}

		/// <summary>
		/// Deals six cards each, leaving the seventh hand slot for the card drawn as each turn
		/// starts.
		/// </summary>
		public void Prepare()
		{
			ClearPlayers();
			for (int i = 0; i < this.players.Length; ++i)
			{	

				for (int j = 0; j < 6; ++j)
					this.players[i].addHand(deck.getFirst());
				
				players[i].SelectedCard = 0;
			}

			// NextTurn increments before it uses the value and treats the seat numbers as 1-based,
			// so turnPlayer is the seat before the opening one: seat 1 opens the first hand, and
			// each later hand opens one seat on.
			turnPlayer = queryTurn % 4;
		}


		public void NewGame()
		{
			Prepare();
			// Only a new game resets the totals; ContinueGame keeps adding hand scores to them.
			this.totalCScore = 0;
			this.totalHScore = 0;

			if (BeginGame != null)
				BeginGame();
	
			NextTurn();
		}

		public void ContinueGame()
		{
			Prepare();
			NextTurn();
		}

		public int TotalCompScore
		{
			get { return totalCScore; }
			set { totalCScore = value; }
		}

		public int TotalHumanScore
		{
			get { return totalHScore; }
			set { totalHScore = value; }
		}

		public Deck Deck 
		{
			get { return deck; }
		}

		public Card DropCard
		{
			get { return dropCard; }
		}

		public int TurnPlayer
		{
			get { return turnPlayer; }
		}

		public Table TableOne
		{
			get { return tableOne; }
		}

		public Table TableTwo
		{
			get { return tableTwo; }
		}

		/// <summary>
		/// The acting player is skipped because its own memory already saw the card when addHand
		/// drew it.
		/// </summary>
		private void AddCardToAllMemory(Player player, Card c)
		{
			for (int i = 0; i < 4; ++i)
			{
				Player playerInMem = this[i];
				if (playerInMem != player)
					playerInMem.Memory.Memory(c);
			}
		}

		/// <summary>
		/// A hazard goes to the opponents' table and its type is passed to NextTurn so they can
		/// answer with a coup fourre; any other played card goes to the player's own table.
		/// </summary>
		public void ComputerTurn(Player player)
		{
			Card.CardType attackType = Card.CardType.NOTHING;
			Card card = player.MyTurn;
			if (card != null)
			{
				this.emptyHands = 0;
				this.AddCardToAllMemory(player, card);

				if (card.isHazard)
				{
					AnimateDecision(player, card, Player.CardDecision.CARD_DECISION_ATTACK);
					player.EnemyTable.applyCard(card);
					attackType = card.Type;
				}
				else
				{
					if (card.isRemedy)
						AnimateDecision(player, card, Player.CardDecision.CARD_DECISION_REMEDY);
					else if (card.isSafety)
						AnimateDecision(player, card, Player.CardDecision.CARD_DECISION_SAFETY);
					else if (card.isDistance)
						AnimateDecision(player, card, Player.CardDecision.CARD_DECISION_DISTANCE);
					
					player.Table.applyCard(card);
				}

				player.History.eventDecide(this.turnNumber, card);
				
				// After a safety the same player draws and plays again, which recurses into
				// ComputerTurn; with no card left the turn passes on.
				if (!card.isSafety)
				{
					NextTurn(attackType);
				}
				else 
				{
					player.addHand(this.Deck.getFirst());
	
					if (player.IsEmptyHand)
						this.NextTurn();
					else
						this.ComputerTurn(player);
				}
			}
			else
			{
				// With an empty hand nothing is discarded, emptyHands is left unchanged and
				// NextTurn moves on to the next seat.
				Card c = player.discardOneFromHand();
				if (c != null)
				{
					this.emptyHands = 0;
					this.AddCardToAllMemory(player, c);
					AnimateDecision(player, c, Player.CardDecision.CARD_DECISION_DROP);
					this.dropCard = c;
					player.History.eventDiscard(this.turnNumber, this.dropCard);
				}
				NextTurn();	
			}
		}

		/// <summary>
		/// With CARD_DECISION_NONE nothing happens and the turn stays with the human. A DROP
		/// discards the card even when it is a hazard, so attackType stays NOTHING and no coup
		/// fourre check follows.
		/// </summary>
		public void HumanTurn(Player player)
		{
			Card.CardType attackType = Card.CardType.NOTHING;
			Player.CardDecision decision = player.SelectedCardAvailableDecision;
			if (decision != Player.CardDecision.CARD_DECISION_NONE)
			{
				this.emptyHands = 0;
				Card card = player.takeCard(player.SelectedCard);
				this.AddCardToAllMemory(player, card);
				
				if (decision != Player.CardDecision.CARD_DECISION_DROP)
				{
					AnimateDecision(player, card, decision);
					if (card.isHazard) 
					{
						player.EnemyTable.applyCard(card);
						attackType = card.Type;
					}
					else
					{
						player.Table.applyCard(card);
					}
				}
				else
				{
					AnimateDecision(player, card, Player.CardDecision.CARD_DECISION_DROP);
					this.dropCard = card;
				}

				if (card == null || !card.isSafety)
				{
					NextTurn(attackType);
				}
				else if (card.isSafety)
				{
					// After a safety the human draws and plays again: NextTurn is not called
					// unless the hand is now empty, so the turn waits for another HumanTurn call.
					player.RearangeHand();
					player.addHand(this.Deck.getFirst());
					player.Update();
					this.UpdateGame();

					if (player.IsEmptyHand)
						NextTurn(attackType);
				}
			}
		}

		public event BeginGameHandler BeginGame;
		public event EndGameHandler EndGame;
		public event UpdateGameHandler UpdateGame;
		/// <summary>
		/// UpdateGame, AnimateDecision and AnimateCoupFourre are raised without a null check, so
		/// handlers must be attached before a game starts.
		/// </summary>
		public event AnimateDecisionHandler AnimateDecision;
		public event AnimateCoupFourreHandler AnimateCoupFourre;
		public event BeginHumanTurnHandler BeginHumanTurn;
		public event EndHumanTurnHandler EndHumanTurn;

		public bool IsHumanTurn
		{
			get { return isHumanTurn; }
			set { isHumanTurn = value; }
		}
    
		public void NextTurn()
		{
			this.NextTurn(Card.CardType.NOTHING);
		}

		/// <summary>
		/// Reaching 1000 on either table ends the hand before turnNumber advances.
		/// </summary>
		public void NextTurn(Card.CardType attackType)
		{
			bool nextTurnEmpty = true;

			//1000
			if (tableOne.Distance >= 1000 || TableTwo.Distance >= 1000)
			{
				this.EndOfGame();
				return;
			}

			this.turnNumber++;
			
			if (attackType != Card.CardType.NOTHING)
			{
				// The seat after the attacker and the one two further on are the two opponents.
				// For example, an attack from seat 4 checks seat 1, then seat 3, and the first one
				// holding the matching safety plays it.
				int playerPos = turnPlayer + 1;
				if (playerPos > 4)
					playerPos = 1;

				for (int i = 0; i < 2; ++i)
				{
					Player player = this.players[playerPos - 1];

					if (!player.IsEmptyHand)
					{
						int coupFourreIndex = player.isCoupFourre(attackType);

						if (coupFourreIndex != -1)
						{
							Card c = player.takeCard(coupFourreIndex);
							player.Table.applyCard(c);
							this.AddCardToAllMemory(player, c);

							this.AnimateCoupFourre();
							
							// The defender draws a replacement here and draws again through
							// prepareTurn when its turn starts below.
							player.prepareTurn(this.Deck);

							// Setting turnPlayer to the seat before the defender makes the loop
							// below hand the next turn to the defender.
							this.turnPlayer = playerPos - 1;
							player.Table.CoupFourre += 1;

							player.History.eventCoupFourre(this.turnNumber, c);

							break;
						}
					}
					playerPos += 2;
					if (playerPos > 4)
						playerPos -= 4; 
				}
			}

			// Seats with empty hands are skipped. emptyHands counts the skips since the last card
			// played or discarded, so four skips with no card played end the round.
			while (nextTurnEmpty)
			{
				this.turnPlayer++;
				
				if (turnPlayer > 4)
					turnPlayer = 1;

				if (this.players[ turnPlayer - 1 ].IsEmptyHand)
				{
					this.emptyHands++;
					if (emptyHands >= 4)
					{
						this.EndOfGame();
						return;
					}
					else
						nextTurnEmpty = true;
				}
				else
					nextTurnEmpty = false;
			}

			Player nplayer = this.players[ turnPlayer - 1 ];

			nplayer.prepareTurn(this.Deck);

			if (nplayer.isHumanPlayer)
				this.UpdateGame();

			if (!nplayer.isHumanPlayer)
			{
				if (this.isHumanTurn)
				{
					this.isHumanTurn = false;
					if (this.EndHumanTurn != null)
						this.EndHumanTurn();
				}
				ComputerTurn(nplayer);
			}
			else
			{
				this.isHumanTurn = true;
				if (BeginHumanTurn != null)
					this.BeginHumanTurn();
			}
		}

		private void EndOfGame()
		{
			this.ComputeScore();
			if (EndGame != null)
				EndGame();
		}

		/// <summary>
		/// Every value is read live from the tables and the deck, so a later change to them changes
		/// the score. Example: 1000 miles, two safeties, one coup fourre, no 200 played, cards left
		/// in the deck and opponents at 0 give 1000 + 400 + 200 + 300 + 300 + 500 = 2700.
		/// </summary>
		public class TurnScore
		{
			private Table table;
			private Table enemyTable;
			private Deck deck;

			public TurnScore(Table table, Table enemyTable, Deck deck)
			{
				this.deck = deck;
				this.table = table;
				this.enemyTable = enemyTable;
			}

			public int Miles
			{
				get {return table.Distance; }
			}

			public int CompleteTurn
			{
				get { return (table.Distance >= 1000) ? 400 : 0; }
			}

			public int SafetiesCount
			{
				get 
				{
					return 
						(table.hasDrivingAce ? 1 : 0) +
						(table.hasExtraTank ? 1 : 0) +
						(table.hasPunctureProof ? 1 : 0) +
						(table.hasRightOfWay ? 1 : 0);
				}
			}

			public int Safeties
			{
				get { return SafetiesCount * 100; }
			}

			public int AllSafeties
			{
				get { return (SafetiesCount == 4) ? 300 : 0; }
			}

			public int CoupFourre
			{
				get { return table.CoupFourre * 300; }
			}

			public int DelayedAction
			{
				get { return (table.Distance >= 1000 && deck.isEmpty) ? 300 : 0; }
			}

			public int SafeTrip
			{
				get { return (Miles >= 1000 && table.Distance200Uses == 0) ? 300 : 0; }
			}

			public int ShutOut
			{
				// Needs only the opponents at 0 miles; this team does not have to finish.
				get { return (enemyTable.Distance == 0) ? 500 : 0; }
			}

			public int Score
			{
				get { return 
						  Miles + 
						  CompleteTurn +
						  Safeties + 
						  AllSafeties + 
						  CoupFourre + 
						  DelayedAction + 
						  SafeTrip +
						  ShutOut ; }
			}

		}

		public TurnScore TurnCompScore
		{
			get { return turnCScore; }
		}

		public TurnScore TurnHumanScore
		{
			get { return turnHScore; }
		}


		/// <summary>
		/// Seat 1, the human in normal play, sits on tableOne, so the human score comes from
		/// tableOne and the computer score from tableTwo.
		/// </summary>
		private void ComputeScore()
		{
			turnCScore = new TurnScore(this.tableTwo, this.tableOne, this.deck);
			turnHScore = new TurnScore(this.tableOne, this.tableTwo, this.deck);
			totalCScore += turnCScore.Score;
			totalHScore += turnHScore.Score;
		}
	}

}
