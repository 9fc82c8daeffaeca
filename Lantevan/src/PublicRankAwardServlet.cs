/*
 * Registered for message 277, it queues an empty action on the main thread, so rank-award messages
 * received here cause no visible effect.
 */
using System;
using Thrift.Protocol;
using Lantevan.Jallabex.Protocol.RaceRank;


using Lantevan.Jallabex.Protocol.RaceBasic;
 
using UnityEngine;
public class PublicRankAwardServlet : com.ft.application.IServlet
{
	public int getID(){
		return 277;
	}
	
	public void onInfo(TBase info){
		MainThreadRunner.Run (() => {
		});
	}

	public TBase onRequest(TBase request){
		throw new NotImplementedException();
	}
}
