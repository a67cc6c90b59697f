/*
 * Defines four fixed strategy profiles, each a name plus two percentages, and hands one out
 * through RandomStrategy. The constructor is private, so only the static instances declared here
 * exist.
 */
namespace MilleBornes
{
	/// <summary>
	/// Summary description for PlayerGameStrategy.
	/// </summary>
	public class PlayerGameStrategy
	{
		public static PlayerGameStrategy PGSAttacker = new PlayerGameStrategy("ATTACKER",70,80);
		public static PlayerGameStrategy PGSDefender = new PlayerGameStrategy("DEFENDER",100,0);
		public static PlayerGameStrategy PGSStranger = new PlayerGameStrategy("STRANGER",50,50);
		public static PlayerGameStrategy PGSRunner = new PlayerGameStrategy("RUNNER",0,0); 

		/// <summary>
		/// The order here matters only to RandomStrategy, which indexes this array with
		/// Rnd.Next(Length).
		/// </summary>
		public static PlayerGameStrategy[] PlayerStrategies = new PlayerGameStrategy[4] { PGSStranger, PGSDefender, PGSAttacker, PGSRunner};
		public static PlayerGameStrategy RandomStrategy
		{
			get	
			{
				return PlayerStrategies[Rnd.Next(PlayerStrategies.Length)];
			}
		}

		private int prcBtwEndLimitAndGo;
		private int prcBtwAttackAndGo;
		private string name;
		private PlayerGameStrategy(string name, int prcELG, int prcAG)
		{
			this.name = name;
			prcBtwEndLimitAndGo = prcELG;
			prcBtwAttackAndGo   = prcAG;
		}

		public int PrcEndLimitAndGo
		{
			get
			{
				return prcBtwEndLimitAndGo;
			}
		}

		public int PrcBtwAttackAndGo
		{
			get
			{
				return prcBtwAttackAndGo;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public override string ToString()
		{
			// Gives, for example, ATTACKER (70%, 80%).
			return name+" ("+prcBtwEndLimitAndGo+"%, "+prcBtwAttackAndGo+"%)";
		}
	}
}
