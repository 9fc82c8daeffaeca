namespace Thrift.Transport
{
	/// <summary>
	/// Factory to create instances of <see cref="TTransport">TTransport</see>
	/// from serverside.
	/// </summary>
	public class TTransportFactory
	{
		/// <summary>
		/// Default implementation of getTransport just returns the trans that
		/// is passed to it.  Classes that extend TTransportFactory can override
		/// this method to return a transport that is a function of the trans passed
		/// in.
		/// </summary>
		public virtual TTransport GetTransport(TTransport trans)
		{
			// Identity mapping: the caller receives the very same transport instance, with no
			// wrapping.
			return trans;
		}
	}
}
