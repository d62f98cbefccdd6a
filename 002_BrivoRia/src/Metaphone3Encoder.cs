// Stands in for the encoder of Lawrence Philips' Metaphone 3, of which the sources hold only the
// prefix groups (Metaphone3.cs): a smaller phonetic encoder with the members the program calls. It
// gives a main and an alternate code; vowels are coded as 'A' (only the first one unless vowels are
// encoded), and voiced consonants keep their own letters only when exact encoding is on.
using System.Text;

public partial class Metaphone3
{
    /// <summary>
    /// Codes are cut to this length after encoding, and the loop stops once both codes reach it.
    /// </summary>
    private const int MaxCodeLength = 8;

    /// <summary>
    /// The word as upper-cased by SetWord; Encode reads it through CharAt and uu.
    /// </summary>
    private string m_inWord = string.Empty;
    /// <summary>
    /// When false, only a vowel at the start of the word is coded.
    /// </summary>
    private bool m_encodeVowels;
    /// <summary>
    /// Chooses between voiced and unvoiced letters in Voiced; with it off, B, D, G, V and Z are
    /// coded as P, T, K, F and S.
    /// </summary>
    private bool m_encodeExact;
    /// <summary>
    /// Main and alternate codes, cleared at the start of each Encode and read by GetMetaph and
    /// GetAlternateMetaph.
    /// </summary>
    private readonly StringBuilder m_primary = new StringBuilder();
    private readonly StringBuilder m_secondary = new StringBuilder();

    /// <summary>
    /// The settings are read while Encode runs, so they take effect only when set before Encode.
    /// </summary>
    public void SetEncodeVowels(bool inEncodeVowels)
    {
        m_encodeVowels = inEncodeVowels;
    }

    public void SetEncodeExact(bool inEncodeExact)
    {
        m_encodeExact = inEncodeExact;
    }

    public void SetWord(string inWord)
    {
        // A null word is taken as empty, which Encode turns into two empty codes.
        m_inWord = (inWord ?? string.Empty).ToUpperInvariant();
    }

    public string GetMetaph()
    {
        return m_primary.ToString();
    }

    public string GetAlternateMetaph()
    {
        return m_secondary.ToString();
    }

    /// <summary>
    /// True when the text at start, of the given length, equals one of the entries before the
    /// first empty entry.
    /// </summary>
    private bool uu(int start, int length, string[] compareStrings)
    {
        // Ranges that leave the word give false instead of throwing, so callers can test past the
        // last letter.
        if (start < 0 || length <= 0 || start + length > m_inWord.Length)
        {
            return false;
        }
        string target = m_inWord.Substring(start, length);
        foreach (string compare in compareStrings)
        {
            // An empty entry ends the list; every call in Encode ends its array with string.Empty.
            if (string.IsNullOrEmpty(compare))
            {
                break;
            }
            if (target == compare)
            {
                return true;
            }
        }
        return false;
    }

    private char CharAt(int at)
    {
        // Positions outside the word read as '\0', so looking one letter back at the start or
        // ahead at the end matches no letter and throws nothing.
        return at >= 0 && at < m_inWord.Length ? m_inWord[at] : '\0';
    }

    private static bool IsVowel(char c)
    {
        // Y counts as a vowel.
        return "AEIOUY".IndexOf(c) >= 0 && c != '\0';
    }

    private void Add(string main)
    {
        Add(main, main);
    }

    /// <summary>
    /// Every letter group writes to both codes; Add(main) writes the same value to each of them.
    /// </summary>
    private void Add(string main, string alt)
    {
        AppendCode(m_primary, main);
        AppendCode(m_secondary, alt);
    }

    private static void AppendCode(StringBuilder code, string value)
    {
        // The same consonant is not written twice in a row.
        if (value.Length == 1 && value[0] != 'A' && code.Length > 0 && code[code.Length - 1] == value[0])
        {
            return;
        }
        // Values of two letters, such as "KS" or "SK", are always appended, but a one-letter
        // consonant after them can still be dropped: X writes "KS", and an S right after it adds
        // nothing.
        code.Append(value);
    }

    private string Voiced(string voiced, string unvoiced)
    {
        return m_encodeExact ? voiced : unvoiced;
    }

