// Replacement for LGS.Time: the machine's clock.
using System;

namespace LGS {

	public static class Time {
		public static long GetUnixTime() {
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
