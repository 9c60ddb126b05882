/*
 * Maps one character to its spelling word in the NATO or the German alphabet. Both public methods
 * share GetWord, which indexes a letter or digit table by the character's offset from 'A' or '0'.
 * The German method first handles the umlauts and ß, which lie outside A to Z.
 */
namespace Components.SystemExt
{
    /// <summary>
    /// Spelling words for letters and digits; any other character is given back as it is.
    /// </summary>
    public static class SpellingAlphabet
    {
        /// <summary>
        /// Each letter table must have exactly 26 entries in A-to-Z order, because GetWord indexes
        /// it directly.
        /// </summary>
        private static readonly string[] NatoLetters =
        {
            "Alfa", "Bravo", "Charlie", "Delta", "Echo", "Foxtrot", "Golf", "Hotel", "India", "Juliett", "Kilo", "Lima", "Mike",
            "November", "Oscar", "Papa", "Quebec", "Romeo", "Sierra", "Tango", "Uniform", "Victor", "Whiskey", "X-ray", "Yankee", "Zulu"
        };

        private static readonly string[] NatoDigits = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };

        private static readonly string[] GermanLetters =
        {
            "Anton", "Berta", "Cäsar", "Dora", "Emil", "Friedrich", "Gustav", "Heinrich", "Ida", "Julius", "Kaufmann", "Ludwig", "Martha",
            "Nordpol", "Otto", "Paula", "Quelle", "Richard", "Samuel", "Theodor", "Ulrich", "Viktor", "Wilhelm", "Xanthippe", "Ypsilon", "Zacharias"
        };

        private static readonly string[] GermanDigits = { "Null", "Eins", "Zwei", "Drei", "Vier", "Fünf", "Sechs", "Sieben", "Acht", "Neun" };

        public static string GetNatoWord(char value)
        {
            return GetWord(value, NatoLetters, NatoDigits);
        }

        public static string GetGermanWord(char value)
        {
            // Upper-casing lets 'ä' match 'Ä'. ToUpperInvariant leaves 'ß' as 'ß', so its case
            // still matches.
            switch (char.ToUpperInvariant(value))
            {
                case 'Ä': return "Ärger";
                case 'Ö': return "Ökonom";
                case 'Ü': return "Übermut";
                case 'ß': return "Eszett";
            }

            return GetWord(value, GermanLetters, GermanDigits);
        }

        private static string GetWord(char value, string[] letters, string[] digits)
        {
            char upper = char.ToUpperInvariant(value);
            // Only the 26 ASCII letters are looked up. For example, 'c' becomes 'C', index 2,
            // which gives "Charlie". 'é' becomes 'É', fails the range test and is returned as 'é'.
            if (upper >= 'A' && upper <= 'Z')
            {
                return letters[upper - 'A'];
            }

            // Digits are tested on the original character, so '7' gives index 7.
            if (value >= '0' && value <= '9')
            {
                return digits[value - '0'];
            }

            return value.ToString();
        }
    }
}
