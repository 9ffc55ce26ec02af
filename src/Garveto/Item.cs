namespace Garveto
{
	/// <summary>
	/// An item and the parameter of its category.
	/// </summary>
	public class Item
	{
		private object m_parameter;

		/// <summary>
		/// An item with the parameter of its category.
		/// </summary>
		public Item(object parameter)
		{
			m_parameter = parameter;
		}

		/// <summary>
		/// The parameter as T, or null when it is of another kind.
		/// </summary>
		public T GetParameter<T>() where T : class
		{
			return m_parameter as T;
		}
	}
}
