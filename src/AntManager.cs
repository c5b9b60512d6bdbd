/*
 * Names the game "Ant" and offers English and Chinese as its languages to IWGameManagerBase.
 */
using UnityEngine;

public class AntManager : IWGameManagerBase<AntManager> {
	//游戏名称
	public override string GameApplicationName (){
		return "Ant";
	}
	//支持的语言
	public override string[] GameLanguage (){
		return new string[]{"English","Chinese"};
	}
}
