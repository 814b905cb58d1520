/*
 * Scrambles a string by shuffling an array of its character indices with Fisher-Yates and then
 * reading the characters in that order. One static Random is shared by all calls.
 */
using System;
namespace QMFunctions
{
    public class Shuffle
    {
        static Random rnd = new Random();

        //perform Fisher-Yates shuffle on an array of Int
        static void Fisher_Yates(int[] array)
        {
            int n = array.Length;
            int change, k;
            for (int i = 0; i < n; i++)
            {
                // NextDouble is below 1, so k falls in i to n-1, e.g. i=2 and n=5 give 2, 3 or 4.
                k = i + (int)(rnd.NextDouble() * (n - i));
                change = array[k];
                array[k] = array[i];
                array[i] = change;
            }
        }

        public static string StringMixer(string s)
        {
            string output = "";
            int stringLength = s.Length;
            int[] array = new int[stringLength];
            for (int i = 0; i < stringLength; i++)
                array[i] = i; //array content holds index values to be shuffled
            Fisher_Yates(array);
            // Each index appears exactly once, so the output uses every character of s once; an
            // empty string gives "".
            for (int i = 0; i < stringLength; i++)
                output += s[array[i]].ToString();
            return output;
        }

    }
}
