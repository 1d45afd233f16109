using UnityEngine;

/// <summary>
/// A helper class that allows you to use fractal noise to generate smooth random values.
/// </summary>
public class SmoothRandom
{
	/// <summary>
	/// A single shared generator, created lazily by Get().
	/// </summary>
	static FractalNoise s_Noise;

	public static Vector3 GetVector3 (float speed)
	{
		float val = Time.time * 0.01f * speed;

		return new Vector3(
			Get().HybridMultifractal(val, 15.73f, 0.58f),
			Get().HybridMultifractal(val, 63.94f, 0.58f),
			Get().HybridMultifractal(val, 0.2f, 0.58f));
	}

	/// <summary>
	/// Time is scaled by 0.01 twice here, so this value changes 100 times slower than GetVector3 at
	/// the same speed.
	/// </summary>
	public static float Get (float speed) { float val = Time.time * 0.01f * speed; return Get().HybridMultifractal(val * 0.01f, 15.7f, 0.65f); }
	static FractalNoise Get () { if (s_Noise == null) s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f); return s_Noise; }
}
