/*
 * Defines an exception type that carries only a message.
 */
using System;

namespace Com.Norbenia.Utils
{
	public class MException:Exception
	{
		public MException(string Message):base(Message)
		{
		}
	}
}
