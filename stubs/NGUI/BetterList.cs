// Stand-in for NGUI's BetterList<T> (outside library that can't be had here).
public class BetterList<T>
{
	public delegate int CompareFunc(T left, T right);

	private T[] m_Buffer = new T[8];
	public int size = 0;

	public T this[int i]
	{
		get { return m_Buffer[i]; }
		set { m_Buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == m_Buffer.Length) System.Array.Resize(ref m_Buffer, m_Buffer.Length * 2);
		m_Buffer[size++] = item;
	}

	public bool Remove(T item)
	{
		for (int i = 0; i < size; ++i)
		{
			if (Equals(m_Buffer[i], item))
			{
				RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	public void RemoveAt(int index)
	{
		--size;
		for (int i = index; i < size; ++i) m_Buffer[i] = m_Buffer[i + 1];
		m_Buffer[size] = default(T);
	}

	public T Pop()
	{
		T item = m_Buffer[size - 1];
		RemoveAt(size - 1);
		return item;
	}

	public void Clear()
	{
		System.Array.Clear(m_Buffer, 0, m_Buffer.Length);
		size = 0;
	}

	public void Sort(CompareFunc comparer)
	{
		// Stable insertion sort, as the list keeps equal items in their order.
		for (int i = 1; i < size; ++i)
		{
			T item = m_Buffer[i];
			int j = i - 1;
			while (j >= 0 && comparer(m_Buffer[j], item) > 0)
			{
				m_Buffer[j + 1] = m_Buffer[j];
				--j;
			}
			m_Buffer[j + 1] = item;
		}
	}
}
