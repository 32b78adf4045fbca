// Replacement for the ArrayManagement library, which can't be had: only the member the project
// calls (ArrayExplorer.IndexOf), written from its caller in RVDL102ConfigCmd.
using System.Collections.Generic;

namespace ArrayManagement
{
    public static class ArrayExplorer
    {
        /// <summary>
        /// The start index of each place the pattern stands in the array, in ascending order;
        /// places may overlap. An empty pattern is found nowhere.
        /// </summary>
        public static List<int> IndexOf(byte[] array, byte[] pattern)
        {
            List<int> found = new List<int>();
            if (array == null || pattern == null || pattern.Length == 0)
                return found;

            for (int i = 0; i + pattern.Length <= array.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && array[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    found.Add(i);
            }
            return found;
        }
    }
}
