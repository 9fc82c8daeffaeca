/*
 * Base for messages that carry a Header: subclasses supply the byte encoding through encode and
 * decode. The header is created by either constructor, can be replaced with setHeader, and is what
 * dump prints unless a subclass overrides it.
 */
using System;

namespace BrariRio.Message
{
    public abstract class AbstractMessage : IMessage
    {
        protected Header header;

        public AbstractMessage()
        {
            header = new Header();
        }

        public AbstractMessage(UInt32 userID, UInt32 gameID, UInt32 servletID)
        {
            header = new Header(userID, gameID, servletID);
        }

        public abstract byte[] encode();
        public abstract void decode(byte[] data, Int32 index, Int32 count);

        public Header getHeader()
        {
            return header;
        }

        public void setHeader(Header header)
        {
            this.header = header;
        }

        public virtual string dump()
        {
            return header.dump();
        }
    }
}
