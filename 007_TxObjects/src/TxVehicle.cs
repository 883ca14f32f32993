/*
 * Empty internal class with no state; its constructor does nothing.
 */
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	class TxVehicle
	{
		public TxVehicle()
		{
			
		}
	}
}