    public void Encode()
    {
        // Clearing both builders lets one instance encode many words in turn: SetWord, then
        // Encode, then the getters.
        m_primary.Length = 0;
        m_secondary.Length = 0;

        int current = 0;
        // An empty word gives last = -1, so the loop never runs.
        int last = m_inWord.Length - 1;

        // Silent first letters.
        if (uu(0, 2, new[] { "GN", "KN", "PN", "WR", "PS", string.Empty }))
        {
            // The first letter is skipped, so "KNIGHT" starts coding at N.
            current = 1;
        }
        // A first X sounds as S.
        if (CharAt(0) == 'X')
        {
            Add("S");
            current = 1;
        }

        // Letter groups can add two letters at once, so a code may pass MaxCodeLength here; the
        // cut after the loop trims it.
        while (current <= last && (m_primary.Length < MaxCodeLength || m_secondary.Length < MaxCodeLength))
        {
            char c = CharAt(current);

            if (IsVowel(c))
            {
                // A run of vowels gives one 'A'.
                if ((current == 0 || m_encodeVowels) && !IsVowel(CharAt(current - 1)))
                {
                    // "OAK" gives A for the O and nothing for the A after it. With vowels encoded
                    // and exact encoding off, "BOAT" gives PAT.
                    Add("A");
                }
                current++;
                continue;
            }

            // Doubled letters sound once, except CC before E, I or Y.
            if (c == CharAt(current - 1) && c != 'C')
            {
                // The second of two equal letters is skipped, so "LL" gives one L. C is left to
                // the C case, where "ACCENT" codes its first C as K and the CE after it as S,
                // giving AKSNT.
                current++;
                continue;
            }

            switch (c)
            {
                case 'B':
                    // Final MB: the B is silent.
                    if (!(current == last && CharAt(current - 1) == 'M'))
                    {
                        // Without exact encoding, B is coded as P.
                        Add(Voiced("B", "P"));
                    }
                    current++;
                    break;

                case 'C':
                    // Longer groups are tested first, so "CIA" gives X where CI alone would give
                    // S.
                    if (uu(current, 3, new[] { "CIA", "CIO", string.Empty }))
                    {
                        Add("X");
                        current += 3;
                    }
                    else if (uu(current, 2, new[] { "CH", string.Empty }))
                    {
                        // CH gives X in the main code and K in the alternate.
                        Add("X", "K");
                        current += 2;
                    }
                    else if (uu(current, 2, new[] { "CI", "CE", "CY", string.Empty }))
                    {
                        Add("S");
                        current += 2;
                    }
                    else if (uu(current, 2, new[] { "CK", "CQ", "CG", string.Empty }))
                    {
                        Add("K");
                        current += 2;
                    }
                    else
                    {
                        Add("K");
                        current++;
                    }
                    break;

                case 'D':
                    if (uu(current, 3, new[] { "DGE", "DGI", "DGY", string.Empty }))
                    {
                        // DGE, DGI and DGY give J and consume the G and the vowel as well.
                        Add("J");
                        current += 3;
                    }
                    else
                    {
                        Add(Voiced("D", "T"));
                        current++;
                    }
                    break;

                case 'G':
                    if (CharAt(current + 1) == 'H')
                    {
                        // GH sounds only before a vowel; otherwise it is silent, as in "night".
                        if (IsVowel(CharAt(current + 2)))
                        {
                            Add(Voiced("G", "K"));
                        }
                        current += 2;
                    }
                    else if (CharAt(current + 1) == 'N' && current + 1 == last)
                    {
                        // A G before a final N is silent, so "SIGN" codes as SN when vowels are
                        // not encoded.
                        current++;
                    }
                    else if ("EIY".IndexOf(CharAt(current + 1)) >= 0 && CharAt(current + 1) != '\0')
                    {
                        Add("J", Voiced("G", "K"));
                        current++;
                    }
                    else
                    {
                        Add(Voiced("G", "K"));
                        current++;
                    }
                    break;

                case 'H':
                    // H sounds only before a vowel and not after C, G, P, S or T.
                    if (IsVowel(CharAt(current + 1)) && "CGPST".IndexOf(CharAt(current - 1)) < 0)
                    {
                        Add("H");
                    }
                    current++;
                    break;

                case 'J':
                    // A J at the start has H as its alternate.
                    Add("J", current == 0 ? "H" : "J");
                    current++;
                    break;

                case 'K':
                    if (CharAt(current - 1) != 'C')
                    {
                        Add("K");
                    }
                    current++;
                    break;

                case 'P':
                    if (CharAt(current + 1) == 'H')
                    {
                        // PH gives F and consumes both letters.
                        Add("F");
                        current += 2;
                    }
                    else
                    {
                        Add("P");
                        current++;
                    }
                    break;

                case 'Q':
                    Add("K");
                    current++;
                    break;

                case 'S':
                    if (uu(current, 3, new[] { "SCH", string.Empty }))
                    {
                        // SCH is tested before SH, so it gives SK in the main code and X in the
                        // alternate.
                        Add("SK", "X");
                        current += 3;
                    }
                    else if (uu(current, 3, new[] { "SIO", "SIA", string.Empty }))
                    {
                        Add("X", "S");
                        current += 3;
                    }
                    else if (CharAt(current + 1) == 'H')
                    {
                        Add("X");
                        current += 2;
                    }
                    else
                    {
                        Add("S");
                        current++;
                    }
                    break;

                case 'T':
                    if (uu(current, 3, new[] { "TIA", "TIO", string.Empty }))
                    {
                        Add("X");
                        current += 3;
                    }
                    else if (uu(current, 3, new[] { "TCH", string.Empty }))
                    {
                        // For TCH the T adds nothing and only the T is consumed, so the C case
                        // codes the CH next.
                        current++;
                    }
                    else if (CharAt(current + 1) == 'H')
                    {
                        // TH gives "0" in the main code and T in the alternate.
                        Add("0", "T");
                        current += 2;
                    }
                    else
                    {
                        Add("T");
                        current++;
                    }
                    break;

                case 'V':
                    Add(Voiced("V", "F"));
                    current++;
                    break;

                case 'W':
                    // W sounds only before a vowel.
                    if (IsVowel(CharAt(current + 1)))
                    {
                        // A W at the start has F as its alternate; a W that is not before a vowel
                        // adds nothing.
                        Add("W", current == 0 ? "F" : "W");
                    }
                    current++;
                    break;

                case 'X':
                    // An X inside the word gives KS in both codes.
                    Add("KS");
                    current++;
                    break;

                case 'Z':
                    Add(Voiced("Z", "S"));
                    current++;
                    break;

                default:
                    // Digits, spaces, punctuation and letters outside A to Z add nothing and are
                    // stepped over.
                    if (c >= 'A' && c <= 'Z')
                    {
                        // F, L, M, N and R sound as written.
                        Add(c.ToString());
                    }
                    current++;
                    break;
            }
        }

        // Each code is cut on its own, so both end at most MaxCodeLength characters long.
        if (m_primary.Length > MaxCodeLength)
        {
            m_primary.Length = MaxCodeLength;
        }
        if (m_secondary.Length > MaxCodeLength)
        {
            m_secondary.Length = MaxCodeLength;
        }
    }
}
