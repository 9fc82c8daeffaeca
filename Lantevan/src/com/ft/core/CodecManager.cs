/*
 * Chains codecs into one. decode runs decodeList front to back, each stage's output becoming the
 * next stage's input, while encode runs the same codecs in reverse order through encodeList.
 * appendCodec adds the stage that decodes last and encodes first, and insertCodec adds one at the
 * opposite end. For example, appending A then B decodes A then B and encodes B then A.
 */
using System.Collections.Generic;

namespace com.ft.core
{
    public class CodecManager : Codec
    {
        public object codecLock = new object();
        public LinkedList<Codec> encodeList = new LinkedList<Codec>();
        public LinkedList<Codec> decodeList = new LinkedList<Codec>();

        public CodecManager()
        {
        }

        public void appendCodec(Codec codec)
        {
            lock (codecLock)
            {
                decodeList.AddLast(codec);
                encodeList.AddFirst(codec);
            }
        }
        public void insertCodec(Codec codec)
        {
            lock (codecLock)
            {
                encodeList.AddLast(codec);
                decodeList.AddFirst(codec);
            }
        }

        /// <summary>
        /// Resets each codec, in decode order.
        /// </summary>
        public void reset()
        {
            lock (codecLock)
            {
                foreach (Codec codec in decodeList)
                {
                    codec.reset();
                }
            }
        }

        /// <summary>
        /// Results are appended to output, which is not cleared; with no codecs the input events
        /// pass straight through.
        /// </summary>
        public void decode(List<NetEvent> input, List<NetEvent> output)
        {
            lock (codecLock)
            {
                List<NetEvent> _input = input;
                List<NetEvent> _outout = new List<NetEvent>();
                foreach (Codec codec in decodeList)
                {
                    codec.decode(_input, _outout);
                    _input = _outout;
                    _outout = new List<NetEvent>();
                }

                foreach (NetEvent e in _input)
                {
                    output.Add(e);
                }
            }
        }

        /// <summary>
        /// With no codecs the input is returned unchanged.
        /// </summary>
        public NetEvent encode(NetEvent input)
        {
            lock (codecLock)
            {
                NetEvent _input = input;
                NetEvent _output = null;
                foreach (Codec codec in encodeList)
                {
                    _output = codec.encode(_input);
                    _input = _output;
                }
                return _input;
            }
        }
    }
}
