// Stand-in of the USpeak voice plug-in's codec API (MoPhoGames.USpeak.Codec); SpeexCodec here is G.711 mu-law.
namespace MoPhoGames.USpeak.Codec
{
	public enum BandMode { Narrow, Lower }

	public interface ICodec
	{
		byte[] Encode(short[] data, BandMode mode);
		short[] Decode(byte[] data, BandMode mode);
	}

	/// <summary>Lossy narrowband speech codec: G.711 mu-law, one byte per 16-bit sample; the band mode changes nothing.</summary>
	public class SpeexCodec : ICodec
	{
		const int Bias = 0x84, Clip = 32635;

		public byte[] Encode(short[] data, BandMode mode)
		{
			byte[] bytes = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				int s = data[i];
				int sign = s < 0 ? 0x80 : 0;
				if (sign != 0) s = -s;
				if (s > Clip) s = Clip;
				s += Bias;
				int exp = 7;
				for (int mask = 0x4000; (s & mask) == 0 && exp > 0; mask >>= 1) exp--;
				bytes[i] = (byte)~(sign | (exp << 4) | ((s >> (exp + 3)) & 0x0F));
			}
			return bytes;
		}

		public short[] Decode(byte[] data, BandMode mode)
		{
			short[] samples = new short[data.Length];
			for (int i = 0; i < data.Length; i++)
			{
				int u = ~data[i];
				int exp = (u >> 4) & 7;
				int s = ((((u & 0x0F) << 3) + Bias) << exp) - Bias;
				samples[i] = (short)((u & 0x80) != 0 ? -s : s);
			}
			return samples;
		}
	}
}
