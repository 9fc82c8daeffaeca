// Stand-in for the JPGEncoder script: encodes a texture's pixels to baseline JPEG bytes (YCbCr, no subsampling) with the JpegLibrary package.
using System;
using System.Buffers;
using JpegLibrary;
using UnityEngine;

public class JPGEncoder
{
	readonly byte[] bytes;
	/// <summary>
	/// isDone is a fixed true because the constructor finishes encoding before it returns. The
	/// community JPGEncoder script encodes on a worker thread and sets isDone only when that thread
	/// finishes.
	/// </summary>
	public bool isDone => true;
	public byte[] GetBytes() => bytes;

	public JPGEncoder(Texture2D texture, float quality)
	{
		int q = Math.Clamp((int)quality, 1, 100);
		var enc = new JpegEncoder();
		enc.SetQuantizationTable(JpegStandardQuantizationTable.ScaleByQuality(JpegStandardQuantizationTable.GetLuminanceTable(JpegElementPrecision.Precision8Bit, 0), q));
		enc.SetQuantizationTable(JpegStandardQuantizationTable.ScaleByQuality(JpegStandardQuantizationTable.GetChrominanceTable(JpegElementPrecision.Precision8Bit, 1), q));
		enc.SetHuffmanTable(true, 0, JpegStandardHuffmanEncodingTable.GetLuminanceDCTable());
		enc.SetHuffmanTable(false, 0, JpegStandardHuffmanEncodingTable.GetLuminanceACTable());
		enc.SetHuffmanTable(true, 1, JpegStandardHuffmanEncodingTable.GetChrominanceDCTable());
		enc.SetHuffmanTable(false, 1, JpegStandardHuffmanEncodingTable.GetChrominanceACTable());
		enc.AddComponent(0, 0, 0, 0, 1, 1);
		enc.AddComponent(1, 1, 1, 1, 1, 1);
		enc.AddComponent(2, 1, 1, 1, 1, 1);
		enc.SetInputReader(new Reader(texture));
		var output = new ArrayBufferWriter<byte>();
		enc.SetOutput(output);
		enc.Encode();
		bytes = output.WrittenSpan.ToArray();
	}

	// Serves 8x8 blocks of Y, Cb or Cr, top row first (texture rows run bottom-up), edges repeated.
	class Reader : JpegBlockInputReader
	{
		readonly Color[] px;
		readonly int w, h;
		public Reader(Texture2D t) { px = t.GetPixels(); w = t.width; h = t.height; }
		public override int Width => w;
		public override int Height => h;
		public override void ReadBlock(ref short block, int component, int x, int y)
		{
			for (int j = 0; j < 8; j++)
				for (int i = 0; i < 8; i++)
				{
					var c = px[(h - 1 - Math.Min(y + j, h - 1)) * w + Math.Min(x + i, w - 1)];
					float r = c.r * 255, g = c.g * 255, b = c.b * 255;
					float v = component == 0 ? 0.299f * r + 0.587f * g + 0.114f * b
						: component == 1 ? 128 - 0.168736f * r - 0.331264f * g + 0.5f * b
						: 128 + 0.5f * r - 0.418688f * g - 0.081312f * b;
					System.Runtime.CompilerServices.Unsafe.Add(ref block, j * 8 + i) = (short)Math.Clamp((int)Math.Round(v), 0, 255);
				}
		}
	}
}
