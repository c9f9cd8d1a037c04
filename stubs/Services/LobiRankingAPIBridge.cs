// Stand-in for the Lobi ranking server (not its code): the score is printed, not sent anywhere.
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	public static class LobiRankingAPIBridge
	{
		public static void SendRanking(string gameObjectName, string callbackMethodName, string rankingId, long score) =>
			Engine.Print("ranking " + rankingId + " " + score);
	}
}
