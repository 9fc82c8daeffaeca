/*
 * Resolves a host name asynchronously and gives the caller the resulting IP addresses in random
 * order. lookup stores the caller's callback and starts Dns.BeginGetHostAddresses. The completion
 * lambda logs each address, copies them into addressList, shuffles the list and passes it on, or
 * passes null if resolution throws. getAddressList reshuffles that same stored list in place, so
 * it needs a completed lookup first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MessageEngine;


namespace com.ft.core
{
	internal class DNSUtils
	{
        private IPAddress[] addresses;
        private List<IPAddress> addressList;
		private AsyncCallback dnsCallback;
		private DnsLookup dnsLookupCallback;

        public DNSUtils()
		{

		}

        /// <summary>
        /// In-place Fisher–Yates shuffle. With 3 items, num 2 swaps slot 2 with a random slot 0..2,
        /// then num 1 swaps slot 1 with a random slot 0..1.
        /// </summary>
        private static void Shuffle(List<IPAddress> list)
		{
			Random random = new Random();
			int num = list.Count;
			while (num > 1)
			{
				num--;
				int index = random.Next(num + 1);
				IPAddress value = list[index];
				list[index] = list[num];
				list[num] = value;
			}
		}

        public List<IPAddress> getAddressList()
		{
            Shuffle(this.addressList);
            return this.addressList;
		}

		public void lookup(String host, DnsLookup dnsLookupCallback)
		{
			this.dnsLookupCallback = dnsLookupCallback;
			this.dnsCallback = (IAsyncResult ar) =>
			{
				try
				{
                    this.addresses = Dns.EndGetHostAddresses(ar);
                    foreach(IPAddress addr in addresses)
                    {
                        LogUtils.getLogger().WriteInfoLog(this.GetType(),"dns get address:{0}",addr);
                    }
                    this.addressList = addresses.OfType<IPAddress>().ToList<IPAddress>();
                    Shuffle(this.addressList);
                    this.dnsLookupCallback.Invoke(this.addressList);
				}
				catch (Exception ex)
				{
                    LogUtils.getLogger().WriteErrorLog(this.GetType(), "exception:{0}", ex);
                    this.dnsLookupCallback.Invoke(null);
				}
			};
			Dns.BeginGetHostAddresses(host, this.dnsCallback, null);
		}
	}
}
