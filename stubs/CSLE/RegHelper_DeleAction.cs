// Stand-in for RegHelper_DeleAction (C#LightEvil): registers a parameterless delegate type for scripts; recorded only.
using System;

namespace CSLE
{
	public class RegHelper_DeleAction : RegHelper_Type
	{
		public RegHelper_DeleAction(Type type, string keyword) : base(type, keyword) { }
	}
}
