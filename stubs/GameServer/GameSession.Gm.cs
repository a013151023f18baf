// Stand-in for the game's server: the GM panel's commands (PanelGM sends the typed line as rpc.GmCommond), each answered with S2C_SendGmMsg.
using System;
using rpc;

namespace GameServer
{
	public partial class GameSession
	{
		const string GmHelp = "addpet <petId> | level <level> | money <gold|gem|vitality|challenge|friendship|honorpoint|sweepticket|societyscore|societymedal|starchen|stardebris> <amount> | item <itemId> [count]";

		void Gm()
		{
			On<GmCommond>(request => SendGm(Player == null ? "no role entered" : GmCommand(request.cmd.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))));
		}

		void SendGm(string text)
		{
			S2C_SendGmMsg reply = new S2C_SendGmMsg();
			reply.gmMsg = text;
			Send(reply);
		}

		/// <summary>
		/// Carries out one command (the first word compared in lower case, as PanelGM compares it) and says what it did.
		/// </summary>
		string GmCommand(string[] words)
		{
			int number, amount = 1;
			CurrencyType kind = CurrencyType.CT_Null;
			string command = words.Length > 0 ? words[0].ToLower() : string.Empty;
			bool isMoney = command == "money" && words.Length == 3 && Enum.TryParse("CT_" + words[1], true, out kind);
			if (words.Length < 2 || !int.TryParse(words[isMoney ? 2 : 1], out number) || (words.Length > 2 && !isMoney && !int.TryParse(words[2], out amount)))
			{
				return "unknown command: " + string.Join(" ", words) + "; commands: " + GmHelp;
			}
			if (command == "addpet")
			{
				return GivePet(number) != null ? "partner " + number + " added" : "no partner " + number + " in pet/pet";
			}
			if (command == "level" && number > 0)
			{
				SetLevel(number);
				return "level " + number;
			}
			if (isMoney)
			{
				AddMoney(kind, Math.Max(number, -Player.Money(kind)));
				return kind + " " + Player.Money(kind);
			}
			if (command == "item" && amount > 0 && Table.Find("item/Itembase", "id", number) != null)
			{
				GiveItem(number, amount);
				return "item " + number + " x" + amount;
			}
			return "unknown command: " + string.Join(" ", words) + "; commands: " + GmHelp;
		}
	}
}
