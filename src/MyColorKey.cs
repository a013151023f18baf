/*
 * Wraps a distance into the range that ends at the last distances entry, then blends linearly
 * between neighbouring colors. distances should ascend and line up with colors.
 */
using UnityEngine;

public class MyColorKey : MonoBehaviour 
{
    public int[] distances;
    public Color[] colors;
    public Color GetColor(float distance)
    {
        float maxDistance = distances[distances.Length - 1];
        if (distance < 0)
        {
            // Negative input wraps upward; for example, max 100 and -30 give 70.
            distance = distance % maxDistance + maxDistance;
        }
        else
        {
            distance = distance % maxDistance;
        }

        for (int i = 0; i < distances.Length; ++i)
        {
            if (distance <= distances[i])
            {
                if (i == 0)
                {
                    return colors[i];
                }
                else
                {
                    Color preColor = colors[i - 1];
                    Color nextColor = colors[i];

                    // With distances {0,50,100} and distance 75, i is 2 and percent is 0.5.
                    float percent = (distance - distances[i - 1]) / (float)(distances[i] - distances[i - 1]);

                    return Color.Lerp(preColor, nextColor, percent);
                }
            }
        }

        return colors[0];
    }
}
