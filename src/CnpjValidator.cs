/*
 * Checks a Brazilian CNPJ by recomputing its two check digits with the mod-11 scheme and comparing
 * them to its last two characters. The first digit weights the 12 base digits; the second weights
 * those digits plus the first check digit.
 */
using System;
using System.Linq;

public static class CnpjValidator
{
    #region MyRegion

    /// <summary>
    /// Throws on null input. Gives false if any of the 14 characters left after stripping is not
    /// a digit.
    /// </summary>
    public static bool IsValidCnpj(String cnpj)
    {
        int digit, sum, i, j;

        String checkDigits, baseDigits;
        bool result;
        int[] firstWeights = new int[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
        int[] secondWeights = new int[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

        cnpj = cnpj.Trim();

        // Removes every occurrence of three table strings, so formatted input can still pass the
        // 14-character check.
        cnpj = cnpj.Replace(StringTable.jv(1120509023), String.Empty).Replace(StringTable.jv(1120520907), String.Empty).Replace(StringTable.jv(1120509246), String.Empty);

        if (cnpj.Length != 14 || !cnpj.All(c => c >= '0' && c <= '9'))
        {
            result = false;
        }
        else
        {
            baseDigits = cnpj.Substring(0, 12);
            sum = 0;

            for (i = 0; i < 12; i++)
            {
                sum += int.Parse(baseDigits[i].ToString()) * firstWeights[i];
            }
            // A remainder of 0 or 1 gives digit 0, otherwise the digit is 11 minus the remainder:
            // for example, a sum of 102 leaves 3, so the digit is 8.
            digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }

            checkDigits = digit.ToString();

            baseDigits = baseDigits + checkDigits;
            sum = 0;
            for (j = 0; j < 13; j++)
            {
                sum += int.Parse(baseDigits[j].ToString()) * secondWeights[j];
            }
            digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }

            checkDigits += digit.ToString();

            // cnpj has 14 characters and checkDigits has 2, so EndsWith compares exactly the last
            // two positions.
            result = cnpj.EndsWith(checkDigits);
        }

        return result;
    }

    #endregion MyRegion
}
