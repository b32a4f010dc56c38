using System.Linq;

namespace FenteRa.SeldaNor.DortaRen
{
    public static class AFCaseUtil
    {
        /// <summary>
        /// Claim/docket number reduced to its letters and digits, upper case, so that numbers
        /// written with different separators compare equal. Null gives an empty string.
        /// </summary>
        public static string StripCaseNumber(string caseNumber)
        {
            return new string((caseNumber ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpper();
        }

        /// <summary>
        /// Docket number for display: its leading letters (the program) set off from the digits by
        /// a dash, e.g. "a123456" gives "A-123456". Anything else is returned stripped.
        /// </summary>
        public static string FormatDocketNumber(string docketNumber)
        {
            string stripped = StripCaseNumber(docketNumber);
            int letters = stripped.TakeWhile(char.IsLetter).Count();
            if (letters == 0 || letters == stripped.Length || !stripped.Substring(letters).All(char.IsDigit))
            {
                return stripped;
            }
            return stripped.Substring(0, letters) + "-" + stripped.Substring(letters);
        }

        /// <summary>
        /// Display name of an arbitration program code; an unknown code is shown as it is.
        /// </summary>
        public static string ProgramName(string program)
        {
            switch ((program ?? string.Empty).Trim().ToUpper())
            {
                case "A":
                    return "Auto";
                case "P":
                    return "Property";
                case "M":
                    return "Medical Payment";
                case "S":
                    return "Special";
                default:
                    return program;
            }
        }
    }
}
