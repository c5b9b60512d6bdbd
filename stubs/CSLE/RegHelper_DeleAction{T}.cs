// Stand-in for RegHelper_DeleAction<T> (C#LightEvil): registers a one-argument delegate type for scripts; recorded only.
using System;

namespace CSLE
{
	public class RegHelper_DeleAction<T> : RegHelper_Type
	{
		public RegHelper_DeleAction(Type type, string keyword) : base(type, keyword) { }
	}
}
