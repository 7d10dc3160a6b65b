// Stands in for the standard-assets fractal noise: a hybrid multifractal over a 2-D
// gradient noise with a fixed permutation, so equal inputs give equal outputs.
using System;

public class FractalNoise
{
    private static readonly int[] perm = BuildPermutation();
    private static readonly float[] gradX = { 1f, -1f, 0f, 0f, 0.70710678f, -0.70710678f, 0.70710678f, -0.70710678f };
    private static readonly float[] gradY = { 0f, 0f, 1f, -1f, 0.70710678f, 0.70710678f, -0.70710678f, -0.70710678f };

    private readonly float lacunarity;
    private readonly float octaves;
    private readonly float weightStep;

    public FractalNoise(float h, float lacunarity, float octaves)
    {
        this.lacunarity = lacunarity;
        this.octaves = octaves;
        weightStep = (float)Math.Pow(lacunarity, -h);
    }

    public float HybridMultifractal(float x, float y, float offset)
    {
        // Octave i has spectral weight lacunarity^(-i*h).
        float spectral = 1f;
        float result = Noise(x, y) + offset;
        float weight = result;
        x *= lacunarity;
        y *= lacunarity;
        int whole = (int)octaves;
        for (int i = 1; i < whole; i++)
        {
            spectral *= weightStep;
            if (weight > 1f)
            {
                weight = 1f;
            }
            float signal = (Noise(x, y) + offset) * spectral;
            result += weight * signal;
            weight *= signal;
            x *= lacunarity;
            y *= lacunarity;
        }
        float remainder = octaves - whole;
        if (remainder > 0f)
        {
            spectral *= weightStep;
            result += remainder * Noise(x, y) * spectral;
        }
        return result;
    }

    private static int[] BuildPermutation()
    {
        Random random = new Random(1234);
        int[] table = new int[512];
        for (int i = 0; i < 256; i++)
        {
            table[i] = i;
        }
        for (int i = 255; i > 0; i--)
        {
            int j = random.Next(i + 1);
            int swap = table[i];
            table[i] = table[j];
            table[j] = swap;
        }
        for (int i = 0; i < 256; i++)
        {
            table[256 + i] = table[i];
        }
        return table;
    }

    private static float Noise(float x, float y)
    {
        float floorX = (float)Math.Floor(x);
        float floorY = (float)Math.Floor(y);
        int cellX = (int)floorX & 255;
        int cellY = (int)floorY & 255;
        float fx = x - floorX;
        float fy = y - floorY;
        float u = Fade(fx);
        float v = Fade(fy);
        float n00 = Gradient(perm[perm[cellX] + cellY], fx, fy);
        float n10 = Gradient(perm[perm[cellX + 1] + cellY], fx - 1f, fy);
        float n01 = Gradient(perm[perm[cellX] + cellY + 1], fx, fy - 1f);
        float n11 = Gradient(perm[perm[cellX + 1] + cellY + 1], fx - 1f, fy - 1f);
        return Lerp(Lerp(n00, n10, u), Lerp(n01, n11, u), v);
    }

    private static float Gradient(int hash, float x, float y)
    {
        return gradX[hash & 7] * x + gradY[hash & 7] * y;
    }

    private static float Fade(float t)
    {
        return t * t * t * (t * (t * 6f - 15f) + 10f);
    }

    private static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * t;
    }
}
