using System;

namespace MilleBornes{

	#region Exceptions
	//Distance Exceptions

	/// <summary>
	/// This exception is thrown when u try to parse a non-distance 
	/// card to a distance card
	/// </summary>
	public class CardIsNotDistanceException:Exception
	{
		/// <summary>
		/// Only ToString is replaced, and Message keeps the base Exception text.
		/// </summary>
		public override string ToString()
		{
			return "This is not Distance Card!";
		}
	}
	#endregion
}
