/*
 * Serializable holder for a message code, text and type, where each field defaults to an empty
 * string rather than null.
 */
using System;

namespace Utility.Standard.Util 
{

    [Serializable]
    public class AppMsg 
    {
        
        public AppMsg() 
        {
		}

		public AppMsg(string msgCode, string message, string msgType) 
		{
			this.msgCode = msgCode;
			this.message = message;
			this.msgType = msgType;
		}
		
		private string msgCode = "";
		private string message = "";
		private string msgType = "";

		public string MsgCode 
		{
			get{return msgCode;}
			set{msgCode = value;}
		}
		
		public string Message 
		{
			get{return message;}
			set{message = value;}
		}

		public string MsgType 
		{
			get{return msgType;}
			set{msgType = value;}
		}


	}
}
