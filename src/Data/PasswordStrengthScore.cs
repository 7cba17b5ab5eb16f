namespace RG_Password_Safe.Data
{
	/// <summary>
	/// Strength bands returned by RGPasswordUtility.RGCheckPasswordStrength
	/// </summary>
	public enum PasswordStrengthScore
	{
		none,
		VeryWeak,
		Weak,
		Good,
		VeryStrong,
		Best,
		PasswordTooLong
	}
}
