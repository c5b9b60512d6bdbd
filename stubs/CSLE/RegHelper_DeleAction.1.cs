// Stand-in for RegHelper_DeleAction<T> (C#LightEvil): registers a one-argument delegate type for scripts; recorded only.
using System;

namespace CSLE
{
	public class RegHelper_DeleAction<T> : ICLS_Type
	{
		readonly Type mType;
		readonly string mKeyword;

		public RegHelper_DeleAction(Type type, string keyword)
		{
			mType = type;
			mKeyword = keyword ?? (type != null ? type.Name : null);
		}

		public string keyword { get { return mKeyword; } }

		public Type type { get { return mType; } }
	}
}
