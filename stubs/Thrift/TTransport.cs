// Stand-in for the old synchronous Apache Thrift C# runtime: the transport base and the stream transport.
using System.IO;

namespace Thrift.Transport
{
	public abstract class TTransport
	{
		public abstract int Read(byte[] buf, int off, int len);
		public abstract void Write(byte[] buf, int off, int len);

		/// <summary>Reads exactly len bytes, or throws when the input ends first.</summary>
		public void ReadAll(byte[] buf, int off, int len)
		{
			int got = 0;
			while (got < len)
			{
				int n = Read(buf, off + got, len - got);
				if (n <= 0) throw new EndOfStreamException("Cannot read, remote side has closed");
				got += n;
			}
		}
	}

	public class TStreamTransport : TTransport
	{
		private readonly Stream input;
		private readonly Stream output;

		public TStreamTransport(Stream inputStream, Stream outputStream)
		{
			input = inputStream;
			output = outputStream;
		}

		public override int Read(byte[] buf, int off, int len) { return input.Read(buf, off, len); }

		public override void Write(byte[] buf, int off, int len) { output.Write(buf, off, len); }
	}
}
