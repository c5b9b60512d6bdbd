// Stand-in for BestHTTP, JSONClassSerializer and UITool (outside libraries): namespaces src imports but takes nothing from.
// A namespace needs one type to be importable; each holds a marker and nothing else.

namespace BestHTTP
{
	// HTTP client asset: imported by IWUtils.cs, no member used.
	static class Marker { }
}

namespace JSONClassSerializer
{
	// JSON serializer: imported by IWUtils.cs, no member used.
	static class Marker { }
}

namespace UITool
{
	// UI helpers: imported by IWPanelUI.cs, no member used.
	static class Marker { }
}
