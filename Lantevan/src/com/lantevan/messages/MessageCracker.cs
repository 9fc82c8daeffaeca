/*
 * Implements IGameMessageCracker and keeps the IGameMessageFactory given to the constructor in a
 * private field.
 */
using BrariRio.ClientAPI;
using FLMessages;

using FLManageGameMessages;
using ProtoBuf;

namespace com.lantevan.messages
{
    public partial class MessageCracker: IGameMessageCracker
    {
        public MessageCracker(IGameMessageFactory factory)
        {
            msgFactory = factory;
        }
        private IGameMessageFactory msgFactory;

    }

}
