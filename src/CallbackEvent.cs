
/// <summary>
/// Handler of an IWGameEventMgr event as IWSoundListenerEvent takes it; it wraps the handler in an
/// IWGameEventMgr.VoidDelegate.
/// </summary>
public delegate void CallbackEvent(IWGameEvent e);
