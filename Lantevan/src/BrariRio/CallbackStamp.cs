/*
 * Immutable pair of a uint id and a long timestamp, exposed through getters.
 */
namespace BrariRio
{
	public class CallbackStamp {
		private uint uuid;
		private long timestamp;

		public CallbackStamp(uint uuid, long timestamp){
			this.uuid = uuid;
			this.timestamp = timestamp;
		}

		public uint getUuid() {
			return uuid;
		}

		public long getStamp() {
			return timestamp;
		}
	}
}
