// Stand-in for the Cyrillic.Convert library: only the members ixvinix uses.
namespace Cyrillic.Convert
{
    /// <summary>Serbian Latin &lt;-&gt; Cyrillic transliteration of strings.</summary>
    public static class SerbianTransliteration
    {
        // Lower-case pairs, digraphs first so that "lj", "nj" and "dž" become one letter.
        private static readonly string[][] Letters =
        {
            new[] { "lj", "љ" }, new[] { "nj", "њ" }, new[] { "dž", "џ" },
            new[] { "a", "а" }, new[] { "b", "б" }, new[] { "v", "в" }, new[] { "g", "г" },
            new[] { "d", "д" }, new[] { "đ", "ђ" }, new[] { "e", "е" }, new[] { "ž", "ж" },
            new[] { "z", "з" }, new[] { "i", "и" }, new[] { "j", "ј" }, new[] { "k", "к" },
            new[] { "l", "л" }, new[] { "m", "м" }, new[] { "n", "н" }, new[] { "o", "о" },
            new[] { "p", "п" }, new[] { "r", "р" }, new[] { "s", "с" }, new[] { "t", "т" },
            new[] { "ć", "ћ" }, new[] { "u", "у" }, new[] { "f", "ф" }, new[] { "h", "х" },
            new[] { "c", "ц" }, new[] { "č", "ч" }, new[] { "š", "ш" },
        };

        /// <summary>Latin to Cyrillic; throws NullReferenceException on null, like the library.</summary>
        public static string ToSerbianCyrilic(this string text)
        {
            foreach (string[] pair in Letters)
            {
                string latin = pair[0], cyrillic = pair[1];
                text = text.Replace(latin, cyrillic)
                    .Replace(TitleCase(latin), cyrillic.ToUpperInvariant())
                    .Replace(latin.ToUpperInvariant(), cyrillic.ToUpperInvariant());
            }
            return text;
        }

        /// <summary>Cyrillic to Latin; a capital Љ, Њ, Џ becomes "Lj", "Nj", "Dž".</summary>
        public static string ToSerbianLatin(this string text)
        {
            foreach (string[] pair in Letters)
            {
                string latin = pair[0], cyrillic = pair[1];
                text = text.Replace(cyrillic, latin)
                    .Replace(cyrillic.ToUpperInvariant(), TitleCase(latin));
            }
            return text;
        }

        private static string TitleCase(string latin)
        {
            return latin.Substring(0, 1).ToUpperInvariant() + latin.Substring(1);
        }
    }
}
