/*
 * Base for the ant scene's touchable objects. Per-frame updates reach the base class only while
 * IWGameManager reports the game running. Coroutine helpers run an action after a delay, or once a
 * condition holds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AntBase : SCTouchObject {

	public AntBase():base(){}

	protected const string A_IDLE = "idle";
	protected const string A_RUN = "run";
	
	/// <summary>
	/// 每帧检测游戏是否暂停，触动
	/// </summary>
	public override void OnUpdate(){
		if(IsIWGameRunning())
			base.OnUpdate();
	}

	protected virtual void OnEnable(){}
	protected virtual void OnDisable(){}

	/// <summary>
	/// 游戏是否在运行
	/// </summary>
	protected bool IsIWGameRunning(){
		return IWGameManager.Instance.IsGameRunning();
	}

	/// <summary>
	/// 等待time开启协程
	/// </summary>
	protected void WaitGoToDoing(float time,Action doing){
		StartCoroutine(WaitToDoing(time,doing));
	}

	/// <summary>
	/// Runs doing once, time seconds after the coroutine starts.
	/// </summary>
	protected IEnumerator WaitToDoing(float time,Action doing){
		yield return new WaitForSeconds(time);
		doing();
	}
	
	/// <summary>
	/// Checks func before each wait, so a condition that is already true runs doing at once;
	/// otherwise it polls every time seconds (default 0.016) until func returns true.
	/// </summary>
	protected IEnumerator WaitToComplete(Func<bool> func,Action doing,float time = 0.016f){
		while(true){
			if(func())break;
			yield return new WaitForSeconds(time);
		}
		doing();
	}
	
	protected void StartWaitToComplete(Func<bool> func,Action doing,float time = 0.016f){
		StartCoroutine(WaitToComplete(func,doing,time));
	}
}
