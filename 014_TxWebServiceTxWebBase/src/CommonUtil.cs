using System;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI.WebControls;
using TxObjects.Cryptography;

namespace TxWebService.TxWebBase
{
	/// <summary>
	/// Helpers of the online payment (portal) accounts: the stored password is the encrypted
	/// "password-email" pair, the reminder answer is stored encrypted.
	/// </summary>
	internal static class CommonUtil
	{
		#region Password
		public static string EnCodePW(string sPassword, string sEmailAddress)
		{
			return EncryptString(sPassword + "-" + sEmailAddress);
		}

		/// <summary>
		/// Gives back the password of an encoded "password-email" value, or "" when the value was
		/// not made for this e-mail address.
		/// </summary>
		public static string RetrivePW(string sEncoded, string sEmailAddress)
		{
			string sDecoded = DecryptString(sEncoded);
			string sSuffix = "-" + sEmailAddress;
			if (!sDecoded.EndsWith(sSuffix, StringComparison.OrdinalIgnoreCase))
				return "";
			return sDecoded.Substring(0, sDecoded.Length - sSuffix.Length);
		}

		public static string EncryptString(string sValue)
		{
			return Cryptography.Encode(sValue);
		}

		public static string DecryptString(string sValue)
		{
			return Cryptography.Decode(sValue);
		}

		public static string RandomString(int nLength)
		{
			const string sChars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
			byte[] arrRandom = new byte[nLength];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(arrRandom);
			}
			StringBuilder sb = new StringBuilder(nLength);
			foreach (byte b in arrRandom)
				sb.Append(sChars[b % sChars.Length]);
			return sb.ToString();
		}
		#endregion

		#region Reminder questions
		/// <summary>
		/// The portal's reminder questions; the index is the OPACCOUNT_REMINDER value (0 is the prompt).
		/// </summary>
		public static ListItem[] GetReminderQuestions()
		{
			return new ListItem[]{
				new ListItem("Please select a question","0"),
				new ListItem("What city were you born in?","1"),
				new ListItem("What was the name of your first pet?","2"),
				new ListItem("What is your mother's maiden name?","3"),
				new ListItem("What was the name of your high school?","4"),
				new ListItem("What is your favourite sport's team?","5"),
				new ListItem("What is the name of your favourite teacher?","6"),
				new ListItem("What is your favourite pastime?","7"),
				new ListItem("What was your first vacation spot?","8")
			};
		}

		public static ListItem[] GetReminderQuestionsFrench()
		{
			return new ListItem[]{
				new ListItem("Veuillez choisir une question","0"),
				new ListItem("Dans quelle ville êtes-vous né?","1"),
				new ListItem("Quel était le nom de votre premier animal?","2"),
				new ListItem("Quel est le nom de jeune fille de votre mère?","3"),
				new ListItem("Quel était le nom de votre école secondaire?","4"),
				new ListItem("Quelle est votre équipe sportive préférée?","5"),
				new ListItem("Quel est le nom de votre enseignant préféré?","6"),
				new ListItem("Quel est votre passe-temps préféré?","7"),
				new ListItem("Quelle a été votre première destination de vacances?","8")
			};
		}
		#endregion
	}
}
