using UnityEngine;

// A collection of tools for curved random placement
public class SmoothRandom {
	
	private static FractalNoise s_Noise;
	
	// A vector3 with smooth random values around zero. speed=1 is normal. Smaller values = slower changes.
	public static Vector3 GetVector3(float speed) {
		// At speed 1 the noise input grows 0.01 per second of game time.
		float t = Time.time * 0.01f * speed;
		return new Vector3(Get().HybridMultifractal(t,15.73f,0.58f), Get().HybridMultifractal(t,63.94f,0.58f), Get().HybridMultifractal(t,0.2f,0.58f));
	}
	
	// A float with smooth random values. speed=1 is normal. Smaller values = slower changes.
	public static float Get(float speed) {
		// Scaled by 0.01 twice in total, so at speed 1 the input grows only 0.0001 per second.
		float t = Time.time * 0.01f * speed;
		return Get().HybridMultifractal(t*0.01f,15.7f,0.65f);
	}
	
	
	
	
	// Internal functionality:
	private static FractalNoise Get() {
		// Created once and shared by every caller.
		if(s_Noise == null) {
			s_Noise = new FractalNoise(1.27f, 2.04f, 8.36f);
		}
		return s_Noise;
	}
}
