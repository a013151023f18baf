// Stand-in for the game's server: the settings' customer service, where FeedbackPanel sends the player's text (C2S_Feedback).
using System.Collections.Generic;
using rpc;

namespace GameServer
{
	public partial class ServerAccount
	{
		/// <summary>
		/// The feedback texts the account sent, kept while the server runs.
		/// </summary>
		public List<string> feedback = new List<string>();
	}

	public partial class GameSession
	{
		void Settings()
		{
			On<C2S_Feedback>(Feedback);
		}

		/// <summary>
		/// Kept for the account; without an account there is no one to keep it for, and the client is told to try later.
		/// </summary>
		void Feedback(C2S_Feedback request)
		{
			S2C_Feedback reply = new S2C_Feedback();
			reply.result = FeedbackResult.FR_Busy;
			if (account != null)
			{
				lock (account) account.feedback.Add(request.content);
				reply.result = FeedbackResult.FR_Success;
			}
			Send(reply);
		}
	}
}
