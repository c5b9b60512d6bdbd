// Stand-in for RegHelper_Type (C#LightEvil): registers a host class for scripts; recorded only.
using System;

namespace CSLE
{
	public class RegHelper_Type : ICLS_Type
	{
		readonly Type mType;
		readonly string mKeyword;

		// A null keyword means the type's own name.
		public RegHelper_Type(Type type, string keyword)
		{
			mType = type;
			mKeyword = keyword ?? (type != null ? type.Name : null);
		}

		public string keyword { get { return mKeyword; } }

		public Type type { get { return mType; } }
	}
}
