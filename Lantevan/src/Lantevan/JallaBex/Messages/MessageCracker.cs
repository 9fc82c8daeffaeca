/*
 * Keeps the game message factory given to the constructor in a private field.
 */
using UnityEngine;
using com.ft.core;

namespace Lantevan.JallaBex.Messages
{
	public partial class MessageCracker : IGameMessageCracker
	{
		private IGameMessageFactory msgFactory;

		public MessageCracker(IGameMessageFactory factory)
		{
			msgFactory = factory;
		}
	}
}
