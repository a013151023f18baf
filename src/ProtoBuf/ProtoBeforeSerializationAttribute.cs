/*
 * Method-only marker attribute without data. It cannot be repeated on a method or inherited.
 */
using System;
using System.ComponentModel;

namespace ProtoBuf
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	[ImmutableObject(true)]
	public sealed class ProtoBeforeSerializationAttribute : Attribute
	{
		public ProtoBeforeSerializationAttribute()
		{
		}
	}
}
