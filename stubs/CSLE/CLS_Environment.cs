// Stand-in for CLS_Environment (C#LightEvil): the script environment; here it only records registered types.
using System.Collections.Generic;

namespace CSLE
{
	public class CLS_Environment
	{
		readonly List<ICLS_Type> mTypes = new List<ICLS_Type>();

		public void RegType(ICLS_Type type)
		{
			if (type != null) mTypes.Add(type);
		}

		// Stand-in only: what was registered, in order.
		public IList<ICLS_Type> RegisteredTypes
		{
			get { return mTypes.AsReadOnly(); }
		}
	}
}
