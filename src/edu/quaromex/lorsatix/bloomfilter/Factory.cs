namespace edu.quaromex.lorsatix.bloomfilter
{
	/// <summary>
	/// An object that ReusuableObjectPool can make more of (create) and release (destroy).
	/// </summary>
	public interface Factory
	{
		object create();

		void destroy();
	}
}
