/*
 * Lazily creates one IHomeIwawa on first access to Iwawa: HomeIwawaForAndroid on Android and
 * HomeIwawaForWin on every other platform. Zenreno returns that same instance.
 */
using UnityEngine;

// 封装一个静态类吼...
public static class Baby2HomeAdHelper
{
    static private IHomeIwawa m_iHomeWawa = null;

    static public IHomeIwawa Iwawa
    {
        get {
            DoCheckHomeWawaRef();
            return m_iHomeWawa;            
        }
    }

    static public IHomeIwawa Zenreno { get { return Iwawa; } }

    static void DoCheckHomeWawaRef(){
        if(m_iHomeWawa != null ){
            return;
        }
        if(Application.platform == RuntimePlatform.Android){
            m_iHomeWawa = new HomeIwawaForAndroid();
        }else{
            m_iHomeWawa = new HomeIwawaForWin();
        }
    }
}
