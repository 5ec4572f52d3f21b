using UnityEngine;

public static class RandomExtension
{
    /// <summary>
    /// Draws an index with probability proportional to its weight; a zero weight is never drawn.
    /// </summary>
    public static int FitnessProportionateSelection(float[] weights)
    {
        float total = 0f;
        for (int i = 0; i < weights.Length; i++)
        {
            total += weights[i];
        }

        float pick = Random.Range(0f, total);
        float cumulative = 0f;
        int lastWeighted = 0;
        for (int i = 0; i < weights.Length; i++)
        {
            if (weights[i] <= 0f)
            {
                continue;
            }

            cumulative += weights[i];
            lastWeighted = i;
            if (pick < cumulative)
            {
                return i;
            }
        }

        return lastWeighted;
    }

    public static bool WeightedBool(float chance)
    {
        return Random.value < chance;
    }
}
