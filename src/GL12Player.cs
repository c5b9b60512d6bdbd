/*
 * Lets the user walk the player role over the grid one cell at a time. OnShowBegin places it on
 * the path's first cell, fades it in and enters RunState, which alternates between moving toward
 * nextStep and waiting for a tap. On each arrival the cell is marked Yellow; a cell off the path
 * broadcasts WRONG_AT_FRONT, the path's last cell broadcasts FINISH_ONCE_PLAY, and otherwise the
 * neighbours are lit. RunState and the methods below share the current and previous cells and
 * m_LitNeighbours.
 */
using UnityEngine;
using System.Collections.Generic;
//玩家角色
public class GL12Player : GL12Role {

	protected class RunState : SCTouchObject.BaseState<GL12Player>
	{
		Vector3 nextStep;
		/// <summary>
		/// Starting with step true and nextStep at the current position makes the first Execute
		/// arrive at once, marking the start cell and lighting its neighbours.
		/// </summary>
		bool step = true;
		public override void Enter (SCTouchObject target)		{
			base.Enter (target);
			nextStep = Target.Self.position;
		}
		
		public override void Execute (SCTouchObject target)
		{
			if(!step)
			{
				int i, j;
				// i is the row and j the column; only a lit neighbour is accepted, and off-grid
				// neighbours can never be tapped.
				if(getIndexFromPoint(out i, out j) && Target.IsTouched(i, j))
				{
					step = true;
					nextStep = Target.getPointFromAtXY(i, j);
					

					Target.LightTargetPosition(i, j);
					Target.AdjustDirectionNextPoint(nextStep.x);

					Target.m_PrePointX = Target.m_CurPointX;
					Target.m_PrePointY = Target.m_CurPointY;
					Target.m_CurPointX = i;
					Target.m_CurPointY = j;				
					
					Target.runAnim["run"].Play();
				}
			}
			else 
			{

				Vector3 preStep = Target.Self.position;
				// Moves at one unit per second; once it arrives the position equals nextStep
				// exactly, which the check below relies on.
				Target.Self.position = Vector3.MoveTowards(Target.Self.position, nextStep, Time.deltaTime);


				// The step sound is requested only on frames where the role moved.
				if(Target.Self.position != preStep)
				{
					GL12Manager.Single.PlayAntStepSound();
				}
				if(Target.Self.position == nextStep)
				{
					Target.Reduction();

					Target.runAnim["idle"].Play();

					// Both end cases clear the state before broadcasting, so no further taps are
					// read.
					if(Target.IsWrongWay())
					{
						Target.MainFSM.ChangeState(null);
						IWGameEventMgr.Instance.Broadcast(EVENT_CODE.WRONG_AT_FRONT);
					}
					else if(Target.IsFinishWay())
					{
						Target.MainFSM.ChangeState(null);
						IWGameEventMgr.Instance.Broadcast(EVENT_CODE.FINISH_ONCE_PLAY);
					}
					else 
					{
						Target.SetLightAround();
						step = false;
					}
					
				}
			}
		}
		
		private bool getIndexFromPoint(out int x, out int y)
		{
			
			bool isTouch = false;
			Vector3 p = Vector3.zero;
			// Only the first touch counts, and only in its Began phase; with no touches the mouse
			// button-down frame is checked instead.
			if(Target.IsTouchDevice() && Input.touchCount > 0)
			{
				Touch t = Input.GetTouch(0);
				if(t.phase == TouchPhase.Began)
				{
					isTouch = true;
					p = Camera.main.ScreenToWorldPoint(t.position);
				}

			}
			else if(Input.GetMouseButtonDown(0))
			{
				isTouch = true;
				p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			
			// The manager returns the row into x and the column into y.
			if( isTouch &&  GL12Manager.Single.getIndexFromPoint(p, out x, out y))
			{
				if(Debug.isDebugBuild)
					Debug.Log("x "+x + " y " + y);
				return true;
			}
			x= y = 0;
			return false;
		}
		
	}
	
	
	int m_PrePointX, m_PrePointY;
	int m_CurPointX, m_CurPointY;

	List<int[]> m_LitNeighbours = new List<int[]>();
	
	
	public override void OnShowBegin (int[,] path)
	{
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
			Self.localScale = Vector3.one;
		}

		MapPath = path;

		m_CurPointX = MapPath[0, 0];
		m_CurPointY = MapPath[0, 1];
		
		m_PrePointX = 3;
		m_PrePointY = 5;
		
		Point = 0;
		PLength = MapPath.GetLength(0);
		setPosition2D( getPointFromAtPosition(Point));
		AdjustDirectionForward();
		SCSpriteFadeIn.FadeIn(this, 0.4f, () => {
			
			MainFSM.ChangeState(new RunState());
		});
	}

	public void SetLightAround()
	{
		m_LitNeighbours.Clear();

		// Each neighbour other than the previous cell is lit Blue and recorded, off-grid ones too,
		// though MaskLightAtDirection ignores those: at (0,0) the list holds (-1,0), (1,0),
		// (0,-1), (0,1), less the previous point.
		int row = m_CurPointX, col = m_CurPointY, nextRow, nextCol;
		nextRow = row - 1;
		nextCol = col;
		if( nextRow != m_PrePointX || nextCol != m_PrePointY)
		{
			GL12Manager.Single.MaskLightAtDirection(nextRow, nextCol);
			m_LitNeighbours.Add(new int[]{nextRow, nextCol});
		}

		nextRow = row + 1;
		nextCol = col;
		if( nextRow != m_PrePointX || nextCol != m_PrePointY)
		{
			GL12Manager.Single.MaskLightAtDirection(nextRow, nextCol);
			m_LitNeighbours.Add(new int[]{nextRow, nextCol});
		}

		nextRow = row;
		nextCol = col-1;
		if( nextRow != m_PrePointX || nextCol != m_PrePointY)
		{
			GL12Manager.Single.MaskLightAtDirection(nextRow, nextCol);
			m_LitNeighbours.Add(new int[]{nextRow, nextCol});
		}

		nextRow = row;
		nextCol = col+1;
		if( nextRow != m_PrePointX || nextCol != m_PrePointY)
		{
			GL12Manager.Single.MaskLightAtDirection(nextRow, nextCol);
			m_LitNeighbours.Add(new int[]{nextRow, nextCol});
		}
	}

	public void Reduction()
	{
		GL12Manager.Single.MaskLightAtDirection(m_CurPointX, m_CurPointY, GL12Block.MaskLight.Yellow);
	}

	public void LightTargetPosition(int x, int y)
	{
		
		// Returns every unchosen lit neighbour to the Source mask.
		foreach(int[] cell in m_LitNeighbours)
		{

			if(cell[0] == x && cell[1] == y){}
			else
				GL12Manager.Single.MaskLightAtDirection(cell[0], cell[1], GL12Block.MaskLight.Source);
		}
	}

	public bool IsWrongWay()
	{
		// True only if the current cell appears nowhere in the path; order along the path is not
		// checked.
		return !IsRightWay(m_CurPointX, m_CurPointY);
	}
	
	bool IsTouched(int x, int y)
	{
		foreach(int[] cell in m_LitNeighbours)
		{
			if(cell[0] == x && cell[1] == y)
			{
				return true;
			}
		}
		
		return false;
	}

	bool IsFinishWay()
	{
		
		
		if(MapPath[PLength - 1, 0] == m_CurPointX && MapPath[PLength - 1, 1] == m_CurPointY)
			return true;
		return false;
	}
	

	
	
}
