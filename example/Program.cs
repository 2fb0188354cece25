using System.Threading;
using UnityEngine;

// Plays the host: the first scene takes Adunion4Unity.Instance, then the engine runs frames for some four seconds.
public class Program
{
	public static void Main ()
	{
		Adunion4Unity adunion = Adunion4Unity.Instance;
		float end = Time.realtimeSinceStartup + 4;
		while (Time.realtimeSinceStartup < end) {
			MonoBehaviour.RunFrame ();
			Thread.Sleep (16);
		}
	}
}
