/*
 * Checks the public helpers of RGPasswordUtility by calling them directly and comparing results.
 * It covers the strength rating across each band, with empty input and at the length limit, string
 * reversal including null, and the length and character sets of generated passwords. Each rating
 * input is paired with a score worked out in its own comment. The generated passwords are random,
 * so the generator test checks only their length and which characters they contain.
 */
using RG_Password_Safe.Data;
using Xunit;

namespace RG_Password_Safe.Tests
{
	public class RGPasswordUtilityTests
	{
		// Each score below is worked out by hand from the rules in RGCheckPasswordStrength.
		[Theory]
		[InlineData("aaaaaa", PasswordStrengthScore.VeryWeak)]   // 36 - 6 (no digit) - 20 (5 repeats) - 10 (consecutive) - 6 (70% lower) = -6
		[InlineData("yz%Vv%", PasswordStrengthScore.VeryWeak)]   // 44 - 2 ("yz" consecutive lower) - 3 ("yz" sequence) = 39
		[InlineData("aQ%Vx%", PasswordStrengthScore.Weak)]       // 36 + 4 + 4 + 6 - 6 (no digit) = 44
		[InlineData("aQ%7xB", PasswordStrengthScore.Good)]       // 12 (length bonus) + 36 + 4 + 4 + 2 + 3 = 61
		[InlineData("aQ%7xB!", PasswordStrengthScore.VeryStrong)] // 14 + 42 + 5 + 5 + 2 + 6 = 74
		[InlineData("aQ%7xBm3", PasswordStrengthScore.Best)]     // 25 + 48 + 6 + 5 + 4 + 3 = 91
		public void RatesEachBand(string password, PasswordStrengthScore expected)
		{
			Assert.Equal(expected, RGPasswordUtility.RGCheckPasswordStrength(password));
		}

		[Fact]
		public void RatesEmptyAndTooLong()
		{
			Assert.Equal(PasswordStrengthScore.none, RGPasswordUtility.RGCheckPasswordStrength(""));
			Assert.Equal(PasswordStrengthScore.none, RGPasswordUtility.RGCheckPasswordStrength(null));
			// Fifty characters is still rated normally, while fifty-one gives PasswordTooLong, so
			// the cut-off lies between these two lengths.
			Assert.Equal(PasswordStrengthScore.VeryWeak, RGPasswordUtility.RGCheckPasswordStrength(new string('a', 50)));
			Assert.Equal(PasswordStrengthScore.PasswordTooLong, RGPasswordUtility.RGCheckPasswordStrength(new string('a', 51)));
		}

		[Fact]
		public void ReversesString()
		{
			Assert.Equal("cba", RGPasswordUtility.ReversedString("abc"));
			// Null comes back as an empty string, not as null and not as an exception.
			Assert.Equal("", RGPasswordUtility.ReversedString(null));
			Assert.Equal("", RGPasswordUtility.ReversedString(""));
		}

		[Fact]
		public void GeneratesFromAllowableCharacters()
		{
			// The plain set leaves out lower-case l and upper-case I, so a generated password
			// containing either fails this test.
			const string plain = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";
			const string special = @"!#$%&'()*+,-./:;<=>?@[\]_";

			string password = RGPasswordUtility.PasswordGenerator(20, false);
			Assert.Equal(20, password.Length);
			Assert.All(password, c => Assert.Contains(c, plain));

			string strong = RGPasswordUtility.PasswordGenerator(12, true);
			Assert.Equal(12, strong.Length);
			// With the flag true, the first character must come from the special set, though later
			// ones may come from either set.
			Assert.Contains(strong[0], special);
			Assert.All(strong, c => Assert.Contains(c, plain + special));
		}
	}
}
