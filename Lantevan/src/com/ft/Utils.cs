using System.Text;

namespace com.ft
{
	/// <summary>
	/// Byte helpers of the message engine. Numbers are big-endian, as ByteBuffer writes them.
	/// </summary>
	public class Utils
	{
		public static string getHex(byte[] data)
		{
			if (data == null) return "null";
			StringBuilder sb = new StringBuilder(data.Length * 2);
			foreach (byte b in data) sb.Append(b.ToString("x2"));
			return sb.ToString();
		}

		public static byte[] toByteArray(int value)
		{
			return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}

		public static int toIntValue(byte[] data)
		{
			int value = 0;
			foreach (byte b in data) value = (value << 8) | b;
			return value;
		}
	}
}
