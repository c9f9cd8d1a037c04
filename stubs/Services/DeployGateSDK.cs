// Stand-in for the DeployGate SDK (not its code): Install only prints that it was called.
using UnityEngine;

public static class DeployGateSDK
{
	public static void Install() => Engine.Print("deploygate install");
}
