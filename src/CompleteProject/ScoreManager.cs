/*
 * Shows a static score that any code can change; Awake zeroes it and Update rewrites the label
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;


namespace CompleteProject
{
    public class ScoreManager : MonoBehaviour
    {
        /// <summary>
        /// Being static, it survives scene reloads until the next Awake resets it.
        /// </summary>
        public static int score;           // The player's score.


        Text text;                      // Reference to the Text component.


        void Awake ()
        {
            // Set up the reference.
            text = GetComponent <Text> ();

            // Reset the score.
            score = 0;
        }


        void Update ()
        {
            // Set the displayed text to be the word "Score" followed by the score value.
            text.text = "Score: " + score;
        }
    }
}
