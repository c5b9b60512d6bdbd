using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// List<> class implemented using arrays, and as such has the potential to be faster than List<> in certain scenarios.
/// 
/// One of the main reasons you would want to use this is if you want to access the buffer directly. List<>'s buffer
/// is private and can only be accessed by converting it to an array, which results in an allocation.
/// </summary>

public class QuickList<T>
{
	public T[] m_buffer;

	// Number of entries in the array
	public int m_size = 0;

	/// <summary>
	/// For 'for' loop iteration. Do not remove.
	/// It's usage implies that you do not plan on modifying the elements at runtime.
	/// </summary>

	public T this[int i]
	{
		// No check against m_size: indices up to the buffer length are accepted.
		get { return m_buffer[i]; }
		set { m_buffer[i] = value; }
	}

	/// <summary>
	/// To maintain consistent syntax with List<>.
	/// </summary>

	public int Count { get { return m_size; } }

	public QuickList () { m_buffer = new T[8]; }

	/// <summary>
	/// A capacity of 0 is allowed. The first Add then grows the buffer to 32.
	/// </summary>
	public QuickList (int capacity) { m_buffer = new T[capacity]; }

	/// <summary>
	/// List.Add functionality.
	/// </summary>

	public void Add (T item)
	{
		// A buffer that is null (after Release or Trim) or full triggers growth before writing.
		if (m_buffer == null || m_size == m_buffer.Length) AllocateMore();
		m_buffer[m_size++] = item;
	}

	/// <summary>
	/// List.Clear functionality.
	/// </summary>

	public void Clear () { m_size = 0; }

	/// <summary>
	/// Clear the array and release the used memory.
	/// </summary>

	public void Release () { m_size = 0; m_buffer = null; }

	/// <summary>
	/// List.Remove equivalent.
	/// </summary>

	public void Remove (T item)
	{
		if (m_buffer != null)
		{
			EqualityComparer<T> comp = EqualityComparer<T>.Default;

			for (int i = 0; i < m_size; ++i)
			{
				if (comp.Equals(m_buffer[i], item))
				{
					--m_size;
					// Later entries shift down one place to keep order. For example, removing
					// index 1 from [a,b,c] leaves [a,c] with m_size 2.
					m_buffer[i] = default(T);
					for (int b = i; b < m_size; ++b)
					{
						m_buffer[b] = m_buffer[b + 1];
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// List.RemoveAt equivalent.
	/// </summary>

	public void RemoveAt (int index)
	{
		// Negative indices are not rejected here.
		if (m_buffer != null && index < m_size)
		{
			--m_size;
			m_buffer[index] = default(T);

			for (int i = index; i < m_size; ++i)
			{
				m_buffer[i] = m_buffer[i + 1];
            }
		}
	}

	/// <summary>
	/// List.ToArray() functionality.
	/// </summary>

	public T[] ToArray () { Trim(); return m_buffer; }

	private void AllocateMore()
	{
		// Doubles the capacity with a floor of 32: 8 becomes 32, 32 becomes 64, 64 becomes 128.
		T[] newList = (m_buffer != null) ? new T[Mathf.Max(m_buffer.Length << 1, 32)] : new T[32];
		if (m_buffer != null && m_size > 0) m_buffer.CopyTo(newList, 0);
		m_buffer = newList;
	}
	private void Trim()
	{
		if (m_size > 0)
		{
			if (m_size < m_buffer.Length)
			{
				T[] newList = new T[m_size];
				for (int i = 0; i < m_size; ++i) newList[i] = m_buffer[i];
				m_buffer = newList;
			}
		}
		else m_buffer = null;
	}
}
