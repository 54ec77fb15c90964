using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MeldaRa.Util
{
    /// <summary>
    /// Masks listed words in text: each whole-word match, in any letter case, becomes as many
    /// asterisks as it has letters.
    /// </summary>
    public class Censor
    {
        private readonly Regex CensoredWords;

        public Censor(IEnumerable<string> censoredWords)
        {
            var words = censoredWords.Select(w => w.Trim()).Where(w => w.Length > 0).Select(Regex.Escape).ToList();
            CensoredWords = words.Count == 0 ? null : new Regex(@"\b(" + string.Join("|", words) + @")\b", RegexOptions.IgnoreCase);
        }

        public string CensorText(string text)
        {
            if (CensoredWords == null || string.IsNullOrEmpty(text))
            {
                return text;
            }

            return CensoredWords.Replace(text, match => new string('*', match.Length));
        }
    }
}
