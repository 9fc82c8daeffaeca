// Stand-in for the old synchronous Apache Thrift C# runtime (Thrift.Protocol.TBase); only what the project calls.
namespace Thrift.Protocol
{
	public interface TBase
	{
		void Read(TProtocol iprot);
		void Write(TProtocol oprot);
	}
}
