// Stand-in for ICLS_Type (C#LightEvil): a host type made visible to scripts under a keyword.
using System;

namespace CSLE
{
	public interface ICLS_Type
	{
		// Name the scripts use for it.
		string keyword { get; }

		Type type { get; }
	}
}
