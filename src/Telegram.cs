/*
 * Message record carrying a MessageTypes value, its dispatch time and an optional payload for a
 * state's onMessage.
 */
using UnityEngine;

public class Telegram
{
	public MessageTypes message;
	public float dispatchTime;
	public object extraInfo;
	
	public Telegram(){
		message=MessageTypes.NULL;
		dispatchTime=-1;
	}
	
	public Telegram(MessageTypes msg,float time)
	{
		message=msg;
		dispatchTime=time;
	}
	
	public Telegram(MessageTypes msg,float time,object extraInfo)
	{
		message=msg;
		dispatchTime=time;
		this.extraInfo=extraInfo;
	}
}
