/*
 * Hands out the scene objects held in its public fields; only getBlock creates anything, a new
 * copy of m_IClass parented under mMap on each call.
 */
using UnityEngine;

public class GL12Resource : AntBase<GL12Resource> {

	public Transform mMap;
	public GL12Block m_IClass;
	//蚂蚁搜索的食物
	public GL12Food[] m_TwoFoods;
	public GL12Role m_AI;
	public GL12Role m_Player;
	public GL12Hole m_Hole;
	public GL12Together m_Together;

	public GL12Block getBlock()
	{
		GL12Block b = Instantiate(m_IClass) as GL12Block;
		b.Self.parent = mMap;
		return b;
	}

	public GL12Hole getHole()
	{
		return m_Hole;	
	}
	public GL12Role getPlayer()
	{
		return m_Player;
	}
	public GL12Role getAI()
	{
		return m_AI;
	}
	//获取食物
	public GL12Food getFood(int x)
	{
		// Clamped: with two foods, 5 gives index 1 and -1 gives 0.
		return m_TwoFoods[ Mathf.Clamp(x, 0, m_TwoFoods.Length - 1) ];
	}
	//获取二个蚂蚁
	public GL12Together getTwo()
	{
		return m_Together;
	}
}
