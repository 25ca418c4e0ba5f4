/*
 * Shows a skill command as a row of sprites: each decimal digit of the command key becomes one
 * input, and digit 1 leaves its sprite unflipped while any other digit flips it horizontally.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewCommand : MonoBehaviour
{
    [SerializeField] private UISprite[] commands;

    public void SetCommandPreview(SkillCommand command)
    {
        // commands must hold at least as many sprites as the key has digits.
        int[] inputs = GetIntArray(command.key);
        for (int i = 0; i < inputs.Length; i++)
        {
            SetSpriteInfo(commands[i], inputs[i]);
        }
    }

    void SetSpriteInfo(UISprite sprite, int key)
    {
        if (key == 1)
        {
            sprite.flip = UIBasicSprite.Flip.Nothing;
        }
        else
        {
            sprite.flip = UIBasicSprite.Flip.Horizontally;
        }
    }

    /// <summary>
    /// Splits the key into digits with the most significant first, e.g. 123 gives 3, 2, 1 and is
    /// reversed to [1, 2, 3]. Key 0 gives a single 0, and a negative key gives an empty array.
    /// </summary>
    int[] GetIntArray(int key)
    {
        if (key == 0) return new int[1];

        List<int> result = new List<int>();

        int remaining = key;
        while (remaining > 0)
        {
            result.Add(remaining % 10);
			remaining /= 10;
        }
        result.Reverse();

        return result.ToArray();
    }
}
