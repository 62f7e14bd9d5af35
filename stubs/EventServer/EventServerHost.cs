// Stand-in for the game's event server (placeholder until the events issue fills it).
using System;

namespace EventServer
{
	public sealed class EventServerHost : IDisposable
	{
		public static EventServerHost StartFromSeed() { return new EventServerHost(); }
		public void Dispose() { }
	}
}
