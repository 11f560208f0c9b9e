// Stand-in for java.net.InetAddress: the local host's name, without touching the network.
namespace java.net
{
	public partial class InetAddress : java.lang.Object
	{
		private readonly string host;
		private InetAddress(string host) { this.host = host; }
		public static InetAddress getLocalHost() { return new InetAddress(global::System.Net.Dns.GetHostName()); }
		/// <summary>
		/// Plain host name; Java instead looks up the fully qualified domain name.
		/// </summary>
		public string getCanonicalHostName() { return host; }
		public override string toString() { return host; }
	}

	public partial class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string message) : base(message) { }
	}
}
