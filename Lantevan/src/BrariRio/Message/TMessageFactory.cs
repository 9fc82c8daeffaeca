 
/*
 * Maps numeric message type codes to new message objects: codes 2 through 8 each give a fresh
 * instance, and any other code gives null.
 */
namespace BrariRio.Message
{
	internal class TMessageFactory : IMessageFactory
	{
		public TMessageFactory (){}
		
		public IMessage createMessage (short messageType)
		{
			IMessage message = null;
			switch (messageType) {
			case 2:
				message = new Logon();
				break;
				
			case 3:
				message = new LogonReply();
				break;
				
			case 4:
				message = new Logout();
				break;
				
			case 5:
				message = new LogoutReply();
				break;
				
			case 6:
				message = new Request();
				break;
				
			case 7:
				message = new Response();
				break;
				
			case 8:
				message = new Info();
				break;
				
			default:
				message = null;
				break;
			}
			return message;
		}
		
		public IMessage createMessage (int high, int low)
		{
			// The high part fills the upper byte; e.g. high 0 and low 7 give 7, a Response.
			short msg = (short)((high << 8) | low);
			return createMessage(msg);
		}
	}
}
