/*
 * Holds regex pattern constants for validating user input, plus a length measure that counts each
 * character outside \x00-\xFF twice. Check applies optional length bounds before matching a
 * pattern.
 */
using System.Text.RegularExpressions;

public class TextChecker
{
	//全角
	public const string FullWidth      = @"[^\x00-\xFF]";

	//英文&数字
	public const string AlphaNumeric   = @"^[a-zA-Z0-9]*$";
	//英文
	public const string Alphabetic     = @"^[a-zA-Z]*$";
	//数字
	public const string Digits         = @"^[0-9]*$";

	//邮箱
	public const string Emails         = @"^([a-zA-Z0-9._%-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4})*$";
	//IP地址
	public const string IPAddress      = @"^((?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))*$";

    //汉字
    public const string Chinese        = @"[\u4E00-\u9FA5]";
    //泰语
    public const string Thai           = @"[\u0E00-\u0E7F]";

	//账号
	public const string Account        = @"^[a-zA-Z0-9@]*$";
	//密码
	public const string Passwords      = @"^\w*$";

	//任意汉字+英文+数字
	public const string Name           = @"^[\u4E00-\u9FA5a-zA-Z0-9_]*$";

	//======================================================================//

	public static bool Check (string input, string pattern, int minLength=0, int maxLength=0)
	{
		// Example: "ab中文" has 4 characters plus 2 full-width matches, giving a length of 6.
		int length = input.Length + Regex.Matches(input, FullWidth).Count;
		// A bound of zero or less disables that check.
		if (minLength>0 && length<minLength)
		{
			return false;
		}

		if(maxLength>0 && length>maxLength)
		{
			return false;
		}

		// Anchored patterns must match the whole input, while FullWidth, Chinese and Thai succeed
		// when any single character is in range.
		return Regex.IsMatch (input, pattern);
	}

    //不区分全角和半角 统一长度
    public static int GetLength(string text)
    {
        return text.Length + Regex.Matches(text, FullWidth).Count;
    }
}
