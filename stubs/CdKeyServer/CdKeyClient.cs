// Stand-in for the CD-key (gift code) server. The game sends it a code to redeem and shows the
// answer. No such server can be reached here, so every code is refused with an answer message.
using System.Collections.Generic;

namespace CdKeyServer
{
	public static class CdKeyClient
	{
		/// <summary>Every code sent, in order (what the server would have received).</summary>
		public static readonly List<string> SentCodes = new List<string>();

		/// <summary>
		/// Redeems a code: true when the server accepts it. message is the server's answer.
		/// </summary>
		public static bool Redeem(string code, out string message)
		{
			SentCodes.Add(code);
			message = "礼包码无效或已被使用";
			return false;
		}
	}
}
