/*
 * Records a player's moves as HistoryEvent entries tagged with the turn number. Each entry holds
 * the card type behind '+' for a played card, '-' for a discard or '!' for a coup fourre, and
 * ToString prints one entry per line.
 */
using System;
using System.Collections;
using System.Text;

namespace MilleBornes
{
	public class MoveHistory : ArrayList
	{	
		public new HistoryEvent this[int i] 
		{
			get { return (HistoryEvent) base[i]; }
		}

		public void eventDecide(int turn, Card c)
		{						
			if (c != null)
			{
				this.Add(new HistoryEvent(turn, "+" + c.Type));			
			}		
		}

		public void eventDiscard(int turn, Card c)
		{			
			if (c != null)
			{
				this.Add(new HistoryEvent(turn, "-" + c.Type));
			}
			
		}

		public void eventCoupFourre(int turn, Card c)
		{
			if (c != null)
			{
				this.Add(new HistoryEvent(turn, "!" + c.Type));
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			foreach (HistoryEvent ev in this)
			{
				sb.Append(ev.ToString()).Append("\r\n");
			}

			return sb.ToString();
		}

	}
}
