/*
 * Read-only pair of a turn number and a message; ToString joins them with a colon, for example
 * 3:text.
 */
namespace MilleBornes
{
	/// <summary>
	/// Summary description for HistoryEvent.
	/// </summary>
	public class HistoryEvent
	{
		int turn;
		string msg;

		public HistoryEvent(int turn, string msg)
		{
			this.turn = turn;
			this.msg = msg;
		}

		public int Turn
		{
			get
			{
				return turn;
			}
		}

		public string Msg
		{
			get
			{
				return msg;
			}
		}

		public override string ToString()
		{
			return turn+":"+msg;
		}
	}
}
