/*
 * Holds a single value of type T, read and replaced through Value.
 */
namespace melravo
{
	public sealed class LockableValue<T>
	{
		T m_value;
		public T Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
			}
		}
		public LockableValue(T val)
		{
			m_value = val;
		}
	}
}
