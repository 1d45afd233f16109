/// <summary>
/// 3-D gradient noise: smooth values in about -1..1, 0 at whole-number points.
/// </summary>
public class Perlin
{
	// Shuffled 0..255, stored twice so lookups never wrap.
	int[] p = new int[512];

	public Perlin ()
	{
		System.Random random = new System.Random (1);
		for (int i = 0; i < 256; i++) p [i] = i;
		for (int i = 255; i > 0; i--) {
			int j = random.Next (i + 1);
			int t = p [i]; p [i] = p [j]; p [j] = t;
		}
		for (int i = 0; i < 256; i++) p [i + 256] = p [i];
	}

	public float Noise (float x, float y, float z)
	{
		int X = (int)System.Math.Floor (x), Y = (int)System.Math.Floor (y), Z = (int)System.Math.Floor (z);
		x -= X; y -= Y; z -= Z;
		X &= 255; Y &= 255; Z &= 255;
		float u = Fade (x), v = Fade (y), w = Fade (z);
		int A = p [X] + Y, AA = p [A] + Z, AB = p [A + 1] + Z;
		int B = p [X + 1] + Y, BA = p [B] + Z, BB = p [B + 1] + Z;
		return Lerp (w, Lerp (v, Lerp (u, Grad (p [AA], x, y, z), Grad (p [BA], x - 1, y, z)),
				Lerp (u, Grad (p [AB], x, y - 1, z), Grad (p [BB], x - 1, y - 1, z))),
			Lerp (v, Lerp (u, Grad (p [AA + 1], x, y, z - 1), Grad (p [BA + 1], x - 1, y, z - 1)),
				Lerp (u, Grad (p [AB + 1], x, y - 1, z - 1), Grad (p [BB + 1], x - 1, y - 1, z - 1))));
	}

	static float Fade (float t) { return t * t * t * (t * (t * 6 - 15) + 10); }

	static float Lerp (float t, float a, float b) { return a + t * (b - a); }

	// One of twelve edge directions of a cube, picked by the hash, dotted with (x, y, z).
	static float Grad (int hash, float x, float y, float z)
	{
		int h = hash & 15;
		float u = h < 8 ? x : y;
		float v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
		return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
	}
}

/// <summary>
/// Sums octaves of Perlin noise. H sets how fast higher octaves fade, lacunarity the frequency
/// step between octaves; a fractional octave count adds part of one more octave.
/// </summary>
public class FractalNoise
{
	Perlin m_Noise = new Perlin ();
	float[] m_Exponent;
	int m_IntOctaves;
	float m_Octaves;
	float m_Lacunarity;

	public FractalNoise (float inH, float inLacunarity, float inOctaves)
	{
		m_Lacunarity = inLacunarity;
		m_Octaves = inOctaves;
		m_IntOctaves = (int)inOctaves;
		m_Exponent = new float[m_IntOctaves + 1];
		float frequency = 1;
		for (int i = 0; i < m_IntOctaves + 1; i++) {
			m_Exponent [i] = (float)System.Math.Pow (frequency, -inH);
			frequency *= m_Lacunarity;
		}
	}

	/// <summary>
	/// Each octave is weighted by the ones before it, so rough detail shows where the value is
	/// already high. offset lifts the noise before weighting.
	/// </summary>
	public float HybridMultifractal (float x, float y, float offset)
	{
		float result = (m_Noise.Noise (x, y, 0) + offset) * m_Exponent [0];
		float weight = result;
		x *= m_Lacunarity;
		y *= m_Lacunarity;
		int i;
		for (i = 1; i < m_IntOctaves; i++) {
			if (weight > 1) weight = 1;
			float signal = (m_Noise.Noise (x, y, 0) + offset) * m_Exponent [i];
			result += weight * signal;
			weight *= signal;
			x *= m_Lacunarity;
			y *= m_Lacunarity;
		}
		float remainder = m_Octaves - m_IntOctaves;
		result += remainder * m_Noise.Noise (x, y, 0) * m_Exponent [i];
		return result;
	}
}
