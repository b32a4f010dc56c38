namespace FenteRa.SeldaNor.DortaRen
{
    public static class StringUtil
    {
        /// <summary>
        /// Capitalises the first letter of each word and lowers the rest: "JOHN SMITH" gives
        /// "John Smith". Null or empty comes back as given.
        /// </summary>
        public static string UppercaseFirstEach(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            char[] chars = s.ToLower().ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (i == 0 || chars[i - 1] == ' ')
                {
                    chars[i] = char.ToUpper(chars[i]);
                }
            }
            return new string(chars);
        }

        /// <summary>
        /// Index of the n-th (1-based) occurrence of c in s, or -1 when there are fewer.
        /// </summary>
        public static int GetNthIndex(string s, char c, int n)
        {
            int count = 0;
            for (int i = 0; s != null && i < s.Length; i++)
            {
                if (s[i] == c && ++count == n)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
