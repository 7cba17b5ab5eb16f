/*
 * Rates a password's strength and builds random passwords. The rating adds and subtracts points
 * from counts of character classes, runs of one class, repeated letters and adjacent alphabet or
 * digit pairs, then maps the total onto a PasswordStrengthScore band. The generator picks every
 * character through SecureNext, which draws from the one shared RNGCryptoServiceProvider and
 * rejects values that would bias the modulo. ReversedString lets the pair checks match descending
 * runs as well as ascending ones.
 */
using System;
using System.Security.Cryptography;

namespace RG_Password_Safe.Data
{
	/// <summary>
	/// Class to generate a kind of password
	/// </summary>
	public static class RGPasswordUtility
	{
		/// <summary>
		/// Shared by every SecureNext call, so all generated characters come from one generator
		/// instance.
		/// </summary>
		private static readonly RNGCryptoServiceProvider SecureRandom = new RNGCryptoServiceProvider();
		public static PasswordStrengthScore RGCheckPasswordStrength(string password)
		{
			int nScore = 0;

			// Null or empty input returns none before anything is counted.
			if (string.IsNullOrEmpty(password))
			{
				return PasswordStrengthScore.none;
			}
			
			string seqAlphabet = "abcdefghijklmnopqrstuvwxyz";
			string seqNumber = "0123456789";
			System.Collections.Hashtable objHashtable = new System.Collections.Hashtable();
			
			System.Text.RegularExpressions.Regex objRegUpper = new System.Text.RegularExpressions.Regex("[A-Z]");
			System.Text.RegularExpressions.Regex objRegLower = new System.Text.RegularExpressions.Regex("[a-z]");
			System.Text.RegularExpressions.Regex objRegNumber = new System.Text.RegularExpressions.Regex("[0-9]");
			System.Text.RegularExpressions.Regex objRegSpecial = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
			
			// Char sequence Flag
			int nSeqNumber = 0;
			
			// Counters
			int nPrevCharClass = 0;
			int nUpperChar = 0;
			int nLowerChar = 0;
			int nNumberChar = 0;
			int nSymbolChar = 0;
			int nRepChar = 0;
			int nConsecAlphaUC = 0;
			int nConsecAlphaLC = 0;
			int nConsecNumber = 0;
			int nConsecSymbol = 0;
			int nSeqAlpha = 0;
			
			// Passwords over 50 characters are rejected before any scoring.
			if (password.Length > 50)
			{
				return PasswordStrengthScore.PasswordTooLong;
			}
			
			// The bonus applies only when upper, lower, digit and other characters are all
			// present. A length of 6 or 7 adds length*2, so "Ab1!xyz" gets 14; a length of 8 or
			// more always ends at 25, because 8*3 = 24 already exceeds 23.
			if ((objRegUpper.Match(password).Length > 0) && (objRegLower.Match(password).Length > 0) && (objRegNumber.Match(password).Length > 0) && (objRegSpecial.Match(password).Length > 0))
			{
				if ((password.Length > 5) && (password.Length < 8))
				{
					nScore += password.Length * 2;
				}
				else if (password.Length >= 8)
				{
					int temp = password.Length * 3;
					if (temp > 23)
					{
						temp = 25;
					}
					nScore += temp;
				}
			}
			
			// The loop classifies with char methods, which accept Unicode letters and digits,
			// while the regexes above test ASCII ranges only.
			foreach(char c in password)
			{
				// Upper case letters
				if (char.IsUpper(c))
				{
					nUpperChar++;
					// nPrevCharClass holds the class of the previous classified character (1 upper, 2
					// lower, 3 digit, 4 symbol); characters in none of these, such as spaces,
					// leave it unchanged.
					if (nPrevCharClass == 1)
					{
						nConsecAlphaUC++;
					}
					nPrevCharClass = 1;
				}
				
				// Lowercase letters
				if (char.IsLower(c))
				{
					nLowerChar++;
					if (nPrevCharClass == 2)
					{
						nConsecAlphaLC++;
					}
					nPrevCharClass = 2;
				}
				
				// Numbers
				if (char.IsDigit(c))
				{
					nNumberChar++;
					if (nPrevCharClass == 3)
					{
						nConsecNumber++;
					}
					nPrevCharClass = 3;
				}
				
				// Special characters
				if ((char.IsSymbol(c)) || (char.IsPunctuation(c)))
				{
					nSymbolChar++;
					if (nPrevCharClass == 4)
					{
						nConsecSymbol++;
					}
					nPrevCharClass = 4;
				}
				
				// Duplicate letter Check
				if (char.IsLetter(c))
				{
					// Comparison ignores case, and each letter after its first occurrence adds
					// one, so "aAa" gives 2.
					if (objHashtable.Contains(char.ToLower(c)))
					{
						nRepChar++;
					}
					else
						objHashtable.Add(char.ToLower(c), 0);
				}
			}

			// Sequential letters
			for (int s = 0; s < 25; s++)
			{
				// Tests the 25 pairs "ab" to "yz", forward or reversed; each pair counts once
				// however often it appears, so "abc" gives 2.
				string sFront = seqAlphabet.Substring(s, 2);
				string sRev = ReversedString(sFront);
				if ((password.ToLower().IndexOf(sFront) != -1) || (password.ToLower().IndexOf(sRev) != -1))
				{
					nSeqAlpha++;
				}
			}
			
			// Sequential numbers
			for (int s = 0; s < 9; s++)
			{
				// Tests the nine pairs "01" to "89" in the same way.
				string sFront = seqNumber.Substring(s, 2);
				string sRev = ReversedString(sFront);
				if ((password.ToLower().IndexOf(sFront) != -1) || (password.ToLower().IndexOf(sRev) != -1))
				{
					nSeqNumber++;
				}
			}

			// Character Count
			nScore += (password.Length * 3);
			// Upper Character Count
			nScore += (nUpperChar * 3);
			// Lower Character Count
			nScore += (nLowerChar * 3);
			// Number Count
			nScore += (nNumberChar * 3);
			// Symbol Count
			nScore += (nSymbolChar * 3);
			
			// Add points for non-upper characters
			if (nUpperChar > 0)
			{
				nScore += (password.Length - nUpperChar);
			}
			// Add points for non-lower characters
			if (nLowerChar > 0)
			{
				nScore += (password.Length - nLowerChar);
			}
			
            // Nets a further 2 points per digit and 3 per symbol.
            nScore += (nNumberChar * 3) - (nNumberChar);
            nScore += (nSymbolChar * 4) - (nSymbolChar);
            // Costs one point per character when the password lacks either digits or symbols.
            if ((nNumberChar == 0) || (nSymbolChar == 0))
            {
                nScore -= password.Length;
            }
            
            if (nRepChar > 1)
            {
                // The penalty grows quadratically: 3 repeats cost 6, and a single repeat costs
                // nothing.
                nScore -= (nRepChar * (nRepChar - 1));
            }

            // Deduct points for consecutive and sequential characters
            nScore -= nConsecAlphaUC * 2;
            nScore -= nConsecAlphaLC * 2;
            nScore -= nConsecNumber * 2;
            nScore -= nSeqNumber * 3;
            nScore -= nConsecSymbol * 3;
            nScore -= nSeqAlpha * 3;
            
            // Too many upper case letters
			if (nUpperChar >= (password.Length * 0.6))
			{
				nScore -= (nUpperChar * 2);
			}
			
			// Too many lower case letters
			if (nLowerChar >= (password.Length * 0.7))
			{
				nScore -= (nLowerChar);
			}
			
			// Too many numbers
			if (nNumberChar >= (password.Length * 0.6))
			{
				nScore -= (nNumberChar * 3);
			}
			
			// Too many Symbols Characters
			if (nSymbolChar >= (password.Length * 0.4))
			{
				nScore -= (nSymbolChar * 4);
			}

			// For example, "password" gets 24 + 24 for length and lowercase, loses 8 for having no
			// digits or symbols, 14 for seven lowercase runs and 8 for being all lowercase, so it
			// ends at 18, VeryWeak. The bands cover every integer score.
			if (nScore <= 40)
			{
				return PasswordStrengthScore.VeryWeak;
			}
			else if ((nScore > 40) && (nScore <= 50))
			{
				return PasswordStrengthScore.Weak;
			}
			else if ((nScore > 50) && (nScore <= 70))
			{
				return PasswordStrengthScore.Good;
			}
			else if ((nScore > 70) && (nScore < 90))
			{
				return PasswordStrengthScore.VeryStrong;
			}
			else if (nScore >= 90)
			{
				return PasswordStrengthScore.Best;
			}
			return PasswordStrengthScore.none;
		}
		/// <summary>
		/// Generate a password
		/// </summary>
		/// <param name="passwordLength"></param>
		/// <param name="strongPassword"></param>
		/// <returns></returns>
		public static string PasswordGenerator(int passwordLength, bool strongPassword)
		{
			char[] chars = new char[passwordLength];
			
			string allowableChars = @"abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
			string allowableSpecialChars = @"!#$%&'()*+,-./:;<=>?@[\]_";
			
			for (int i = 0; i < passwordLength; i++)
			{
				
				// A fresh divisor in [3, passwordLength) is drawn for each position, so position 0
				// is always special in a strong password. When passwordLength is 3 or less,
				// SecureNext returns 3. Short-circuiting skips the draw when strongPassword is
				// false.
				if (strongPassword && i % SecureNext(3, passwordLength) == 0)
				{
					chars[i] = allowableSpecialChars[SecureNext(0, allowableSpecialChars.Length)];
				}
				else
				{
					chars[i] = allowableChars[SecureNext(0, allowableChars.Length)];
				}
				
			}
			
			return new string(chars);
		}
		/// <summary>
		/// Cryptographically secure random number in [minValue, maxValue)
		/// </summary>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		private static int SecureNext(int minValue, int maxValue)
		{
			// An empty or inverted range returns minValue and draws nothing.
			if (maxValue <= minValue)
			{
				return minValue;
			}
			// The subtraction is done in long, so a range such as -1 to int.MaxValue does not
			// overflow.
			uint range = (uint)((long)maxValue - minValue);
			// Values at or above limit are redrawn, so every residue is equally likely. For range
			// 25, uint.MaxValue % 25 is 20, so limit is 4294967275 and the top 21 values are
			// rejected.
			uint limit = uint.MaxValue - (uint.MaxValue % range);
			byte[] buffer = new byte[4];
			uint value;
			do
			{
				SecureRandom.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);
			// The result lies in [minValue, maxValue).
			return (int)(minValue + (value % range));
		}
		/// <summary>
		/// Reverse a string
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string ReversedString(string str)
		{
		    // Null and empty input both give an empty string.
		    if (string.IsNullOrEmpty(str))
		    {
		        return "";
		    }
			char[] chars = str.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}
	}
	
}
