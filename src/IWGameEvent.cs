
/// <summary>
/// What a listener gets from IWGameEventMgr.Broadcast: the arguments of the broadcast.
/// </summary>
public class IWGameEvent {

	private object[] m_Parameters;

	public IWGameEvent(object[] parameters){
		m_Parameters = parameters;
	}

	/// <summary>
	/// Argument i of the broadcast as T; default(T) when the broadcast had no argument i (or it is
	/// null). An argument of another type throws InvalidCastException.
	/// </summary>
	public T GetParameter<T>(int i){
		if (m_Parameters == null || i < 0 || i >= m_Parameters.Length) return default(T);
		object p = m_Parameters[i];
		if (p == null) return default(T);
		return (T)p;
	}
}
