// Stand-in for the Android partner-app checks (the real one asks the package manager): the
// partner apps are not installed here either, so it answers as the desktop one does.
public class HomeIwawaForAndroid : HomeIwawaForWin {
}
