/*
 * Provides three independent static helpers that share no state. CheckInn validates a 10- or
 * 12-digit string against weighted mod-11 check digits. ConvertToText writes a decimal money
 * amount in Russian words, choosing each rouble, kopeck and scale word by the plural forms for 1,
 * for 2-4 and for the rest, with teens taking the last form. ParseGuidInString returns the first
 * 36-character run of a string that parses as a GUID, or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DiadocSender.Special
{
    public class Utilities
    {
        /// <summary>
        /// Any length other than 10 or 12 returns false without reading characters. A null string
        /// throws on Length. A non-digit in a weighted position makes int.Parse throw rather than
        /// return false.
        /// </summary>
        public static bool CheckInn(string inn)
        {
            bool result = false;
            // Nine weights cover indexes 0-8, and the character at index 9 is the check digit.
            // Example: 123456789 gives 2+8+30+12+25+54+28+48+72 = 279; 279 % 11 = 4 and 4 % 10 =
            // 4, so 1234567894 passes.
            List<int> weights10 = new List<int>() { 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            // The 12 digit form has two check digits: this set covers indexes 0-9 for the digit at
            // index 10, and weights12Second covers indexes 0-10 for the digit at index 11.
            List<int> weights12First = new List<int>() { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            List<int> weights12Second = new List<int>() { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            if (inn.Length == 10)
            {
                double sum = 0;
                for (int i = 0; i < weights10.Count; i++)
                {
                    sum += weights10[i] * int.Parse(inn[i].ToString());
                }
                // A remainder of 10 becomes 0 through the % 10, so the computed digit always fits
                // in one character.
                double checkDigit = (sum % 11) % 10;
                // The double is compared as text. An integral double from 0 to 9 formats as a
                // single digit, the same as the char's string.
                result = checkDigit.ToString() == inn[9].ToString();
            }
            else if (inn.Length == 12)
            {
                double sum = 0;
                for (int i = 0; i < weights12First.Count; i++)
                {
                    sum += weights12First[i] * int.Parse(inn[i].ToString());
                }
                double firstCheckDigit = (sum % 11) % 10;
                // Reset before the second pass. That pass includes the first check digit at index
                // 10 in its weighted sum.
                sum = 0;
                for (int i = 0; i < weights12Second.Count; i++)
                {
                    sum += weights12Second[i] * int.Parse(inn[i].ToString());
                }
                double secondCheckDigit = (sum % 11) % 10;
                // Both check digits must match. The second sum uses the input's own character at
                // index 10, so a wrong digit there can fail both comparisons.
                result = firstCheckDigit.ToString() == inn[10].ToString() && secondCheckDigit.ToString() == inn[11].ToString();
            }
            return result;
        }

        /// <summary>
        /// Truncates to whole kopecks rather than rounding, and writes kopecks as two digits rather
        /// than words. The explicit decimal-to-int conversion throws OverflowException outside
        /// Int32 range, so the billions group never exceeds 2.
        /// </summary>
        public static string ConvertToText(decimal input)
        {
            int[] digits = new int[4];
            // Scale words indexed by group (billions, millions, thousands, units) and by form:
            // column 0 after 1, column 1 after 2-4, column 2 otherwise. The units row is empty, so
            // only the rouble word follows the last group.
            string[,] categories = new string[,] {
                {
                    " миллиард",
                    " миллиарда",
                    " миллиардов"
                },
                {
                    " миллион",
                    " миллиона",
                    " миллионов"
                },
                {
                    " тысяча",
                    " тысячи",
                    " тысяч"
                },
                {
                    "",
                    "",
                    ""
                }
            };
            string[] roubleForms = new string[]
            {
                "рубль",
                "рубля",
                "рублей"
            };
            string[] kopeckForms = new string[]
            {
                "копейка",
                "копейки",
                "копеек"
            };
            string kopeckWord = string.Empty;
            string roubleWord = string.Empty;
            int roubles = (int)Math.Truncate(input);
            // Example: 12.349 gives 12 roubles, and Truncate(34.9) gives 34 kopecks.
            int kopecks = (int)Math.Truncate((input - roubles) * 100);
            // Example choices: 1, 21 and 91 take копейка; 2-4 and 22-24 take копейки; 0, 5-20, 25
            // and 30 take копеек.
            if (kopecks % 10 == 1 && kopecks != 11)
            {
                kopeckWord = kopeckForms[0];
            }
            else if (kopecks % 10 > 1 && kopecks % 10 < 5 && (kopecks < 10 || kopecks > 20))
            {
                kopeckWord = kopeckForms[1];
            }
            else
            {
                kopeckWord = kopeckForms[2];
            }
            int lastDigit = roubles % 10;
            int lastTwoDigits = roubles % 100;
            // Applies the same rule to the last two rouble digits. 21 gives рубль; 111 passes the
            // == 11 test and gives рублей; 3 and 103 give рубля; 12 and 112 give рублей.
            if (lastTwoDigits == 11 || lastDigit != 1)
            {
                if (lastDigit > 1 && lastDigit < 5 && (lastTwoDigits <= 10 || lastTwoDigits >= 20))
                {
                    roubleWord = roubleForms[1];
                }
                else
                {
                    roubleWord = roubleForms[2];
                }
            }
            else
            {
                roubleWord = roubleForms[0];
            }
            // Splits the amount into three-digit groups; 1,234,567 gives digits = {0, 1, 234,
            // 567}.
            digits[0] = (roubles - roubles % 1000000000) / 1000000000;
            digits[1] = (roubles % 1000000000 - roubles % 1000000) / 1000000;
            digits[2] = (roubles % 1000000 - roubles % 1000) / 1000;
            digits[3] = roubles % 1000;
            string words = "";
            if (roubles == 0)
            {
                words = "ноль";
            }
            else
            {
                for (int i = 0; i < 4; i++)
                {
                    // A zero group adds nothing, not even its scale word, so 1,000,005 reads один
                    // миллион пять.
                    if (digits[i] != 0)
                    {
                        int hundreds = (digits[i] - digits[i] % 100) / 100;
                        if (hundreds != 0)
                        {
                            switch (hundreds)
                            {
                                case 1:
                                    words += " сто";
                                    break;
                                case 2:
                                    words += " двести";
                                    break;
                                case 3:
                                    words += " триста";
                                    break;
                                case 4:
                                    words += " четыреста";
                                    break;
                                case 5:
                                    words += " пятьсот";
                                    break;
                                case 6:
                                    words += " шестьсот";
                                    break;
                                case 7:
                                    words += " семьсот";
                                    break;
                                case 8:
                                    words += " восемьсот";
                                    break;
                                case 9:
                                    words += " девятьсот";
                                    break;
                            }
                        }
                        int tens = (digits[i] % 100 - digits[i] % 100 % 10) / 10;
                        // A tens digit of 1 is left to the teen switch below, which writes 10-19
                        // as one word, so the separate ones digit is skipped.
                        if (tens != 1)
                        {
                            switch (tens)
                            {
                                case 2:
                                    words += " двадцать";
                                    break;
                                case 3:
                                    words += " тридцать";
                                    break;
                                case 4:
                                    words += " сорок";
                                    break;
                                case 5:
                                    words += " пятьдесят";
                                    break;
                                case 6:
                                    words += " шестьдесят";
                                    break;
                                case 7:
                                    words += " семьдесят";
                                    break;
                                case 8:
                                    words += " восемьдесят";
                                    break;
                                case 9:
                                    words += " девяносто";
                                    break;
                            }
                            switch (digits[i] % 10)
                            {
                                case 1:
                                    // The thousands group (index 2) uses the feminine одна and две
                                    // to agree with тысяча; every other group uses один and два.
                                    if (i == 2)
                                    {
                                        words += " одна";
                                    }
                                    else
                                    {
                                        words += " один";
                                    }
                                    break;
                                case 2:
                                    if (i == 2)
                                    {
                                        words += " две";
                                    }
                                    else
                                    {
                                        words += " два";
                                    }
                                    break;
                                case 3:
                                    words += " три";
                                    break;
                                case 4:
                                    words += " четыре";
                                    break;
                                case 5:
                                    words += " пять";
                                    break;
                                case 6:
                                    words += " шесть";
                                    break;
                                case 7:
                                    words += " семь";
                                    break;
                                case 8:
                                    words += " восемь";
                                    break;
                                case 9:
                                    words += " девять";
                                    break;
                            }
                        }
                        // This switch only matches when the tens digit was 1, so it adds nothing
                        // otherwise.
                        switch (digits[i] % 100)
                        {
                            case 10:
                                words += " десять";
                                break;
                            case 11:
                                words += " одиннадцать";
                                break;
                            case 12:
                                words += " двенадцать";
                                break;
                            case 13:
                                words += " тринадцать";
                                break;
                            case 14:
                                words += " четырнадцать";
                                break;
                            case 15:
                                words += " пятнадцать";
                                break;
                            case 16:
                                words += " шестнадцать";
                                break;
                            case 17:
                                words += " семнадцать";
                                break;
                            case 18:
                                words += " восемнадцать";
                                break;
                            case 19:
                                words += " девятнадцать";
                                break;
                        }
                        // Teens always take the third form, so 11,000 gives одиннадцать тысяч.
                        // Otherwise the last digit picks the form, so 2,000 gives две тысячи.
                        if (digits[i] % 100 >= 10 && digits[i] % 100 <= 19)
                        {
                            words += categories[i, 2];
                        }
                        else
                        {
                            switch (digits[i] % 10)
                            {
                                case 1:
                                    words += categories[i, 0];
                                    break;
                                case 2:
                                case 3:
                                case 4:
                                    words += categories[i, 1];
                                    break;
                                case 0:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                    words += categories[i, 2];
                                    break;
                            }
                        }
                    }
                }
            }
            // Example: 2021.05 gives Две тысячи двадцать один рубль 05 копеек. For nonzero amounts
            // words begins with a space, which TrimStart removes before the first letter is
            // capitalized.
            string text = words.TrimStart(Array.Empty<char>()) + " " + roubleWord + " " + kopecks.ToString("D2") + " " + kopeckWord;
            text = char.ToUpper(text.First()).ToString() + text.Substring(1);
            return text.TrimStart(Array.Empty<char>());
        }

        /// <summary>
        /// Tries a 36-character window, the length of the hyphenated GUID form, at each start
        /// index. It returns the first window Guid.TryParse accepts, as the input's own substring.
        /// </summary>
        public static string ParseGuidInString(string input)
        {
            try
            {
                for (int i = 0; i < input.Length; i++)
                {
                    // Once fewer than 36 characters remain, Substring throws
                    // ArgumentOutOfRangeException and the catch returns null, so a string with no
                    // GUID ends there. The loop only finishes normally for an empty string.
                    string s = input.Substring(i, 36);
                    Guid result;
                    if (Guid.TryParse(s, out result))
                    {
                        return s;
                    }
                }
                return null;
            }
            catch
            {
                // Also turns a null input, which throws on Length, into null.
                return null;
            }
        }
    }
}
