/*
 * Turns an amount into Arabic words for whole dinars and dirhams. ToWords splits the amount,
 * CountWithNoun picks the noun form for each count, and NumberToWords with BelowThousand spells
 * the count from the fixed word tables.
 */
namespace Tornevex.Helpers
{
    /// <summary>
    /// Writes an amount in Libyan dinars (1 dinar = 1000 dirhams) in Arabic words for the receipt.
    /// Example: 1250.5 gives "فقط ألف ومائتان وخمسون ديناراً وخمسمائة درهم لا غير".
    /// </summary>
    public static class LibyanCurrencyHelper
    {
        /// <summary>
        /// Indexed directly by the values 0 to 19; index 0 is empty, so a zero unit adds nothing.
        /// </summary>
        private static readonly string[] Ones =
        {
            "", "واحد", "اثنان", "ثلاثة", "أربعة", "خمسة", "ستة", "سبعة", "ثمانية", "تسعة",
            "عشرة", "أحد عشر", "اثنا عشر", "ثلاثة عشر", "أربعة عشر", "خمسة عشر", "ستة عشر",
            "سبعة عشر", "ثمانية عشر", "تسعة عشر"
        };

        /// <summary>
        /// Indexed by the tens digit; the first two entries are unused because values below 20 come
        /// from Ones.
        /// </summary>
        private static readonly string[] Tens =
        {
            "", "", "عشرون", "ثلاثون", "أربعون", "خمسون", "ستون", "سبعون", "ثمانون", "تسعون"
        };

        private static readonly string[] Hundreds =
        {
            "", "مائة", "مائتان", "ثلاثمائة", "أربعمائة", "خمسمائة", "ستمائة", "سبعمائة", "ثمانمائة", "تسعمائة"
        };

        // Value, singular, dual and plural (3 to 10) of each scale, largest first.
        private static readonly (long Value, string Singular, string Dual, string Plural)[] Scales =
        {
            (1_000_000_000, "مليار", "ملياران", "مليارات"),
            (1_000_000, "مليون", "مليونان", "ملايين"),
            (1_000, "ألف", "ألفان", "آلاف")
        };

        public static string ToWords(double amount)
        {
            // Works in whole dirhams and drops the sign, and a half dirham rounds away from zero,
            // so 1250.5 gives 1250500, that is 1250 dinars and 500 dirhams.
            long totalDirhams = (long)Math.Round(Math.Abs(amount) * 1000, MidpointRounding.AwayFromZero);
            long dinars = totalDirhams / 1000;
            long dirhams = totalDirhams % 1000;

            var parts = new List<string>();
            if (dinars > 0)
                parts.Add(CountWithNoun(dinars, "دينار", "ديناران", "دنانير", "ديناراً"));
            if (dirhams > 0)
                parts.Add(CountWithNoun(dirhams, "درهم", "درهمان", "دراهم", "درهماً"));

            // Reached when both parts are zero, including amounts below half a dirham.
            if (parts.Count == 0)
                return "صفر دينار";

            return "فقط " + string.Join(" و", parts) + " لا غير";
        }

        /// <summary>
        /// Arabic counted noun: 1 "دينار واحد", 2 "ديناران", 3 to 10 the plural, 11 to 99 the
        /// accusative singular, and the plain singular after a round hundred or thousand.
        /// </summary>
        private static string CountWithNoun(long count, string singular, string dual, string plural, string accusative)
        {
            if (count == 1)
                return singular + " واحد";
            if (count == 2)
                return dual;

            // Only the last two digits choose the noun: 1250 ends in 50 and takes the accusative,
            // 103 takes the plural, and 500 takes the plain singular.
            long lastTwo = count % 100;
            string noun = lastTwo >= 3 && lastTwo <= 10 ? plural
                : lastTwo >= 11 ? accusative
                : singular;

            return NumberToWords(count) + " " + noun;
        }

        private static string NumberToWords(long number)
        {
            var parts = new List<string>();

            foreach (var scale in Scales)
            {
                // Takes off each scale from largest to smallest: 1250 gives a thousand group of 1
                // and leaves 250 for BelowThousand.
                long group = number / scale.Value;
                number %= scale.Value;

                if (group == 0)
                    continue;

                // Groups of 1 and 2 use the scale word alone, 3 to 10 put the count before the
                // plural, and larger groups recurse, so 25000 spells 25 and then the singular.
                if (group == 1)
                    parts.Add(scale.Singular);
                else if (group == 2)
                    parts.Add(scale.Dual);
                else if (group <= 10)
                    parts.Add(BelowThousand((int)group) + " " + scale.Plural);
                else
                    parts.Add(NumberToWords(group) + " " + scale.Singular);
            }

            if (number > 0)
                parts.Add(BelowThousand((int)number));

            return string.Join(" و", parts);
        }

        private static string BelowThousand(int number)
        {
            var parts = new List<string>();
            int hundreds = number / 100;
            int rest = number % 100;

            if (hundreds > 0)
                parts.Add(Hundreds[hundreds]);

            // 1 to 19 come from Ones; from 20 up, the unit comes before the tens word, and round
            // tens such as 50 use Tens alone.
            if (rest > 0 && rest < 20)
                parts.Add(Ones[rest]);
            else if (rest >= 20)
                parts.Add(rest % 10 > 0 ? Ones[rest % 10] + " و" + Tens[rest / 10] : Tens[rest / 10]);

            return string.Join(" و", parts);
        }
    }
}
